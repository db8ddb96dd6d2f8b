using System;
using System.Collections.Generic;
using System.IO;
using System.Landix;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    using File = System.IO.File;

    public class StartTests
    {
        [Fact]
        public void FirstStartRegistersAUserWhosePasswordTheLogonChecks()
        {
            string db = GlobalVars.PathDados.Replace('\\', Path.DirectorySeparatorChar) + "pckdb.db3";
            if (File.Exists(db))
                File.Delete(db);
            try
            {
                // As Program.Main: the start-up, the parameters, then the registration screen.
                Assert.True(InitSistema.InicializaVendas());
                GlobalVars.ParamGlobal = new ParamentoGlobal(!GlobalVars.SistemaCarregado());
                Usuario usuario = new Usuario();
                Assert.False(usuario.ExisteUsuarioCadastrado());
                Class_Fo_Usuario.Form = new Fo_Usuario();
                Class_Fo_Usuario.IniciaForm(usuario);
                Class_Fo_Usuario.Form.txt_rota.Text = "7";
                Class_Fo_Usuario.Form.txt_usuario.Text = "ana";
                Class_Fo_Usuario.Form.txt_senha.Text = "s3nha";
                Class_Fo_Usuario.Form.txt_confirma.Text = "s3nha";
                Assert.True(Class_Fo_Usuario.Gravar());
                Assert.True(new Usuario().ExisteUsuarioCadastrado());

                Class_Fo_Logon.Form = new Fo_Logon();
                Class_Fo_Logon.IniciaForm();
                Class_Fo_Logon.Form.txt_login.Text = "ana";
                Class_Fo_Logon.Form.txt_senha.Text = "errada";
                List<string> botoes = new List<string>();
                Assert.False(Respondendo(botoes, Class_Fo_Logon.ValidarLogOn));
                Assert.Empty(botoes);

                Class_Fo_Logon.Form.txt_senha.Text = "s3nha";
                Assert.True(Respondendo(botoes, Class_Fo_Logon.ValidarLogOn));
                // Home opened with the buttons the new profile grants.
                Assert.Equal(new string[] { "Carregar Rota", "Configurar Conexão", "Retorno", "Sair", "Trocar Rota" }, botoes.ToArray());

                // Leaving Home gives the logon back without the password; leaving that closes the database.
                Assert.Equal("", Class_Fo_Logon.Form.txt_senha.Text);
                Assert.True(Respondendo(botoes, () => { Class_Fo_Logon.Form.Close(); return true; }));
                Assert.False(GlobalVars.Conexao.IsOpen);
            }
            finally
            {
                if (Class_Fo_Logon.Form != null) Class_Fo_Logon.Form.Dispose();
                if (Class_Fo_Usuario.Form != null) Class_Fo_Usuario.Form.Dispose();
                GlobalVars.Conexao.Close();
                File.Delete(db);
            }
        }

        /// <summary>
        /// Runs the call; notes the buttons of a Home that opens and leaves it, answering yes when
        /// asked, and closes any other message box.
        /// </summary>
        internal static bool Respondendo(List<string> botoes, Func<bool> chamada)
        {
            using (Operador operador = new Operador())
            {
                operador.Na<Fo_Home>(f =>
                {
                    Botoes(f, botoes);
                    botoes.Sort();
                    // Leaving Home asks first; the question is answered yes.
                    f.Close();
                });
                return chamada();
            }
        }

        private static void Botoes(Control pai, List<string> botoes)
        {
            foreach (Control c in pai.Controls)
            {
                if (c is ImageButton && c.Visible) botoes.Add(c.Text.Replace("\n", " ").Replace("\r", "").Trim());
                Botoes(c, botoes);
            }
        }
    }

    /// <summary>
    /// The checks Home runs before the route book, on a route loaded from lmmcd.
    /// </summary>
    [Collection("GlobalVars")]
    public class ValidadeTests : RotaCarregada
    {
        /// <summary>
        /// Sets what a load leaves in TMVSPARAMGL, reads it again as the logon does and runs the check.
        /// </summary>
        private static bool Valida(Func<bool> verificacao, string campos, params object[] valores)
        {
            Assert.True(GlobalVars.Conexao.Execute("UPDATE TMVSPARAMGL SET " + campos, valores) > 0);
            GlobalVars.ParamGlobal = new ParamentoGlobal(!GlobalVars.SistemaCarregado());
            return StartTests.Respondendo(new List<string>(), verificacao);
        }

        [Fact]
        public void AnExpiredLoadIsRefused()
        {
            CarregaRota();
            Ldx_DbConnection c = GlobalVars.Conexao;
            // The profile keeps a load 7 days, the load's own day the first.
            Assert.True(Valida(GlobalVars.ValidaCargaSistema, "DTCRG = ?", c.DateTimeToDateTimeUnix(DateTime.Today.AddDays(-6))));
            Assert.False(Valida(GlobalVars.ValidaCargaSistema, "DTCRG = ?", c.DateTimeToDateTimeUnix(DateTime.Today.AddDays(-7))));
            // A load that expires at a set time, however recent.
            Assert.False(Valida(GlobalVars.ValidaCargaSistema, "IDVLCA = '1', DTCRG = ?, DTHRVC = ?", c.DateTimeToDateTimeUnix(DateTime.Now), c.DateTimeToDateTimeUnix(DateTime.Now.AddMinutes(-1))));
        }

        [Fact]
        public void ALoadOfAnotherVersionIsRefused()
        {
            CarregaRota();
            Assert.True(GlobalVars.ValidaVersaoSistema());
            Assert.False(Valida(GlobalVars.ValidaVersaoSistema, "NUVERS = ?", "01.02.00"));
            Assert.False(Valida(GlobalVars.ValidaVersaoSistema, "NUVERS = ?", "01.00.09"));
        }
    }
}
