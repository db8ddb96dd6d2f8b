namespace afv
{
    partial class Fo_MensagemVisualizar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_titulo = new System.Landix.LabelTransparente();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txt_assunto = new System.Windows.Forms.TextBox();
            this.txt_sobre = new System.Windows.Forms.TextBox();
            this.txt_depara = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_paramdepara = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txt_texto = new System.Windows.Forms.TextBox();
            this.pnl_anexo = new System.Windows.Forms.Panel();
            this.lvw_anexo = new System.Windows.Forms.ListView();
            this.spt_anexo = new System.Windows.Forms.Splitter();
            this.mnu_veranexo = new System.Windows.Forms.MenuItem();
            this.pnl_cabecalho.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnl_anexo.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.mnu_veranexo);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Detalhar Mensagem";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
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
            this.lbl_titulo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_titulo.ForeColor = System.Drawing.Color.White;
            this.lbl_titulo.Location = new System.Drawing.Point(3, 2);
            this.lbl_titulo.Name = "lbl_titulo";
            this.lbl_titulo.Size = new System.Drawing.Size(132, 15);
            this.lbl_titulo.TabIndex = 0;
            this.lbl_titulo.Text = "Visualizar Mensagem";
            this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txt_assunto);
            this.panel1.Controls.Add(this.txt_sobre);
            this.panel1.Controls.Add(this.txt_depara);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lbl_paramdepara);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 103);
            // 
            // txt_assunto
            // 
            this.txt_assunto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txt_assunto.Location = new System.Drawing.Point(3, 81);
            this.txt_assunto.Name = "txt_assunto";
            this.txt_assunto.Size = new System.Drawing.Size(234, 19);
            this.txt_assunto.TabIndex = 19;
            this.txt_assunto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_assunto_KeyPress);
            // 
            // txt_sobre
            // 
            this.txt_sobre.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txt_sobre.Location = new System.Drawing.Point(3, 47);
            this.txt_sobre.Name = "txt_sobre";
            this.txt_sobre.Size = new System.Drawing.Size(234, 19);
            this.txt_sobre.TabIndex = 18;
            this.txt_sobre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_sobre_KeyPress);
            // 
            // txt_depara
            // 
            this.txt_depara.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txt_depara.Location = new System.Drawing.Point(3, 14);
            this.txt_depara.Name = "txt_depara";
            this.txt_depara.Size = new System.Drawing.Size(234, 19);
            this.txt_depara.TabIndex = 12;
            this.txt_depara.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_depara_KeyPress);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(3, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 13);
            this.label5.Text = "Assunto";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(3, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.Text = "Sobre";
            // 
            // lbl_paramdepara
            // 
            this.lbl_paramdepara.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_paramdepara.Location = new System.Drawing.Point(3, 0);
            this.lbl_paramdepara.Name = "lbl_paramdepara";
            this.lbl_paramdepara.Size = new System.Drawing.Size(53, 13);
            this.lbl_paramdepara.Text = "De";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txt_texto);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 123);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 104);
            // 
            // txt_texto
            // 
            this.txt_texto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_texto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txt_texto.Location = new System.Drawing.Point(0, 0);
            this.txt_texto.MaxLength = 2048;
            this.txt_texto.Multiline = true;
            this.txt_texto.Name = "txt_texto";
            this.txt_texto.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_texto.Size = new System.Drawing.Size(240, 104);
            this.txt_texto.TabIndex = 0;
            this.txt_texto.Text = "textBox1";
            this.txt_texto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // pnl_anexo
            // 
            this.pnl_anexo.Controls.Add(this.lvw_anexo);
            this.pnl_anexo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_anexo.Location = new System.Drawing.Point(0, 231);
            this.pnl_anexo.Name = "pnl_anexo";
            this.pnl_anexo.Size = new System.Drawing.Size(240, 63);
            // 
            // lvw_anexo
            // 
            this.lvw_anexo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvw_anexo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lvw_anexo.FullRowSelect = true;
            this.lvw_anexo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvw_anexo.Location = new System.Drawing.Point(0, 0);
            this.lvw_anexo.Name = "lvw_anexo";
            this.lvw_anexo.Size = new System.Drawing.Size(240, 63);
            this.lvw_anexo.TabIndex = 0;
            this.lvw_anexo.View = System.Windows.Forms.View.Details;
            // 
            // spt_anexo
            // 
            this.spt_anexo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spt_anexo.Location = new System.Drawing.Point(0, 227);
            this.spt_anexo.Name = "spt_anexo";
            this.spt_anexo.Size = new System.Drawing.Size(240, 4);
            // 
            // mnu_veranexo
            // 
            this.mnu_veranexo.Text = "Ver Anexo";
            this.mnu_veranexo.Click += new System.EventHandler(this.mnu_veranexo_Click);
            // 
            // Fo_MensagemVisualizar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.spt_anexo);
            this.Controls.Add(this.pnl_anexo);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_MensagemVisualizar";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_MensagemVisualizar_Paint);
            this.Closed += new System.EventHandler(this.Fo_MensagemVisualizar_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Fo_MensagemVisualizar_Closing);
            this.pnl_cabecalho.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnl_anexo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_titulo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label lbl_paramdepara;
        public System.Windows.Forms.ListView lvw_anexo;
        public System.Windows.Forms.TextBox txt_texto;
        public System.Windows.Forms.TextBox txt_depara;
        public System.Windows.Forms.Panel pnl_anexo;
        public System.Windows.Forms.Splitter spt_anexo;
        public System.Windows.Forms.TextBox txt_assunto;
        public System.Windows.Forms.TextBox txt_sobre;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnu_veranexo;
    }
}
