/*
 * Contact maintenance screen with a header, a client label and a DataGrid. lbl_cliente and
 * dtg_contato are public, so outside code can fill them. The four actions (new, alter, remove,
 * view) are only forwarded to Class_Fo_ManterContatos, whose Inclusao, Edicao, Exclusao and
 * Visualizacao do the work. The form keeps no state beyond its controls and the background image.
 * ControlBox is false, and closing runs DestroyCloseForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;

namespace afv {
	public class Fo_ManterContato : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Drawing.Bitmap _image;
		private System.Windows.Forms.MainMenu mainMenu1;
		public System.Landix.PanelTransparente pnl_cabecalho;
		public System.Landix.LabelTransparente lbl_relatorio;
		private System.Windows.Forms.Panel panel2;
		public System.Windows.Forms.Label lbl_cliente;
		public System.Windows.Forms.DataGrid dtg_contato;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnu_novocontato;
		private System.Windows.Forms.MenuItem mnu_alterarcontato;
		private System.Windows.Forms.MenuItem mnu_removercontato;
		private System.Windows.Forms.MenuItem mnu_visualizarcontato;

		public Fo_ManterContato()
		{
			// The image is loaded only when the file exists. Otherwise _image stays null, and
			// Paint skips drawing.
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();
			PanelTransparente.Configura(this,_image);
			// Called after InitializeComponent so the transparent controls exist when they receive
			// the background.
			LabelTransparente.Configura(this,_image);
		}

		#region " Eventos "

		private void Fo_ManterContato_Paint(object sender, PaintEventArgs e)
		{
			// Draws at 0,0 without scaling, so the bitmap covers only its own size.
			if (_image != null)
				e.Graphics.DrawImage(_image,0,0);
		}

		private void Fo_ManterContato_Closed(object sender, EventArgs e)
		{
			// Teardown of shared state is left to Class_Fo_ManterContatos whenever the form
			// closes.
			Class_Fo_ManterContatos.DestroyCloseForm();
		}

		/// <summary>
		/// Each button handler calls the same method as its matching menu handler, so both routes
		/// behave identically.
		/// </summary>
		private void btn_incluir_Click(object sender, EventArgs e)
		{
			Class_Fo_ManterContatos.Inclusao();
		}

		private void btn_editar_Click(object sender, EventArgs e)
		{
			Class_Fo_ManterContatos.Edicao();
		}

		private void btn_excluir_Click(object sender, EventArgs e)
		{
			Class_Fo_ManterContatos.Exclusao();
		}

		private void btn_visualizar_Click(object sender, EventArgs e)
		{
			Class_Fo_ManterContatos.Visualizacao();
		}

		private void mnu_novocontato_Click(object sender, EventArgs e)
		{
			Class_Fo_ManterContatos.Inclusao();
		}

		private void mnu_alterarcontato_Click(object sender, EventArgs e)
		{
			Class_Fo_ManterContatos.Edicao();
		}

		private void mnu_removercontato_Click(object sender, EventArgs e)
		{
			Class_Fo_ManterContatos.Exclusao();
		}

		private void mnu_visualizarcontato_Click(object sender, EventArgs e)
		{
			Class_Fo_ManterContatos.Visualizacao();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_relatorio = new System.Landix.LabelTransparente();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dtg_contato = new System.Windows.Forms.DataGrid();
			this.lbl_cliente = new System.Windows.Forms.Label();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnu_novocontato = new System.Windows.Forms.MenuItem();
			this.mnu_alterarcontato = new System.Windows.Forms.MenuItem();
			this.mnu_removercontato = new System.Windows.Forms.MenuItem();
			this.mnu_visualizarcontato = new System.Windows.Forms.MenuItem();
			this.pnl_cabecalho.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_relatorio);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 21);
			// 
			// lbl_relatorio
			// 
			this.lbl_relatorio.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_relatorio.ForeColor = System.Drawing.Color.White;
			this.lbl_relatorio.Location = new System.Drawing.Point(3, 4);
			this.lbl_relatorio.Name = "lbl_relatorio";
			this.lbl_relatorio.Size = new System.Drawing.Size(149, 14);
			this.lbl_relatorio.TabIndex = 1;
			this.lbl_relatorio.Text = "Manter Contatos";
			this.lbl_relatorio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dtg_contato);
			this.panel2.Controls.Add(this.lbl_cliente);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 21);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 273);
			// 
			// dtg_contato
			// 
			this.dtg_contato.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dtg_contato.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtg_contato.Location = new System.Drawing.Point(0, 15);
			this.dtg_contato.Name = "dtg_contato";
			this.dtg_contato.RowHeadersVisible = false;
			this.dtg_contato.Size = new System.Drawing.Size(240, 258);
			this.dtg_contato.TabIndex = 1;
			// 
			// lbl_cliente
			// 
			this.lbl_cliente.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_cliente.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_cliente.Location = new System.Drawing.Point(0, 0);
			this.lbl_cliente.Name = "lbl_cliente";
			this.lbl_cliente.Size = new System.Drawing.Size(240, 15);
			this.lbl_cliente.Text = "EMPRESA EXEMPLO COMERCIO";
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.mnu_novocontato);
			this.menuItem1.MenuItems.Add(this.mnu_alterarcontato);
			this.menuItem1.MenuItems.Add(this.mnu_removercontato);
			this.menuItem1.MenuItems.Add(this.mnu_visualizarcontato);
			this.menuItem1.Text = "Menu";
			// 
			// mnu_novocontato
			// 
			this.mnu_novocontato.Text = "Novo Contato";
			this.mnu_novocontato.Click += new System.EventHandler(this.mnu_novocontato_Click);
			// 
			// mnu_alterarcontato
			// 
			this.mnu_alterarcontato.Text = "Alterar Contato";
			this.mnu_alterarcontato.Click += new System.EventHandler(this.mnu_alterarcontato_Click);
			// 
			// mnu_removercontato
			// 
			this.mnu_removercontato.Text = "Remover Contato";
			this.mnu_removercontato.Click += new System.EventHandler(this.mnu_removercontato_Click);
			// 
			// mnu_visualizarcontato
			// 
			this.mnu_visualizarcontato.Text = "Visualizar Contato";
			this.mnu_visualizarcontato.Click += new System.EventHandler(this.mnu_visualizarcontato_Click);
			// 
			// Fo_ManterContato
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnl_cabecalho);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_ManterContato";
			this.Text = "Fo_CFO";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_ManterContato_Paint);
			this.Closed += new System.EventHandler(this.Fo_ManterContato_Closed);
			this.pnl_cabecalho.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
