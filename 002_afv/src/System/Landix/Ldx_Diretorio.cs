using System;
using System.IO;

namespace System.Landix
{
	/// <summary>
	/// Folders by the app's own (backslash) paths; under Mono they resolve with MONO_IOMAP=all.
	/// </summary>
	public static class Ldx_Diretorio
	{
		public static bool Existe(string pasta)
		{
			if (pasta == null || pasta.Trim() == "") return false;
			return Directory.Exists(pasta);
		}

		/// <summary>
		/// Creates the folder (and its parents) when missing; false when it cannot be made.
		/// </summary>
		public static bool Cria_Se_Nao_Existe(string pasta)
		{
			try
			{
				if (!Directory.Exists(pasta)) Directory.CreateDirectory(pasta);
				return Directory.Exists(pasta);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Full names of the files of the folder; empty when the folder does not exist.
		/// </summary>
		public static string[] GetFiles(string pasta)
		{
			return GetFiles(pasta, "*.*");
		}

		public static string[] GetFiles(string pasta, string filtro)
		{
			if (!Existe(pasta)) return new string[0];
			string[] arquivos = Directory.GetFiles(pasta, filtro);
			// Named under the folder as the caller wrote it (Mono gives "\pasta\/nome").
			if (pasta.EndsWith("\\"))
				for (int i = 0; i < arquivos.Length; i++) arquivos[i] = pasta + arquivos[i].Substring(Math.Max(arquivos[i].LastIndexOf('/'), arquivos[i].LastIndexOf('\\')) + 1);
			return arquivos;
		}

		/// <summary>
		/// Deletes the files of the folder (not its subfolders); a file that cannot be deleted
		/// is left.
		/// </summary>
		public static void DeletaFiles(string pasta)
		{
			DeletaFiles(pasta, "*.*");
		}

		public static void DeletaFiles(string pasta, string filtro)
		{
			foreach (string arquivo in GetFiles(pasta, filtro))
				Ldx_File.Deleta(arquivo);
		}
	}
}
