/*
 * Custom-painted control that draws every value of every series as a pie, or as grouped bars with
 * optional depth. The drawing fills whatever space is left after a title strip at the top and a
 * legend on the right. The nested Grafico holds all settings and series, and changing them
 * repaints nothing until Grafico.Update invalidates the control. Each paint rebuilds the whole
 * layout from the client rectangle.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// Draws the values of Chart.Series as a pie or as bars, under a title and beside a legend
	/// that gives each value's share. Chart holds the settings; Chart.Update redraws.
	/// </summary>
	public class ChartControl : Control
	{
		private Grafico _chart;

		public ChartControl()
		{
			_chart = new Grafico(this);
			// Double-buffered and redrawn on resize, so the layout, which depends on the client
			// size, is rebuilt whenever the size changes.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public Grafico Chart
		{
			get { return _chart; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.Clear(_chart.BackColor);
			Rectangle area = ClientRectangle;
			List<ChartValue> valores = new List<ChartValue>();
			foreach (ChartSerie serie in _chart.Series.Items)
				valores.AddRange(serie.Items);

			Titulo titulo = _chart.Titles;
			if (titulo.Visible && !string.IsNullOrEmpty(titulo.Text))
			{
				// The title strip is as tall as the title wrapped to the full width, plus 4
				// pixels, and the rest of the chart loses that height.
				int h = TextRenderer.MeasureText(titulo.Text, titulo.Font, new Size(area.Width, 0), TextFormatFlags.WordBreak).Height + 4;
				Rectangle r = new Rectangle(area.X, area.Y, area.Width, h);
				Pinta(g, titulo.BackColor, r);
				TextRenderer.DrawText(g, titulo.Text, titulo.Font, r, titulo.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
				area = new Rectangle(area.X, area.Y + h, area.Width, area.Height - h);
			}

			Legenda legenda = _chart.Legend;
			if (legenda.Visible && valores.Count > 0)
			{
				float total = 0;
				foreach (ChartValue v in valores)
					total += v.Value;
				// Each line wraps within half the chart's width.
				int quadro = TextRenderer.MeasureText("0", legenda.Font).Height;
				// quadro, the height of one text line, sizes the colour square; text wraps at half
				// the width less the square and 8 pixels, but never narrower than quadro.
				int maxTexto = Math.Max(quadro, area.Width / 2 - quadro - 8);
				List<string> linhas = new List<string>();
				List<int> alturas = new List<int>();
				int largura = 0, altura = 0;
				foreach (ChartValue v in valores)
				{
					// Each line shows the label and its share of the sum of all values, or 0 when
					// the sum is zero: values 30 and 10 with CasasDecimal 1 end in 75.0% and
					// 25.0%.
					string linha = v.Label + " " + (total == 0 ? 0 : v.Value * 100 / total).ToString("N" + legenda.CasasDecimal) + "%";
					Size s = TextRenderer.MeasureText(linha, legenda.Font, new Size(maxTexto, 0), TextFormatFlags.WordBreak);
					largura = Math.Max(largura, Math.Min(s.Width, maxTexto));
					altura += s.Height;
					linhas.Add(linha);
					alturas.Add(s.Height);
				}
				largura += quadro + 6;
				// The legend box hugs the right edge and is centred vertically on the remaining
				// area. Its width is the widest wrapped line plus the square and 6 pixels.
				Rectangle r = new Rectangle(area.Right - largura - 2, area.Y + (area.Height - altura) / 2 - 2, largura, altura + 4);
				Pinta(g, legenda.BackColor, r);
				int y = r.Y + 2;
				for (int i = 0; i < linhas.Count; i++)
				{
					Pinta(g, Cor(valores[i]), new Rectangle(r.X + 3, y + quadro / 4, quadro / 2, quadro / 2));
					TextRenderer.DrawText(g, linhas[i], legenda.Font, new Rectangle(r.X + quadro + 2, y, largura - quadro - 2, alturas[i]), legenda.ForeColor, TextFormatFlags.Left | TextFormatFlags.WordBreak);
					y += alturas[i];
				}
				// The chart keeps only the area left of the legend, less a 4-pixel gap.
				area.Width -= largura + 4;
			}

			// After a 4-pixel margin on every side, nothing is drawn when no space or no value is
			// left. Any type other than Pizza draws bars, with depth only for Barrass3.
			area.Inflate(-4, -4);
			if (area.Width <= 0 || area.Height <= 0 || valores.Count == 0)
				return;
			if (_chart.ChartType == ChartTypes.Pizza)
				DesenhaPizza(g, area, valores);
			else
				DesenhaBarras(g, area, _chart.ChartType == ChartTypes.Barrass3);
		}

		private void DesenhaPizza(Graphics g, Rectangle area, List<ChartValue> valores)
		{
			int d = Math.Min(area.Width, area.Height);
			// The pie fits a square whose side is the smaller dimension, centred in the area.
			Rectangle r = new Rectangle(area.X + (area.Width - d) / 2, area.Y + (area.Height - d) / 2, d, d);
			float total = 0;
			foreach (ChartValue v in valores)
				total += Math.Max(0, v.Value);
			// Slices start at -90 degrees, the top, and run clockwise, with negative values
			// counted as 0. For values 1 and 3 the total is 4, giving slices of 90 and 270
			// degrees. With a zero total only the outline is drawn.
			float inicio = -90;
			if (total > 0)
				foreach (ChartValue v in valores)
				{
					float angulo = Math.Max(0, v.Value) * 360 / total;
					using (SolidBrush b = new SolidBrush(Cor(v)))
						g.FillPie(b, r, inicio, angulo);
					inicio += angulo;
				}
			using (Pen p = new Pen(ForeColor))
				g.DrawEllipse(p, r);
		}

		private void DesenhaBarras(Graphics g, Rectangle area, bool profundidade)
		{
			Eixo x = _chart.XAxis, y = _chart.YAxis;
			List<ChartSerie> series = _chart.Series.Items;
			int categorias = 0;
			float maximo = 0;
			foreach (ChartSerie serie in series)
			{
				categorias = Math.Max(categorias, serie.Items.Count);
				foreach (ChartValue v in serie.Items)
					maximo = Math.Max(maximo, v.Value);
			}
			// The scale goes up in MajorTickCount steps of 1, 2 or 5 times a power of ten.
			int marcas = Math.Max(1, y.MajorTickCount);
			// Example: a maximum of 37 with 5 ticks gives a step of 7.4 at power 1, rounded up to
			// 10, for a top of 50. With no decimals the step is whole and at least 1: a maximum of
			// 2 gives 0.4, then 0.5, then 1, for a top of 5.
			double passo = maximo <= 0 ? 1 : maximo / marcas;
			double potencia = Math.Pow(10, Math.Floor(Math.Log10(passo)));
			passo = passo <= potencia ? potencia : passo <= 2 * potencia ? 2 * potencia : passo <= 5 * potencia ? 5 * potencia : 10 * potencia;
			if (y.CasasDecimais == 0)
				passo = Math.Max(1, Math.Ceiling(passo));
			double topo = passo * marcas;

			string formato = "N" + y.CasasDecimais;
			// The left margin is the width of the top tick value's text plus 6 pixels.
			int margemEsq = TextRenderer.MeasureText(topo.ToString(formato), y.TickLabelFont).Width + 6;
			int alturaTick = TextRenderer.MeasureText("0", x.TickLabelFont).Height;
			if (!string.IsNullOrEmpty(y.Label))
			{
				int h = TextRenderer.MeasureText(y.Label, y.LabelFont).Height;
				using (SolidBrush b = new SolidBrush(y.LabelColor))
				using (StringFormat f = new StringFormat())
				{
					f.Alignment = StringAlignment.Center;
					// The Y label is drawn a quarter turn anticlockwise at mid-height on the left
					// edge, and the transform is reset before anything else is drawn.
					g.TranslateTransform(area.X, area.Y + area.Height / 2);
					g.RotateTransform(-90);
					g.DrawString(y.Label, y.LabelFont, b, 0, 0, f);
					g.ResetTransform();
				}
				area = new Rectangle(area.X + h + 2, area.Y, area.Width - h - 2, area.Height);
			}
			if (!string.IsNullOrEmpty(x.Label))
			{
				int h = TextRenderer.MeasureText(x.Label, x.LabelFont).Height;
				TextRenderer.DrawText(g, x.Label, x.LabelFont, new Rectangle(area.X, area.Bottom - h, area.Width, h), x.LabelColor, TextFormatFlags.HorizontalCenter);
				area.Height -= h + 2;
			}
			// The plot starts half a tick label down so the top label is not cut off, and leaves
			// room at the bottom for the category labels.
			Rectangle plot = new Rectangle(area.X + margemEsq, area.Y + alturaTick / 2, area.Width - margemEsq, area.Height - alturaTick - alturaTick / 2 - 2);
			if (plot.Width <= 0 || plot.Height <= 0)
				return;

			Grade grade = _chart.Grid;
			Pinta(g, grade.BackColor, plot);
			using (Pen linha = new Pen(grade.LineColor))
			using (Pen major = new Pen(y.MajorTickColor))
			using (Pen minor = new Pen(y.MinorTickColor))
			{
				int menores = Math.Max(0, y.MinorTickCount);
				for (int k = 0; k <= marcas; k++)
				{
					// Major tick k sits k/marcas of the plot height above the bottom and is
					// labelled passo times k.
					int py = plot.Bottom - k * plot.Height / marcas;
					if (grade.DrawLineY)
						g.DrawLine(linha, plot.Left, py, plot.Right, py);
					g.DrawLine(major, plot.Left - 4, py, plot.Left, py);
					TextRenderer.DrawText(g, (passo * k).ToString(formato), y.TickLabelFont, new Rectangle(area.X, py - alturaTick / 2, margemEsq - 5, alturaTick), y.TickLabelColor, TextFormatFlags.Right);
					// Minor ticks split each interval into MinorTickCount+1 parts and stop below
					// the top tick: with a 100-pixel plot, 5 ticks and 1 minor tick, a minor tick
					// sits 10 pixels above each major one.
					for (int m = 1; k < marcas && m <= menores; m++)
					{
						int my = py - m * plot.Height / marcas / (menores + 1);
						g.DrawLine(minor, plot.Left - 2, my, plot.Left, my);
					}
				}
				for (int c = 0; grade.DrawLineX && c <= categorias; c++)
				{
					int px = plot.Left + c * plot.Width / Math.Max(1, categorias);
					g.DrawLine(linha, px, plot.Top, px, plot.Bottom);
				}
			}

			int largCat = plot.Width / Math.Max(1, categorias);
			// The bars of all series share 60% of a category and are centred in it: a width of
			// 200, 4 categories and 2 series give 50-pixel categories, 15-pixel bars and a
			// 10-pixel gap before each group.
			int largBarra = Math.Max(1, largCat * 6 / 10 / Math.Max(1, series.Count));
			// Depth is a quarter of a bar, at most 8 pixels. The front face narrows by that
			// amount, and a lighter top and a darker side are drawn offset up and to the right.
			int fundo = profundidade ? Math.Min(8, largBarra / 4) : 0;
			for (int c = 0; c < categorias; c++)
			{
				int cx = plot.Left + c * largCat;
				string rotulo = null;
				for (int s = 0; s < series.Count; s++)
				{
					// A series shorter than the longest leaves gaps, and each category's label
					// comes from the first series that has a value in it.
					if (c >= series[s].Items.Count)
						continue;
					ChartValue v = series[s].Items[c];
					if (rotulo == null)
						rotulo = v.Label;
					// The bar height is the value's share of the axis top, with negative values
					// drawn 0 pixels high.
					int h = (int)(Math.Max(0, v.Value) / topo * plot.Height);
					Rectangle barra = new Rectangle(cx + (largCat - largBarra * series.Count) / 2 + s * largBarra, plot.Bottom - h, largBarra - fundo, h);
					Color cor = Cor(v, series[s]);
					if (fundo > 0)
					{
						using (SolidBrush claro = new SolidBrush(ControlPaint.Light(cor)))
							g.FillPolygon(claro, new Point[] { new Point(barra.Left, barra.Top), new Point(barra.Left + fundo, barra.Top - fundo), new Point(barra.Right + fundo, barra.Top - fundo), new Point(barra.Right, barra.Top) });
						using (SolidBrush escuro = new SolidBrush(ControlPaint.Dark(cor)))
							g.FillPolygon(escuro, new Point[] { new Point(barra.Right, barra.Top), new Point(barra.Right + fundo, barra.Top - fundo), new Point(barra.Right + fundo, barra.Bottom - fundo), new Point(barra.Right, barra.Bottom) });
					}
					Pinta(g, cor, barra);
				}
				TextRenderer.DrawText(g, rotulo, x.TickLabelFont, new Rectangle(cx, plot.Bottom + 2, largCat, alturaTick), x.TickLabelColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
			}
			using (Pen eixo = new Pen(x.MajorTickColor))
			{
				// The axes are drawn last so the bars do not cover them.
				g.DrawLine(eixo, plot.Left, plot.Top, plot.Left, plot.Bottom);
				g.DrawLine(eixo, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
			}
		}

		private Color Cor(ChartValue v)
		{
			// Falls back to the colour of the first series whose Items contains the value; if no
			// series contains it, the value's own colour is used.
			foreach (ChartSerie serie in _chart.Series.Items)
				if (serie.Items.Contains(v))
					return Cor(v, serie);
			return v.Color;
		}

		private static Color Cor(ChartValue v, ChartSerie serie)
		{
			// The value's own colour wins unless it is empty.
			return v.Color.IsEmpty ? serie.Color : v.Color;
		}

		private static void Pinta(Graphics g, Color cor, Rectangle r)
		{
			using (SolidBrush b = new SolidBrush(cor))
				g.FillRectangle(b, r);
		}

		/// <summary>
		/// What the chart shows and how: ChartControl.Chart.
		/// </summary>
		public class Grafico
		{
			private ChartControl _dono;

			internal Grafico(ChartControl dono)
			{
				_dono = dono;
				BackColor = SystemColors.Window;
				Series = new Colecao();
				Titles = new Titulo();
				Legend = new Legenda();
				Grid = new Grade();
				XAxis = new Eixo();
				YAxis = new Eixo();
			}

			public Color BackColor { get; set; }
			public ChartTypes ChartType { get; set; }
			public Colecao Series { get; private set; }
			public Titulo Titles { get; private set; }
			public Legenda Legend { get; private set; }
			public Grade Grid { get; private set; }
			public Eixo XAxis { get; private set; }
			public Eixo YAxis { get; private set; }

			/// <summary>
			/// Redraws the chart with its present series and settings.
			/// </summary>
			public void Update()
			{
				_dono.Invalidate();
			}
		}

		public class Colecao
		{
			private List<ChartSerie> _items = new List<ChartSerie>();

			public List<ChartSerie> Items
			{
				get { return _items; }
			}
		}

		public class Titulo
		{
			public Titulo()
			{
				Font = Control.DefaultFont;
				ForeColor = SystemColors.WindowText;
				BackColor = SystemColors.Window;
			}

			public string Text { get; set; }
			public AlignTitle Align { get; set; }
			public Color BackColor { get; set; }
			public Font Font { get; set; }
			public Color ForeColor { get; set; }
			/// <summary>
			/// Visible starts false, so the title stays hidden until it is set; the same holds for
			/// the legend.
			/// </summary>
			public bool Visible { get; set; }
		}

		public class Legenda
		{
			public Legenda()
			{
				Font = Control.DefaultFont;
				ForeColor = SystemColors.WindowText;
				BackColor = SystemColors.Window;
			}

			public AlignLegenda Align { get; set; }
			public Color BackColor { get; set; }
			public int CasasDecimal { get; set; }
			public Font Font { get; set; }
			public Color ForeColor { get; set; }
			public Style Style { get; set; }
			public ValueFormat ValueFormat { get; set; }
			public bool Visible { get; set; }
		}

		public class Grade
		{
			public Grade()
			{
				BackColor = SystemColors.Window;
				LineColor = SystemColors.ControlDark;
			}

			public Color BackColor { get; set; }
			public bool DrawLineX { get; set; }
			public bool DrawLineY { get; set; }
			public Color LineColor { get; set; }
		}

		public class Eixo
		{
			public Eixo()
			{
				LabelFont = TickLabelFont = Control.DefaultFont;
				LabelColor = TickLabelColor = MajorTickColor = MinorTickColor = SystemColors.WindowText;
				// Five major ticks by default, with no minor ticks and no decimals until these are
				// set.
				MajorTickCount = 5;
			}

			public string Label { get; set; }
			public Color LabelColor { get; set; }
			public Font LabelFont { get; set; }
			public Color MajorTickColor { get; set; }
			public Color TickLabelColor { get; set; }
			public Font TickLabelFont { get; set; }
			public int CasasDecimais { get; set; }
			public int MajorTickCount { get; set; }
			public Color MinorTickColor { get; set; }
			public int MinorTickCount { get; set; }
		}
	}
}
