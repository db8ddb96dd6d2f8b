// lmmcd: stand-in for the back-office transfer server (LMMS) that lmmc.dll (stubs/native/lmmc.c)
// talks to. Started by hand or by the tests: mono lmmcd.exe <port> <root>, bound to 127.0.0.1.
// <root> holds DOWNLOAD/, ENV/, UPLOAD/ and users/<login>/POBOX/. Users (TMVSUSU: DSLOGN, plain
// DSSENH, CDEQP) and the back-office data come from lmmcd.sql beside this program. The line
// protocol is described at the top of lmmc.c.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace lmmcd
{
	public class Program
	{
		static string root;
		static int port;
		static SQLiteConnection db;
		static readonly string[] dirs = { "", "LOG", "UPLOAD", "DOWNLOAD", "ENV", "SQL", "POBOX", "RUN", "MAIL" };

		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: mono lmmcd.exe <port> <root>");
				return 2;
			}
			port = int.Parse(args[0]);
			root = Path.GetFullPath(args[1]);
			foreach (string d in new string[] { "DOWNLOAD", "ENV", "UPLOAD", "users" })
				Directory.CreateDirectory(Path.Combine(root, d));

			db = new SQLiteConnection("Data Source=:memory:");
			db.Open();
			string sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lmmcd.sql"), Encoding.UTF8);
			using (SQLiteCommand cmd = new SQLiteCommand(sql, db))
				cmd.ExecuteNonQuery();

			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("lmmcd listening on 127.0.0.1:" + port + ", root " + root);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Thread t = new Thread(delegate () { new Session(client).Run(); });
				t.IsBackground = true;
				t.Start();
			}
		}

		// ---- data ----

		static object Scalar(string sql, params object[] args)
		{
			lock (db)
				using (SQLiteCommand cmd = new SQLiteCommand(sql, db))
				{
					for (int i = 0; i < args.Length; i++)
						cmd.Parameters.AddWithValue("@p" + i, args[i]);
					return cmd.ExecuteScalar();
				}
		}

		static long Unix(DateTime local)
		{
			return (long)(local - new DateTime(1970, 1, 1)).TotalSeconds;
		}

		static string Literal(object v)
		{
			if (v == null || v is DBNull) return "NULL";
			if (v is string)
				return "'" + ((string)v).Replace("'", "''").Replace("\r", "").Replace("\n", "' || char(10) || '") + "'";
			if (v is byte[]) return "X'" + BitConverter.ToString((byte[])v).Replace("-", "") + "'";
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		// Writes one table as CREATE TABLE IF NOT EXISTS and, when it has rows, a DELETE (the
		// package replaces the table's content; TMVSGENERATOR keeps the device's other counters)
		// and one INSERT OR REPLACE a row.
		static void WriteTable(SQLiteConnection con, StreamWriter w, string table, string where, params object[] args)
		{
			List<string> cols = new List<string>(), defs = new List<string>(), keys = new List<string>();
			using (SQLiteCommand cmd = new SQLiteCommand("PRAGMA table_info(" + table + ")", con))
			using (SQLiteDataReader r = cmd.ExecuteReader())
				while (r.Read())
				{
					cols.Add(r.GetString(1));
					defs.Add(r.GetString(1) + " " + r.GetString(2));
					if (Convert.ToInt32(r[5]) > 0) keys.Add(r.GetString(1));
				}
			if (keys.Count > 0) defs.Add("PRIMARY KEY (" + string.Join(", ", keys.ToArray()) + ")");
			w.Write("CREATE TABLE IF NOT EXISTS " + table + " (" + string.Join(", ", defs.ToArray()) + ");\n");
			bool first = true;
			using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + table + " " + where, con))
			{
				for (int i = 0; i < args.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, args[i]);
				using (SQLiteDataReader r = cmd.ExecuteReader())
					while (r.Read())
					{
						string[] vals = new string[cols.Count];
						for (int i = 0; i < cols.Count; i++)
						{
							object v = r[i];
							// The device checks passwords with passwdcmp: crypt(3) SHA-512 of the plain one.
							if (table == "TMVSUSU" && cols[i] == "DSSENH" && v is string) v = PasswdCrypt((string)v);
							vals[i] = Literal(v);
						}
						if (first && table != "TMVSGENERATOR") w.Write("DELETE FROM " + table + ";\n");
						first = false;
						w.Write("INSERT OR REPLACE INTO " + table + " (" + string.Join(", ", cols.ToArray()) + ") VALUES (" + string.Join(", ", vals) + ");\n");
					}
			}
		}

		static StreamWriter CreateZFX(string file)
		{
			return new StreamWriter(new GZipStream(File.Create(file), CompressionMode.Compress), new UTF8Encoding(false));
		}

		// Full (p<team>.zfx) and update (a<team>.zfx) loads: every back-office table, stamped with
		// the load date and this server's address.
		static bool BuildLoad(string name, string file)
		{
			string l = name.ToLowerInvariant();
			if (!(l.StartsWith("p") || l.StartsWith("a")) || !l.EndsWith(".zfx")) return false;
			string team = name.Substring(1, name.Length - 5);
			if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM TMVSEQP WHERE CDEQP = @p0", team)) == 0) return false;
			lock (db)
			{
				using (SQLiteCommand cmd = new SQLiteCommand("UPDATE TMVSPARAMGL SET DTCRG = @p0; UPDATE TMVSCONEXAO SET SERVER = '127.0.0.1', PORTA = @p1", db))
				{
					cmd.Parameters.AddWithValue("@p0", Unix(DateTime.Now));
					cmd.Parameters.AddWithValue("@p1", port.ToString());
					cmd.ExecuteNonQuery();
				}
				List<string> tables = new List<string>();
				using (SQLiteCommand cmd = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name", db))
				using (SQLiteDataReader r = cmd.ExecuteReader())
					while (r.Read()) tables.Add(r.GetString(0));
				using (StreamWriter w = CreateZFX(file))
					foreach (string t in tables)
						WriteTable(db, w, t, t == "TMVSEQPCARGA" || t == "TMVSEQPSUP" || t == "TMVOVDCL" ? "WHERE CDEQP = @p0" : "", team);
			}
			return true;
		}

		// Runs the lines of an uploaded package (one SQL statement a line) into a scratch database.
		static SQLiteConnection OpenPackage(string file)
		{
			SQLiteConnection con = new SQLiteConnection("Data Source=:memory:");
			con.Open();
			using (StreamReader r = new StreamReader(new GZipStream(File.OpenRead(file), CompressionMode.Decompress), Encoding.UTF8))
			{
				string line;
				while ((line = r.ReadLine()) != null)
				{
					if (line.Trim().Length == 0) continue;
					using (SQLiteCommand cmd = new SQLiteCommand(line, con))
						cmd.ExecuteNonQuery();
				}
			}
			return con;
		}

		// The day closing: every closed order (IDSTS '1') of the upload is served from the stock
		// of TMVOPROD; what is missing is returned as QTFALT.
		static void Descarga(string input, string output)
		{
			using (SQLiteConnection up = OpenPackage(input))
			using (SQLiteCommand cmd = new SQLiteCommand(
				"CREATE TABLE TMVSSTSRETORNO (CDRET INTEGER, IDSTS TEXT PRIMARY KEY, DSMSG TEXT);" +
				"CREATE TABLE TMVSCBPEDRETORNO (CDPED TEXT PRIMARY KEY, CDMW TEXT, CDCL TEXT, DSRAZ TEXT, CDRET TEXT, VLPED REAL, DTPED INTEGER, DTPROC INTEGER, DSMSG TEXT);" +
				"CREATE TABLE TMVSITPEDRETORNO (CDPED TEXT, CDPROD TEXT, DSITEM TEXT, QTDVND REAL, QTDATE REAL, QTFALT REAL, DSMSG TEXT, PRIMARY KEY (CDPED, CDPROD));", up))
			{
				cmd.ExecuteNonQuery();
				int pedidos = 0;
				bool temPedidos = Convert.ToInt32(new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE name = 'TMVSCAB'", up).ExecuteScalar()) > 0;
				List<object[]> cabs = new List<object[]>();
				if (temPedidos)
					using (SQLiteDataReader r = new SQLiteCommand("SELECT CDPED, CDMW, CDCL, DTCRIA FROM TMVSCAB WHERE IDSTS = '1' ORDER BY CDPED", up).ExecuteReader())
						while (r.Read()) cabs.Add(new object[] { r[0], r[1], r[2], r[3] });
				foreach (object[] cab in cabs)
				{
					decimal vlped = 0;
					bool corte = false;
					List<object[]> itens = new List<object[]>();
					// The variants (CDGRAD) of a product make one return row: their quantities added, at their mean price.
					using (SQLiteCommand ci = new SQLiteCommand("SELECT CDPROD, SUM(QTDVND), SUM(QTDVND * VLVEND) / SUM(QTDVND) FROM TMVSITE WHERE CDPED = @p GROUP BY CDPROD", up))
					{
						ci.Parameters.AddWithValue("@p", cab[0]);
						using (SQLiteDataReader r = ci.ExecuteReader())
							while (r.Read()) itens.Add(new object[] { r[0], r[1], r[2] });
					}
					foreach (object[] it in itens)
					{
						decimal qtd = Convert.ToDecimal(it[1]), estoque;
						string dsitem;
						lock (db)
						{
							using (SQLiteCommand cp = new SQLiteCommand("SELECT DSITEM, QTEST FROM TMVOPROD WHERE CDPROD = @p0", db))
							{
								cp.Parameters.AddWithValue("@p0", Convert.ToString(it[0]));
								using (SQLiteDataReader r = cp.ExecuteReader())
								{
									bool achou = r.Read();
									dsitem = achou ? r.GetString(0) : "PRODUTO NAO CADASTRADO";
									estoque = achou ? Math.Max(0, Convert.ToDecimal(r[1])) : 0;
								}
							}
							decimal atendido = Math.Min(qtd, estoque);
							using (SQLiteCommand cu = new SQLiteCommand("UPDATE TMVOPROD SET QTEST = QTEST - @p0 WHERE CDPROD = @p1", db))
							{
								cu.Parameters.AddWithValue("@p0", atendido);
								cu.Parameters.AddWithValue("@p1", Convert.ToString(it[0]));
								cu.ExecuteNonQuery();
							}
							estoque = atendido;
						}
						corte |= estoque < qtd;
						vlped += estoque * Convert.ToDecimal(it[2] is DBNull ? 0 : it[2]);
						using (SQLiteCommand ii = new SQLiteCommand("INSERT INTO TMVSITPEDRETORNO VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", up))
						{
							ii.Parameters.AddWithValue("@p0", cab[0]);
							ii.Parameters.AddWithValue("@p1", it[0]);
							ii.Parameters.AddWithValue("@p2", dsitem);
							ii.Parameters.AddWithValue("@p3", qtd);
							ii.Parameters.AddWithValue("@p4", estoque);
							ii.Parameters.AddWithValue("@p5", qtd - estoque);
							ii.Parameters.AddWithValue("@p6", estoque < qtd ? "ESTOQUE INSUFICIENTE" : "ATENDIDO");
							ii.ExecuteNonQuery();
						}
					}
					object razao = Scalar("SELECT DSRAZ FROM TMVOCLI WHERE CDCL = @p0", Convert.ToString(cab[2]));
					using (SQLiteCommand ic = new SQLiteCommand("INSERT INTO TMVSCBPEDRETORNO VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)", up))
					{
						ic.Parameters.AddWithValue("@p0", cab[0]);
						ic.Parameters.AddWithValue("@p1", cab[1]);
						ic.Parameters.AddWithValue("@p2", cab[2]);
						ic.Parameters.AddWithValue("@p3", razao ?? "CLIENTE NOVO");
						ic.Parameters.AddWithValue("@p4", corte ? "2" : "1");
						ic.Parameters.AddWithValue("@p5", vlped);
						ic.Parameters.AddWithValue("@p6", cab[3]);
						ic.Parameters.AddWithValue("@p7", Unix(DateTime.Now));
						ic.Parameters.AddWithValue("@p8", corte ? "PEDIDO ATENDIDO COM CORTES" : "PEDIDO ATENDIDO");
						ic.ExecuteNonQuery();
					}
					pedidos++;
				}
				using (SQLiteCommand cs = new SQLiteCommand("INSERT INTO TMVSSTSRETORNO VALUES (0, '1', @p0)", up))
				{
					cs.Parameters.AddWithValue("@p0", "DESCARGA PROCESSADA: " + pedidos + " PEDIDO(S).");
					cs.ExecuteNonQuery();
				}
				using (StreamWriter w = CreateZFX(output))
					foreach (string t in new string[] { "TMVSSTSRETORNO", "TMVSCBPEDRETORNO", "TMVSITPEDRETORNO" })
						WriteTable(up, w, t, "");
			}
		}

		// ---- passwords: crypt(3) SHA-512 with a random salt, as the app's passwdcrypt ----

		[DllImport("libcrypt.so.1", EntryPoint = "crypt")]
		static extern IntPtr crypt(string key, string salt);

		static readonly Random rnd = new Random();

		static string PasswdCrypt(string senha)
		{
			const string chars = "./0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
			StringBuilder salt = new StringBuilder("$6$");
			lock (rnd)
				for (int i = 0; i < 16; i++) salt.Append(chars[rnd.Next(chars.Length)]);
			lock (rnd)
				return Marshal.PtrToStringAnsi(crypt(senha, salt.ToString()));
		}

		// ---- sessions ----

		class Session
		{
			readonly TcpClient client;
			readonly NetworkStream s;
			bool hello;
			string login;

			public Session(TcpClient c) { client = c; s = c.GetStream(); }

			string ReadLine()
			{
				MemoryStream m = new MemoryStream();
				int b;
				while ((b = s.ReadByte()) >= 0 && b != '\n') m.WriteByte((byte)b);
				if (b < 0 && m.Length == 0) return null;
				return Encoding.UTF8.GetString(m.ToArray());
			}

			void Send(string line)
			{
				byte[] b = Encoding.UTF8.GetBytes(line + "\n");
				s.Write(b, 0, b.Length);
			}

			void SendFile(string file)
			{
				if (file == null) { Send("OK\t-1"); return; }
				byte[] b = File.ReadAllBytes(file);
				Send("OK\t" + b.Length);
				s.Write(b, 0, b.Length);
			}

			void Receive(long size, string file)
			{
				byte[] buf = new byte[65536];
				using (FileStream f = File.Create(file))
					while (size > 0)
					{
						int k = s.Read(buf, 0, (int)Math.Min(buf.Length, size));
						if (k <= 0) throw new IOException("connection closed");
						f.Write(buf, 0, k);
						size -= k;
					}
			}

			string Dir(string id)
			{
				int n = int.Parse(id);
				if (n < 1 || n >= dirs.Length) throw new ArgumentException("diretorio invalido");
				string d = n >= 6 ? Path.Combine(Path.Combine(Path.Combine(root, "users"), login), dirs[n]) : Path.Combine(root, dirs[n]);
				Directory.CreateDirectory(d);
				return d;
			}

			// Only a plain file name is accepted inside a remote directory.
			string FileIn(string id, string name)
			{
				if (name.Length == 0 || name != Path.GetFileName(name)) throw new ArgumentException("nome invalido");
				string f = Path.Combine(Dir(id), name);
				if (id == "3" && !File.Exists(f)) BuildLoad(name, f);
				return f;
			}

			string Stamp()
			{
				return DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Thread.CurrentThread.ManagedThreadId;
			}

			public void Run()
			{
				try
				{
					string line;
					while ((line = ReadLine()) != null)
					{
						string[] a = line.Split('\t');
						try { Handle(a); }
						catch (Exception e) when (!(e is IOException))
						{
							Send("ERR\t" + e.Message.Replace('\n', ' '));
						}
					}
				}
				catch (IOException) { }
				finally { client.Close(); }
			}

			void Handle(string[] a)
			{
				switch (a[0])
				{
					case "HELLO":
						hello = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM TMVSCONEXAO WHERE SECRET = @p0", a[1])) > 0;
						Send(hello ? "OK" : "ERR\tchave recusada");
						return;
					case "LOGIN":
						login = null;
						if (hello && Convert.ToInt32(Scalar("SELECT COUNT(*) FROM TMVSUSU WHERE LOWER(DSLOGN) = LOWER(@p0) AND DSSENH = @p1", a[1], a[2])) > 0)
							login = a[1].ToLowerInvariant();
						Send(login != null ? "OK" : "ERR\tusuario negado");
						return;
				}
				if (login == null) throw new InvalidOperationException("sem login");
				switch (a[0])
				{
					case "DATETIME":
						Send("OK\t" + DateTime.Now.ToString("yyyyMMddHHmmss"));
						break;
					case "QUIT":
						login = null;
						Send("OK");
						break;
					case "EXISTS":
						Send(File.Exists(FileIn(a[1], a[2])) ? "OK" : "ERR\tarquivo inexistente");
						break;
					case "DELETE":
						{
							string f = FileIn(a[1], a[2]);
							bool ok = File.Exists(f);
							if (ok) File.Delete(f);
							Send(ok ? "OK" : "ERR\tarquivo inexistente");
						}
						break;
					case "GET":
						{
							string f = FileIn(a[1], a[2]);
							if (File.Exists(f)) SendFile(f); else Send("ERR\tarquivo inexistente");
						}
						break;
					case "PUT":
						{
							// The bytes are taken first, so a refused name keeps the protocol in step.
							string tmp = Path.Combine(Dir("2"), Stamp() + ".tmp");
							Receive(long.Parse(a[3]), tmp);
							string f = a[1] == "4" ? Path.Combine(Dir("4"), Path.GetFileNameWithoutExtension(tmp) + ".lme") : FileIn(a[1], a[2]);
							File.Copy(tmp, f, true);
							File.Delete(tmp);
							if (a[1] == "4") Envelope.Route(f, root);
							Send("OK");
						}
						break;
					case "LIST":
						{
							string[] files = Directory.GetFiles(Dir(a[1]), a[2]);
							Array.Sort(files, StringComparer.Ordinal);
							Send("OK\t" + files.Length);
							foreach (string f in files)
								Send(Path.GetFileName(f) + "\t" + new FileInfo(f).Length);
						}
						break;
					case "EXEC":
						Exec(int.Parse(a[1]), a[2], long.Parse(a[3]));
						break;
					default:
						throw new InvalidOperationException("comando desconhecido");
				}
			}

			// exec "carga" keeps the device's input; exec "descarga" keeps it and answers the
			// retorno when the flags ask for output (fe_HasOutput 0x04).
			void Exec(int flags, string command, long size)
			{
				string input = null;
				if (size >= 0)
				{
					input = Path.Combine(Dir("2"), login + "-" + command + "-" + Stamp() + ".zfx");
					Receive(size, input);
				}
				if (command == "carga")
				{
					Send("OK\t-1");
				}
				else if (command == "descarga")
				{
					if (input == null) throw new InvalidOperationException("descarga sem arquivo");
					string output = input.Substring(0, input.Length - 4) + "-retorno.zfx";
					Descarga(input, output);
					SendFile((flags & 0x04) != 0 ? output : null);
				}
				else throw new InvalidOperationException("comando desconhecido: " + command);
			}
		}
	}
}
