using System;
using System.Drawing;
using System.Reflection;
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
		// A click on the header of the list's column, as the user's.
		private static void ClicaCabecalho(DataGrid dg, int coluna)
		{
			Rectangle celula = dg.GetCellBounds(0, coluna);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, celula.X + 5, celula.Y - 5, 0);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dg, new object[] { e });
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dg, new object[] { e });
		}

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
				// Código lists the whole route with the search box empty, and the typed code's client.
				Class_Fo_LivroRota.Form.cbx_ordem.SelectedIndex = 3;
				Assert.StartsWith("CLI[3]", Class_Fo_LivroRota.Form.lbl_statistica.Text);
				Class_Fo_LivroRota.Form.cbx_ordem.SelectedIndex = 0;
				Assert.Equal("EMPORIO SAO JOSE LTDA", dg[0, 1]);
				Class_Fo_LivroRota.Form.txt_busca.Text = "2";
				Class_Fo_LivroRota.Form.cbx_ordem.SelectedIndex = 3;
				Assert.StartsWith("CLI[1]", Class_Fo_LivroRota.Form.lbl_statistica.Text);
				Assert.Equal("PADARIA PAO QUENTE ME", dg[0, 1]);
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
				// A header click sorts no list, so none keeps the order of another's column.
				livro.cbx_ordem.SelectedIndex = 1;
				ClicaCabecalho(livro.dtg_cliente, 1);
				Class_Fo_BuscaCliente.AfterCreateForm(GlobalVars.Usuario.Equipe);
				Class_Fo_BuscaCliente.IniciaForm(livro);
				busca.cbx_razao.SelectedIndex = 1;
				Assert.True(Class_Fo_BuscaCliente.Busca());
				Assert.StartsWith("CLI[1]", livro.lbl_statistica.Text);
				Assert.Equal("MERCADO BOM PRECO LTDA", livro.dtg_cliente[0, 1]);
				ClicaCabecalho(livro.dtg_cliente, 1);

				Class_Fo_BuscaCliente.IniciaForm(livro);
				Assert.Equal("", busca.cbx_razao.Text);
				busca.cbx_codigo.SelectedIndex = 1;
				Assert.True(Class_Fo_BuscaCliente.Busca());
				Assert.Equal("PADARIA PAO QUENTE ME", livro.dtg_cliente[0, 1]);

				Class_Fo_BuscaCliente.IniciaForm(livro);
				Assert.True(Class_Fo_BuscaCliente.BuscaTodos());
				Assert.StartsWith("CLI[3]", livro.lbl_statistica.Text);
				// Todos shows the name the order combo names (Razão Social).
				Assert.Equal("EMPORIO SAO JOSE LTDA", livro.dtg_cliente[0, 0]);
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
