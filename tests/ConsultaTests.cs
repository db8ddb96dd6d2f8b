using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    /// <summary>
    /// The client consultation and the toolbar's help and calculator, from the route book of
    /// the sample route.
    /// </summary>
    [Collection("GlobalVars")]
    public class ConsultaTests : LivroRotaAberto
    {
        private static Control BotaoDaBarra(string botao)
        {
            object barra = typeof(Class_Fo_LivroRota).GetField("_toolbar", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return (Control)typeof(Ldx_ToolBar).GetField(botao, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(barra);
        }

        /// <summary>
        /// A program at the path that leaves the file marca when it runs, so that its launch is
        /// seen.
        /// </summary>
        private static void Programa(string caminho, string marca)
        {
            System.IO.File.WriteAllText(caminho, "#!/bin/sh\ntouch '" + marca + "'\n");
            Process.Start("chmod", "+x '" + Path.GetFullPath(caminho.Replace('\\', '/')) + "'").WaitForExit();
        }

        private static bool Rodou(string marca)
        {
            for (int i = 0; i < 100 && !System.IO.File.Exists(marca); i++) Thread.Sleep(50);
            return System.IO.File.Exists(marca);
        }

        [Fact]
        public void ConsultationShowsTheClientsBalanceOpenTitlesAndPreviousInvoices()
        {
            CarregaRota();
            // A third title, so that Todos brings back more rows than the grid had before Vencidos.
            Executa("INSERT INTO TMVOTIT SELECT '5003-1', CDCL, CDEQP, DTEMIS, DTVENC - 1000, 99.9, DSTPTI FROM TMVOTIT WHERE NUTIT = '5001-1'");
            AbreLivroRota("1");
            // Opened on Geral; on Títulos, Vencidos keeps the overdue title and back on Todos the
            // grid's second row is it again.
            string[] vistos = null;
            _operador.Na<Fo_ConsultaCliente>(f =>
            {
                string aba = f.tab_consulta.SelectedIndex.ToString();
                f.tab_consulta.SelectedIndex = 1;
                f.rdb_vencidos.Checked = true;
                string vencido = f.lbl_nrotit.Text;
                f.rdb_todos.Checked = true;
                f.dtg_titulos.CurrentRowIndex = 1;
                vistos = new[] { aba, vencido, f.lbl_nrotit.Text };
                f.DialogResult = DialogResult.Cancel;
            });

            Class_Fo_LivroRota.ConsultaCliente();
            Fo_ConsultaCliente tela = Class_Fo_ConsultaCliente.Form;
            Assert.Equal(new[] { "0", "5002-1", "5002-1" }, vistos);
            Assert.Equal("MERCADO BOM PRECO LTDA", tela.lbl_razao.Text);
            // Credit 5000 less the overdue title, the three titles and no open order.
            Assert.Equal(4880m.ToString("C2"), tela.lbl_saldo.Text);
            Assert.Equal(Color.Green, tela.lbl_saldo.ForeColor);
            Assert.Equal("3", tela.lbl_nrotitulosemaberto.Text);
            Assert.Equal(450.4m.ToString("C2"), tela.lbl_vlnvenc.Text);
            Assert.Equal("1", tela.lbl_nronotas.Text);
            Assert.Equal(350.5m.ToString("C2"), tela.lbl_VlrNota.Text);
            Assert.Equal("1", tela.lbl_nroitempedant.Text);
            Assert.Empty(_operador.Avisos);
        }

        [Fact]
        public void TheHelpButtonOpensTheModulesHelpFile()
        {
            CarregaRota();
            Executa("INSERT INTO TMVSHELP (CDMODL, DSNOME, CDFILE) VALUES ('1001', 'Livro de rota', '1')");
            // The file a FILESREGRA envelope leaves for it; here a program, whose opening is seen.
            string arquivo = GlobalVars.PathMidia_Regra + "ajuda_pedido.html", marca = Path.Combine(_raiz, "ajuda");
            Programa(arquivo, marca);
            AbreLivroRota("1");
            Control ajuda = BotaoDaBarra("_btn_help");
            Assert.True(Class_Fo_LivroRota.Form.pnl_cabecalho.Controls.Contains(ajuda));
            string linha = null;
            _operador.AoAbrir = delegate (Form tela)
            {
                linha = Class_Fo_Help.Form.dtg_help[0, 0].ToString();
                Operador.Clica(tela, "btn_visualizar");
                tela.Close();
            };

            Operador.Clica(ajuda);
            Assert.Equal("Livro de rota", linha);
            Assert.True(Rodou(marca));
            Assert.Empty(_operador.Avisos);
            System.IO.File.Delete(arquivo);
        }

        [Fact]
        public void TheCalculatorIsLaunchedWhenFoundAndMissedOtherwise()
        {
            CarregaRota();
            AbreLivroRota("1");
            Control calculadora = BotaoDaBarra("_btn_calc");
            Operador.Clica(calculadora);
            Assert.Equal(new[] { "Calculadora do Windows não foi encontrada!" }, _operador.Avisos);

            string pasta = Environment.CurrentDirectory, marca = Path.Combine(_raiz, "calc");
            Environment.CurrentDirectory = _raiz;
            try
            {
                Programa("mscalc.exe", marca);
                Operador.Clica(calculadora);
            }
            finally
            {
                Environment.CurrentDirectory = pasta;
            }
            Assert.True(Rodou(marca));
            Assert.Single(_operador.Avisos);
        }
    }
}
