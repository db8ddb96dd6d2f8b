using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace afv
{
	/// <summary>
	/// Summary description for Fo_MensagemSobre.
	/// </summary>
	public partial class Fo_MensagemSobre : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		Bitmap _image = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		void Fo_MensagemSobre_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (_image != null)
			{
				e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
			}
		}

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

        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_titulo;
        public System.Landix.PanelTransparente panelTransparente1;
        public System.Landix.PanelTransparente panelTransparente2;
        private System.Landix.ImageButton btn_ok;
        private System.Windows.Forms.TabControl tbc_sobre;
        private System.Windows.Forms.TabPage tbp_cliente;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.DataGrid dtg_cliente;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txt_busca;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_MensagemSobre));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_titulo = new System.Landix.LabelTransparente();
            this.panelTransparente1 = new System.Landix.PanelTransparente();
            this.tbc_sobre = new System.Windows.Forms.TabControl();
            this.tbp_cliente = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dtg_cliente = new System.Windows.Forms.DataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txt_busca = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelTransparente2 = new System.Landix.PanelTransparente();
            this.btn_ok = new System.Landix.ImageButton();
            this.pnl_cabecalho.SuspendLayout();
            this.panelTransparente1.SuspendLayout();
            this.tbc_sobre.SuspendLayout();
            this.tbp_cliente.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelTransparente2.SuspendLayout();
            this.SuspendLayout();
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
            this.lbl_titulo.Text = "Mensagem Sobre";
            this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panelTransparente1
            // 
            this.panelTransparente1.Controls.Add(this.tbc_sobre);
            this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTransparente1.Location = new System.Drawing.Point(0, 20);
            this.panelTransparente1.Name = "panelTransparente1";
            this.panelTransparente1.Size = new System.Drawing.Size(240, 240);
            // 
            // tbc_sobre
            // 
            this.tbc_sobre.Controls.Add(this.tbp_cliente);
            this.tbc_sobre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbc_sobre.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tbc_sobre.Location = new System.Drawing.Point(0, 0);
            this.tbc_sobre.Name = "tbc_sobre";
            this.tbc_sobre.SelectedIndex = 0;
            this.tbc_sobre.Size = new System.Drawing.Size(240, 240);
            this.tbc_sobre.TabIndex = 1;
            // 
            // tbp_cliente
            // 
            this.tbp_cliente.Controls.Add(this.panel2);
            this.tbp_cliente.Controls.Add(this.panel1);
            this.tbp_cliente.Location = new System.Drawing.Point(0, 0);
            this.tbp_cliente.Name = "tbp_cliente";
            this.tbp_cliente.Size = new System.Drawing.Size(240, 217);
            this.tbp_cliente.Text = "Clientes";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dtg_cliente);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 179);
            // 
            // dtg_cliente
            // 
            this.dtg_cliente.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dtg_cliente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg_cliente.Location = new System.Drawing.Point(0, 0);
            this.dtg_cliente.Name = "dtg_cliente";
            this.dtg_cliente.RowHeadersVisible = false;
            this.dtg_cliente.Size = new System.Drawing.Size(240, 179);
            this.dtg_cliente.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txt_busca);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 38);
            // 
            // txt_busca
            // 
            this.txt_busca.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txt_busca.Location = new System.Drawing.Point(3, 15);
            this.txt_busca.MaxLength = 50;
            this.txt_busca.Name = "txt_busca";
            this.txt_busca.Size = new System.Drawing.Size(230, 19);
            this.txt_busca.TabIndex = 1;
            this.txt_busca.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_busca_KeyUp);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 13);
            this.label1.Text = "Razão Social";
            // 
            // panelTransparente2
            // 
            this.panelTransparente2.Controls.Add(this.btn_ok);
            this.panelTransparente2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTransparente2.Location = new System.Drawing.Point(0, 260);
            this.panelTransparente2.Name = "panelTransparente2";
            this.panelTransparente2.Size = new System.Drawing.Size(240, 34);
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
            this.btn_ok.BorderColor = System.Drawing.Color.Black;
            this.btn_ok.BorderWidth = 0F;
            this.btn_ok.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.TopBottom;
            this.btn_ok.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_ok.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_ok.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_ok.FocusEnabled = false;
            this.btn_ok.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_ok.ForeColor = System.Drawing.Color.White;
            this.btn_ok.Image = ((System.Drawing.Image)(resources.GetObject("btn_ok.Image")));
            this.btn_ok.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_ok.Location = new System.Drawing.Point(134, 4);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_ok.Size = new System.Drawing.Size(101, 26);
            this.btn_ok.TabIndex = 9;
            this.btn_ok.Text = "Confirmar";
            this.btn_ok.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_ok.Unificar = true;
            this.btn_ok.WordRap = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // Fo_MensagemSobre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panelTransparente1);
            this.Controls.Add(this.panelTransparente2);
            this.Controls.Add(this.pnl_cabecalho);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_MensagemSobre";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_MensagemSobre_Paint);
            this.Closed += new System.EventHandler(this.Fo_MensagemSobre_Closed);
            this.pnl_cabecalho.ResumeLayout(false);
            this.panelTransparente1.ResumeLayout(false);
            this.tbc_sobre.ResumeLayout(false);
            this.tbp_cliente.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelTransparente2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        public Fo_MensagemSobre()
        {
            if (System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296))
            {
                _image = new Bitmap(GlobalVars.img_fundo_240X296);
            }
            InitializeComponent();

            System.Landix.PanelTransparente.Configura(this, _image);
            System.Landix.LabelTransparente.Configura(this, _image);
        }

        private void Fo_MensagemSobre_Closed(object sender, EventArgs e)
        {
            Class_Fo_MensagemSobre.DestroyCloseForm();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (Class_Fo_MensagemSobre.Gravar())
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        private void txt_busca_KeyUp(object sender, KeyEventArgs e)
        {
            Class_Fo_MensagemSobre.LocateClienteRazao();
        }    
	}
}
