/*
 * Loads one tab of a metadata-driven registration screen and later builds its page. The
 * constructor reads the tab's description from TMVSABASCAD and, only when that row exists, reads
 * its field names from TMVSFIELDS in NUOREX order, creating one Ldx_CadastroField per name.
 * MontaEstruturaVisualAba creates the TabPage, adds it to the owner's TabControl and stacks each
 * field's controls down the page using the _top/_left cursor. Dispose releases the fields, then
 * detaches and disposes the page.
 */
using System;
using System.Windows.Forms;
using System.Landix;
using System.Drawing;

namespace afv
{
    internal class Ldx_CadastroAbas : IDisposable
    {
        private Ldx_CadastroBase _cadastro = null;
        private string _codigo = "";
        private string _descricao = "";
        /// <summary>
        /// Starts true and is replaced in the constructor by whether Load found the tab's row.
        /// </summary>
        private bool _isempty = true;
        private TabPage _tabpage = null;
        private Ldx_CadastroFieldCollection _items = new Ldx_CadastroFieldCollection();

        /// <summary>
        /// Layout cursor in pixels for the next control. MontaEstruturaVisualAba never resets it,
        /// so a second build continues below the previous one instead of starting again at 3.
        /// </summary>
        internal int _top = 3;
        internal int _left = 3;

        internal string Codigo { get{ return _codigo; } }
        internal string Descricao { get{ return _descricao; } }
        internal bool IsEmpty { get{ return _isempty; } }
        internal Ldx_CadastroBase Cadastro { get { return _cadastro; } }
        internal TabPage TabPage { get { return _tabpage; } set { _tabpage = value; } }
        internal Font Font { get { return _cadastro.Font; } }
        internal Ldx_CadastroFieldCollection Items { get { return _items; } }

        internal Ldx_CadastroAbas(Ldx_CadastroBase cadastro, string codigo) {
            _cadastro = cadastro;
            _codigo = codigo;
            // Fields are read only when the tab row exists; a missing tab keeps Items empty and
            // its description "".
            _isempty = !this.Load();
            if (!_isempty){
                this.LoadEstruturaFields();
            }
        }

        private void LoadEstruturaFields() {
            string sql = " SELECT NMFLD"
                       + "  FROM TMVSFIELDS"
                       + "  WHERE CDCAD = '" + _cadastro.Codigo + "'"
                       + " AND        CDABA = '" + _codigo + "'"
                       + "  ORDER BY NUOREX ";
            // The do/while assumes a non-empty table starts on its first row, and that Next
            // returns false after the last row. Each row adds one field in NUOREX order.
            Ldx_DbDataTable _dttemp = Ldx_Cadastro.Conexao.SelectTable(sql);
            if (!_dttemp.IsEmpty) {
                do {
                    _items.Add(new Ldx_CadastroField(this, _dttemp.FieldByName("NMFLD").AsString));
                } while (_dttemp.Next());
            }
            _dttemp.Dispose();
        }

        /// <summary>
        /// Sets _descricao and returns true only when a row matches both the register code and the
        /// tab code.
        /// </summary>
        private bool Load() {
            bool _ok = false;
            string sql = " SELECT DSNOME"
                        + "  FROM TMVSABASCAD"
                        + "  WHERE CDCAD = '" + _cadastro.Codigo + "'"
                        + " AND        CDABA = '" + _codigo + "'";

            Ldx_DbDataReader _dr = Ldx_Cadastro.Conexao.SelectReader(sql);
            if (!_dr.IsEmpty) {
                _descricao = _dr.FieldByName("DSNOME").AsString;
                _ok = true;
            }
            _dr.Close();
            _dr.Dispose();
            return _ok;
        }

        /// <summary>
        /// Each call creates and adds another page and replaces the _tabpage reference; the result
        /// is always true.
        /// </summary>
        internal bool CriaNovaAba() {
            _tabpage = new TabPage();
            _tabpage.AutoScroll = true;
            _tabpage.AutoScrollMargin = new Size(0, 5);
            _tabpage.Text = _descricao;       
            _cadastro.TabControl.Controls.Add(_tabpage);
            return true;
        }

        /// <summary>
        /// Example: with _top at 3 and two visible fields of heights 20 and 25, they are placed at
        /// Top 3 and 23, and _top ends at 48. A hidden field is still placed and added but does not
        /// advance _top, so the next field takes the same position. Fields whose Control is still
        /// null after CriaNovoControle are skipped.
        /// </summary>
        internal bool MontaEstruturaVisualAba() {
            this.CriaNovaAba();
            foreach (Ldx_CadastroField _field in _items) {
                _field.CriaNovoControle();
                if (_field.Control != null) {
                    _field.Control.Left = _left;
                    _field.Control.Top = _top;
                    this.AddControls(_field.Control.Controles);
                    if(!_field.Hide) _top += _field.Control.Heigth;
                }
            }
            return true;
        }

        /// <summary>
        /// Needs TabPage to be set, which CriaNovaAba does.
        /// </summary>
        internal void AddControls(System.Windows.Forms.Control[] _controles) {
            foreach (System.Windows.Forms.Control _control in _controles) {
                this.TabPage.Controls.Add(_control);
            }
        }

        #region IDisposable Implementation

        private bool disposed = false;

        private void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                    // Fields are disposed before the page that holds their controls.
                    foreach (Ldx_CadastroField _field in _items) {
                        _field.Dispose();
                    }
                    // The page is taken out of the TabControl before being disposed. Nothing is
                    // done if MontaEstruturaVisualAba never ran, because _tabpage is still null.
                    if (_tabpage != null) {
                        int _selected = _cadastro.TabControl.TabPages.IndexOf(_tabpage);
                        if (_selected >= 0) _cadastro.TabControl.TabPages.RemoveAt(_selected);
                        _tabpage.Dispose();
                    }
                }
            }
            // The flag is set whether or not disposing was requested, so later calls do nothing.
            this.disposed = true;
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
