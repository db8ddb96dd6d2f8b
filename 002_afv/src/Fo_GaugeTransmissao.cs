/*
 * Shows a full-screen progress form for a transmission, with a header title, a process label, a
 * progress bar and two byte-count labels, all public so outside code can update them. If the
 * background image file exists, it is loaded once in the constructor and handed to the transparent
 * panel and label helpers. The paint handler stretches it over the client area. Closing the form
 * calls a static helper on Class_Fo_GaugeTransmissao.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Forms;

using System.Landix;

namespace afv
{
	public class Fo_GaugeTransmissao : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// Stays null when the image file is missing, so painting draws nothing and both Configura
        /// calls get null.
        /// </summary>
        private Bitmap _image;
   private PanelTransparente panelTransparente1;
        public PanelTransparente pnl_cabecalho;
        public LabelTransparente lbl_titulo;
        public System.Windows.Forms.ProgressBar ppg_Transmissao;
        public LabelTransparente lbl_curr;
        public LabelTransparente lbl_processo;
        public LabelTransparente lbl_total;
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
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panelTransparente1 = new System.Landix.PanelTransparente();
            this.lbl_total = new System.Landix.LabelTransparente();
            this.lbl_curr = new System.Landix.LabelTransparente();
            this.ppg_Transmissao = new System.Windows.Forms.ProgressBar();
            this.lbl_processo = new System.Landix.LabelTransparente();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_titulo = new System.Landix.LabelTransparente();
            this.panelTransparente1.SuspendLayout();
            this.pnl_cabecalho.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTransparente1
            // 
            this.panelTransparente1.Controls.Add(this.lbl_total);
            this.panelTransparente1.Controls.Add(this.lbl_curr);
            this.panelTransparente1.Controls.Add(this.ppg_Transmissao);
            this.panelTransparente1.Controls.Add(this.lbl_processo);
            this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTransparente1.Location = new System.Drawing.Point(0, 21);
            this.panelTransparente1.Name = "panelTransparente1";
            this.panelTransparente1.Size = new System.Drawing.Size(240, 273);
            // 
            // lbl_total
            // 
            this.lbl_total.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_total.Location = new System.Drawing.Point(124, 140);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(112, 15);
            this.lbl_total.TabIndex = 2;
            this.lbl_total.Text = "5/1024 bytes";
            this.lbl_total.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_curr
            // 
            this.lbl_curr.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_curr.Location = new System.Drawing.Point(4, 140);
            this.lbl_curr.Name = "lbl_curr";
            this.lbl_curr.Size = new System.Drawing.Size(114, 15);
            this.lbl_curr.TabIndex = 2;
            this.lbl_curr.Text = "5/1024 bytes";
            this.lbl_curr.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ppg_Transmissao
            // 
            this.ppg_Transmissao.Location = new System.Drawing.Point(4, 114);
            this.ppg_Transmissao.Name = "ppg_Transmissao";
            this.ppg_Transmissao.Size = new System.Drawing.Size(232, 20);
            this.ppg_Transmissao.Value = 30;
            // 
            // lbl_processo
            // 
            this.lbl_processo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_processo.Location = new System.Drawing.Point(18, 46);
            this.lbl_processo.Name = "lbl_processo";
            this.lbl_processo.Size = new System.Drawing.Size(205, 62);
            this.lbl_processo.TabIndex = 0;
            this.lbl_processo.Text = "Transmitindo Arquivo";
            this.lbl_processo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnl_cabecalho
            // 
            this.pnl_cabecalho.Controls.Add(this.lbl_titulo);
            this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
            this.pnl_cabecalho.Name = "pnl_cabecalho";
            this.pnl_cabecalho.Size = new System.Drawing.Size(240, 21);
            // 
            // lbl_titulo
            // 
            this.lbl_titulo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_titulo.ForeColor = System.Drawing.Color.White;
            this.lbl_titulo.Location = new System.Drawing.Point(3, 4);
            this.lbl_titulo.Name = "lbl_titulo";
            this.lbl_titulo.Size = new System.Drawing.Size(149, 14);
            this.lbl_titulo.TabIndex = 1;
            this.lbl_titulo.Text = "Transmissão Parcial";
            this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Fo_GaugeTransmissao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panelTransparente1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_GaugeTransmissao";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_TesteTande_Paint);
            this.Closed += new System.EventHandler(this.Fo_TesteTande_Closed);
            this.panelTransparente1.ResumeLayout(false);
            this.pnl_cabecalho.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        public Fo_GaugeTransmissao()
        {
            if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
            {
                _image = new Bitmap(GlobalVars.img_fundo_240X296);
            }
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Called after InitializeComponent, so the form's controls already exist when these
            // run.
            PanelTransparente.Configura((Form)this, _image);
            LabelTransparente.Configura((Form)this, _image);
        }

        private void Fo_TesteTande_Paint(object sender, PaintEventArgs e)
        {
            if (this._image != null)
            {
                // The source rectangle covers the whole bitmap, so it is scaled to fit the client
                // rectangle rather than cropped.
                e.Graphics.DrawImage(this._image, this.ClientRectangle, new Rectangle(0, 0, this._image.Width, this._image.Height), GraphicsUnit.Pixel);
            }
        }

        private void Fo_TesteTande_Closed(object sender, EventArgs e)
        {
            Class_Fo_GaugeTransmissao.DestroyCloseForm();
        }
	}
}
