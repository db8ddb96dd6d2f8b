/*
 * Static controller behind a message-composition form, where every method works on one shared
 * Mensagem held in _mensagem. IniciaForm must run first, after Form is assigned: it binds the
 * message, builds the toolbar and fills the recipient and subject boxes from it. Para and Sobre
 * open child dialogs with that same message and re-read the boxes only when the dialog returns OK.
 * AnexarFiles adds entries to MensagemFiles and copies the chosen file into the temp media folder,
 * CarregaListAnexos rebuilds the attachment list from MensagemFiles, and VerAnexo opens the temp
 * copy. Gravar validates, asks for confirmation, copies the typed text into the message and saves
 * it.
 */
using System;
using System.Collections.Generic;
using System.Landix;
using System.Windows.Forms;
using System.IO;

namespace afv
{
    public static class Class_Fo_MensagemIncluir
    {
        #region Propriedades & Variaveis
        //Variaveis da Ficha
        private static Fo_MensagemIncluir _form;
        private static Ldx_ToolBar _toolbar;
        //Variaveis auxiliares
        private static Mensagem _mensagem;

        /// <summary>
        /// Must be assigned before IniciaForm, because every method dereferences Form's controls
        /// without a null check.
        /// </summary>
        public static Fo_MensagemIncluir Form
        {
            get { return _form; }
            set { _form = value; }
        }
        #endregion
        #region Iniciar e Destroy Form
        /// <summary>
        /// Any toolbar left from an earlier opening is disposed before a new one is built. Subject
        /// and body start empty, while the recipient and subject boxes come from the given message,
        /// so values the caller preset appear at once. The attachment panel starts hidden, and
        /// CarregaListAnexos shows it again when there are items.
        /// </summary>
        public static void IniciaForm(Mensagem mensagem)
        {
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.MensagemVisible = false;
            _toolbar.AdicionaToolBar();
            // Mensagem
            _mensagem = mensagem;
            Form.txt_assunto.Text = "";
            Form.txt_mensagem.Text = "";
            Form.txt_para.Text = _mensagem.ListaUsuarios(false);
            Form.txt_sobre.Text = _mensagem.ListaSobre(false);
            // Anexos
            Form.spl_anexo.Visible = false;            
            Form.pnl_anexo.Visible = false;
        }

        public static void VisualizaMensagemDetalhada()
        {
            string html = "";
            // GeraResumoMensagem fills html through the ref parameter, and the viewer opens only
            // when it returns true. The HTML form is created on first use and then reused.
            if (_mensagem.GeraResumoMensagem(ref html))
            {
                if (Class_Fo_HTML.Form == null)
                    Class_Fo_HTML.Form = new Fo_HTML();
                Class_Fo_HTML.Navigate(html, "Detalhamento de Mensagem");
                Ldx_Dialogs.ShowDialog(Class_Fo_HTML.Form, _form);
            }
        }

        /// <summary>
        /// Clear also removes the columns, so the single unnamed column is added again on each
        /// call. The panel is hidden first and shown only if at least one attachment was listed.
        /// </summary>
        public static void CarregaListAnexos()
        {
            Form.pnl_anexo.Visible = false;
            // Carrega lsvw_anexo           Anexos da Mensagem  
            Form.lvw_anexo.Clear();
            Form.lvw_anexo.Columns.Add("", -2, HorizontalAlignment.Left);
            Form.lvw_anexo.SmallImageList = GlobalVars.ImageTipoFiles;
            foreach (MensagemFile mf in _mensagem.MensagemFiles)
            {
                System.Windows.Forms.ListViewItem item1 = new System.Windows.Forms.ListViewItem(mf.File.Descricao);
                // The FileTipo.TPfile value is used directly as an index into
                // GlobalVars.ImageTipoFiles, so the enum's numbering must match the image order in
                // that list.
                item1.ImageIndex = (Int32)mf.File.FileTipo.TPfile;
                Form.lvw_anexo.Items.Add(item1);
            }
            //Mensagem com anexos
            if (Form.lvw_anexo.Items.Count > 0)
            {
                Form.pnl_anexo.Visible = true;
            }
        }

        /// <summary>
        /// The recipient dialog is created once and reused, and it is re-initialised with the
        /// current message each time. On Cancel the text box keeps its old value.
        /// </summary>
        public static void Para()
        {
            //Abre tela de destinatarios da mensagem
            if (Class_Fo_MensagemPara.Form == null)
                Class_Fo_MensagemPara.Form = new Fo_MensagemPara();
            Class_Fo_MensagemPara.IniciaForm(_mensagem);

            if (Ldx_Dialogs.ShowDialog(Class_Fo_MensagemPara.Form, _form) == DialogResult.OK)
            {
                Form.txt_para.Text = _mensagem.ListaUsuarios(false);
            }
        }

        /// <summary>
        /// Works the same way as Para, for the subject list and txt_sobre.
        /// </summary>
        public static void Sobre()
        {
            //Abre tela de assuntos relacionados a mensagem
            if (Class_Fo_MensagemSobre.Form == null)
                Class_Fo_MensagemSobre.Form = new Fo_MensagemSobre();
            Class_Fo_MensagemSobre.IniciaForm(_mensagem);

            if (Ldx_Dialogs.ShowDialog(Class_Fo_MensagemSobre.Form, _form) == DialogResult.OK)
            {
                Form.txt_sobre.Text = _mensagem.ListaSobre(false);
            }
        }

        /// <summary>
        /// Checks run in a fixed order: recipients, then subject, then body. The first failure
        /// shows one alert and returns false, and for the two text checks it also focuses the blank
        /// box. Because of Trim, a subject of only spaces counts as empty.
        /// </summary>
        private static bool VerificaMensagem()
        {
            if (_mensagem.MensagemUsuarios.Count <= 0)
            {
                Ldx_MBox.Alerta("Selecione pelo menos um usuário para receber a mensagem!");
                return false;
            }

            if (Form.txt_assunto.Text.Trim().Length <= 0)
            {
                Ldx_MBox.CampoEmBranco("Assunto");
                Form.txt_assunto.Focus();
                return false;
            }

            if (Form.txt_mensagem.Text.Trim().Length <= 0)
            {
                Ldx_MBox.CampoEmBranco("Mensagem");
                Form.txt_mensagem.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false without saving when validation fails or the user declines. The typed texts
        /// pass through DelSql before they are stored, both dates are set to the current time, and
        /// the result is whatever Incluir(true) returns.
        /// </summary>
        public static bool Gravar()
        {
            if (!VerificaMensagem())
                return false;
            if (!Ldx_MBox.Confirma("Deseja realmente gravar Mensagem?"))
                return false;
            
            _mensagem.Assunto = new Ldx_Object(Form.txt_assunto.Text).DelSql().AsString;
            _mensagem.Descricao = new Ldx_Object(Form.txt_mensagem.Text).DelSql().AsString;
            _mensagem.Data = DateTime.Now;
            _mensagem.DataVigencia = DateTime.Now;

            return _mensagem.Incluir(true);
        }

        /// <summary>
        /// Compares File.Codigo with a bare file name using ordinal, case-sensitive ==, so "A.jpg"
        /// and "a.jpg" count as different files.
        /// </summary>
        private static bool ArquivoAnexado(string filename)
        {
            foreach (MensagemFile fa in _mensagem.MensagemFiles)
            {
                if (fa.File.Codigo == filename)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Opens a new picker form on every call. Only the file name without its folder is
        /// compared, so a same-named file from another folder is rejected. Codigo and Descricao are
        /// both set to that name, and FileTipo stays unchanged when GetTypeFile returns null. The
        /// list view is not touched here.
        /// </summary>
        public static bool AnexarFiles()
        {
            Class_Fo_ManterAudioVideo.Form = new Fo_ManterAudioVideo();
            Class_Fo_ManterAudioVideo.IniciarForm(false);
            if (Ldx_Dialogs.ShowDialog(Class_Fo_ManterAudioVideo.Form, _form) == DialogResult.OK)
            {
                string filename = Class_Fo_ManterAudioVideo.Arquivo;
                if (ArquivoAnexado(Path.GetFileName(filename)))
                {
                    Ldx_MBox.Alerta("Arquivo " + Path.GetFileName(filename) + " já foi anexado!");
                    return false;
                }
                    
                File f = new File();
                f.Codigo = Path.GetFileName(filename);
                f.Descricao = Path.GetFileName(filename);
                FileTipo ft = new FileTipo().GetTypeFile(Path.GetExtension(filename));
                if (ft != null)
                    f.FileTipo = ft;
                _mensagem.MensagemFiles.Add(new MensagemFile(_mensagem, f));
                // The target path is built by plain concatenation, so PathMidia_Temp must end with
                // a separator. The copy overwrites any earlier file of the same name, and VerAnexo
                // opens this copy.
                Ldx_File.Copia(filename, GlobalVars.PathMidia_Temp + Path.GetFileName(filename), true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each selected row's text, which is the Descricao that AnexarFiles set equal to Codigo,
        /// is matched against Codigo. Only the first match is removed, and break leaves the
        /// enumeration right after Remove, so it never continues over the changed collection. The
        /// list view is not refreshed here.
        /// </summary>
        internal static bool RemoverFiles()
        {
            if (Form.lvw_anexo.Items.Count <= 0)
            { Ldx_MBox.Alerta("Não existe anexo para remover!"); return false; }
            ListView.SelectedIndexCollection sel = Form.lvw_anexo.SelectedIndices;
            if (sel.Count <= 0)
            { Ldx_MBox.Alerta("Escolha um anexo para remover!"); return false; }
            foreach (int select in sel)
            {
                string filename = Form.lvw_anexo.Items[select].Text;
                foreach (MensagemFile mf in _mensagem.MensagemFiles)
                {
                    if (mf.File.Codigo == filename)
                    {
                        _mensagem.MensagemFiles.Remove(mf);
                        break;
                    }
                }
            }
            return true;
        }

        public static void VerAnexo()
        {
            // Does nothing while the list is hidden. Only the first selected item is opened, from
            // the temp media folder.
            if (Form.lvw_anexo.Visible)
            {
                if (Form.lvw_anexo.SelectedIndices.Count <= 0)
                {
                    Ldx_MBox.Alerta("Selecione um anexo!");
                    return;
                }
                else
                {
                    Ldx_System.ShellExecute(GlobalVars.PathMidia_Temp + Form.lvw_anexo.Items[Form.lvw_anexo.SelectedIndices[0]].Text, "", false);
                }
            }
        }

        /// <summary>
        /// Only the toolbar is released; _mensagem and the form reference are kept.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_toolbar!=null)
                _toolbar.Dispose();
            _toolbar = null;
        }
        #endregion
    }
}
