using System;
using System.IO;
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
		public void RouteBookListsTheLoadedRoutesClients()
		{
			CarregaRota();
			Class_Fo_LivroRota.Form = new Fo_LivroRota();
			try
			{
				Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
				Assert.StartsWith("CLI[3]   PED[0]   NVEN[0]", Class_Fo_LivroRota.Form.lbl_statistica.Text);
				Assert.Equal(0, Class_Fo_LivroRota.Form.dtg_cliente.CurrentRowIndex);
			}
			finally
			{
				Class_Fo_LivroRota.Form.Dispose();
			}
		}

		[Fact]
		public void MessageSentByOneUserIsImportedByTheOther()
		{
			CarregaRota();
			Mensagem mensagem = new Mensagem();
			mensagem.Codigo = new Generator(Mensagem.GEN_MENSAGEM).NextVal().ToString();
			mensagem.Usuario = GlobalVars.Usuario;
			mensagem.Assunto = "Visita de amanhã";
			mensagem.Descricao = "Levar o catálogo novo.";
			mensagem.Data = DateTime.Now;
			mensagem.DataVigencia = DateTime.Now.AddDays(7);
			mensagem.MensagemUsuarios.Add(new MensagemUsuario(mensagem, new Usuario("1000")));
			Assert.True(mensagem.Incluir(true));

			Assert.True(new LmmcMensagem(new Conexao(), TPSYNCMSG.ENVIAR).Execute(GlobalVars.Usuario, IntPtr.Zero));
			Assert.Equal(0, Conta("TMVSMSG"));

			// The supervisor synchronises on the same device.
			Assert.True(new Conexao().AtualizarUser("supervisor", "1234"));
			GlobalVars.Usuario = new Usuario("1000");
			Assert.True(new LmmcMensagem(new Conexao(), TPSYNCMSG.RECEBER).Execute(GlobalVars.Usuario, IntPtr.Zero));
			Assert.Empty(Directory.GetFiles(Path.Combine(_raiz, "users/supervisor/POBOX")));
			Assert.True(new Envelope().HeaderToDataBase(GlobalVars.PathDatEnv));

			Assert.Equal(1, Conta("TMVSMSG WHERE DSASST = 'Visita de amanhã' AND CDUSU = '1001'"));
			Assert.Equal(1, Conta("TMVSASSMSGUSU WHERE CDUSU = '1000'"));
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
			Assert.Equal(1, Conta("TMVSCBPEDRETORNO R JOIN TMVSCAB C ON C.CDMW = R.CDMW WHERE R.CDPED = '" + cdped + "' AND C.CDPED = '" + cdped + "'"));
			// One return row for the product, its variants' quantities added.
			Assert.Equal(1, Conta("TMVSITPEDRETORNO WHERE CDPED = '" + cdped + "' AND CDPROD = '20' AND QTDVND = 25 AND QTDATE = 12"));
			// As Home does on success: the order is transmitted and its return kept.
			Assert.True(Pedido.SetaPedidosTransmitidos());
			Assert.True(Retorno.AtualizarTabelasRetorno());
			Assert.Equal(1, Conta("TMVSCAB WHERE CDPED = '" + cdped + "' AND IDSTS = '2'"));
			Assert.Equal(1, Conta("TMVSITPEDRETORNOFIX WHERE CDPED = '" + cdped + "'"));
		}
	}
}
