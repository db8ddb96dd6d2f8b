/*
 * Drives the connection screen and a new order's header screen through their static controller
 * classes, as the program opens them, against a temporary database, and checks what each Gravar
 * stores or refuses. Each screen is built, then initialised, then has its fields filled before
 * Gravar is called. Warnings raised along the way are collected by the shared Operador and
 * counted. Tests share GlobalVars, so they run in the "GlobalVars" collection rather than
 * alongside other tests that use it.
 */
using System;
using System.IO;
using System.Landix;
using System.Reflection;
using Xunit;

namespace afv.Tests
{
    [Collection("GlobalVars")]
    public class ScreensTests : BancoTemporario
    {
        /// <summary>
        /// Collects the message boxes raised during a test; its Avisos list is what the refusal
        /// checks count.
        /// </summary>
        private readonly Operador _operador = new Operador();

        public ScreensTests() : base("afvscreens")
        {
            // Each test starts with a new Usuario in the shared GlobalVars.
            GlobalVars.Usuario = new Usuario();
        }

        public override void Dispose()
        {
            // The base database is disposed inside the using block, so the Operador is still
            // disposed if that throws.
            using (_operador) base.Dispose();
        }

        [Fact]
        public void ConexaoGravarStoresTheFieldsAndRefusesAnEmptyServer()
        {
            // As Class_Fo_Home.ConfigurarConexao opens the screen.
            typeof(Class_Fo_Conexao).GetProperty("Form", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Fo_Conexao());
            // Form and IniciaForm are non-public, so they are reached by reflection; Form must be
            // set before IniciaForm runs.
            typeof(Class_Fo_Conexao).GetMethod("IniciaForm", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Fo_Conexao tela = (Fo_Conexao)typeof(Class_Fo_Conexao).GetProperty("Form", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

            tela.txt_Servidor.Text = "127.0.0.1";
            tela.txt_Porta.Text = "5000";
            tela.txt_Secret.Text = "s";
            tela.txt_user.Text = "Vendedor";
            tela.txt_pass.Text = "p";
            tela.cbx_rede.Text = "Internet";
            tela.ckb_smartfone.Checked = true;
            Assert.True(Class_Fo_Conexao.Gravar());

            Conexao gravada = new Conexao();
            Assert.Equal("127.0.0.1", gravada.Servidor);
            Assert.Equal("5000", gravada.Porta);
            Assert.Equal("s", gravada.Secret);
            // The user name is expected back lowercased: "Vendedor" is stored as "vendedor".
            Assert.Equal("vendedor", gravada.UsuarioLMMC);
            Assert.Equal("p", gravada.SenhaLMMC);
            Assert.Equal("Internet", gravada.Rede);
            Assert.True(gravada.SmartFone);
            Assert.False(gravada.LoginOn);
            Assert.True(gravada.Configurada());

            // A blank server is refused and nothing of the screen is stored.
            tela.txt_Servidor.Text = "  ";
            tela.txt_Porta.Text = "6000";
            // The port changed to 6000 alongside the blank server; reading 5000 back proves none
            // of the second attempt was stored.
            Assert.False(Class_Fo_Conexao.Gravar());
            Assert.Single(_operador.Avisos);
            Assert.Equal("5000", new Conexao().Porta);
            tela.Dispose();
        }

        [Fact]
        public void PedidoCabecalhoGravarRefusesADeliveryBeforeTheOrderDate()
        {
            // Only the tables and columns the header reads: client 1 of team 10, with sale type 5
            // and payment condition 7.
            Executa("CREATE TABLE TMVOCLI (CDCL TEXT, DSRAZ TEXT, DSFAN TEXT, DSCGCP TEXT, IDBLQ TEXT, IDTITV TEXT, DTREN INTEGER, VLCRED REAL, CDTPVD TEXT, CDCNPG TEXT, DSTLPR TEXT, IDIAE TEXT, DSCP01 TEXT, DSCP02 TEXT, DSCP03 TEXT, DSCP04 TEXT)");
            Executa("CREATE TABLE TMVOVDCL (CDEQP TEXT, CDCL TEXT, IDIAE TEXT)");
            Executa("CREATE TABLE TMVOTPVND (CDTPVD TEXT, DSTPVD TEXT)");
            Executa("CREATE TABLE TMVOCNDPGTO (CDCNPG TEXT, DSCNPG TEXT, PCAJUS REAL)");
            Executa("INSERT INTO TMVOCLI (CDCL, DSRAZ, CDTPVD, CDCNPG, IDIAE) VALUES ('1', 'MERCADO UM', '5', '7', ' ')");
            Executa("INSERT INTO TMVOVDCL (CDEQP, CDCL, IDIAE) VALUES ('10', '1', ' ')");
            Executa("INSERT INTO TMVOTPVND (CDTPVD, DSTPVD) VALUES ('5', 'VENDA')");
            Executa("INSERT INTO TMVOCNDPGTO (CDCNPG, DSCNPG, PCAJUS) VALUES ('7', 'A VISTA', 0)");

            // As Class_Fo_LivroRota.Pedido opens the header of a new order.
            Equipe equipe = new Equipe("10");
            Pedido pedido = equipe.GetPedido(equipe.GetCliente("1"));
            Class_Fo_PedidoCabecalho.Form = new Fo_PedidoCabecalho();
            Class_Fo_PedidoCabecalho.IniciaForm(pedido, false);
            Fo_PedidoCabecalho tela = Class_Fo_PedidoCabecalho.Form;

            // Delivery and billing one day before the order's creation date: refused with one
            // warning and no row in TMVSCAB.
            tela.dtp_entrega.Value = pedido.DataCriacao.AddDays(-1);
            tela.dtp_faturamento.Value = pedido.DataCriacao.AddDays(-1);
            Assert.False(Class_Fo_PedidoCabecalho.Gravar());
            Assert.Single(_operador.Avisos);
            Assert.False(GlobalVars.Conexao.Select("SELECT CDPED FROM TMVSCAB"));

            tela.dtp_entrega.Value = pedido.DataCriacao;
            tela.dtp_faturamento.Value = pedido.DataCriacao;
            Assert.True(Class_Fo_PedidoCabecalho.Gravar());
            // The stored header carries the client's own sale type and payment condition.
            Assert.Equal(1, GlobalVars.Conexao.SelectTable("SELECT CDPED FROM TMVSCAB WHERE CDPED = ? AND CDTPVD = '5' AND CDCNPG = '7'", "TMVSCAB", pedido.Codigo).RecordCount);
            tela.Dispose();
        }
    }
}
