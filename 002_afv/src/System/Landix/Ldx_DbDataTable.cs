using System;
using System.Collections.Generic;
using System.Data;

namespace System.Landix
{
	/// <summary>
	/// A DataTable with a current row. Position, Next, First, Locate and FieldByName follow the
	/// table's DefaultView, so Filter and Sort (and the grids bound to DataSource) agree.
	/// </summary>
	public class Ldx_DbDataTable : IDisposable
	{
		private readonly DataTable _tabela;
		private int _posicao;
		private DataRow _nova;

		public Ldx_DbDataTable(DataTable tabela)
		{
			_tabela = tabela;
		}

		public DataTable DataSource
		{
			get { return _tabela; }
		}

		public int Position
		{
			get { return _posicao; }
			set { _posicao = value; }
		}

		public int RecordCount
		{
			get { return _tabela.DefaultView.Count; }
		}

		public bool IsEmpty
		{
			get { return RecordCount == 0; }
		}

		/// <summary>
		/// The current row (or the row being appended), or null when there is none.
		/// </summary>
		private DataRow Linha
		{
			get
			{
				if (_nova != null)
					return _nova;
				if (_posicao < 0 || _posicao >= RecordCount)
					return null;
				return _tabela.DefaultView[_posicao].Row;
			}
		}

		public Ldx_Object FieldByName(string nome)
		{
			DataRow linha = Linha;
			return linha == null ? new Ldx_Object(DBNull.Value) : new Ldx_Object(linha, nome);
		}

		public bool First()
		{
			_posicao = 0;
			return !IsEmpty;
		}

		public bool Next()
		{
			if (_posicao >= RecordCount - 1)
				return false;
			_posicao++;
			return true;
		}

		/// <summary>
		/// Goes to the first row (in view order) that meets the condition, e.g. "CDCL = '12'".
		/// </summary>
		public bool Locate(string condicao)
		{
			HashSet<DataRow> achadas = new HashSet<DataRow>(_tabela.Select(condicao));
			for (int i = 0; i < RecordCount; i++)
			{
				if (achadas.Contains(_tabela.DefaultView[i].Row))
				{
					_posicao = i;
					return true;
				}
			}
			return false;
		}

		public void Filter(string condicao)
		{
			_tabela.DefaultView.RowFilter = condicao;
			_posicao = 0;
		}

		public void Sort(string ordem)
		{
			_tabela.DefaultView.Sort = ordem;
			_posicao = 0;
		}

		public object Compute(string expressao, string condicao)
		{
			return _tabela.Compute(expressao, condicao);
		}

		public void Append()
		{
			_nova = _tabela.NewRow();
		}

		public void Edit()
		{
			DataRow linha = Linha;
			if (linha != null)
				linha.BeginEdit();
		}

		/// <summary>
		/// Adds the appended row to the table and makes it current, or ends the edit of the
		/// current row.
		/// </summary>
		public void Post()
		{
			if (_nova != null)
			{
				DataRow nova = _nova;
				_nova = null;
				_tabela.Rows.Add(nova);
				for (int i = 0; i < RecordCount; i++)
				{
					if (_tabela.DefaultView[i].Row == nova)
						_posicao = i;
				}
			}
			else if (Linha != null)
			{
				Linha.EndEdit();
			}
		}

		/// <summary>
		/// Adds a column of the given type with its default value, or, when the query already
		/// brought the column (e.g. a date as DATETIME() text), gives it that type and converts
		/// its values in place.
		/// </summary>
		public void AddCollumn(string nome, Ldx_Enum.DataTypes tipo, object padrao)
		{
			Type t;
			switch (Ldx_Field.Grupo(tipo))
			{
				case 1: t = typeof(decimal); break;
				case 2: t = typeof(int); break;
				case 3: t = typeof(DateTime); break;
				case 4: t = typeof(bool); break;
				default: t = typeof(string); break;
			}
			DataColumn nova = new DataColumn(nome, t);
			nova.DefaultValue = DefaultDoTipo(t, padrao);
			DataColumn velha = _tabela.Columns[nome];
			if (velha == null)
			{
				_tabela.Columns.Add(nova);
				return;
			}
			if (velha.DataType == t)
				return;
			int ordem = velha.Ordinal;
			string filtro = _tabela.DefaultView.RowFilter;
			string ordenacao = _tabela.DefaultView.Sort;
			velha.ColumnName = nome + "_ldx_old";
			_tabela.Columns.Add(nova);
			nova.SetOrdinal(ordem);
			foreach (DataRow linha in _tabela.Rows)
			{
				if (linha.RowState == DataRowState.Deleted)
					continue;
				object v = linha[velha];
				if (v == DBNull.Value)
					linha[nova] = DBNull.Value;
				else
					new Ldx_Object(linha, nome).AsObject = ConverteValor(v, t);
			}
			_tabela.Columns.Remove(velha);
			if (filtro != _tabela.DefaultView.RowFilter)
				_tabela.DefaultView.RowFilter = filtro;
			if (ordenacao != _tabela.DefaultView.Sort)
				_tabela.DefaultView.Sort = ordenacao;
		}

		private static object ConverteValor(object v, Type t)
		{
			Ldx_Object o = new Ldx_Object(v);
			if (t == typeof(DateTime)) return o.AsDateTime;
			if (t == typeof(decimal)) return o.AsDecimal;
			if (t == typeof(int)) return o.AsInteger;
			if (t == typeof(bool)) return o.AsBoolean;
			return o.AsString;
		}

		private static object DefaultDoTipo(Type t, object padrao)
		{
			return padrao == null ? (object)DBNull.Value : ConverteValor(padrao, t);
		}

		public void Dispose()
		{
			_tabela.Dispose();
		}
	}
}
