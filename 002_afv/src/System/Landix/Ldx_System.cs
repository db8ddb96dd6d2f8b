// Ldx_System: system helpers of the framework. The handheld's device calls (regional settings,
// soft reset, battery, memory, display scale, shell) are plain stand-ins here that let the
// program run on a desktop without touching the machine; the clock check is real.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;

namespace System.Landix
{
	public static class Ldx_System
	{
		public class StatusBateria
		{
			public int Percentual;
		}

		public class StatusMemoria
		{
			public long StoreFreeBytes;
			public long ProgramFreeBytes;
		}

		public const string DateFormat = "dd/MM/yyyy";
		public const string TimeFormat = "HH:mm:ss";
		public const string DateTimeFormat = "dd/MM/yyyy HH:mm:ss";

		/// <summary>
		/// File that keeps the latest date and time the program saw (yyyyMMddHHmmss).
		/// </summary>
		public static string ArquivoDataHora = "\\landix\\dthr.dat";

		/// <summary>
		/// Sets the process culture to the regional settings the app's formats need (pt-BR:
		/// dd/MM/yyyy, decimal comma). Answers whether the device had to be restarted for it:
		/// never on a desktop.
		/// </summary>
		public static bool AjustaPDA()
		{
			CultureInfo cultura = new CultureInfo("pt-BR");
			cultura.DateTimeFormat.ShortDatePattern = DateFormat;
			cultura.DateTimeFormat.LongTimePattern = TimeFormat;
			Thread.CurrentThread.CurrentCulture = cultura;
			Thread.CurrentThread.CurrentUICulture = cultura;
			CultureInfo.DefaultThreadCurrentCulture = cultura;
			CultureInfo.DefaultThreadCurrentUICulture = cultura;
			return false;
		}

		/// <summary>
		/// The device's soft reset: here the program ends, to be started again fresh.
		/// </summary>
		public static void Reset()
		{
			Environment.Exit(0);
		}

		/// <summary>
		/// True (after telling the user) when the clock is earlier than the latest date and time
		/// the program saw, i.e. it was set back. Otherwise the reference moves forward to now.
		/// atualiza stores now as the reference without checking (after the clock was set from
		/// the server or a load). inicializacao words the message for the program's start.
		/// </summary>
		public static bool VerificaDataHoraAlterada(bool inicializacao, bool atualiza)
		{
			DateTime agora = DateTime.Now;
			if (!atualiza)
			{
				DateTime referencia;
				string texto = File.Exists(ArquivoDataHora) ? File.ReadAllText(ArquivoDataHora).Trim() : "";
				if (DateTime.TryParseExact(texto, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out referencia)
					&& agora < referencia.AddMinutes(-1))
				{
					Ldx_MBox.Erro("A data/hora do equipamento foi alterada para " + agora.ToString(DateTimeFormat) +
						", anterior ao último uso (" + referencia.ToString(DateTimeFormat) + ").\n" +
						(inicializacao ? "O sistema será finalizado!" : "Acerte a data/hora ou faça uma transmissão para continuar!"));
					return true;
				}
			}
			try
			{
				string pasta = Path.GetDirectoryName(ArquivoDataHora);
				if (pasta != "" && !Directory.Exists(pasta)) Directory.CreateDirectory(pasta);
				File.WriteAllText(ArquivoDataHora, agora.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
			}
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
			return false;
		}

		public static StatusBateria Bateria
		{
			get
			{
				StatusBateria b = new StatusBateria();
				b.Percentual = 100;
				foreach (string bat in new string[] { "/sys/class/power_supply/BAT0/capacity", "/sys/class/power_supply/BAT1/capacity" })
				{
					int v;
					try { if (File.Exists(bat) && int.TryParse(File.ReadAllText(bat).Trim(), out v)) { b.Percentual = v; break; } }
					catch (Exception) { }
				}
				return b;
			}
		}

		public static StatusMemoria Memoria
		{
			get
			{
				StatusMemoria m = new StatusMemoria();
				try { m.StoreFreeBytes = new DriveInfo(Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory)).AvailableFreeSpace; }
				catch (Exception) { }
				try
				{
					// MemAvailable of Linux, in kB; elsewhere 0.
					if (File.Exists("/proc/meminfo"))
						foreach (string linha in File.ReadAllLines("/proc/meminfo"))
							if (linha.StartsWith("MemAvailable:"))
								m.ProgramFreeBytes = long.Parse(linha.Substring(13).Trim().Split(' ')[0]) * 1024;
				}
				catch (Exception) { }
				return m;
			}
		}

		/// <summary>
		/// Display scale of the handheld's high-resolution screens; the screens are laid out
		/// for the 96 DPI a desktop has, so 1.
		/// </summary>
		public static int GetScalaDisplayDPIX { get { return 1; } }
		public static int GetScalaDisplayDPIY { get { return 1; } }

		/// <summary>
		/// Opens the file with its program (an executable runs); espera waits for it to end.
		/// False when it cannot be started.
		/// </summary>
		public static bool ShellExecute(string arquivo, string parametros, bool espera)
		{
			try
			{
				if (Path.DirectorySeparatorChar == '/') arquivo = arquivo.Replace('\\', '/');
				ProcessStartInfo info = new ProcessStartInfo(arquivo, parametros ?? "");
				info.UseShellExecute = true;
				Process p;
				try { p = Process.Start(info); }
				// Mono starts programs only: a document goes to the desktop's opener, xdg-open.
				catch (System.ComponentModel.Win32Exception) when (Path.DirectorySeparatorChar == '/' && File.Exists(arquivo))
				{
					p = Process.Start("xdg-open", "\"" + arquivo + "\"");
				}
				if (p != null && espera) p.WaitForExit();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Leaves the team code of the operator in ID.TXT of the given folder, for the device's
		/// other programs.
		/// </summary>
		public static void CreateIDTxt(string codigo, string pasta)
		{
			try { File.WriteAllText(pasta + "ID.TXT", codigo); }
			catch (Exception) { }
		}

		/// <summary>
		/// Leaves the window handle of the program in HANDLE.TXT of its folder, for the device's
		/// other programs.
		/// </summary>
		public static void CreateArqHandle(IntPtr handle)
		{
			try { File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HANDLE.TXT"), handle.ToInt64().ToString()); }
			catch (Exception) { }
		}
	}
}
