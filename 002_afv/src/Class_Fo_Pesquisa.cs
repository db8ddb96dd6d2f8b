/*
 * Drives the survey screen for one client: a first combo lists the surveys the team has for that
 * client, and a second lists the item groups of the chosen survey. IniciaForm stores the client
 * and team in static fields, logs the module execution, builds the toolbar and fills both combos.
 * Every later action reads those fields and the two combo selections. The actions start, delete or
 * justify a survey, or open the summary, chart and item dialogs, and each dialog reuses a form
 * instance created on first use. DestroyCloseForm releases the toolbar and the tables.
 */
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    public static class Class_Fo_Pesquisa
    {
        #region Atributos de Classe
        private static Fo_Pesquisa _form;
        private static Ldx_ToolBar _toolbar;
        private static Log _log;
        private static Cliente _cliente;
        private static Equipe _equipe;
        private static Ldx_DbDataTable _DTPESQ;
        private static Ldx_DbDataTable _DTGRUP;

        #endregion

        #region Propriedades

        public static Fo_Pesquisa Form
        {
            get { return _form; }
            set { _form = value; }
        }

        #endregion

        #region: Métodos Públicos :

        /// <summary>
        /// Order matters here. _cliente and _equipe must be set before PreencheComboPesquisas
        /// queries surveys. The combo is filled while _lockchange is raised, so groups load only
        /// once, in the explicit ChangeComboPesquisa call at the end.
        /// </summary>
        public static void IniciaForm(Cliente cliente, Equipe equipe)
        {
            _cliente = cliente;
            _equipe = equipe;
            Modulo modulo = new Modulo(Modulo.TPModulos.PESQUISA);
            _log = new Log(modulo, GlobalVars.Usuario);
            _log.GravaLog(Modulo.TPAcao.EXECUTAR);
            if (_toolbar != null)
                _toolbar.Dispose();

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.Modulo = modulo;
            _toolbar.AdicionaToolBar();
            _lockchange = true;
            Form.lbl_cliente.Text = _cliente.RazaoSocial;
            Form.lbl_codigo.Text = _cliente.Codigo;
            PreencheComboPesquisas();
            _lockchange = false;
            ChangeComboPesquisa();
        }

        /// <summary>
        /// While this flag is true, ChangeComboPesquisa ignores calls, so selection changes raised
        /// during binding do not query groups. It starts true so that nothing loads before
        /// IniciaForm runs.
        /// </summary>
        private static bool _lockchange = true;

        private static void PreencheComboPesquisas()
        {
            // Unbinds before disposing the previous table so the combo never points at a disposed
            // source; the group combo follows the same pattern.
            Form.cbx_pesquisa.DataSource = null;
            if (_DTPESQ != null)
                _DTPESQ.Dispose();

            _DTPESQ = _equipe.SelecionaPesquisa(_cliente);
            Form.cbx_pesquisa.DisplayMember = "DSPESQ";
            Form.cbx_pesquisa.ValueMember = "CDPESQ";
            Form.cbx_pesquisa.DataSource = _DTPESQ.DataSource;
        }

        public static void ChangeComboPesquisa()
        {
            if (_lockchange)
                return;
            // With no survey selected (index -1), the group combo keeps its previous contents.
            if (Form.cbx_pesquisa.SelectedIndex < 0)
                return;

            PreencheComboGrupos(Form.cbx_pesquisa.SelectedValue.ToString());
        }

        internal static void IniciaPesquisa()
        {
            if (Form.cbx_pesquisa.SelectedIndex < 0)
            {
                Ldx_MBox.Alerta("Selecione uma pesquisa!");
                return;
            }

            if (Form.cbx_item.SelectedIndex < 0)
            {
                Ldx_MBox.Alerta("Selecione um Item!");
                return;
            }

            Pesquisa pesquisa = new Pesquisa(Form.cbx_pesquisa.SelectedValue.ToString(), _equipe);
            // Compares the survey's client limit with how many clients were already surveyed. With
            // a maximum of 5 and 5 already counted, the survey is refused.
            if (pesquisa.MaximoCliente <= pesquisa.NumeroClientePesquisados(_cliente))
            {
                Ldx_MBox.Alerta("Quantidade máxima de " + pesquisa.MaximoCliente.ToString() + " cliente já esta completa!");
                return;
            }

            // Any recorded reason for not surveying this client is deleted before the survey
            // starts.
            PesquisaNVenda justifica = new PesquisaNVenda(_cliente, pesquisa);
            justifica.Excluir();

            PesquisaItem item = new PesquisaItem(_cliente, pesquisa, new PesquisaGrupo(Form.cbx_item.SelectedValue.ToString()));
            // The item form is created once, kept in Class_Fo_PesquisaItem.Form, and reinitialised
            // for each item.
            if (Class_Fo_PesquisaItem.Form == null)
                Class_Fo_PesquisaItem.Form = new Fo_PesquisaItem();

            Class_Fo_PesquisaItem.IniciaForm(item);
            Ldx_Dialogs.ShowDialog(Class_Fo_PesquisaItem.Form, Form);
        }

        private static void PreencheComboGrupos(string codigo)
        {
            Form.cbx_item.DataSource = null;
            if (_DTGRUP != null)
                _DTGRUP.Dispose();

            _DTGRUP = Pesquisa.SelecionaGrupos(codigo);
            Form.cbx_item.DisplayMember = "DSGRPE";
            Form.cbx_item.ValueMember = "CDGRPE";
            Form.cbx_item.DataSource = _DTGRUP.DataSource;
        }

        /// <summary>
        /// Form itself is kept, so the next IniciaForm reuses it and rebuilds the toolbar and the
        /// tables.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = null;

            if (_DTPESQ != null)
                _DTPESQ.Dispose();
            _DTPESQ = null;
            
            if (_DTGRUP != null)
                _DTGRUP.Dispose();
            _DTGRUP = null;
        }

        internal static void ExcluirPesquisa()
        {
            if (Form.cbx_pesquisa.SelectedIndex < 0)
            {
                Ldx_MBox.Alerta("Selecione uma pesquisa!");
                return;
            }

            if (Form.cbx_item.SelectedIndex < 0)
            {
                Ldx_MBox.Alerta("Selecione um Item!");
                return;
            }

            // The item combines the client with the selected survey and group. The user must
            // confirm removing the whole survey, and a message appears only when ExcluirPesquisa
            // reports success.
            PesquisaItem item = new PesquisaItem(_cliente, new Pesquisa(Form.cbx_pesquisa.SelectedValue.ToString(), _equipe),
                new PesquisaGrupo(Form.cbx_item.SelectedValue.ToString()));

            if (!Ldx_MBox.Confirma("Deseja remover toda pesquisa " + item.Pesquisa.Descricao + "?"))
                return;

            if (item.ExcluirPesquisa())
                Ldx_MBox.Informa("Pesquisa removida com sucesso!");
            
        }

        internal static void ExcluirGrupoPesquisa()
        {
            if (Form.cbx_pesquisa.SelectedIndex < 0)
            {
                Ldx_MBox.Alerta("Selecione uma pesquisa!");
                return;
            }

            if (Form.cbx_item.SelectedIndex < 0)
            {
                Ldx_MBox.Alerta("Selecione um Item!");
                return;
            }

            // Same validation and item construction as the whole-survey removal, but only the
            // selected group is offered for removal.
            PesquisaItem item = new PesquisaItem(_cliente, new Pesquisa(Form.cbx_pesquisa.SelectedValue.ToString(), _equipe),
                new PesquisaGrupo(Form.cbx_item.SelectedValue.ToString()));

            if (!Ldx_MBox.Confirma("Deseja remover Item " + item.Grupo.Descricao + " da pesquisa " + item.Pesquisa.Descricao + "?"))
                return;

            if (item.ExcluirGrupoPesquisa())
                Ldx_MBox.Informa("Item da pesquisa removida com sucesso!");
        }

        internal static void MotivoNaoPesquisa()
        {
            if (Form.cbx_pesquisa.SelectedIndex < 0)
            {
                Ldx_MBox.Alerta("Selecione uma pesquisa!");
                return;
            }

            if (Form.cbx_item.SelectedIndex < 0)
            {
                Ldx_MBox.Alerta("Selecione um Item!");
                return;
            }

            PesquisaItem item = new PesquisaItem(_cliente, new Pesquisa(Form.cbx_pesquisa.SelectedValue.ToString(), _equipe),
                new PesquisaGrupo(Form.cbx_item.SelectedValue.ToString()));
            // A reason for not surveying can be recorded only when no survey exists yet for this
            // client and survey.
            if (item.ExistePesquisa())
            {
                Ldx_MBox.Alerta("Pesquisa " + item.Pesquisa.Descricao + " já está cadastrada para o cliente "
                    + item.Cliente.RazaoSocial + "!");
                return;
            }

            PesquisaNVenda njust = new PesquisaNVenda(_cliente, new Pesquisa(Form.cbx_pesquisa.SelectedValue.ToString(), _equipe));
            if (Class_Fo_Justificativas.Form == null)
                Class_Fo_Justificativas.Form = new Fo_Justificativa();

            // The justification dialog opens with the current reason and the NAOPESQUISA type. Any
            // result other than OK leaves without saving.
            Class_Fo_Justificativas.IniciaForm(njust.Justificativa,TPJUSTIFICATIVA.NAOPESQUISA);
            if (Class_Fo_Justificativas.Form.ShowDialog() != DialogResult.OK)
                return;

            // The chosen justification is copied back from the dialog before Gravar persists it.
            njust.Justificativa = Class_Fo_Justificativas.Justificativa;
            if (njust.Gravar())
                Ldx_MBox.Alerta("Registro inserido com sucesso!");
        }

        internal static void ResumoPesquisa()
        {
            if (Class_Fo_ResumoPesquisa.Form == null)
                Class_Fo_ResumoPesquisa.Form = new Fo_ResumoPesquisa();

            Class_Fo_ResumoPesquisa.IniciaForm(_cliente);
            Ldx_Dialogs.ShowDialog(Class_Fo_ResumoPesquisa.Form, Form);
        }

        internal static bool VerificaFechamento()
        {
            // Empty survey and group objects limit the checks to the client alone.
            PesquisaItem item = new PesquisaItem(_cliente, new Pesquisa(),new PesquisaGrupo());
            if (item.ExisteItemSemPerquisar())
            {
                // The survey question is asked only when unanswered items exist and the user
                // agreed to leave anyway. With no unanswered items, the method returns true
                // without checking surveys.
                if(!Ldx_MBox.Confirma("Há item(ns) sem pesquisar!\nDeseja sair?"))
                    return false;

                if (item.ExistePesquisaSemPerquisar() && !Ldx_MBox.Confirma("Há pesquisa(s) sem pesquisar!\nDeseja sair?"))
                    return false;
            }
            return true;
        }

        internal static void GeraGraficoPesquisa()
        {
            if (Class_Fo_PesquisaGraf.Form == null)
                Class_Fo_PesquisaGraf.Form = new Fo_PesquisaGraf();

            // Follows the same create-once-and-reinitialise pattern as the summary dialog, shown
            // modally over the survey form.
            Class_Fo_PesquisaGraf.IniciaForm(_cliente);
            Ldx_Dialogs.ShowDialog(Class_Fo_PesquisaGraf.Form, Form);
        }
        #endregion
    }
}
