using System;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// The route book's client list (Ldx_DataGrid) over the loaded route, as Fo_LivroRota and
	/// Fo_BuscaCliente drive it.
	/// </summary>
	[Collection("GlobalVars")]
	public class LivroRotaGridTests : RotaCarregada
	{
		[Fact]
		public void OrderComboGivesTheListItsOwnColumns()
		{
			CarregaRota();
			Class_Fo_LivroRota.Form = new Fo_LivroRota();
			try
			{
				Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
				DataGrid dg = Class_Fo_LivroRota.Form.dtg_cliente;
				Assert.Equal("EMPORIO SAO JOSE LTDA", dg[0, 1]);
				// The grid shows the columns of its current style: Nome Fantasia shows DSFAN.
				Class_Fo_LivroRota.Form.cbx_ordem.SelectedIndex = 1;
				Assert.Equal("BOM PRECO", dg[0, 1]);
				Class_Fo_LivroRota.Form.cbx_ordem.SelectedIndex = 0;
				Assert.Equal("EMPORIO SAO JOSE LTDA", dg[0, 1]);
			}
			finally
			{
				Class_Fo_LivroRota.Form.Dispose();
			}
		}

		[Fact]
		public void BuscaClienteReopenedSearchesByCodeAloneAndTodosCountsAll()
		{
			CarregaRota();
			Class_Fo_LivroRota.Form = new Fo_LivroRota();
			Class_Fo_BuscaCliente.Form = new Fo_BuscaCliente();
			// "Cliente Não Encontrado!" is closed, so that a failed search fails the test.
			Operador operador = new Operador();
			try
			{
				// As Class_Fo_LivroRota.BuscaCliente opens the search on each click of Busca Cli.
				Fo_LivroRota livro = Class_Fo_LivroRota.Form;
				Fo_BuscaCliente busca = Class_Fo_BuscaCliente.Form;
				Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
				Class_Fo_BuscaCliente.AfterCreateForm(GlobalVars.Usuario.Equipe);
				Class_Fo_BuscaCliente.IniciaForm(livro);
				busca.cbx_razao.SelectedIndex = 1;
				Assert.True(Class_Fo_BuscaCliente.Busca());
				Assert.StartsWith("CLI[1]", livro.lbl_statistica.Text);
				Assert.Equal("MERCADO BOM PRECO LTDA", livro.dtg_cliente[0, 1]);

				Class_Fo_BuscaCliente.IniciaForm(livro);
				Assert.Equal("", busca.cbx_razao.Text);
				busca.cbx_codigo.SelectedIndex = 1;
				Assert.True(Class_Fo_BuscaCliente.Busca());
				Assert.Equal("PADARIA PAO QUENTE ME", livro.dtg_cliente[0, 1]);

				Class_Fo_BuscaCliente.IniciaForm(livro);
				Assert.True(Class_Fo_BuscaCliente.BuscaTodos());
				Assert.StartsWith("CLI[3]", livro.lbl_statistica.Text);
			}
			finally
			{
				Class_Fo_BuscaCliente.Form.Dispose();
				Class_Fo_LivroRota.Form.Dispose();
				operador.Dispose();
			}
		}
	}
}
