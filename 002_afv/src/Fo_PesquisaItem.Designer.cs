using System;

namespace afv
{
	partial class Fo_PesquisaItem
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_relatorio = new System.Landix.LabelTransparente();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dtp_resp = new System.Windows.Forms.DateTimePicker();
            this.lst_resp = new System.Windows.Forms.ListBox();
            this.txt_resp = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btn_prior = new System.Landix.ImageButton();
            this.btn_remover = new System.Landix.ImageButton();
            this.btn_next = new System.Landix.ImageButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dtg_pergunta = new System.Windows.Forms.DataGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbx_item = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.pnl_cabecalho.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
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
            this.lbl_relatorio.Size = new System.Drawing.Size(149, 12);
            this.lbl_relatorio.TabIndex = 1;
            this.lbl_relatorio.Text = "Itens Pesquisa";
            this.lbl_relatorio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panel1 
            // 
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 273);
            // 
            // panel5 
            // 
            this.panel5.Controls.Add(this.dtp_resp);
            this.panel5.Controls.Add(this.lst_resp);
            this.panel5.Controls.Add(this.txt_resp);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 165);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(240, 82);
            // 
            // dtp_resp 
            // 
            this.dtp_resp.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dtp_resp.CustomFormat = "dd/MM/yyyy";
            this.dtp_resp.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dtp_resp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_resp.Location = new System.Drawing.Point(12, 53);
            this.dtp_resp.Name = "dtp_resp";
            this.dtp_resp.Size = new System.Drawing.Size(200, 20);
            this.dtp_resp.TabIndex = 2;
            // 
            // lst_resp 
            // 
            this.lst_resp.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lst_resp.Location = new System.Drawing.Point(51, 6);
            this.lst_resp.Name = "lst_resp";
            this.lst_resp.Size = new System.Drawing.Size(55, 41);
            this.lst_resp.TabIndex = 1;
            // 
            // txt_resp 
            // 
            this.txt_resp.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txt_resp.Location = new System.Drawing.Point(12, 6);
            this.txt_resp.Multiline = true;
            this.txt_resp.Name = "txt_resp";
            this.txt_resp.Size = new System.Drawing.Size(33, 36);
            this.txt_resp.TabIndex = 0;
            this.txt_resp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_resp_KeyPress);
            // 
            // splitter1 
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 161);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(240, 4);
            // 
            // panel4 
            // 
            this.panel4.Controls.Add(this.btn_prior);
            this.panel4.Controls.Add(this.btn_remover);
            this.panel4.Controls.Add(this.btn_next);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 247);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(240, 26);
            // 
            // btn_prior 
            // 
            this.btn_prior.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
            this.btn_prior.BorderColor = System.Drawing.Color.Black;
            this.btn_prior.BorderWidth = 0F;
            this.btn_prior.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_prior.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_prior.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_prior.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_prior.FocusEnabled = false;
            this.btn_prior.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_prior.ForeColor = System.Drawing.Color.White;
            this.btn_prior.Image = null;
            this.btn_prior.ImageAlign = System.Landix.ImageButton.Align.None;
            this.btn_prior.Location = new System.Drawing.Point(3, 3);
            this.btn_prior.Name = "btn_prior";
            this.btn_prior.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
            this.btn_prior.Size = new System.Drawing.Size(75, 21);
            this.btn_prior.TabIndex = 16;
            this.btn_prior.Text = "<<";
            this.btn_prior.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_prior.Unificar = false;
            this.btn_prior.WordRap = false;
            this.btn_prior.Click += new System.EventHandler(this.btn_prior_Click);
            // 
            // btn_remover 
            // 
            this.btn_remover.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
            this.btn_remover.BorderColor = System.Drawing.Color.Black;
            this.btn_remover.BorderWidth = 0F;
            this.btn_remover.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_remover.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_remover.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_remover.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_remover.FocusEnabled = false;
            this.btn_remover.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_remover.ForeColor = System.Drawing.Color.White;
            this.btn_remover.Image = null;
            this.btn_remover.ImageAlign = System.Landix.ImageButton.Align.None;
            this.btn_remover.Location = new System.Drawing.Point(83, 3);
            this.btn_remover.Name = "btn_remover";
            this.btn_remover.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
            this.btn_remover.Size = new System.Drawing.Size(75, 21);
            this.btn_remover.TabIndex = 15;
            this.btn_remover.Text = "Remover";
            this.btn_remover.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_remover.Unificar = false;
            this.btn_remover.WordRap = false;
            this.btn_remover.Click += new System.EventHandler(this.btn_remover_Click);
            // 
            // btn_next 
            // 
            this.btn_next.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
            this.btn_next.BorderColor = System.Drawing.Color.Black;
            this.btn_next.BorderWidth = 0F;
            this.btn_next.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_next.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_next.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_next.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_next.FocusEnabled = false;
            this.btn_next.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_next.ForeColor = System.Drawing.Color.White;
            this.btn_next.Image = null;
            this.btn_next.ImageAlign = System.Landix.ImageButton.Align.None;
            this.btn_next.Location = new System.Drawing.Point(162, 3);
            this.btn_next.Name = "btn_next";
            this.btn_next.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
            this.btn_next.Size = new System.Drawing.Size(75, 21);
            this.btn_next.TabIndex = 14;
            this.btn_next.Text = ">>";
            this.btn_next.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_next.Unificar = false;
            this.btn_next.WordRap = false;
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            // 
            // panel3 
            // 
            this.panel3.Controls.Add(this.dtg_pergunta);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 41);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 120);
            // 
            // dtg_pergunta 
            // 
            this.dtg_pergunta.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dtg_pergunta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg_pergunta.Location = new System.Drawing.Point(0, 15);
            this.dtg_pergunta.Name = "dtg_pergunta";
            this.dtg_pergunta.RowHeadersVisible = false;
            this.dtg_pergunta.Size = new System.Drawing.Size(240, 105);
            this.dtg_pergunta.TabIndex = 3;
            this.dtg_pergunta.CurrentCellChanged += new System.EventHandler(this.dtg_pergunta_CurrentCellChanged);
            // 
            // label2 
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 15);
            this.label2.Text = "Perguntas";
            // 
            // panel2 
            // 
            this.panel2.Controls.Add(this.cbx_item);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 41);
            // 
            // cbx_item 
            // 
            this.cbx_item.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cbx_item.Location = new System.Drawing.Point(1, 16);
            this.cbx_item.Name = "cbx_item";
            this.cbx_item.Size = new System.Drawing.Size(234, 20);
            this.cbx_item.TabIndex = 1;
            this.cbx_item.SelectedIndexChanged += new System.EventHandler(this.cbx_item_SelectedIndexChanged);
            // 
            // label1 
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(1, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 12);
            this.label1.Text = "Marcas";
            // 
            // Fo_PesquisaItem 
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_PesquisaItem";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_PesquisaItem_Paint);
            this.Closed += new System.EventHandler(this.Fo_PesquisaItem_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Fo_PesquisaItem_Closing);
            this.pnl_cabecalho.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_relatorio;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel4;
        public System.Landix.ImageButton btn_prior;
        public System.Landix.ImageButton btn_remover;
        public System.Landix.ImageButton btn_next;
        private System.Windows.Forms.Panel panel5;
        public System.Windows.Forms.ComboBox cbx_item;
        public System.Windows.Forms.DataGrid dtg_pergunta;
        public System.Windows.Forms.TextBox txt_resp;
        public System.Windows.Forms.ListBox lst_resp;
        public System.Windows.Forms.DateTimePicker dtp_resp;
        public Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
	}
}
