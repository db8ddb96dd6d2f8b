using System;
using System.Diagnostics;
using System.IO;
using System.Landix;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// Transfers against lmmcd (stubs/lmmcd) started on a free local port with its sample data:
	/// the device is registered as route 1001 (vendedor/1234) on a fresh database.
	/// </summary>
	[Collection("GlobalVars")]
	public abstract class RotaCarregada : IDisposable
	{
		protected readonly string _raiz = Path.Combine(Path.GetTempPath(), "lmmcd" + Guid.NewGuid().ToString("N"));
		private readonly Process _servidor;
		private readonly FieldInfo _dbconex = typeof(GlobalVars).GetField("dbconex", BindingFlags.NonPublic | BindingFlags.Static);
		private readonly object _dbanterior;

		protected RotaCarregada()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int porta = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			string exe = Path.Combine(Path.GetDirectoryName(typeof(RotaCarregada).Assembly.Location), "lmmcd.exe");
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + porta + " \"" + _raiz + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			_servidor = Process.Start(psi);
			Assert.StartsWith("lmmcd listening", _servidor.StandardOutput.ReadLine());

			// A fresh device: folders, the program's database (the day closing backs that file up)
			// and fixed tables, then the first-run registration.
			_dbanterior = _dbconex.GetValue(null);
			string db = GlobalVars.PathDados + GlobalVars.Dbname;
			_dbconex.SetValue(null, new Ldx_SQLiteConnection("Data Source=" + db, db));
			Ldx_File.Deleta(db);
			foreach (string pasta in new string[] { GlobalVars.PathDados_DatImp, GlobalVars.PathDatEnv, GlobalVars.PathDados_DatExp, GlobalVars.PathMidia_Mensagem })
				Ldx_Diretorio.DeletaFiles(pasta);
			Assert.True(InitSistema.InicializaVendas(), "InicializaVendas");
			GlobalVars.ParamGlobal = new ParamentoGlobal(!GlobalVars.SistemaCarregado());
			Class_Fo_Usuario.Form = new Fo_Usuario();
			Class_Fo_Usuario.IniciaForm(new Usuario());
			Class_Fo_Usuario.Form.txt_rota.Text = "1001";
			Class_Fo_Usuario.Form.txt_usuario.Text = "vendedor";
			Class_Fo_Usuario.Form.txt_senha.Text = "1234";
			Class_Fo_Usuario.Form.txt_confirma.Text = "1234";
			Assert.True(Class_Fo_Usuario.Gravar(), "registro");
			Class_Fo_Usuario.Form.Dispose();

			// What the user types in Fo_Conexao.
			Conexao conexao = new Conexao();
			conexao.Servidor = "127.0.0.1";
			conexao.Porta = porta.ToString();
			conexao.Secret = "LMMC";
			conexao.Rede = "Internet";
			Assert.True(conexao.Gravar());
			GlobalVars.Usuario = new Usuario("1001");
		}

		public virtual void Dispose()
		{
			_servidor.Kill();
			_servidor.WaitForExit();
			GlobalVars.Conexao.Close();
			Ldx_File.Deleta(GlobalVars.PathDados + GlobalVars.Dbname);
			_dbconex.SetValue(null, _dbanterior);
			Directory.Delete(_raiz, true);
		}

		protected void CarregaRota()
		{
			Assert.True(DescargaSyncCarga.Gerar());
			Assert.True(new LmmcCarga(new Conexao()).Execute(GlobalVars.Usuario, IntPtr.Zero));
			Assert.True(Class_Fo_Carga.ExisteArquivoCarga());
			Assert.True(GlobalVars.Conexao.ExtractZFX(GlobalVars.PathDados_DatImp + GlobalVars.Usuario.FileCarga, false, false));
			GlobalVars.ParamGlobal = new ParamentoGlobal(!GlobalVars.SistemaCarregado());
			GlobalVars.Usuario = new Usuario(GlobalVars.Usuario.Codigo);
		}

		/// <summary>A new order of the client, with the route's first operation and terms.</summary>
		protected static Pedido NovoPedido(string cdcl)
		{
			Pedido pedido = new Pedido(new Cliente(cdcl), GlobalVars.Usuario.Equipe);
			pedido.Operacao = new Operacao("1");
			pedido.Pagamento = new CondicaoPagamento("1");
			Assert.True(pedido.ReservaPedido() && pedido.Criar());
			return pedido;
		}

		/// <summary>A closed order of the client with one item (2 of product 10).</summary>
		protected static Pedido PedidoFechado(string cdcl)
		{
			Pedido pedido = NovoPedido(cdcl);
			PedidoItem item = pedido.GetItem(new Grade("0000", new Produto("10")));
			item.Quantidade = 2;
			Assert.True(item.Gravar() && pedido.Fechar());
			return pedido;
		}

		/// <summary>
		/// The day closing sent to lmmcd and its reply extracted (the database is backed up in the
		/// server's root).
		/// </summary>
		protected void FechamentoDoDia()
		{
			string backup = Path.Combine(_raiz, "backup");
			Directory.CreateDirectory(backup);
			System.IO.File.WriteAllText(GlobalVars.GetPathAplicacao + "pathbackup.dat", backup + "\n");
			try
			{
				Assert.True(DescargaDiaria.Gerar(null), "Gerar");
				Assert.True(new LmmcDescarga(new Conexao()).Execute(GlobalVars.Usuario, IntPtr.Zero, (int)Conexao.TPRetorno.RETORNO_FECHAMENTODIA, GlobalVars.PathDados_DatImp + Parametro.ArqRetorno), "descarga");
				Assert.True(GlobalVars.Conexao.ExtractZFX(GlobalVars.PathDados_DatImp + Parametro.ArqRetorno, false, false), "retorno");
			}
			finally
			{
				System.IO.File.Delete(GlobalVars.GetPathAplicacao + "pathbackup.dat");
			}
		}

		protected int Conta(string sql, params object[] valores)
		{
			using (Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader("SELECT COUNT(*) AS N FROM " + sql, valores))
				return dr.FieldByName("N").AsInteger;
		}
	}
}
