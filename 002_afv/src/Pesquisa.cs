using System;
using System.Landix;

namespace afv
{
	/// <summary>
	/// Survey of TMVSPQDES (from the load) with its groups (TMVSGRPERPES) and their sub-groups
	/// (TMVSSUBPERPES). MaximoCliente is QTMAX, the most clients the survey takes.
	/// </summary>
	public class Pesquisa
	{
		private string _codigo		=	"";
		private string _descricao	=	"";
		private int _maximocliente	=	0;

		public string Codigo
		{
			get
			{
				return _codigo;
			}
		}

		public string Descricao
		{
			get
			{
				return _descricao;
			}
		}

		public int MaximoCliente
		{
			get
			{
				return _maximocliente;
			}
		}

		public Pesquisa()
		{
		}

		/// <summary>
		/// The team chose the survey (Equipe.SelecionaPesquisa); the survey's own row does not
		/// depend on it.
		/// </summary>
		public Pesquisa(string codigo, Equipe equipe)
		{
			_codigo	=	codigo;
			Load();
		}

		private bool Load()
		{
			bool ret_val		=	false;
			string SQL	=
				" SELECT "+
				"        DSPESQ, "+
				"        QTMAX "+
				"FROM TMVSPQDES "+
				"WHERE CDPESQ = ?";
			Ldx_DbDataReader er	=	GlobalVars.Conexao.SelectReader(SQL, _codigo);
			if(!er.IsEmpty)
			{
				_descricao		=	er.FieldByName("DSPESQ").AsString;
				_maximocliente	=	er.FieldByName("QTMAX").AsInteger;
				ret_val			=	true;
			}
			er.Close();
			er.Dispose();

			return ret_val;
		}

		/// <summary>
		/// Clients with answers to this survey, the given client left out, so that a client
		/// already surveyed can go on answering when the survey is full.
		/// </summary>
		public int NumeroClientePesquisados(Cliente cliente)
		{
			int ret_val	=	0;
			string SQL	=
				" SELECT COUNT(DISTINCT CDCL) AS NRCL "+
				"FROM TMVSPESQ "+
				"WHERE CDPESQ = ? AND CDCL <> ?";
			Ldx_DbDataReader er	=	GlobalVars.Conexao.SelectReader(SQL, _codigo, cliente.Codigo);
			if(!er.IsEmpty)
			{
				ret_val	=	er.FieldByName("NRCL").AsInteger;
			}
			er.Close();
			er.Dispose();

			return ret_val;
		}

		public static Ldx_DbDataTable SelecionaGrupos(string codigo)
		{
			string SQL	=
				" SELECT "+
				"        CDGRPE, "+
				"        DSGRPE "+
				"FROM TMVSGRPERPES "+
				"WHERE CDPESQ = ? "+
				"ORDER BY DSGRPE";
			return GlobalVars.Conexao.SelectTable(SQL, "TMVSGRPERPES", codigo);
		}

		public static Ldx_DbDataTable SelecionaSubGrupos(string grupo)
		{
			string SQL	=
				" SELECT "+
				"        CDSGPE, "+
				"        DSSGPE "+
				"FROM TMVSSUBPERPES "+
				"WHERE CDGRPE = ? "+
				"ORDER BY DSSGPE";
			return GlobalVars.Conexao.SelectTable(SQL, "TMVSSUBPERPES", grupo);
		}
	}
}
