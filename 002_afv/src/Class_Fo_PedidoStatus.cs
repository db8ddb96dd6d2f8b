/*
 * Shows a list of order headers and, under it, the items of the selected order, with a total and a
 * count label. IniciaForm builds the toolbar and loads today's headers. BuscarPedidos reloads the
 * headers from the search fields. Every header reload goes through the same sequence: dispose the
 * old table and grid, bind new ones, update the total and count, then load the items. All state is
 * held in static fields, so one form instance is served at a time, and Form must be assigned
 * before any method runs.
 */
using System;
using System.Data;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    public class Class_Fo_PedidoStatus
    {
        // Campos Privados
        private static Fo_PedidoStatus _form;
        /// <summary>
        /// Team object that supplies the header and item queries and the grid layouts. It is kept
        /// for later searches and for ExibirRetorno.
        /// </summary>
        public static Equipe _equipe;
        private static Ldx_DbDataTable _DTCAB;
        public static Ldx_DbDataTable DTCAB;
        private static Ldx_DbDataTable _DTITE;
        private static Ldx_DataGrid _GRIDCAB;
        private static Ldx_DataGrid _GRIDITE;
        /// <summary>
        /// While true, CarregaGridItens returns at once, so items are not loaded against a header
        /// table that is still being rebuilt.
        /// </summary>
        private static bool _lockchange2;
        private static Ldx_ToolBar _toolbar;
        /// <summary>
        /// When true, ExibirRetorno goes back to the return screen, positioned on the current
        /// order, and closes this form instead of opening that screen.
        /// </summary>
        private static bool _fechar;

        // Propiedades
        public static Fo_PedidoStatus Form
        {
            get { return _form; }
            set { _form = value; }
        }
        //Metodos		
        public static void IniciaForm(Equipe equipe, bool fechar)
        {
            _equipe = equipe; _fechar = fechar;
            // Only the Dispose call is guarded by the if, so a new toolbar is always created and
            // its search click is wired to ClickSearch.
            if (_toolbar != null) _toolbar.Dispose(); _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.SearchVisible = true;
            _toolbar.AdicionaToolBar();
            _toolbar.OnClickSearh += ClickSearch;
            // The search panel starts hidden and the header grid starts at its taller height of
            // 120. ClickSearch toggles these two values together.
            Form.pnl_busca.Visible = false; Form.dtg_cab.Height = 120;
            Form.dtp_inicial.Value = DateTime.Now;
            Form.dtp_final.Value = DateTime.Now;
            Form.chk_filtrodata.Checked = true;
            Form.lbl_nronotas.Text = "0";
            Form.lbl_livredescricao.Visible = false;
            Form.lbl_livreinformacao.Visible = false;
            CarregaGridCabecalho();
        }
        /// <summary>
        /// Works like the first overload, then moves the header grid to the order whose CDMW
        /// matches codmw. A null codmw is searched as an empty value.
        /// </summary>
        public static void IniciaForm(Equipe equipe, bool fechar, string codmw)
        {
            _equipe = equipe; _fechar = fechar;
            if (_toolbar != null) _toolbar.Dispose(); _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.SearchVisible = true;
            _toolbar.AdicionaToolBar();
            _toolbar.OnClickSearh += ClickSearch;
            Form.pnl_busca.Visible = false; Form.dtg_cab.Height = 120;
            Form.dtp_inicial.Value = DateTime.Now;
            Form.dtp_final.Value = DateTime.Now;
            Form.chk_filtrodata.Checked = true;
            Form.lbl_nronotas.Text = "0";
            CarregaGridCabecalho();
            Form.lbl_livredescricao.Visible = false;
            Form.lbl_livreinformacao.Visible = false;

            // Single quotes are doubled so the value stays inside the quoted filter expression.
            _GRIDCAB.Search(" CDMW = '" + (codmw ?? "").Replace("'", "''") + "'");
        }
        private static void CarregaGridCabecalho()
        {
            Form.lbl_nronotas.Text = "0";
            _lockchange2 = true;
            // The default load uses the RAZAO search type, an empty parameter, no date filter, and
            // today's date for both limits.
            if (_DTCAB != null) _DTCAB.Dispose(); _DTCAB = _equipe.ListaCabPedStatus(Equipe.TPBUSCA.RAZAO, "", false, DateTime.Now.Date, DateTime.Now.Date);
            if (_GRIDCAB != null) _GRIDCAB.Dispose(); _GRIDCAB = new Ldx_DataGrid(Form.dtg_cab, _DTCAB);
            _equipe.MontarGridCabStsPed(_GRIDCAB);
            AtualizaValorTotal();
            Form.lbl_nronotas.Text = _DTCAB.RecordCount.ToString();
            _lockchange2 = false;
            // Runs after the lock is released so that it actually loads the items of the selected
            // header.
            CarregaGridItens();
        }
        public static void BuscarPedidos(Equipe.TPBUSCA busca)
        {
            Form.lbl_nronotas.Text = "0";
            _lockchange2 = true;
            // The search text is trimmed and passed through DelSql before it reaches the header
            // query.
            string _parametro = new Ldx_Object(Form.Txt_Busca.Text.Trim()).DelSql().AsString;
            // Only the date part of each picker is used, so the chosen range covers whole days.
            DateTime data_ini = Form.dtp_inicial.Value.Date;
            DateTime data_fin = Form.dtp_final.Value.Date;
            bool filtrodata = Form.chk_filtrodata.Checked;
            if (_DTCAB != null) _DTCAB.Dispose(); _DTCAB = _equipe.ListaCabPedStatus(busca, _parametro, filtrodata, data_ini, data_fin);
            if (_GRIDCAB != null) _GRIDCAB.Dispose(); _GRIDCAB = new Ldx_DataGrid(Form.dtg_cab, _DTCAB);
            _equipe.MontarGridCabStsPed(_GRIDCAB);
            AtualizaValorTotal();
            Form.lbl_nronotas.Text = _DTCAB.RecordCount.ToString();
            _lockchange2 = false;
            CarregaGridItens();
            // For an empty result, the item table and grid are disposed, the count is reset to 0,
            // and focus returns to the search box with its text selected so it can be typed over.
            if (_DTCAB.IsEmpty)
            {
                if (_DTITE != null) _DTITE.Dispose();
                if (_GRIDITE != null) _GRIDITE.Dispose();
                Form.lbl_nronotas.Text = "0";
                Ldx_MBox.Informa("Não foram encontrados Pedidos!");
                Form.Txt_Busca.Focus();
                Form.Txt_Busca.SelectAll();
            }
        }
        /// <summary>
        /// Loads the items of the header row selected in the grid. It does nothing while the lock
        /// is set, when no row is selected, or when the header table is empty. The order code is
        /// read from the CDPED field.
        /// </summary>
        public static void CarregaGridItens()
        {
            if (_lockchange2)
            {
                return;
            }
            if (!_GRIDCAB.Selected)
            {
                return;
            }
            if (_DTCAB.IsEmpty)
            {
                return;
            }
            // The grid is synchronized before the field is read, as in ExibirRetorno and
            // PosicionaPedido.
            _GRIDCAB.Sync();
            string _codigo = _DTCAB.FieldByName("CDPED").AsString;
            if (_DTITE != null) _DTITE.Dispose(); _DTITE = _equipe.ListaItensPedStatus(_codigo);
            if (_GRIDITE != null) _GRIDITE.Dispose(); _GRIDITE = new Ldx_DataGrid(Form.dtg_ite, _DTITE);
            _equipe.MontarGridIteStsPed(_GRIDITE);
            // The first item is selected only when the order has items.
            if (_DTITE.RecordCount > 0) _GRIDITE.Select(0);
        }
        /// <summary>
        /// Releases both tables and both grids and resets the count label. The fields keep their
        /// references afterwards.
        /// </summary>
        public static void DestroyComponentes()
        {
            if (_DTCAB != null) _DTCAB.Dispose();
            if (_GRIDCAB != null) _GRIDCAB.Dispose();
            if (_DTITE != null) _DTITE.Dispose();
            if (_GRIDITE != null) _GRIDITE.Dispose();
            Form.lbl_nronotas.Text = "0";
        }
        private static void ClickSearch(object sender, EventArgs e)
        {
            // Toggles the search panel. While the panel is shown, the header grid shrinks from 120
            // to 90 to leave room for it.
            if (Form.pnl_busca.Visible && Form.pnl_busca.Visible)
            {
                Form.pnl_busca.Visible = false;
                Form.dtg_cab.Height = 120;
            }
            else
            {
                Form.pnl_busca.Visible = true;
                Form.dtg_cab.Height = 90;
            }
        }
        public static void ExibirRetorno()
        {
            if (_fechar)
            {
                _fechar = false;
                _GRIDCAB.Sync();
                string _pedido = _DTCAB.FieldByName("CDMW").AsString;
                // The current row's CDMW positions the return screen before this form closes.
                Class_Fo_Retorno.PosicionaPedido(_pedido);
                _form.Close();
            }
            else
            {
                // The return screen opens only when at least one of the three return checks finds
                // data. Otherwise the cursor is hidden and an alert is shown.
                if (!Retorno.ExistemStatusRetorno() && !Retorno.ExistemItensRetornoFix() && !Retorno.ExistemCabRetornoFix())
                {
                    Ldx_Cursor.Hide();
                    Ldx_MBox.Alerta("Não existem dados para visualizar o retorno!");
                }
                else
                {
                    // The flag is true only while ExibirSucesso runs, so that call receives true
                    // and the flag is false again afterwards.
                    _fechar = true;
                    _GRIDCAB.Sync();
                    string _pedido = _DTCAB.FieldByName("CDMW").AsString;
                    Retorno.ExibirSucesso(_form, _equipe, _fechar, _pedido);
                    _fechar = false;
                }
            }
        }
        public static void PosicionaPedido(string codmw)
        {
            // Does nothing before the first header grid exists.
            if (_GRIDCAB != null)
            {
                _GRIDCAB.Sync();
                _GRIDCAB.Search(" CDMW = '" + (codmw ?? "").Replace("'", "''") + "'");
            }
        }
        /// <summary>
        /// Shows the total panel only when the header table has a VLPED column, and fills it with
        /// the sum of that column formatted with two decimals.
        /// </summary>
        public static void AtualizaValorTotal()
        {
            if (_DTCAB.DataSource.Columns.Contains("VLPED"))
            {
                Form.pnl_total.Visible = true;
                object ret = _DTCAB.Compute("SUM(VLPED)", "");
                // A result whose text form is empty is replaced by 0, so the conversion to decimal
                // always gets a number.
                ret = (ret.ToString() == "" ? (object)0 : ret);
                decimal _valor = Convert.ToDecimal((ret));

                Form.lbl_total.Visible = true;
                Form.lbl_total.Text = new Ldx_Object(Convert.ToDecimal(_valor)).DecimalFormatCurrency(2).AsString;
            }
            else
            {
                Form.pnl_total.Visible = false;
            }
        }
        /// <summary>
        /// Makes the two free labels visible (IniciaForm hides them) and sets their texts.
        /// </summary>
        public static void AtualizaCamposLivres(string descricao, string informacao)
        {
            Form.lbl_livredescricao.Visible = true;
            Form.lbl_livreinformacao.Visible = true;

            Form.lbl_livredescricao.Text = descricao;
            Form.lbl_livreinformacao.Text = informacao;
        }
    }
}
