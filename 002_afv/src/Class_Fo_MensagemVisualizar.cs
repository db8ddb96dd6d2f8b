/*
 * Shows one message read-only. IniciaForm fills in the sender or recipients, subject, text and
 * attachment list; VisualizaMensagemDetalhada opens an HTML summary; VerAnexo opens the selected
 * attachment; ClosingForm records the reading. _saida is set in IniciaForm and read again by
 * ClosingForm, so IniciaForm must run first. A read record is written on close only when the
 * reader is not the sender.
 */
#define SFA
using System;
using System.Landix;
using System.Windows.Forms;

namespace afv
{

    public static class Class_Fo_MensagemVisualizar
    {
        private static Fo_MensagemVisualizar _form;
        private static Ldx_ToolBar _toolbar;
        private static Mensagem _mensagem;
        private static bool _saida;

        public static Fo_MensagemVisualizar Form
        {
            get { return _form; }
            set { _form = value; }
        }
 

        public static void IniciaForm(Mensagem mensagem)
        {
            if (_toolbar != null)
                _toolbar.Dispose();

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.MensagemVisible = false;
            _toolbar.AdicionaToolBar();


            _mensagem = mensagem;
            // True when the logged user is the sender. In that case the From/To field lists the
            // recipients; otherwise it shows the sender.
            _saida = (_mensagem.Usuario.Codigo == GlobalVars.Usuario.Codigo);


            if (_saida)
            {
                Form.lbl_paramdepara.Text = "Para";
                Form.txt_depara.Text = _mensagem.ListaUsuarios(false);
            }
            else
            {
                Form.lbl_paramdepara.Text = "De";
                Form.txt_depara.Text = _mensagem.Usuario.Descricao;
            }

            Form.txt_sobre.Text = _mensagem.ListaSobre(false);
            Form.txt_assunto.Text = _mensagem.Assunto;
            Form.txt_texto.Text = _mensagem.Descricao;

            // The attachment panel and splitter start hidden and are shown only when the message
            // has attachments, so a reused form does not keep the previous message's layout.
            Form.pnl_anexo.Visible = false;
            Form.spt_anexo.Visible = false;
           

            if (_mensagem.PossuiAnexo)
            {
                Form.pnl_anexo.Visible = true;
                Form.spt_anexo.Visible = true;
                CarregaListAnexos();
            }
        }


        public static void VisualizaMensagemDetalhada()
        {
            string _arqindex = "";

            // The summary file path comes back through the ref argument, and nothing is shown if
            // generation fails. The shared HTML form is created on first use.
            if (_mensagem.GeraResumoMensagem(ref _arqindex))
            {
                if (Class_Fo_HTML.Form == null)
                    Class_Fo_HTML.Form = new Fo_HTML();

                Class_Fo_HTML.Navigate(_arqindex, "Detalhamento de Mensagem");
                Ldx_Dialogs.ShowDialog(Class_Fo_HTML.Form, Form);
            }
        }

        private static void CarregaListAnexos()
        {
            Form.lvw_anexo.Clear();
            // A single column with width -2, which in Windows Forms sizes it to fill the list.
            // Each item's image index is the numeric value of its file type, looked up in the
            // shared file-type image list.
            Form.lvw_anexo.Columns.Add("", -2, HorizontalAlignment.Left);
            Form.lvw_anexo.SmallImageList = GlobalVars.ImageTipoFiles;

            ListViewItem _lstitm;

            foreach (MensagemFile msgfile in _mensagem.MensagemFiles)
            {
                _lstitm = new ListViewItem(msgfile.File.Descricao);
                _lstitm.ImageIndex = (int)msgfile.File.FileTipo.TPfile;
                Form.lvw_anexo.Items.Add(_lstitm);
            }
        }


        public static void ClosingForm()
        {
            if (!_saida)
            {
                bool ret = false;

                MensagemUsuario _msgusu = new MensagemUsuario(_mensagem, GlobalVars.Usuario);
                // If no read row exists yet for this user, both first and last reading get the
                // current time and a row is inserted. Otherwise only the last reading is updated,
                // plus the first reading if the row is not yet marked as read.
                if (_msgusu.IsEmpty)
                {
                    _msgusu.DataPrimeiraLeitura = System.DateTime.Now;
                    _msgusu.DataUltimaLeitura = System.DateTime.Now;
                    ret = _msgusu.Incluir();
                }
                else
                {
                    _msgusu.DataUltimaLeitura = System.DateTime.Now;

                    if (!_msgusu.Lida)
                        _msgusu.DataPrimeiraLeitura = System.DateTime.Now;

                    ret = _msgusu.Editar();
                }

                // The dialog result becomes OK only when the read row was saved.
                if (ret)
                    Form.DialogResult = DialogResult.OK;
            }
        }

        internal static void VerAnexo()
        {
            if (Form.lvw_anexo.Visible)
            {
                if (Form.lvw_anexo.SelectedIndices.Count <= 0)
                {
                    Ldx_MBox.Alerta("Selecione um anexo!");
                    return;
                }

                // The path is the temp media folder joined with the selected item's text. Only the
                // first selected item is opened.
                Ldx_System.ShellExecute(GlobalVars.PathMidia_Temp + Form.lvw_anexo.Items[Form.lvw_anexo.SelectedIndices[0]].Text, "", false);
            }
        }

        public static void DestroyCloseForm()
        {
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = null;

        }
    }

}
