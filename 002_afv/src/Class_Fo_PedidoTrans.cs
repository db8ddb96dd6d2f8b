/*
 * Lists orders in a date range, filtered by transmitted status, and shows the items of the
 * selected order in a second grid. IniciaForm logs execution of the transmitted-orders module,
 * rebuilds the toolbar, sets both dates to now and the status radios from trans, then calls
 * BuscaPedidos. BuscaPedidos reloads the order table and grid, fills the total and count labels,
 * and calls BuscaItensPedidos to reload the item table and grid for the selected order. The
 * _lockchange flag keeps BuscaItensPedidos idle while the order grid is being rebuilt, and
 * DestroyCloseForm disposes the toolbar and every table and grid.
 */
using System;
using System.Landix;

namespace afv
{
    public static class Class_Fo_PedidoTrans
    {
        /// <summary>
        /// Starts true, so BuscaItensPedidos does nothing until the first BuscaPedidos has built
        /// _GRIDPED. It is raised again at the start of each rebuild.
        /// </summary>
        private static bool _lockchange = true;
        private static Fo_PedidoTrans _form;
        private static Ldx_ToolBar _toolbar;
        private static Equipe _equipe;

        private static Ldx_DbDataTable _DTPED;
        private static Ldx_DbDataTable _DTITE;

        private static Ldx_DataGrid _GRIDPED;
        private static Ldx_DataGrid _GRIDITE;


        public static Fo_PedidoTrans Form
        {
            set { _form = value; }
            get { return _form; }
        }

        public static void IniciaForm(Equipe equipe, bool trans)
        {
            _equipe = equipe;

            Modulo mod = new Modulo(Modulo.TPModulos.PEDIDOSTRANSMITIDOS);
            Log log = new Log(mod, GlobalVars.Usuario);
            log.GravaLog(Modulo.TPAcao.EXECUTAR);


            if (_toolbar != null) { _toolbar.Dispose(); }

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.AdicionaToolBar();

            Form.dtp_inicial.Value = DateTime.Now;
            Form.dtp_final.Value = DateTime.Now;
            Form.rdb_trans.Checked = trans;
            // The two radios are set as opposites, so exactly one status filter is active for the
            // first search.
            Form.rdb_ntrans.Checked = !trans;

            BuscaPedidos();
        }


        public static void BuscaPedidos()
        {
            object x;
            decimal valor;

            DateTime inicial = Form.dtp_inicial.Value;
            // Only the date parts are compared, so the same day with a later start time passes.
            // The full DateTime values are still passed to ListaPedidos.
            if (inicial.Date > Form.dtp_final.Value.Date)
            {
                Ldx_MBox.Alerta("Data inicial não pode ser maior que final!");
                return;
            }

            // While this is set, any call to BuscaItensPedidos during the rebuild returns at once
            // instead of reading the grid that is being replaced.
            _lockchange = true;

            if (_DTPED != null) { _DTPED.Dispose(); }

            _DTPED = _equipe.ListaPedidos(Form.dtp_inicial.Value, Form.dtp_final.Value, Form.rdb_trans.Checked);


            if (_GRIDPED != null) { _GRIDPED.Dispose(); }

            // Each reload builds a new grid wrapper over the same control, after the old wrapper
            // is disposed.
            _GRIDPED = new Ldx_DataGrid(Form.dtg_pedido, _DTPED);
            _GRIDPED.AddCollumn("Trans", "STATUS", 17);
            _GRIDPED.AddCollumn("Código", "CODIGO", 22, System.Windows.Forms.HorizontalAlignment.Right);
            _GRIDPED.AddCollumn("Cliente", "RAZAO", 75);
            _GRIDPED.AddCollumn("Pagamento", "PAGAMENTO", 75);
            _GRIDPED.AddCollumn("Data", "DATA", 45, "01/01/1970", "dd/MM/yyyy HH:mm:ss", System.Windows.Forms.HorizontalAlignment.Center);
            _GRIDPED.AddCollumn("Valor", "VALOR", 35, "0,00", "c2", System.Windows.Forms.HorizontalAlignment.Right);

            _GRIDPED.InvertSelectColor = true;
            _GRIDPED.FullRowSelect = true;

            _GRIDPED.LinkDataSet();

            // Cleared just before the items load, so the item grid follows whatever row the new
            // order grid has selected.
            _lockchange = false;
            BuscaItensPedidos();

            // The null and empty-string checks cover a sum with no value to convert, which leaves
            // valor at zero.
            x = _DTPED.Compute("SUM(VALOR)", "");
            // The decimal constructor with scale 4 and all zero parts gives zero, written 0.0000.
            valor = new decimal(0, 0, 0, false, 4);
            if (x != null)
            {
                if (x.ToString().Length > 0)
                {
                    valor = Convert.ToDecimal(x);
                }
            }
            // The label shows the total as currency with two decimals, and the next label shows
            // the order row count.
            Form.lbl_valor.Text = new Ldx_Object(valor).DecimalFormatCurrency(2).AsString;
            Form.lbl_nroitens.Text = _DTPED.RecordCount.ToString();

        }

        public static void BuscaItensPedidos()
        {
            if (_lockchange)
            { return; }

            // This code is passed to ListaItensPedido when no order row is selected.
            string codigo = "0";
            if (_GRIDPED.Selected)
            {
                _GRIDPED.Sync();
                codigo = _GRIDPED.FieldByName("CODIGO").AsString;
            }



            // The item table and grid are replaced on every call, even when the same order is
            // selected again.
            if (_DTITE != null) { _DTITE.Dispose(); }

            _DTITE = _equipe.ListaItensPedido(codigo);

            if (_GRIDITE != null) { _GRIDITE.Dispose(); }

            _GRIDITE = new Ldx_DataGrid(Form.dtg_item, _DTITE);
            _GRIDITE.AddCollumn("Código", "PRODUTO", 25, System.Windows.Forms.HorizontalAlignment.Right);
            _GRIDITE.AddCollumn("Produto", "DESCRICAO", 75);
            _GRIDITE.AddCollumn("Qtde", "QUANTIDADE", 25, System.Windows.Forms.HorizontalAlignment.Right);
            _GRIDITE.AddCollumn("Valor", "VENDA", 35, "0,00", "c2", System.Windows.Forms.HorizontalAlignment.Right);
            _GRIDITE.AddCollumn("Total", "SUBTOTAL", 35, "0,00", "c2", System.Windows.Forms.HorizontalAlignment.Right);

            _GRIDITE.InvertSelectColor = true;
            _GRIDITE.FullRowSelect = true;

            _GRIDITE.LinkDataSet();

        }

        /// <summary>
        /// Each field is set to null after disposing, so a later IniciaForm and BuscaPedidos find
        /// nothing left to dispose twice.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_toolbar != null)
            {
                _toolbar.Dispose();
            }
            _toolbar = null;
            if (_DTPED != null)
            {
                _DTPED.Dispose();
            }
            _DTPED = null;
            if (_GRIDPED != null)
            {
                _GRIDPED.Dispose();
            }
            _GRIDPED = null;
            if (_DTITE != null)
            {
                _DTITE.Dispose();
            }
            _DTITE = null;
            if (_GRIDITE != null)
            {
                _GRIDITE.Dispose();
            }
            _GRIDITE = null;
        }
    }
}
