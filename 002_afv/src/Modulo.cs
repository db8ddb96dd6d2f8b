/*
 * Represents one application module, keyed by its TPModulos code and backed by the TMVSMOD table,
 * with help entries in TMVSHELP. Constructing with a code runs Load, which reads the matching row
 * where IDMWPD is 'P' and fills the description and logging flag; IsEmpty stays true when no row
 * matches. Incluir inserts the current fields and reloads them. CreateTable declares the TMVSMOD
 * columns and opens or upgrades the table. Every query puts the enum's integer value into SQL as
 * quoted text, e.g. '1002'.
 */
using System;
using System.Landix;

namespace afv
{
	/// <summary>
	/// Descrição resumida de Modulo.
	/// </summary>
	public class Modulo
	{
		/// <summary>
		/// The numbers have gaps, e.g. 1027 to 1029. Casting an unlisted integer still compiles and
		/// produces an enum value with no name.
		/// </summary>
		public enum TPModulos	//Módulos disponíveis dentro do aplicativo
		{
			HOME						= 1000,
			LIVRO_ROTA					= 1001,
			PEDIDO						= 1002,
			MOTIVONVENDA				= 1003,
			CARREGARROTA				= 1004,
			DESCARREGAR					= 1005,
			BUSCARCLIENTE				= 1006,
			CADASTRARCLIENTE			= 1007,
			DEBITOPENDENTE				= 1008,
			HISTORICOVENDA				= 1009,
			TABELAPRECO					= 1010,
			ALTERARROTA					= 1011,
			MENSAGEM					= 1012,
			LOGON						= 1013,
			MATERPEDIDOS				= 1014,
			PESQUISA					= 1015,
			MANTERAUDIOVIDEO			= 1016,
			HELP						= 1017,
			CARGARATUALIZACAO			= 1018,
			MOTIVONVENDAGERAL			= 1019,
			REENVIARDESCARGA			= 1020,
			ATUALIZARSISTEMA			= 1021,
			MANTERCONTATOS				= 1022,
			TROCARROTA					= 1023,
			CONFIGURARCONEXAO			= 1024,
			CONFIGURARBACKUP			= 1025,
			INFORMACAOCLIENTE			= 1026,
			RESUMOPEDIDO				= 1030,
			PEDIDOCABECALHO				= 1031,
			DETALHEPRODUTO				= 1033,
			HISTORICOPRODUTO			= 1034,
			MURALDEINFORMACOES			= 1036,
			SINCRONIZARMENSAGENS		= 1040,
			CONSULTAS					= 1041,
			EXCLUIRPEDIDO				= 1044,
			HISTORICOVENDACLIENTE		= 1045,
			RELATORIOSTATUSPEDIDOS		= 1046,
			PEDIDOSTRANSMITIDOS			= 1047,
			RECADOS						= 1048,
			ACOMPANHAMENTOVENDAS		= 1050,
		}

		/// <summary>
		/// Each value is a distinct power of two, so values can be combined bitwise, e.g. INCLUIR |
		/// EDITAR = 6.
		/// </summary>
		public enum TPAcao
		{
			VISUALIZAR			=	1,
			INCLUIR				=	2,
			EDITAR				=	4,
			EXCLUIR				=	8,
			EXECUTAR			=	16,
		}


		private Modulo.TPModulos _tpmodulos	=	Modulo.TPModulos.HOME;
		/// <summary>
		/// Starts true and becomes false only after a successful Load. The parameterless
		/// constructor leaves it true.
		/// </summary>
		private bool _isempty	=	true;
		private string _descricao	=	"";
		private bool _geralog		=	false;

		public Modulo.TPModulos TPModulo
		{
			get
			{
				return _tpmodulos;
			}
			set
			{
				_tpmodulos	=	value;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return _isempty;
			}
		}
	
		public  string Descricao
		{
			get
			{
				return _descricao;
			}
	
			set
			{
				_descricao	=	value;
			}
		}
	
		public  bool GeraLog
		{
			get
			{
				return _geralog;
			}
	
			set
			{
				_geralog	=	value;
			}
		}
	
		public Modulo()
		{
		}

		public Modulo(Modulo.TPModulos tpmodulo)
		{
			_tpmodulos	=	tpmodulo;
			// If no row matches, the passed code is kept while the description stays "" and
			// GeraLog stays false.
			_isempty	=	!Load();
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. D'Agua
		/// becomes D''Agua; null becomes "".
		/// </summary>
		private static string Aspas(string valor)
		{
			return valor == null ? "" : valor.Replace("'", "''");
		}

		private bool Load()
		{
			bool ret_val	=	false;

			string SQL 	=
				" SELECT "+
				"       CDMODL, "+
				"        DSMODL, "+
				"        IDLOG "+
				"FROM TMVSMOD "+
				"WHERE CDMODL = '"+((int)_tpmodulos).ToString()+"' AND"+
				"       IDMWPD = 'P'";

			Ldx_DbDataReader er	=	GlobalVars.Conexao.SelectReader(SQL);
			if(!er.IsEmpty)
			{				
				// CDMODL is a text column, so it is read as a string and converted back.
				// Non-numeric text would make Convert.ToInt32 throw a FormatException.
				_tpmodulos	=	(TPModulos)System.Convert.ToInt32(er.FieldByName("CDMODL").AsString);
				_descricao	=	er.FieldByName("DSMODL").AsString;
				// Only the exact text "1" turns logging on; "0", an empty value or anything else
				// means off.
				_geralog	=	er.FieldByName("IDLOG").AsString == "1";
									
				ret_val	=	true;				
			}
			// The reader is closed and disposed whether or not a row was found.
			er.Close();
			er.Dispose();

			return ret_val;
		}

		public bool Incluir()
		{
			string SQL	=
				" INSERT INTO TMVSMOD" +
				" (CDMODL, "+
				"  DSMODL, "+
				"  IDLOG)" +
				" VALUES " +
				" ('"+((int)_tpmodulos).ToString()+"', "+
				"  '"+Aspas(_descricao)+"', "+
				"  '"+((_geralog?"1":"0"))+"')";

			// An Execute result of zero or more counts as written. The insert does not set IDMWPD,
			// so the reload returns true only if that column ends up 'P'.
			if(GlobalVars.Conexao.Execute(SQL)>=0)
			{
				_isempty	=	!Load();
				return !_isempty;
			}
			return false;
		}

		public bool ExisteHelp()
		{
			string SQL	=
				" SELECT "+
				"       CDMODL "+
				"FROM TMVSHELP "+
				"WHERE CDMODL = '"+((int)_tpmodulos).ToString()+"'";
			return GlobalVars.Conexao.Select(SQL);
		}

		public Ldx_DbDataTable SelecionaHelp()
		{
			string SQL	=
				" SELECT "+
				"       CDMODL, "+
				"       DSNOME, "+
				"       CDFILE "+
				"FROM TMVSHELP "+
				"WHERE CDMODL = '"+((int)_tpmodulos).ToString()+"' "+
				"ORDER BY DSNOME ";
			// Returns the help rows for this module, ordered by DSNOME, in a table named TMVSHELP.
			return GlobalVars.Conexao.SelectTable(SQL, "TMVSHELP");
		}

		public static bool CreateTable()
		{
			Ldx_EngineTable et	=	new Ldx_EngineTable(GlobalVars.Conexao, "TMVSMOD");
			et.AddField(new Ldx_Field("CDMODL", Ldx_Enum.DataTypes.db_Text, 25, 0, false, "", true, false));
			et.AddField(new Ldx_Field("DSMODL", Ldx_Enum.DataTypes.db_Text, 50, 0, false, "", false, false));
			et.AddField(new Ldx_Field("DSTECN", Ldx_Enum.DataTypes.db_Text, 50, 0, false, "", false, false));
			et.AddField(new Ldx_Field("IDMWPD", Ldx_Enum.DataTypes.db_Text, 1, 0, false, "P", false, false));
			et.AddField(new Ldx_Field("IDLOG", Ldx_Enum.DataTypes.db_Text, 1, 0, false, "0", false, false));

			// The engine is disposed on both paths; the result reports only whether
			// OpenUpgradeTable succeeded.
			if(!et.OpenUpgradeTable())
			{
				et.Dispose();
				return false;
			}
			et.Dispose();
			return true;
		}
	}
}
