/*
 * Maps a TMVSFILES row, keyed by CDFILE, to its stored name (DSNOME) and a type built from CDTIPO.
 * ShellExecute opens the stored name under a given folder after checking that the row and the file
 * exist. The static helpers test whether a name is registered and delete files in the rule-media
 * folder that have no matching row.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
	public class File
	{
		#region Atributes
		
		private string _codigo = "";
		private string _descricao = "";
		private string _cfiletipo = "";
		private FileTipo _filetipo = null;
		private bool _isempty = true;

		#endregion

		#region Properties
		
		public string Codigo
		{
			get
			{
				return _codigo;
			}
			set
			{
				_codigo = value;
			}
		}

		public string Descricao
		{
			get
			{
				return _descricao;
			}
			set
			{
				_descricao = value;
			}
		}
		
		public FileTipo FileTipo
		{
			get
			{
				// Built on first access from the loaded CDTIPO, or from "" when nothing was
				// loaded.
				if(_filetipo == null)
				{
					_filetipo = new FileTipo(_cfiletipo);
				}
				return _filetipo;
			}
			set
			{
				_filetipo = value;
			}
		}
		
		public bool IsEmpty
		{
			get
			{
				return _isempty;
			}
		}
		
		#endregion

		public File()
		{
		}

		public File(string codigo)
		{
			_codigo = codigo;
			// IsEmpty is false only when a row with this code was found. The parameterless
			// constructor leaves it true.
			_isempty = !Load();
		}

		/// <summary>
		/// UPPER on the column plus ToUpper on the argument make the match case-insensitive.
		/// </summary>
		public static bool ExisteFile(string _filename)
		{
			string sql = "" +
			" SELECT      DSNOME " +
			" FROM TMVSFILES " +
			" WHERE UPPER(DSNOME) = '" + Generator.EscapaTexto(_filename.ToUpper()) + "'";
			return GlobalVars.Conexao.Select(sql);
		}

		private bool Load()
		{
			bool result = false;
			string sql = "" +
			" SELECT CDTIPO, " +
			"        DSNOME " +
			" FROM TMVSFILES " +
			" WHERE CDFILE = '" + Generator.EscapaTexto(_codigo) + "'";
			Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(sql);
			if(!dr.IsEmpty)
			{
				_descricao = dr.FieldByName("DSNOME").AsString;
				_cfiletipo = dr.FieldByName("CDTIPO").AsString;
				result = true;
			}
			dr.Close();
			dr.Dispose();
			return result;
		}

		public bool ShellExecute(string path)
		{
			if(_isempty)
			{
				Ldx_MBox.Alerta("Arquivo para apresentação não foi encontrado!");
				return false;
			}
			// The path is joined by plain concatenation, so it must end with a separator, e.g.
			// "\Midia\" + "a.pdf".
			if(!Ldx_File.Existe(path + _descricao))
			{
				Ldx_MBox.Alerta("Arquivo para apresentação não foi encontrado!");
				return false;
			}
			return Ldx_System.ShellExecute(path + _descricao, "", false);
		}

		public bool Incluir()
		{
			return true;
		}

		public bool Extract()
		{
			return Extract(GlobalVars.PathMidia_Temp);
		}

		public bool Extract(string path)
		{
			return true;
		}

		public static bool RemoveFileRegraNegociacao()
		{
			// Compares only the file name without its folder. Files with no TMVSFILES row are
			// deleted, and the method returns true regardless.
			string[] arquivos = Ldx_Diretorio.GetFiles(GlobalVars.PathMidia_Regra, "*.*");
			foreach(string arquivo in arquivos)
			{
				if(!ExisteFile(Path.GetFileName(arquivo)))
				{
					Ldx_File.Deleta(arquivo);
				}
			}
			return true;
		}
	}
}
