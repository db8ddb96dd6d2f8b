/*
 * Shows, for one client, a bar chart comparing how many survey questions have been answered and
 * how many have not. IniciaForm rebuilds the toolbar and queries every survey question,
 * left-joined to that client's answers. It counts the matched and unmatched rows and draws both
 * counts as a single series on the form's chart. The static Form property must be set first. The
 * query table is disposed before IniciaForm returns, and DestroyCloseForm releases whatever is
 * still held.
 */
namespace afv
{
    using System;
    using System.Data.SqlClient;
    using System.Landix;
    using System.Windows.Forms;

    public class Class_Fo_PesquisaGraf
    {
        public static Fo_PesquisaGraf Form
        {
            get { return _form; }
            set { _form = value; }
        }
        private static Fo_PesquisaGraf _form;
        private static Ldx_DbDataTable _DTVAS = null;
        private static Ldx_ToolBar _toolbar = null;

        public static bool IniciaForm(Cliente _cliente)
        {
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.AdicionaToolBar();


            // The left join keeps every question row, and CDCL comes back null where the client
            // has no matching answer; both counts below rely on this. The client code is inserted
            // with single quotes doubled.
            string _sql = " SELECT " +
                "     PSQCL.CDCL AS CDCL, " +
                "     PESPERG.CDPESQ AS CDPESQ " +
                " FROM TMVSGRPERPES PESPERG " +
                "INNER JOIN TMVSSUBPERPES SUB " +
                " ON (PESPERG.CDGRPE = SUB.CDGRPE) " +
                " INNER JOIN TMVSPERG PERG " +
                " ON (PESPERG.CDGRPE = PERG.CDGRPE) " +
                " LEFT JOIN TMVSPESQ PSQCL " +
                " ON (PSQCL.CDCL = '" + ("" + _cliente.Codigo).Replace("'", "''") + "' AND " +
                "     PESPERG.CDPESQ = PSQCL.CDPESQ AND " +
                "     PESPERG.CDGRPE = PSQCL.CDGRPE AND " +
                "     SUB.CDSGPE = PSQCL.CDSGPE AND " +
                "     PERG.CDPERG = PSQCL.CDPERG) ";

            if (_DTVAS != null)
                _DTVAS.Dispose();
            _DTVAS = GlobalVars.Conexao.SelectTable(_sql, "TMVSPESQ");

            // With no rows, the chart and the option box are left as they were, and the method
            // still returns true.
            if (!_DTVAS.IsEmpty)
            {
                Form.cbx_opcao.SelectedIndex = 0;
                Form.cht_pesq.Chart.Series.Items.Clear();
                Form.cht_pesq.Chart.ChartType = ChartTypes.BAR;
                Form.cht_pesq.Chart.Titles.Text = _cliente.RazaoSocial;

                object _npsqresp = _DTVAS.Compute("COUNT(CDPESQ)", "CDCL IS NOT NULL");
                // A blank result from Compute is replaced by zero, so Convert.ToDecimal below
                // always gets a number.
                if (_npsqresp.ToString().Trim().Length <= 0)
                    _npsqresp = "0";

                // Rows with a null or empty client code count as unanswered. With 12 rows of which
                // 5 matched, this gives 7 unanswered against 5 answered.
                object _npsqnaoresp = _DTVAS.Compute("COUNT(CDPESQ)", "(CDCL IS NULL) OR (CDCL = '')");
                if (_npsqnaoresp.ToString().Trim().Length <= 0)
                    _npsqnaoresp = "0";

                ChartSerie _serie = new ChartSerie("Respostas", System.Drawing.Color.Red);
                _serie.Items.Add(new ChartValue((float)Convert.ToDecimal(_npsqnaoresp), System.Drawing.Color.Red, "Não Respondidas"));
                _serie.Items.Add(new ChartValue((float)Convert.ToDecimal(_npsqresp), System.Drawing.Color.Gray, "Respondidas"));
                Form.cht_pesq.Chart.Series.Items.Add(_serie);
                Form.cht_pesq.Chart.Update();
            }

            // The table is released on every path, so _DTVAS is always null once the method
            // returns.
            _DTVAS.Dispose();
            _DTVAS = null;

            return true;
        }

        public static void DestroyCloseForm()
        {
            if (_DTVAS != null)
                _DTVAS.Dispose();
            _DTVAS = null;

            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = null;
        }
    }
}
