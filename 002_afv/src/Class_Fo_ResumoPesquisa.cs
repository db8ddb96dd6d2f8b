/*
 * Builds a report of every survey answer of one client and shows it on the form. IniciaForm
 * creates the toolbar, queries the answers joined with their survey, group, subgroup and question,
 * binds the result to the report and displays it. The data table is released right after
 * ShowReport. DestroyCloseForm frees the report pages and the toolbar when the form closes. Form
 * must be set before either method runs.
 */
using System;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    public class Class_Fo_ResumoPesquisa
    {
        // Campos Privados
        private static Fo_ResumoPesquisa _form;
        /// <summary>
        /// Holds the report data only during IniciaForm; it is null outside that call.
        /// </summary>
        private static Ldx_DbDataTable _DTVAS;
        private static Ldx_ToolBar _toolbar;

        // Propiedades
        public static Fo_ResumoPesquisa Form
        {
            get { return _form; }
            set { _form = value; }
        }
        //Metodos		
        public static bool IniciaForm(Cliente _cliente)
        {
            if (_toolbar != null) _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);

            _toolbar.AdicionaToolBar();

            // NRCL counts the clients that have any answer in the same survey. VLRESP depends on
            // the question's CDTIPR. For I, the numeric value is cut to an integer. For F, the
            // numeric value is used as is. For S and D, the text value is used. For any other
            // type, the description is looked up in TMVSITTPRESP by the numeric value. Rows are
            // ordered by survey, group, subgroup and the question's NUORDE.
            string sql = " SELECT		CL.CDCL,		CL.DSRAZ,		PSQ.CDPESQ,		PSQ.QTMICL,		PSQ.QTMAX,		(SELECT COUNT(CLI.CDCL) FROM TMVOCLI CLI WHERE CLI.CDCL IN (SELECT PQ.CDCL FROM TMVSPESQ PQ WHERE PQ.CDPESQ = PSQ.CDPESQ GROUP BY PQ.CDCL)) AS NRCL,		PSQ.DSPESQ,		GR.CDGRPE, 		GR.DSGRPE, 		SUB.CDSGPE,		SUB.DSSGPE,		PERG.CDPERG,		PERG.DSPERP,		(CASE WHEN PERG.CDTIPR = 'I' THEN CAST(CAST(PSQCL.VLNUM AS INTEGER) AS CHAR)              WHEN PERG.CDTIPR = 'F' THEN CAST(PSQCL.VLNUM AS CHAR)              WHEN PERG.CDTIPR = 'S' THEN PSQCL.VLALF 			 WHEN PERG.CDTIPR = 'D' THEN PSQCL.VLALF 			 ELSE (SELECT DSITTP FROM TMVSITTPRESP WHERE CDITTP = PSQCL.VLNUM AND CDTIPR = PERG.CDTIPR) END) AS VLRESP  "
              + "FROM TMVSPESQ PSQCL INNER JOIN TMVOCLI CL  "
              + "  ON (PSQCL.CDCL = CL.CDCL)  "
              + "  INNER JOIN TMVSPQDES PSQ  "
              + "  ON (PSQCL.CDPESQ = PSQ.CDPESQ)  "
              + "  INNER JOIN TMVSGRPERPES GR  "
              + "  ON (PSQCL.CDGRPE = GR.CDGRPE AND     "
              + "     PSQCL.CDPESQ = GR.CDPESQ)  "
              + "  INNER JOIN TMVSSUBPERPES SUB  "
              + "  ON (PSQCL.CDSGPE = SUB.CDSGPE AND     "
              + "     PSQCL.CDGRPE = SUB.CDGRPE) "
              + " INNER JOIN TMVSPERG PERG  "
              + "  ON (PSQCL.CDPERG = PERG.CDPERG AND     "
              + "     PSQCL.CDGRPE = PERG.CDGRPE) "
              + " WHERE PSQCL.CDCL  = '" + (_cliente.Codigo ?? "").Replace("'", "''") + "' "
              + " ORDER BY PSQ.DSPESQ, GR.DSGRPE, SUB.DSSGPE, PERG.NUORDE ";

            if (_DTVAS != null) _DTVAS.Dispose();
            _DTVAS = GlobalVars.Conexao.SelectTable(sql, "TMVSPESQ");
            Form.ppReport1.DataSource = _DTVAS;
            Form.ppReport1.ShowReport();
            // The table is disposed and cleared right after the report is shown. The method only
            // ever returns true.
            _DTVAS.Dispose();
            _DTVAS = null;
            return true;
        }
        public static void DestroyCloseForm()
        {
            if (_DTVAS != null) _DTVAS.Dispose();
            _DTVAS = null;

            // Releases the report pages before the toolbar is disposed.
            Form.ppReport1.DestroyPaginasReport();

            if (_toolbar != null) _toolbar.Dispose();
            _toolbar = null;
        }
    }
}
