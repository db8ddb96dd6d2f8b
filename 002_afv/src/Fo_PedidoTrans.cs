/*
 * Form that lists orders for a date range, filtered by the transmitted or not-transmitted radio
 * buttons, in an order grid above a totals strip and an item grid. Its handlers pass the search,
 * row change and close on to static methods of Class_Fo_PedidoTrans.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
	public class Fo_PedidoTrans : Form
	{
		Bitmap _image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel pnl_busca;
		private System.Windows.Forms.Panel pnl_total;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_cabecalho;
		public System.Windows.Forms.DateTimePicker dtp_inicial;
		public System.Windows.Forms.DateTimePicker dtp_final;
		public System.Windows.Forms.RadioButton rdb_trans;
		public System.Windows.Forms.RadioButton rdb_ntrans;
		public ImageButton btn_busca;
		public System.Windows.Forms.DataGrid dtg_pedido;
		public System.Windows.Forms.Label lbl_nroitens;
		public System.Windows.Forms.Label lbl_valor;
		public System.Windows.Forms.DataGrid dtg_item;

		public Fo_PedidoTrans()
		{
			// The background is optional: when the file is missing, _image stays null, Paint draws
			// nothing behind the controls and the Configura calls receive null.
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();

			// Comes after InitializeComponent, since the transparent panel and label are created
			// there.
			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_PedidoTrans_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
				e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
		}

		private void Fo_PedidoTrans_Closed(object sender, System.EventArgs e)
		{
			Class_Fo_PedidoTrans.DestroyCloseForm();
		}

		private void btn_busca_Click(object sender, System.EventArgs e)
		{
			Class_Fo_PedidoTrans.BuscaPedidos();
		}

		private void dtg_pedido_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Fires on every move of the current cell, column changes included, so the item lookup
			// reruns even when the row stays the same.
			Class_Fo_PedidoTrans.BuscaItensPedidos();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Docking follows the reverse of the add order at the end: pnl_cabecalho, added last, sits
		/// at the top, and dtg_item, with Fill, takes the space under pnl_total.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_cabecalho = new System.Landix.LabelTransparente();
			this.pnl_busca = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.dtp_inicial = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dtp_final = new System.Windows.Forms.DateTimePicker();
			this.rdb_trans = new System.Windows.Forms.RadioButton();
			this.rdb_ntrans = new System.Windows.Forms.RadioButton();
			this.btn_busca = new System.Landix.ImageButton();
			this.dtg_pedido = new System.Windows.Forms.DataGrid();
			this.pnl_total = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.lbl_nroitens = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lbl_valor = new System.Windows.Forms.Label();
			this.dtg_item = new System.Windows.Forms.DataGrid();
			this.pnl_cabecalho.SuspendLayout();
			this.pnl_busca.SuspendLayout();
			this.pnl_total.SuspendLayout();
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
			this.lbl_cabecalho.Text = "Pedidos";
			this.lbl_cabecalho.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// pnl_busca
			// 
			this.pnl_busca.Controls.Add(this.label1);
			this.pnl_busca.Controls.Add(this.dtp_inicial);
			this.pnl_busca.Controls.Add(this.label2);
			this.pnl_busca.Controls.Add(this.dtp_final);
			this.pnl_busca.Controls.Add(this.rdb_trans);
			this.pnl_busca.Controls.Add(this.rdb_ntrans);
			this.pnl_busca.Controls.Add(this.btn_busca);
			this.pnl_busca.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_busca.Location = new System.Drawing.Point(0, 20);
			this.pnl_busca.Name = "pnl_busca";
			this.pnl_busca.Size = new System.Drawing.Size(240, 60);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(3, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 11);
			this.label1.Text = "Data Inicial";
			// 
			// dtp_inicial
			// 
			this.dtp_inicial.CustomFormat = "dd/MM/yyyy";
			this.dtp_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtp_inicial.Location = new System.Drawing.Point(3, 15);
			this.dtp_inicial.Name = "dtp_inicial";
			this.dtp_inicial.Size = new System.Drawing.Size(93, 20);
			this.dtp_inicial.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(99, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(87, 11);
			this.label2.Text = "Data Final";
			// 
			// dtp_final
			// 
			this.dtp_final.CustomFormat = "dd/MM/yyyy";
			this.dtp_final.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtp_final.Location = new System.Drawing.Point(99, 15);
			this.dtp_final.Name = "dtp_final";
			this.dtp_final.Size = new System.Drawing.Size(93, 20);
			this.dtp_final.TabIndex = 1;
			// 
			// rdb_trans
			// 
			this.rdb_trans.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.rdb_trans.Location = new System.Drawing.Point(3, 39);
			this.rdb_trans.Name = "rdb_trans";
			this.rdb_trans.Size = new System.Drawing.Size(95, 18);
			this.rdb_trans.TabIndex = 2;
			this.rdb_trans.Text = "Transmitidos";
			// 
			// rdb_ntrans
			// 
			this.rdb_ntrans.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.rdb_ntrans.Location = new System.Drawing.Point(101, 39);
			this.rdb_ntrans.Name = "rdb_ntrans";
			this.rdb_ntrans.Size = new System.Drawing.Size(136, 18);
			this.rdb_ntrans.TabIndex = 3;
			this.rdb_ntrans.Text = "Não Transmitidos";
			// 
			// btn_busca
			// 
			this.btn_busca.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.btn_busca.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.ForwardDiagonal;
			this.btn_busca.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_busca.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_busca.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_busca.ForeColor = System.Drawing.Color.White;
			this.btn_busca.Location = new System.Drawing.Point(194, 15);
			this.btn_busca.Name = "btn_busca";
			this.btn_busca.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_busca.Size = new System.Drawing.Size(44, 20);
			this.btn_busca.TabIndex = 4;
			this.btn_busca.Text = "Buscar";
			this.btn_busca.TextAlign = System.Landix.ImageButton.Align.MiddleCenter;
			this.btn_busca.Click += new System.EventHandler(this.btn_busca_Click);
			// 
			// dtg_pedido
			// 
			this.dtg_pedido.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dtg_pedido.Dock = System.Windows.Forms.DockStyle.Top;
			this.dtg_pedido.Location = new System.Drawing.Point(0, 80);
			this.dtg_pedido.Name = "dtg_pedido";
			this.dtg_pedido.RowHeadersVisible = false;
			this.dtg_pedido.Size = new System.Drawing.Size(240, 100);
			this.dtg_pedido.TabIndex = 5;
			this.dtg_pedido.CurrentCellChanged += new System.EventHandler(this.dtg_pedido_CurrentCellChanged);
			// 
			// pnl_total
			// 
			this.pnl_total.Controls.Add(this.label3);
			this.pnl_total.Controls.Add(this.lbl_nroitens);
			this.pnl_total.Controls.Add(this.label4);
			this.pnl_total.Controls.Add(this.lbl_valor);
			this.pnl_total.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_total.Location = new System.Drawing.Point(0, 180);
			this.pnl_total.Name = "pnl_total";
			this.pnl_total.Size = new System.Drawing.Size(240, 15);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(1, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 13);
			this.label3.Text = "Nro.Pedidos:";
			// 
			// lbl_nroitens
			// 
			this.lbl_nroitens.Location = new System.Drawing.Point(74, 0);
			this.lbl_nroitens.Name = "lbl_nroitens";
			this.lbl_nroitens.Size = new System.Drawing.Size(40, 13);
			this.lbl_nroitens.Text = "0";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(114, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 13);
			this.label4.Text = "Vlr.Tot.:";
			// 
			// lbl_valor
			// 
			this.lbl_valor.Location = new System.Drawing.Point(162, 0);
			this.lbl_valor.Name = "lbl_valor";
			this.lbl_valor.Size = new System.Drawing.Size(76, 13);
			this.lbl_valor.Text = "0,00";
			// 
			// dtg_item
			// 
			this.dtg_item.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dtg_item.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtg_item.Location = new System.Drawing.Point(0, 195);
			this.dtg_item.Name = "dtg_item";
			this.dtg_item.RowHeadersVisible = false;
			this.dtg_item.Size = new System.Drawing.Size(240, 99);
			this.dtg_item.TabIndex = 6;
			// 
			// Fo_PedidoTrans
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.dtg_item);
			this.Controls.Add(this.pnl_total);
			this.Controls.Add(this.dtg_pedido);
			this.Controls.Add(this.pnl_busca);
			this.Controls.Add(this.pnl_cabecalho);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_PedidoTrans";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_PedidoTrans_Paint);
			this.Closed += new System.EventHandler(this.Fo_PedidoTrans_Closed);
			this.pnl_cabecalho.ResumeLayout(false);
			this.pnl_busca.ResumeLayout(false);
			this.pnl_total.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
