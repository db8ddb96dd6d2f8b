/*
 * Backs the file-name dialog that moves a captured temp file into a destination folder.
 * IniciarForm stores the source path, destination folder and extension in static fields that
 * Salvar and Cancelar later read, so it must run before either of them. Salvar copies the source
 * to the destination folder plus the typed name plus the extension, then deletes the source.
 * Cancelar deletes the source after confirmation. Both end the dialog by setting
 * Form.DialogResult.
 */
using System;
using System.IO;
using System.Landix;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;


namespace afv
{
    public class Class_Fo_Save
    {

        #region [ CONTANTES ]







        #endregion [ CONTANTES ]



        #region [ STATIC VARIAVEIs ]

        private static Fo_SaveFile _form;
        private static Ldx_ToolBar _toolbar;
        
        /// <summary>
        /// Set by IniciarForm; Salvar and Cancelar both depend on these values.
        /// </summary>
        private static string _fileorigem = "";
        private static string _pathdest = "";
        private static string _ext = "";

        #endregion [ STATIC VARIAVEIs ]
                
        #region [ METODOS ]


        public static Fo_SaveFile Form
        {
            get { return _form; }
            set { _form = value; }
        }

        /// <summary>
        /// Inicar a tela de controle do Aplicativo
        /// </summary>
        public static void IniciarForm(string fileorigem, string pathdest, string ext)
        {

            if (_toolbar != null)
            {
                _toolbar.Dispose();
            }

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.MensagemVisible = false;
            _toolbar.AdicionaToolBar();
                        
            _fileorigem = fileorigem;
            _pathdest = pathdest;
            _ext = ext;

            string filename = Path.GetFileName(fileorigem);

            // Shows the name up to its first dot: "image.jpg" gives "image", and "a.b.jpg" gives
            // "a".
            Form.txt_file.Text = (filename.IndexOf(".") < 0 )? filename : filename.Substring(0, filename.IndexOf("."));

        }

        public static void Cancelar()
        {
            

            // Only a confirmed answer deletes the temp file and sets Cancel; otherwise the dialog
            // stays open.
            if (Ldx_MBox.Confirma("Deseja realmente remover arquivo?"))
            {
                Ldx_File.Deleta(_fileorigem);
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        public static void Salvar()
        {

            if (Form.txt_file.Text.Trim().Length <= 0)
            {
                Ldx_MBox.Alerta("Informe o nome do arquivo!");
                Form.txt_file.Focus();
                return;
            }


            string filename = Form.txt_file.Text.Trim();
            // Anything from the first dot on is dropped and _ext is appended, so typing "foto.png"
            // with _ext ".jpg" saves "foto.jpg".
            filename = ((filename.IndexOf(".") < 0) ? filename : filename.Substring(0, filename.IndexOf(".")));

            // seta extensao no nome.
            filename = filename + _ext;


            // _pathdest is joined directly to the name, so it has to end with a directory
            // separator.
            if (Ldx_File.Existe(_pathdest + filename))
            {
                // Declining keeps the dialog open with the name selected for editing.
                if (Ldx_MBox.Confirma("Arquivo " + filename + " já existe na pasta!\n\nDeseja sobrepor arquivo?") == false)
                {                  
                    Form.txt_file.Focus();
                    Form.txt_file.SelectAll();
                    return;     
                }  
            }

            // apaga destino
            Ldx_File.Deleta(_pathdest + filename);

            // Copia origem para destino
            Ldx_File.Copia(_fileorigem, _pathdest + filename, true);

            // apaga origem
            Ldx_File.Deleta(_fileorigem);

            Ldx_MBox.Informa( "Arquivo " + filename + " salvo com sucesso!.");

            //set retorno
            Form.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Destroi o formulario da memoria.
        /// </summary>
        internal static void DestroyCloseForm()
        {
            if (_toolbar != null)
            {                
                _toolbar.Dispose();
            }   
            _toolbar =  null;
        }

        #endregion [ METODOS ]

    }
}
