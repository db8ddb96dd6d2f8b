/*
 * Reads the description of one survey sub-group from TMVSSUBPERPES by its code when constructed.
 */
using System;
using System.Landix;

namespace afv
{
	/// <summary>
	/// Sub-group of a survey group (TMVSSUBPERPES), read by its code like PesquisaGrupo.
	/// </summary>
	public class PesquisaSubGrupo
	{
		private string _codigo		=	"";
		private string _descricao	=	"";
		private bool _isempty		=	true;
		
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

		public bool IsEmpty
		{
			get
			{
				return _isempty;
			}
		}

		public PesquisaSubGrupo()
		{
		}

		public PesquisaSubGrupo(string codigo)
		{
			_codigo	=	codigo;
			// IsEmpty is true when no row has this code, and Descricao then stays empty; the
			// parameterless constructor also leaves IsEmpty true. Only DSSGPE is read, so Codigo
			// keeps the value passed in.
			_isempty=	!Load();
		}

		private bool Load()
		{			
			bool ret_val		=	false;
			string SQL	=
				" SELECT "+
				"        CDSGPE, "+
				"        DSSGPE "+
				"FROM TMVSSUBPERPES "+
				"WHERE CDSGPE = ?";
			Ldx_DbDataReader er	=	GlobalVars.Conexao.SelectReader(SQL, _codigo);
			if(!er.IsEmpty)
			{						
				_descricao		=	er.FieldByName("DSSGPE").AsString;
				ret_val			=	true;
			}
			er.Close();
			er.Dispose();

			return ret_val;
		}
	}
}
