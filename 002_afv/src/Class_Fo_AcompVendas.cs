/*
 * Drives the sales-tracking screen through static state shared by its three methods. IniciaForm
 * stores the team, logs the execution, rebuilds the toolbar, sets a default date range and calls
 * BuscaVendas. BuscaVendas reloads the table, grid and the two totals each time it runs, and
 * DestroyCloseForm disposes the toolbar, table and grid when the screen closes. Form must be
 * assigned before IniciaForm, because every method reads its controls.
 */
using System;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    public static class Class_Fo_AcompVendas
    {
        #region Variaveis de Instância

        /// <summary>
        /// Screen instance shared by every method here; assigned through the Form property before
        /// IniciaForm runs.
        /// </summary>
        private static Fo_AcompVendas _form = null;

        private static Ldx_ToolBar _toolbar = null;

        private static Equipe _equipe = null;

        private static Ldx_DbDataTable _DTVEND = null;
        private static Ldx_DataGrid _GRIDVEND = null;

        /// <summary>
        /// Set to true while the table and grid are being rebuilt and back to false once the grid
        /// is linked to the new table.
        /// </summary>
        private static bool _lockchange = true;
        #endregion
        #region Propriedades de Instância

        public static Fo_AcompVendas Form
        {
            get { return Class_Fo_AcompVendas._form; }
            set { Class_Fo_AcompVendas._form = value; }
        }


        #endregion
        #region Metodos de Instância

        public static void IniciaForm( Equipe equipe )
        {
            _equipe = equipe;

            Modulo MODULO = new Modulo(Modulo.TPModulos.ACOMPANHAMENTOVENDAS);
            Log LOG = new Log(MODULO, GlobalVars.Usuario);
            LOG.GravaLog(Modulo.TPAcao.EXECUTAR);

            // Disposing the previous toolbar lets IniciaForm run again on the same screen without
            // the old toolbar staying attached.
            if (_toolbar != null)
            {
                _toolbar.Dispose();
            }

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.AdicionaToolBar();

            // The default range is the last seven days up to now; opened on the 10th, it covers
            // the 3rd through the 10th.
            Form.dtp_inicial.Value = DateTime.Now.AddDays(-7);
            Form.dtp_final.Value = DateTime.Now;

            BuscaVendas();
        }

        public static void BuscaVendas()
        {
            DateTime DTI = Form.dtp_inicial.Value;
            DateTime DTF =  Form.dtp_final.Value;

            // Only the date parts are compared, so a start time later than the end time on the
            // same day is still accepted.
            if (DTI.Date > DTF.Date)
            {
                Ldx_MBox.Alerta("Data inicial não pode ser maior que final!");
                return;
            }

            _lockchange = true;

            // The previous table and grid are disposed before they are replaced, so repeated
            // searches do not accumulate them.
            if (_DTVEND != null)
            {
                _DTVEND.Dispose();
            }
            _DTVEND = _equipe.ListaAcompanhamentoVendas( DTI , DTF );

            if (_GRIDVEND != null)
            {
                _GRIDVEND.Dispose();
            }
            _GRIDVEND = new Ldx_DataGrid(Form.dtg_vendas, _DTVEND);
            _GRIDVEND.AddCollumn("Data", "DTVEND", 32, "01/01/1970", "dd/MM/yyyy", HorizontalAlignment.Center);
            _GRIDVEND.AddCollumn("Venda", "VLVEND", 30, "0,00", "c2", HorizontalAlignment.Right);
            _GRIDVEND.AddCollumn("Déb/Créd", "SDDBCR", 30, "0,00", "c2", HorizontalAlignment.Right);

            _GRIDVEND.InvertSelectColor = true;

            _GRIDVEND.FullRowSelect = true;
            _GRIDVEND.LinkDataSet();

            _lockchange = false;

            // The sum uses an empty filter, so it covers every loaded row; a result whose text is
            // empty, such as a sum over no rows, becomes zero rather than being passed to
            // Convert.ToDecimal.
            object consulta = _DTVEND.Compute("SUM(VLVEND)", "");

            decimal vlcom = 0.0000m;
            if (consulta != null)
            {
                vlcom = consulta.ToString().Length <= 0 ? 0.0000m : Convert.ToDecimal(consulta);
            }
            Form.lbl_totalfat.Text = new Ldx_Object(vlcom).DecimalFormatCurrency(2).AsString;

            consulta = _DTVEND.Compute("SUM(SDDBCR)", "");

            vlcom = 0.0000m;
            if (consulta != null)
            {
                vlcom = consulta.ToString().Length <= 0 ? 0.0000m : Convert.ToDecimal(consulta);
            }
            Form.lbl_totaldebcred.Text = new Ldx_Object(vlcom).DecimalFormatCurrency(2).AsString;
        }

        /// <summary>
        /// Each field is set to null after disposal so that a later IniciaForm sees no toolbar to
        /// dispose again.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_toolbar != null)
            {
                _toolbar.Dispose();
            }
            _toolbar = null;

            if (_DTVEND != null)
            {
                _DTVEND.Dispose();
            }
            _DTVEND = null;

            if (_GRIDVEND != null)
            {
                _GRIDVEND.Dispose();
            }
            _GRIDVEND = null;

        }

        #endregion
    }
}
