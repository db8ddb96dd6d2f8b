using System;
using System.IO;

namespace System.Landix
{
	/// <summary>
	/// Files by the app's own (backslash) paths; under Mono they resolve with MONO_IOMAP=all.
	/// </summary>
	public static class Ldx_File
	{
		public static bool Existe(string arquivo)
		{
			if (arquivo == null || arquivo.Trim() == "") return false;
			return File.Exists(arquivo);
		}

		/// <summary>
		/// Copies origem to destino, creating the destination folder. False when the copy fails
		/// (no origin, destination exists and sobrescreve is false, I/O error).
		/// </summary>
		public static bool Copia(string origem, string destino, bool sobrescreve)
		{
			try
			{
				string pasta = Path.GetDirectoryName(destino);
				if (pasta != null && pasta != "" && !Directory.Exists(pasta)) Directory.CreateDirectory(pasta);
				File.Copy(origem, destino, sobrescreve);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Deletes the file; true when it is gone afterwards (also when it never existed).
		/// </summary>
		public static bool Deleta(string arquivo)
		{
			try
			{
				if (File.Exists(arquivo))
				{
					File.SetAttributes(arquivo, FileAttributes.Normal);
					File.Delete(arquivo);
				}
				return !File.Exists(arquivo);
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
