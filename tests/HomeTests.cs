/*
 * Checks what Home does on entry and behind its buttons on a loaded route, with an Operador
 * answering confirmations and queued screen steps. Orders left open are removed or reopened on
 * entry; the information board is shown by Home and by the route book; the update load and mailbox
 * are fetched; a sent backup is resent; and the route change is run in a separate mono process
 * because it ends the program, its wiped files checked afterwards.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Landix;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xunit;

namespace afv.Tests
{
	using File = System.IO.File;

	/// <summary>
	/// What Home does on entry and behind its buttons, on the route loaded from lmmcd.
	/// </summary>
	[Collection("GlobalVars")]
	public class HomeTests : RotaCarregada
	{
		private readonly Operador _operador = new Operador();

		public override void Dispose()
		{
			// The Operador is disposed after the base, rethrowing any failure noted at the
			// screens.
			using (_operador) base.Dispose();
		}

		private static void EntraHome()
		{
			// As Class_Fo_Logon opens Home after the logon.
			Class_Fo_Home.Form = new Fo_Home();
			// Only what IniciaForm does on entry is checked, so the form is disposed at once
			// without being shown.
			Class_Fo_Home.IniciaForm();
			Class_Fo_Home.Form.Dispose();
		}

		// An order of client 1, left open (status 8) as a crash leaves it.
		private static int PedidoAberto()
		{
			return PedidoTests.NovoPedido(new Grade("0000", new Produto("10"))).Codigo;
		}

		[Fact]
		public void EnteringHomeWithAnOpenOrderRemovesItOrReopensItsScreen()
		{
			CarregaRota();
			int removido = PedidoAberto();
			// No to the open-order confirmation removes the order: its header and its items must
			// both be gone, so their counts add up to 0.
			_operador.Resposta = DialogResult.No;
			EntraHome();
			Assert.Contains(_operador.Avisos, a => a.StartsWith("Existem pedidos em aberto!"));
			Assert.Equal(0, Conta("TMVSCAB WHERE CDPED = ?", removido) + Conta("TMVSITE WHERE CDPED = ?", removido));

			int reaberto = PedidoAberto();
			string cliente = null, total = null;
			// Yes reopens the order's screen; the queued step reads client and total, then
			// cancels.
			_operador.Resposta = DialogResult.Yes;
			_operador.Na<Fo_Pedido>(f => { cliente = f.lbl_cliente.Text; total = f.lbl_total.Text; f.DialogResult = DialogResult.Cancel; });
			EntraHome();
			Assert.Equal("MERCADO BOM PRECO LTDA", cliente);
			Assert.Equal(new Ldx_Object(43.8m).DecimalFormatCurrency(2).AsString, total);
			// Cancelling leaves the reopened order's one item in place.
			Assert.Equal(1, Conta("TMVSITE WHERE CDPED = ?", reaberto));
		}

		[Fact]
		public void MuralShowsTheBoardsNoticesOnHomeAndFromTheRouteBook()
		{
			CarregaRota();
			List<string> paginas = new List<string>();
			Action<Fo_HTML> le = f => { paginas.Add(f.lbl_titulo.Text + "|" + f.wbs_infomacao.DocumentText); f.DialogResult = DialogResult.Cancel; };
			_operador.Na<Fo_HTML>(le);
			// Two steps are queued, one for the board Home opens by itself and one for the route
			// book's.
			_operador.Na<Fo_HTML>(le);
			// IDMUR is '1' in the load: Home opens the board by itself.
			EntraHome();
			Class_Fo_LivroRota.Form = new Fo_LivroRota();
			Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
			Class_Fo_LivroRota.ExibirMuralDeInformacoes();
			Class_Fo_LivroRota.Form.Dispose();

			Assert.Equal(2, paginas.Count);
			// Newlines become spaces so that .* can match across the page's lines.
			Assert.All(paginas, p => Assert.Matches("^Informações:\\|.*Campanha do mês.*Meta:.*20 pedidos por semana", p.Replace("\n", " ")));
			Assert.Contains("MURAL DE INFORMAÇÕES", paginas[1]);
		}

		[Fact]
		public void AtualizarRotaFetchesTheUpdateLoadAndTheMailboxThenOffersToApplyIt()
		{
			CarregaRota();
			string caixa = Path.Combine(_raiz, "users/vendedor/POBOX");
			Directory.CreateDirectory(caixa);
			File.WriteAllText(Path.Combine(caixa, "aviso.lme"), "envelope");
			bool carga = false;
			// The step checks that the update load is already in DatImp when Fo_Carga opens,
			// before it is cancelled.
			_operador.Na<Fo_Carga>(f => { carga = Ldx_File.Existe(GlobalVars.PathDados_DatImp + GlobalVars.Usuario.FileCargaAtualiza); f.DialogResult = DialogResult.Cancel; });

			Class_Fo_Home.CarregarRotaAtualiza();

			Assert.True(carga, "a1001.zfx ao abrir Fo_Carga");
			// The load is moved out of DOWNLOAD, and the mailbox's envelope out of POBOX into
			// PathDatEnv.
			Assert.Empty(Directory.GetFiles(Path.Combine(_raiz, "DOWNLOAD"), "a1001.zfx"));
			Assert.True(Ldx_File.Existe(GlobalVars.PathDatEnv + "aviso.lme"));
			Assert.Empty(Directory.GetFiles(caixa));
		}

		[Fact]
		public void ReenviarDescargaSendsTheChosenBackupAgain()
		{
			CarregaRota();
			string backup = Path.Combine(_raiz, "backup");
			Directory.CreateDirectory(backup);
			// pathbackup.dat names the backup folder for the first send only; it is deleted once
			// the send is done.
			File.WriteAllText(GlobalVars.GetPathAplicacao + "pathbackup.dat", backup + "\n");
			// Emptying the backup folder first makes the list's first row this test's backup.
			Ldx_Diretorio.DeletaFiles(GlobalVars.PathDados_DatExp_Backup);
			int cdped = PedidoAberto();
			Assert.True(new Pedido(cdped).Fechar());
			// A day closing sent and answered: its export stays in the backup folder.
			Assert.True(DescargaDiaria.Gerar(null));
			Assert.True(Class_Fo_Home.EnviaDescargaDiaria(null));
			File.Delete(GlobalVars.GetPathAplicacao + "pathbackup.dat");

			string linha = null;
			_operador.Na<Fo_Reenviar>(f =>
			{
				linha = f.lvw_arquivo.Items[0].Text;
				f.lvw_arquivo.Items[0].Selected = true;
				Operador.Clica(f, "btn_reenviar");
				f.DialogResult = DialogResult.Cancel;
			});
			Class_Fo_Home.ReenviarDescarga();

			Assert.Matches(DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + " \\d\\d:\\d\\d:\\d\\d", linha);
			Assert.Contains("Backup reenviado com sucesso!", _operador.Avisos);
			Assert.False(Ldx_File.Existe(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga));
			// Two return files in UPLOAD: one from the first send and one from the resend.
			Assert.Equal(2, Directory.GetFiles(Path.Combine(_raiz, "UPLOAD"), "vendedor-descarga-*-retorno.zfx").Length);
		}

		[Fact]
		public void TrocarRotaWipesTheDeviceAndEndsTheProgram()
		{
			CarregaRota();
			string[] arquivos = { GlobalVars.PathDados_DatImp + "p1001.zfx", GlobalVars.PathDados_DatExp_Backup + "20240115093012.zfx", GlobalVars.PathMidia_Html + "index.htm", GlobalVars.PathMidia_Mensagem + "1.lme", GlobalVars.PathDados + GlobalVars.Dbname };
			foreach (string a in arquivos)
				File.AppendAllText(a.Replace('\\', '/'), "");
			// The test's connection is closed before the separate program runs against the same
			// data.
			GlobalVars.Conexao.Close();

			// It ends with the device's reset (the process exits), so it runs in a program of its
			// own, started as Program.Main starts, whose confirmations are answered yes.
			string pasta = Path.GetDirectoryName(typeof(GlobalVars).Assembly.Location);
			// The program is compiled against afv.exe and written into the test root.
			CompilerParameters cp = new CompilerParameters(new string[] { Path.Combine(pasta, "afv.exe"), "System.dll", "System.Windows.Forms.dll" }, Path.Combine(_raiz, "trocarota.exe"));
			cp.GenerateExecutable = true;
			CompilerResults cr = new CSharpCodeProvider().CompileAssemblyFromSource(cp,
				"using System.Windows.Forms; using afv; static class P { static void Main() {" +
				" Timer t = new Timer(); t.Tick += delegate { foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) f.DialogResult = DialogResult.Yes; }; t.Start();" +
				" InitSistema.InicializaVendas(); GlobalVars.ParamGlobal = new ParamentoGlobal(false); GlobalVars.Usuario = new Usuario(\"1001\");" +
				" Class_Fo_Home.TrocarRota(); System.Environment.Exit(9); } }");
			Assert.Empty(cr.Errors);
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + cr.PathToAssembly + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardError = true;
			// MONO_PATH lets the compiled program find afv.exe and its libraries in the test
			// folder.
			psi.EnvironmentVariables["MONO_PATH"] = pasta;
			Process p = Process.Start(psi);
			// Standard error is read to its end before waiting, so a full error pipe cannot leave
			// both processes waiting.
			string erros = p.StandardError.ReadToEnd();
			p.WaitForExit();

			Assert.True(0 == p.ExitCode, erros);
			// Every file created above must be gone, the database file included.
			Assert.All(arquivos, a => Assert.False(File.Exists(a.Replace('\\', '/')), a));
		}
	}
}
