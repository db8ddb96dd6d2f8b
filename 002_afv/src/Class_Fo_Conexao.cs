/*
 * Backs a connection-settings form with static state. IniciaForm builds the toolbar, loads a
 * default Conexao, binds the connection-type combo and the network combo to it, then fills the
 * text fields. When the user picks another entry, ChangeComboConexao reloads the fields from that
 * Conexao. Gravar validates the fields, copies them back and saves. _lockchange makes
 * ChangeComboConexao do nothing while the code itself is changing controls. Form must be set
 * before IniciaForm runs, and DestroyCloseForm releases the toolbar and the bound table.
 */
using System;
using System.Landix;
using System.Windows.Forms;
using ralraro;

namespace afv
{
	public static class Class_Fo_Conexao
	{
		#region Atributes
		
		/// <summary>
		/// Set from outside; every method here reads controls through it, so it must be assigned
		/// before IniciaForm.
		/// </summary>
		private static Fo_Conexao _form = null;
		private static Ldx_ToolBar _toolbar = null;
		private static Ldx_DbDataTable DTCONEX = null;
		private static Conexao _conex;
		/// <summary>
		/// Starts true so ChangeComboConexao ignores any change event raised before IniciaForm has
		/// finished binding.
		/// </summary>
		private static bool _lockchange = true;
		
		#endregion
		
		#region FormControl

		internal static Fo_Conexao Form
		{
			get
			{
				return _form;
			}
			set
			{
				_form = value;
			}
		}

		internal static void IniciaForm()
		{
			// Locks before the combos are rebound, because setting DataSource and SelectedValue
			// can fire the change handler, which would replace _conex mid-setup.
			_lockchange = true;
			
			if(_toolbar!=null)
			{
				_toolbar.Dispose();
			}
			_toolbar = new Ldx_ToolBar(Form,Form.pnl_cabecalho);
			_toolbar.MensagemVisible = false;
			_toolbar.AdicionaToolBar();
			
			// The default Conexao decides which combo entry is selected and which Rede text is
			// shown.
			_conex = new Conexao();
			CarregaComboConexao();
			CarregaComboRede();
			// Unlocked before PopulaFieldsForm, which sets and clears the lock itself.
			_lockchange = false;
			
			PopulaFieldsForm();
			
		}
		
		private static void PopulaFieldsForm()
		{
			// Each write to a control happens under the lock, so a handler reaching
			// ChangeComboConexao returns early instead of reloading halfway.
			_lockchange = true;
			Form.txt_Servidor.Text = _conex.Servidor;
			Form.txt_Porta.Text = _conex.Porta;
			Form.txt_Secret.Text = _conex.Secret;
			
			Form.txt_user.Text = _conex.UsuarioLMMC;
			Form.txt_pass.Text = _conex.SenhaLMMC;
			Form.ckb_rede.Checked = _conex.LoginOn;
			Form.ckb_smartfone.Checked = _conex.SmartFone;
			
			Form.cbx_rede.Text = _conex.Rede;
			_lockchange = false;
		}
		
		internal static void ChangeComboConexao()
		{
			if(_lockchange)
				return;
			// SelectedIndex is -1 when nothing is selected, for example while DataSource is
			// briefly null.
			if(Form.cbx_conex.SelectedIndex < 0)
				return;
			// SelectedValue holds the row's CDCNX value. The new Conexao replaces the current one,
			// so edits not yet saved are lost.
			_conex = new Conexao(Convert.ToInt32(Form.cbx_conex.SelectedValue));
			PopulaFieldsForm();
		}
				
		/// <summary>
		/// Stops at the first field that is blank after Trim, in this order: combo, server, port,
		/// secret, user, password. It shows a message, focuses that field and returns false. Rede
		/// is not checked.
		/// </summary>
		private static bool VerificaCampoBranco()
		{
			if(Form.cbx_conex.SelectedIndex < 0)
			{
				Ldx_MBox.Alerta("Escolha um tipo de transmissão!");
				Form.cbx_conex.Focus();
				return false;
			}
			if(Form.txt_Servidor.Text.Trim()=="")
			{
				Ldx_MBox.CampoEmBranco("Servidor");
				Form.txt_Servidor.Focus();
				Form.txt_Servidor.SelectAll();
				return false;
			}
			if(Form.txt_Porta.Text.Trim()=="")
			{
				Ldx_MBox.CampoEmBranco("Porta");
				Form.txt_Porta.Focus();
				Form.txt_Porta.SelectAll();
				return false;
			}
			if(Form.txt_Secret.Text.Trim()=="")
			{
				Ldx_MBox.CampoEmBranco("Secret");
				Form.txt_Secret.Focus();
				Form.txt_Secret.SelectAll();
				return false;
			}
			if(Form.txt_user.Text.Trim()=="")
			{
				Ldx_MBox.CampoEmBranco("Usuário");
				Form.txt_user.Focus();
				Form.txt_user.SelectAll();
				return false;
			}
			if(Form.txt_pass.Text.Trim()=="")
			{
				Ldx_MBox.CampoEmBranco("Senha");
				Form.txt_pass.Focus();
				Form.txt_pass.SelectAll();
				return false;
			}
			
			return true;
		}
		
		private static void CarregaComboRede()
		{
			// Refills the combo, then restores the current Rede text.
			Ras.cm_populate_new_combo(Form.cbx_rede, true);
			Form.cbx_rede.Text = _conex.Rede;
		}
		
		private static void CarregaComboConexao()
		{
			// Clears the binding first so the display and value members are set before the new
			// data arrives.
			Form.cbx_conex.DataSource = null;
			
			DTCONEX = Conexao.SelecionaConexao();
			
			Form.cbx_conex.DisplayMember = "DSCNX";
			Form.cbx_conex.ValueMember = "CDCNX";
			
			Form.cbx_conex.DataSource = DTCONEX.DataSource;
			
			// Selects the current connection after binding, while the lock still blocks the change
			// handler. CDCNX is an INTEGER column, read as Int64, and the combo matches values by
			// Equals, so the code is given as the same type.
			Form.cbx_conex.SelectedValue = (long)_conex.Codigo;
		}
		
		/// <summary>
		/// _conex changes only after validation passes, and the result of Conexao.Gravar is
		/// returned as is.
		/// </summary>
		public static bool Gravar()
		{
			if(!VerificaCampoBranco())
				return false;
			
			_conex.Servidor = Form.txt_Servidor.Text;
			_conex.Porta = Form.txt_Porta.Text;
			_conex.Secret = Form.txt_Secret.Text;
			
			_conex.UsuarioLMMC = Form.txt_user.Text;
			_conex.SenhaLMMC = Form.txt_pass.Text;
			_conex.LoginOn = Form.ckb_rede.Checked;
			_conex.SmartFone = Form.ckb_smartfone.Checked;
			_conex.Rede = Form.cbx_rede.Text;
			
			return _conex.Gravar();
		}
		
		/// <summary>
		/// Only the toolbar and DTCONEX are released. _conex and Form keep their values until the
		/// next IniciaForm.
		/// </summary>
		internal static void DestroyCloseForm()
		{
			if(_toolbar!= null)
				_toolbar.Dispose();
			_toolbar= null;

			if(DTCONEX!= null)
				DTCONEX.Dispose();
			DTCONEX= null;
		}

		#endregion
	}
}
