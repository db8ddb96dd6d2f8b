/*
 * Represents one recipient of a message as a row of TMVSASSMSGUSU, keyed by message code and user
 * code and carrying first-read and last-read timestamps. The two-argument constructor loads the
 * row's dates, and Incluir, Editar and Excluir write the current fields back with SQL built from
 * the two codes. Dates are stored as integers and converted in both directions through the
 * connection's Unix-time helpers. CreateTable creates or upgrades the table and adds an index on
 * user and first-read date.
 */
using System;
using System.Landix;

namespace afv
{
	public class MensagemUsuario
	{
		/// <summary>
		/// The 1970-01-01 default marks the message as not yet read for Lida.
		/// </summary>
		private DateTime _dataprimeiraleitura = new DateTime(1970, 01, 01, 00, 00, 00);
		private DateTime _dataultimaleitura = new DateTime(1970, 01, 01, 00, 00, 00);
		private Mensagem _mensagem;
		private Usuario _usuario;

		/// <summary>
		/// Stays true for the parameterless constructor and whenever Load finds no row.
		/// </summary>
		private bool _isempty = true;

		public Mensagem Mensagem
		{
			get
			{ return _mensagem; }
			set
			{ _mensagem = value; }
		}
		public Usuario Usuario
		{
			get
			{ return _usuario; }
			set
			{ _usuario = value; }
		}
		public DateTime DataPrimeiraLeitura
		{
			get
			{ return _dataprimeiraleitura; }
			set
			{ _dataprimeiraleitura = value; }
		}
		public DateTime DataUltimaLeitura
		{
			get
			{ return _dataultimaleitura; }
			set
			{ _dataultimaleitura = value; }
		}
		public bool IsEmpty
		{
			get
			{ return _isempty; }
		}
		public bool Lida
		{
			// Counts as read only when the first-read date is neither 1970-01-01 nor 1900-01-01.
			// Taking Date ignores the time of day.
			get
			{ return _dataprimeiraleitura.Date.CompareTo(new DateTime(1970, 01, 01)) != 0 && _dataprimeiraleitura.Date.CompareTo(new DateTime(1900, 01, 01)) != 0; }
		}

		public MensagemUsuario()
		{ }
		public MensagemUsuario(Mensagem mensagem, Usuario usuario)
		{
			_mensagem = mensagem;
			_usuario = usuario;
			// Both arguments must be non-null, because Load and the write methods read their
			// Codigo.
			_isempty = !Load();
		}

		private static string Escape(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		private bool Load()
		{
			bool flag = false;

			string strSQL = " SELECT " + GlobalVars.Conexao.DateTimeUnixToDateTime("DTPLMS") + " AS DTPLMS, " + GlobalVars.Conexao.DateTimeUnixToDateTime("DTULMS") + " AS DTULMS " +
							" FROM TMVSASSMSGUSU " +
							" WHERE CDMSG = '" + Escape(_mensagem.Codigo) + "' AND " +
							"       CDUSU = '" + Escape(_usuario.Codigo) + "'";

			Ldx_DbDataReader result = GlobalVars.Conexao.SelectReader(strSQL);
			// When no row exists, the 1970 defaults are kept and the result is false.
			if (!result.IsEmpty)
			{
				_dataprimeiraleitura = result.FieldByName("DTPLMS").AsDateTime;
				_dataultimaleitura = result.FieldByName("DTULMS").AsDateTime;
				flag = true;
			}
			result.Close();
			result.Dispose();

			return flag;
		}
		public bool Incluir()
		{
			string strSQL = " INSERT INTO TMVSASSMSGUSU (" +
							"CDMSG, " +
							"CDUSU, " +
							"DTPLMS, " +
							"DTULMS) " +
							" VALUES ('" + Escape(_mensagem.Codigo) + "', " +
							"         '" + Escape(_usuario.Codigo) + "', " +
							"          " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_dataprimeiraleitura) + ", " +
							"          " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_dataultimaleitura) + ")";

			// Success requires at least one inserted row.
			return (GlobalVars.Conexao.Execute(strSQL) > 0);
		}
		public bool Editar()
		{
			string strSQL = " UPDATE TMVSASSMSGUSU SET DTPLMS = " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_dataprimeiraleitura) + ", " +
							"                          DTULMS = " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_dataultimaleitura) + 
							" WHERE CDMSG = '" + Escape(_mensagem.Codigo) + "' AND " +
							"       CDUSU = '" + Escape(_usuario.Codigo) + "'";

			// Zero affected rows still counts as success, so editing a missing row returns true.
			return (GlobalVars.Conexao.Execute(strSQL) >= 0);
		}
		public bool Excluir()
		{
			string strSQL = " DELETE FROM TMVSASSMSGUSU " +
							" WHERE CDMSG = '" + Escape(_mensagem.Codigo) + "' AND " +
							"       CDUSU = '" + Escape(_usuario.Codigo) + "'";

			// As in Editar, deleting a row that does not exist returns true.
			return (GlobalVars.Conexao.Execute(strSQL) >= 0);

		}
		public static bool CreateTable()
		{
			Ldx_EngineTable engine = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSASSMSGUSU");
			engine.AddField(new Ldx_Field("CDMSG", Ldx_Enum.DataTypes.VARCHAR, 25, 0, false, "", true, false));
			engine.AddField(new Ldx_Field("CDUSU", Ldx_Enum.DataTypes.VARCHAR, 25, 0, false, "", true, false));
			engine.AddField(new Ldx_Field("DTPLMS", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "0", false, false));
			engine.AddField(new Ldx_Field("DTULMS", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "0", false, false));

			// Adiciona os campos e cria a tabela caso não existir
			if (!engine.OpenUpgradeTable())
			{
				engine.Dispose();
				return false;
			}
			else
				engine.Dispose();

			// Cria o indice caso não exitir
			string sql = "CREATE INDEX TMVSASSMSGUSU_X1 ON TMVSASSMSGUSU (CDUSU," +
														"DTPLMS)";
			// The index command runs only when the index is absent, and its outcome does not
			// change the return value.
			if (!GlobalVars.Conexao.ExistIndex("TMVSASSMSGUSU_X1"))
				GlobalVars.Conexao.Execute(sql);

			return true;
		}
	}	
}
