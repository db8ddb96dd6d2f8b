namespace afv
{
    partial class Fo_Help
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_relatorio = new System.Landix.LabelTransparente();
            this.panelTransparente1 = new System.Landix.PanelTransparente();
            this.btn_visualizar = new System.Landix.ImageButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dtg_help = new System.Windows.Forms.DataGrid();
            this.pnl_cabecalho.SuspendLayout();
            this.panelTransparente1.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.lbl_relatorio.Text = "Help";
            this.lbl_relatorio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panelTransparente1
            // 
            this.panelTransparente1.Controls.Add(this.btn_visualizar);
            this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTransparente1.Location = new System.Drawing.Point(0, 265);
            this.panelTransparente1.Name = "panelTransparente1";
            this.panelTransparente1.Size = new System.Drawing.Size(240, 29);
            // 
            // btn_visualizar
            // 
            this.btn_visualizar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
            this.btn_visualizar.BorderColor = System.Drawing.Color.Black;
            this.btn_visualizar.BorderWidth = 0F;
            this.btn_visualizar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_visualizar.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_visualizar.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_visualizar.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_visualizar.FocusEnabled = false;
            this.btn_visualizar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_visualizar.ForeColor = System.Drawing.Color.White;
            this.btn_visualizar.Image = null;
            this.btn_visualizar.ImageAlign = System.Landix.ImageButton.Align.Left;
            this.btn_visualizar.Location = new System.Drawing.Point(125, 4);
            this.btn_visualizar.Name = "btn_visualizar";
            this.btn_visualizar.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_visualizar.Size = new System.Drawing.Size(112, 21);
            this.btn_visualizar.TabIndex = 13;
            this.btn_visualizar.Text = "Visualizar";
            this.btn_visualizar.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_visualizar.Unificar = false;
            this.btn_visualizar.WordRap = false;
            this.btn_visualizar.Click += new System.EventHandler(this.btn_visualizar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dtg_help);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 244);
            // 
            // dtg_help
            // 
            this.dtg_help.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dtg_help.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg_help.Location = new System.Drawing.Point(0, 0);
            this.dtg_help.Name = "dtg_help";
            this.dtg_help.RowHeadersVisible = false;
            this.dtg_help.Size = new System.Drawing.Size(240, 244);
            this.dtg_help.TabIndex = 0;
            // 
            // Fo_Help
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTransparente1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_Help";
            this.Text = "Fo_CFO";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Help_Paint);
            this.Closed += new System.EventHandler(this.Fo_Help_Closed);
            this.pnl_cabecalho.ResumeLayout(false);
            this.panelTransparente1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_relatorio;
        private System.Landix.PanelTransparente panelTransparente1;
        private System.Windows.Forms.Panel panel1;
        public System.Landix.ImageButton btn_visualizar;
        public System.Windows.Forms.DataGrid dtg_help;
    }
}
