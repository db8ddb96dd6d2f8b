/*
 * Drives the order screens on a route loaded from the lmmcd server that RotaCarregada starts. Each
 * test queues on an Operador what the user does on a given form type, then opens the screen
 * through the program's own entry point. It records what the steps saw in a list and checks that
 * list along with row counts read back through Conta. The steps run while the modal dialog is up,
 * so a step that opens another screen records that screen's values before its own next line runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Landix;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// Orders through their screens, on the route loaded from lmmcd, with the user answering them.
	/// </summary>
	[Collection("GlobalVars")]
	public class PedidoTests : RotaCarregada
	{
		/// <summary>
		/// One operator per test instance answers the prompts and runs the queued steps; Dispose
		/// releases it.
		/// </summary>
		private readonly Operador _operador = new Operador();

		public override void Dispose()
		{
			// The operator is disposed after the base has stopped the server and restored the
			// database, and is disposed even if base.Dispose throws.
			using (_operador) base.Dispose();
		}

		// An order of client 1 with 2 of each item, as the order screen leaves it.
		internal static Pedido NovoPedido(params Grade[] itens)
		{
			// Client 1 comes through the team's own lookup, unlike the inherited
			// NovoPedido(string), which sets operation 1 and payment term 1 and calls
			// ReservaPedido first.
			Pedido pedido = GlobalVars.Usuario.Equipe.GetPedido(GlobalVars.Usuario.Equipe.GetCliente("1"));
			Assert.True(pedido.Criar());
			foreach (Grade grade in itens)
			{
				PedidoItem item = pedido.GetItem(grade);
				// Each grade gets 2, which the grid test adds to: 2 saved here plus 1 typed on the
				// size screen shows as 3.
				item.Quantidade = 2;
				Assert.True(item.Gravar());
			}
			return pedido;
		}

		// The route book with the client of the row selected (by name: 1 is client 1, 2 client 2).
		private static void LivroRota(int linha)
		{
			Class_Fo_LivroRota.Form = new Fo_LivroRota();
			Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
			// The row is selected only once IniciaForm has loaded the team's clients.
			Class_Fo_LivroRota.Form.dtg_cliente.CurrentRowIndex = linha;
		}

		// The order screen on the order, as Class_Fo_ManterPedido opens it; passo is the user's.
		private DialogResult TelaDoPedido(Pedido pedido, Action<Fo_Pedido> passo)
		{
			// The step is queued before ShowDialog, which does not return until a step sets
			// DialogResult; that result is what this method returns.
			_operador.Na<Fo_Pedido>(passo);
			Class_Fo_Pedido.Form = new Fo_Pedido();
			Class_Fo_Pedido.IniciaForm(pedido);
			return Ldx_Dialogs.ShowDialog(Class_Fo_Pedido.Form, null);
		}

		[Fact]
		public void PedidoFromTheRouteBookOpensANewOrderWhoseItemsAreFoundSavedChangedAndRemoved()
		{
			CarregaRota();
			// Client 1 has a title overdue for more than the profile's days, and the profile
			// sells to no such client.
			LivroRota(1);
			// No declines seeing the titles, so Pedido stops after the warning and no order header
			// is written.
			_operador.Resposta = DialogResult.No;
			Class_Fo_LivroRota.Pedido();
			Assert.Equal(new[] { "Cliente com título(s) vencido(s) a mais de 5 dia(s). Venda não permitida!\nDeseja visualizar título(s)?" }, _operador.Avisos);
			Assert.Equal(0, Conta("TMVSCAB"));
			_operador.Resposta = DialogResult.Yes;
			// Yes, with row 2 selected: client 2 passes the overdue check, and the three steps
			// below run in turn on the header, the product search and the order screen.
			Class_Fo_LivroRota.Form.dtg_cliente.CurrentRowIndex = 2;
			List<string> vistos = new List<string>();
			_operador.Na<Fo_PedidoCabecalho>(f => Operador.Clica(f, "btn_confirmar"));
			_operador.Na<Fo_BuscaProdutos>(f => { f.rdb_descricao.Checked = true; f.txt_busca.Text = "ARROZ"; Operador.Clica(f, "btn_ok"); });
			_operador.Na<Fo_Pedido>(f =>
			{
				vistos.Add(f.lbl_cliente.Text);
				Operador.Clica(f, "btn_busca");
				f.nud_qtd.Value = 3;
				Operador.Clica(f, "btn_gravar");
				// 3 × 7.30, less the 2% of client 2's 28 DIAS.
				vistos.Add(f.dtg_produtos[0, 0] + "|" + Conta("TMVSITE WHERE CDPROD = '10' AND QTDVND = 3 AND VLVEND = 21.46"));
				f.nud_qtd.Value = 5;
				// Saving 5 changes the same item row rather than adding one, so the count stays 1.
				Operador.Clica(f, "btn_gravar");
				vistos.Add(f.dtg_produtos[0, 0] + "|" + Conta("TMVSITE WHERE CDPROD = '10' AND QTDVND = 5"));
				// Removing the only item leaves the grid cell empty and no TMVSITE rows.
				Operador.Clica(f, "btn_excluir");
				vistos.Add(f.dtg_produtos[0, 0] + "|" + Conta("TMVSITE"));
				f.DialogResult = DialogResult.Cancel;
			});

			Class_Fo_LivroRota.Pedido();

			Assert.Equal(new string[] { "PADARIA PAO QUENTE ME", "3|1", "5|1", "|0" }, vistos.ToArray());
			// The header outlives its items and stays open (status 8) for client 2 on team 1001.
			Assert.Equal(1, Conta("TMVSCAB WHERE CDCL = '2' AND IDSTS = '8' AND CDEQP = '1001'"));
			// The order screen's log row names the client.
			Assert.Equal(1, Conta("TMVSLOG WHERE CDMODL = '1002' AND DSMSLG LIKE '%USUARIO:[vendedor] CLIENTE:[2] '"));
		}

		[Fact]
		public void ManterPedidosReopensAClosedOrderClosesItAgainAndRemovesIt()
		{
			CarregaRota();
			Pedido pedido = NovoPedido(new Grade("0000", new Produto("10")));
			// Closing first gives Manter Pedidos one order with one item, so lbl_nroitens shows 1.
			Assert.True(pedido.Fechar());
			string cab = "TMVSCAB WHERE CDPED = ?";
			LivroRota(1);
			List<string> vistos = new List<string>();
			_operador.Na<Fo_ManterPedido>(f =>
			{
				vistos.Add(f.lbl_nroitens.Text);
				// Editar opens the header and order screens nested, so the Fo_Pedido step records
				// its entry before the next line here runs; by then Fechar has set status 1 again.
				Operador.Clica(f, "btn_editar");
				vistos.Add(f.lbl_nroitens.Text + "|" + Conta(cab + " AND IDSTS = '1'", pedido.Codigo));
				// Removing the order leaves 0 in the count and no header or item rows, as the last
				// assert checks.
				Operador.Clica(f, "btn_remover");
				vistos.Add(f.lbl_nroitens.Text);
				f.DialogResult = DialogResult.Cancel;
			});
			_operador.Na<Fo_PedidoCabecalho>(f => Operador.Clica(f, "btn_confirmar"));
			// Editar opens the order (status 8) on its items; Fechar closes it again.
			_operador.Na<Fo_Pedido>(f => { vistos.Add(f.dtg_produtos[0, 1] + "|" + Conta(cab + " AND IDSTS = '8'", pedido.Codigo)); f.menuItem2.PerformClick(); });

			Class_Fo_LivroRota.Pedido();

			Assert.Equal(new string[] { "1", "ARROZ TIPO 1 5KG|1", "1|1", "0" }, vistos.ToArray());
			Assert.Equal(0, Conta(cab, pedido.Codigo) + Conta("TMVSITE WHERE CDPED = ?", pedido.Codigo));
		}

		[Fact]
		public void GridProductTakesAQuantityForEachSize()
		{
			CarregaRota();
			// Size 0001 of product 30 gets the 2 from NovoPedido; size 0002 gets the 1 typed on
			// the size screen.
			Pedido pedido = NovoPedido(new Grade("0001", new Produto("30")));
			List<string> vistos = new List<string>();
			// The sizes are listed by name: M (none yet), then P (2).
			_operador.Na<Fo_PedidoItemGrade>(f =>
			{
				vistos.Add(f.dtg_produtos[0, 1] + "|" + f.dtg_produtos[1, 0]);
				f.nud_qtd.Value = 1;
				Operador.Clica(f, "btn_gravar");
				// The size screen's total is 2 + 1 = 3.
				vistos.Add(f.lbl_qtditemgrade.Text);
				f.DialogResult = DialogResult.Cancel;
			});

			// Saving a grid product opens the size screen queued above; the order grid then shows
			// 3 on its single row.
			TelaDoPedido(pedido, f => { Operador.Clica(f, "btn_gravar"); vistos.Add(f.dtg_produtos[0, 0].ToString()); f.DialogResult = DialogResult.Cancel; });
			// Reopened, the order lists the product once, with the quantities of both sizes.
			TelaDoPedido(pedido, f => { vistos.Add(f.dtg_produtos[0, 0].ToString()); f.DialogResult = DialogResult.Cancel; });

			Assert.Equal(new string[] { "TAMANHO M|2", "3", "3", "3" }, vistos.ToArray());
			Assert.Equal(1, Conta("TMVSITE WHERE CDPED = ? AND CDPROD = '30' AND CDGRAD = '0002' AND QTDVND = 1 AND VLVEND = 19.9", pedido.Codigo));
		}

		[Fact]
		public void DetalheShowsTheSelectedProductsStockPricesAndExpectedPurchases()
		{
			CarregaRota();
			List<string> vistos = new List<string>();
			_operador.Na<Fo_ProdutoDetalhe>(f =>
			{
				// The grid value is formatted with the invariant culture, so 120 compares the same
				// on any locale.
				vistos.AddRange(new string[] { f.lbl_produto.Text, f.lbl_estoque.Text, f.lbl_venda.Text, Convert.ToString(f.dtg_grade[0, 2], CultureInfo.InvariantCulture) });
				f.DialogResult = DialogResult.Cancel;
			});

			TelaDoPedido(NovoPedido(new Grade("0000", new Produto("20"))), f => { Operador.Clica(f, "btn_info"); f.DialogResult = DialogResult.Cancel; });

			// Stock and price go through Ldx_Object as the screen's do, so the expected text
			// follows the device's number and currency format.
			Assert.Equal(new string[] { "20 - REFRIGERANTE COLA 2L", new Ldx_Object(12m).DecimalFormat(3).AsString, new Ldx_Object(8.99m).DecimalFormatCurrency(2).AsString, "120" }, vistos.ToArray());
		}

		[Fact]
		public void HistoricoDoProdutoListsTheClientsEarlierInvoicesOfIt()
		{
			CarregaRota();
			List<string> vistos = new List<string>();
			_operador.Na<Fo_VendaAnteriores>(f =>
			{
				vistos.AddRange(new string[] { f.lbl_produto.Text, Convert.ToString(f.dtg_vendaant[0, 2], CultureInfo.InvariantCulture), Convert.ToString(f.dtg_vendaant[0, 3], CultureInfo.InvariantCulture) });
				f.DialogResult = DialogResult.Cancel;
			});

			TelaDoPedido(NovoPedido(new Grade("0000", new Produto("10"))), f => { f.mnu_histprodutos.PerformClick(); f.DialogResult = DialogResult.Cancel; });

			// The invariant culture keeps the earlier quantity 50 and price 7.01 free of locale.
			Assert.Equal(new string[] { "10 - ARROZ TIPO 1 5KG", "50", "7.01" }, vistos.ToArray());
		}

		[Fact]
		public void ExcluirPedidoDeletesTheOrderAndItsItems()
		{
			CarregaRota();
			Pedido pedido = NovoPedido(new Grade("0000", new Produto("10")), new Grade("0000", new Produto("20")));

			Assert.Equal(DialogResult.OK, TelaDoPedido(pedido, f => f.mnu_remover.PerformClick()));

			Assert.Contains("Deseja remover pedido '" + pedido.Codigo + "' para o cliente 'MERCADO BOM PRECO LTDA'?", _operador.Avisos);
			// Both the header and the item rows of the two products are deleted.
			Assert.Equal(0, Conta("TMVSCAB WHERE CDPED = ?", pedido.Codigo) + Conta("TMVSITE WHERE CDPED = ?", pedido.Codigo));
		}
	}
}
