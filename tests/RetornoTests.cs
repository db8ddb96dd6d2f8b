using System;
using System.IO;
using System.Landix;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// The server's reply (Retorno), the order status report and the day a date range
	/// is tested on.
	/// </summary>
	[Collection("GlobalVars")]
	public class RetornoTests : RotaCarregada
	{
		private readonly Operador _operador = new Operador();

		public override void Dispose()
		{
			using (_operador) base.Dispose();
		}

		[Fact]
		public void RetornoAndStatusFindTheDaysOrderWithTheDateFilter()
		{
			CarregaRota();
			int hoje = PedidoFechado("1").Codigo;
			// The other order was made ten days ago.
			int antigo = PedidoFechado("2").Codigo;
			Assert.Equal(1, GlobalVars.Conexao.Execute("UPDATE TMVSCAB SET DTCRIA = ? WHERE CDPED = ?",
				long.Parse(GlobalVars.Conexao.DateTimeToDateTimeUnix(DateTime.Today.AddDays(-10))), antigo.ToString()));
			// The day closing and its reply, kept as Home keeps it.
			FechamentoDoDia();
			Assert.True(Pedido.SetaPedidosTransmitidos());
			Assert.True(Retorno.AtualizarTabelasRetorno());
			// The kept returns, with their payment and import columns.
			Assert.Equal(2, Retorno.SelecionaPedidos().RecordCount);

			// Retorno as Retorno.Exibir opens it; the search keeps today's dates and the filter.
			Class_Fo_Retorno.Form = new Fo_Retorno();
			Class_Fo_PedidoStatus.Form = new Fo_PedidoStatus();
			try
			{
				Class_Fo_Retorno.IniciaForm(GlobalVars.Usuario.Equipe, false);
				Assert.True(Class_Fo_Retorno.Form.chk_filtrodata.Checked);
				Class_Fo_Retorno.BuscarRetornos(Retorno.TPBUSCA.RAZAO);
				Assert.Equal("1", Class_Fo_Retorno.Form.lbl_nronotas.Text);
				Assert.Equal(hoje.ToString(), Class_Fo_Retorno._DTCABRETORNO.FieldByName("CDPED").AsString);

				// Status dos Pedidos as Class_Fo_Retorno.ExibirStatusPedidos opens it.
				Class_Fo_PedidoStatus.IniciaForm(GlobalVars.Usuario.Equipe, true, Class_Fo_Retorno._DTCABRETORNO.FieldByName("CDMW").AsString);
				Assert.True(Class_Fo_PedidoStatus.Form.chk_filtrodata.Checked);
				Class_Fo_PedidoStatus.BuscarPedidos(Equipe.TPBUSCA.RAZAO);
				Assert.Equal("1", Class_Fo_PedidoStatus.Form.lbl_nronotas.Text);
				DataGrid dg = Class_Fo_PedidoStatus.Form.dtg_cab;
				Assert.Equal("MERCADO BOM PRECO LTDA", dg[0, 2].ToString());
				// Cliente takes 70% of the grid's width.
				Assert.Equal(dg.ClientSize.Width * 70 / 100, dg.TableStyles[0].GridColumnStyles[2].Width);
				Assert.Empty(_operador.Avisos);
			}
			finally
			{
				Class_Fo_PedidoStatus.Form.Dispose();
				Class_Fo_Retorno.Form.Dispose();
			}
		}

		[Fact]
		public void PromotionEndingTodayStillApplies()
		{
			CarregaRota();
			long hoje = long.Parse(GlobalVars.Conexao.DateTimeToDateTimeUnix(DateTime.Today));
			Assert.Equal(1, GlobalVars.Conexao.Execute("UPDATE TMVOPROM SET DTINIC = ?, DTFIM = ? WHERE CDPROD = '11'", hoje, hoje));
			PedidoItem item = NovoPedido("1").GetItem(new Grade("0000", new Produto("11")));
			Assert.Equal(6.99m, item.ValorTabela);
		}
	}
}
