using System;

namespace System.Landix
{
	/// <summary>
	/// Check of a state registration (inscrição estadual) by the rules of its state: length,
	/// fixed prefix and check digits. "ISENTO" (exempt) is accepted for every state.
	/// </summary>
	public static class Ldx_IE
	{
		public static bool Valida(string ie, string uf)
		{
			if (ie == null || uf == null) return false;
			uf = uf.Trim().ToUpper();
			if (ie.Trim().ToUpper() == "ISENTO") return true;
			string rural = ie.Trim().ToUpper();
			if (uf == "SP" && rural.StartsWith("P"))
			{
				// Rural producer of São Paulo: P + 8 digits, check digit, 3 digits.
				string p = Ldx_CNPJ.Digitos(rural.Substring(1));
				return p != null && p.Length == 12 && p[8] - '0' == Soma(p, 8, 1, 3, 4, 5, 6, 7, 8, 10) % 11 % 10;
			}
			string n = Ldx_CNPJ.Digitos(ie);
			if (n == null || n.Length == 0) return false;
			switch (uf)
			{
				case "AC":
					return n.Length == 13 && n.StartsWith("01") && Dv(n, 11, 11) && Dv(n, 12, 11);
				case "AL":
					return n.Length == 9 && n.StartsWith("24") && "03578".IndexOf(n[2]) >= 0
						&& n[8] - '0' == Soma(n, 8) * 10 % 11 % 10;
				case "AP":
					{
						if (n.Length != 9 || !n.StartsWith("03")) return false;
						long num = long.Parse(n.Substring(0, 8));
						int p = 0, d = 0;
						if (num >= 3000001 && num <= 3017000) { p = 5; d = 0; }
						else if (num >= 3017001 && num <= 3019022) { p = 9; d = 1; }
						int dv = 11 - (p + Soma(n, 8)) % 11;
						return n[8] - '0' == (dv == 10 ? 0 : dv == 11 ? d : dv);
					}
				case "AM":
					{
						if (n.Length != 9) return false;
						int soma = Soma(n, 8);
						int dv = soma < 11 ? 11 - soma : (soma % 11 <= 1 ? 0 : 11 - soma % 11);
						return n[8] - '0' == dv;
					}
				case "BA":
					return Bahia(n);
				case "CE":
				case "PB":
				case "PI":
				case "SE":
					return n.Length == 9 && n[8] - '0' == Onze(Soma(n, 8), true);
				case "DF":
					return n.Length == 13 && n.StartsWith("07") && Dv(n, 11, 11) && Dv(n, 12, 11);
				case "ES":
				case "MA":
				case "PA":
				case "SC":
					if (n.Length != 9) return false;
					if (uf == "MA" && !n.StartsWith("12")) return false;
					if (uf == "PA" && !n.StartsWith("15")) return false;
					return n[8] - '0' == Onze(Soma(n, 8), false);
				case "GO":
					{
						if (n.Length != 9 || "10 11 15 20 21 22 23 24 25 26 27 28 29".IndexOf(n.Substring(0, 2)) < 0) return false;
						long num = long.Parse(n.Substring(0, 8));
						int resto = Soma(n, 8) % 11;
						if (num == 11094402) return n[8] == '0' || n[8] == '1';
						int dv = resto == 0 ? 0 : resto == 1 ? (num >= 10103105 && num <= 10119997 ? 1 : 0) : 11 - resto;
						return n[8] - '0' == dv;
					}
				case "MT":
					n = n.PadLeft(11, '0');
					return n.Length == 11 && n[10] - '0' == Onze(Soma(n, 10, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2), false);
				case "MS":
					{
						if (n.Length != 9 || !(n.StartsWith("28") || n.StartsWith("50"))) return false;
						int resto = Soma(n, 8) % 11;
						int dv = resto == 0 ? 0 : 11 - resto;
						return n[8] - '0' == (dv > 9 ? 0 : dv);
					}
				case "MG":
					return MinasGerais(n);
				case "PR":
					return n.Length == 10 && n[8] - '0' == Onze(Soma(n, 8, 3, 2, 7, 6, 5, 4, 3, 2), false)
						&& n[9] - '0' == Onze(Soma(n, 9, 4, 3, 2, 7, 6, 5, 4, 3, 2), false);
				case "PE":
					if (n.Length == 14)
					{
						int dv = 11 - Soma(n, 13, 5, 4, 3, 2, 1, 9, 8, 7, 6, 5, 4, 3, 2) % 11;
						return n[13] - '0' == (dv > 9 ? dv - 10 : dv);
					}
					return n.Length == 9 && n[7] - '0' == Onze(Soma(n, 7), false) && n[8] - '0' == Onze(Soma(n, 8), false);
				case "RJ":
					return n.Length == 8 && n[7] - '0' == Onze(Soma(n, 7, 2, 7, 6, 5, 4, 3, 2), false);
				case "RN":
					return (n.Length == 9 || n.Length == 10) && n.StartsWith("20")
						&& n[n.Length - 1] - '0' == Soma(n, n.Length - 1) * 10 % 11 % 10;
				case "RS":
					return n.Length == 10 && n[9] - '0' == Onze(Soma(n, 9, 2, 9, 8, 7, 6, 5, 4, 3, 2), true);
				case "RO":
					if (n.Length == 9)
					{
						int dv = 11 - Soma(n.Substring(3), 5) % 11;
						return n[8] - '0' == (dv >= 10 ? dv - 10 : dv);
					}
					if (n.Length == 14)
					{
						int dv = 11 - Soma(n, 13, 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2) % 11;
						return n[13] - '0' == (dv >= 10 ? dv - 10 : dv);
					}
					return false;
				case "RR":
					return n.Length == 9 && n.StartsWith("24") && n[8] - '0' == Soma(n, 8, 1, 2, 3, 4, 5, 6, 7, 8) % 9;
				case "SP":
					return n.Length == 12 && n[8] - '0' == Soma(n, 8, 1, 3, 4, 5, 6, 7, 8, 10) % 11 % 10
						&& n[11] - '0' == Soma(n, 11, 3, 2, 10, 9, 8, 7, 6, 5, 4, 3, 2) % 11 % 10;
				case "TO":
					if (n.Length == 11)
					{
						if ("01 02 03 99".IndexOf(n.Substring(2, 2)) < 0) return false;
						n = n.Substring(0, 2) + n.Substring(4);
					}
					return n.Length == 9 && n[8] - '0' == Onze(Soma(n, 8), false);
			}
			return false;
		}

		/// <summary>
		/// Sum of the first count digits times the weights; without weights they run from
		/// count + 1 down to 2.
		/// </summary>
		private static int Soma(string n, int count, params int[] pesos)
		{
			int soma = 0;
			for (int i = 0; i < count; i++)
				soma += (n[i] - '0') * (pesos.Length > 0 ? pesos[i] : count + 1 - i);
			return soma;
		}

		/// <summary>
		/// Modulo 11 check digit: 11 - remainder, where a result of 10 or 11 gives 0
		/// (complemento) or, otherwise, a remainder of 0 or 1 gives 0.
		/// </summary>
		private static int Onze(int soma, bool complemento)
		{
			int resto = soma % 11;
			if (complemento) return 11 - resto >= 10 ? 0 : 11 - resto;
			return resto <= 1 ? 0 : 11 - resto;
		}

		/// <summary>
		/// Digit at position pos checked with the weights 2..9 cycling from the right over the
		/// digits before it; 11 - remainder, 10 or 11 give 0.
		/// </summary>
		private static bool Dv(string n, int pos, int modulo)
		{
			int soma = 0, peso = 2;
			for (int i = pos - 1; i >= 0; i--)
			{
				soma += (n[i] - '0') * peso;
				peso = peso == 9 ? 2 : peso + 1;
			}
			int dv = modulo - soma % modulo;
			return n[pos] - '0' == (dv >= 10 ? 0 : dv);
		}

		private static bool Bahia(string n)
		{
			if (n.Length != 8 && n.Length != 9) return false;
			// Modulo 10 or 11 by the first digit (the second one for 9 digits).
			char c = n.Length == 8 ? n[0] : n[1];
			int modulo = "0123458".IndexOf(c) >= 0 ? 10 : 11;
			int b = n.Length - 2;
			string base1 = n.Substring(0, b);
			// The second check digit is computed first, over the base alone.
			int dv2 = BahiaDv(base1, modulo);
			int dv1 = BahiaDv(base1 + dv2, modulo);
			return n[b] - '0' == dv1 && n[b + 1] - '0' == dv2;
		}

		private static int BahiaDv(string n, int modulo)
		{
			int soma = Soma(n, n.Length);
			int resto = soma % modulo;
			if (modulo == 10) return resto == 0 ? 0 : 10 - resto;
			return resto <= 1 ? 0 : 11 - resto;
		}

		private static bool MinasGerais(string n)
		{
			if (n.Length != 13) return false;
			// First check digit: a 0 after the 3-digit town code, weights 1,2,1,2..., digits of
			// the products summed, up to the next ten.
			string b = n.Substring(0, 3) + "0" + n.Substring(3, 8);
			int soma = 0;
			for (int i = 0; i < b.Length; i++)
			{
				int p = (b[i] - '0') * (i % 2 == 0 ? 1 : 2);
				soma += p / 10 + p % 10;
			}
			int dv1 = (10 - soma % 10) % 10;
			if (n[11] - '0' != dv1) return false;
			return n[12] - '0' == Onze(Soma(n, 12, 3, 2, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2), false);
		}
	}
}
