/*
 * Builds the caption label for one form field and holds the field's current and previous values,
 * as the base that input controls extend. The constructor styles the label from the field and then
 * sizes it by measuring its text. A required field gets a red label with an asterisk, and a hidden
 * field gets a hidden label. Position, height, control list, value and focus members are virtual,
 * so a derived control can add its own input and move it with the label. base_keypress filters
 * typed keys by the bit flags in the field's CombinacaoDigitacao, and Dispose takes the label off
 * its tab page before freeing it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Landix;
using System.Drawing;

namespace afv
{
    public class Ldx_CadastroControlBase : IDisposable
    {
        
        /// <summary>
        /// Extra pixels that Heigth adds below the label height.
        /// </summary>
        internal const int _margemy = 3;
        
        private Label _label;
        internal virtual int Left
        {
            get { return _label.Left; }
            set { _label.Left = value; }
        }

        internal virtual int Top
        {
            get { return _label.Top; }
            set { _label.Top = value; }
        }

        /// <summary>
        /// Label height plus _margemy; for example, a 14-pixel label reports 17.
        /// </summary>
        internal virtual int Heigth
        {
            get
            {
                return _label.Height + _margemy;
            }
        }

        /// <summary>
        /// A new array holding only the label is built on each call.
        /// </summary>
        internal virtual Control[] Controles
        {
            get
            {
                return new Control[] { _label };
            }
        }

        private object _value;
        internal virtual object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private object _beforevalue;
        /// <summary>
        /// Earlier value that VerificaControlModificado compares against Value.
        /// </summary>
        internal virtual object BeforeValue
        {
            get { return _beforevalue; }
            set { _beforevalue = value; }
        }

        internal Ldx_CadastroField _field;
        public Ldx_CadastroControlBase(Ldx_CadastroField field)
        {
            _field = field;
            _label = new Label();
            _label.Text = _field.Label;
            if (_field.Obrigatorio)
            {
                _label.Text += "*";
                _label.ForeColor = System.Drawing.Color.Red;
            }
            _label.Font = field.Font;
            _label.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            _label.Visible = !_field.Hide;
            // Must run after Text and Font are set, because it measures both; by this point the
            // asterisk for a required field is already part of Text.
            this.RedefiniAreaLabel();
        }

        /// <summary>
        /// Measures with a Graphics taken from a throwaway 10x10 bitmap. Width is the measured text
        /// width plus 10 pixels, capped at the form's MaxWidth: text measuring 87.6 gives 97, or 80
        /// if MaxWidth is 80.
        /// </summary>
        private void RedefiniAreaLabel()
        {
            //Calcula area ocupada pela Label
            Bitmap bmp = new Bitmap(10, 10);
            Graphics g = Graphics.FromImage(bmp);
            SizeF size = g.MeasureString(_label.Text, _label.Font);
            int width = (int)size.Width + 10;
            _label.Width = (_field.Aba.Cadastro.MaxWidth < width ? _field.Aba.Cadastro.MaxWidth : width);
            // Height is measured from the field's own label text, without the asterisk added for
            // required fields.
            _label.Height = (int)g.MeasureString(_field.Label, _label.Font).Height;
            bmp.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Bit flags combined in the field's CombinacaoDigitacao; for example, 132 is ISALFANSPACE
        /// (4) plus ISUPPERCASE (128).
        /// </summary>
        internal enum KEYPRESSCODE : int
        {
            NONE = 1,
            ISALFA = 2,
            ISALFANSPACE = 4,
            ISDOUBLESSING = 8,
            ISDOUBLECSING = 16,
            ISINTEGER = 32,
            ISLOWERCASE = 64,
            ISUPPERCASE = 128
        }

        /// <summary>
        /// Tests each flag in a fixed order and applies every one that is set, so a later check can
        /// override an earlier one: with 132 the key goes through IsAlfaNSpace and then UpperCase.
        /// NONE is checked last and marks the key handled whatever the other flags are. The decimal
        /// checks cast sender to TextBox.
        /// </summary>
        internal void base_keypress(object sender, KeyPressEventArgs e)
        {
            if ((_field.CombinacaoDigitacao & (int)KEYPRESSCODE.ISALFANSPACE) == (int)KEYPRESSCODE.ISALFANSPACE)
            {
                Ldx_KeyPress.IsAlfaNSpace(ref e);
            }
            // Signed decimal: the key is rejected unless IsDoubleSinal accepts it for the box and
            // the field's decimal places.
            if ((_field.CombinacaoDigitacao & (int)KEYPRESSCODE.ISDOUBLECSING) == (int)KEYPRESSCODE.ISDOUBLECSING)
            {
                e.Handled = true; // Sempre marca evento como TRATADO
                TextBox tb = (TextBox)sender;
                if (Ldx_KeyPress.IsDoubleSinal(ref tb, ref e, _field.CasasDecimais))
                {
                    e.Handled = false; // evento é marcado como NÃO TRATADO
                }
            }
            // Unsigned decimal: works like the signed case, but a minus sign is rejected before
            // IsDoubleSinal is asked.
            if ((_field.CombinacaoDigitacao & (int)KEYPRESSCODE.ISDOUBLESSING) == (int)KEYPRESSCODE.ISDOUBLESSING)
            {
                e.Handled = true; // Sempre marca evento como TRATADO
                TextBox tb = (TextBox)sender;
                if (e.KeyChar != '-' && Ldx_KeyPress.IsDoubleSinal(ref tb, ref e, _field.CasasDecimais))
                {
                    e.Handled = false; // evento é marcado como NÃO TRATADO
                }
            }
            if ((_field.CombinacaoDigitacao & (int)KEYPRESSCODE.ISINTEGER) == (int)KEYPRESSCODE.ISINTEGER)
            {
                Ldx_KeyPress.IsInteger(ref e);
            }
            if ((_field.CombinacaoDigitacao & (int)KEYPRESSCODE.ISLOWERCASE) == (int)KEYPRESSCODE.ISLOWERCASE)
            {
                Ldx_KeyPress.LowerCase(sender, e);
            }
            if ((_field.CombinacaoDigitacao & (int)KEYPRESSCODE.ISUPPERCASE) == (int)KEYPRESSCODE.ISUPPERCASE)
            {
                Ldx_KeyPress.UpperCase(sender, e);
            }
            if ((_field.CombinacaoDigitacao & (int)KEYPRESSCODE.NONE) == (int)KEYPRESSCODE.NONE)
            {
                e.Handled = true; // Sempre marca evento como TRATADO
            }
        }

        /// <summary>
        /// The focus and value-change hooks do nothing here; derived controls override them.
        /// </summary>
        internal virtual void base_gotofocus(object Sender, EventArgs e){}

        internal virtual void base_lostfocus(object Sender, EventArgs e){}

        internal virtual void base_selectedvaluechange(object Sender, EventArgs e){}

        internal virtual void base_valuechanged(object sender, EventArgs e){}

        internal virtual void Focus(){}

        /// <summary>
        /// The base reports the control as never empty.
        /// </summary>
        internal virtual bool VerificaControlVazio()
        {
            return false;
        }

        /// <summary>
        /// Compares with Equals, so boxed values of different types count as modified: int 1
        /// against decimal 1 gives true.
        /// </summary>
        internal virtual bool VerificaControlModificado()
        {
            return ! this.Value.Equals(this.BeforeValue);
        }

        #region "IDisposable-Support"
        // IDisposable
        private bool disposed = false; // To detect redundant calls

        /// <summary>
        /// Does its cleanup once. The label is removed from the tab page's controls before it is
        /// disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Clean up any managed objects and call Dispose on other objects.
                    _field.Aba.TabPage.Controls.Remove(_label);
                    _label.Dispose();
                }
            }
            this.disposed = true;
        }

        public virtual void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
