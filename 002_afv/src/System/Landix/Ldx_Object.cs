using System;
using System.Data;
using System.Globalization;

namespace System.Landix
{
	/// <summary>
	/// A value with the conversions the program reads it through (AsString, AsInteger ...), and
	/// the formatting helpers. Made over a plain value, or over a column of a DataRow, in which
	/// case it reads and writes that row (FieldByName of tables and grids).
	/// </summary>
	public class Ldx_Object
	{
		private static readonly DateTime Epoca = new DateTime(1970, 1, 1);
		private object _valor;
		private DataRow _linha;
		private string _coluna;

		public Ldx_Object(object valor)
		{
			_valor = valor;
		}

		public Ldx_Object(DataRow linha, string coluna)
		{
			_linha = linha;
			_coluna = coluna;
		}

		private object Valor
		{
			get
			{
				object v = _linha != null ? _linha[_coluna] : _valor;
				return v == DBNull.Value ? null : v;
			}
			set
			{
				if (_linha == null)
				{
					_valor = value;
					return;
				}
				DataColumn c = _linha.Table.Columns[_coluna];
				if (value == null || value == DBNull.Value)
					_linha[c] = DBNull.Value;
				else if (c.DataType == typeof(object) || c.DataType == value.GetType())
					_linha[c] = value;
				else if (c.DataType == typeof(string))
					_linha[c] = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value, CultureInfo.InvariantCulture);
				else if (c.DataType == typeof(DateTime))
					_linha[c] = new Ldx_Object(value).AsDateTime;
				else if (value is DateTime)
					_linha[c] = Convert.ChangeType((long)((DateTime)value - Epoca).TotalSeconds, c.DataType, CultureInfo.InvariantCulture);
				else
					_linha[c] = Convert.ChangeType(value is string ? (object)new Ldx_Object(value).AsDecimal : value, c.DataType, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// The value as held (DBNull when the column has none).
		/// </summary>
		public object AsObject
		{
			get { return _linha != null ? _linha[_coluna] : _valor; }
			set { Valor = value; }
		}

		public string AsString
		{
			get
			{
				object v = Valor;
				if (v == null)
					return "";
				if (v is DateTime)
					return ((DateTime)v).ToString();
				return Convert.ToString(v);
			}
			set { Valor = value; }
		}

		public int AsInteger
		{
			get
			{
				object v = Valor;
				if (v == null)
					return 0;
				if (v is string)
				{
					string s = ((string)v).Trim();
					if (s.Length == 0)
						return 0;
					int i;
					if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
						return i;
					return (int)Math.Round(AsDecimal);
				}
				if (v is bool)
					return (bool)v ? 1 : 0;
				return Convert.ToInt32(v, CultureInfo.InvariantCulture);
			}
			set { Valor = value; }
		}

		/// <summary>
		/// Text is read in the user's culture when it holds a comma (as typed or formatted on
		/// screen), else as the database writes numbers ("1234.5").
		/// </summary>
		public decimal AsDecimal
		{
			get
			{
				object v = Valor;
				if (v == null)
					return 0;
				if (v is string)
				{
					string s = ((string)v).Trim();
					decimal d;
					CultureInfo ci = s.IndexOf(',') >= 0 ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
					if (decimal.TryParse(s, NumberStyles.Number, ci, out d))
						return d;
					if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d))
						return d;
					return 0;
				}
				if (v is bool)
					return (bool)v ? 1 : 0;
				return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
			}
			set { Valor = value; }
		}

		/// <summary>
		/// Numbers are unix time; text is the database's "yyyy-MM-dd HH:mm:ss" (DATETIME()) or
		/// the user's date format. No value gives DateTime.MinValue.
		/// </summary>
		public DateTime AsDateTime
		{
			get
			{
				object v = Valor;
				if (v == null)
					return DateTime.MinValue;
				if (v is DateTime)
					return (DateTime)v;
				if (v is string)
				{
					string s = ((string)v).Trim();
					DateTime dt;
					if (DateTime.TryParseExact(s, new string[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyyMMddHHmmss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
						return dt;
					if (DateTime.TryParse(s, out dt))
						return dt;
					long n;
					if (long.TryParse(s, out n))
						return Epoca.AddSeconds(n);
					return DateTime.MinValue;
				}
				return Epoca.AddSeconds(Convert.ToDouble(v, CultureInfo.InvariantCulture));
			}
			set { Valor = value; }
		}

		public bool AsBoolean
		{
			get
			{
				object v = Valor;
				if (v == null)
					return false;
				if (v is bool)
					return (bool)v;
				if (v is string)
				{
					string s = ((string)v).Trim();
					return s == "1" || string.Compare(s, "true", true) == 0;
				}
				return Convert.ToDecimal(v, CultureInfo.InvariantCulture) != 0;
			}
			set { Valor = value; }
		}

		/// <summary>
		/// The date as yyyyMMddHHmmss (order and backup file codes).
		/// </summary>
		public Ldx_Object CodMW()
		{
			return new Ldx_Object(AsDateTime.ToString("yyyyMMddHHmmss"));
		}

		public Ldx_Object DecimalFormat(int casas)
		{
			return new Ldx_Object(AsDecimal.ToString("N" + casas));
		}

		public Ldx_Object DecimalFormatCurrency()
		{
			return DecimalFormatCurrency(2);
		}

		public Ldx_Object DecimalFormatCurrency(int casas)
		{
			return new Ldx_Object(AsDecimal.ToString("C" + casas));
		}

		public Ldx_Object Round(int casas)
		{
			return new Ldx_Object(Math.Round(AsDecimal, casas));
		}

		/// <summary>
		/// The text without the characters that would break out of a SQL literal.
		/// </summary>
		public Ldx_Object DelSql()
		{
			return RemoveChars('\'', '"', ';');
		}

		public Ldx_Object RemoveChars(params char[] caracteres)
		{
			string s = AsString;
			foreach (char c in caracteres)
				s = s.Replace(c.ToString(), "");
			return new Ldx_Object(s);
		}
	}
}
