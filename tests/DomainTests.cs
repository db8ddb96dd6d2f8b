/*
 * Gives tests a loaded route with its route book open and an Operador answering its dialogs, then
 * checks the no-sale reason: registering, replacing and removing it for the selected client,
 * refusing it for a client with an order, and the general reason that marks every client without
 * an order. The statistics label is read after each step to see the NVEN count the route book
 * shows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    /// <summary>
    /// The loaded sample route with its route book (Fo_LivroRota) open, and the user (_operador)
    /// at its screens.
    /// </summary>
    [Collection("GlobalVars")]
    public abstract class LivroRotaAberto : RotaCarregada
    {
        /// <summary>
        /// Each test gets its own Operador, so steps queued with Na or AoAbrir never carry over to
        /// another test.
        /// </summary>
        private protected readonly Operador _operador = new Operador();

        public override void Dispose()
        {
            if (Class_Fo_LivroRota.Form != null) Class_Fo_LivroRota.Form.Dispose();
            // The using disposes the Operador even when base.Dispose throws, and its Dispose
            // rethrows the first failure it noted at the screens.
            using (_operador) base.Dispose();
        }

        /// <summary>Opens the route book of the loaded route and selects the client's row.</summary>
        protected static void AbreLivroRota(string cdcl)
        {
            Class_Fo_LivroRota.Form = new Fo_LivroRota();
            Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
            SelecionaCliente(cdcl);
        }

        protected static void SelecionaCliente(string cdcl)
        {
            DataView clientes = ((DataTable)Class_Fo_LivroRota.Form.dtg_cliente.DataSource).DefaultView;
            // The loop does not stop at a match, so the last row with that code stays selected.
            for (int i = 0; i < clientes.Count; i++)
                if (clientes[i]["CDCL"].ToString() == cdcl)
                    Class_Fo_LivroRota.Form.dtg_cliente.CurrentRowIndex = i;
            // Fails the test when no row has the code, since CurrentRowIndex is then left where it
            // was.
            Assert.Equal(cdcl, clientes[Class_Fo_LivroRota.Form.dtg_cliente.CurrentRowIndex]["CDCL"].ToString());
        }

        protected static void Executa(string sql)
        {
            // A statement that touches no row fails the test, with the SQL as its message.
            Assert.True(GlobalVars.Conexao.Execute(sql) > 0, sql);
        }
    }

    [Collection("GlobalVars")]
    public class DomainTests : LivroRotaAberto
    {
        [Fact]
        public void NoSaleReasonIsRegisteredChangedAndDeletedFromTheRouteBook()
        {
            CarregaRota();
            AbreLivroRota("1");
            string motivo = "1";
            // The delegate reads motivo each time the screen opens, so changing motivo between
            // calls changes the answer: null clicks Excluir instead of choosing a reason.
            _operador.AoAbrir = delegate (Form tela)
            {
                if (motivo == null)
                    Operador.Clica(tela, "btn_excluir");
                else
                {
                    ((Fo_MotivoNVenda)tela).cbx_motivo.SelectedValue = motivo;
                    Operador.Clica(tela, "btn_confirma");
                }
            };

            Class_Fo_LivroRota.MotivoNaoVenda();
            Assert.Equal(1, Conta("TMVSMNVCL WHERE CDCL = '1' AND CDEQP = '1001' AND CDMOT = '1'"));
            Assert.Contains("NVEN[1]", Class_Fo_LivroRota.Form.lbl_statistica.Text);

            motivo = "2";
            Class_Fo_LivroRota.MotivoNaoVenda();
            // The second call replaces the client's reason rather than adding one, so only the row
            // with reason 2 is left.
            Assert.Equal(1, Conta("TMVSMNVCL WHERE CDMOT = '2'"));
            Assert.Equal(1, Conta("TMVSMNVCL"));

            motivo = null;
            Class_Fo_LivroRota.MotivoNaoVenda();
            Assert.Equal(0, Conta("TMVSMNVCL"));
            Assert.Contains("NVEN[0]", Class_Fo_LivroRota.Form.lbl_statistica.Text);

            // A client with an order gets no reason.
            PedidoFechado("2");
            SelecionaCliente("2");
            Class_Fo_LivroRota.MotivoNaoVenda();
            // The first notice is the removal confirmation, answered with Resposta; the second is
            // the refusal for client 2, which already has a closed order.
            Assert.Equal(new[] { "Deseja remover motivo de não venda?", "Este cliente já possui pedido!" }, _operador.Avisos);
        }

        [Fact]
        public void GeneralNoSaleReasonMarksEveryClientWithoutAnOrder()
        {
            CarregaRota();
            AbreLivroRota("1");
            PedidoFechado("2");
            _operador.AoAbrir = delegate (Form tela)
            {
                Assert.Equal("TODOS CLIENTES", ((Fo_MotivoNVenda)tela).lbl_cliente.Text);
                ((Fo_MotivoNVenda)tela).cbx_motivo.SelectedValue = "3";
                Operador.Clica(tela, "btn_confirma");
            };

            Class_Fo_LivroRota.MotivoNaoVendaTodos();
            // Clients 1 and 3 get reason 3, and client 2 is skipped because of its order: 2 rows,
            // and NVEN[2] on the statistics.
            Assert.Equal(2, Conta("TMVSMNVCL WHERE CDMOT = '3' AND CDCL IN ('1', '3')"));
            Assert.Equal(2, Conta("TMVSMNVCL"));
            Assert.StartsWith("CLI[3]   PED[1]   NVEN[2]", Class_Fo_LivroRota.Form.lbl_statistica.Text);
        }
    }
}
