/*
 * Drives a product search form through static state. IniciaForm stores the order, rebuilds the
 * toolbar and input panel on the form assigned to Form, defaults the search type to description,
 * and fills the group combo on first use. Busca maps the checked radio button to a BuscasProdutos
 * value, asks the order for matching products and keeps the table in _DTRET, which callers read
 * through DataSetRetorno. Form must be set before IniciaForm, and IniciaForm must run before
 * Busca, because both read _pedido and the form's controls.
 */
using System.Landix;

namespace afv
{
    public static class Class_Fo_BuscaProduto
    {
        private static Fo_BuscaProdutos _form;
        private static Ldx_ToolBar _toolbar;
        private static Ldx_InputPanel _inp;
        /// <summary>
        /// Last search result. Each Busca call disposes and replaces it, and DestroyCloseForm
        /// leaves it in place, so it stays readable through DataSetRetorno after that call.
        /// </summary>
        private static Ldx_DbDataTable _DTRET;
        /// <summary>
        /// Group list bound to cbx_grupo. Only PreencheComboGrupo sets it, and IniciaForm calls
        /// that only while this is null, so the list is loaded on the first IniciaForm only.
        /// </summary>
        private static Ldx_DbDataTable _DTGRUPO;
        private static Pedido _pedido;

        #region Propriedades

        public static Fo_BuscaProdutos Form
        {
            set { _form = value; }
            get { return _form; }
        }

        public static Ldx_DbDataTable DataSetRetorno
        {
            get { return _DTRET; }
        }

        #endregion

        public static void IniciaForm(Pedido pedido)
        {
            _pedido = pedido;

            if (_toolbar != null) { _toolbar.Dispose(); }

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.AdicionaToolBar();


            if (_inp != null) { _inp.Dispose(); }

            _inp = new Ldx_InputPanel(Form, Form.inputPanelBusca, true);


            // A choice kept from an earlier opening of the same form survives. Description becomes
            // the default only when none of these four radios is checked.
            if (Form.rdb_codigo.Checked == false && Form.rdb_descricao.Checked == false
                && Form.rdb_itensvendidos.Checked == false && Form.rdb_itenscomprados.Checked == false)
            {
                Form.rdb_descricao.Checked = true;
            }

            if (_DTGRUPO == null)
            {
                // The list comes from the team of the order passed on this first call. Later calls
                // with another order reuse it.
                PreencheComboGrupo();
            }

            Form.txt_busca.Focus();
        }

        private static void PreencheComboGrupo()
        {

            // The combo is detached first so the old table can be disposed before the new one is
            // bound.
            Form.cbx_grupo.DataSource = null;
            if (_DTGRUPO != null)
            {
                _DTGRUPO.Dispose();
            }
            _DTGRUPO = _pedido.Equipe.ListaGruposProdutos();

            Form.cbx_grupo.DisplayMember = "DSGRPR";
            Form.cbx_grupo.ValueMember = "CDGRPR";
            Form.cbx_grupo.DataSource = _DTGRUPO.DataSource;

        }

        public static void DestroyCloseForm()
        {
            if (_toolbar != null)
            {
                _toolbar.Dispose();
            }
            _toolbar = null;

            if (_inp != null)
            {
                _inp.Dispose();
            }
            _inp = null; 
        }


        /// <summary>
        /// Realiza a busca no banco de dados do tipo selecionado
        /// </summary>
        public static bool Busca()
        {
            // CODIGO stays the search type when none of the radios tested below is checked.
            BuscasProdutos busca = BuscasProdutos.CODIGO;

            string nomebusca = "Código";

            if (Form.rdb_itenscomprados.Checked)
            {
                busca = BuscasProdutos.ITENSCOMPRADOS;
                nomebusca = "Promoção";
            }
            else if (Form.rdb_itensvendidos.Checked)
            {
                busca = BuscasProdutos.ITENSVENDIDOS;
                nomebusca = "Itens Vendidos";
            }
            else if (Form.rdb_descricao.Checked)
            {
                busca = BuscasProdutos.DESCRICAO;
                nomebusca = "Descrição";
            }
            else if (Form.rdb_grupo.Checked)
            {
                // A group search needs a chosen group. Returning false here leaves the previous
                // _DTRET untouched.
                if (Form.cbx_grupo.SelectedIndex < 0)
                {
                    Ldx_MBox.Alerta("Selecione um Grupo!");
                    Form.cbx_grupo.Focus();
                    return false;
                }
                busca = BuscasProdutos.GRUPO;
                nomebusca = "Grupo";
            }

            if (_DTRET != null) { _DTRET.Dispose(); }

            // For a group search the text filter is blanked. Other searches still pass the group
            // value whenever the combo has a selection, e.g. a description search with group index
            // 2 selected sends both the text and that group's CDGRPR.
            _DTRET = _pedido.SelecionaProdutos(busca, busca == BuscasProdutos.GRUPO ? "" : Form.txt_busca.Text, 
                Form.cbx_grupo.SelectedIndex < 0 ? "" : Form.cbx_grupo.SelectedValue.ToString());
            // An empty result still returns true if the user confirms, so callers must handle an
            // empty DataSetRetorno.
            if (_DTRET.IsEmpty)
            {
                if (!Ldx_MBox.Confirma("Busca <'" + nomebusca + "'> não encontrou resultado.\nDeseja prosseguir?"))
                {
                    return false;
                }
            }

            return true;
        }

    }
}
