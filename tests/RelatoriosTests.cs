/*
 * Opens the route book's reports on orders and sales from the AoAbrir hook, reads what the report
 * form shows and closes it, then asserts on that after the call returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    /// <summary>The route book's reports (menu Relatórios) on the sample route.</summary>
    [Collection("GlobalVars")]
    public class RelatoriosTests : LivroRotaAberto
    {
        [Fact]
        public void TransmittedAndNotTransmittedOrdersAreListedApartWithTheirItems()
        {
            CarregaRota();
            AbreLivroRota("1");
            Pedido transmitido = PedidoFechado("1");
            // The closed orders are marked transmitted before client 2's order is closed, so only
            // client 1's order is transmitted.
            Assert.True(Pedido.UpdateStatusPedido(TPSTATUSPED.FECHADO, TPSTATUSPED.TRANSMITIDO));
            Pedido fechado = PedidoFechado("2");
            DataTable pedidos = null, itens = null;
            _operador.AoAbrir = delegate (Form tela)
            {
                // The tables are copied while the form is open, so the asserts read the rows the
                // form showed.
                pedidos = ((DataTable)Class_Fo_PedidoTrans.Form.dtg_pedido.DataSource).Copy();
                itens = ((DataTable)Class_Fo_PedidoTrans.Form.dtg_item.DataSource).Copy();
                tela.Close();
            };

            // true lists transmitted orders (Sim) with their items; false, below, lists the
            // others, and the handler refills the same variables.
            Class_Fo_LivroRota.RelatorioPedidosTrans(true);
            Assert.Single(pedidos.Rows);
            DataRow pedido = pedidos.Rows[0];
            Assert.Equal(transmitido.Codigo.ToString(), pedido["CODIGO"].ToString());
            Assert.Equal("Sim", pedido["STATUS"]);
            DataRow item = itens.Rows[0];
            Assert.Single(itens.Rows);
            Assert.Equal("10", item["PRODUTO"]);
            Assert.Equal(2.0, Convert.ToDouble(item["QUANTIDADE"]));

            Class_Fo_LivroRota.RelatorioPedidosTrans(false);
            Assert.Single(pedidos.Rows);
            pedido = pedidos.Rows[0];
            Assert.Equal(fechado.Codigo.ToString(), pedido["CODIGO"].ToString());
            Assert.Equal("Não", pedido["STATUS"]);
        }

        [Fact]
        public void SalesFollowUpSumsTheLastWeekAndRefusesAStartAfterTheEnd()
        {
            CarregaRota();
            // The sample's sale of yesterday (1250) and one of three days ago.
            Executa("INSERT INTO TMVOSALDOCOM VALUES ('1001', CAST(strftime('%s','now','localtime','start of day','-3 days') AS INTEGER), 750, -20)");
            AbreLivroRota("1");
            int vendas = -1;
            _operador.AoAbrir = delegate (Form tela)
            {
                vendas = ((DataTable)Class_Fo_AcompVendas.Form.dtg_vendas.DataSource).Rows.Count;
                // A start date of tomorrow is after the end, so the search is refused with one
                // warning and the first load's totals stay.
                Class_Fo_AcompVendas.Form.dtp_inicial.Value = DateTime.Now.AddDays(1);
                Operador.Clica(tela, "btn_busca");
                tela.Close();
            };

            Class_Fo_LivroRota.RelatorioAcompVendas();
            Assert.Equal(2, vendas);
            Assert.Equal(2000m.ToString("C2"), Class_Fo_AcompVendas.Form.lbl_totalfat.Text);
            Assert.Equal((-20m).ToString("C2"), Class_Fo_AcompVendas.Form.lbl_totaldebcred.Text);
            Assert.Equal(new[] { "Data inicial não pode ser maior que final!" }, _operador.Avisos);
        }
    }
}
