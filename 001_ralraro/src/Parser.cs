/*
 * Splits a command line into space-separated tokens, where a token in double quotes may contain
 * spaces, and provides digit-only and non-blank string checks. GetCommand calls GetToken
 * repeatedly, and each call removes one token from the front of the shared line.
 */
using System;
using System.Text.RegularExpressions;

namespace ralraro
{
	public class Parser
	{
		public static String GetToken(ref String line) 
		{
			String current_token = "";
			int index = 0;

			line = line.Trim();

			// check the quotes
			if (line[0] == '"') {
				line = line.Substring(1);
				index = line.IndexOf('"');
				if (index <= 0) return "";
				current_token = line.Substring(0, index);
			}
			else {
				index = line.IndexOf(' ');
				if (index <= 0) { 
					current_token = line;
					line = "";
					return current_token;
				}
				current_token = line.Substring(0, index);
			}

			// index + 1 skips the separating space or the closing quote. For example, 'copy "my
			// file" x' yields "copy", then "my file", then "x".
			line = line.Substring(index + 1).Trim();
			return current_token;
		}

		public static String[] GetCommand(String line)
		{
			String[] t = new String[10];
			int count = 0;

			line = line.Trim();

			while (line.Length > 0) {
				String token1 = GetToken(ref line);
				if (token1.Length > 0) {
					// The buffer starts at 10 slots and doubles when full; empty tokens are not
					// stored.
					if (count == t.Length) Array.Resize(ref t, t.Length * 2);
					t[count++] = token1;
				}
			}

			int n = count;
			String[] result = new String[n];
			for (count = 0; count < n; count++)
				result[count] = t[count];
			return result;
		}

		public static Boolean IsInteger(String str)
		{
			// Accepts ASCII digits only, with no sign, space or decimal point: "007" passes and ""
			// fails.
			Regex r = new Regex("^[0-9]+$");	//+ - one or more digits
			Match m = r.Match(str);
			return m.Success;
 
		}

		public static Boolean IsString(String str)
		{
			str = str.Trim();
			return (str.Length > 0);
		}
	}
}
