using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// Fixed text of a report band. With Ajustar the text wraps inside the label's width and,
	/// in a band of dynamic height, the label grows to show all of it.
	/// </summary>
	public class ppLabel : Label
	{
		public bool Ajustar { get; set; }
		public bool CalculaGrupo { get; set; }
		public string DisplayFormat { get; set; }

		/// <summary>
		/// The text this label prints for the row the report is on (null before the first row).
		/// </summary>
		internal virtual string TextoImpresso(DataRow row)
		{
			return this.Text;
		}

		/// <summary>
		/// A value as the label shows it: DisplayFormat ("c2", "n0", "dd/MM/yyyy" ...) applies to
		/// numbers and dates, and to numbers held as text; null shows as nothing.
		/// </summary>
		internal string Formata(object valor)
		{
			if (valor == null || valor is DBNull)
				return "";
			if (!string.IsNullOrEmpty(DisplayFormat))
			{
				decimal numero;
				if (valor is string && decimal.TryParse((string)valor, NumberStyles.Float, CultureInfo.InvariantCulture, out numero))
					valor = numero;
				IFormattable formatavel = valor as IFormattable;
				if (formatavel != null)
					return formatavel.ToString(DisplayFormat, CultureInfo.CurrentCulture);
			}
			return valor.ToString();
		}
	}
}
