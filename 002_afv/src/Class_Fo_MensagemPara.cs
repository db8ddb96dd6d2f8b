/*
 * Drives the message-recipient form. IniciaForm rebuilds the header toolbar, stores the message
 * and fills a tree whose top nodes are profiles and whose child nodes are their users,
 * pre-checking users already linked to the message. ChangeCheckedNode keeps parent and child check
 * marks consistent, and Gravar copies the checked users back into the message's recipient list.
 * All state is static and shared, so Form must be assigned before IniciaForm, and DestroyCloseForm
 * releases the toolbar. The _lockchange flag silences ChangeCheckedNode while the tree loads and
 * while the method changes checks itself.
 */
using System;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
	public static class Class_Fo_MensagemPara
	{
		#region Variaveis
		private static Fo_MensagemPara _form;
		private static Ldx_ToolBar _toolbar;
		/// <summary>
		/// Starts true, so ChangeCheckedNode ignores check changes until IniciaForm has finished
		/// loading the tree.
		/// </summary>
		private static bool _lockchange = true;

		private static Mensagem _mensagem;
		#endregion


		#region Propriedades
		public static Fo_MensagemPara Form
		{
			get
			{ return Class_Fo_MensagemPara._form; }
			set
			{ Class_Fo_MensagemPara._form = value; }
		}
		#endregion


		#region Metodos Publicos
		public static void IniciaForm(Mensagem mensagem)
		{
			_lockchange = true;

			if (_toolbar != null)
				_toolbar.Dispose();
			_toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
			_toolbar.MensagemVisible = false;
			_toolbar.AdicionaToolBar();

			// _mensagem must be set before the tree loads, because ExisteUsuarioCheched reads its
			// recipient list.
			_mensagem = mensagem;
			CarregaTreeViewUsuarios();

			_lockchange = false;
		}
		#endregion


		#region Metodos Privados
		/// <summary>
		/// Compares codes after trimming both sides, so "12 " matches "12". A user listed under
		/// several profiles is pre-checked under each of them.
		/// </summary>
		private static bool ExisteUsuarioCheched(string codigo)
		{
			bool flag = false;

			foreach (MensagemUsuario msg in _mensagem.MensagemUsuarios)
			{
				if (msg.Usuario.Codigo.Trim() == codigo.Trim())
				{
					flag = true;
					break;
				}
			}

			return flag;
		}
		private static void CarregaTreeViewUsuarios()
		{
			Form.tvw_usuarios.BeginUpdate();
			Form.tvw_usuarios.Nodes.Clear();

			Ldx_DbDataTable areas = Perfil.SelecionaPerfil(TPSYSTEM.MW);
			// The do/while reads the current row before calling Next, so it relies on a non-empty
			// table already being positioned on its first row.
			if (!areas.IsEmpty)
			{
				do
				{
					Perfil area = new Perfil(areas.FieldByName("CDPRFL").AsString);
					TreeNode nodearea = new TreeNode(area.Descricao);
					nodearea.Tag = area;
					Form.tvw_usuarios.Nodes.Add(nodearea);

					Ldx_DbDataTable usuarios = area.SelecionaUsuarios();
					if (!usuarios.IsEmpty)
					{
						do
						{
							Usuario usuario = new Usuario(usuarios.FieldByName("CDUSU").AsString);
							TreeNode nodeusuario = new TreeNode(usuario.Descricao);
							nodeusuario.Tag = usuario;
							nodeusuario.Checked = ExisteUsuarioCheched(usuario.Codigo);
							nodearea.Nodes.Add(nodeusuario);

							// A profile is shown checked when at least one of its users is
							// checked.
							if (nodeusuario.Checked)
								nodearea.Checked = true;
						} while (usuarios.Next());
					}
					usuarios.Dispose();
				} while (areas.Next());
			}
			areas.Dispose();

			Form.tvw_usuarios.ExpandAll();
			Form.tvw_usuarios.EndUpdate();
		}
		public static void ChangeCheckedNode(TreeNode _node)
		{
			if (_lockchange)
				return;

			if (_node == null)
				return;

			// A node without a parent is a profile. Checking or unchecking it copies the same
			// state to every user under it.
			if (_node.Parent == null)
			{
				if (_node.Checked)
				{
					foreach (TreeNode node in _node.Nodes)
					{
						if (!node.Checked)
						{
							// The lock wraps the programmatic change, so a check event routed back
							// here does not cascade a second time.
							_lockchange = true;
							node.Checked = true;
							_lockchange = false;
						}
					}
				}
				else
				{
					foreach (TreeNode node in _node.Nodes)
					{
						if (node.Checked)
						{
							_lockchange = true;
							node.Checked = false;
							_lockchange = false;
						}
					}
				}
			}
			else
			{
				if (_node.Checked)
				{
					if (!_node.Parent.Checked)
					{
						_lockchange = true;
						_node.Parent.Checked = true;
						_lockchange = false;
						return;
					}
				}
				else
				{
					// Unchecking a user unchecks its profile only once no sibling stays checked.
					// For example, with A and B checked, unchecking A keeps the profile checked,
					// and unchecking B then clears it.
					bool checado = false;

					foreach (TreeNode node in _node.Parent.Nodes)
					{
						if (node.Checked)
						{
							checado = true;
							break;
						}
					}
					if (!checado)
					{
						if (_node.Parent.Checked)
						{
							_lockchange = true;
							_node.Parent.Checked = false;
							_lockchange = false;
						}
					}
				}
			}
		}
		private static bool ExisteUsuarioChecked()
		{
			foreach (TreeNode node in Form.tvw_usuarios.Nodes)
			{
				foreach (TreeNode nodeusuario in node.Nodes)
				{
					if (nodeusuario.Checked)
						return true;
				}
			}
			return false;
		}
		public static bool Gravar()
		{
			if (!ExisteUsuarioChecked())
			{
				Ldx_MBox.Alerta("Marque pelo menos um usuário!");
				return false;
			}

			// The list is rebuilt from scratch. A user checked under two profiles gets two
			// entries, and every entry gets 1970-01-01 read dates, which MensagemUsuario.Lida
			// treats as unread.
			_mensagem.MensagemUsuarios.Clear();
			foreach (TreeNode nodearea in Form.tvw_usuarios.Nodes)
			{
				foreach (TreeNode nodeusuario in nodearea.Nodes)
				{
					if (nodeusuario.Checked)
					{
						MensagemUsuario msgusu = new MensagemUsuario();
						msgusu.Usuario = (Usuario)nodeusuario.Tag;
						msgusu.Mensagem = _mensagem;
						msgusu.DataPrimeiraLeitura = new DateTime(1970, 1, 1);
						msgusu.DataUltimaLeitura = new DateTime(1970, 1, 1);

						_mensagem.MensagemUsuarios.Add(msgusu);
					}
				}
			}
			return true;
		}
		public static void DestroyCloseForm()
		{
			if (_toolbar != null)
				_toolbar.Dispose();
			// Clearing the reference lets the next IniciaForm create a fresh toolbar without
			// disposing this one again. Form and _mensagem are left as they are.
			_toolbar = null;
		}
		#endregion
	}
}
