/*
 * Drives the survey item form, where answers are entered question by question for each subgroup of
 * a group. IniciaForm fills the subgroup combo, ChangeComboItem loads that subgroup's questions
 * into the grid, and LoadNovaResposta shows one editor for the current question: a text box, a
 * date picker or an option list, chosen by type code. Next and Prior save the answer through
 * Gravar, mark the row "OK", and move to the next or previous question, crossing into the
 * neighbouring subgroup at either end. While _lockchange is true, the change handlers do nothing,
 * which keeps rebuilds from reloading answers partway through.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    public static class Class_Fo_PesquisaItem
    {
        private static Fo_PesquisaItem _form;
        public static Fo_PesquisaItem Form
        {
            get { return _form; }
            set { _form = value; }
        }

        private static Ldx_ToolBar _toolbar;

        /// <summary>
        /// Subgroup rows behind cbx_item (code CDSGPE, text DSSGPE).
        /// </summary>
        private static Ldx_DbDataTable _DTSUBITEM;
        /// <summary>
        /// Question rows for the current subgroup; the grid reads CDPERG from them and writes "OK"
        /// into their STATUS column.
        /// </summary>
        private static Ldx_DbDataTable _DTPERG;
        /// <summary>
        /// Grid wrapper over _DTPERG; its current row is the question being answered.
        /// </summary>
        private static Ldx_DataGrid _GRIDPERG;
        /// <summary>
        /// Option rows (CDITTP, DSITTP) for list-type questions, reloaded for each such question.
        /// </summary>
        private static Ldx_DbDataTable _DTRESP;
        /// <summary>
        /// Holds the group, current subgroup, question and answer values; Gravar writes the answer
        /// through it.
        /// </summary>
        private static PesquisaItem _pesqitem;

        /// <summary>
        /// Set around each combo or grid rebuild so the selection events those rebuilds raise don't
        /// reach ChangeComboItem or ChangeGridPergunta.
        /// </summary>
        private static bool _lockchange = true;
        public static void IniciaForm(PesquisaItem pesqitem)
        {
            _pesqitem = pesqitem;

            Modulo _mod = new Modulo(Modulo.TPModulos.PESQUISA);
            if (_toolbar != null) _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(_form, _form.pnl_cabecalho);
            _toolbar.Modulo = _mod;
            _toolbar.AdicionaToolBar();

            // All three editors are docked to fill the same area and hidden; LoadNovaResposta then
            // shows only the one that fits the question type.
            Form.txt_resp.Visible = false;
            Form.txt_resp.Dock = DockStyle.Fill;
            Form.lst_resp.Visible = false;
            Form.lst_resp.Dock = DockStyle.Fill;
            Form.dtp_resp.Visible = false;
            Form.dtp_resp.Dock = DockStyle.Fill;

            // The combo fills under the lock, so ChangeComboItem is called by hand afterwards to
            // load the first subgroup's questions.
            _lockchange = true;                       
            PreencheComboSubGrupo();
            _lockchange = false;            
            
            ChangeComboItem();
        }


        private static void PreencheComboSubGrupo()
        {
            Form.cbx_item.DataSource = null;
            if (_DTSUBITEM != null) _DTSUBITEM.Dispose();
            _DTSUBITEM = Pesquisa.SelecionaSubGrupos(_pesqitem.Grupo.Codigo);
            Form.cbx_item.DisplayMember = "DSSGPE";
            Form.cbx_item.ValueMember = "CDSGPE";
            Form.cbx_item.DataSource = _DTSUBITEM.DataSource;
        }

        /// <summary>
        /// Ignored while locked or when no subgroup is selected; otherwise it sets the subgroup,
        /// rebuilds the grid under the lock and then loads the answer for the grid's current row.
        /// </summary>
        public static void ChangeComboItem()
        {
            if (_lockchange) return;

            if (Form.cbx_item.SelectedIndex < 0) return;
            _pesqitem.SubGrupo = new PesquisaSubGrupo(Form.cbx_item.SelectedValue.ToString());

            _lockchange = true;
            PreencheGridPerguntas();
            _lockchange = false;
            
            LoadNovaResposta();
        }

        /// <summary>
        /// Each call disposes the previous table and grid wrapper and builds new ones, with a
        /// 260-wide question column and a 20-wide status column.
        /// </summary>
        private static void PreencheGridPerguntas()
        {
            if (_pesqitem == null) return;
            if (_DTPERG != null) _DTPERG.Dispose();
            _DTPERG = _pesqitem.SelecionaPerguntas();
            if (_GRIDPERG != null) _GRIDPERG.Dispose();
            _GRIDPERG = new Ldx_DataGrid(Form.dtg_pergunta, _DTPERG);
            _GRIDPERG.AddCollumn("Pergunta", "DSPERP", 260);
            _GRIDPERG.AddCollumn("Status", "STATUS", 20);
            _GRIDPERG.FullRowSelect = true;
            _GRIDPERG.InvertSelectColor = true;
            _GRIDPERG.LinkDataSet();
        }

        public static void ChangeGridPergunta()
        {
            if (_lockchange) return;
            LoadNovaResposta();          
        }

        /// <summary>
        /// Returns false and changes nothing when no grid row is selected; otherwise it builds the
        /// question from the CDPERG of the synced row.
        /// </summary>
        private static bool LoadNovaResposta()
        {
            if (_pesqitem == null) return false;
            if (!_GRIDPERG.Selected) return false;
            _GRIDPERG.Sync();

            _pesqitem.Pergunta = new PesquisaPergunta(_pesqitem.Grupo, _GRIDPERG.FieldByName("CDPERG").AsString);

            Form.txt_resp.Visible = false;
            Form.lst_resp.Visible = false;
            Form.dtp_resp.Visible = false;

            // Type codes I, F and S share the text box and are read as integer, decimal with Casas
            // places, and free text; D uses the date picker; any other code shows the option list.
            if (_pesqitem.Pergunta.Tipo.Codigo == "I" ||
                _pesqitem.Pergunta.Tipo.Codigo == "F" ||
                _pesqitem.Pergunta.Tipo.Codigo == "S")
            {
                if (_pesqitem.Pergunta.Tipo.Codigo == "I")
                {
                    Form.txt_resp.Text = "0";
                    // With PerguntaOK, the saved value replaces the default ("0", zero with Casas
                    // decimals, or empty); MaxLength is 8, 10 or 256 by type.
                    if (_pesqitem.PerguntaOK)
                        Form.txt_resp.Text = Convert.ToInt32(_pesqitem.VLDecimal).ToString();
                    Form.txt_resp.MaxLength = 8;
                }
                else if (_pesqitem.Pergunta.Tipo.Codigo == "F")
                {
                    Form.txt_resp.Text = new Ldx_Object(0.0000m).DecimalFormat(_pesqitem.Pergunta.Casas).AsString;
                    if (_pesqitem.PerguntaOK)
                        Form.txt_resp.Text = new Ldx_Object(_pesqitem.VLDecimal).DecimalFormat(_pesqitem.Pergunta.Casas).AsString;
                    Form.txt_resp.MaxLength = 10;
                }
                else if (_pesqitem.Pergunta.Tipo.Codigo == "S")
                {
                    Form.txt_resp.Text = "";
                    if (_pesqitem.PerguntaOK)
                        Form.txt_resp.Text = _pesqitem.VLString;
                    Form.txt_resp.MaxLength = 256;
                }
                Form.txt_resp.Visible = true;
                Form.txt_resp.SelectAll();
                Form.txt_resp.Focus();
            }
            else if (_pesqitem.Pergunta.Tipo.Codigo == "D")
            {
                Form.dtp_resp.Value = DateTime.Now;
                if (_pesqitem.PerguntaOK)
                    Form.dtp_resp.Value = Convert.ToDateTime(_pesqitem.VLString.Trim());

                Form.dtp_resp.Visible = true;
                Form.dtp_resp.Focus();
            }
            else
            {
                Form.lst_resp.DataSource = null;
                if (_DTRESP != null) _DTRESP.Dispose();
                _DTRESP = _pesqitem.Pergunta.Tipo.SelecionaValoresRespostas();
                Form.lst_resp.ValueMember = "CDITTP";
                Form.lst_resp.DisplayMember = "DSITTP";
                Form.lst_resp.DataSource = _DTRESP.DataSource;

                // The default option is the one whose description equals Pergunta.Default, or code
                // "0" if none matches; a saved answer overrides it with the code stored in
                // VLDecimal.
                string nu_resp = "0";
                if (_DTRESP.Locate("DSITTP = '" + _pesqitem.Pergunta.Default + "'"))
                    nu_resp = _DTRESP.FieldByName("CDITTP").AsString;
                
                Form.lst_resp.SelectedValue = nu_resp;
                if (_pesqitem.PerguntaOK)
                    Form.lst_resp.SelectedValue = Convert.ToInt32(_pesqitem.VLDecimal).ToString();

                Form.lst_resp.Visible = true;
                Form.lst_resp.Focus();
            }
            return true;
        }

        /// <summary>
        /// Copies the visible editor's value into _pesqitem by type, then saves. Blank I, F or S
        /// text and a list with no choice raise an alert and return false; a date is always taken.
        /// </summary>
        private static bool Gravar()
        {
            if (_pesqitem == null) return false;
            if (_GRIDPERG == null) return false;
            if (!_GRIDPERG.Selected) return false;

            _GRIDPERG.Sync();

            if (_pesqitem.Pergunta.Tipo.Codigo == "I" ||
                _pesqitem.Pergunta.Tipo.Codigo == "F" ||
                _pesqitem.Pergunta.Tipo.Codigo == "S")
            {
                if (_pesqitem.Pergunta.Tipo.Codigo == "I") 
                {
                    if (Form.txt_resp.Text.Trim().Length <= 0)
                    {
                        Ldx_MBox.Alerta("Digite uma resposta para a pergunta!");
                        return false;
                    }
                    _pesqitem.VLString = "";
                    // Dots and commas are stripped before conversion, so "1.234" becomes 1234;
                    // VLString is reset because only VLDecimal holds integer answers.
                    _pesqitem.VLDecimal = new Ldx_Object(Form.txt_resp.Text.Trim()).RemoveChars(new char[] { '.', ',' }).AsDecimal;
                    
                } else if (_pesqitem.Pergunta.Tipo.Codigo == "F")
                {
                    if (Form.txt_resp.Text.Trim().Length <= 0)
                    {
                        Ldx_MBox.Alerta("Digite uma resposta para a pergunta!");
                        return false;
                    }
                    _pesqitem.VLString = "";
                    // Decimal answers keep their separator and are converted as typed.
                    _pesqitem.VLDecimal = new Ldx_Object(Form.txt_resp.Text.Trim()).AsDecimal;
                } else if (_pesqitem.Pergunta.Tipo.Codigo == "S")
                {
                    if (Form.txt_resp.Text.Trim().Length <= 0)
                    {
                        Ldx_MBox.Alerta("Digite uma resposta para a pergunta!");
                        return false;
                    }
                    _pesqitem.VLString = Form.txt_resp.Text.Trim();
                    _pesqitem.VLDecimal = 0.0000m;
                }
            }
            else if (_pesqitem.Pergunta.Tipo.Codigo == "D")
            {
                _pesqitem.VLString = Form.dtp_resp.Value.ToString(Ldx_System.DateTimeFormat);
                _pesqitem.VLDecimal = 0.0000m;
            }
            else
            {
                if (Form.lst_resp.SelectedIndex < 0)
                {
                    Ldx_MBox.Alerta("Escolha uma resposta para a pergunta!");
                    return false;
                }
                _pesqitem.VLString = "";
                // The option code is stored in VLDecimal, which LoadNovaResposta later reads back
                // with Convert.ToInt32 to reselect it.
                _pesqitem.VLDecimal = new Ldx_Object(Form.lst_resp.SelectedValue.ToString()).RemoveChars(new char[] { '.', ',' }).AsDecimal;
            }
            return _pesqitem.Gravar();
        }

        /// <summary>
        /// Saves, then marks the row "OK". On a subgroup's last question it moves the combo to the
        /// next subgroup. After the last subgroup it asks whether to finish and closes the form if
        /// the user agrees; it returns true even when the user declines.
        /// </summary>
        public static bool Next()
        {
            if (_pesqitem == null) return false;
            if (_GRIDPERG == null) return false;
            if (!_GRIDPERG.Selected) return false;
            _GRIDPERG.Sync();

            if (!Gravar()) return false;

            _GRIDPERG.Edit();
            _GRIDPERG.FieldByName("STATUS").AsString = "OK";
            _GRIDPERG.Post();
            if (!_GRIDPERG.Next())
            {
                int result = Form.cbx_item.SelectedIndex;
                // With 3 subgroups, indexes 0 and 1 advance to 1 and 2, while index 2 (Count - 1)
                // goes to the finish prompt; the cast requires the combo's DataSource to be a
                // DataTable.
                if (result < ((DataTable)Form.cbx_item.DataSource).Rows.Count - 1)
                {                    
                    Form.cbx_item.SelectedIndex = result + 1;
                }
                else
                {
                    if (Ldx_MBox.Confirma("Deseja finalizar pesquisa " + _pesqitem.Pesquisa.Descricao +
                                          " para o Item " + _pesqitem.Grupo.Descricao + "?"))
                    {
                        Form.Close();
                        return true;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Mirror of Next. On a subgroup's first question, it selects the previous subgroup under
        /// the lock, rebuilds the grid by hand and moves to its last question so the walk continues
        /// backwards. On the very first question, it saves and stays.
        /// </summary>
        public static bool Prior()
        {
            if (_pesqitem == null) return false;
            if (_GRIDPERG == null) return false;
            if (!_GRIDPERG.Selected) return false;
            _GRIDPERG.Sync();

            if (!Gravar()) return false;

            _GRIDPERG.Edit();
            _GRIDPERG.FieldByName("STATUS").AsString = "OK";
            _GRIDPERG.Post();

            if (!_GRIDPERG.Prior())
            {
                int result = Form.cbx_item.SelectedIndex;
                if (result > 0)
                {
                    _lockchange = true;
                    Form.cbx_item.SelectedIndex = result - 1;
                    _pesqitem.SubGrupo = new PesquisaSubGrupo(Form.cbx_item.SelectedValue.ToString());
                    PreencheGridPerguntas();
                    _lockchange = false;
                    _GRIDPERG.Last();
                    LoadNovaResposta();
                }
            }
            
            return true;
        }

        internal static void KeyPressResp(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (_pesqitem == null) return;
            if (_pesqitem.Pergunta == null) return;
            if (_pesqitem.Pergunta.Tipo.Codigo == "I")
            {
                if (Ldx_KeyPress.IsInteger(ref e))
                    e.Handled = false;
                return;
            }
            else if (_pesqitem.Pergunta.Tipo.Codigo == "F")
            {
                TextBox txt = (TextBox)sender;
                if (Ldx_KeyPress.IsDoubleSinal(ref txt, ref e, _pesqitem.Pergunta.Casas))
                    e.Handled = false;
                return;
            }
            else if (_pesqitem.Pergunta.Tipo.Codigo == "S")
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// After confirmation, it removes the current subgroup's survey and reloads its questions
        /// under the lock, then loads the answer for the new current row.
        /// </summary>
        internal static bool ExcluirSubItem()
        {
            if (_pesqitem == null) return false;
            if (_GRIDPERG == null) return false;
            if (!_GRIDPERG.Selected) return false;
            _GRIDPERG.Sync();

            if(!Ldx_MBox.Confirma("Deseja remover pesquisa da marca " + _pesqitem.SubGrupo.Descricao + "?"))
                return false;

            if (_pesqitem.ExcluirSubItemPesquisa())
            {
                _lockchange = true;
                PreencheGridPerguntas();
                _lockchange = false;
                LoadNovaResposta();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false when there is no item, or when subgroups remain unsurveyed and the user
        /// declines to leave; otherwise it returns true.
        /// </summary>
        internal static bool VerificaFechamento()
        {
            if (_pesqitem == null) return false;
            if (_pesqitem.ExisteSubGruposSemPerquisar())
            {
                if(!Ldx_MBox.Confirma("Há marcas que não foram pesquisadas!\nDeseja sair?"))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Each field is set to null after disposal so the null checks in the next opening skip it.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_toolbar != null) _toolbar.Dispose();
            _toolbar = null;
            if (_DTSUBITEM != null) _DTSUBITEM.Dispose(); 
            _DTSUBITEM = null;
            if (_DTPERG != null) _DTPERG.Dispose();
            _DTPERG = null;
            if (_GRIDPERG != null) _GRIDPERG.Dispose();
            _GRIDPERG = null;
        }        
    }
}
