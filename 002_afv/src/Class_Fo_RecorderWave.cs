/*
 * Drives an audio recording form through static state. IniciaForm stores the target file name,
 * rebuilds the header toolbar, resets the labels and trackbar and fills the device list. StartWave
 * opens a WaveIn recorder and starts a background thread that runs the form's counter, and
 * StopWave stops the recorder and saves the audio to the stored file. The static wi field links
 * StartWave to StopWave and is null whenever no recording is open. Form must be assigned before
 * any call, and DestroyCloseForm releases the toolbar when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Threading;
using Microsoft.WindowsCE.Forms;
using Windows.Data;
using System.Landix;

namespace afv
{
    public class Class_Fo_RecorderWave
    {
        //constante que determina a maior duração do áudio gravado em minutos
        private const int MAXMIN = 5;

        private static Fo_RecorderWave _form;

        public static Fo_RecorderWave Form
        {
            get { return _form; }
            set { _form = value; }
        }

        /// <summary>
        /// The open recorder shared by StartWave and StopWave; StopWave treats null as nothing to
        /// stop.
        /// </summary>
        private static WaveIn wi;

        private static Ldx_ToolBar _toolbar;

        private static string _filename;

        //inicia a form relacionada a gravacao
        public static void IniciaForm(string filename)
        {
            _filename = filename;            

            // A toolbar left from an earlier opening that did not pass through DestroyCloseForm is
            // disposed before a new one is attached to the header panel.
            if (_toolbar != null)
            {
                _toolbar.Dispose();
            }

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);

            _toolbar.MensagemVisible = false;

            _toolbar.AdicionaToolBar();

            Form.btn_iniciar.Enabled = true;

            Form.btn_parar.Enabled = true;
            
            Form.lbl_segini.Text = "0 seg.";

            // The end label shows MAXMIN in seconds: 5 * 60 = 300 gives "300 seg.".
            Form.lbl_segfim.Text = Convert.ToString(MAXMIN * 60) + " seg.";

            Form.tck_seg.Minimum = 0;
            
            Form.tck_seg.Maximum = MAXMIN;

            Form.tck_seg.Value = 0;

            Form._value = 0;

            //carrega os dispositivos de gravacao
            try
            {
                // This recorder exists only to fill the device list; the finally block disposes it
                // and clears wi, so StopWave returns false until StartWave runs.
                wi = new WaveIn();

                wi.LoadDevices(Form.cbx_device);
            }
            finally
            {
                if(wi != null)
                    wi.Dispose();
                wi = null;
            }
        }


        //FUNCOES DA GRAVACAO DE MENSAGEM
        public static void StartWave()
        {
            try
            {
                // A nonzero result from Preload or Start counts as failure, and both paths dispose
                // the recorder and clear wi before the message. The first Preload argument is
                // MAXMIN in milliseconds: 5 * 60 * 1000 = 300000.
                wi = new WaveIn();

                //prepara a gravacao alocando um espaco de gravacao de até 5 min
                if (wi.Preload((MAXMIN * 60 * 1000), 262144) != 0)
                {
                    if(wi != null)
                        wi.Dispose();
                    wi = null;
                    Ldx_MBox.Erro("Erro ao alocar buffer para gravação");
                    return;
                }

                //inicia agravacao
                if (wi.Start() != 0)
                {
                    if(wi != null)
                        wi.Dispose();
                    wi = null;

                    Ldx_MBox.Erro("Erro ao iniciar gravação");
                    return;
                }

                Form.lbl_segini.Text = "0 seg.";

                Form.tck_seg.Minimum = 0;

                Form.tck_seg.Value = 0;

                Form._value = 0;

                // The thread runs the form's _Start with the delegate to incsegundos; as a
                // background thread it does not keep the process alive if the application exits
                // while recording.
                Form._refresh = new Fo_RecorderWave.DRefresh(_form.incsegundos);

                Form._thr = new Thread(Form._Start);

                Form._thr.IsBackground = true;

                Form._thr.Start();

                // Start stays disabled while recording so a second StartWave cannot replace wi;
                // StopWave and the catch block enable it again.
                Form.btn_iniciar.Enabled = false;
            }
            catch
            {
                Form.btn_iniciar.Enabled = true;

                if (wi != null)
                {
                    wi.Dispose();

                    wi = null;
                }

                Ldx_MBox.Erro("Erro ao iniciar gravação");
            }
        }

        /// <summary>
        /// Returns true only when a recording was open, stopped and saved to the name given to
        /// IniciaForm with a zero result from Save; returns false without touching the form when wi
        /// is null or Done reports true.
        /// </summary>
        public static bool StopWave()
        {
            //verifica se eo obj. existe
            if (wi == null)
                return false;

            bool _bret = false;

            //verifica se iniciou a gravacao	
            if (wi.Done())
                return false;	//na anulou a gravacao aqui

            try
            {
                wi.Stop();

                // The counter thread is aborted before saving; the finally block aborts it again
                // and ignores any exception, so it also ends when Stop or Save throws.
                Form._thr.Abort();

                //salva a gravacao
                if (wi.Save(_filename) != 0)
                {
                    Ldx_MBox.Erro("Erro ao salvar arquivo .wav");
                }
                else
                    _bret = true;
            }
            finally
            {
                try
                {
                    Form._thr.Abort();
                }
                catch
                {
                }

                //atualiza os botoes
                Form.btn_iniciar.Enabled = true;
                
                // Whatever the outcome the recorder is disposed and wi cleared, so a recording can
                // be stopped only once.
                if (wi != null)
                {
                    wi.Dispose();

                    wi = null;
                }
            }
            return _bret;
        }

        //FUNCOES DE RAMO PRINCIPAL AO GERENCIAMENTO DA FORM
        //fecha a form relacionada a gravacao
        internal static void DestroyCloseForm()
        {
            // Clearing the field keeps IniciaForm from disposing the same toolbar twice.
            if (_toolbar != null)
                _toolbar.Dispose();

            _toolbar = null;
        }
    }
}
