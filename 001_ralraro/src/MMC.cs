/*
 * Declares static P/Invoke bindings into the native library lmmc.dll for session, file, search,
 * execution and server-query calls, each bound to a wide-character entry point. The class has no
 * fields, so connection state, reply text, error text and search results all live inside the
 * native library, and the parameterless getters only read that native state. Entry points that
 * return string pointers stay private and are reached through public wrappers that turn them into
 * managed strings. Remote directories travel as small integer IDs, and StrRemoteDir and
 * IntRemoteDir translate them to and from text prefixes such as "LOG:".
 */
using System;
using System.Runtime.InteropServices;


namespace ralraro {
	public class MMC {
		// where the dll is located
		const string dllname = "lmmc.dll";

		/// <summary>
		/// Remote directory IDs run from 1 to 8, and StrRemoteDir and IntRemoteDir map exactly
		/// these values; any other number, including 0, counts as unknown.
		/// </summary>
		public const int ID_DIR_LOG = 1;
		public const int ID_DIR_UPLOAD = 2;
		public const int ID_DIR_DOWNLOAD = 3;
		public const int ID_DIR_ENVQ = 4;
		public const int ID_DIR_SQL = 5;

		public const int ID_DIR_USER_POBOX = 6;
		public const int ID_DIR_USER_RUN = 7;
		public const int ID_DIR_USER_MAIL = 8;

		/// <summary>
		/// Single-bit values, so they combine with bitwise OR and are tested with AND; for example
		/// fe_SendInput | fe_HasOutput gives 0x0005, and (flags &amp; fe_HasOutput) != 0 checks one
		/// bit.
		/// </summary>
		public const int fe_SendInput			= 0x0001;
		public const int fe_ZipedInput		= 0x0002;
		public const int fe_HasOutput			= 0x0004;
		public const int fe_ZipedOutput		= 0x0008;
		public const int fe_InputZipedToUpload	= 0x0010;
		public const int fe_InputUnZipToUpload	= 0x0020;
		public const int fe_Unset6				= 0x0040;
		public const int fe_Unset7				= 0x0080;

		// Procedure functions

		public const int ps_sendfile_init = 200;
		/// <summary>
		/// Step codes are grouped by hundreds per operation: 2xx for sending a file, 3xx for
		/// getting one, 4xx for execution and 5xx for SQL. Integer division by 100 therefore yields
		/// the group, for example 404 / 100 = 4.
		/// </summary>
		public const int ps_sendfile_begin = 201;
		public const int ps_sendfile_block = 202;
		public const int ps_sendfile_verify = 203;
		public const int ps_sendfile_end = 204;

		public const int ps_getfile_init = 300;
		public const int ps_getfile_begin = 301;
		public const int ps_getfile_block = 302;
		public const int ps_getfile_verify = 303;
		public const int ps_getfile_end = 304;

		public const int ps_exec_init = 400;
		public const int ps_exec_begin = 401;
		public const int ps_exec_get_pid = 403;
		public const int ps_exec_send_input = 404;
		public const int ps_exec_running = 405;
		public const int ps_exec_get_output = 406;
		public const int ps_exec_end = 407;

		public const int ps_sql_begin = 500;
		public const int ps_sql_end = 500;

		// Connectivity Profile constants

		public const int prf_default = 0;
		public const int prf_pegasusiii_9600 = 1;
		public const int prf_pegasusiii_14400 = 2;
		public const int prf_pegasusiii_19200 = 3;
		public const int prf_pegasusiii_28800 = 4;

		// EXTERNAL METHODS
		[DllImport(dllname, EntryPoint="mmc_setprofilew", CharSet=CharSet.Unicode)]
		public static extern void setprofile(int Profile);				

		[DllImport(dllname, EntryPoint="mmc_setmessagew", CharSet=CharSet.Unicode)]
		public static extern void setmessage(IntPtr MHandle, int MNumber);				

		/// <summary>
		/// CharSet.Unicode marshals every String argument as UTF-16, and a bool result is
		/// marshalled by default as a 4-byte Win32 BOOL, so any nonzero native return reads as
		/// true.
		/// </summary>
		[DllImport(dllname, EntryPoint="mmc_connectw", CharSet=CharSet.Unicode)]
		public static extern bool connect(String IP_Remote, String Port, String Secret);
		
		[DllImport(dllname, EntryPoint="mmc_disconnectw", CharSet=CharSet.Unicode)]
		public static extern void disconnect();

		[DllImport(dllname, EntryPoint="mmc_settimeoutw", CharSet=CharSet.Unicode)]
		public static extern void settimeout(int Timeout);

		/// <summary>
		/// Native functions that return a string pointer are kept private; callers use the public
		/// wrappers further down, which convert the pointer and handle null.
		/// </summary>
		[DllImport(dllname, EntryPoint="mmc_serververw", CharSet=CharSet.Unicode)]
		private static extern IntPtr mmc_serververw();
		[DllImport(dllname, EntryPoint="mmc_responsew", CharSet=CharSet.Unicode)]
		private static extern IntPtr mmc_responsew();

		[DllImport(dllname, EntryPoint="mmc_errormsgw", CharSet=CharSet.Unicode)]
		private static extern IntPtr mmc_errormsgw();

		[DllImport(dllname, EntryPoint="mmc_statusw", CharSet=CharSet.Unicode)]
		public static extern int status();

		[DllImport(dllname, EntryPoint="mmc_loginw", CharSet=CharSet.Unicode)]
		public static extern bool login(String Username, String Password);

		[DllImport(dllname, EntryPoint="mmc_quitw", CharSet=CharSet.Unicode)]
		public static extern bool quit();

		[DllImport(dllname, EntryPoint="mmc_datetimew", CharSet=CharSet.Unicode)]
		public static extern bool remotedatetime();

		[DllImport(dllname, EntryPoint="mmc_uniqw", CharSet=CharSet.Unicode)]
		public static extern bool uniq();

		[DllImport(dllname, EntryPoint="mmc_fileexistsw", CharSet=CharSet.Unicode)]
		public static extern bool fileexists(int RemoteDir, String FileName);

		[DllImport(dllname, EntryPoint="mmc_filedeletew", CharSet=CharSet.Unicode)]
		public static extern bool filedelete(int RemoteDir, String FileName);

		[DllImport(dllname, EntryPoint="mmc_filecmpw", CharSet=CharSet.Unicode)]
		public static extern bool filecmp(String Local, int RemoteDir, String Remote);

		[DllImport(dllname, EntryPoint="mmc_findfilenamew", CharSet=CharSet.Unicode)]
		private static extern IntPtr mmc_findfilenamew();

		[DllImport(dllname, EntryPoint="mmc_findfilesizew", CharSet=CharSet.Unicode)]
		public static extern int findfilesizew();

		[DllImport(dllname, EntryPoint="mmc_findfiledatew", CharSet=CharSet.Unicode)]
		private static extern IntPtr mmc_findfiledatew();
		
		[DllImport(dllname, EntryPoint="mmc_findfiletimew", CharSet=CharSet.Unicode)]
		private static extern IntPtr mmc_findfiletimew();

		[DllImport(dllname, EntryPoint="mmc_findfirstw", CharSet=CharSet.Unicode)]
		public static extern int findfirst(int RemoteDir, String Path);

		[DllImport(dllname, EntryPoint="mmc_findnextw", CharSet=CharSet.Unicode)]
		public static extern int findnext();

		[DllImport(dllname, EntryPoint="mmc_findclosew", CharSet=CharSet.Unicode)]
		public static extern void findclose();


		[DllImport(dllname, EntryPoint="mmc_file_namew", CharSet=CharSet.Unicode)]
		private static extern IntPtr mmc_file_namew();

		[DllImport(dllname, EntryPoint="mmc_file_sizew", CharSet=CharSet.Unicode)]
		public static extern int file_size();

		[DllImport(dllname, EntryPoint="mmc_file_datew", CharSet=CharSet.Unicode)]
		private static extern IntPtr mmc_file_datew();
		
		[DllImport(dllname, EntryPoint="mmc_file_timew", CharSet=CharSet.Unicode)]
		private static extern IntPtr mmc_file_timew();

		[DllImport(dllname, EntryPoint="mmc_file_transfw", CharSet=CharSet.Unicode)]
		public static extern int file_transf();


		[DllImport(dllname, EntryPoint="mmc_proc_statew", CharSet=CharSet.Unicode)]
		public static extern int proc_state();

		[DllImport(dllname, EntryPoint="mmc_getfilew", CharSet=CharSet.Unicode)]
		public static extern bool getfile(int RemoteDir, String RemoteFile, String LocalName);


		[DllImport(dllname, EntryPoint="mmc_sendfilew", CharSet=CharSet.Unicode)]
		public static extern bool sendfile(String LocalName, int RemoteDir, String RemoteName);

		[DllImport(dllname, EntryPoint="mmc_execw", CharSet=CharSet.Unicode)]
		public static extern bool exec(int Flags, String SrvCommand, String LocalInputFile, String LocalOutputFile);



		/// <summary>
		/// Copies the null-terminated UTF-16 text at the returned pointer into a new managed
		/// string, and the pointer itself is not freed here. A null pointer yields "" rather than
		/// null, so callers can test Length without a null check. The other string getters below
		/// follow the same pattern.
		/// </summary>
		public static String serverver()
		{
			IntPtr s = mmc_serververw();
			if (s != IntPtr.Zero)
				return Marshal.PtrToStringUni(s);
			else
				return "";
		}

		public static String response()
		{
			IntPtr s = mmc_responsew();
			if (s != IntPtr.Zero)
				return Marshal.PtrToStringUni(s);
			else
				return "";
		}

		public static String errormsg()
		{
			IntPtr s = mmc_errormsgw();
			if (s != IntPtr.Zero)
				return Marshal.PtrToStringUni(s);
			else
				return "";
		}

		/// <summary>
		/// Like the other find* and file_* getters, takes no arguments, so its result comes only
		/// from state held inside the native library.
		/// </summary>
		public static String findfilename()
		{
			IntPtr s = mmc_findfilenamew();
			if (s != IntPtr.Zero)
				return Marshal.PtrToStringUni(s);
			else
				return "";
		}

		public static String findfiledate()
		{
			IntPtr s = mmc_findfiledatew();
			if (s != IntPtr.Zero)
				return Marshal.PtrToStringUni(s);
			else
				return "";
		}

		public static String findfiletime()
		{
			IntPtr s = mmc_findfiletimew();
			if (s != IntPtr.Zero)
				return Marshal.PtrToStringUni(s);
			else
				return "";
		}

		public static String file_name()
		{
			IntPtr s = mmc_file_namew();
			if (s != IntPtr.Zero)
				return Marshal.PtrToStringUni(s);
			else
				return "";
		}

		public static String file_date()
		{
			IntPtr s = mmc_file_datew();
			if (s != IntPtr.Zero)
				return Marshal.PtrToStringUni(s);
			else
				return "";
		}

		public static String file_time()
		{
			IntPtr s = mmc_file_timew();
			if (s != IntPtr.Zero)
				return Marshal.PtrToStringUni(s);
			else
				return "";
		}

		/// <summary>
		/// Unknown IDs, including 0, map to the bare ":", so the result always ends in a colon; for
		/// example 3 gives "DOWNLOAD:".
		/// </summary>
		public static String StrRemoteDir(int RemoteDir)
		{
			switch (RemoteDir) {
				case ID_DIR_LOG : return "LOG:";
				case ID_DIR_UPLOAD : return "UPLOAD:";
				case ID_DIR_DOWNLOAD : return "DOWNLOAD:";
				case ID_DIR_ENVQ : return "ENV:";
				case ID_DIR_SQL : return "SQL:";
				case ID_DIR_USER_POBOX : return "POBOX:";
				case ID_DIR_USER_RUN : return "RUN:";
				case ID_DIR_USER_MAIL : return "MAIL:";
			}
			return ":";
		}

		/// <summary>
		/// Inverse of StrRemoteDir using exact, case-sensitive string equality, so "log:" or "LOG:
		/// " with a trailing space returns 0. A null argument also returns 0, because == on strings
		/// accepts null. Feeding StrRemoteDir(n) back here returns n for 1 to 8, while ":" comes
		/// back as 0.
		/// </summary>
		public static int IntRemoteDir(String dir)
		{	
			if (dir == "LOG:") return ID_DIR_LOG;
			if (dir == "UPLOAD:") return ID_DIR_UPLOAD;
			if (dir == "DOWNLOAD:") return ID_DIR_DOWNLOAD;
			if (dir == "ENV:") return ID_DIR_ENVQ;
			if (dir == "SQL:") return ID_DIR_SQL;
			if (dir == "POBOX:") return ID_DIR_USER_POBOX;
			if (dir == "RUN:") return ID_DIR_USER_RUN;
			if (dir == "MAIL:") return ID_DIR_USER_MAIL;
			return 0;
		}

		/// <summary>
		/// Takes the server's clock when the remote query works, and otherwise takes the local
		/// clock.
		/// </summary>
		public static System.DateTime getdatetime()
		{
			System.DateTime dt;
			// The conditional calls response() only when remotedatetime returns true. Otherwise
			// answer stays "" and the else branch below is taken.
			String answer = remotedatetime() ? response() : "";
			if (answer.Length > 0)
			{
				// The answer must begin with 14 digits laid out as year(4), month(2), day(2),
				// hour(2), minute(2) and second(2), read at offsets 0, 4, 6, 8, 10 and 12. Shorter
				// text, non-digits or an impossible value such as month 13 raise an exception from
				// Substring, Convert.ToInt32 or the DateTime constructor, and the local-clock
				// fallback is not reached.
				int yy = Convert.ToInt32(answer.Substring(0, 4));
				int mm = Convert.ToInt32(answer.Substring(4, 2));
				int dd = Convert.ToInt32(answer.Substring(6, 2));
				int hh = Convert.ToInt32(answer.Substring(8, 2));
				int nn = Convert.ToInt32(answer.Substring(10, 2));
				int ss = Convert.ToInt32(answer.Substring(12, 2));
				// The parsed value has DateTimeKind.Unspecified, whereas DateTime.Now in the
				// fallback is Local.
				dt = new System.DateTime(yy, mm, dd, hh, nn, ss);
			}
			else	// take user's pc date/time
			{
				dt = System.DateTime.Now;
			}
			return dt;
		}
	}
}
