using System;
using System.Text;

namespace System.Landix
{
	/// <summary>
	/// Check of a CNPJ number (14 digits; dots, slash and dash allowed) by its two check digits.
	/// </summary>
	public static class Ldx_CNPJ
	{
		public static bool Valida(string cnpj)
		{
			string n = Digitos(cnpj);
			if (n == null || n.Length != 14 || n == new string(n[0], 14)) return false;
			int[] pesos = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
			for (int dv = 12; dv <= 13; dv++)
			{
				int soma = 0;
				for (int i = 0; i < dv; i++) soma += (n[i] - '0') * pesos[i + 13 - dv];
				int resto = soma % 11;
				if (n[dv] - '0' != (resto < 2 ? 0 : 11 - resto)) return false;
			}
			return true;
		}

		/// <summary>
		/// The digits of a document number without its separators (. - / and spaces); null when
		/// anything else is in it.
		/// </summary>
		internal static string Digitos(string numero)
		{
			if (numero == null) return null;
			StringBuilder sb = new StringBuilder();
			foreach (char c in numero)
			{
				if (c >= '0' && c <= '9') sb.Append(c);
				else if (c != '.' && c != '-' && c != '/' && c != ' ') return null;
			}
			return sb.ToString();
		}
	}
}
