/*
 * Captures photos, video with or without audio, and sound recordings, then passes each captured
 * temp file to the shared save dialog. Each capture writes to a fixed name under
 * GlobalVars.PathMidia_Temp (image.jpg, video.mp4 or som.wav). On success,
 * Class_Fo_Save.IniciarForm gets that path, GlobalVars.PathMidia_AudioVideo and the extension, and
 * the method returns true only when that dialog ends with OK. Form must be set before any capture,
 * since each dialog uses it as owner. The toolbar is the only state this class creates, and
 * DestroyCloseForm releases it.
 */
using System.Windows.Forms;
using System.Landix;
using Microsoft.WindowsMobile.Forms;


namespace afv
{
    /// <summary>
    /// Classe responsável pelo gravação de audio e video.
    /// </summary>    
    public static class Class_Fo_Midia
    {

        #region [ STATIC VARIAVEIs ]

        private static Fo_Midia _form;
        /// <summary>
        /// Toolbar built on pnl_cabecalho, held so that a later IniciaForm or DestroyCloseForm can
        /// dispose it.
        /// </summary>
        private static Ldx_ToolBar _toolbar;

        #endregion [ STATIC VARIAVEIs ]


        #region [ PROPRIEDADES ]

        /// <summary>
        /// Retorna ou seta form
        /// </summary>
        internal static Fo_Midia Form
        {
            get { return _form; }
            set { _form = value; }
        }

        #endregion [ PROPRIEDADES ]



        #region [ METODOS ]


        /// <summary>
        /// Inicia formulario
        /// </summary>
        internal static void IniciaForm()
        {
            // Disposing the previous toolbar first keeps repeated IniciaForm calls from
            // overwriting the field with the old toolbar still undisposed.
            if (_toolbar != null)
            {
                _toolbar.Dispose();
            }

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.MensagemVisible = false;
            _toolbar.AdicionaToolBar();
        }



        /// <summary>
        /// Iniciar captura de foto
        /// </summary>
        internal static bool StartCameraFoto()
        {
            // Created outside the try block, so the catch block can dispose it if a property
            // setter or ShowDialog throws.
            CameraCaptureDialog dialog = new CameraCaptureDialog();

            try
            { 
                dialog.DefaultFileName = "image.jpg";
                dialog.Mode = CameraCaptureMode.Still;
                dialog.Owner = Form;
                dialog.StillQuality = CameraCaptureStillQuality.Normal;
                dialog.Title = "Exemplo Midia";
                dialog.VideoTypes = CameraCaptureVideoTypes.All;
                // DefaultFileName and InitialDirectory must together match the path later handed
                // to the save form, PathMidia_Temp + "image.jpg".
                dialog.InitialDirectory = GlobalVars.PathMidia_Temp;


                // Cancel or any other non-OK result skips the save step, disposes the dialog and
                // returns false.
                if (dialog.ShowDialog() == DialogResult.OK)
                {

                   // chama tela de save images
                   if (Class_Fo_Save.Form == null)
                   {
                       Class_Fo_Save.Form = new Fo_SaveFile();
                   }
                   Class_Fo_Save.IniciarForm( GlobalVars.PathMidia_Temp + "image.jpg", GlobalVars.PathMidia_AudioVideo, ".jpg");
                   // True only if the user confirmed the save; cancelling there gives false.
                   return Ldx_Dialogs.ShowDialog(Class_Fo_Save.Form, Form) == DialogResult.OK;
                }

                dialog.Dispose();
                dialog = null;

            }
            catch
            {
                // Any exception reactivates this form, disposes the dialog, shows an error and
                // ends in the false return.
                Ldx_Dialogs.Activate(_form);
                
                if (dialog != null) dialog.Dispose();
                Ldx_MBox.Erro("Houve problemas ao tentar localizar ou abrir o dispositivo de Áudio e Video!");
            }

            return false;
        }


        /// <summary>
        /// Iniciar captura de video sem audio.
        /// </summary>
        internal static bool StartCameraVideSemAudio()
        {
            // Same flow as StartCameraFoto, but in VideoOnly mode, writing video.mp4 and saving
            // with the .mp4 extension.
            CameraCaptureDialog dialog = new CameraCaptureDialog();

            try
            { 
               dialog.DefaultFileName = "video.mp4";
               dialog.Mode = CameraCaptureMode.VideoOnly;
               dialog.Owner = Form;
               dialog.StillQuality = CameraCaptureStillQuality.Normal;
               dialog.Title = "Exemplo Midia";
               dialog.VideoTypes = CameraCaptureVideoTypes.All;
               dialog.InitialDirectory = GlobalVars.PathMidia_Temp;


               if (dialog.ShowDialog() == DialogResult.OK)
               {
                   // chama tela de save images
                   if (Class_Fo_Save.Form == null)
                   {
                       Class_Fo_Save.Form = new Fo_SaveFile();
                   }
                   Class_Fo_Save.IniciarForm( GlobalVars.PathMidia_Temp + "video.mp4", GlobalVars.PathMidia_AudioVideo, ".mp4");
                   return Ldx_Dialogs.ShowDialog(Class_Fo_Save.Form, Form) == DialogResult.OK;
               }
                

                dialog.Dispose();
                dialog = null;

            }
            catch
            {
                Ldx_Dialogs.Activate(_form);
                
                if (dialog != null) dialog.Dispose();
                Ldx_MBox.Erro("Houve problemas ao tentar localizar ou abrir o dispositivo de Áudio e Video!");
            }

            return false;
        }

        /// <summary>
        /// Iniciar captura de video com audio.
        /// </summary>
        internal static bool StartCameraVideComAudio()
        {
            // Same flow again with VideoWithAudio. It shares the temp name video.mp4 with the
            // silent-video capture.
            CameraCaptureDialog dialog = new CameraCaptureDialog();

            try
            {
                dialog.DefaultFileName = "video.mp4";
                dialog.Mode = CameraCaptureMode.VideoWithAudio;
                dialog.Owner = Form;
                dialog.StillQuality = CameraCaptureStillQuality.Normal;
                dialog.Title = "Exemplo Midia";
                dialog.VideoTypes = CameraCaptureVideoTypes.All;
                dialog.InitialDirectory = GlobalVars.PathMidia_Temp;
                
                if (dialog.ShowDialog() == DialogResult.OK)
                {                 
                   // chama tela de save images
                   if (Class_Fo_Save.Form == null)
                   {
                       Class_Fo_Save.Form = new Fo_SaveFile();
                   }
                   Class_Fo_Save.IniciarForm( GlobalVars.PathMidia_Temp + "video.mp4", GlobalVars.PathMidia_AudioVideo, ".mp4");
                   return Ldx_Dialogs.ShowDialog(Class_Fo_Save.Form, Form) == DialogResult.OK;
                }

                dialog.Dispose();
                dialog = null;
                                
            }
            catch
            {
                Ldx_Dialogs.Activate(_form);

                if (dialog != null) dialog.Dispose();
                Ldx_MBox.Erro("Houve problemas ao tentar localizar ou abrir o dispositivo de Áudio e Video!");
            }

            return false;

        }


        /// <summary>
        /// Chamar form de captura de Audio
        /// </summary>
        internal static bool SomenteSom()
        {

            // The recorder form is created once and reused, like the save form.
            if (Class_Fo_RecorderWave.Form == null)
            {
                Class_Fo_RecorderWave.Form = new Fo_RecorderWave();
            }
            
            // Clears any som.wav left from an earlier capture before the recorder is given that
            // same path.
            Ldx_File.Deleta( GlobalVars.PathMidia_Temp + "som.wav" );
            Class_Fo_RecorderWave.IniciaForm(GlobalVars.PathMidia_Temp + "som.wav");

            // Only an OK from the recorder opens the save dialog; anything else returns false.
            if ( Ldx_Dialogs.ShowDialog(Class_Fo_RecorderWave.Form, _form) == DialogResult.OK )
            {
                // chama tela de save images
                if (Class_Fo_Save.Form == null)
                {
                    Class_Fo_Save.Form = new Fo_SaveFile();
                }
                Class_Fo_Save.IniciarForm(GlobalVars.PathMidia_Temp + "som.wav", GlobalVars.PathMidia_AudioVideo, ".wav");
                return (Ldx_Dialogs.ShowDialog(Class_Fo_Save.Form, Form) == DialogResult.OK);
            }

            return false;
        }


        /// <summary>
        /// Releases only the toolbar; Form itself is left as it is.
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
