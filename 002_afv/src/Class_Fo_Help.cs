/*
 * Drives the help screen held in the static Form property, which must be set before IniciarForm
 * runs. IniciarForm logs an execution of the help module, rebuilds the toolbar, loads help rows
 * for the given module, and binds them to the form's grid. Visualizar opens the file referenced by
 * the selected row. DestroyCloseForm releases the toolbar, table and grid. Each object is disposed
 * before it is replaced, so calling IniciarForm again does not keep the previous ones.
 */
using System.Landix;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace afv
{
    public static class Class_Fo_Help
    {
        public static Fo_Help Form
        {
            get { return _form; }
            set { _form = value; }
        }

        private static Fo_Help _form;
        private static Ldx_ToolBar _toolbar = null;
        private static Ldx_DbDataTable _DTHELP = null;
        private static Ldx_DataGrid _GRIDHELP = null;
        private static Modulo _modulo;

        /// <summary>
        /// Metodo para propriedades adcionais de inicialização do help e gravação de log do modulo
        /// </summary>
        public static void IniciarForm(Modulo modulo)
        {
            _modulo = modulo;
            // The log always uses the HELP module rather than the module passed in, and the
            // toolbar takes its module from this log.
            Log _log = new Log(new Modulo(Modulo.TPModulos.HELP), GlobalVars.Usuario);
            _log.GravaLog(Modulo.TPAcao.EXECUTAR);

            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.Modulo = _log.Modulo;
            _toolbar.AdicionaToolBar();

            if (_DTHELP != null)
                _DTHELP.Dispose();
            // The rows listed depend on the caller's module, not on the help module used for
            // logging.
            _DTHELP = _modulo.SelecionaHelp();

            if (_GRIDHELP != null)
                _GRIDHELP.Dispose();
            _GRIDHELP = new Ldx_DataGrid(Form.dtg_help, _DTHELP);
            // Only DSNOME is shown, at width 95; Visualizar reads CDFILE from the selected row.
            _GRIDHELP.AddCollumn("Descrição", "DSNOME", 95);

            _GRIDHELP.FullRowSelect = true;
            _GRIDHELP.InvertSelectColor = true;
            _GRIDHELP.PaintGrid = true;
            _GRIDHELP.LinkDataSet();

            Class_Fo_Mensagem.StartMensagemNescessario(Form, _log.Modulo, null);
        }

        public static bool Visualizar()
        {
            // IniciarForm must have run first, because _GRIDHELP is null until then and again
            // after DestroyCloseForm.
            if (!_GRIDHELP.Selected)
            {
                Ldx_MBox.Alerta("Selecione um registro!");
                return false;
            }

            File _arquivo = new File(_GRIDHELP.FieldByName("CDFILE").AsString);
            if (_arquivo.IsEmpty)
            {
                Ldx_MBox.Alerta("Registro de arquivo não pode ser encontrado!");
                return false;
            }

            // The file is extracted before it is opened, and the result of ShellExecute becomes
            // the return value.
            _arquivo.Extract();
            return _arquivo.ShellExecute(GlobalVars.PathMidia_Regra);
        }

        public static void DestroyCloseForm()
        {
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = null;

            if (_DTHELP != null)
                _DTHELP.Dispose();
            _DTHELP = null;

            if (_GRIDHELP != null)
                _GRIDHELP.Dispose();
            _GRIDHELP = null;
        }
    }
}
