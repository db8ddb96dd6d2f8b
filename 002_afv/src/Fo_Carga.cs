/*
 * Full-screen form for the system load step. It paints an optional background image and shows a
 * header, a centered status label and a Confirmar button, leaving the work to Class_Fo_Carga. Its
 * Load event asks the controller to update the process label, and the button asks it to start the
 * load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
	public class Fo_Carga : Form
	{
		Bitmap _image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel2;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_cabecalho;
		public System.Windows.Forms.Label lbl_processo;
		public ImageButton btn_confirmar;

		public Fo_Carga()
		{
			// The bitmap is read before InitializeComponent so both Configura calls below receive
			// it. When the file is absent, _image stays null and the Paint handler draws nothing
			// behind the controls.
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();

			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_Carga_Paint(object sender, PaintEventArgs e)
		{
			// Stretches the whole bitmap onto the client rectangle, so an image of any size covers
			// the 240 by 294 client area.
			if (_image != null)
				e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
		}

		private void Fo_Carga_Load(object sender, System.EventArgs e)
		{
			Class_Fo_Carga.AtualizaLabelProcesso();
		}

		private void btn_confirmar_Click(object sender, System.EventArgs e)
		{
			// On success the controller restarts the program; on failure the form stays open.
			Class_Fo_Carga.IniciaCargaSistema();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_cabecalho = new System.Landix.LabelTransparente();
			this.lbl_processo = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btn_confirmar = new System.Landix.ImageButton();
			this.pnl_cabecalho.SuspendLayout();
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
			this.lbl_cabecalho.Text = "Carga do Sistema";
			this.lbl_cabecalho.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lbl_processo
			// 
			this.lbl_processo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lbl_processo.Location = new System.Drawing.Point(10, 60);
			this.lbl_processo.Name = "lbl_processo";
			this.lbl_processo.Size = new System.Drawing.Size(220, 110);
			this.lbl_processo.Text = "";
			this.lbl_processo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
			this.btn_confirmar.TabIndex = 1;
			this.btn_confirmar.Text = "Confirmar";
			this.btn_confirmar.TextAlign = System.Landix.ImageButton.Align.Center;
			this.btn_confirmar.Click += new System.EventHandler(this.btn_confirmar_Click);
			// 
			// Fo_Carga
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.lbl_processo);
			this.Controls.Add(this.pnl_cabecalho);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_Carga";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Fo_Carga_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Carga_Paint);
			this.pnl_cabecalho.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
