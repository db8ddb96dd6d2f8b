using System;
using System.Globalization;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// Key filters of text boxes. Each check answers whether the key is accepted and sets
	/// e.Handled to drop it when it is not. Control keys (backspace ...) always pass.
	/// </summary>
	public static class Ldx_KeyPress
	{
		public static bool IsInteger(ref KeyPressEventArgs e)
		{
			bool aceita = Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar);
			e.Handled = !aceita;
			return aceita;
		}

		/// <summary>
		/// A number with a leading sign and at most casas decimal places after the decimal
		/// separator of the culture, checked against the text the key would produce.
		/// </summary>
		public static bool IsDoubleSinal(ref TextBox txt, ref KeyPressEventArgs e, int casas)
		{
			char c = e.KeyChar;
			bool aceita;
			if (Char.IsControl(c))
				aceita = true;
			else
			{
				string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				string texto = txt.Text.Substring(0, txt.SelectionStart) + c + txt.Text.Substring(txt.SelectionStart + txt.SelectionLength);
				int pos = texto.IndexOf(sep);
				if (c == '-')
					aceita = texto.IndexOf('-') == 0 && texto.LastIndexOf('-') == 0;
				else if (sep.IndexOf(c) >= 0)
					aceita = casas > 0 && pos == texto.LastIndexOf(sep);
				else
					aceita = Char.IsDigit(c) && (pos < 0 || texto.Length - pos - sep.Length <= casas);
			}
			e.Handled = !aceita;
			return aceita;
		}

		/// <summary>
		/// Letters and digits only: no space nor punctuation (file names, codes).
		/// </summary>
		public static bool IsAlfaNSpace(ref KeyPressEventArgs e)
		{
			bool aceita = Char.IsLetterOrDigit(e.KeyChar) || Char.IsControl(e.KeyChar);
			e.Handled = !aceita;
			return aceita;
		}

		public static void LowerCase(object sender, KeyPressEventArgs e)
		{
			Substitui(sender, e, Char.ToLower(e.KeyChar));
		}

		public static void UpperCase(object sender, KeyPressEventArgs e)
		{
			Substitui(sender, e, Char.ToUpper(e.KeyChar));
		}

		/// <summary>
		/// Types c in place of the key into the text box.
		/// </summary>
		private static void Substitui(object sender, KeyPressEventArgs e, char c)
		{
			TextBox txt = sender as TextBox;
			if (e.Handled || c == e.KeyChar || txt == null) return;
			if (txt.MaxLength > 0 && txt.TextLength - txt.SelectionLength >= txt.MaxLength) { e.Handled = true; return; }
			txt.SelectedText = c.ToString();
			e.Handled = true;
		}
	}
}
