/*
 * Represents a read-only survey group identified by its code in TMVSGRPERPES. The constructor that
 * takes a code runs Load, which fills the description and sets IsEmpty to false only when a
 * matching row exists.
 */
using System;
using System.Landix;

namespace afv
{
	/// <summary>
	/// Descrição resumida de PesquisaGrupo.
	/// </summary>
	public class PesquisaGrupo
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

		public PesquisaGrupo()
		{
		}

		public PesquisaGrupo(string codigo)
		{
			// The code is kept even when no row matches, so Codigo still returns it while IsEmpty
			// is true.
			_codigo	=	codigo;			
			_isempty=	!Load();
		}

		private static string Aspas(string valor)
		{
			// Doubles single quotes so the code can sit in a quoted SQL literal, e.g. A'B becomes
			// A''B; null becomes "".
			return valor == null ? "" : valor.Replace("'", "''");
		}

		private bool Load()
		{			
			bool ret_val		=	false;
			string SQL	=
				" SELECT "+
				"        CDGRPE, "+
				"        DSGRPE "+
				"FROM TMVSGRPERPES "+
				"WHERE CDGRPE = '"+Aspas(_codigo)+"'";	
			Ldx_DbDataReader er	=	GlobalVars.Conexao.SelectReader(SQL);
			if(!er.IsEmpty)
			{						
				_descricao		=	er.FieldByName("DSGRPE").AsString;
				ret_val			=	true;
			}
			er.Close();
			er.Dispose();

			return ret_val;
		}
	}
}
