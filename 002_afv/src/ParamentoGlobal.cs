/*
 * Holds the global parameters read from the single-row table TMVSPARAMGL, and creates or upgrades
 * that table. The constructor flag picks between two loads. The initial load reads only version,
 * quota and days. The full load also converts the two Unix-time columns and reads the remaining
 * settings. Fields keep their initializer values for anything not read. Program passes true when
 * the system is not yet loaded. Operacao is built lazily from the stored code. CreateTable defines
 * the columns, upgrades the table and inserts one default row when the table is empty.
 */
using System;
using System.Landix;

namespace afv {

	public class ParamentoGlobal {

		#region " Atributos "
		
		/// <summary>
		/// Stays true when Load finds no row. Program then closes the connection and exits.
		/// </summary>
		private bool	 _isempty = true;
		/// <summary>
		/// Defaults apply when no row is read, or in initial mode for columns outside the first
		/// block. For example, DataCarga then holds the construction time.
		/// </summary>
		private DateTime _datacarga = DateTime.Now;
		private string	 _versao = "01.01.00";
		private decimal  _cotamidia = 99999.0000m;
		private bool	 _confinicial = true;
		private bool	 _caixapostalcentral = false;
		private Usuario  _usuariomiddleware = new Usuario();
		/// <summary>
		/// Code text from CDTPVD. It stays empty in initial mode, so Operacao is then built from an
		/// empty string.
		/// </summary>
		private string   _coperacao = "";
		private Operacao _operacao = null;
		/// <summary>
		/// This class default of 7 applies only when no row is read. The column default and the
		/// inserted row both use 30.
		/// </summary>
		private int		 _diasremoverpedidos = 7;
		private bool	 _tipovalidacarga = false;
		private DateTime _datavencimento = DateTime.Now;
		private string	 _exibirmural = "0";
		private int		 _nrobackupdb = 3;

		#endregion
		
		#region " Propriedades "

		public bool IsEmpty {
			get {
				return _isempty;
			}
		}

		public DateTime DataCarga {
			get {
				return _datacarga;
			}
		}

		public string Versao {
			get {
				return _versao;
			}
		}

		public decimal CotaMidia {
			get {
				return _cotamidia;
			}
		}

		public bool CaixaPostalCentral {
			get {
				return _caixapostalcentral;
			}
			set {
				_caixapostalcentral = value;
			}
		}

		public Usuario UsuarioMiddleware {
			get {
				return _usuariomiddleware;
			}
			set {
				_usuariomiddleware = value;
			}
		}

		/// <summary>
		/// The first get builds Operacao from _coperacao and caches it. Setting null makes the next
		/// get rebuild it from the code.
		/// </summary>
		public Operacao Operacao {
			get {
				if (_operacao == null)
					_operacao = new Operacao(_coperacao);
				return _operacao;
			}
			set {
				_operacao = value;
			}
		}

		public int DiasRemoverPedidos {
			get {
				return _diasremoverpedidos;
			}
		}

		public bool TipoValidaCarga {
			get {
				return _tipovalidacarga;
			}
		}

		public DateTime DataVencimento {
			get {
				return _datavencimento;
			}
		}

		public string ExibirMural {
			get {
				return _exibirmural;
			}
			set {
				_exibirmural = value;
			}
		}

		public int NroBackupDataBase {
			get {
				return _nrobackupdb;
			}
			set {
				_nrobackupdb = value;
			}
		}

		#endregion

		#region " Construtores "
		
		public ParamentoGlobal(bool confinicial) {
			_confinicial = confinicial;
			_isempty = !Load();
		}

		/// <summary>
		/// Always performs the full load.
		/// </summary>
		public ParamentoGlobal() {
			_confinicial = false;
			_isempty = !Load();
		}

		#endregion

		#region " Metodos "

		private bool Load() {
			bool ret = false;
			
			// In initial mode all columns are selected, but only NUVERS, QTCOTA and NUDRPD are
			// read. DTCRG and DTHRVC are not converted there.
			string SQL = " SELECT *" + 
						 "  FROM TMVSPARAMGL" + 
						 "";

			// The full query wraps DTCRG and DTHRVC with DateTimeUnixToDateTime so that AsDateTime
			// can read them under the same names.
			if (!_confinicial)
				SQL =   " SELECT " +
						"      NUVERS," +
						"      QTCOTA," +
						"      " + GlobalVars.Conexao.DateTimeUnixToDateTime("DTCRG") + " AS DTCRG," +     
						"      CDUSU," +
						"      NUDRPD," +
						"      CDTPVD," +
						"      IDMSG," +
						"      IDVLCA," +
						"      IDMUR," +
						"      NUBCK, " +
						"      " + GlobalVars.Conexao.DateTimeUnixToDateTime("DTHRVC") + " AS DTHRVC" +
						"  FROM TMVSPARAMGL" +
						"";

			Ldx_DbDataReader dbReader = GlobalVars.Conexao.SelectReader(SQL);

			if (!dbReader.IsEmpty) {
				_versao = dbReader.FieldByName("NUVERS").AsString;
				_cotamidia = dbReader.FieldByName("QTCOTA").AsDecimal;
				_diasremoverpedidos = dbReader.FieldByName("NUDRPD").AsInteger;

				if (!_confinicial) {
					_datacarga = dbReader.FieldByName("DTCRG").AsDateTime;
					// Only the exact text "1" gives true. Any other value, including "1 ", gives
					// false. IDVLCA below follows the same rule.
					_caixapostalcentral = dbReader.FieldByName("IDMSG").AsString == "1";
					_usuariomiddleware = new Usuario(dbReader.FieldByName("CDUSU").AsString);
					_coperacao = dbReader.FieldByName("CDTPVD").AsString;
					_tipovalidacarga = dbReader.FieldByName("IDVLCA").AsString == "1";
					_exibirmural = dbReader.FieldByName("IDMUR").AsString;
					_datavencimento = dbReader.FieldByName("DTHRVC").AsDateTime;
					_nrobackupdb = dbReader.FieldByName("NUBCK").AsInteger;
				}

				ret = true;
			}

			dbReader.Close();
			dbReader.Dispose();

			return ret;
		}

		/// <summary>
		/// Returns every team row as a table named TMVSEQP, sorted by DSNOME.
		/// </summary>
		public Ldx_DbDataTable ListaEquipes() {
			string SQL = 
				" SELECT " + 
				"	CDEQP," +
				"	DSNOME" +
				" FROM TMVSEQP" +
				" ORDER BY DSNOME";

			return GlobalVars.Conexao.SelectTable(SQL,"TMVSEQP");
		}

		public static bool CreateTable() {
			Ldx_EngineTable engineTable = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSPARAMGL");

			engineTable.AddField(new Ldx_Field("DTCRG", Ldx_Enum.DataTypes.UNIXTIME, 10, 0, false, "0", false, false));
			engineTable.AddField(new Ldx_Field("NUVERS", Ldx_Enum.DataTypes.STRING, 8, 0, false, "", false, false));
			engineTable.AddField(new Ldx_Field("DTHRVC", Ldx_Enum.DataTypes.UNIXTIME, 10, 0, false, "0", false, false));
			engineTable.AddField(new Ldx_Field("QTCOTA", Ldx_Enum.DataTypes.DOUBLE, 15, 4, false, "0", false, false));
			engineTable.AddField(new Ldx_Field("NUDRPD", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "30", false, false));
			engineTable.AddField(new Ldx_Field("IDMUR", Ldx_Enum.DataTypes.STRING, 1, 0, false, "0", false, false));
			engineTable.AddField(new Ldx_Field("IDVLCA", Ldx_Enum.DataTypes.STRING, 1, 0, false, "0", false, false));
			engineTable.AddField(new Ldx_Field("NUBCK", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "3", false, false));
			engineTable.AddField(new Ldx_Field("CDUSU", Ldx_Enum.DataTypes.STRING, 20, 0, false, "", false, false));
			engineTable.AddField(new Ldx_Field("CDTPVD", Ldx_Enum.DataTypes.STRING, 20, 0, false, "", false, false));
			engineTable.AddField(new Ldx_Field("IDMSG", Ldx_Enum.DataTypes.STRING, 1, 0, false, "0", false, false));

			// Acerto/Compatibilidade das Tabelas

			if (!engineTable.OpenUpgradeTable()) {
				engineTable.Dispose();
				return false;
			}

			engineTable.Dispose();

			// Inclui 1 registro Nulo na tabela

			if (!GlobalVars.Conexao.Select("SELECT * FROM TMVSPARAMGL")) {
				string SQL =
					" INSERT INTO TMVSPARAMGL" +
					"(DTCRG," +
					" NUVERS," +
					" NUDRPD," +
					" DTHRVC," +
					" QTCOTA)" +
					" VALUES(" +
					GlobalVars.Conexao.DateNowDataBase() + "," +
					"'01.01.00',30," +
					GlobalVars.Conexao.DateNowDataBase(7) + "," +
					GlobalVars.Conexao.DecimalToPadrao(5120000m) +
					")";

				return GlobalVars.Conexao.Execute(SQL) > 0;
			}

			// The table already has a row, so nothing is inserted.
			return true;
		}

		#endregion

	}
}
