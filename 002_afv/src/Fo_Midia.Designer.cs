using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace afv
{
	/// <summary>
	/// Summary description for Fo_Midia.
	/// </summary>
	public partial class Fo_Midia : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		Bitmap _image = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		void Fo_Midia_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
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

        private System.Landix.PanelTransparente panelTransparente1;
        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_relatorio;
        public System.Landix.ImageButton imageButton2;
        public System.Landix.ImageButton imageButton1;
        public System.Landix.ImageButton btn_confirmar;
        public System.Landix.ImageButton btn_som;
		
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panelTransparente1 = new System.Landix.PanelTransparente();
            this.btn_som = new System.Landix.ImageButton();
            this.imageButton2 = new System.Landix.ImageButton();
            this.imageButton1 = new System.Landix.ImageButton();
            this.btn_confirmar = new System.Landix.ImageButton();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_relatorio = new System.Landix.LabelTransparente();
            this.panelTransparente1.SuspendLayout();
            this.pnl_cabecalho.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTransparente1
            // 
            this.panelTransparente1.Controls.Add(this.btn_som);
            this.panelTransparente1.Controls.Add(this.imageButton2);
            this.panelTransparente1.Controls.Add(this.imageButton1);
            this.panelTransparente1.Controls.Add(this.btn_confirmar);
            this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTransparente1.Location = new System.Drawing.Point(0, 21);
            this.panelTransparente1.Name = "panelTransparente1";
            this.panelTransparente1.Size = new System.Drawing.Size(240, 273);
            // 
            // btn_som
            // 
            this.btn_som.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
            this.btn_som.BorderColor = System.Drawing.Color.Black;
            this.btn_som.BorderWidth = 0F;
            this.btn_som.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.TopBottom;
            this.btn_som.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_som.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_som.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_som.FocusEnabled = false;
            this.btn_som.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_som.ForeColor = System.Drawing.Color.White;
            this.btn_som.Image = null;
            this.btn_som.ImageAlign = System.Landix.ImageButton.Align.Left;
            this.btn_som.Location = new System.Drawing.Point(125, 120);
            this.btn_som.Name = "btn_som";
            this.btn_som.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_som.Size = new System.Drawing.Size(112, 51);
            this.btn_som.TabIndex = 16;
            this.btn_som.Text = "Somente Som";
            this.btn_som.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_som.Unificar = false;
            this.btn_som.WordRap = false;
            this.btn_som.Click += new System.EventHandler(this.btn_som_Click);
            // 
            // imageButton2
            // 
            this.imageButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
            this.imageButton2.BorderColor = System.Drawing.Color.Black;
            this.imageButton2.BorderWidth = 0F;
            this.imageButton2.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.TopBottom;
            this.imageButton2.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.imageButton2.FillStartColor = System.Drawing.Color.SeaShell;
            this.imageButton2.FocusColor = System.Drawing.SystemColors.Highlight;
            this.imageButton2.FocusEnabled = false;
            this.imageButton2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.imageButton2.ForeColor = System.Drawing.Color.White;
            this.imageButton2.Image = null;
            this.imageButton2.ImageAlign = System.Landix.ImageButton.Align.Left;
            this.imageButton2.Location = new System.Drawing.Point(3, 120);
            this.imageButton2.Name = "imageButton2";
            this.imageButton2.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.imageButton2.Size = new System.Drawing.Size(112, 51);
            this.imageButton2.TabIndex = 15;
            this.imageButton2.Text = "Videos sem som";
            this.imageButton2.TextAlign = System.Landix.ImageButton.Align.Center;
            this.imageButton2.Unificar = false;
            this.imageButton2.WordRap = false;
            this.imageButton2.Click += new System.EventHandler(this.imageButton2_Click);
            // 
            // imageButton1
            // 
            this.imageButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
            this.imageButton1.BorderColor = System.Drawing.Color.Black;
            this.imageButton1.BorderWidth = 0F;
            this.imageButton1.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.TopBottom;
            this.imageButton1.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.imageButton1.FillStartColor = System.Drawing.Color.SeaShell;
            this.imageButton1.FocusColor = System.Drawing.SystemColors.Highlight;
            this.imageButton1.FocusEnabled = false;
            this.imageButton1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.imageButton1.ForeColor = System.Drawing.Color.White;
            this.imageButton1.Image = null;
            this.imageButton1.ImageAlign = System.Landix.ImageButton.Align.Left;
            this.imageButton1.Location = new System.Drawing.Point(125, 63);
            this.imageButton1.Name = "imageButton1";
            this.imageButton1.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.imageButton1.Size = new System.Drawing.Size(112, 51);
            this.imageButton1.TabIndex = 14;
            this.imageButton1.Text = "Videos com Som";
            this.imageButton1.TextAlign = System.Landix.ImageButton.Align.Center;
            this.imageButton1.Unificar = false;
            this.imageButton1.WordRap = false;
            this.imageButton1.Click += new System.EventHandler(this.imageButton1_Click);
            // 
            // btn_confirmar
            // 
            this.btn_confirmar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
            this.btn_confirmar.BorderColor = System.Drawing.Color.Black;
            this.btn_confirmar.BorderWidth = 0F;
            this.btn_confirmar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.TopBottom;
            this.btn_confirmar.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_confirmar.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_confirmar.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_confirmar.FocusEnabled = false;
            this.btn_confirmar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_confirmar.ForeColor = System.Drawing.Color.White;
            this.btn_confirmar.Image = null;
            this.btn_confirmar.ImageAlign = System.Landix.ImageButton.Align.Left;
            this.btn_confirmar.Location = new System.Drawing.Point(3, 63);
            this.btn_confirmar.Name = "btn_confirmar";
            this.btn_confirmar.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_confirmar.Size = new System.Drawing.Size(112, 51);
            this.btn_confirmar.TabIndex = 13;
            this.btn_confirmar.Text = "Fotos";
            this.btn_confirmar.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_confirmar.Unificar = false;
            this.btn_confirmar.WordRap = false;
            this.btn_confirmar.Click += new System.EventHandler(this.btn_confirmar_Click_1);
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
            this.lbl_relatorio.Text = "Opções de Midia";
            this.lbl_relatorio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Fo_Midia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panelTransparente1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_Midia";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Midia_Paint);
            this.Closed += new System.EventHandler(this.Fo_Midia_Closed);
            this.panelTransparente1.ResumeLayout(false);
            this.pnl_cabecalho.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        public Fo_Midia()
        {
            if (System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296))
            {
                _image = new Bitmap(GlobalVars.img_fundo_240X296);
            }
            InitializeComponent();

            System.Landix.PanelTransparente.Configura(this, _image);
            System.Landix.LabelTransparente.Configura(this, _image);
        }

        private void btn_confirmar_Click_1(object sender, EventArgs e)
        {
            afv.Class_Fo_Midia.StartCameraFoto();
        }

        private void btn_som_Click(object sender, EventArgs e)
        {
            afv.Class_Fo_Midia.SomenteSom();       
        }

        private void Fo_Midia_Closed(object sender, EventArgs e)
        {
            Class_Fo_Midia.DestroyCloseForm();
        }

        private void imageButton2_Click(object sender, EventArgs e)
        {
            afv.Class_Fo_Midia.StartCameraVideSemAudio();
        }

        private void imageButton1_Click(object sender, EventArgs e)
        {
            afv.Class_Fo_Midia.StartCameraVideComAudio();
        }    
	}
}
