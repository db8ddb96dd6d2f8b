/*
 * A full-screen client form with a tab control under a header panel, drawn over an optional
 * background image. The Gravar menu item hands saving to Class_Fo_Cliente.Gravar, and closing the
 * form calls its DestroyCloseForm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
	public class Fo_Cliente : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TabControl tbc_cliente;
		public System.Windows.Forms.MainMenu mainMenu1;
		public System.Windows.Forms.MenuItem mnu_gravar;
		public System.Landix.PanelTransparente pnl_cabecalho;
		private System.Landix.PanelTransparente panelTransparente1;
		public System.Landix.LabelTransparente lbl_cadastro;
		private System.Drawing.Bitmap _image;
		private System.ComponentModel.IContainer components;
		public Microsoft.WindowsCE.Forms.InputPanel inp_cliente;

		public Fo_Cliente()
		{
			// If the image file is missing, _image stays null and Paint draws nothing.
			if(Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Runs after InitializeComponent so the transparent panels and labels it creates
			// already exist when the image is passed in.
			PanelTransparente.Configura((Form)this,_image);
			LabelTransparente.Configura((Form)this,_image);
		}

		private void Fo_Cliente_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (_image != null)
				e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0,0, _image.Width,_image.Height),GraphicsUnit.Pixel);
		}

		private void Fo_Cliente_Closed(object sender, System.EventArgs e)
		{
			Class_Fo_Cliente.DestroyCloseForm();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set only on success, so a failed save leaves the form open.
			if(Class_Fo_Cliente.Gravar())
				this.DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnu_gravar = new System.Windows.Forms.MenuItem();
			this.tbc_cliente = new System.Windows.Forms.TabControl();
			this.panelTransparente1 = new System.Landix.PanelTransparente();
			this.pnl_cabecalho = new PanelTransparente();
			this.lbl_cadastro = new System.Landix.LabelTransparente();
			this.inp_cliente = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelTransparente1.SuspendLayout();
			this.pnl_cabecalho.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnu_gravar);
			// 
			// mnu_gravar
			// 
			this.mnu_gravar.Text = "Gravar";
			this.mnu_gravar.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// tbc_cliente
			// 
			this.tbc_cliente.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbc_cliente.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.tbc_cliente.Location = new System.Drawing.Point(0, 20);
			this.tbc_cliente.Name = "tbc_cliente";
			this.tbc_cliente.SelectedIndex = 0;
			this.tbc_cliente.Size = new System.Drawing.Size(240, 274);
			this.tbc_cliente.TabIndex = 0;
			// 
			// panelTransparente1
			// 
			this.panelTransparente1.Controls.Add(this.tbc_cliente);
			this.panelTransparente1.Controls.Add(this.pnl_cabecalho);
			this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTransparente1.Location = new System.Drawing.Point(0, 0);
			this.panelTransparente1.Name = "panelTransparente1";
			this.panelTransparente1.Size = new System.Drawing.Size(240, 294);
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_cadastro);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 20);
			// 
			// lbl_cadastro
			// 
			this.lbl_cadastro.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_cadastro.ForeColor = System.Drawing.Color.White;
			this.lbl_cadastro.Location = new System.Drawing.Point(3, 4);
			this.lbl_cadastro.Name = "lbl_cadastro";
			this.lbl_cadastro.Size = new System.Drawing.Size(160, 14);
			this.lbl_cadastro.TabIndex = 0;
			this.lbl_cadastro.Text = "labelTransparente1";
			this.lbl_cadastro.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// Fo_Cliente
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.panelTransparente1);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_Cliente";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Cliente_Paint);
			this.Closed += new System.EventHandler(this.Fo_Cliente_Closed);
			this.panelTransparente1.ResumeLayout(false);
			this.pnl_cabecalho.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
