using System;
using System.Collections.Generic;

namespace System.Landix
{
	/// <summary>
	/// Replaces named tokens in a text by their values, e.g. ASPA by a quote in stored SQL.
	/// </summary>
	public class Ldx_Parser
	{
		private List<KeyValuePair<string, string>> _tokens = new List<KeyValuePair<string, string>>();

		public void Add(string token, string valor)
		{
			_tokens.Add(new KeyValuePair<string, string>(token, valor));
		}

		public string Parser(string texto)
		{
			if (texto == null) return "";
			foreach (KeyValuePair<string, string> t in _tokens)
				texto = texto.Replace(t.Key, t.Value);
			return texto;
		}
	}
}
