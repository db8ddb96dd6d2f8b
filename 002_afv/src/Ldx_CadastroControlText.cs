using System;
using System.Windows.Forms;
using System.Drawing; 
using Microsoft.WindowsCE.Forms;
using System.Data.SQLite;
using System.Landix;


namespace afv
{
    /// <summary>
    /// Classe responsável pelo controle de textbox
    /// </summary>     
    class Ldx_CadastroControlText : Ldx_CadastroControlBase
    {

        //Control
        private TextBox _text = null;
        private bool disposed = false;
   
        #region [ PROPRIEDADES ]


        /// <summary>
        /// Retorna ou seta o position Left
        /// </summary>
        internal override int Left
        {
            get
            {
                // Left is applied to both the base and the text box, so the label and the box stay
                // left-aligned.
                return base.Left;
            }
            set
            {
                base.Left = value;
                _text.Left = value;
            }
        }

        /// <summary>
        /// Retorna ou seta o position Top
        /// </summary>
        internal override int Top
        {
            get
            {
                return base.Top;
            }
            set
            {          
              base.Top = value;
              // The text box sits directly under the label, so Top must go through base first and
              // then add the label height.
              _text.Top = base.Top + base.Heigth;
            }
        }

        /// <summary>
        /// Retorna o height do objectivo
        /// </summary>  
        internal override int Heigth
        {
            get
            {
               // Total height is the label, then the text box, then a 3-pixel gap. For example, 14
               // + 20 + 3 gives 37.
               return base.Heigth + _text.Height + 3;
            }
        }

        /// <summary>
        /// Retorna os control [ label, string ]
        /// </summary>
        internal override Control[] Controles
        {
            get
            {
                if (base.Controles != null)
                {
                    // Returns the base label and the text box, in that order. Returns null
                    // whenever the base has no controls.
                    Control[] Ct = new Control[2];
                    Ct[0] = base.Controles[0];
                    Ct[1] = _text;
                    return Ct;
                }
                return null;
            }
        }

        /// <summary>
        /// Retorna ou seta o text do TextBox
        /// </summary>
        internal override object Value
        {
            get
            {   
                // An empty or blank text box yields an empty string, even for decimal fields. It
                // never yields zero.
                object text = "";
                //décimal
                if (_text.Text.Trim().Length > 0)
                {
                   text = _text.Text.Trim();
                   // For type "F", the displayed text may carry the format's currency characters.
                   // R, $ and parentheses are removed before Convert.ToDecimal parses it.
                   if (_field.Resposta.IDType == "F")
                   {
                       text = Convert.ToDecimal((_text.Text.Trim().Length > 0 ? new Ldx_Object(_text.Text.Trim()).RemoveChars('R', '$',  '(' , ')').AsString : "0"));
                   }
                }

                // The parsed value is written back to base so base.Value always matches what the
                // getter returns.
                base.Value = text;
                return base.Value;
            }
            set
            {  
                base.Value = value;
                // Decimal fields are shown with _field.Format. A blank value is shown as 0
                // formatted, never as an empty box.
                if (_field.Resposta.IDType == "F")
                { 
                   _text.Text = Convert.ToDecimal(((value.ToString().Trim().Length > 0 ) ? value.ToString().Trim() : "0")).ToString( _field.Format);
                }
                else
                {
                   _text.Text = value.ToString();
                }
            }
        }        

        /// <summary>
        /// Retorna ou seta o Before Value do Controle
        /// </summary>
        internal override object BeforeValue
        {
            get
            {
                // Uses the same parsing rules as Value, applied to the value recorded before
                // editing, so both can be compared as the same type.
                object text = "";
                //décimal
                if (base.BeforeValue.ToString().Trim().Length > 0)
                {
                   text = base.BeforeValue.ToString().Trim();

                   if (_field.Resposta.IDType == "F")
                   {
                       text = Convert.ToDecimal((base.BeforeValue.ToString().Trim().Length > 0 ? new Ldx_Object(base.BeforeValue.ToString().Trim()).RemoveChars('R', '$', '(', ')').AsString : "0"));
                   }
                }
                base.BeforeValue = text;
                return base.BeforeValue;
            }
            set
            {              
                base.BeforeValue = value;
            }

        }

        #endregion [ PROPRIEDADES ]


        #region [ METODOS ]

        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="field">Ref afv_cfield</param>
        public Ldx_CadastroControlText(Ldx_CadastroField field):base (field)
        {	
            // The box is single-line and ignores Return and Tab so that those keys reach the base
            // key handler. Its width is shared by every field on the cadastro.
            _text = new TextBox();
            _text.AcceptsReturn = false;
            _text.AcceptsTab = false;
            _text.BorderStyle = BorderStyle.FixedSingle;
            _text.MaxLength = field.MaxLen;
            _text.Font = field.Font;
            _text.Multiline = false;
            _text.ReadOnly = field.ReadOnly;
            _text.TabIndex = field.Ordem;
            _text.TabStop = true;
            _text.Text = "";
            _text.TextAlign = HorizontalAlignment.Left;
            _text.Visible = !field.Hide;
            _text.Width = field.Aba.Cadastro.MaxWidth;
            _text.KeyPress += new KeyPressEventHandler(base_keypress);
            _text.GotFocus += new EventHandler(base_gotofocus);
            _text.LostFocus += new EventHandler(base_lostfocus);
        }

        internal override void base_gotofocus(object Sender, System.EventArgs e)
        {
                // On focus, a decimal field switches from its display format to a plain number
                // with CasasDecimais places. This lets the user edit digits without the currency
                // characters.
                if (_field.Resposta.IDType == "F")
                {
                    _text.Text = new Ldx_Object((Value.ToString().Trim().Length > 0 ? Value.ToString().Trim() : "0")).DecimalFormat(_field.CasasDecimais).AsString;
                }
            // Selecting everything means typing replaces the old value instead of appending to it.
            _text.SelectAll();
        }

        internal override void base_lostfocus(object Sender,System.EventArgs e)
        {
            if (_field.Resposta.IDType == "F")
            {                
                // The plain text is parsed here and assigned through the Value setter, which
                // formats it again for display. A blank box becomes 0.
                Value =  Convert.ToDecimal((_text.Text.Trim().Length > 0 ? _text.Text.Trim() : "0"));
            }
            else
            {
                Value = _text.Text.Trim();
            }         
        }


        /// <summary>
        /// Verifica se controle está vazio
        /// </summary>
        /// <returns>Retorna true caso o controle não esteja preenchido</returns>
        internal override bool VerificaControlVazio()
        {
            // Uses the Value getter, so a decimal field only counts as empty when its box is
            // blank.
            if (Value.ToString().Trim().Length > 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>     
        /// Move o cursor para o controle
        /// </summary>
        internal override void Focus()
        {
            _text.Focus();
            _text.SelectAll();
        }

   
        /// <summary>
        ///  Efetua a limpeza das propriedades da classe.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
                // Check to see if Dispose has already been called.
            if(!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    _field.Aba.TabPage.Controls.Remove(_text);
                    // Handlers are detached before the box is disposed so no focus or key event
                    // reaches a disposed control.
                    _text.KeyPress -= new KeyPressEventHandler(base_keypress);
                    _text.GotFocus -= new EventHandler(base_gotofocus);
                    _text.LostFocus -= new EventHandler(base_lostfocus);
                    _text.Dispose();  
                    base.Dispose();
                }
            }			
            // The flag is set even when disposing is false, so managed cleanup is skipped on any
            // later call.
            disposed = true;
        }

        // This Dispose method is sufficient for our purposes.
        public override void Dispose()
        {
            // Call Dispose with true.
            Dispose(true);
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }


        #endregion [ METODOS ]
    }
}
