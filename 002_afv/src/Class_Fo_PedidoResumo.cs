/*
 * Shows an order's summary report and tears it down when the form closes. IniciaForm logs the run
 * with the client code, rebuilds the toolbar for that client, loads the order's summary table into
 * the report, and then checks for pending messages. DestroyCloseForm frees the table, the report
 * and the toolbar. Form must be set before IniciaForm, and _form must still be assigned when
 * DestroyCloseForm runs.
 */
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    public static class Class_Fo_PedidoResumo
    {
        private static Fo_PedidoResumo _form;
        private static Ldx_DbDataTable _DTRES;
        private static Ldx_ToolBar _toolbar;
        /// <summary>
        /// Kept after IniciaForm so its Modulo can be reused for the toolbar and the message check.
        /// </summary>
        private static Log _log;

        public static Fo_PedidoResumo Form
        {
            get { return _form; }
            set { _form = value; }
        }

        public static void IniciaForm(Pedido pedido)
        {
            #region auditoria
            _log = new Log(new Modulo(Modulo.TPModulos.RESUMOPEDIDO), GlobalVars.Usuario);
            _log.GravaLogComplementar(Modulo.TPAcao.EXECUTAR, "CLIENTE:[" + pedido.Cliente.Codigo + "] ");
            #endregion
            #region inicializa toolbar
            if (_toolbar != null) _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.Modulo = _log.Modulo;
            _toolbar.Cliente = pedido.Cliente;
            _toolbar.AdicionaToolBar();
            #endregion

            #region Lista pedido
            // Releases the table from a previous call before the new summary replaces it.
            if (_DTRES != null)
                _DTRES.Dispose();

            _DTRES = pedido.ListaResumo();

            Form.pprresumo.DataSource = _DTRES;
            Form.pprresumo.ShowReport();
            #endregion

            #region Verifica se existe mensagens para o cliente/usuario e exibe
            Class_Fo_Mensagem.StartMensagemNescessario(Form, _log.Modulo, pedido.Cliente);
            #endregion
        }

        public static void DestroyCloseForm()
        {
            if (_DTRES != null)
                _DTRES.Dispose();
            _DTRES = null;

            if (_form.pprresumo != null)
            {
                // Destroys the report pages before the report itself, then nulls the field so a
                // second close skips this block.
                _form.pprresumo.DestroyPaginasReport();
                _form.pprresumo.Dispose();
            }
            _form.pprresumo = null;

            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = null;

        }
    }
}
