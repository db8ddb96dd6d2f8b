/*
 * Fills a client lookup form through static state. IniciaForm logs the view, stores the client and
 * rebuilds the toolbar on the form's header panel. It then fills three areas in turn: summary
 * labels, the open-titles grid, and previous orders (a header grid whose selected row drives an
 * items grid). Finally it picks the tab given by the mode. Each list method disposes the table and
 * grid held in its static fields before creating new ones, so repeated calls replace them;
 * DestroyCloseForm disposes all of them.
 */
using System;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    public class Class_Fo_ConsultaCliente
    {
        /// <summary>
        /// Must be assigned before IniciaForm, since every method here reads controls from it.
        /// </summary>
        public static Fo_ConsultaCliente Form
        {
            get { return _form; }
            set { _form = value; }
        }

        /// <summary>
        /// API
        /// </summary>
        private static Ldx_ToolBar _toolbar;
        private static Log _log;
        private static Fo_ConsultaCliente _form;

        /// <summary>
        /// VAR
        /// </summary>
        private static Cliente _cliente;

        /// <summary>
        /// DS
        /// </summary>
        private static Ldx_DbDataTable _DTTIT;
        private static Ldx_DbDataTable _DTCAB;
        private static Ldx_DbDataTable _DTITE;

        /// <summary>
        /// VIS
        /// </summary>
        private static Ldx_DataGrid _GRIDTIT;
        private static Ldx_DataGrid _GRIDCAB;
        private static Ldx_DataGrid _GRIDITE;

        /// <summary>
        /// _cliente is stored before the list calls because all three read it. The mode is cast
        /// straight to a tab index, so its numeric values must follow the tab order.
        /// </summary>
        public static void IniciaForm(Cliente cliente, TPCONSMOD _modvis)
        {
            Ldx_Cursor.Show();

            //INICIALIZA                                                                                                                                   
            _log = new Log(new Modulo(Modulo.TPModulos.INFORMACAOCLIENTE), GlobalVars.Usuario);
            _log.GravaLogComplementar(Modulo.TPAcao.VISUALIZAR, cliente.Codigo);

            _cliente = cliente;

            // The static toolbar outlives the form, so one left by an earlier call is disposed
            // before a new one is built.
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.Modulo = _log.Modulo;
            _toolbar.Cliente = cliente;
            _toolbar.AdicionaToolBar();

            ListaResumoCli();
            ListaTitulos();
            ListaPedidosAnteriores();

            Form.tab_consulta.SelectedIndex = (int)_modvis;

            Ldx_Cursor.Hide();
        }

        public static void ListaResumoCli()
        {
            Form.lbl_codcliente.Text = _cliente.Codigo;
            Form.lbl_razao.Text = _cliente.RazaoSocial;
            Form.lbl_fantasia.Text = _cliente.NomeFantasia;
            Form.lbl_cpfcnpj.Text = _cliente.CPFCNPJ;
            Form.lbl_telefone.Text = _cliente.Fone;
            Form.lbl_vlcred.Text = new Ldx_Object(_cliente.ValorCredito).DecimalFormatCurrency(2).AsString;
            decimal vlTit = _cliente.ValorTitulosVencidos();
            Form.lbl_titulos.Text = new Ldx_Object(vlTit).DecimalFormatCurrency(2).AsString;
            Form.lbl_vlpedido.Text = new Ldx_Object(_cliente.ValorPedidosDeVenda()).DecimalFormatCurrency(2).AsString;
            // Balance is credit minus overdue titles and open orders, e.g. 1000 - (300 + 200) =
            // 500, shown green; a result of 0 or below turns the label red.
            decimal vlSaldo = _cliente.ValorCredito - (vlTit + _cliente.ValorPedidosDeVenda());
            Form.lbl_saldo.Text = new Ldx_Object(vlSaldo).DecimalFormatCurrency().AsString;
            Form.lbl_saldo.ForeColor = Color.Green;
            if (vlSaldo <= 0)
                Form.lbl_saldo.ForeColor = Color.Red;
        }

        public static void ListaTitulos()
        {
            // Placeholder values shown until the data loads; the count and totals are overwritten
            // at the end of this method.
            Form.lbl_nrotit.Text = "";
            Form.lbl_vltitulo.Text = "";
            Form.lbl_dtemissao.Text = "";
            Form.lbl_dtvencimento.Text = "";
            Form.lbl_emcheque.Text = "";
            Form.lbl_nrotitulosemaberto.Text = "0";
            Form.lbl_vlnvenc.Text = "0,00";
            Form.lbl_vlvenc.Text = "0,00";
            Form.lbl_total.Text = "0,00";

            // Old table is disposed before being replaced; the grid bound to it is replaced next.
            if (_DTTIT != null)
                _DTTIT.Dispose();

            _DTTIT = _cliente.ListaTitulosAbertos();

            if (_GRIDTIT != null)
                _GRIDTIT.Dispose();

            // Columns map captions to table fields with widths; date and currency columns also get
            // a default text and a format string. LinkDataSet runs only after all columns are
            // added.
            _GRIDTIT = new Ldx_DataGrid(Form.dtg_titulos, _DTTIT);
            _GRIDTIT.AddCollumn("Nro.Tit", "NUTIT", 20);
            _GRIDTIT.AddCollumn("Dt.Vencto", "DTVENC", 28, "01/01/1900", "dd/MM/yyyy", HorizontalAlignment.Center);
            _GRIDTIT.AddCollumn("Valor", "VLTIT", 28, "R$ 0,00", "c2", HorizontalAlignment.Right);
            _GRIDTIT.AddCollumn("Doc.", "DSTPTI", 35);
            _GRIDTIT.FullRowSelect = true;
            _GRIDTIT.LinkDataSet();

            // Only a non-empty table is positioned on its first row and synced. An empty one
            // leaves the grid unselected, so SetaVariaveisTitulos shows "-".
            if (!_DTTIT.IsEmpty)
            {
                _DTTIT.First();
                _GRIDTIT.Sync();
            }

            // Resets the filter choice to the all-titles option after reloading.
            Form.rdb_todos.Checked = true;
            // The count comes from the table's rows, while the three totals come from the client
            // object, not from the grid.
            Form.lbl_nrotitulosemaberto.Text = _DTTIT.RecordCount.ToString();
            Form.lbl_vlnvenc.Text = new Ldx_Object(_cliente.ValorTitulosNaoVencidos()).DecimalFormatCurrency(2).AsString;
            Form.lbl_vlvenc.Text = new Ldx_Object(_cliente.ValorTitulosVencidos()).DecimalFormatCurrency(2).AsString;
            Form.lbl_total.Text = new Ldx_Object(_cliente.ValorTitulos()).DecimalFormatCurrency(2).AsString;

            SetaVariaveisTitulos();
        }

        /// <summary>
        /// Copies the selected row into the detail labels, or "-" everywhere when no row is
        /// selected. DTEMIS is read by field name even though it is not a grid column.
        /// </summary>
        public static void SetaVariaveisTitulos()
        {
            if (_GRIDTIT.Selected)
            {
                Form.lbl_nrotit.Text = _GRIDTIT.FieldByName("NUTIT").AsString;
                Form.lbl_vltitulo.Text = _GRIDTIT.FieldByName("VLTIT").DecimalFormatCurrency(2).AsString;
                Form.lbl_dtemissao.Text = _GRIDTIT.FieldByName("DTEMIS").AsString;
                Form.lbl_dtvencimento.Text = _GRIDTIT.FieldByName("DTVENC").AsString;
                Form.lbl_emcheque.Text = _GRIDTIT.FieldByName("DSTPTI").AsString;
            }
            else
            {
                Form.lbl_nrotit.Text = "-";
                Form.lbl_vltitulo.Text = "-";
                Form.lbl_dtemissao.Text = "-";
                Form.lbl_dtvencimento.Text = "-";
                Form.lbl_emcheque.Text = "-";
            }
        }

        /// <summary>
        /// The other option keeps titles due before today minus DiasInadimplencia days: with 5,
        /// only titles due more than 5 days ago remain. The date literal uses DateTime's default
        /// ToString, so it follows the current culture's format.
        /// </summary>
        internal static void FiltraTitulos()
        {
            if (Form.rdb_todos.Checked)
            {
                _DTTIT.Filter("");
            }
            else
            {
                _DTTIT.Filter(" DTVENC < '" + DateTime.Now.Date.AddDays(GlobalVars.Usuario.Perfil.Parametro.DiasInadimplencia * -1) + "'");
            }
            // Detail labels are refreshed because filtering can change or clear the selected row.
            SetaVariaveisTitulos();
        }

        public static void ListaPedidosAnteriores()
        {
            if (_DTCAB != null)
                _DTCAB.Dispose();
            // Nulling here makes the null check in ListaCabPedidosAnteriores skip a second Dispose
            // of the same table.
            _DTCAB = null;
            if (_DTITE != null)
                _DTITE.Dispose();
            _DTITE = null;

            // Headers must load first: SetaVariaveisPedidosAnteriores reads _GRIDCAB and _DTCAB
            // and then loads the items.
            ListaCabPedidosAnteriores();
            SetaVariaveisPedidosAnteriores();

            Form.lbl_nronotas.Text = _DTCAB.RecordCount.ToString();
            // If Compute or formatting its result throws, a zero total is shown instead.
            try
            {
                Form.lbl_VlrTotalNotas.Text = new Ldx_Object(_DTCAB.Compute("SUM(VLTOT)", "")).DecimalFormatCurrency(2).AsString;
            }
            catch
            {
                Form.lbl_VlrTotalNotas.Text = new Ldx_Object(0.0000m).DecimalFormatCurrency(2).AsString;
            }
        }

        public static void ListaCabPedidosAnteriores()
        {
            if (_DTCAB != null)
                _DTCAB.Dispose();

            // Same replace-then-rebind pattern as ListaTitulos, positioned on the first row only
            // when rows exist.
            _DTCAB = _cliente.ListaCabPediAnterior();

            if (_GRIDCAB != null)
                _GRIDCAB.Dispose();

            _GRIDCAB = new Ldx_DataGrid(Form.dtg_cabpedant, _DTCAB);
            _GRIDCAB.AddCollumn("NºNota", "CDNF", 20);
            _GRIDCAB.AddCollumn("Ser.", "NRSRIE", 10);
            _GRIDCAB.AddCollumn("Dt.Emissão", "DTNEG", 28, "01/01/1900", "dd/MM/yyyy", HorizontalAlignment.Center);
            _GRIDCAB.AddCollumn("Valor", "VLTOT", 28, "R$ 0,00", "c2", HorizontalAlignment.Right);
            _GRIDCAB.AddCollumn("Condição", "DSCNPG", 100);
            _GRIDCAB.FullRowSelect = true;
            _GRIDCAB.LinkDataSet();

            if (!_DTCAB.IsEmpty)
            {
                _DTCAB.First();
                _GRIDCAB.Sync();
            }
        }

        /// <summary>
        /// codigo is a header's CDNF, or "0" when no header is selected. Unlike the other grids,
        /// this one is not moved to a first row or synced.
        /// </summary>
        public static void ListaItensPedidoAnteriores(string codigo)
        {
            if (_DTITE != null)
                _DTITE.Dispose();
            _DTITE = _cliente.ListaItensPedAnterior(codigo);

            if (_GRIDITE != null)
                _GRIDITE.Dispose();

            _GRIDITE = new Ldx_DataGrid(Form.dtg_itepedant, _DTITE);
            _GRIDITE.AddCollumn("CD.Prod", "CDPROD", 20);
            _GRIDITE.AddCollumn("Descrição", "DSITEM", 98);
            _GRIDITE.AddCollumn("Qtde", "QTPED", 20, HorizontalAlignment.Right);
            _GRIDITE.AddCollumn("Vl.Unit.", "VLUNIT", 28, "R$ 0,00", "c2", HorizontalAlignment.Right);
            _GRIDITE.AddCollumn("Vl.Tot.", "VLTOT", 28, "R$ 0,00", "c2", HorizontalAlignment.Right);
            _GRIDITE.FullRowSelect = true;
            _GRIDITE.LinkDataSet();
        }

        public static void SetaVariaveisPedidosAnteriores()
        {
            // Without a selected header, items are listed for "0" and the note value stays "-".
            var cdnf = "0";
            if (_GRIDCAB.Selected)
                cdnf = _GRIDCAB.FieldByName("CDNF").AsString;

            ListaItensPedidoAnteriores(cdnf);
            Form.lbl_VlrNota.Text = "-";
            if (_GRIDCAB.Selected)
                Form.lbl_VlrNota.Text = _DTCAB.FieldByName("VLTOT").DecimalFormatCurrency(2).AsString;
            Form.lbl_nroitempedant.Text = _DTITE.RecordCount.ToString();
        }

        /// <summary>
        /// Each null assignment sits after the if on the same line, so it runs whether or not the
        /// field held an object. A following IniciaForm then skips those Dispose calls. _form, _log
        /// and _cliente are left as they are.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_toolbar != null)
                _toolbar.Dispose(); _toolbar = null;
            if (_GRIDTIT != null)
                _GRIDTIT.Dispose(); _GRIDTIT = null;
            if (_GRIDCAB != null)
                _GRIDCAB.Dispose(); _GRIDCAB = null;
            if (_GRIDITE != null)
                _GRIDITE.Dispose(); _GRIDITE = null;
            if (_DTTIT != null)
                _DTTIT.Dispose(); _DTTIT = null;

            if (_DTCAB != null)
                _DTCAB.Dispose(); _DTCAB = null;
            if (_DTITE != null)
                _DTITE.Dispose(); _DTITE = null;
        }
    }
}
