using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
	public class Fo_ConsultaCliente : Form
	{
		Bitmap _image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TabPage tab_geral;
		private System.Windows.Forms.TabPage tab_titulos;
		private System.Windows.Forms.TabPage tab_notas;
		private System.Windows.Forms.Panel pnl_filtro;
		private System.Windows.Forms.Panel pnl_titulo;
		private System.Windows.Forms.Panel pnl_nota;
		private System.Windows.Forms.Panel pnl_itens;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_cabecalho;
		public System.Windows.Forms.TabControl tab_consulta;
		// Geral
		public System.Windows.Forms.Label lbl_codcliente;
		public System.Windows.Forms.Label lbl_razao;
		public System.Windows.Forms.Label lbl_fantasia;
		public System.Windows.Forms.Label lbl_cpfcnpj;
		public System.Windows.Forms.Label lbl_telefone;
		public System.Windows.Forms.Label lbl_vlcred;
		public System.Windows.Forms.Label lbl_titulos;
		public System.Windows.Forms.Label lbl_vlpedido;
		public System.Windows.Forms.Label lbl_saldo;
		// Títulos
		public System.Windows.Forms.RadioButton rdb_todos;
		public System.Windows.Forms.RadioButton rdb_vencidos;
		public System.Windows.Forms.DataGrid dtg_titulos;
		public System.Windows.Forms.Label lbl_nrotit;
		public System.Windows.Forms.Label lbl_vltitulo;
		public System.Windows.Forms.Label lbl_dtemissao;
		public System.Windows.Forms.Label lbl_dtvencimento;
		public System.Windows.Forms.Label lbl_emcheque;
		public System.Windows.Forms.Label lbl_nrotitulosemaberto;
		public System.Windows.Forms.Label lbl_vlnvenc;
		public System.Windows.Forms.Label lbl_vlvenc;
		public System.Windows.Forms.Label lbl_total;
		// Notas anteriores
		public System.Windows.Forms.DataGrid dtg_cabpedant;
		public System.Windows.Forms.Label lbl_nronotas;
		public System.Windows.Forms.Label lbl_VlrTotalNotas;
		public System.Windows.Forms.Label lbl_VlrNota;
		public System.Windows.Forms.DataGrid dtg_itepedant;
		public System.Windows.Forms.Label lbl_nroitempedant;

		public Fo_ConsultaCliente()
		{
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();

			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_ConsultaCliente_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
				e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
		}

		private void Fo_ConsultaCliente_Closed(object sender, System.EventArgs e)
		{
			Class_Fo_ConsultaCliente.DestroyCloseForm();
		}

		private void rdb_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radios fire on a switch; only the one turned on filters.
			if (((RadioButton)sender).Checked)
				Class_Fo_ConsultaCliente.FiltraTitulos();
		}

		/// <summary>
		/// Fires on every move of the current cell, including a move between columns of the same
		/// row, so the controller call can run more than once per title.
		/// </summary>
		private void dtg_titulos_CurrentCellChanged(object sender, System.EventArgs e)
		{
			Class_Fo_ConsultaCliente.SetaVariaveisTitulos();
		}

		private void dtg_cabpedant_CurrentCellChanged(object sender, System.EventArgs e)
		{
			Class_Fo_ConsultaCliente.SetaVariaveisPedidosAnteriores();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Adds a bold caption at (x, y) and the value label beside it to the parent.
		/// </summary>
		private static Label Campo(Control parent, string titulo, int x, int y, int wtitulo, int wvalor)
		{
			Label t = new System.Windows.Forms.Label();
			t.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			t.Location = new System.Drawing.Point(x, y);
			t.Size = new System.Drawing.Size(wtitulo, 14);
			t.Text = titulo;
			Label v = new System.Windows.Forms.Label();
			v.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			// The value label starts where the caption ends. For example, Campo(parent, "Valor:",
			// 118, 2, 44, 70) puts the value at x 162, and it ends at 232, the panel's width.
			v.Location = new System.Drawing.Point(x + wtitulo, y);
			v.Size = new System.Drawing.Size(wvalor, 14);
			v.Text = "";
			parent.Controls.Add(t);
			parent.Controls.Add(v);
			// Only the value label is returned. The caption lives in the parent's Controls with no
			// field of its own.
			return v;
		}

		/// <summary>
		/// Builds a grid with no row headers. The height matters only for Top or Bottom docking,
		/// since Fill takes the remaining space. The handler is attached only when change is not
		/// null, as for the items grid, which has none.
		/// </summary>
		private static DataGrid Grade(string nome, DockStyle dock, int altura, EventHandler change)
		{
			DataGrid g = new System.Windows.Forms.DataGrid();
			g.BackgroundColor = System.Drawing.SystemColors.Window;
			g.Dock = dock;
			g.Name = nome;
			g.RowHeadersVisible = false;
			g.Size = new System.Drawing.Size(232, altura);
			if (change != null)
				g.CurrentCellChanged += change;
			return g;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// WinForms docks the last added control outermost, so each tab adds its Fill grid first.
		/// On the Notas tab, the header grid ends up at the top with the note totals under it, the
		/// item count sits at the bottom, and the items grid fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_cabecalho = new System.Landix.LabelTransparente();
			this.tab_consulta = new System.Windows.Forms.TabControl();
			this.tab_geral = new System.Windows.Forms.TabPage();
			this.tab_titulos = new System.Windows.Forms.TabPage();
			this.tab_notas = new System.Windows.Forms.TabPage();
			this.pnl_filtro = new System.Windows.Forms.Panel();
			this.pnl_titulo = new System.Windows.Forms.Panel();
			this.pnl_nota = new System.Windows.Forms.Panel();
			this.pnl_itens = new System.Windows.Forms.Panel();
			this.rdb_todos = new System.Windows.Forms.RadioButton();
			this.rdb_vencidos = new System.Windows.Forms.RadioButton();
			this.pnl_cabecalho.SuspendLayout();
			this.tab_consulta.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_cabecalho);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 20);
			// 
			// lbl_cabecalho
			// 
			this.lbl_cabecalho.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbl_cabecalho.ForeColor = System.Drawing.Color.White;
			this.lbl_cabecalho.Location = new System.Drawing.Point(4, 3);
			this.lbl_cabecalho.Name = "lbl_cabecalho";
			this.lbl_cabecalho.Size = new System.Drawing.Size(128, 14);
			this.lbl_cabecalho.Text = "Consultas";
			this.lbl_cabecalho.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// tab_consulta
			// 
			this.tab_consulta.Controls.Add(this.tab_geral);
			this.tab_consulta.Controls.Add(this.tab_titulos);
			this.tab_consulta.Controls.Add(this.tab_notas);
			this.tab_consulta.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tab_consulta.Location = new System.Drawing.Point(0, 20);
			this.tab_consulta.Name = "tab_consulta";
			this.tab_consulta.SelectedIndex = 0;
			this.tab_consulta.Size = new System.Drawing.Size(240, 274);
			// 
			// tab_geral
			// 
			this.tab_geral.Name = "tab_geral";
			this.tab_geral.Text = "Geral";
			this.lbl_codcliente = Campo(this.tab_geral, "Código:", 3, 6, 75, 152);
			this.lbl_razao = Campo(this.tab_geral, "Razão:", 3, 24, 75, 152);
			this.lbl_fantasia = Campo(this.tab_geral, "Fantasia:", 3, 42, 75, 152);
			this.lbl_cpfcnpj = Campo(this.tab_geral, "CPF/CNPJ:", 3, 60, 75, 152);
			this.lbl_telefone = Campo(this.tab_geral, "Telefone:", 3, 78, 75, 152);
			this.lbl_vlcred = Campo(this.tab_geral, "Limite Créd.:", 3, 106, 105, 122);
			this.lbl_titulos = Campo(this.tab_geral, "Títulos Vencidos:", 3, 124, 105, 122);
			this.lbl_vlpedido = Campo(this.tab_geral, "Pedidos Abertos:", 3, 142, 105, 122);
			this.lbl_saldo = Campo(this.tab_geral, "Saldo:", 3, 160, 105, 122);
			this.lbl_saldo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// tab_titulos
			// 
			this.tab_titulos.Name = "tab_titulos";
			this.tab_titulos.Text = "Títulos";
			this.dtg_titulos = Grade("dtg_titulos", System.Windows.Forms.DockStyle.Fill, 100, new System.EventHandler(this.dtg_titulos_CurrentCellChanged));
			this.tab_titulos.Controls.Add(this.dtg_titulos);
			this.tab_titulos.Controls.Add(this.pnl_titulo);
			this.tab_titulos.Controls.Add(this.pnl_filtro);
			// 
			// pnl_filtro
			// 
			this.pnl_filtro.Controls.Add(this.rdb_todos);
			this.pnl_filtro.Controls.Add(this.rdb_vencidos);
			this.pnl_filtro.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_filtro.Name = "pnl_filtro";
			this.pnl_filtro.Size = new System.Drawing.Size(232, 20);
			// 
			// rdb_todos
			// 
			this.rdb_todos.Location = new System.Drawing.Point(3, 1);
			this.rdb_todos.Name = "rdb_todos";
			this.rdb_todos.Size = new System.Drawing.Size(80, 18);
			this.rdb_todos.Text = "Todos";
			this.rdb_todos.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
			// 
			// rdb_vencidos
			// 
			this.rdb_vencidos.Location = new System.Drawing.Point(90, 1);
			this.rdb_vencidos.Name = "rdb_vencidos";
			this.rdb_vencidos.Size = new System.Drawing.Size(90, 18);
			this.rdb_vencidos.Text = "Vencidos";
			this.rdb_vencidos.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
			// 
			// pnl_titulo
			// 
			this.pnl_titulo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_titulo.Name = "pnl_titulo";
			this.pnl_titulo.Size = new System.Drawing.Size(232, 116);
			this.lbl_nrotit = Campo(this.pnl_titulo, "Nro.Tit.:", 2, 2, 60, 54);
			this.lbl_vltitulo = Campo(this.pnl_titulo, "Valor:", 118, 2, 44, 70);
			this.lbl_dtemissao = Campo(this.pnl_titulo, "Emissão:", 2, 18, 52, 62);
			this.lbl_dtvencimento = Campo(this.pnl_titulo, "Vencto:", 118, 18, 44, 70);
			this.lbl_emcheque = Campo(this.pnl_titulo, "Doc.:", 2, 34, 60, 168);
			this.lbl_nrotitulosemaberto = Campo(this.pnl_titulo, "Títulos em Aberto:", 2, 56, 120, 108);
			this.lbl_vlnvenc = Campo(this.pnl_titulo, "A Vencer:", 2, 72, 120, 108);
			this.lbl_vlvenc = Campo(this.pnl_titulo, "Vencidos:", 2, 88, 120, 108);
			this.lbl_total = Campo(this.pnl_titulo, "Total:", 2, 104, 120, 108);
			// 
			// tab_notas
			// 
			this.tab_notas.Name = "tab_notas";
			this.tab_notas.Text = "Notas";
			this.dtg_cabpedant = Grade("dtg_cabpedant", System.Windows.Forms.DockStyle.Top, 90, new System.EventHandler(this.dtg_cabpedant_CurrentCellChanged));
			this.dtg_itepedant = Grade("dtg_itepedant", System.Windows.Forms.DockStyle.Fill, 80, null);
			this.tab_notas.Controls.Add(this.dtg_itepedant);
			this.tab_notas.Controls.Add(this.pnl_nota);
			this.tab_notas.Controls.Add(this.dtg_cabpedant);
			this.tab_notas.Controls.Add(this.pnl_itens);
			// 
			// pnl_nota
			// 
			this.pnl_nota.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_nota.Name = "pnl_nota";
			this.pnl_nota.Size = new System.Drawing.Size(232, 34);
			this.lbl_nronotas = Campo(this.pnl_nota, "Nro.Notas:", 2, 2, 66, 48);
			this.lbl_VlrTotalNotas = Campo(this.pnl_nota, "Total:", 118, 2, 40, 74);
			this.lbl_VlrNota = Campo(this.pnl_nota, "Vlr.Nota:", 2, 18, 66, 100);
			// 
			// pnl_itens
			// 
			this.pnl_itens.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_itens.Name = "pnl_itens";
			this.pnl_itens.Size = new System.Drawing.Size(232, 18);
			this.lbl_nroitempedant = Campo(this.pnl_itens, "Nro.Itens:", 2, 2, 66, 48);
			// 
			// Fo_ConsultaCliente
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.tab_consulta);
			this.Controls.Add(this.pnl_cabecalho);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_ConsultaCliente";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_ConsultaCliente_Paint);
			this.Closed += new System.EventHandler(this.Fo_ConsultaCliente_Closed);
			this.pnl_cabecalho.ResumeLayout(false);
			this.tab_consulta.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
