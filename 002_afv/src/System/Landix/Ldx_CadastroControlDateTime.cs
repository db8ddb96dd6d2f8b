/*
 * Date or time field for a generated entry screen: it wraps a DateTimePicker configured from a
 * Ldx_CadastroField and keeps the base control's position, height, control list and value in step
 * with the picker.
 */
using System;
using System.Windows.Forms;
using afv;

namespace System.Landix
{
	internal class Ldx_CadastroControlDateTime : Ldx_CadastroControlBase 
	{
		private DateTimePicker _text;
		private bool disposed;

		#region propriedades
		internal override int Left
		{
			get { return base.Left; }
			set
			{
				base.Left = value;
				_text.Left = value;
			}
		}

		internal override int Top
		{
			get { return base.Top; }
			set
			{
				base.Top = value;
				// The picker sits just below the base control's own height. Heigth then adds the
				// picker height plus a 3-pixel gap.
				this._text.Top = base.Top + base.Heigth;
			}
		}

		internal override int Heigth
		{
			get { return base.Heigth + (_text.Height + 3); }
		}

		internal override System.Windows.Forms.Control[] Controles
		{
			get
			{
				// With base controls present, it pairs the base's first control with the picker.
				if (base.Controles == null)
					return null;

				Control[] control = new Control[2];
				control[0] = base.Controles[0];
				control[1] = _text;
				return control;
			}
		}

		internal override object Value
		{
			get
			{
				object oValue = null;

				// Reading Value copies the picker's date into base.Value before returning it.
				oValue = _text.Value;

				base.Value = oValue;
				return base.Value;
			}
			set
			{
				base.Value = value;
				// The cast throws when value is null or not a DateTime.
				_text.Value = ((DateTime)value);
			}
		}

		internal override object BeforeValue
		{
			get
			{
				object oValue = null;

				if (base.BeforeValue != null)
					oValue = base.BeforeValue;

				base.BeforeValue = oValue;
				return base.BeforeValue;
			}
			set
			{
				base.BeforeValue = value;
				_text.Value = ((DateTime)value);
			}
		}
		#endregion

		private Boolean IsTime(Ldx_CadastroField field)
		{
			// A format with no Y and no D, in any case, counts as time-only: "HH:mm" gives true,
			// "dd/MM/yyyy" false, and a blank format false.
			if (field.Format.Trim().Length <= 0)
				return false;

			return (field.Format.ToUpper().IndexOf("Y") < 0)
				&& (field.Format.ToUpper().IndexOf("D") < 0);
		}


		public Ldx_CadastroControlDateTime(Ldx_CadastroField field)
            : base(field)
        {
			_text = new DateTimePicker();
			_text.CalendarFont = field.Font;
			_text.Format = DateTimePickerFormat.Custom;
			_text.CustomFormat = field.Format;

			_text.Font = field.Font;		
			_text.TabIndex = field.Ordem;
			_text.TabStop = true;
			_text.Enabled = !field.ReadOnly;
			_text.Visible = !field.Hide;

			// Time-only formats get up/down spinners instead of the drop-down calendar.
			_text.ShowUpDown = IsTime(field);
			_text.KeyPress +=new KeyPressEventHandler(base.base_keypress);
			_text.ValueChanged += new EventHandler(base_valuechanged);
			_text.Width = field.Aba.Cadastro.MaxWidth;
        }

		internal override void base_valuechanged(object sender, EventArgs e)
		{
			this.Value = (object)_text.Value;
		}

		internal override bool VerificaControlVazio()
		{
			return Value == null;
		}


		internal override void Focus()
		{
			this._text.Focus();
		}

		//Torna as coisas gerenciaveis
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					// The picker is taken off the tab page and unhooked before it is disposed.
					// Because disposed is set even when disposing is false, later calls do
					// nothing.
					_field.Aba.TabPage.Controls.Remove(this._text);
					_text.KeyPress -= new KeyPressEventHandler(base.base_keypress);
					_text.ValueChanged -= new EventHandler(base_valuechanged);
					_text.Dispose();
					base.Dispose();
				}
			}
			this.disposed = true;
		}

		public override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
