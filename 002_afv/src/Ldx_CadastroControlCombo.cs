/*
 * Turns a registration field into a drop-down list placed under the base control. The list is
 * bound to the field's answer data set, using KeyList as the display text and KeyValue as the
 * value. Position and height overrides keep the combo aligned with the base control. Value and the
 * selection change handler keep base.Value and the combo selection in step, while _lockchange
 * stops echo updates during binding and programmatic sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    internal class Ldx_CadastroControlCombo : Ldx_CadastroControlBase
    {
        #region Atributos
        private ComboBox _text = null;
        #endregion

        #region Propriedades
        internal override int Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
                _text.Left = value;
            }
        }

        internal override int Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
                // The combo sits directly below the base control: with Top 10 and a base height of
                // 20, it goes to 30.
                _text.Top = base.Top + base.Heigth;
            }
        }

        internal override int Heigth
        {
            get
            {
                // Total height adds the combo plus a 3-pixel gap, so a base of 20 and a 21-pixel
                // combo give 44.
                return base.Heigth + (_text.Height + 3);
            }
        }

        internal override Control[] Controles
        {
            get
            {
                // Returns the base's first control followed by the combo, or null when the base
                // has no controls.
                if (base.Controles != null)
                {
                    Control[] Controles = new Control[2];
                    Controles[0] = base.Controles[0];
                    Controles[1] = this._text;
                    return Controles;
                }
                else
                {

                    return null;
                }
            }
        }

        internal override object Value
        {
            get
            {
                object retorno = null;
                // Before any selection, the value defaults to 0 when the answer type is "I" and to
                // an empty string otherwise. A non-null selection replaces the default, and the
                // result is written to base.Value before being returned.
                if (_field.Resposta.IDType == "I")
                {
                    retorno = 0;
                }
                else
                {
                    retorno = "";
                }

                if (_text.SelectedValue != null) retorno = _text.SelectedValue;

                base.Value = retorno;

                return base.Value;
            }
            set
            {
                base.Value = value;
                // Raising the flag stops the change handler from writing the same value back
                // through this setter.
                _lockchange = true;

                _text.SelectedValue = value;

                _lockchange = false;
            }
        }
        /// <summary>
        /// Starts true, so events raised while the combo is built and bound are ignored until
        /// LoadCombo lowers the flag.
        /// </summary>
        private bool _lockchange = true;

        internal override object BeforeValue
        {
            get
            {
                object retorno = null;
                if (_field.Resposta.IDType == "I")
                {
                    retorno = 0;
                }
                else
                {
                    retorno = "";
                }

                // Uses the same type-based default as Value when no previous value has been
                // stored.
                if (base.BeforeValue != null) retorno = base.BeforeValue;

                base.BeforeValue = retorno;

                return base.BeforeValue;
            }
            set
            {
                base.BeforeValue = value;
            }
        }

        #endregion

        public Ldx_CadastroControlCombo(Ldx_CadastroField field)
            : base(field)
        {
            _text = new ComboBox();
            _text.Font = field.Font;
            _text.TabIndex = field.Ordem;
            _text.DropDownStyle = ComboBoxStyle.DropDownList;
            _text.TabStop = true;
            _text.Visible = !field.Hide;
            _text.Enabled = !field.ReadOnly;
            _text.Width = field.Aba.Cadastro.MaxWidth;
            _text.SelectedValueChanged += new EventHandler(base_selectedvaluechange);
            LoadCombo();
        }

        internal override void base_selectedvaluechange(object Sender, EventArgs e)
        {
            if (_lockchange)
                return;

            if (_text.SelectedValue != null)
                this.Value = _text.SelectedValue;
        }

        private void LoadCombo()
        {
            _lockchange = true;
            // The old source is removed first so the new DisplayMember and ValueMember apply only
            // to the new source.
            _text.DataSource = null;

            _text.DisplayMember = _field.Resposta.KeyList;
            _text.ValueMember = _field.Resposta.KeyValue;
            _text.DataSource = _field.Resposta.DataSet.DataSource;

            _lockchange = false;
        }

        internal override bool VerificaControlVazio()
        {
            // Empty means either no row is selected or the selected row's value is null.
            return (_text.SelectedIndex < 0 || _text.SelectedValue == null);
        }

        internal override void Focus()
        {
            _text.Focus();
        }

        #region Dispose
        private void Dispose(bool disposing)
        {
            // The disposed flag makes repeat calls do nothing. The combo is removed from the tab
            // page and its handlers are detached before it is disposed.
            if (!disposed)
            {
                if (disposing)
                {
                    this._field.Aba.TabPage.Controls.Remove(this._text);

                    this._text.KeyPress -= base_keypress;
                    this._text.SelectedValueChanged -= base_selectedvaluechange;
                    this._text.Dispose();

                    base.Dispose();
                }
            }
            disposed = true;
        }

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;
        #endregion
    }
}
