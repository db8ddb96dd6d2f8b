using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Landix
{
	/// <summary>
	/// Writes tables into the package opened by ralraro.DBSQL.ExpCriar: a table's CREATE TABLE IF
	/// NOT EXISTS, then one INSERT OR REPLACE a row, one statement a line. AddTable and
	/// ProcessaDicionario register the tables of the export dictionary (see TPDIC).
	/// </summary>
	public class Ldx_PckEd
	{
		private static readonly Dictionary<string, TPDIC> _dicionario = new Dictionary<string, TPDIC>(StringComparer.OrdinalIgnoreCase);
		private readonly Ldx_DbConnection _conexao;
		private readonly Dictionary<string, TPDIC> _novas = new Dictionary<string, TPDIC>(StringComparer.OrdinalIgnoreCase);

		public Ldx_PckEd(Ldx_DbConnection conexao)
		{
			_conexao = conexao;
		}

		public void AddTable(string tabela, TPDIC tipo)
		{
			_novas[tabela] = tipo;
		}

		/// <summary>
		/// Takes the added tables into the dictionary; false when a SoDLL table (one the
		/// program creates itself) doesn't exist.
		/// </summary>
		public bool ProcessaDicionario()
		{
			bool ok = true;
			foreach (KeyValuePair<string, TPDIC> t in _novas)
			{
				if (t.Value == TPDIC.SoDLL && !_conexao.ExistTable(t.Key))
					ok = false;
				_dicionario[t.Key] = t.Value;
			}
			_novas.Clear();
			return ok;
		}

		public bool ExpAnexarTabela(string tabela)
		{
			return ExpAnexarTabela(tabela, "");
		}

		/// <summary>
		/// Appends the table (the rows the WHERE clause selects, all without one) to the open
		/// package. A Completo table that doesn't exist yet (it comes with the load) adds nothing.
		/// </summary>
		public bool ExpAnexarTabela(string tabela, string where)
		{
			string create = _conexao.CreateTableSql(tabela);
			if (create == null)
			{
				TPDIC tipo;
				return _dicionario.TryGetValue(tabela, out tipo) && tipo == TPDIC.Completo;
			}
			create = Regex.Replace(create, @"[\r\n]+", " ");
			create = Regex.Replace(create, @"^CREATE\s+TABLE\s+(IF\s+NOT\s+EXISTS\s+)?", "CREATE TABLE IF NOT EXISTS ", RegexOptions.IgnoreCase);
			if (!ralraro.DBSQL.ExpGravarLinha(create))
				return false;
			try
			{
				using (DbCommand cmd = _conexao.Comando("SELECT * FROM " + tabela + " " + where))
				using (DbDataReader dr = cmd.ExecuteReader())
				{
					StringBuilder colunas = new StringBuilder();
					for (int i = 0; i < dr.FieldCount; i++)
						colunas.Append(i == 0 ? "" : ", ").Append(dr.GetName(i));
					string inicio = "INSERT OR REPLACE INTO " + tabela + " (" + colunas + ") VALUES (";
					while (dr.Read())
					{
						StringBuilder linha = new StringBuilder(inicio);
						for (int i = 0; i < dr.FieldCount; i++)
							linha.Append(i == 0 ? "" : ", ").Append(Literal(dr.GetValue(i)));
						if (!ralraro.DBSQL.ExpGravarLinha(linha.Append(")").ToString()))
							return false;
					}
				}
			}
			catch (Exception e)
			{
				Diagnostics.Trace.WriteLine("Ldx_PckEd.ExpAnexarTabela: " + e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// A value as a SQL literal that keeps to one line (line breaks become char(13)/char(10)).
		/// </summary>
		private static string Literal(object valor)
		{
			if (valor == null || valor == DBNull.Value)
				return "NULL";
			if (valor is byte[])
				return "X'" + BitConverter.ToString((byte[])valor).Replace("-", "") + "'";
			if (valor is bool)
				return (bool)valor ? "1" : "0";
			if (valor is DateTime)
				valor = ((DateTime)valor).ToString("yyyy-MM-dd HH:mm:ss");
			if (valor is string)
			{
				string s = "'" + ((string)valor).Replace("'", "''") + "'";
				return s.Replace("\r", "' || char(13) || '").Replace("\n", "' || char(10) || '");
			}
			if (valor is double)
				return ((double)valor).ToString("R", CultureInfo.InvariantCulture);
			if (valor is float)
				return ((float)valor).ToString("R", CultureInfo.InvariantCulture);
			return Convert.ToString(valor, CultureInfo.InvariantCulture);
		}
	}
}
