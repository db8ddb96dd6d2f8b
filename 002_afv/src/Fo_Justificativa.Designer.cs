namespace afv
{
	partial class Fo_Justificativa
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.MainMenu mainMenu1;
		public System.Landix.PanelTransparente panel1;
		public System.Landix.LabelTransparente lbl_datacarga;
		public System.Landix.ImageButton btn_ok;
		public System.Windows.Forms.ComboBox cbx_justificativa;
		public System.Landix.PanelTransparente pnl_cabecalho;
		private System.Landix.PanelTransparente panelTransparente1;
		private System.Landix.PanelTransparente panelTransparente2;
		public System.Landix.PanelTransparente pnl_troca;
		private System.Landix.LabelTransparente labelTransparente1;
		public System.Windows.Forms.DateTimePicker dtp_vencimento;
		private System.Landix.LabelTransparente labelTransparente2;
		public System.Windows.Forms.TextBox txt_obs;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_Justificativa));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel1 = new System.Landix.PanelTransparente();
			this.panelTransparente1 = new System.Landix.PanelTransparente();
			this.btn_ok = new System.Landix.ImageButton();
			this.pnl_troca = new System.Landix.PanelTransparente();
			this.dtp_vencimento = new System.Windows.Forms.DateTimePicker();
			this.labelTransparente2 = new System.Landix.LabelTransparente();
			this.txt_obs = new System.Windows.Forms.TextBox();
			this.labelTransparente1 = new System.Landix.LabelTransparente();
			this.panelTransparente2 = new System.Landix.PanelTransparente();
			this.cbx_justificativa = new System.Windows.Forms.ComboBox();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_datacarga = new System.Landix.LabelTransparente();
			this.panel1.SuspendLayout();
			this.panelTransparente1.SuspendLayout();
			this.pnl_troca.SuspendLayout();
			this.panelTransparente2.SuspendLayout();
			this.pnl_cabecalho.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.AutoScrollMargin = new System.Drawing.Size(0, 10);
			this.panel1.Controls.Add(this.panelTransparente1);
			this.panel1.Controls.Add(this.pnl_troca);
			this.panel1.Controls.Add(this.panelTransparente2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 33);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 261);
			// 
			// panelTransparente1
			// 
			this.panelTransparente1.Controls.Add(this.btn_ok);
			this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTransparente1.Location = new System.Drawing.Point(0, 120);
			this.panelTransparente1.Name = "panelTransparente1";
			this.panelTransparente1.Size = new System.Drawing.Size(240, 32);
			// 
			// btn_ok
			// 
			this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
			this.btn_ok.BorderColor = System.Drawing.Color.Black;
			this.btn_ok.BorderWidth = 0F;
			this.btn_ok.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Vertical;
			this.btn_ok.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_ok.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_ok.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_ok.FocusEnabled = false;
			this.btn_ok.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_ok.ForeColor = System.Drawing.Color.White;
			this.btn_ok.Image = ((System.Drawing.Image)(resources.GetObject("btn_ok.Image")));
			this.btn_ok.ImageAlign = System.Landix.ImageButton.Align.Center;
			this.btn_ok.Location = new System.Drawing.Point(132, 3);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
			this.btn_ok.Size = new System.Drawing.Size(102, 26);
			this.btn_ok.TabIndex = 9;
			this.btn_ok.Text = "Confirmar";
			this.btn_ok.TextAlign = System.Landix.ImageButton.Align.Center;
			this.btn_ok.Unificar = true;
			this.btn_ok.WordRap = false;
			this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
			// 
			// pnl_troca
			// 
			this.pnl_troca.Controls.Add(this.dtp_vencimento);
			this.pnl_troca.Controls.Add(this.labelTransparente2);
			this.pnl_troca.Controls.Add(this.txt_obs);
			this.pnl_troca.Controls.Add(this.labelTransparente1);
			this.pnl_troca.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_troca.Location = new System.Drawing.Point(0, 30);
			this.pnl_troca.Name = "pnl_troca";
			this.pnl_troca.Size = new System.Drawing.Size(240, 90);
			// 
			// dtp_vencimento
			// 
			this.dtp_vencimento.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dtp_vencimento.CustomFormat = "dd/MM/yyyy";
			this.dtp_vencimento.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dtp_vencimento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtp_vencimento.Location = new System.Drawing.Point(3, 63);
			this.dtp_vencimento.Name = "dtp_vencimento";
			this.dtp_vencimento.Size = new System.Drawing.Size(233, 20);
			this.dtp_vencimento.TabIndex = 3;
			// 
			// labelTransparente2
			// 
			this.labelTransparente2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente2.Location = new System.Drawing.Point(3, 43);
			this.labelTransparente2.Name = "labelTransparente2";
			this.labelTransparente2.Size = new System.Drawing.Size(74, 14);
			this.labelTransparente2.TabIndex = 2;
			this.labelTransparente2.Text = "Vencimento";
			this.labelTransparente2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// txt_obs
			// 
			this.txt_obs.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_obs.Location = new System.Drawing.Point(3, 21);
			this.txt_obs.MaxLength = 50;
			this.txt_obs.Name = "txt_obs";
			this.txt_obs.Size = new System.Drawing.Size(234, 19);
			this.txt_obs.TabIndex = 1;
			this.txt_obs.Text = "textBox1";
			// 
			// labelTransparente1
			// 
			this.labelTransparente1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente1.Location = new System.Drawing.Point(3, 4);
			this.labelTransparente1.Name = "labelTransparente1";
			this.labelTransparente1.Size = new System.Drawing.Size(74, 14);
			this.labelTransparente1.TabIndex = 0;
			this.labelTransparente1.Text = "Observação";
			this.labelTransparente1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// panelTransparente2
			// 
			this.panelTransparente2.Controls.Add(this.cbx_justificativa);
			this.panelTransparente2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTransparente2.Location = new System.Drawing.Point(0, 0);
			this.panelTransparente2.Name = "panelTransparente2";
			this.panelTransparente2.Size = new System.Drawing.Size(240, 30);
			// 
			// cbx_justificativa
			// 
			this.cbx_justificativa.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cbx_justificativa.Location = new System.Drawing.Point(3, 5);
			this.cbx_justificativa.Name = "cbx_justificativa";
			this.cbx_justificativa.Size = new System.Drawing.Size(234, 20);
			this.cbx_justificativa.TabIndex = 0;
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_datacarga);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 33);
			// 
			// lbl_datacarga
			// 
			this.lbl_datacarga.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbl_datacarga.ForeColor = System.Drawing.Color.White;
			this.lbl_datacarga.Location = new System.Drawing.Point(3, 8);
			this.lbl_datacarga.Name = "lbl_datacarga";
			this.lbl_datacarga.Size = new System.Drawing.Size(150, 15);
			this.lbl_datacarga.TabIndex = 0;
			this.lbl_datacarga.Text = "Justificativas";
			this.lbl_datacarga.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// Fo_Justificativa
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnl_cabecalho);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_Justificativa";
			this.Text = "Fo_Justificativa";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Justificativa_Paint);
			this.Closed += new System.EventHandler(this.Fo_Justificativa_Closed);
			this.panel1.ResumeLayout(false);
			this.panelTransparente1.ResumeLayout(false);
			this.pnl_troca.ResumeLayout(false);
			this.panelTransparente2.ResumeLayout(false);
			this.pnl_cabecalho.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		private System.Drawing.Bitmap _image;
	}
}
