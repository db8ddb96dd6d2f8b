using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// List of a screen: binds a System.Windows.Forms.DataGrid to an Ldx_DbDataTable through one
	/// table style built from the columns the caller adds, paints each cell with the colours and
	/// font the caller's draw procedure sets for its row, and keeps the table's current row in
	/// step with the grid's.
	/// </summary>
	public class Ldx_DataGrid : IDisposable
	{
		/// <summary>Called for each painted cell; may change the brushes and font of the row.</summary>
		public delegate void Ldx_DataGridDrawRows(string _colname, int _row, ref Brush BackColorCell, ref Brush ForeColorCell, ref Font _font);
		/// <summary>Called for each painted cell of an image column; may change the image too.</summary>
		public delegate void Ldx_DataGridDrawRowsImage(string _colname, int _row, ref Brush BackColorCell, ref Brush ForeColorCell, ref Font _font, ref Image _image);

		private DataGrid			_datagrid;
		private Ldx_DbDataTable		_dataset;
		private DataGridTableStyle	_tablestyle;
		private bool				_fullrowselect		= true;
		private bool				_invertselectcolor	= false;
		private bool				_paintgrid			= true;
		private bool				disposed;

		public Ldx_DataGridDrawRows			LdxDrawProcedure;
		public Ldx_DataGridDrawRowsImage	LdxDrawProcedureImagem;

		public Ldx_DataGrid(DataGrid datagrid, Ldx_DbDataTable dataset)
		{
			_datagrid	= datagrid;
			_dataset	= dataset;

			// The grid shows only this list: an earlier list on the same grid is unbound first.
			if (_datagrid.DataSource != null)
				_datagrid.DataSource = null;
			_datagrid.TableStyles.Clear();
			// As on the handheld, a click on a column header doesn't sort the list.
			_datagrid.AllowSorting = false;

			_tablestyle								= new DataGridTableStyle();
			_tablestyle.RowHeadersVisible			= _datagrid.RowHeadersVisible;
			_tablestyle.ColumnHeadersVisible		= _datagrid.ColumnHeadersVisible;
			_tablestyle.BackColor					= _datagrid.BackColor;
			_tablestyle.ForeColor					= _datagrid.ForeColor;
			_tablestyle.AlternatingBackColor		= _datagrid.BackColor;
			_tablestyle.SelectionBackColor			= _datagrid.SelectionBackColor;
			_tablestyle.SelectionForeColor			= _datagrid.SelectionForeColor;
			_tablestyle.GridLineColor				= _datagrid.GridLineColor;
			_tablestyle.HeaderBackColor				= _datagrid.HeaderBackColor;
			_tablestyle.HeaderForeColor				= _datagrid.HeaderForeColor;
			_tablestyle.MappingName					= TableName;
			_datagrid.TableStyles.Add(_tablestyle);

			_datagrid.CurrentCellChanged += new EventHandler(OnCurrentCellChanged);
			_datagrid.MouseUp += new MouseEventHandler(OnMouseUp);
			_dataset.DataSource.DefaultView.ListChanged += new System.ComponentModel.ListChangedEventHandler(OnListChanged);
		}

		#region Propriedades
		public DataGrid DataGrid { get { return _datagrid; } }

		/// <summary>A click selects the whole row of the cell.</summary>
		public bool FullRowSelect
		{
			get { return _fullrowselect; }
			set { _fullrowselect = value; }
		}

		/// <summary>The selected row is painted with its own back and fore colours swapped.</summary>
		public bool InvertSelectColor
		{
			get { return _invertselectcolor; }
			set { _invertselectcolor = value; }
		}

		/// <summary>The grid paints its cells itself (draw procedures, inverted selection); when
		/// false the DataGrid's plain painting and editing are left alone.</summary>
		public bool PaintGrid
		{
			get { return _paintgrid; }
			set { _paintgrid = value; }
		}

		public int CurrentRowIndex
		{
			get { return _datagrid.CurrentRowIndex; }
			set { PoeLinhaAtual(value); }
		}

		/// <summary>A row of the linked table is current in the grid.</summary>
		public bool Selected
		{
			get
			{
				if (disposed || _datagrid.DataSource == null || _dataset.IsEmpty)
					return false;
				int row = _datagrid.CurrentRowIndex;
				return row >= 0 && row < RowCount;
			}
		}

		private string TableName
		{
			get { return _dataset.DataSource.TableName; }
		}

		private int RowCount
		{
			get { return _dataset.DataSource.DefaultView.Count; }
		}
		#endregion

		#region Colunas
		public void AddCollumn(string header, string field, int width)
		{
			AddCollumn(header, field, width, "", "", HorizontalAlignment.Left);
		}

		public void AddCollumn(string header, string field, int width, HorizontalAlignment alignment)
		{
			AddCollumn(header, field, width, "", "", alignment);
		}

		public void AddCollumn(string header, string field, int width, string nulltext, string format)
		{
			AddCollumn(header, field, width, nulltext, format, HorizontalAlignment.Left);
		}

		/// <summary>
		/// Adds a read-only text column. The width is a percentage of the grid's width; the format
		/// is applied to the value (e.g. "c2", "dd/MM/yyyy") and the null text shows for an empty one.
		/// </summary>
		public void AddCollumn(string header, string field, int width, string nulltext, string format, HorizontalAlignment alignment)
		{
			Coluna col		= new Coluna(this, null);
			col.HeaderText	= header;
			col.MappingName	= field;
			col.Width		= Percentual(width);
			col.NullText	= nulltext;
			col.Format		= format;
			col.Alignment	= alignment;
			col.ReadOnly	= true;
			_tablestyle.GridColumnStyles.Add(col);
		}

		/// <summary>Adds a column that shows an image; LdxDrawProcedureImagem picks it per row.</summary>
		public void AddCollumnImage(string header, string field, int width, HorizontalAlignment alignment, Image image)
		{
			Coluna col		= new Coluna(this, image);
			col.HeaderText	= header;
			col.MappingName	= field;
			col.Width		= Percentual(width);
			col.NullText	= "";
			col.Alignment	= alignment;
			col.ReadOnly	= true;
			_tablestyle.GridColumnStyles.Add(col);
		}

		/// <summary>Adds a check box column that stores falsevalue/truevalue in the field.</summary>
		public void AddCollumnBool(string header, string field, int width, bool readOnly, Ldx_Enum.DataTypes type, object falsevalue, object truevalue)
		{
			ColunaBool col	= new ColunaBool(this);
			col.HeaderText	= header;
			col.MappingName	= field;
			col.Width		= Percentual(width);
			col.ReadOnly	= readOnly;
			col.FalseValue	= ValorColuna(field, falsevalue);
			col.TrueValue	= ValorColuna(field, truevalue);
			_tablestyle.GridColumnStyles.Add(col);
		}

		/// <summary>
		/// Adds a column edited with a combo box over the rows of source: it stores keyvalue and
		/// shows keylist. The width is in pixels.
		/// </summary>
		public void AddCollumnComboBox(string header, string field, int width, bool readOnly, DataTable source, string keylist, string keyvalue, Ldx_Enum.DataTypes type)
		{
			ColunaCombo col	= new ColunaCombo(source, keylist, keyvalue);
			col.HeaderText	= header;
			col.MappingName	= field;
			col.Width		= width;
			col.ReadOnly	= readOnly;
			_tablestyle.GridColumnStyles.Add(col);
		}

		/// <summary>Adds an editable text column (width in pixels) of maxlen characters.</summary>
		public void AddCollumnEditBox(string header, string field, int width, bool readOnly, Ldx_Enum.DataTypes type, string format, int maxlen, int decimais, HorizontalAlignment alignment)
		{
			DataGridTextBoxColumn col	= new DataGridTextBoxColumn();
			col.HeaderText				= header;
			col.MappingName				= field;
			col.Width					= width;
			col.ReadOnly				= readOnly;
			col.Alignment				= alignment;
			if (format != null && format.Length > 0)
				col.Format				= format;
			else if (Ldx_Field.Grupo(type) == 1)
				col.Format				= "F" + decimais.ToString();
			if (maxlen > 0)
				col.TextBox.MaxLength	= maxlen;
			_tablestyle.GridColumnStyles.Add(col);
		}

		private int Percentual(int width)
		{
			return width * _datagrid.ClientSize.Width / 100;
		}

		// The check box compares the cell with its values, so they take the field's own type.
		private object ValorColuna(string field, object value)
		{
			DataColumn column = _dataset.DataSource.Columns[field];
			if (column == null || value == null)
				return value;
			return Convert.ChangeType(value, column.DataType);
		}

		#endregion

		#region Navegação
		/// <summary>Binds the table to the grid with the columns added so far.</summary>
		public void LinkDataSet()
		{
			_tablestyle.MappingName	= TableName;
			_datagrid.DataSource	= _dataset.DataSource;
			SelecionaLinha();
		}

		/// <summary>Makes the grid's current row the table's current row.</summary>
		public void Sync()
		{
			if (Selected)
				_dataset.Position = _datagrid.CurrentRowIndex;
		}

		/// <summary>A field of the grid's current row.</summary>
		public Ldx_Object FieldByName(string field)
		{
			Sync();
			return _dataset.FieldByName(field);
		}

		public void Edit()
		{
			Sync();
			_dataset.Edit();
		}

		public void Post()
		{
			_dataset.Post();
			_datagrid.Invalidate();
		}

		/// <summary>Moves to the first row (in view order) that matches filter; false when none does.</summary>
		public bool Locate(string filter)
		{
			if (_datagrid.DataSource == null || !_dataset.Locate(filter))
				return false;
			Select(_dataset.Position);
			return true;
		}

		public void Search(string filter)
		{
			Locate(filter);
		}

		public void Select(int row)
		{
			PoeLinhaAtual(row);
			SelecionaLinha();
			Sync();
		}

		public bool Next()
		{
			if (!Selected || _datagrid.CurrentRowIndex >= RowCount - 1)
				return false;
			Select(_datagrid.CurrentRowIndex + 1);
			return true;
		}

		public bool Prior()
		{
			if (!Selected || _datagrid.CurrentRowIndex <= 0)
				return false;
			Select(_datagrid.CurrentRowIndex - 1);
			return true;
		}

		public void Last()
		{
			if (_datagrid.DataSource != null && RowCount > 0)
				Select(RowCount - 1);
		}

		// Mono's DataGrid refuses a current row before its window exists, so it is made first.
		private void PoeLinhaAtual(int row)
		{
			if (!_datagrid.IsHandleCreated)
			{
				IntPtr handle = _datagrid.Handle;
			}
			_datagrid.CurrentRowIndex = row;
		}

		private void OnCurrentCellChanged(object sender, EventArgs e)
		{
			SelecionaLinha();
		}

		// Mono's DataGrid keeps its rows when a filter lets more of the view in: the list is bound again.
		private void OnListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset && _datagrid.DataSource == _dataset.DataSource)
			{
				_datagrid.DataSource = null;
				_datagrid.DataSource = _dataset.DataSource;
			}
		}

		// A click on a check box cell ticks or unticks it.
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			DataGrid.HitTestInfo hit = _datagrid.HitTest(e.X, e.Y);
			if (hit.Type != DataGrid.HitTestType.Cell || hit.Row < 0 || hit.Row >= RowCount)
				return;
			ColunaBool col = _tablestyle.GridColumnStyles[hit.Column] as ColunaBool;
			if (col == null || col.ReadOnly)
				return;
			col.Inverte(_dataset.DataSource.DefaultView[hit.Row].Row);
			_datagrid.Invalidate();
		}

		// With FullRowSelect the current row is the only selected one.
		private void SelecionaLinha()
		{
			if (!_fullrowselect || _datagrid.DataSource == null)
				return;
			int current = _datagrid.CurrentRowIndex;
			for (int i = 0; i < RowCount; i++)
				if (i != current && _datagrid.IsSelected(i))
					_datagrid.UnSelect(i);
			if (current >= 0 && current < RowCount)
				_datagrid.Select(current);
			_datagrid.Invalidate();
		}
		#endregion

		#region Pintura
		/// <summary>
		/// Brushes and font of a cell: the grid's, then whatever the draw procedures set for the
		/// row, then swapped or replaced by the selection colours when the row is selected.
		/// </summary>
		internal void CoresCelula(string colname, int row, ref Brush back, ref Brush fore, ref Font font, ref Image image)
		{
			back	= new SolidBrush(_tablestyle.BackColor);
			fore	= new SolidBrush(_tablestyle.ForeColor);
			font	= _datagrid.Font;

			if (LdxDrawProcedure != null)
				LdxDrawProcedure(colname, row, ref back, ref fore, ref font);
			if (image != null && LdxDrawProcedureImagem != null)
				LdxDrawProcedureImagem(colname, row, ref back, ref fore, ref font, ref image);

			bool selecionada = _fullrowselect ? row == _datagrid.CurrentRowIndex : _datagrid.IsSelected(row);
			if (selecionada)
			{
				if (_invertselectcolor)
				{
					Brush b	= back;
					back	= fore;
					fore	= b;
				}
				else
				{
					back	= new SolidBrush(_tablestyle.SelectionBackColor);
					fore	= new SolidBrush(_tablestyle.SelectionForeColor);
				}
			}
		}

		/// <summary>Text and image column painted through the owner's draw procedures.</summary>
		private class Coluna : DataGridTextBoxColumn
		{
			private Ldx_DataGrid	_owner;
			private Image			_image;

			internal Coluna(Ldx_DataGrid owner, Image image)
			{
				_owner = owner;
				_image = image;
			}

			protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
			{
				if (!_owner.PaintGrid)
				{
					base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
					return;
				}
				Brush	back	= backBrush;
				Brush	fore	= foreBrush;
				Font	font	= null;
				Image	image	= _image;
				_owner.CoresCelula(MappingName, rowNum, ref back, ref fore, ref font, ref image);

				g.FillRectangle(back, bounds);
				if (image != null)
				{
					int x = bounds.X;
					if (Alignment == HorizontalAlignment.Center)
						x += (bounds.Width - image.Width) / 2;
					else if (Alignment == HorizontalAlignment.Right)
						x += bounds.Width - image.Width;
					g.DrawImage(image, x, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
					return;
				}

				StringFormat sf	= new StringFormat(StringFormatFlags.NoWrap);
				sf.LineAlignment = StringAlignment.Center;
				sf.Alignment	= Alignment == HorizontalAlignment.Center ? StringAlignment.Center :
								  Alignment == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
				Rectangle texto = new Rectangle(bounds.X + 2, bounds.Y, Math.Max(0, bounds.Width - 4), bounds.Height);
				g.DrawString(Texto(GetColumnValueAtRow(source, rowNum)), font, fore, texto, sf);
				sf.Dispose();
			}

			private string Texto(object value)
			{
				if (value == null || value == DBNull.Value)
					return NullText;
				if (Format != null && Format.Length > 0 && value is IFormattable)
					return ((IFormattable)value).ToString(Format, FormatInfo);
				return value.ToString();
			}

			// A list is read-only: a click selects the row and opens no text box over the cell.
			protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
			{
			}
		}

		/// <summary>
		/// Check box over a field of any type: checked when the cell holds TrueValue; a click on
		/// it (OnMouseUp) stores the other value.
		/// </summary>
		private class ColunaBool : DataGridColumnStyle
		{
			private Ldx_DataGrid	_owner;
			internal object			FalseValue;
			internal object			TrueValue;

			internal ColunaBool(Ldx_DataGrid owner)
			{
				_owner = owner;
			}

			internal void Inverte(DataRow row)
			{
				row[MappingName] = TrueValue.Equals(row[MappingName]) ? FalseValue : TrueValue;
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
				if (_owner.PaintGrid)
				{
					Font	font	= null;
					Image	image	= null;
					_owner.CoresCelula(MappingName, rowNum, ref backBrush, ref foreBrush, ref font, ref image);
				}
				g.FillRectangle(backBrush, bounds);
				int lado = Math.Min(13, Math.Min(bounds.Width, bounds.Height) - 2);
				Rectangle caixa = new Rectangle(bounds.X + (bounds.Width - lado) / 2, bounds.Y + (bounds.Height - lado) / 2, lado, lado);
				bool marcado = TrueValue.Equals(GetColumnValueAtRow(source, rowNum));
				ControlPaint.DrawCheckBox(g, caixa, marcado ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
			}

			protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
			{
			}

			protected override bool Commit(CurrencyManager dataSource, int rowNum)
			{
				return true;
			}

			protected override void Abort(int rowNum)
			{
			}

			protected override int GetMinimumHeight()
			{
				return 15;
			}

			protected override int GetPreferredHeight(Graphics g, object value)
			{
				return 15;
			}

			protected override Size GetPreferredSize(Graphics g, object value)
			{
				return new Size(Width, 15);
			}
		}

		/// <summary>Column that stores a key and shows its description, chosen in a combo box.</summary>
		private class ColunaCombo : DataGridColumnStyle
		{
			private DataTable	_source;
			private string		_keylist;
			private string		_keyvalue;
			private ComboBox	_combo;
			private int			_row = -1;

			internal ColunaCombo(DataTable source, string keylist, string keyvalue)
			{
				_source		= source;
				_keylist	= keylist;
				_keyvalue	= keyvalue;
			}

			private string Descricao(object value)
			{
				if (value == null || value == DBNull.Value)
					return NullText;
				foreach (DataRow row in _source.Rows)
					if (row[_keyvalue].ToString() == value.ToString())
						return row[_keylist].ToString();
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
				g.DrawString(Descricao(GetColumnValueAtRow(source, rowNum)), DataGridTableStyle.DataGrid.Font, foreBrush, bounds, sf);
				sf.Dispose();
			}

			protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
			{
				if (readOnly || ReadOnly || !cellIsVisible)
					return;
				if (_combo == null)
				{
					_combo					= new ComboBox();
					_combo.DropDownStyle	= ComboBoxStyle.DropDownList;
					_combo.DataSource		= _source;
					_combo.DisplayMember	= _keylist;
					_combo.ValueMember		= _keyvalue;
					DataGridTableStyle.DataGrid.Controls.Add(_combo);
				}
				_row			= rowNum;
				_combo.Bounds	= bounds;
				object value	= GetColumnValueAtRow(source, rowNum);
				_combo.SelectedIndex = -1;
				for (int i = 0; i < _source.Rows.Count; i++)
					if (value != null && _source.Rows[i][_keyvalue].ToString() == value.ToString())
						_combo.SelectedIndex = i;
				_combo.Visible	= true;
				_combo.Focus();
			}

			protected override bool Commit(CurrencyManager dataSource, int rowNum)
			{
				if (_combo != null && _combo.Visible && _row == rowNum && _combo.SelectedIndex >= 0)
				{
					DataColumn column = ((DataRowView)dataSource.List[rowNum]).Row.Table.Columns[MappingName];
					SetColumnValueAtRow(dataSource, rowNum, Convert.ChangeType(_combo.SelectedValue, column.DataType));
				}
				Esconde();
				return true;
			}

			protected override void Abort(int rowNum)
			{
				Esconde();
			}

			private void Esconde()
			{
				if (_combo != null)
					_combo.Visible = false;
				_row = -1;
			}

			protected override int GetMinimumHeight()
			{
				return GetPreferredHeight(null, null);
			}

			protected override int GetPreferredHeight(Graphics g, object value)
			{
				return DataGridTableStyle == null || DataGridTableStyle.DataGrid == null ? 16 : DataGridTableStyle.DataGrid.Font.Height + 3;
			}

			protected override Size GetPreferredSize(Graphics g, object value)
			{
				return new Size(Width, GetPreferredHeight(g, value));
			}
		}
		#endregion

		public void Dispose()
		{
			if (disposed)
				return;
			disposed = true;
			if (!_datagrid.IsDisposed)
			{
				_datagrid.CurrentCellChanged -= new EventHandler(OnCurrentCellChanged);
				_datagrid.MouseUp -= new MouseEventHandler(OnMouseUp);
				_dataset.DataSource.DefaultView.ListChanged -= new System.ComponentModel.ListChangedEventHandler(OnListChanged);
				// With no list bound Mono's DataGrid ignores the Remove and keeps this style as its
				// current one; it gives up its table name so that the next list of the same name takes
				// its own style.
				if (_datagrid.TableStyles.Contains(_tablestyle))
				{
					_datagrid.DataSource = null;
					_datagrid.TableStyles.Remove(_tablestyle);
					_tablestyle.MappingName = "";
				}
			}
			GC.SuppressFinalize(this);
		}
	}
}
