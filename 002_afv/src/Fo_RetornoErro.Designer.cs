namespace afv
{
	partial class Fo_RetornoErro
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.TextBox txt_mensagem;
		public System.Landix.PanelTransparente pnl_cabecalho;
		public System.Landix.LabelTransparente lbl_titulo;
		public System.Landix.PanelTransparente pnl_botoes;
		public System.Landix.ImageButton cmd_retornopedidos;
		public System.Landix.LabelTransparente lbl_msg01;
		public System.Landix.LabelTransparente lbl_msg03;
		public System.Landix.LabelTransparente lbl_msg02;







		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txt_mensagem = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_titulo = new System.Landix.LabelTransparente();
			this.pnl_botoes = new System.Landix.PanelTransparente();
			this.cmd_retornopedidos = new System.Landix.ImageButton();
			this.lbl_msg03 = new System.Landix.LabelTransparente();
			this.lbl_msg02 = new System.Landix.LabelTransparente();
			this.lbl_msg01 = new System.Landix.LabelTransparente();
			this.panel2.SuspendLayout();
			this.pnl_cabecalho.SuspendLayout();
			this.pnl_botoes.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.txt_mensagem);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.pnl_cabecalho);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 179);
			// 
			// txt_mensagem
			// 
			this.txt_mensagem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txt_mensagem.Location = new System.Drawing.Point(0, 35);
			this.txt_mensagem.Multiline = true;
			this.txt_mensagem.Name = "txt_mensagem";
			this.txt_mensagem.ReadOnly = true;
			this.txt_mensagem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txt_mensagem.Size = new System.Drawing.Size(240, 144);
			this.txt_mensagem.TabIndex = 11;
			this.txt_mensagem.Text = "Não existem dados para visualizar o retorno!";
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(0, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(240, 15);
			this.label4.Text = " Informação de Retorno.:";
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_titulo);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 20);
			// 
			// lbl_titulo
			// 
			this.lbl_titulo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbl_titulo.ForeColor = System.Drawing.Color.White;
			this.lbl_titulo.Location = new System.Drawing.Point(3, 3);
			this.lbl_titulo.Name = "lbl_titulo";
			this.lbl_titulo.Size = new System.Drawing.Size(181, 14);
			this.lbl_titulo.TabIndex = 0;
			this.lbl_titulo.Text = "RETORNO DE ERRO";
			this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// pnl_botoes
			// 
			this.pnl_botoes.Controls.Add(this.cmd_retornopedidos);
			this.pnl_botoes.Controls.Add(this.lbl_msg03);
			this.pnl_botoes.Controls.Add(this.lbl_msg02);
			this.pnl_botoes.Controls.Add(this.lbl_msg01);
			this.pnl_botoes.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_botoes.Location = new System.Drawing.Point(0, 179);
			this.pnl_botoes.Name = "pnl_botoes";
			this.pnl_botoes.Size = new System.Drawing.Size(240, 115);
			// 
			// cmd_retornopedidos
			// 
			this.cmd_retornopedidos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
			this.cmd_retornopedidos.BorderColor = System.Drawing.Color.Black;
			this.cmd_retornopedidos.BorderWidth = 0F;
			this.cmd_retornopedidos.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Vertical;
			this.cmd_retornopedidos.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.cmd_retornopedidos.FillStartColor = System.Drawing.Color.SeaShell;
			this.cmd_retornopedidos.FocusColor = System.Drawing.SystemColors.Highlight;
			this.cmd_retornopedidos.FocusEnabled = false;
			this.cmd_retornopedidos.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.cmd_retornopedidos.ForeColor = System.Drawing.Color.White;
			this.cmd_retornopedidos.Image = null;
			this.cmd_retornopedidos.ImageAlign = System.Landix.ImageButton.Align.None;
			this.cmd_retornopedidos.Location = new System.Drawing.Point(116, 90);
			this.cmd_retornopedidos.Name = "cmd_retornopedidos";
			this.cmd_retornopedidos.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
			this.cmd_retornopedidos.Size = new System.Drawing.Size(122, 22);
			this.cmd_retornopedidos.TabIndex = 17;
			this.cmd_retornopedidos.Text = "Retornos Anteriores";
			this.cmd_retornopedidos.TextAlign = System.Landix.ImageButton.Align.Center;
			this.cmd_retornopedidos.Unificar = false;
			this.cmd_retornopedidos.WordRap = false;
			this.cmd_retornopedidos.Click += new System.EventHandler(this.cmd_retornopedidos_Click_1);
			// 
			// lbl_msg03
			// 
			this.lbl_msg03.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_msg03.ForeColor = System.Drawing.Color.Red;
			this.lbl_msg03.Location = new System.Drawing.Point(3, 50);
			this.lbl_msg03.Name = "lbl_msg03";
			this.lbl_msg03.Size = new System.Drawing.Size(237, 38);
			this.lbl_msg03.TabIndex = 23;
			this.lbl_msg03.Text = "Após o retorno do responsável, pressione o botão Descarregar para retransmitir o" +
"s pedidos.";
			this.lbl_msg03.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lbl_msg02
			// 
			this.lbl_msg02.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_msg02.ForeColor = System.Drawing.Color.Red;
			this.lbl_msg02.Location = new System.Drawing.Point(3, 19);
			this.lbl_msg02.Name = "lbl_msg02";
			this.lbl_msg02.Size = new System.Drawing.Size(237, 27);
			this.lbl_msg02.TabIndex = 22;
			this.lbl_msg02.Text = "Entre em contato com o responsável na empresa para informar o erro ocorrido.";
			this.lbl_msg02.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lbl_msg01
			// 
			this.lbl_msg01.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_msg01.ForeColor = System.Drawing.Color.Red;
			this.lbl_msg01.Location = new System.Drawing.Point(3, 1);
			this.lbl_msg01.Name = "lbl_msg01";
			this.lbl_msg01.Size = new System.Drawing.Size(234, 15);
			this.lbl_msg01.TabIndex = 21;
			this.lbl_msg01.Text = "Atenção!";
			this.lbl_msg01.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// Fo_RetornoErro
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnl_botoes);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_RetornoErro";
			this.Text = "Visualização de Mensagem";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_RetornoErro_Paint);
			this.panel2.ResumeLayout(false);
			this.pnl_cabecalho.ResumeLayout(false);
			this.pnl_botoes.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		private System.Drawing.Bitmap _image;
	}
}
