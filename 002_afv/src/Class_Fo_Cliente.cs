/*
 * Drives the client registration screen through static state. IniciaForm logs the access, labels
 * the confirm menu item according to the registration's action, rebuilds the header toolbar and
 * has the Ldx_Cadastro build its dynamic fields keyed by the client code. Gravar then uses the
 * action and registration stored by IniciaForm, so it must only run after IniciaForm has
 * succeeded. DestroyCloseForm disposes the input panel, registration and toolbar and clears their
 * fields, so the next IniciaForm starts fresh. Form must be assigned before IniciaForm, because
 * every step reaches its controls through it.
 */
#define SFA
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    public static class Class_Fo_Cliente
    {
        private static Fo_Cliente _form;
        private static Ldx_Cadastro _cadcliente;
        private static Cliente _cliente;
        private static Ldx_InputPanel _inp;
        private static Ldx_ToolBar _toolbar;
        /// <summary>
        /// Action copied from the registration in IniciaForm; Gravar branches on it to delete,
        /// insert or edit.
        /// </summary>
        private static Modulo.TPAcao _acao;

        public static Fo_Cliente Form
        {
            get { return _form; }
            set { _form = value; }
        }


        public static void IniciaForm(Ldx_Cadastro cadcliente, Equipe equipe, Cliente cliente)
        {
            Ldx_Cursor.Show();
 
            _cadcliente = cadcliente;

            Log lg = new Log(new Modulo(Modulo.TPModulos.CADASTRARCLIENTE), GlobalVars.Usuario);
            lg.GravaLogComplementar(Modulo.TPAcao.EXECUTAR, " CLIENTE:[" + cliente.Codigo + "] ");

            // View mode blanks and disables the confirm item, delete mode relabels it, and any
            // other action shows it as a confirmation.
            if (cadcliente._acao == Modulo.TPAcao.VISUALIZAR)
            {
                Form.mnu_gravar.Text = "";
                Form.mnu_gravar.Enabled = false;
            }
            else if (cadcliente._acao == Modulo.TPAcao.EXCLUIR)
            {
                Form.mnu_gravar.Enabled = true;
                Form.mnu_gravar.Text = "Excluir";
            }
            else
            {
                Form.mnu_gravar.Enabled = true;
                Form.mnu_gravar.Text = "Confirmar";
            }

            // The toolbar is static, so one left over from an earlier opening is disposed before a
            // new one is built on the header panel.
            if (_toolbar != null)
                _toolbar.Dispose();

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.Modulo = lg.Modulo;
            _toolbar.Cliente = cliente;
            _toolbar.AdicionaToolBar();
            
            _acao = _cadcliente.Acao;
            _cadcliente = cadcliente;
            _cliente = cliente;

            Form.lbl_cadastro.Text = _cadcliente.Descricao;
            _cadcliente.TabControl = Form.tbc_cliente;
            // The client code is added as key field CDCL so the dynamic registration is built for
            // this client's record.
            _cadcliente.KeyFields.Add(new Ldx_CadastroKeys("CDCL", cliente.Codigo));

            // If the dynamic build fails, the registration is disposed and the method returns
            // before the input panel is created and the message check runs.
            if (!_cadcliente.MontaCadastroDinamico())
            {
                _cadcliente.Dispose();
                Ldx_Cursor.Hide();
                Ldx_MBox.Erro("Não existem dados para monstar cadastro!");
                return;
            }

            if (_inp != null)
                _inp.Dispose();

            _inp = new Ldx_InputPanel(Form, Form.inp_cliente, true);

            Ldx_Cursor.Hide();

            Class_Fo_Mensagem.StartMensagemNescessario(Form,lg.Modulo,cliente);
        } 


        /// <summary>
        /// Returns true only when the user confirms and the registration deletes or saves. Deletion
        /// skips field validation, while insert and edit validate before asking for confirmation.
        /// </summary>
        public static bool Gravar()
        {
            if (_acao == Modulo.TPAcao.EXCLUIR)
            {
                if (!Ldx_MBox.Confirma("Deseja realizar a exclusão do cliente?"))
                    return false;

                if (_cadcliente.Excluir())
                {
                    Ldx_MBox.Informa("Registro removido com sucesso!");
                    return true;
                }
                return false;
            }

            if (!_cadcliente.ValidaComposDinamicos())
                return false;

            if (_acao == Modulo.TPAcao.INCLUIR)
            {
                if (!Ldx_MBox.Confirma("Deseja realizar a Inclusão do cliente?"))
                    return false;
            }
            else if (!Ldx_MBox.Confirma("Deseja realizar a Edição do cliente?"))
                return false;


            if (_cadcliente.Gravar())
            {
                if (_acao == Modulo.TPAcao.INCLUIR)
                    Ldx_MBox.Informa("Cliente Cadastrado com sucesso!");
                else
                    Ldx_MBox.Informa("Cliente Alterado com sucesso!");
        
                return true;
            }
            return false;

        }
             
        public static void DestroyCloseForm()
        {
            if (_inp != null)
                _inp.Dispose();
            _inp = null;

            if (_cadcliente != null)
                _cadcliente.Dispose();
            _cadcliente = null;

            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = null;
        }
    }
}
