// lmmcd: routing of LME envelopes sent to ENV, for the stand-in back-office server. The format
// is the one stubs/native/zalleria.c writes (described at its top): "LME 1\n", then fields
// "<TAG> <length>\n<bytes>\n"; the TO field names the recipient's login.
using System;
using System.IO;
using System.Text;

namespace lmmcd
{
	static class Envelope
	{
		// The TO login of an envelope file, or null when the file is not an envelope.
		public static string To(string file)
		{
			byte[] b = File.ReadAllBytes(file);
			if (b.Length < 6 || Encoding.ASCII.GetString(b, 0, 6) != "LME 1\n") return null;
			int pos = 6;
			while (pos < b.Length)
			{
				int sp = Array.IndexOf(b, (byte)' ', pos), nl = sp < 0 ? -1 : Array.IndexOf(b, (byte)'\n', sp);
				if (nl < 0) return null;
				string tag = Encoding.ASCII.GetString(b, pos, sp - pos);
				int len = int.Parse(Encoding.ASCII.GetString(b, sp + 1, nl - sp - 1));
				if (nl + 1 + len > b.Length) return null;
				if (tag == "TO") return Encoding.UTF8.GetString(b, nl + 1, len);
				pos = nl + 1 + len + 1;
			}
			return null;
		}

		// Files an envelope that arrived in ENV into users/<to>/POBOX/ under its unique name; an
		// envelope without a recipient stays in ENV.
		public static void Route(string file, string root)
		{
			string to = To(file);
			if (string.IsNullOrEmpty(to) || to != Path.GetFileName(to)) return;
			string pobox = Path.Combine(Path.Combine(Path.Combine(root, "users"), to.ToLowerInvariant()), "POBOX");
			Directory.CreateDirectory(pobox);
			File.Move(file, Path.Combine(pobox, Path.GetFileName(file)));
		}
	}
}
