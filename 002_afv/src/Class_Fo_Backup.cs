/*
 * Lists the directories directly under the root directory in a combo box so the user can choose
 * where the database backup goes, and stores the choice in GlobalVars.PathBackupBD. IniciarForm
 * must run after Form is assigned: it builds the toolbar and an in-memory table of name/path rows,
 * then binds the combo to that table. Confirmar reads the selection back, and DestroyCloseForm
 * releases the table.
 */
using System.Landix;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace afv
{
    public static class Class_Fo_Backup
    {

        #region Atributos
        private static Fo_Backup _form;
        private static Ldx_DbDataTable _DTPATH;
        private static Ldx_ToolBar _toolbar;
        #endregion

        #region Propriedades
        public static Fo_Backup Form
        {
            get { return _form; }
            set { _form = value; }
        }
        #endregion

        #region Métodos Públicos
        public static void IniciarForm()
        {
            if (_toolbar != null)
                _toolbar.Dispose();

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.AdicionaToolBar();
            // The combo is unbound before the old table is disposed, so it is never left pointing
            // at a disposed source.
            Form.cbx_caminhos.DataSource = null;
            if (_DTPATH != null)
                _DTPATH.Dispose();

            _DTPATH = new Ldx_DbDataTable(new DataTable("TMVSCAMINHOS"));
            _DTPATH.AddCollumn("DSNOME", Ldx_Enum.DataTypes.STRING, "");
            _DTPATH.AddCollumn("DSPATH", Ldx_Enum.DataTypes.STRING, "");

            // A path made of a single backslash resolves to the root directory, and only its
            // immediate subdirectories are listed, not deeper levels.
            DirectoryInfo raiz = new DirectoryInfo(@"\");
            DirectoryInfo[] dirs = raiz.GetDirectories();

            if (dirs.Length > 0)
            {
                foreach (DirectoryInfo dir in dirs)
                {
                    _DTPATH.Append();
                    _DTPATH.FieldByName("DSNOME").AsString = dir.Name;
                    _DTPATH.FieldByName("DSPATH").AsString = dir.FullName;
                    _DTPATH.Post();
                }
            }
            Form.cbx_caminhos.DisplayMember = "DSNOME";
            Form.cbx_caminhos.ValueMember = "DSPATH";
            Form.cbx_caminhos.DataSource = _DTPATH.DataSource;
            // Preselects the previously confirmed backup path by matching it against the DSPATH
            // values.
            Form.cbx_caminhos.SelectedValue = GlobalVars.PathBackupBD;
        }

        public static bool Confirmar()
        {
            // An index of -1 means no folder was chosen, so the global path is left unchanged and
            // false is returned.
            if (Form.cbx_caminhos.SelectedIndex < 0)
            {
                Ldx_MBox.Alerta("Informe um caminho para o backup do banco de dados!");
                Form.cbx_caminhos.Focus();
                return false;
            }
            GlobalVars.PathBackupBD = Form.cbx_caminhos.SelectedValue.ToString();
            return true;
        }

        public static void DestroyCloseForm()
        {
            if (_DTPATH != null)
                _DTPATH.Dispose();
            _DTPATH = null;
        }
        #endregion
    }
}
