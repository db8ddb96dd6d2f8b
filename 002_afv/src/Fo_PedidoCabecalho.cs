/*
 * Builds a maximized form for an order's header: client, code and date shown as labels, two pick
 * lists, delivery and billing dates, a purchase-order number and a note. Confirmar asks
 * Class_Fo_PedidoCabecalho.Gravar to save and Closed calls its DestroyCloseForm; the input
 * controls are public fields that class reads and fills. The background bitmap is loaded when its
 * file exists and stretched over the client area on Paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
	public class Fo_PedidoCabecalho : Form
	{
		Bitmap _image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_cabecalho;
		public Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		public System.Windows.Forms.Label lbl_cliente;
		public System.Windows.Forms.Label lbl_codigo;
		public System.Windows.Forms.Label lbl_dataped;
		public System.Windows.Forms.ComboBox cbx_tipopedido;
		public System.Windows.Forms.ComboBox cbx_pagamento;
		public System.Windows.Forms.DateTimePicker dtp_entrega;
		public System.Windows.Forms.DateTimePicker dtp_faturamento;
		public System.Windows.Forms.TextBox txt_ordem;
		public System.Windows.Forms.TextBox txt_obs;
		public ImageButton btn_confirmar;

		public Fo_PedidoCabecalho()
		{
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();

			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_PedidoCabecalho_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
				e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
		}

		private void Fo_PedidoCabecalho_Closed(object sender, System.EventArgs e)
		{
			Class_Fo_PedidoCabecalho.DestroyCloseForm();
		}

		private void btn_confirmar_Click(object sender, System.EventArgs e)
		{
			// The form closes only when the header was saved.
			if (Class_Fo_PedidoCabecalho.Gravar())
				this.DialogResult = DialogResult.OK;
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
		/// Every caption sits at x 3 and is 80 wide, so the value controls start at x 85 beside it;
		/// only y differs per row.
		/// </summary>
		private static Label Rotulo(string nome, string texto, int y)
		{
			Label l = new System.Windows.Forms.Label();
			l.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			l.Location = new System.Drawing.Point(3, y);
			l.Name = nome;
			l.Size = new System.Drawing.Size(80, 14);
			l.Text = texto;
			return l;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// panel1 scrolls if its rows outgrow it; the last row, txt_obs, ends at 196 + 48 = 244
		/// inside the 248-high panel. The combo boxes are DropDownList, so only listed items can be
		/// chosen, and txt_ordem and txt_obs cap input at 20 and 255 characters.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_cabecalho = new System.Landix.LabelTransparente();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = Rotulo("label1", "Cliente", 3);
			this.lbl_cliente = new System.Windows.Forms.Label();
			this.label2 = Rotulo("label2", "Pedido", 21);
			this.lbl_codigo = new System.Windows.Forms.Label();
			this.label3 = Rotulo("label3", "Data", 39);
			this.lbl_dataped = new System.Windows.Forms.Label();
			this.label4 = Rotulo("label4", "Tipo Pedido", 59);
			this.cbx_tipopedido = new System.Windows.Forms.ComboBox();
			this.label5 = Rotulo("label5", "Pagamento", 84);
			this.cbx_pagamento = new System.Windows.Forms.ComboBox();
			this.label6 = Rotulo("label6", "Entrega", 109);
			this.dtp_entrega = new System.Windows.Forms.DateTimePicker();
			this.label7 = Rotulo("label7", "Faturamento", 134);
			this.dtp_faturamento = new System.Windows.Forms.DateTimePicker();
			this.label8 = Rotulo("label8", "Ordem Compra", 159);
			this.txt_ordem = new System.Windows.Forms.TextBox();
			this.label9 = Rotulo("label9", "Observação", 181);
			this.txt_obs = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btn_confirmar = new System.Landix.ImageButton();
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
			this.lbl_cabecalho.Text = "Cabeçalho do Pedido";
			this.lbl_cabecalho.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.lbl_cliente);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.lbl_codigo);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.lbl_dataped);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.cbx_tipopedido);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.cbx_pagamento);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.dtp_entrega);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.dtp_faturamento);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.txt_ordem);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.txt_obs);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 248);
			// 
			// lbl_cliente
			// 
			this.lbl_cliente.Location = new System.Drawing.Point(85, 3);
			this.lbl_cliente.Name = "lbl_cliente";
			this.lbl_cliente.Size = new System.Drawing.Size(152, 14);
			this.lbl_cliente.Text = "";
			// 
			// lbl_codigo
			// 
			this.lbl_codigo.Location = new System.Drawing.Point(85, 21);
			this.lbl_codigo.Name = "lbl_codigo";
			this.lbl_codigo.Size = new System.Drawing.Size(152, 14);
			this.lbl_codigo.Text = "";
			// 
			// lbl_dataped
			// 
			this.lbl_dataped.Location = new System.Drawing.Point(85, 39);
			this.lbl_dataped.Name = "lbl_dataped";
			this.lbl_dataped.Size = new System.Drawing.Size(152, 14);
			this.lbl_dataped.Text = "";
			// 
			// cbx_tipopedido
			// 
			this.cbx_tipopedido.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_tipopedido.Location = new System.Drawing.Point(85, 57);
			this.cbx_tipopedido.Name = "cbx_tipopedido";
			this.cbx_tipopedido.Size = new System.Drawing.Size(150, 22);
			this.cbx_tipopedido.TabIndex = 0;
			// 
			// cbx_pagamento
			// 
			this.cbx_pagamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_pagamento.Location = new System.Drawing.Point(85, 82);
			this.cbx_pagamento.Name = "cbx_pagamento";
			this.cbx_pagamento.Size = new System.Drawing.Size(150, 22);
			this.cbx_pagamento.TabIndex = 1;
			// 
			// dtp_entrega
			// 
			this.dtp_entrega.CustomFormat = "dd/MM/yyyy";
			this.dtp_entrega.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtp_entrega.Location = new System.Drawing.Point(85, 107);
			this.dtp_entrega.Name = "dtp_entrega";
			this.dtp_entrega.Size = new System.Drawing.Size(150, 22);
			this.dtp_entrega.TabIndex = 2;
			// 
			// dtp_faturamento
			// 
			this.dtp_faturamento.CustomFormat = "dd/MM/yyyy";
			this.dtp_faturamento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtp_faturamento.Location = new System.Drawing.Point(85, 132);
			this.dtp_faturamento.Name = "dtp_faturamento";
			this.dtp_faturamento.Size = new System.Drawing.Size(150, 22);
			this.dtp_faturamento.TabIndex = 3;
			// 
			// txt_ordem
			// 
			this.txt_ordem.Location = new System.Drawing.Point(85, 157);
			this.txt_ordem.MaxLength = 20;
			this.txt_ordem.Name = "txt_ordem";
			this.txt_ordem.Size = new System.Drawing.Size(150, 21);
			this.txt_ordem.TabIndex = 4;
			// 
			// txt_obs
			// 
			this.txt_obs.Location = new System.Drawing.Point(3, 196);
			this.txt_obs.MaxLength = 255;
			this.txt_obs.Multiline = true;
			this.txt_obs.Name = "txt_obs";
			this.txt_obs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txt_obs.Size = new System.Drawing.Size(232, 48);
			this.txt_obs.TabIndex = 5;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btn_confirmar);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 268);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 26);
			// 
			// btn_confirmar
			// 
			this.btn_confirmar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.btn_confirmar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.FromPointToPoint;
			this.btn_confirmar.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_confirmar.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_confirmar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_confirmar.ForeColor = System.Drawing.Color.White;
			this.btn_confirmar.Location = new System.Drawing.Point(125, 3);
			this.btn_confirmar.Name = "btn_confirmar";
			this.btn_confirmar.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_confirmar.Size = new System.Drawing.Size(112, 21);
			this.btn_confirmar.TabIndex = 6;
			this.btn_confirmar.Text = "Confirmar";
			this.btn_confirmar.TextAlign = System.Landix.ImageButton.Align.Center;
			this.btn_confirmar.Click += new System.EventHandler(this.btn_confirmar_Click);
			// 
			// Fo_PedidoCabecalho
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnl_cabecalho);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_PedidoCabecalho";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_PedidoCabecalho_Paint);
			this.Closed += new System.EventHandler(this.Fo_PedidoCabecalho_Closed);
			this.pnl_cabecalho.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
