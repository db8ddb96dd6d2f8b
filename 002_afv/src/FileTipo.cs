/*
 * Represents a file type stored in table TMVSTIPFILE, with a code, a name and an extension, and
 * maps the extension to TPFILE. The code-based constructor loads the row, and GetTypeFile finds a
 * type by extension. FilterList and FilterString turn every stored type into file-dialog filter
 * text, ordered by name.
 */
using System;
using System.Collections.Generic;

using System.Landix;

namespace afv
{
	public class FileTipo
	{
		#region//Variaveis e Propriedades ...

		public enum TPFILE
		{
			BMP,
			JPG,
			GIF,
			HTML,
			AVI
		};
		
		private string _codigo			= "";
		private string _descricao	  	= "";
		private bool _isempty			= true;
		private string _extensao		= "";
		private TPFILE _tpfile;

		public string Codigo
		{
			get { return _codigo; } 
		}
		public string Descricao
		{
			get { return _descricao; }
		}
		public bool IsEmpty
		{
			get { return _isempty; }
		}
		public string Extensao
		{
			get { return _extensao; }
			set { _extensao = value; }
		}
		public TPFILE TPfile
		{
			get { return _tpfile; }
		}

		#endregion

		//Contrutores...
		#region //Contrutores...
		public FileTipo() { }
		/// <summary>
		/// IsEmpty becomes false only when a row with this code exists; the parameterless
		/// constructor leaves it true.
		/// </summary>
		public FileTipo( string codigo ) 
		{
			_codigo   = codigo;
			_isempty  = !Load(); 
		}
		#endregion

		//Métodos...
		#region//Métodos...

		public FileTipo GetTypeFile( string extencao ) 
		{
			// Dots are stripped, so ".jpg" and "jpg" both match; a hit runs a second query through
			// the constructor, and no hit returns null.
			FileTipo _temp = null;
			/* BUSCA O TIPO DE FILE PELA EXTENSÃO */
			string _sql = " SELECT CDTIPO, "+
						  "        DSEXT , "+
						  "        DSNOME  "+
						  "FROM TMVSTIPFILE  "+
						  "WHERE DSEXT = '"+extencao.Replace(".","").Replace("'","''")+"'";
			Ldx_DbDataReader _dtr = GlobalVars.Conexao.SelectReader(_sql);
			if (!_dtr.IsEmpty)
				_temp = new FileTipo(_dtr.FieldByName("CDTIPO").AsString);
			_dtr.Close();
			_dtr.Dispose();
			return _temp;
		}

		public static List<string> FilterList() 
		{
			List<string> _filter = new List<string>();

			/* PREENCHE O FILTRO COM OS ARQUIVOS DISPONIVEIS */
			string _sql = " SELECT DSNOME, "+
						  "        DSEXT  "+
						  "FROM TMVSTIPFILE  "+
						  "ORDER BY DSNOME";
			Ldx_DbDataReader _dtr = GlobalVars.Conexao.SelectReader(_sql);
			if (!_dtr.IsEmpty) 
			{
				do 
				{
					string _nome = _dtr.FieldByName("DSNOME").AsString;
					string _ext  = _dtr.FieldByName("DSEXT").AsString;
					// A row named "Imagem" with extension "jpg" yields "Imagem (*.jpg)|*.jpg".
					_filter.Add(_nome + " (*."+_ext+")|*."+_ext);
				} while (_dtr.Next());
			}
			_dtr.Close();
			_dtr.Dispose();
			return _filter;
		}

		public static string FilterString() 
		{
			// Items are joined with a leading bar that Substring(1) removes; with no rows the
			// initial "|" becomes an empty string.
			string _filter = "|";
			List<string> _filters = FilterList();
			if (_filters.Count > 0) 
			{
				_filter = "";
				foreach (string _item in _filters) 
				{
					_filter = _filter + "|" + _item;
				}
			}
			return _filter.Substring(1);
		}

		private bool Load() 
		{
			bool _result = false;

			/* RECUPERAR DADOS DO TIPO DO ARQUIVO */
			string _sql = " SELECT DSNOME, "+
						  "        DSEXT  "+
						  "FROM TMVSTIPFILE  "+
						  "WHERE CDTIPO = '"+(_codigo ?? "").Replace("'","''")+"'";
			Ldx_DbDataReader _dtr = GlobalVars.Conexao.SelectReader(_sql);
			if (!_dtr.IsEmpty) 
			{
				_descricao	= _dtr.FieldByName("DSNOME").AsString;
				_extensao	= _dtr.FieldByName("DSEXT").AsString;
				_tpfile		= IdentificaFile();
				_result		= true;
			}
			_dtr.Close();
			_dtr.Dispose();
			return _result;
		}

		private TPFILE IdentificaFile() 
		{
			// Matching is case-insensitive; any other extension, bmp or avi included, yields BMP.
			TPFILE _result = TPFILE.BMP;
			string _ext	   = _extensao.ToLower();
			if (_ext == "gif") 
				_result = TPFILE.GIF;
			else if (_ext == "html") 
				_result = TPFILE.HTML;
			else if (_ext == "jpg") 
				_result = TPFILE.JPG;
			return _result;
		}

		#endregion
	}
}
