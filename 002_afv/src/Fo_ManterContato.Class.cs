/*
 * Contact maintenance for one client. IniciarForm stores the client, builds the user's rights for
 * the contact module, logs the execution, builds the toolbar and lists the client's contacts in a
 * grid. The include, edit, delete and view actions each check rights and selection and build a
 * dynamic contact registration for their action. They then open Fo_Contato modally through
 * Class_Fo_Contato. The include, edit and delete actions reload the grid when the dialog returns
 * OK. State is static, and IniciarForm must run first because the others read _direito, _GRIDCONT
 * and _cliente.
 */
using System.Landix;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace afv
{
    /// <summary>
    /// Classe do Formulario de Manutenção de Contatos
    /// </summary>
    public class Class_Fo_ManterContatos
    {
        #region Variaveis Privadas

        private static Fo_ManterContato _form = null;
        private static Ldx_ToolBar _toolbar = null;
        /// <summary>
        /// Contacts table bound to the grid; ListaContatos disposes and replaces it on each reload.
        /// </summary>
        private static Ldx_DbDataTable _DTCONT = null;
       
        private static Ldx_DataGrid _GRIDCONT = null;

        private static Cliente _cliente;
        /// <summary>
        /// Rights of the current user's profile for the contact module; each action checks one of
        /// its flags.
        /// </summary>
        private static Direitos _direito = null;
        #endregion

        public static Fo_ManterContato Form
        {
            get { return _form; }
            set { _form = value; }
        }

        /// <summary>
        /// Form must already be assigned, since the toolbar and the client label are built on it.
        /// </summary>
        public static void IniciarForm( Cliente cliente )
        {
            //
            //  Seta variaveis
            //
            _cliente = cliente;
            
            //
            //  Seta Modulo Global da Aplicação             
            //
            Modulo mod = new Modulo(Modulo.TPModulos.MANTERCONTATOS);
            _direito = new Direitos(GlobalVars.Usuario.Perfil, mod);
            Log l = new Log( mod, GlobalVars.Usuario );
            l.GravaLog(Modulo.TPAcao.EXECUTAR);
            
            //	Cria Toolbar do Formulario
            if ( _toolbar != null )
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar( Form, Form.pnl_cabecalho );
            //	Seta Modulo Para Envia a toolbar determinar e construir a barra
            _toolbar.Modulo = l.Modulo;
            //	Adicioan ToolBar ao Form
            _toolbar.AdicionaToolBar();



            Form.lbl_cliente.Text = _cliente.RazaoSocial;
            ListaContatos();

            //
            //  Visualiza a Mensagem do modulo
            //
            Class_Fo_Mensagem.StartMensagemNescessario(Form, l.Modulo, null);
        }

        /// <summary>
        /// Disposes the previous table and grid before querying again, so a reload after a dialog
        /// does not leave the old pair undisposed. Columns are added and options set before
        /// LinkDataSet binds the data.
        /// </summary>
        private static void ListaContatos()
        {
            if (_DTCONT != null)
                _DTCONT.Dispose();
            _DTCONT = _cliente.ListaContatos();

            if (_GRIDCONT != null)
                _GRIDCONT.Dispose();
            _GRIDCONT = new Ldx_DataGrid(Form.dtg_contato, _DTCONT);
            // Name from DSCTT with width 70 and phone from NRTCTT with width 30.
            _GRIDCONT.AddCollumn("Nome", "DSCTT", 70);
            _GRIDCONT.AddCollumn("Fone", "NRTCTT", 30);
            _GRIDCONT.FullRowSelect = true;
            _GRIDCONT.InvertSelectColor = true;
            _GRIDCONT.LinkDataSet();
        }


        /// <summary>
        /// Realiza inclusao de um contato
        /// </summary>
        public static void Inclusao()
        {
            // Inclusion needs only the New right and no grid selection; the contact name passed on
            // is empty.
            if (!_direito.New)
            {
                Ldx_MBox.Alerta("Usuário não possui Direito de Inclusão de Contato!");
                return;
            }
            // The static connection is set before each Ldx_CadastroContato is built. The same
            // "1022" and "TMVOCTT" arguments are used in all four actions; only the action
            // differs.
            Ldx_Cadastro.Conexao = GlobalVars.Conexao;
            Ldx_Cadastro ct = new Ldx_CadastroContato("1022",
                "TMVOCTT", Modulo.TPAcao.INCLUIR);
            // An empty registration means no form can be built, so the action stops with an alert
            // before any dialog opens.
            if (ct.IsEmpty)
            {
                Ldx_MBox.Alerta("Cadastro dinâmico de contato não está formado para está rota!");
                return;
            }
            // The contact form is created on first use and then reused by every action.
            if (Class_Fo_Contato.Form == null)  
            {
                Class_Fo_Contato.Form = new Fo_Contato();
            }
            Class_Fo_Contato.IniciaForm(ct, _cliente, "", Modulo.TPAcao.INCLUIR);
            if (Ldx_Dialogs.ShowDialog(Class_Fo_Contato.Form, _form) == DialogResult.OK)
            {
                ListaContatos();
            }
        }

        public static void Edicao()
        {
            // The selection check must come before Sync and FieldByName, which read the contact
            // name from the grid's current row.
            if (!_GRIDCONT.Selected)
            {
                Ldx_MBox.Alerta("Selecione um contato!");
                return;
            }
            _GRIDCONT.Sync();
            string dscnt = _GRIDCONT.FieldByName("DSCTT").AsString;

            Contato c = new Contato(_cliente, dscnt);
            // A contact whose status is INCLUIDO can be edited without the Edit right; any other
            // status requires it.
            if (c.Status != FTSTATUS.INCLUIDO && !_direito.Edit)
            {
                Ldx_MBox.Alerta("Edição de contato não é permitida!");
                return;
            }
            Ldx_Cadastro.Conexao = GlobalVars.Conexao;
            Ldx_Cadastro ct = new Ldx_CadastroContato("1022",
                "TMVOCTT", Modulo.TPAcao.EDITAR);
            if (ct.IsEmpty)
            {
                Ldx_MBox.Alerta("Cadastro dinâmico de contato não está formado para está rota!");
                return;
            }
            if (Class_Fo_Contato.Form == null)  
            {
                Class_Fo_Contato.Form = new Fo_Contato();
            }
            Class_Fo_Contato.IniciaForm(ct, _cliente, dscnt, Modulo.TPAcao.EDITAR);
            if (Ldx_Dialogs.ShowDialog(Class_Fo_Contato.Form, _form) == DialogResult.OK)
            {
                ListaContatos();
            }
        }

        public static void Exclusao()
        {
            if (!_GRIDCONT.Selected)
            {
                Ldx_MBox.Alerta("Selecione um contato!");
                return;
            }
            _GRIDCONT.Sync();
            string dscnt = _GRIDCONT.FieldByName("DSCTT").AsString;

            Contato c = new Contato(_cliente, dscnt);
            // Same rule as editing, using the Del right: INCLUIDO contacts can always be deleted
            // here.
            if (c.Status != FTSTATUS.INCLUIDO && !_direito.Del)
            {
                Ldx_MBox.Alerta("Exclusão de contato não é permitida!");
                return;
            }
            Ldx_Cadastro.Conexao = GlobalVars.Conexao;
            Ldx_Cadastro ct = new Ldx_CadastroContato("1022",
                "TMVOCTT", Modulo.TPAcao.EXCLUIR);
            if (ct.IsEmpty)
            {
                Ldx_MBox.Alerta("Cadastro dinâmico de contato não está formado para está rota!");
                return;
            }
            if (Class_Fo_Contato.Form == null)  
            {
                Class_Fo_Contato.Form = new Fo_Contato();
            }
            Class_Fo_Contato.IniciaForm(ct, _cliente, dscnt, Modulo.TPAcao.EXCLUIR);
            if (Ldx_Dialogs.ShowDialog(Class_Fo_Contato.Form, _form) == DialogResult.OK)
            {
                ListaContatos();
            }
        }

        /// <summary>
        /// Unlike edit and delete, the right is checked before the selection. The dialog result is
        /// ignored, so the grid is not reloaded.
        /// </summary>
        public static void Visualizacao()
        {
            if (!_direito.View)
            {
                Ldx_MBox.Alerta("Visualização de contato não é permitida!");
                return;
            }
            if (!_GRIDCONT.Selected)
            {
                Ldx_MBox.Alerta("Selecione um contato!");
                return;
            }
            _GRIDCONT.Sync();
            Ldx_Cadastro.Conexao = GlobalVars.Conexao;
            Ldx_Cadastro ct = new Ldx_CadastroContato("1022",
                "TMVOCTT", Modulo.TPAcao.VISUALIZAR);
            if (ct.IsEmpty)
            {
                Ldx_MBox.Alerta("Cadastro dinâmico de contato não está formado para está rota!");
                return;
            }

            string dscnt = _GRIDCONT.FieldByName("DSCTT").AsString;

            if (Class_Fo_Contato.Form == null)
            {
                Class_Fo_Contato.Form = new Fo_Contato();
            }
            Class_Fo_Contato.IniciaForm(ct, _cliente, dscnt, Modulo.TPAcao.VISUALIZAR);
            Ldx_Dialogs.ShowDialog(Class_Fo_Contato.Form, _form);
        }

        /// <summary>
        /// Only the toolbar, table and grid are released; _form, _cliente and _direito keep their
        /// values.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = null;

            if (_DTCONT != null)
                _DTCONT.Dispose();
            _DTCONT = null;

            if (_GRIDCONT != null)
                _GRIDCONT.Dispose();
            _GRIDCONT = null;
        }
    }
}
