namespace afv
{
    partial class Fo_Aguarde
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
            this.lbl_aguarde = new System.Landix.LabelTransparente();
            this.pnl_cabecalho.SuspendLayout();
            this.panelTransparente1.SuspendLayout();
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
            this.lbl_relatorio.Location = new System.Drawing.Point(3, 3);
            this.lbl_relatorio.Name = "lbl_relatorio";
            this.lbl_relatorio.Size = new System.Drawing.Size(149, 15);
            this.lbl_relatorio.TabIndex = 1;
            this.lbl_relatorio.Text = "Aguarde Processamento";
            this.lbl_relatorio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panelTransparente1
            // 
            this.panelTransparente1.Controls.Add(this.lbl_aguarde);
            this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTransparente1.Location = new System.Drawing.Point(0, 21);
            this.panelTransparente1.Name = "panelTransparente1";
            this.panelTransparente1.Size = new System.Drawing.Size(240, 273);
            // 
            // lbl_aguarde
            // 
            this.lbl_aguarde.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_aguarde.ForeColor = System.Drawing.Color.Black;
            this.lbl_aguarde.Location = new System.Drawing.Point(3, 52);
            this.lbl_aguarde.Name = "lbl_aguarde";
            this.lbl_aguarde.Size = new System.Drawing.Size(234, 165);
            this.lbl_aguarde.TabIndex = 1;
            this.lbl_aguarde.Text = "Aguarde Processamento do Backup da base de dados";
            this.lbl_aguarde.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Fo_Aguarde
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panelTransparente1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_Aguarde";
            this.Text = "Fo_CFO";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Aguarde_Paint);
            this.pnl_cabecalho.ResumeLayout(false);
            this.panelTransparente1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_relatorio;
        private System.Landix.PanelTransparente panelTransparente1;
        public System.Landix.LabelTransparente lbl_aguarde;
    }
}
