using System;
using System.Drawing;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// Flat button with an image and a text, each placed by its own alignment. The face is
	/// BackColor, SelBackColor while pressed and, when FocusEnabled, the FillStartColor to
	/// FillEndColor gradient with a FocusColor frame while it has the focus. Unificar places
	/// image and text as one block (image above the text) at ImageAlign; WordRap wraps the text.
	/// </summary>
	public class ImageButton : Control
	{
		/// <summary>
		/// Several names of the screens' designers mean the same place. None leaves the image
		/// out; FilltoSide stretches it over the button.
		/// </summary>
		public enum Align
		{
			Center,
			CENTER = Center,
			center = Center,
			Centro = Center,
			MiddleCenter = Center,
			AlignCenter = Center,
			Left,
			AlignLeft = Left,
			LeftCenter = Left,
			TopLeft,
			Bottom,
			BOTTOM = Bottom,
			BottomCenter = Bottom,
			BottomRight,
			None,
			FilltoSide
		}

		private Color _bordercolor = Color.Black;
		private float _borderwidth = 0F;
		private Ldx_GradientFill.FillDirection _filldirection = Ldx_GradientFill.FillDirection.LeftToRight;
		private Color _fillstartcolor = Color.SeaShell;
		private Color _fillendcolor = Color.DodgerBlue;
		private Color _focuscolor = SystemColors.Highlight;
		private bool _focusenabled = false;
		private Image _image = null;
		private Align _imagealign = Align.Center;
		private Align _textalign = Align.Center;
		private Color _selbackcolor = Color.DarkGray;
		private bool _unificar = false;
		private bool _wordrap = false;
		private bool _pressionado = false;

		public ImageButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.StandardClick, true);
		}

		#region propriedades
		public Color BorderColor { get { return _bordercolor; } set { _bordercolor = value; Invalidate(); } }
		public float BorderWidth { get { return _borderwidth; } set { _borderwidth = value; Invalidate(); } }
		public Ldx_GradientFill.FillDirection FillDirection { get { return _filldirection; } set { _filldirection = value; Invalidate(); } }
		public Color FillStartColor { get { return _fillstartcolor; } set { _fillstartcolor = value; Invalidate(); } }
		public Color FillEndColor { get { return _fillendcolor; } set { _fillendcolor = value; Invalidate(); } }
		public Color FocusColor { get { return _focuscolor; } set { _focuscolor = value; Invalidate(); } }
		public bool FocusEnabled { get { return _focusenabled; } set { _focusenabled = value; Invalidate(); } }
		public Image Image { get { return _image; } set { _image = value; Invalidate(); } }
		public Align ImageAlign { get { return _imagealign; } set { _imagealign = value; Invalidate(); } }
		public Align TextAlign { get { return _textalign; } set { _textalign = value; Invalidate(); } }
		public Color SelBackColor { get { return _selbackcolor; } set { _selbackcolor = value; Invalidate(); } }
		public bool Unificar { get { return _unificar; } set { _unificar = value; Invalidate(); } }
		public bool WordRap { get { return _wordrap; } set { _wordrap = value; Invalidate(); } }
		#endregion

		#region estado
		private void Pressiona(bool valor)
		{
			if (_pressionado == valor) return;
			_pressionado = valor;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left) return;
			if (CanFocus) Focus();
			Pressiona(true);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left) Pressiona(ClientRectangle.Contains(e.Location));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Pressiona(false);
			base.OnMouseUp(e);
		}

		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Pressiona(false); Invalidate(); }
		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Invalidate(); }
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
		#endregion

		#region desenho
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle area = ClientRectangle;
			bool foco = _focusenabled && Focused;

			if (_pressionado)
				Ldx_GradientFill.Fill(g, area, _selbackcolor, _selbackcolor, _filldirection);
			else if (foco)
				Ldx_GradientFill.Fill(g, area, _fillstartcolor, _fillendcolor, _filldirection);
			else
				Ldx_GradientFill.Fill(g, area, BackColor, BackColor, _filldirection);

			Rectangle conteudo = Rectangle.Inflate(area, -(2 + (int)_borderwidth), -(2 + (int)_borderwidth));
			Size tamimagem = (_image == null || _imagealign == Align.None) ? Size.Empty : _image.Size;
			string texto = Text ?? "";

			if (_unificar && tamimagem != Size.Empty && texto != "")
			{
				// Image and text go as one block: the image centred above the text.
				Size tamtexto = MedeTexto(g, texto, conteudo.Width);
				Size bloco = new Size(Math.Max(tamimagem.Width, tamtexto.Width), tamimagem.Height + 1 + tamtexto.Height);
				Rectangle rbloco = Posiciona(conteudo, bloco, _imagealign);
				DesenhaImagem(g, new Rectangle(rbloco.Left + (bloco.Width - tamimagem.Width) / 2, rbloco.Top, tamimagem.Width, tamimagem.Height));
				DesenhaTexto(g, texto, new Rectangle(conteudo.Left, rbloco.Top + tamimagem.Height + 1, conteudo.Width, tamtexto.Height), Align.Center);
			}
			else
			{
				if (tamimagem != Size.Empty)
					DesenhaImagem(g, _imagealign == Align.FilltoSide ? area : Posiciona(conteudo, tamimagem, _imagealign));
				if (texto != "")
					DesenhaTexto(g, texto, conteudo, _textalign);
			}

			if (_borderwidth > 0)
			{
				using (Pen p = new Pen(_bordercolor, _borderwidth))
				{
					float m = _borderwidth / 2;
					g.DrawRectangle(p, m, m, Width - _borderwidth, Height - _borderwidth);
				}
			}
			if (foco)
			{
				using (Pen p = new Pen(_focuscolor, 2))
					g.DrawRectangle(p, 1, 1, Width - 2, Height - 2);
			}
			base.OnPaint(e);
		}

		private Size MedeTexto(Graphics g, string texto, int largura)
		{
			TextFormatFlags f = TextFormatFlags.HorizontalCenter | (_wordrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
			return TextRenderer.MeasureText(g, texto, Font, new Size(Math.Max(largura, 1), int.MaxValue), f);
		}

		private static Rectangle Posiciona(Rectangle area, Size tamanho, Align alinhamento)
		{
			int x = area.Left + (area.Width - tamanho.Width) / 2;
			int y = area.Top + (area.Height - tamanho.Height) / 2;
			switch (alinhamento)
			{
				case Align.Left: x = area.Left; break;
				case Align.TopLeft: x = area.Left; y = area.Top; break;
				case Align.Bottom: y = area.Bottom - tamanho.Height; break;
				case Align.BottomRight: x = area.Right - tamanho.Width; y = area.Bottom - tamanho.Height; break;
			}
			return new Rectangle(x, y, tamanho.Width, tamanho.Height);
		}

		private void DesenhaImagem(Graphics g, Rectangle destino)
		{
			if (Enabled)
				g.DrawImage(_image, destino);
			else
				ControlPaint.DrawImageDisabled(g, _image, destino.X, destino.Y, BackColor);
		}

		private void DesenhaTexto(Graphics g, string texto, Rectangle area, Align alinhamento)
		{
			TextFormatFlags f = _wordrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
			switch (alinhamento)
			{
				case Align.Left: f |= TextFormatFlags.Left | TextFormatFlags.VerticalCenter; break;
				case Align.TopLeft: f |= TextFormatFlags.Left | TextFormatFlags.Top; break;
				case Align.Bottom: f |= TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom; break;
				case Align.BottomRight: f |= TextFormatFlags.Right | TextFormatFlags.Bottom; break;
				default: f |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter; break;
			}
			TextRenderer.DrawText(g, texto, Font, area, Enabled ? ForeColor : SystemColors.GrayText, f);
		}
		#endregion
	}
}
