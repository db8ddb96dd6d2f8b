/*
 * Starts the application. It shows a splash, runs the device checks that may reset the device or
 * stop startup, initializes the sales system, and loads the global parameters. If no user is
 * registered, it requires one to be registered. Finally it runs the logon form as the main message
 * loop. Each failure returns early, and failures after initialization close Conexao first.
 */
#region " Imports "

using System;
using System.Windows.Forms;
using System.Landix;

#endregion

namespace afv {
	#region " Program "

    static class Program {
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
        [MTAThread]
        static void Main() {
			// Inicia Splash

			Fo_Splash f = new Fo_Splash();

			f.Show();
			// Refresh paints the splash right away, before the blocking checks run on this same
			// thread.
			f.Refresh();

			// Inicia Checagem dos parametros da PDA.

			if (Ldx_System.AjustaPDA()) {
				Ldx_MBox.Alerta("Configuração Regional do seu equipamento foi reconfigurada.\nSeu equipamento será reiniciado!");
				Ldx_System.Reset();
				return;
			}

			if (Ldx_System.VerificaDataHoraAlterada(true,false))
				return;

			// Inicia Conexão com Banco de Dado e Cria variaveis globais.

			if (!InitSistema.InicializaVendas())
				return;

			// Passes true for the initial load when the system is not yet loaded, so only the
			// basic columns are read.
			GlobalVars.ParamGlobal = new ParamentoGlobal(!GlobalVars.SistemaCarregado());

			if (GlobalVars.ParamGlobal.IsEmpty) {
				GlobalVars.Conexao.Close();
				Ldx_MBox.Erro("Falha ao carrega tabela de parâmentos Globais!");
				Application.Exit();
				return;
			}

			Usuario usuario = new Usuario();

			if (!usuario.ExisteUsuarioCadastrado()) {

				Class_Fo_Usuario.Form = new Fo_Usuario();
				Class_Fo_Usuario.IniciaForm(usuario);

				// If the user dialog is not confirmed, the dialog is disposed, the connection is
				// closed and the program exits.
				if (Class_Fo_Usuario.Form.ShowDialog() != DialogResult.OK) {
					Class_Fo_Usuario.Form.Dispose();
					GlobalVars.Conexao.Close();
					Application.Exit();
					return;
				}
			}

			Class_Fo_Logon.Form = new Fo_Logon();
			Class_Fo_Logon.IniciaForm();

			Class_Fo_Logon.Form.Show();
			// The splash is closed only after the logon form is shown, so a window stays visible
			// throughout.
			f.Close();

			Application.Run(Class_Fo_Logon.Form);
        }
    }

	#endregion

}
