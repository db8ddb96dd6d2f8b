using System;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Landix
{
	/// <summary>
	/// Forward reader of a query's rows, positioned on the first row when made. The rows are
	/// read at once, so no statement stays open on the connection while the caller works.
	/// </summary>
	public class Ldx_DbDataReader : IDisposable
	{
		private readonly Dictionary<string, int> _colunas = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
		private readonly List<object[]> _linhas = new List<object[]>();
		private int _posicao;

		internal Ldx_DbDataReader(DbDataReader dr)
		{
			if (dr == null)
				return;
			for (int i = 0; i < dr.FieldCount; i++)
			{
				if (!_colunas.ContainsKey(dr.GetName(i)))
					_colunas.Add(dr.GetName(i), i);
			}
			while (dr.Read())
			{
				object[] linha = new object[dr.FieldCount];
				dr.GetValues(linha);
				_linhas.Add(linha);
			}
			dr.Close();
		}

		public bool IsEmpty
		{
			get { return _posicao >= _linhas.Count; }
		}

		public Ldx_Object FieldByName(string nome)
		{
			return new Ldx_Object(IsEmpty ? DBNull.Value : _linhas[_posicao][_colunas[nome]]);
		}

		/// <summary>
		/// Moves to the next row; false when there is none.
		/// </summary>
		public bool Next()
		{
			if (_posicao < _linhas.Count)
				_posicao++;
			return _posicao < _linhas.Count;
		}

		public void Close()
		{
			_linhas.Clear();
		}

		public void Dispose()
		{
			Close();
		}
	}
}
