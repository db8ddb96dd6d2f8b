/*
 * Loads one survey question from TMVSPERG, matched on both its own code and its group's code, and
 * exposes its fields read-only. The constructor runs Load; when no row matches, IsEmpty is true
 * and the other fields keep their defaults, with Tipo an empty PesquisaTipoResposta.
 */
using System;
using System.Landix;

namespace afv
{
	/// <summary>
	/// Descrição resumida de PesquisaPergunta.
	/// </summary>
	public class PesquisaPergunta
	{
		private string _codigo	=	"";
		/// <summary>
		/// The parameterless constructor keeps these default objects, so Grupo and Tipo are never
		/// null, even for an empty question.
		/// </summary>
		private PesquisaGrupo	_grupo	=	new PesquisaGrupo();
		private PesquisaTipoResposta _tipo	=	new PesquisaTipoResposta();
		private string _descricao	=	"";
		private int _casas	=	0;
		private string _valordefault	=	"";
		private bool _isempty	=	true;


		public string Codigo
		{
			get 
			{
				return _codigo;
			}
		}

		public PesquisaGrupo Grupo
		{
			get
			{
				return _grupo;
			}
		}

		public PesquisaTipoResposta	Tipo
		{
			get
			{
				return _tipo;
			}
		}

		public string Descricao
		{
			get
			{
				return _descricao;
			}
		}

		public int Casas
		{
			get 
			{
				return _casas;
			}
		}

		public string Default
		{
			get 
			{
				return _valordefault;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return _isempty;
			}
		}

		public PesquisaPergunta()
		{
		}

		public PesquisaPergunta(PesquisaGrupo grupo, string codigo)
		{
			// The group is stored as given and its Codigo becomes the second filter, so a null
			// grupo makes Load throw a NullReferenceException.
			_grupo	=	grupo;
			_codigo	=	codigo;
			_isempty=	!Load();
		}

		private static string Aspas(string valor)
		{
			return valor == null ? "" : valor.Replace("'", "''");
		}

		private bool Load()
		{
			bool ret_val	=	false;

			string SQL 	=	
				" SELECT "+
				"      CDPERG, "+
				"      DSPERP, "+
				"      CDGRPE, "+
				"      CDTIPR, "+				
				"      NUCASA, "+
				"      NUVLRD "+
				"FROM TMVSPERG "+
				"WHERE CDPERG = '"+Aspas(_codigo)+"' "+
				"  AND CDGRPE = '"+Aspas(_grupo.Codigo)+"'";;

			Ldx_DbDataReader er	=	GlobalVars.Conexao.SelectReader(SQL);
			if(!er.IsEmpty)
			{
				_casas			=	er.FieldByName("NUCASA").AsInteger;
				_descricao		=	er.FieldByName("DSPERP").AsString;
				// NUVLRD is read as text, so Default stays a string whatever the column holds.
				_valordefault	=	er.FieldByName("NUVLRD").AsString;
				// Tipo is rebuilt from CDTIPR only when a row was found; otherwise the empty
				// instance from the field initializer remains.
				_tipo			=	new PesquisaTipoResposta(er.FieldByName("CDTIPR").AsString);

				ret_val			=	true;				
			}
			er.Close();
			er.Dispose();

			return ret_val;
		}
	}
}
