/*
 * Drives the client and contact registration forms of the loaded route through their Gravar paths
 * and checks each result in two ways: with Conta on a table and WHERE clause, and with the
 * messages the Operador collected in Avisos. The constructor loads the route and points
 * Ldx_Cadastro at the test's connection, so every form reads and writes the test database. The
 * helpers open one form per action and close and dispose it after saving. Each test then runs in
 * order, from viewing to editing to deleting, so each step depends on the state the one before
 * left.
 */
using System;
using System.Landix;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// Client and contact registration on the dynamic forms of the loaded route, opened as
	/// Class_Fo_LivroRota.ClienteDinamico and Class_Fo_ManterContatos open them.
	/// </summary>
	[Collection("GlobalVars")]
	public class CadastroTests : RotaCarregada
	{
		private readonly Operador _operador = new Operador();

		public CadastroTests()
		{
			CarregaRota();
			// Without this, the registration objects built in AbreCliente and AbreContato would
			// not use the route loaded into GlobalVars.Conexao.
			Ldx_Cadastro.Conexao = GlobalVars.Conexao;
		}

		public override void Dispose()
		{
			// base.Dispose runs first; the using block still disposes the operator if it throws.
			using (_operador) base.Dispose();
		}

		/// <summary>
		/// Asserts the registration definition was found before building the form, and returns the
		/// tab control so that Campo can reach the fields.
		/// </summary>
		private static TabControl AbreCliente(Cliente cliente, Modulo.TPAcao acao)
		{
			Ldx_Cadastro cadastro = new Ldx_CadastroCliente("1007", "TMVOCLI", acao);
			Assert.False(cadastro.IsEmpty);
			Class_Fo_Cliente.Form = new Fo_Cliente();
			Class_Fo_Cliente.IniciaForm(cadastro, GlobalVars.Usuario.Equipe, cliente);
			return Class_Fo_Cliente.Form.tbc_cliente;
		}

		/// <summary>
		/// Returns what Gravar returned, but always closes and disposes the form, so the next step
		/// must reopen it.
		/// </summary>
		private static bool GravaCliente()
		{
			bool ok = Class_Fo_Cliente.Gravar();
			// What closing the form does.
			Class_Fo_Cliente.DestroyCloseForm();
			Class_Fo_Cliente.Form.Dispose();
			return ok;
		}

		private static TabControl AbreContato(string nome, Modulo.TPAcao acao)
		{
			Ldx_Cadastro cadastro = new Ldx_CadastroContato("1022", "TMVOCTT", acao);
			Assert.False(cadastro.IsEmpty);
			Class_Fo_Contato.Form = new Fo_Contato();
			Class_Fo_Contato.IniciaForm(cadastro, new Cliente("1"), nome, acao);
			return Class_Fo_Contato.Form.tbc_contato;
		}

		private static bool GravaContato()
		{
			bool ok = Class_Fo_Contato.Gravar();
			Class_Fo_Contato.DestroyCloseForm();
			Class_Fo_Contato.Form.Dispose();
			return ok;
		}

		// The text box under the field's label.
		private static TextBox Campo(TabControl abas, string rotulo)
		{
			// Only the first tab is searched. A label matches by prefix, and the control right
			// after it in the collection is taken to be its text box. If no label matches, the
			// label text is thrown as an ArgumentException.
			Control.ControlCollection c = abas.TabPages[0].Controls;
			for (int i = 0; i < c.Count; i++)
				if (c[i] is Label && c[i].Text.StartsWith(rotulo)) return (TextBox)c[i + 1];
			throw new ArgumentException(rotulo);
		}

		// In the route book's list of all the team's routes.
		private static bool Listado(string cdcl)
		{
			// The client code is put into the Locate filter as a quoted literal.
			return GlobalVars.Usuario.Equipe.SelecionaClientes(FTORDEM.RAZAO, "-9999", "1001", "").Locate("CDCL = '" + cdcl + "'");
		}

		[Fact]
		public void LoadedClientIsShownEditedAndFlaggedDeleted()
		{
			// The record fills the form, with nothing to save.
			TabControl abas = AbreCliente(new Cliente("1"), Modulo.TPAcao.VISUALIZAR);
			Assert.Equal("MERCADO BOM PRECO LTDA", Campo(abas, "Razão Social").Text);
			// In view mode saving is turned off, so nothing can be written.
			Assert.False(Class_Fo_Cliente.Form.mnu_gravar.Enabled);
			Class_Fo_Cliente.DestroyCloseForm();
			Class_Fo_Cliente.Form.Dispose();

			abas = AbreCliente(new Cliente("1"), Modulo.TPAcao.EDITAR);
			Campo(abas, "Telefone").Text = "1144445555";
			Assert.True(GravaCliente());
			// An edit of a loaded client keeps the record and marks it 'A'.
			Assert.Equal(1, Conta("TMVOCLI WHERE CDCL = '1' AND DSTLPR = '1144445555' AND DSRAZ = 'MERCADO BOM PRECO LTDA' AND IDIAE = 'A'"));

			// A loaded client is flagged and leaves the list.
			AbreCliente(new Cliente("1"), Modulo.TPAcao.EXCLUIR);
			Assert.True(GravaCliente());
			// Exclusion flags the client and its team link 'E' instead of removing the rows.
			Assert.Equal(1, Conta("TMVOCLI WHERE CDCL = '1' AND IDIAE = 'E'"));
			Assert.Equal(1, Conta("TMVOVDCL WHERE CDCL = '1' AND IDIAE = 'E'"));
			Assert.False(Listado("1"));
			Assert.Equal(new string[] { "Deseja realizar a Edição do cliente?", "Cliente Alterado com sucesso!", "Deseja realizar a exclusão do cliente?", "Registro removido com sucesso!" }, _operador.Avisos);
		}

		[Fact]
		public void NewClientIsCheckedSavedListedEditedAndDeleted()
		{
			// The code comes after the loaded clients'.
			Cliente novo = new Cliente();
			novo.GeraNovoCodigo();
			Assert.Equal("4", novo.Codigo);
			TabControl abas = AbreCliente(novo, Modulo.TPAcao.INCLUIR);
			// With the form still empty, the save fails on the missing Razão Social. The form
			// stays open so the fields can be filled in.
			Assert.False(Class_Fo_Cliente.Gravar());
			Campo(abas, "Razão Social").Text = "LOJA NOVA LTDA";
			Campo(abas, "CPF/CNPJ").Text = "11.222.333/0001-82";
			// This fails on the CNPJ check, and the Avisos line below gives both refusals in
			// order.
			Assert.False(Class_Fo_Cliente.Gravar());
			Assert.Equal(new string[] { "Campo não preenchido:\nRazão Social", "CNPJ não é Válido!" }, _operador.Avisos);
			Campo(abas, "CPF/CNPJ").Text = "11.222.333/0001-81";
			Assert.True(GravaCliente());
			Assert.Equal(1, Conta("TMVOCLI WHERE CDCL = '4' AND DSRAZ = 'LOJA NOVA LTDA' AND IDIAE = 'I'"));
			// Saving a new client also links it to team 1001, marked 'I'.
			Assert.Equal(1, Conta("TMVOVDCL WHERE CDEQP = '1001' AND CDCL = '4' AND IDIAE = 'I'"));
			Assert.True(Listado("4"));

			// A client made on the handheld reopens as new and stays new.
			abas = AbreCliente(new Cliente("4"), Modulo.TPAcao.INCLUIR);
			Campo(abas, "Telefone").Text = "1133337777";
			Assert.True(GravaCliente());
			Assert.Equal(1, Conta("TMVOCLI WHERE CDCL = '4' AND DSTLPR = '1133337777' AND IDIAE = 'I'"));

			// It is then removed.
			AbreCliente(new Cliente("4"), Modulo.TPAcao.EXCLUIR);
			Assert.True(GravaCliente());
			// A client still marked 'I' is deleted outright, along with its team link, instead of
			// being flagged.
			Assert.Equal(0, Conta("TMVOCLI WHERE CDCL = '4'"));
			Assert.Equal(0, Conta("TMVOVDCL WHERE CDCL = '4'"));
		}

		[Fact]
		public void ContactsAreListedAddedEditedAndDeleted()
		{
			// The loaded data gives client 1 one contact, CARLOS COMPRADOR.
			Assert.Equal(1, new Cliente("1").ListaContatos().RecordCount);
			TabControl abas = AbreContato("CARLOS COMPRADOR", Modulo.TPAcao.VISUALIZAR);
			Assert.Equal("11999990001", Campo(abas, "Telefone").Text);
			Class_Fo_Contato.DestroyCloseForm();
			Class_Fo_Contato.Form.Dispose();

			// A name the client already has is refused.
			abas = AbreContato("", Modulo.TPAcao.INCLUIR);
			Campo(abas, "Nome").Text = "MARIA";
			Campo(abas, "Telefone").Text = "11988887777";
			Assert.True(GravaContato());
			Assert.Equal(1, Conta("TMVOCTT WHERE CDCL = '1' AND DSCTT = 'MARIA' AND NRTCTT = '11988887777' AND IDIAE = 'I'"));
			abas = AbreContato("", Modulo.TPAcao.INCLUIR);
			Campo(abas, "Nome").Text = "MARIA";
			Assert.False(GravaContato());
			// The refused duplicate leaves two contacts, the loaded one and MARIA.
			Assert.Equal(2, new Cliente("1").ListaContatos().RecordCount);

			// A new contact stays new, a loaded one is flagged.
			abas = AbreContato("MARIA", Modulo.TPAcao.EDITAR);
			Campo(abas, "Telefone").Text = "11900001111";
			Assert.True(GravaContato());
			Assert.Equal(1, Conta("TMVOCTT WHERE DSCTT = 'MARIA' AND NRTCTT = '11900001111' AND IDIAE = 'I'"));
			abas = AbreContato("CARLOS COMPRADOR", Modulo.TPAcao.EDITAR);
			Campo(abas, "Telefone").Text = "11977776666";
			Assert.True(GravaContato());
			Assert.Equal(1, Conta("TMVOCTT WHERE DSCTT = 'CARLOS COMPRADOR' AND NRTCTT = '11977776666' AND IDIAE = 'A'"));

			// A new contact is removed, a loaded one flagged and hidden.
			AbreContato("MARIA", Modulo.TPAcao.EXCLUIR);
			Assert.True(GravaContato());
			Assert.Equal(0, Conta("TMVOCTT WHERE DSCTT = 'MARIA'"));
			AbreContato("CARLOS COMPRADOR", Modulo.TPAcao.EXCLUIR);
			Assert.True(GravaContato());
			Assert.Equal(1, Conta("TMVOCTT WHERE DSCTT = 'CARLOS COMPRADOR' AND IDIAE = 'E'"));
			// The flagged contact is no longer counted, so the list is empty.
			Assert.Equal(0, new Cliente("1").ListaContatos().RecordCount);
		}
	}
}
