using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Landix
{
	/// <summary>
	/// Ldx_DbConnection over System.Data.SQLite. Dates are kept as unix time (seconds since
	/// 1970-01-01 of the local clock), so DATETIME(col,'unixepoch') gives the time as written.
	/// </summary>
	public class Ldx_SQLiteConnection : Ldx_DbConnection
	{
		private static readonly DateTime Epoca = new DateTime(1970, 1, 1);
		private readonly string _connstring;

		public Ldx_SQLiteConnection(string connstring, string arquivo)
		{
			// The program's paths are Windows paths; the native engine opens them as written.
			if (Path.DirectorySeparatorChar == '/')
			{
				connstring = connstring.Replace('\\', '/');
			}
			_connstring = connstring;
		}

		public override bool Open()
		{
			try
			{
				if (_conexao == null)
					_conexao = new SQLiteConnection(_connstring);
				if (!IsOpen)
					_conexao.Open();
				return true;
			}
			catch (Exception e)
			{
				Diagnostics.Trace.WriteLine("Ldx_SQLiteConnection.Open: " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Registers a [SQLiteFunction] class for the connections opened from now on.
		/// </summary>
		public override void RegistraSQLiteFunction(Type funcao)
		{
			SQLiteFunction.RegisterFunction(funcao);
		}

		protected override DbDataAdapter CriaAdapter(DbCommand comando)
		{
			return new SQLiteDataAdapter((SQLiteCommand)comando);
		}

		private bool ExisteObjeto(string tipo, string nome)
		{
			using (DbCommand cmd = Comando("SELECT COUNT(*) FROM sqlite_master WHERE type = ? AND UPPER(name) = UPPER(?)", tipo, nome))
				return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
		}

		public override bool ExistTable(string tabela)
		{
			return ExisteObjeto("table", tabela);
		}

		public override bool ExistIndex(string indice)
		{
			return ExisteObjeto("index", indice);
		}

		internal override List<string> Colunas(string tabela)
		{
			List<string> colunas = new List<string>();
			using (DbCommand cmd = Comando("PRAGMA table_info(\"" + tabela.Replace("\"", "") + "\")"))
			using (DbDataReader dr = cmd.ExecuteReader())
			{
				while (dr.Read())
					colunas.Add(dr.GetString(1));
			}
			return colunas;
		}

		internal override string CreateTableSql(string tabela)
		{
			using (DbCommand cmd = Comando("SELECT sql FROM sqlite_master WHERE type = 'table' AND UPPER(name) = UPPER(?)", tabela))
			{
				object sql = cmd.ExecuteScalar();
				return sql == null || sql == DBNull.Value ? null : (string)sql;
			}
		}

		/// <summary>
		/// Lets SQLite read the CREATE statement into a scratch temporary table, then adds each
		/// column the local table lacks with its type and default (never dropping one).
		/// </summary>
		internal override bool AcrescentaColunas(string tabela, string createsql)
		{
			string temp = Regex.Replace(createsql, @"^\s*CREATE\s+TABLE\s+(IF\s+NOT\s+EXISTS\s+)?[""\[`]?\w+[""\]`]?", "CREATE TEMP TABLE ldx_upgrade", RegexOptions.IgnoreCase);
			if (Execute("DROP TABLE IF EXISTS temp.ldx_upgrade") < 0 || Execute(temp) < 0)
				return false;
			List<string> locais = Colunas(tabela);
			List<string> novas = new List<string>();
			using (DbCommand cmd = Comando("PRAGMA temp.table_info(ldx_upgrade)"))
			using (DbDataReader dr = cmd.ExecuteReader())
			{
				while (dr.Read())
				{
					if (locais.Exists(c => string.Compare(c, dr.GetString(1), true) == 0))
						continue;
					string def = "\"" + dr.GetString(1) + "\" " + dr.GetString(2);
					if (!dr.IsDBNull(4))
						def += " DEFAULT " + dr.GetValue(4);
					novas.Add(def);
				}
			}
			bool ok = Execute("DROP TABLE temp.ldx_upgrade") >= 0;
			foreach (string def in novas)
				ok = ok && Execute("ALTER TABLE \"" + tabela + "\" ADD COLUMN " + def) >= 0;
			return ok;
		}

		public override string DateTimeToDateTimeUnix(DateTime data)
		{
			return ((long)(data - Epoca).TotalSeconds).ToString();
		}

		public override string DateTimeUnixToDateTime(string coluna)
		{
			return "DATETIME(" + coluna + ", 'unixepoch')";
		}

		public override string DateTimeUnixToDate(string coluna)
		{
			return "DATE(" + coluna + ", 'unixepoch')";
		}
	}
}
