/*
 * Drives a transmission progress screen for an LmmcBaseAPI run. IniciaForm binds the API's
 * Processo delegate and a ralraro.WinMsg callback to the shared static Fo_GaugeTransmissao, and
 * Execute hands the API that message window's handle. Messages arriving there go to ShowXmit,
 * which reads ralraro.MMC.proc_state() and turns each known state into a status text, a progress
 * maximum from the file size, a progress value from bytes transferred, or a reset. Form must be
 * assigned before IniciaForm, and IniciaForm must run before either Execute, because both use
 * lmmcapi and WinXmitCallback.
 */
using System.Landix;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;


namespace afv
{
    public static class Class_Fo_GaugeTransmissao
    {

        #region [ CONTANTES ]
         #endregion [ CONTANTES ]


        #region [ STATIC VARIAVEIs ]

        private static Fo_GaugeTransmissao _form;
        /// <summary>
        /// Message window created in IniciaForm. Its Hwnd is what both Execute overloads pass to
        /// the API, its callback is ShowXmit, and DestroyCloseForm disposes it.
        /// </summary>
        private static ralraro.WinMsg WinXmitCallback;
        private static LmmcBaseAPI lmmcapi;
        #endregion [ STATIC VARIAVEIs ]

                
        #region [ METODOS ]


        public static Fo_GaugeTransmissao Form
        {
            get { return _form; }
            set { _form = value; }
        }

        /// <summary>
        /// Inicar a tela de controle do Aplicativo
        /// </summary>
        public static void IniciaForm( LmmcBaseAPI _lmmcapi, string titulo)
        {
            lmmcapi = _lmmcapi;
            // Pointing Processo at AtualizaProcesso lets the API set the lbl_processo text through
            // that delegate.
            lmmcapi.Processo = new LmmcBaseAPI.DLPROCESSO(AtualizaProcesso);

            Form.lbl_titulo.Text  = titulo;

            //show gauge
            WinXmitCallback = new ralraro.WinMsg();
            WinXmitCallback.SetCallback(new ralraro.WinMsg.Callback(ShowXmit));
            
            // Clears the status label and zeroes the bar and both byte labels, so a new run starts
            // blank.
            AtualizaProcesso("");
            ResetProgressBar();
        }

        public static bool Execute(Usuario _usuario)
        {
            Form.BringToFront();
            Form.Refresh();
            // Refresh repaints the gauge before the API call starts; the other overload uses
            // Application.DoEvents instead.
            bool ret = lmmcapi.Execute(_usuario, WinXmitCallback.Hwnd);
            return ret;
        }


        public static bool Execute(Usuario _usuario, int _flag, string _fileret)
        {
            Form.BringToFront();
            Application.DoEvents();

            bool ret = lmmcapi.Execute(_usuario, WinXmitCallback.Hwnd, _flag, _fileret);
            return ret;
        }

        public static void ResetProgressBar()
        {
            Form.ppg_Transmissao.Minimum = 0;
            Form.ppg_Transmissao.Maximum = 0;
            Form.ppg_Transmissao.Value = 0;
            Form.ppg_Transmissao.Update();
            
            Form.lbl_curr.Text = "0 bytes";
            Form.lbl_curr.Update();

            Form.lbl_total.Text = "0 bytes";
            Form.lbl_total.Update();

        }

        public static void SetMaxProgressBar(int Max)
        {
            // ProgressBar.Value has to stay within Minimum and Maximum, and a reset leaves Maximum
            // at 0, so this must run before SetValueProgressBar for the same file.
            Form.ppg_Transmissao.Maximum = Max;
            Form.ppg_Transmissao.Update();
            Form.lbl_total.Text = Max.ToString() + " bytes";
            Form.lbl_total.Update();
        }

        public static void SetValueProgressBar(int Value)
        {
            Form.ppg_Transmissao.Value = Value;
            Form.ppg_Transmissao.Update();
            Form.lbl_curr.Text = Value.ToString() + " bytes";
            Form.lbl_curr.Update();

        }

        public static void AtualizaProcesso(string Msg)
        {
            Form.lbl_processo.Text = Msg;
            Form.lbl_processo.Update();
        }


        public static void DestroyCloseForm()
        {
            WinXmitCallback.Dispose();
        }

        public static void ShowXmit(Microsoft.WindowsCE.Forms.Message m)
        {
            
            // Every other message number is ignored, and for those the form is not brought to
            // front either.
            if (m.Msg != 1324)
            {
                return;
            }

            // States not listed fall through the switch without changing the display. For example,
            // state 201 shows the file name and sets the bar maximum to file_size(), and each
            // later 202 moves the bar to file_transf() bytes.
            switch (ralraro.MMC.proc_state())
            {
                // FIM TRANSMISSAO
                case 200:
                case 300:
                case 400:
                    AtualizaProcesso("");
                    ResetProgressBar();
                    break;

                // SEND FILES
                case 201:
                    AtualizaProcesso("Enviando arquivo" + ralraro.MMC.file_name());
                    SetMaxProgressBar(ralraro.MMC.file_size());
                    break;

                case 301:
                    AtualizaProcesso("Recebendo arquivo " + ralraro.MMC.file_name());
                    SetMaxProgressBar(ralraro.MMC.file_size());
                    break;
                case 202:
                case 302:
                    SetValueProgressBar(ralraro.MMC.file_transf());
                    break;

                // AGUARDAD TERMINO
                case 203:
                case 303:
                    AtualizaProcesso("Certificando conteudo transferido ...");
                    break;

                // FIM TRANSMISSAO
                case 204:
                case 304:
                case 407:
                    AtualizaProcesso("");
                    ResetProgressBar();
                    break;

                // OBTENDO PID
                case 403:
                    AtualizaProcesso("Obtento Identificador de Processo ...");
                    break;

                // EXECUTANDO
                case 405:
                    AtualizaProcesso("Processando remotamente ...");
                    break;
            }
            Form.BringToFront();
        }

        #endregion [ METODOS ]

    }
}
