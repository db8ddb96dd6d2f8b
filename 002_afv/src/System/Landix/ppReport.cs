using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// A report laid out in the designer: its bands are child controls holding ppLabel,
	/// ppDBLabel and ppDBCalc. ShowReport prints the bands over the rows of DataSource into
	/// pages of the report's height (title once, header, a group band when its field changes,
	/// one detail band a row, footer); the report then shows one page, which Pages moves.
	/// The pages keep the printed texts, so the data source may be disposed after ShowReport.
	/// </summary>
	public class ppReport : Control
	{
		private Ldx_DbDataTable _dataSource;
		private Paginas _pages = new Paginas();
		private Pagina _pagina;
		private int _y;
		private ppBandCabecalho _cabecalho;

		public ppReport()
		{
			_pages.Report = this;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public bool AlturaDinamica { get; set; }
		public bool Print { get; set; }

		public Ldx_DbDataTable DataSource
		{
			get { return _dataSource; }
			set { _dataSource = value; }
		}

		public Paginas Pages
		{
			get { return _pages; }
		}

		/// <summary>
		/// Prints the report over the rows of DataSource and shows its first page.
		/// </summary>
		public void ShowReport()
		{
			// Pages take the report's height as shown, under the form's menu and the bars docked beside
			// it, which take their sizes when their handles are made.
			if (Parent != null)
			{
				foreach (Control c in Parent.Controls)
					GC.KeepAlive(c.Handle);
				Parent.PerformLayout();
			}
			List<ppBand> bandas = new List<ppBand>();
			// The designer adds docked bands bottom first, so the last control is the top band.
			for (int i = Controls.Count - 1; i >= 0; i--)
				if (Controls[i] is ppBand)
					bandas.Add((ppBand)Controls[i]);

			ppBandTitulo titulo = null;
			ppBandDetalhe detalhe = null;
			ppBandRodape rodape = null;
			List<ppBandGrupo> grupos = new List<ppBandGrupo>();
			List<ppDBCalc> calcs = new List<ppDBCalc>();
			_cabecalho = null;
			foreach (ppBand banda in bandas)
			{
				if (banda is ppBandTitulo && titulo == null) titulo = (ppBandTitulo)banda;
				else if (banda is ppBandCabecalho && _cabecalho == null) _cabecalho = (ppBandCabecalho)banda;
				else if (banda is ppBandDetalhe && detalhe == null) detalhe = (ppBandDetalhe)banda;
				else if (banda is ppBandRodape && rodape == null) rodape = (ppBandRodape)banda;
				else if (banda is ppBandGrupo) grupos.Add((ppBandGrupo)banda);
				foreach (Control c in banda.Controls)
					if (c is ppDBCalc)
					{
						((ppDBCalc)c).Zera();
						calcs.Add((ppDBCalc)c);
					}
			}
			// An enclosing group (PPGrupo) prints before the groups inside it.
			grupos.Sort(delegate(ppBandGrupo a, ppBandGrupo b)
			{
				int d = Profundidade(a).CompareTo(Profundidade(b));
				return d != 0 ? d : bandas.IndexOf(a).CompareTo(bandas.IndexOf(b));
			});

			_pages.Limpa();
			_pagina = null;
			DataTable tabela = _dataSource == null ? null : _dataSource.DataSource as DataTable;
			List<DataRow> rows = new List<DataRow>();
			if (tabela != null)
				foreach (DataRowView view in tabela.DefaultView)
					rows.Add(view.Row);

			DataRow primeira = rows.Count > 0 ? rows[0] : null;
			Imprime(titulo, primeira);
			Imprime(_cabecalho, primeira);
			DataRow anterior = null;
			foreach (DataRow row in rows)
			{
				List<ppBandGrupo> quebras = new List<ppBandGrupo>();
				foreach (ppBandGrupo grupo in grupos)
					if (anterior == null || (grupo.PPGrupo != null && quebras.Contains(grupo.PPGrupo)) || Valor(anterior, grupo.Field) != Valor(row, grupo.Field))
						quebras.Add(grupo);
				if (quebras.Count > 0)
					foreach (ppDBCalc calc in calcs)
						if (calc.CalculaGrupo) calc.Zera();
				foreach (ppBandGrupo grupo in quebras)
					Imprime(grupo, row);
				foreach (ppDBCalc calc in calcs)
					calc.Acumula(row);
				Imprime(detalhe, row);
				anterior = row;
			}
			Imprime(rodape, anterior);

			foreach (ppBand banda in bandas)
				banda.Visible = false;
			_pages.First();
		}

		/// <summary>
		/// Frees the printed pages; the report shows nothing until the next ShowReport.
		/// </summary>
		public void DestroyPaginasReport()
		{
			_pages.Limpa();
			_pagina = null;
			Invalidate();
		}

		/// <summary>
		/// Asks for a text and shows the next page that prints it, going round to the start.
		/// </summary>
		public void Find()
		{
			if (_pages.Count == 0)
				return;
			string texto = PedeTexto();
			if (texto == null || texto.Trim().Length == 0)
				return;
			for (int i = 1; i <= _pages.Count; i++)
			{
				int n = (_pages.Atual + i) % _pages.Count;
				if (_pages[n].Contem(texto.Trim()))
				{
					_pages.Mostra(n);
					return;
				}
			}
			Ldx_MBox.Informa("Texto não encontrado!");
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if (_pages.Count == 0)
				return;
			foreach (BandaImpressa banda in _pages[_pages.Atual].Bandas)
				banda.Desenha(e.Graphics);
		}

		private static int Profundidade(ppBandGrupo grupo)
		{
			int n = 0;
			for (ppBandGrupo g = grupo.PPGrupo; g != null && n < 100; g = g.PPGrupo)
				n++;
			return n;
		}

		private static string Valor(DataRow row, string field)
		{
			if (string.IsNullOrEmpty(field) || !row.Table.Columns.Contains(field))
				return "";
			return Convert.ToString(row[field]);
		}

		/// <summary>
		/// Adds the band, printed with the row, to the current page, or to a new page (under the
		/// header when it repeats) when it doesn't fit.
		/// </summary>
		private void Imprime(ppBand banda, DataRow row)
		{
			if (banda == null || !banda.Print)
				return;
			BandaImpressa impressa = new BandaImpressa(banda, row);
			int altura = ClientSize.Height;
			if (_pagina == null || (altura > 0 && _y + impressa.Altura > altura && _pagina.Bandas.Count > 0))
			{
				_pagina = new Pagina();
				_pages.Adiciona(_pagina);
				_y = 0;
				if (_pages.Count > 1 && _cabecalho != null && _cabecalho.ImprimeNovaPagina && banda != _cabecalho)
					Imprime(_cabecalho, row);
			}
			impressa.Top = _y;
			_pagina.Bandas.Add(impressa);
			_y += impressa.Altura;
		}

		private string PedeTexto()
		{
			using (Form form = new Form())
			{
				TextBox texto = new TextBox();
				Button ok = new Button();
				Button cancela = new Button();
				form.Text = "Pesquisar";
				form.ClientSize = new Size(220, 60);
				texto.SetBounds(5, 5, 210, 20);
				ok.SetBounds(60, 32, 75, 23);
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				cancela.SetBounds(140, 32, 75, 23);
				cancela.Text = "Cancelar";
				cancela.DialogResult = DialogResult.Cancel;
				form.Controls.AddRange(new Control[] { texto, ok, cancela });
				form.AcceptButton = ok;
				form.CancelButton = cancela;
				return form.ShowDialog(FindForm()) == DialogResult.OK ? texto.Text : null;
			}
		}

		/// <summary>
		/// The printed pages and the one the report shows.
		/// </summary>
		public class Paginas
		{
			private List<Pagina> _lista = new List<Pagina>();
			private int _atual;
			internal ppReport Report;

			public int Count
			{
				get { return _lista.Count; }
			}

			public int Atual
			{
				get { return _atual; }
			}

			public Pagina this[int indice]
			{
				get { return _lista[indice]; }
			}

			public void First() { Mostra(0); }
			public void Prior() { Mostra(_atual - 1); }
			public void Next() { Mostra(_atual + 1); }
			public void Last() { Mostra(_lista.Count - 1); }

			internal void Mostra(int indice)
			{
				_atual = Math.Max(0, Math.Min(indice, _lista.Count - 1));
				Report.Invalidate();
			}

			internal void Adiciona(Pagina pagina)
			{
				_lista.Add(pagina);
			}

			internal void Limpa()
			{
				_lista.Clear();
				_atual = 0;
			}
		}

		public class Pagina
		{
			public readonly List<BandaImpressa> Bandas = new List<BandaImpressa>();

			internal bool Contem(string texto)
			{
				foreach (BandaImpressa banda in Bandas)
					foreach (ItemImpresso item in banda.Itens)
						if (item.Texto.IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0)
							return true;
				return false;
			}
		}

		/// <summary>
		/// A band as printed for one row: the texts of its labels, and the height it took.
		/// </summary>
		public class BandaImpressa
		{
			public readonly ppBand Banda;
			public readonly List<ItemImpresso> Itens = new List<ItemImpresso>();
			public int Top;
			public int Altura;

			internal BandaImpressa(ppBand banda, DataRow row)
			{
				Banda = banda;
				Altura = banda.Height;
				foreach (Control c in banda.Controls)
					if (c is ppLabel)
					{
						ppLabel label = (ppLabel)c;
						Itens.Add(new ItemImpresso(label, label.TextoImpresso(row)));
					}
				if (!banda.AlturaDinamica)
					return;
				// A wrapped label pushes down the labels under it, and the band grows with them.
				int[] cresce = new int[Itens.Count];
				for (int i = 0; i < Itens.Count; i++)
				{
					ItemImpresso item = Itens[i];
					if (item.Label.Ajustar && item.Texto.Trim().Length > 0)
					{
						Size medida = TextRenderer.MeasureText(item.Texto, item.Label.Font, new Size(item.Bounds.Width, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
						cresce[i] = Math.Max(0, medida.Height - item.Bounds.Height);
					}
				}
				int baixo = 0;
				for (int i = 0; i < Itens.Count; i++)
				{
					Rectangle r = Itens[i].Label.Bounds;
					int desce = 0;
					for (int j = 0; j < Itens.Count; j++)
						if (j != i && Itens[j].Label.Bottom <= r.Top)
							desce += cresce[j];
					Itens[i].Bounds = new Rectangle(r.X, r.Y + desce, r.Width, r.Height + cresce[i]);
					baixo = Math.Max(baixo, Itens[i].Bounds.Bottom);
				}
				Altura = Math.Max(banda.Height, baixo + 2);
			}

			internal void Desenha(Graphics g)
			{
				Rectangle area = new Rectangle(0, Top, Banda.Width, Altura);
				g.SetClip(area);
				using (SolidBrush fundo = new SolidBrush(Banda.BackColor))
					g.FillRectangle(fundo, area);
				foreach (ItemImpresso item in Itens)
				{
					Rectangle r = item.Bounds;
					r.Offset(0, Top);
					using (SolidBrush fundo = new SolidBrush(item.Label.BackColor))
						g.FillRectangle(fundo, r);
					TextRenderer.DrawText(g, item.Texto, item.Label.Font, r, item.Label.ForeColor, Alinhamento(item.Label));
				}
				g.ResetClip();
			}

			private static TextFormatFlags Alinhamento(ppLabel label)
			{
				// A label of one line keeps its text on that line, even where the font is wider
				// than the one it was laid out with; taller labels and Ajustar wrap.
				TextFormatFlags f = TextFormatFlags.NoPrefix;
				if (label.Ajustar || label.Height >= 2 * label.Font.Height)
					f |= TextFormatFlags.WordBreak;
				else
					f |= TextFormatFlags.SingleLine | TextFormatFlags.NoClipping;
				int a = (int)label.TextAlign;
				if ((a & 0x444) != 0) f |= TextFormatFlags.Right;
				else if ((a & 0x222) != 0) f |= TextFormatFlags.HorizontalCenter;
				if ((a & 0x700) != 0) f |= TextFormatFlags.Bottom;
				else if ((a & 0x070) != 0) f |= TextFormatFlags.VerticalCenter;
				return f;
			}
		}

		/// <summary>
		/// One label as printed: its text and where it stands in the band.
		/// </summary>
		public class ItemImpresso
		{
			public readonly ppLabel Label;
			public readonly string Texto;
			public Rectangle Bounds;

			internal ItemImpresso(ppLabel label, string texto)
			{
				Label = label;
				Texto = texto ?? "";
				Bounds = label.Bounds;
			}
		}
	}
}
