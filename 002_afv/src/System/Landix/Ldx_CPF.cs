using System;

namespace System.Landix
{
	/// <summary>
	/// Check of a CPF number (11 digits; dots and dash allowed) by its two check digits.
	/// </summary>
	public static class Ldx_CPF
	{
		public static bool Valida(string cpf)
		{
			string n = Ldx_CNPJ.Digitos(cpf);
			if (n == null || n.Length != 11 || n == new string(n[0], 11)) return false;
			for (int dv = 9; dv <= 10; dv++)
			{
				int soma = 0;
				for (int i = 0; i < dv; i++) soma += (n[i] - '0') * (dv + 1 - i);
				int resto = soma % 11;
				if (n[dv] - '0' != (resto < 2 ? 0 : 11 - resto)) return false;
			}
			return true;
		}
	}
}
