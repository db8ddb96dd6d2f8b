using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.Landix
{
	/// <summary>
	/// The program's database connection: queries, commands and one transaction at a time,
	/// over a DbConnection that the engine's subclass (Ldx_SQLiteConnection) opens. Errors are
	/// not thrown: Execute answers -1, queries answer no rows, and Open/ExtractZFX false.
	/// </summary>
	public abstract class Ldx_DbConnection
	{
		/// <summary>
		/// Called by SelectTable with the filled table, before it is handed back (used to give
		/// converted columns their types with AddCollumn).
		/// </summary>
		public delegate void AfterFillData(Ldx_DbDataTable tabela);

		protected DbConnection _conexao;
		private DbTransaction _transacao;

		public abstract bool Open();
		public abstract bool ExistTable(string tabela);
		public abstract bool ExistIndex(string indice);
		public abstract void RegistraSQLiteFunction(Type funcao);
		protected abstract DbDataAdapter CriaAdapter(DbCommand comando);

		/// <summary>Columns of a local table (empty when it doesn't exist).</summary>
		internal abstract List<string> Colunas(string tabela);
		/// <summary>The table's CREATE TABLE statement as the database keeps it.</summary>
		internal abstract string CreateTableSql(string tabela);
		/// <summary>Adds to an existing table the columns of a CREATE TABLE statement it lacks.</summary>
		internal abstract bool AcrescentaColunas(string tabela, string createsql);

		public abstract string DateTimeToDateTimeUnix(DateTime data);
		public abstract string DateTimeUnixToDateTime(string coluna);
		public abstract string DateTimeUnixToDate(string coluna);

		public string DateNowDataBase()
		{
			return DateTimeToDateTimeUnix(DateTime.Today);
		}

		public string DateNowDataBase(int dias)
		{
			return DateTimeToDateTimeUnix(DateTime.Today.AddDays(dias));
		}

		public string DecimalToPadrao(decimal valor)
		{
			return valor.ToString(CultureInfo.InvariantCulture);
		}

		public bool IsOpen
		{
			get { return _conexao != null && _conexao.State == ConnectionState.Open; }
		}

		public bool Close()
		{
			if (_conexao == null)
				return false;
			Rollback();
			_conexao.Close();
			return true;
		}

		public bool InTransaction
		{
			get { return _transacao != null && _transacao.Connection != null; }
		}

		/// <summary>
		/// Starts a transaction unless one is running (then it goes on in that one).
		/// </summary>
		public void StartInicaTransaction()
		{
			StartTransaction();
		}

		public DbTransaction StartTransaction()
		{
			if (!InTransaction)
				_transacao = _conexao.BeginTransaction();
			return _transacao;
		}

		public void Commit()
		{
			if (InTransaction)
				_transacao.Commit();
			_transacao = null;
		}

		public void Rollback()
		{
			if (InTransaction)
				_transacao.Rollback();
			_transacao = null;
		}

		/// <summary>
		/// A command on the connection (in the running transaction), with the values bound in
		/// order to the statement's ? parameters.
		/// </summary>
		internal DbCommand Comando(string sql, params object[] valores)
		{
			DbCommand cmd = _conexao.CreateCommand();
			cmd.CommandText = sql;
			if (InTransaction)
				cmd.Transaction = _transacao;
			foreach (object v in valores)
			{
				DbParameter p = cmd.CreateParameter();
				p.Value = v ?? DBNull.Value;
				cmd.Parameters.Add(p);
			}
			return cmd;
		}

		/// <summary>
		/// Runs a command; answers the rows it changed, or -1 on an error.
		/// </summary>
		public int Execute(string sql, params object[] valores)
		{
			try
			{
				using (DbCommand cmd = Comando(sql, valores))
					return cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				Trace.WriteLine("Ldx_DbConnection.Execute: " + e.Message + " [" + sql + "]");
				return -1;
			}
		}

		/// <summary>
		/// True when the query gives at least one row.
		/// </summary>
		public bool Select(string sql)
		{
			using (Ldx_DbDataReader dr = SelectReader(sql))
				return !dr.IsEmpty;
		}

		public Ldx_DbDataReader SelectReader(string sql, params object[] valores)
		{
			try
			{
				using (DbCommand cmd = Comando(sql, valores))
					return new Ldx_DbDataReader(cmd.ExecuteReader());
			}
			catch (Exception e)
			{
				Trace.WriteLine("Ldx_DbConnection.SelectReader: " + e.Message + " [" + sql + "]");
				return new Ldx_DbDataReader(null);
			}
		}

		public Ldx_DbDataTable SelectTable(string sql)
		{
			return SelectTable(sql, "Table", null, new object[0]);
		}

		public Ldx_DbDataTable SelectTable(string sql, string nome, params object[] valores)
		{
			return SelectTable(sql, nome, null, valores);
		}

		public Ldx_DbDataTable SelectTable(string sql, string nome, AfterFillData depois)
		{
			return SelectTable(sql, nome, depois, new object[0]);
		}

		private Ldx_DbDataTable SelectTable(string sql, string nome, AfterFillData depois, object[] valores)
		{
			DataTable dt = new DataTable(nome);
			try
			{
				using (DbCommand cmd = Comando(sql, valores))
				using (DbDataAdapter da = CriaAdapter(cmd))
					da.Fill(dt);
			}
			catch (Exception e)
			{
				Trace.WriteLine("Ldx_DbConnection.SelectTable: " + e.Message + " [" + sql + "]");
			}
			Ldx_DbDataTable t = new Ldx_DbDataTable(dt);
			if (depois != null)
				depois(t);
			return t;
		}

		private static readonly Regex CreateTable = new Regex(@"^\s*CREATE\s+TABLE\s+(IF\s+NOT\s+EXISTS\s+)?[""\[`]?(\w+)", RegexOptions.IgnoreCase);

		/// <summary>
		/// Applies a package (ZFX file of one SQL statement a line) in one transaction. A CREATE
		/// TABLE of a table that exists adds the columns the local table lacks. With debug each
		/// line is traced; with ignoraerros a failing line is skipped instead of undoing the whole.
		/// </summary>
		public bool ExtractZFX(string arquivo, bool debug, bool ignoraerros)
		{
			IntPtr zfx = ralraro.ZFX.reset(arquivo);
			if (!ralraro.ZFX.isopen(zfx))
				return false;
			bool propria = !InTransaction;
			if (propria)
				StartInicaTransaction();
			bool ok = true;
			try
			{
				while (ok && !ralraro.ZFX.eof(zfx))
				{
					string linha = ralraro.ZFX.readln(zfx);
					if (linha.Trim().Length == 0)
						continue;
					if (debug)
						Trace.WriteLine("ExtractZFX: " + linha);
					Match m = CreateTable.Match(linha);
					bool linhaok;
					if (m.Success && ExistTable(m.Groups[2].Value))
						linhaok = AcrescentaColunas(m.Groups[2].Value, linha);
					else
						linhaok = Execute(linha) >= 0;
					if (!linhaok && !ignoraerros)
						ok = false;
				}
			}
			finally
			{
				ralraro.ZFX.close(zfx);
			}
			if (propria)
			{
				if (ok)
					Commit();
				else
					Rollback();
			}
			return ok;
		}
	}
}
