/*
 * Lists the files in the audio/video media folder in a grid, newest first. Three check boxes
 * narrow the list by extension, and the user can add, delete, attach or open the selected file.
 * ListaArquivosAudioVideo rebuilds the shared table and grid from disk, and FilterFiles then
 * applies a filter built from the check boxes. Each action that changes the folder calls these two
 * in that order. All state is static, so one form is served at a time, and Form must be assigned
 * before IniciarForm.
 */
using System;
using System.Landix;
using System.Data;


namespace afv
{
    public class Class_Fo_ManterAudioVideo
    {
        private static Fo_ManterAudioVideo _form;
        /// <summary>
        /// Every method reaches the controls through this property, so it must hold the live form
        /// before any other member is called.
        /// </summary>
        public static Fo_ManterAudioVideo Form
        {
            set { _form = value; }
            get { return _form; }
        }

        private static Ldx_ToolBar _toolbar;
        /// <summary>
        /// While this is true, FilterFiles returns without doing anything. It starts true, and
        /// IniciarForm clears it only after the check boxes and the list are set up.
        /// </summary>
        private static bool _lockchange = true;
        private static Ldx_DbDataTable _DTFILE;
        private static Ldx_DataGrid _GRIDFILE;

        /// <summary>
        /// Logs the run, rebuilds the toolbar, then checks all three boxes and loads the files
        /// while filtering is locked. Because _lockchange is still true when FilterFiles is called
        /// here, that call returns at once and the list starts without a filter.
        /// </summary>
        public static void IniciarForm()
        {
            Log log = new Log(new Modulo(Modulo.TPModulos.MANTERAUDIOVIDEO), GlobalVars.Usuario);
            log.GravaLog(Modulo.TPAcao.EXECUTAR);

            if (_toolbar != null) _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.Modulo = log.Modulo;
            _toolbar.AdicionaToolBar();

            _lockchange = true;
            Form.ckb_imagem.Checked = true;
            Form.ckb_som.Checked = true;
            Form.ckb_video.Checked = true;
            ListaArquivosAudioVideo();
            FilterFiles();
            _lockchange = false;
        }

        /// <summary>
        /// Runs the same steps as the overload without parameters, and also sets the toolbar's
        /// MensagemVisible flag before AdicionaToolBar.
        /// </summary>
        public static void IniciarForm(bool mensagemvisibile)
        {
            Log log = new Log(new Modulo(Modulo.TPModulos.MANTERAUDIOVIDEO), GlobalVars.Usuario);
            log.GravaLog(Modulo.TPAcao.EXECUTAR);

            if (_toolbar != null) _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.MensagemVisible = mensagemvisibile;
            _toolbar.Modulo = log.Modulo;
            _toolbar.AdicionaToolBar();

            _lockchange = true;
            Form.ckb_imagem.Checked = true;
            Form.ckb_som.Checked = true;
            Form.ckb_video.Checked = true;
            ListaArquivosAudioVideo();
            FilterFiles();
            _lockchange = false;
        }

        private static bool ListaArquivosAudioVideo()
        {
            #region inicializa dat
            // Disposes the previous table so each call reads the folder afresh. The grid built on
            // that table is replaced further down.
            if (_DTFILE != null) _DTFILE.Dispose();

            _DTFILE = new Ldx_DbDataTable(new DataTable("DATFILE"));
            _DTFILE.AddCollumn("FILENAME", Ldx_Enum.DataTypes.STRING, "");
            _DTFILE.AddCollumn("DATAFILE", Ldx_Enum.DataTypes.DATE, DateTime.Now);
            _DTFILE.AddCollumn("FILEEXT", Ldx_Enum.DataTypes.STRING, "");
            _DTFILE.AddCollumn("FILESIZE", Ldx_Enum.DataTypes.INTEGER, 0);
            _DTFILE.AddCollumn("FILEFULLNAME", Ldx_Enum.DataTypes.STRING, "");
            #endregion

            string[] fnames = Ldx_Diretorio.GetFiles(GlobalVars.PathMidia_AudioVideo);

            if (fnames.Length > 0)
            {
                foreach (string f in fnames)
                {
                    // Adds one row per returned path, holding the name, creation time, full path
                    // and the extension with its leading dot, for example '.jpg'. FilterFiles
                    // matches on that extension.
                    System.IO.FileInfo fileinfo = new System.IO.FileInfo(f);
                    _DTFILE.Append();
                    _DTFILE.FieldByName("FILENAME").AsString = fileinfo.Name;
                    _DTFILE.FieldByName("DATAFILE").AsDateTime = fileinfo.CreationTime;
                    _DTFILE.FieldByName("FILEEXT").AsString = fileinfo.Extension;
                    _DTFILE.FieldByName("FILESIZE").AsInteger = (int)fileinfo.Length;
                    _DTFILE.FieldByName("FILEFULLNAME").AsString = fileinfo.FullName;
                    _DTFILE.Post();
                }
            }

            //ordem descendente
            _DTFILE.Sort("DATAFILE DESC");
            
            //carregar dataset
            if (_GRIDFILE != null)
                _GRIDFILE.Dispose();

            // Creates a new grid binding each time, since the previous one was bound to the table
            // disposed above.
            _GRIDFILE = new Ldx_DataGrid(Form.dtg_arquivo, _DTFILE);
            _GRIDFILE.AddCollumn("File", "FILENAME", 60);
            _GRIDFILE.AddCollumn("Ext", "FILEEXT", 15);
            _GRIDFILE.AddCollumn("Data", "DATAFILE", 45, "01/01/1900", Ldx_System.DateTimeFormat, System.Windows.Forms.HorizontalAlignment.Center);
            _GRIDFILE.AddCollumn("Size", "FILESIZE", 30, System.Windows.Forms.HorizontalAlignment.Right);
            _GRIDFILE.FullRowSelect = true;
            _GRIDFILE.InvertSelectColor = true;
            _GRIDFILE.PaintGrid = true;
            _GRIDFILE.LinkDataSet();

            return true;
        }

        /// <summary>
        /// Builds an OR list from the checked boxes, with each part starting with ' OR '. With
        /// image and video checked, it becomes " OR FILEEXT = '.jpg' OR (FILEEXT = '.mp4' OR
        /// FILEEXT = '.avi')". Substring(4) then drops the leading ' OR '. With no box checked, the
        /// string stays empty and an empty filter is passed.
        /// </summary>
        public static void FilterFiles()
        {
            if (_lockchange)
                return;

            string filtro = "";
            if (Form.ckb_imagem.Checked)
                filtro += " OR FILEEXT = '.jpg'";
            if (Form.ckb_som.Checked)
                filtro += " OR FILEEXT = '.wav'";
            if (Form.ckb_video.Checked)
                filtro += " OR (FILEEXT = '.mp4' OR " +
                              " FILEEXT = '.avi')";

            _DTFILE.Filter(filtro.Trim().Length > 0 ? filtro.Substring(4) : "");
            
        }

        /// <summary>
        /// Releases only the toolbar; the table and grid remain until the next
        /// ListaArquivosAudioVideo call replaces them.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_toolbar != null) _toolbar.Dispose();
            _toolbar = null;
        }

        /// <summary>
        /// Holds the full path chosen by Anexar; no shown code clears it.
        /// </summary>
        internal static string Arquivo = "";

        /// <summary>
        /// Shows the media form modally, and after it closes reloads and refilters the list so the
        /// grid matches the folder as it is now.
        /// </summary>
        internal static void Novo()
        {
            Class_Fo_Midia.Form = new Fo_Midia();
            Class_Fo_Midia.IniciaForm();
            Ldx_Dialogs.ShowDialog(Class_Fo_Midia.Form, _form);
            ListaArquivosAudioVideo();
            FilterFiles();
        }

        /// <summary>
        /// Requires a selected row and asks for confirmation with the file name. It then deletes
        /// the file by full path and reloads and refilters the list from disk.
        /// </summary>
        internal static void ExcluirFile()
        {
            if (!_GRIDFILE.Selected)
            {
                Ldx_MBox.Alerta("Escolha um arquivo para exclusão!");
                return;
            }

            // Sync runs before any field is read, here as in Anexar and VerAnexo, so the name and
            // path come from the selected row.
            _GRIDFILE.Sync();

            if (Ldx_MBox.Confirma("Deseja remover arquivo " + _GRIDFILE.FieldByName("FILENAME").AsString + "?"))
            {
                Ldx_File.Deleta(_GRIDFILE.FieldByName("FILEFULLNAME").AsString);
                ListaArquivosAudioVideo();
                FilterFiles();
            }
        }

        internal static void Anexar()
        {
            if (!_GRIDFILE.Selected)
            {
                Ldx_MBox.Alerta("Escolha um arquivo para anexar!");
                return;
            }

            _GRIDFILE.Sync();
            Arquivo = _GRIDFILE.FieldByName("FILEFULLNAME").AsString;
            // Setting DialogResult on a form shown modally closes it, so the caller gets OK and
            // can read Arquivo.
            Form.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        internal static void VerAnexo()
        {
            if (!_GRIDFILE.Selected)
            {
                Ldx_MBox.Alerta("Selecione um anexo!");
                return;
            }
            _GRIDFILE.Sync();
            // Hands the full path to the shell so the file opens in the program associated with
            // it.
            Ldx_System.ShellExecute(_GRIDFILE.FieldByName("FILEFULLNAME").AsString, "", false);
        }
    }
}
