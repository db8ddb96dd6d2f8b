/*
 * Drives a contact maintenance form for a single client through static state. IniciaForm stores
 * the client, contact, action and dynamic cadastro, and sets the save menu item. It also logs the
 * opening, rebuilds the toolbar and input panel, and builds the dynamic form keyed by client code
 * and contact. Gravar later uses the stored action and cadastro to delete or save, and
 * DestroyCloseForm disposes the cadastro, input panel and toolbar. Form must be assigned and
 * IniciaForm run before Gravar, and because every field is static only one contact form is served
 * at a time.
 */
using System.Windows.Forms;
using System.Landix;
using ralraro;
using lmmcwin;

namespace afv
{
    public class Class_Fo_Contato
    {
        // Vars globais
        private static Fo_Contato _form;
        private static Ldx_Cadastro _cad;
        private static Ldx_InputPanel _inp; 
        private static Ldx_ToolBar _toolbar;
        private static Cliente _cliente;
        private static string _contato;
        private static Modulo.TPAcao _acao;

        public static Fo_Contato Form
        {
            get { return _form; }
            set { _form = value; }
        }

        #region IniciaForm
        public static void IniciaForm(Ldx_Cadastro cad, Cliente cliente, string contato, Modulo.TPAcao acao)
        {
             Ldx_Cursor.Show();
            // Settar globais
            _cliente = cliente;
            _contato = contato;
            _acao = acao;
            _cad = cad;
            
            Form.mnu_gravar.Enabled = true;
            // The menu label follows the cadastro's own _acao field, not the acao argument.
            // VISUALIZAR disables the save item and blanks its text, EXCLUIR turns it into a
            // delete command, and any other action shows it as a save command.
            if (cad._acao == Modulo.TPAcao.VISUALIZAR)
            {
                Form.mnu_gravar.Enabled = false;
                Form.mnu_gravar.Text = "";
            }
            else if (cad._acao == Modulo.TPAcao.EXCLUIR)
            {
                Form.mnu_gravar.Enabled = true;
                Form.mnu_gravar.Text = "Excluir";
            }
            else
            {
                Form.mnu_gravar.Enabled = true;
                Form.mnu_gravar.Text = "Gravar"; 
            }
            // Grava Log de Inicialização
            Log _log = new Log(new Modulo(Modulo.TPModulos.MANTERCONTATOS), GlobalVars.Usuario);
            // The log entry records the action together with the client code and contact name, so
            // each opening of the form can be traced.
            _log.GravaLogComplementar(_acao, " CLIENTE:[" + _cliente.Codigo + "] CONTATO:[ " + _contato + "]");

            // ToolBar
            if (_toolbar != null)
            {
                // The static toolbar outlives each form, so one left from an earlier opening is
                // disposed before a new one is attached to the header panel.
                _toolbar.Dispose();
            }
            _toolbar = new Ldx_ToolBar(Form,Form.pnl_cabecalho);
            _toolbar.Modulo = _log.Modulo;
            _toolbar.Cliente = _cliente;
            _toolbar.AdicionaToolBar();

            // Arvore de cadastro
            Form.lbl_cadastro.Text = _cad.Descricao;
            _cad.TabControl = Form.tbc_contato;
            // The CDCL and DSCTT key fields select which record the dynamic cadastro loads or
            // writes, here the client code plus the contact name.
            _cad.KeyFields.Add(new Ldx_CadastroKeys("CDCL", _cliente.Codigo));
            _cad.KeyFields.Add(new Ldx_CadastroKeys("DSCTT", _contato));
            if (_cad.MontaCadastroDinamico())
            {
                if (_inp != null)
                {
                    _inp.Dispose();
                }
                // The input panel is rebuilt only when the dynamic form could be assembled. The
                // failure path instead disposes the cadastro, shows an error and returns.
                _inp = new Ldx_InputPanel(Form, Form.inp_cliente, true);
                Ldx_Cursor.Hide();
                Class_Fo_Mensagem.StartMensagemNescessario(_form, _log.Modulo, _cliente);
            }
            else
            {
                _cad.Dispose();
                Ldx_MBox.Erro("Não existem dados para monstar cadastro!");
                return;
            }
        }
        #endregion

        #region Manter Contato
        /// <summary>
        /// Branches on the stored action. EXCLUIR confirms and then calls _cad.Excluir, and INCLUIR
        /// confirms and then calls _cad.Gravar. Every other action asks the edit question and calls
        /// _cad.Gravar, but shows a success message only for EDITAR. The method returns true only
        /// when the user confirms and the cadastro call succeeds, so a declined prompt or a failed
        /// operation returns false.
        /// </summary>
        public static bool Gravar()
        {
            if (_acao == Modulo.TPAcao.EXCLUIR)
            {
                if (Ldx_MBox.Confirma("Deseja realizar a exclusão do contato?"))
                {
                    if (_cad.Excluir())
                    {
                        Ldx_MBox.Informa("Contato Excluido com sucesso!");
                        return true;
                    }
                }
            }
            else if (_acao == Modulo.TPAcao.INCLUIR)
            {
                if (Ldx_MBox.Confirma("Deseja realizar a inclusão do contato?"))
                {
                    if (_cad.Gravar())
                    {
                        Ldx_MBox.Informa("Contato Inserido com sucesso!");
                        return true;
                    }
                }
            }
            else
            {
                if (Ldx_MBox.Confirma("Deseja realizar a edição do contato?"))
                {
                    if (_cad.Gravar())
                    {
                        if (_acao == Modulo.TPAcao.EDITAR)
                        {
                            Ldx_MBox.Informa("Contato Alterado com sucesso!");
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region DestroyCloseForm
        /// <summary>
        /// Each object is disposed only when present and then set to null, so a second call finds
        /// nulls and does nothing. The client and contact fields are left as they are.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_inp != null)
            {
                _inp.Dispose();
            }
            _inp = null;

            if (_cad != null)
            {
                _cad.Dispose();
            }
            _cad = null;

            if (_toolbar != null)
            {
                _toolbar.Dispose();
            }
            _toolbar = null;
        }
        #endregion
    }

}
