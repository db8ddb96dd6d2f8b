using System.Landix;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// Transfers against lmmcd and what the loaded route gives the program.
	/// </summary>
	[Collection("GlobalVars")]
	public class TransferTests : RotaCarregada
	{
		[Fact]
		public void FullLoadLoadsTheRouteAndKeepsItValid()
		{
			Assert.False(GlobalVars.SistemaCarregado());
			CarregaRota();

			Assert.True(GlobalVars.SistemaCarregado());
			Assert.Equal(3, Conta("TMVOCLI CLI JOIN TMVOVDCL VDCL ON VDCL.CDCL = CLI.CDCL WHERE VDCL.CDEQP = '1001'"));
			Assert.True(GlobalVars.ValidaCargaSistema(false));
			Assert.Equal("VEND", GlobalVars.Usuario.Perfil.Codigo);
			// The load's crypted password still lets the user log on.
			Usuario usuario = new Usuario();
			Assert.True(usuario.ValidaLogin("vendedor"));
			Assert.True(ralraro.Utils.passwdcmp("1234", usuario.Senha));
		}

		[Fact]
		public void DayClosingOfAClosedOrderComesBackWithItsReturnRows()
		{
			CarregaRota();
			// One closed order of 20 + 5 soft drinks in two variants (the server has 12 in stock).
			Pedido pedido = NovoPedido("1");
			PedidoItem item = pedido.GetItem(new Grade("0000", new Produto("20")));
			item.Quantidade = 20;
			Assert.True(item.Gravar());
			item = pedido.GetItem(new Grade("0001", new Produto("20")));
			item.Quantidade = 5;
			Assert.True(item.Gravar());
			Assert.True(pedido.Fechar());
			int cdped = pedido.Codigo;

			FechamentoDoDia();

			Assert.True(Retorno.Sucesso);
			Assert.Equal(1, Conta("TMVSCBPEDRETORNO R JOIN TMVSCAB C ON C.CDMW = R.CDMW WHERE R.CDPED = ? AND C.CDPED = ?", cdped, cdped));
			// One return row for the product, its variants' quantities added.
			Assert.Equal(1, Conta("TMVSITPEDRETORNO WHERE CDPED = ? AND CDPROD = '20' AND QTDVND = 25 AND QTDATE = 12", cdped));
			// As Home does on success: the order is transmitted and its return kept.
			Assert.True(Pedido.SetaPedidosTransmitidos());
			Assert.True(Retorno.AtualizarTabelasRetorno());
			Assert.Equal(1, Conta("TMVSCAB WHERE CDPED = ? AND IDSTS = '2'", cdped));
			Assert.Equal(1, Conta("TMVSITPEDRETORNOFIX WHERE CDPED = ?", cdped));
		}
	}
}
