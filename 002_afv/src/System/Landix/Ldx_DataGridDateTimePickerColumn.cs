/*
 * Shows a date column's cell values as text and edits them by placing one DateTimePicker over the
 * cell. Painting formats the row's value with Format, or shows NullText for null and DBNull. Edit
 * creates the picker on first use, adds it to the grid's controls, and then reuses it. Edit also
 * records which row is being edited. Commit writes the picker's value back only for that recorded
 * row, and both Commit and Abort hide the picker.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// Date column of an Ldx_DataGrid: shows the date in Format and edits it with a
	/// DateTimePicker placed over the cell.
	/// </summary>
	public class Ldx_DataGridDateTimePickerColumn : DataGridColumnStyle
	{
		private Ldx_DataGrid	_grid;
		private DateTimePicker	_picker;
		private string			_format = "";
		/// <summary>
		/// The value -1 means no cell is being edited. Commit compares this field with rowNum so
		/// that it writes the picker's value only into the row that Edit opened.
		/// </summary>
		private int				_row = -1;

		public Ldx_DataGridDateTimePickerColumn(Ldx_DataGrid grid)
		{
			_grid = grid;
		}

		public string Format
		{
			get { return _format; }
			// A null Format is stored as an empty string, so Texto and Edit can test Length
			// without a null check.
			set { _format = value == null ? "" : value; }
		}

		private string Texto(object value)
		{
			if (value == null || value == DBNull.Value)
				return NullText;
			// Format is applied only to IFormattable values, using a null provider and therefore
			// the current culture. Other values fall back to ToString.
			if (_format.Length > 0 && value is IFormattable)
				return ((IFormattable)value).ToString(_format, null);
			return value.ToString();
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			Paint(g, bounds, source, rowNum, new SolidBrush(DataGridTableStyle.BackColor), new SolidBrush(DataGridTableStyle.ForeColor), alignToRight);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			g.FillRectangle(backBrush, bounds);
			StringFormat sf	= new StringFormat(StringFormatFlags.NoWrap);
			sf.LineAlignment = StringAlignment.Center;
			// Maps the column's alignment to the string format: Right becomes Far, Center stays
			// Center, and Left becomes Near.
			sf.Alignment	= Alignment == HorizontalAlignment.Center ? StringAlignment.Center :
							  Alignment == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
			g.DrawString(Texto(GetColumnValueAtRow(source, rowNum)), _grid.DataGrid.Font, foreBrush, bounds, sf);
			sf.Dispose();
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			if (readOnly || ReadOnly || !cellIsVisible)
				return;
			if (_picker == null)
			{
				_picker = new DateTimePicker();
				if (_format.Length > 0)
				{
					_picker.Format			= DateTimePickerFormat.Custom;
					_picker.CustomFormat	= _format;
				}
				_grid.DataGrid.Controls.Add(_picker);
			}
			_row			= rowNum;
			_picker.Bounds	= bounds;
			object value	= GetColumnValueAtRow(source, rowNum);
			// Any value that is not a DateTime, such as DBNull or text, starts the picker at the
			// current date and time.
			_picker.Value	= (value is DateTime) ? (DateTime)value : DateTime.Now;
			_picker.Visible	= true;
			_picker.Focus();
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if (_picker != null && _picker.Visible && _row == rowNum)
				SetColumnValueAtRow(dataSource, rowNum, _picker.Value);
			Esconde();
			// Returns true even when nothing was written, such as when the picker is hidden or
			// belongs to another row.
			return true;
		}

		protected override void Abort(int rowNum)
		{
			Esconde();
		}

		private void Esconde()
		{
			if (_picker != null)
				_picker.Visible = false;
			_row = -1;
		}

		protected override int GetMinimumHeight()
		{
			return GetPreferredHeight(null, null);
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			// The row height is the grid font's height plus 3 pixels, so a font 13 pixels high
			// gives 16. The arguments are unused, which is why GetMinimumHeight can pass nulls.
			return _grid.DataGrid.Font.Height + 3;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return new Size(Width, GetPreferredHeight(g, value));
		}
	}
}
