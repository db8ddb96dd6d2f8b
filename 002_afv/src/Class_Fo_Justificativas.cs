/*
 * Keeps the state of a justification-picking form in static fields, so values last from one use of
 * the form to the next. IniciaForm builds the toolbar, loads the justifications of the given type
 * into the combo box and preselects the code of the justification passed in. Gravar checks that a
 * selection exists and then copies the chosen code, the observation text and the due date into
 * fields that the public properties expose. DestroyCloseForm frees the loaded table. Form must be
 * assigned before IniciaForm or Gravar runs.
 */
using System;
using System.Windows.Forms;
using System.Landix;
using ralraro;

namespace afv
{
    public static class Class_Fo_Justificativas
    {
        #region [[ atributos ]]
        private static Fo_Justificativa _form;
        /// <summary>
        /// Gravar replaces this with a new instance built from the selected code, so the starting
        /// instance is only seen before the first successful Gravar.
        /// </summary>
        private static Justificativa _justificativa = new Justificativa();
        private static Ldx_DbDataTable _dataset;
        private static Ldx_ToolBar _toolbar;
        /// <summary>
        /// This default and the one below stay in place until Gravar overwrites them.
        /// </summary>
        private static string _observacao = "";
        private static DateTime _vencimento = DateTime.Now;
        #endregion

        #region [[ atributos+ ]]
        public static Fo_Justificativa Form { get { return Class_Fo_Justificativas._form; } set { Class_Fo_Justificativas._form = value; } }
        public static Justificativa Justificativa { get { return _justificativa; } }
        public static string Observacao { get { return _observacao; } set { Class_Fo_Justificativas._observacao = value; } }
        public static DateTime Vencimento { get { return _vencimento; } set { Class_Fo_Justificativas._vencimento = value; } }
        public static Ldx_ToolBar Toolbar { get { return _toolbar; } set { Class_Fo_Justificativas._toolbar = value; } }
        #endregion


        #region [[ metodos ]]

            public static void IniciaForm(Justificativa justificativa, TPJUSTIFICATIVA _type)
            {
                //adiciona toolbar
                if (_toolbar != null) _toolbar.Dispose();
                // The old toolbar was disposed just above, so opening the form again does not
                // leave an earlier toolbar behind.
                _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
                _toolbar.AdicionaToolBar();
                Form.pnl_troca.Visible = false;

                //carrega dataset
                if (_dataset != null) _dataset.Dispose();
                // The previous table was disposed before this reload, and DestroyCloseForm frees
                // this one later.
                _dataset = afv.Justificativa.SelecionaJustificativas(_type);
                
                //bind cbx
                Form.cbx_justificativa.DisplayMember = "DSJUST";
                // Display and value members are set before DataSource, so the combo binds straight
                // to DSJUST for text and CDJUST for values.
                Form.cbx_justificativa.ValueMember = "CDJUST";
                Form.cbx_justificativa.DataSource = _dataset.DataSource;
                Form.cbx_justificativa.SelectedValue = justificativa.Codigo;
            }

            public static bool Gravar()
            {
                //valida
                if (Form.cbx_justificativa.SelectedValue == null)
                {
                    Ldx_MBox.Alerta("Escolha uma Justificativa!");
                    Form.cbx_justificativa.Focus();
                    // On this path the stored justification, observation and date keep their
                    // earlier values.
                    return false;
                }

                //forca criacao 
                _justificativa = new Justificativa(Form.cbx_justificativa.SelectedValue.ToString());

                //seta
                _observacao = Form.txt_obs.Text;
                // This is reached only after the selection check, so all three stored values
                // change together.
                _vencimento = Form.dtp_vencimento.Value;

                //retorna
                return true;
            }

            public static void DestroyCloseForm()
            {
                //finaliza dataset
                if (_dataset != null) _dataset.Dispose();
                // Setting this to null lets a later IniciaForm or DestroyCloseForm skip a second
                // Dispose.
                _dataset = null;
            }

        #endregion
    }
}
