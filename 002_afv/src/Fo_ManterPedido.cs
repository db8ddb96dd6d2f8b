/*
 * Builds a maximized order-list screen with a client line, a grid of orders, a totals row and
 * Novo, Editar and Remover buttons. The button handlers and Closed only forward to static methods
 * of Class_Fo_ManterPedido; the grid and labels are public fields that class fills, starting as an
 * empty client, '0' orders and '0,00'. The background bitmap is loaded when its file exists and
 * stretched over the client area on Paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
	public class Fo_ManterPedido : Form
	{
		Bitmap _image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_cabecalho;
		public System.Windows.Forms.Label lbl_cliente;
		public System.Windows.Forms.DataGrid dtg_pedido;
		public System.Windows.Forms.Label lbl_nroitens;
		public System.Windows.Forms.Label lbl_valor;
		public ImageButton btn_novo;
		public ImageButton btn_editar;
		public ImageButton btn_remover;

		public Fo_ManterPedido()
		{
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();

			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_ManterPedido_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
				e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
		}

		private void Fo_ManterPedido_Closed(object sender, System.EventArgs e)
		{
			// Tying cleanup to Closed makes it run however the form is closed.
			Class_Fo_ManterPedido.DestroyCloseForm();
		}

		private void btn_novo_Click(object sender, System.EventArgs e)
		{
			Class_Fo_ManterPedido.Novo();
		}

		private void btn_editar_Click(object sender, System.EventArgs e)
		{
			Class_Fo_ManterPedido.Editar();
		}

		private void btn_remover_Click(object sender, System.EventArgs e)
		{
			Class_Fo_ManterPedido.Remover();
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
		/// Width 76 with x at 2, 82 and 162 leaves 4-pixel gaps, and the third button ends at 238.
		/// </summary>
		private static ImageButton Botao(string nome, string texto, int x, EventHandler click)
		{
			ImageButton b = new System.Landix.ImageButton();
			b.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			b.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.FromPointToPoint;
			b.FillEndColor = System.Drawing.Color.DodgerBlue;
			b.FillStartColor = System.Drawing.Color.SeaShell;
			b.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			b.ForeColor = System.Drawing.Color.White;
			b.Location = new System.Drawing.Point(x, 3);
			b.Name = nome;
			b.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			b.Size = new System.Drawing.Size(76, 21);
			b.Text = texto;
			b.TextAlign = System.Landix.ImageButton.Align.Center;
			b.Click += click;
			return b;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Docking runs from the last-added control back: panel2 takes 268 to 294, panel1 252 to
		/// 268, the header 0 to 20, lbl_cliente 20 to 36, and the grid, added first, fills 36 to
		/// 252.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_cabecalho = new System.Landix.LabelTransparente();
			this.lbl_cliente = new System.Windows.Forms.Label();
			this.dtg_pedido = new System.Windows.Forms.DataGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.lbl_nroitens = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbl_valor = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btn_novo = Botao("btn_novo", "Novo", 2, new System.EventHandler(this.btn_novo_Click));
			this.btn_editar = Botao("btn_editar", "Editar", 82, new System.EventHandler(this.btn_editar_Click));
			this.btn_remover = Botao("btn_remover", "Remover", 162, new System.EventHandler(this.btn_remover_Click));
			this.pnl_cabecalho.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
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
			this.lbl_cabecalho.Text = "Manter Pedidos";
			this.lbl_cabecalho.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lbl_cliente
			// 
			this.lbl_cliente.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_cliente.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_cliente.Location = new System.Drawing.Point(0, 20);
			this.lbl_cliente.Name = "lbl_cliente";
			this.lbl_cliente.Size = new System.Drawing.Size(240, 16);
			this.lbl_cliente.Text = "";
			// 
			// dtg_pedido
			// 
			this.dtg_pedido.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dtg_pedido.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtg_pedido.Location = new System.Drawing.Point(0, 36);
			this.dtg_pedido.Name = "dtg_pedido";
			this.dtg_pedido.RowHeadersVisible = false;
			this.dtg_pedido.Size = new System.Drawing.Size(240, 216);
			this.dtg_pedido.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.lbl_nroitens);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.lbl_valor);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 252);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 16);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(1, 1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 13);
			this.label1.Text = "Nro.Pedidos:";
			// 
			// lbl_nroitens
			// 
			this.lbl_nroitens.Location = new System.Drawing.Point(74, 1);
			this.lbl_nroitens.Name = "lbl_nroitens";
			this.lbl_nroitens.Size = new System.Drawing.Size(40, 13);
			this.lbl_nroitens.Text = "0";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(118, 1);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 13);
			this.label2.Text = "Valor:";
			// 
			// lbl_valor
			// 
			this.lbl_valor.Location = new System.Drawing.Point(158, 1);
			this.lbl_valor.Name = "lbl_valor";
			this.lbl_valor.Size = new System.Drawing.Size(80, 13);
			this.lbl_valor.Text = "0,00";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btn_novo);
			this.panel2.Controls.Add(this.btn_editar);
			this.panel2.Controls.Add(this.btn_remover);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 268);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 26);
			// 
			// Fo_ManterPedido
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.dtg_pedido);
			this.Controls.Add(this.lbl_cliente);
			this.Controls.Add(this.pnl_cabecalho);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_ManterPedido";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_ManterPedido_Paint);
			this.Closed += new System.EventHandler(this.Fo_ManterPedido_Closed);
			this.pnl_cabecalho.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
