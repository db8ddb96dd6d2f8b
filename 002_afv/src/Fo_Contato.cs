/*
 * Full-screen form with a header label, a tab control and a single Gravar menu item. It holds no
 * saving logic of its own. Gravar and close-time cleanup are delegated to the static
 * Class_Fo_Contato. A background bitmap is loaded only if its file exists. It is drawn at the
 * origin and handed to the transparent panel and label setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;
using Microsoft.WindowsCE.Forms;

namespace afv {
	public class Fo_Contato : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		public System.Windows.Forms.TabControl tbc_contato;
		private System.Landix.PanelTransparente panelTransparente1;
		public System.Landix.LabelTransparente lbl_cadastro;
		public Microsoft.WindowsCE.Forms.InputPanel inp_cliente;
		public System.Landix.PanelTransparente pnl_cabecalho;
		public System.Windows.Forms.MenuItem mnu_gravar;
		private System.Drawing.Bitmap _image;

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
			this.mnu_gravar = new System.Windows.Forms.MenuItem();
			this.tbc_contato = new System.Windows.Forms.TabControl();
			this.panelTransparente1 = new System.Landix.PanelTransparente();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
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
			// tbc_contato
			// 
			this.tbc_contato.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbc_contato.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.tbc_contato.Location = new System.Drawing.Point(0, 20);
			this.tbc_contato.Name = "tbc_contato";
			this.tbc_contato.SelectedIndex = 0;
			this.tbc_contato.Size = new System.Drawing.Size(240, 274);
			this.tbc_contato.TabIndex = 0;
			// 
			// panelTransparente1
			// 
			this.panelTransparente1.Controls.Add(this.tbc_contato);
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
			// Fo_Contato
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.panelTransparente1);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_Contato";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Contato_Paint);
			this.Closed += new System.EventHandler(this.Fo_Contato_Closed);
			this.panelTransparente1.ResumeLayout(false);
			this.pnl_cabecalho.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public Fo_Contato()
		{
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();
			// Runs after InitializeComponent so the controls already exist. _image may be null
			// here.
			PanelTransparente.Configura(this,_image);
			LabelTransparente.Configura(this,_image);			
		}

		#region " Eventos "

		private void Fo_Contato_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
				e.Graphics.DrawImage(_image,0,0);
		}

		private void Fo_Contato_Closed(object sender, EventArgs e)
		{
			Class_Fo_Contato.DestroyCloseForm();
		}

		private void menuItem1_Click(object sender, EventArgs e)
		{
			// When Gravar returns false, DialogResult is left unchanged, so a modal caller keeps
			// the form open.
			if (Class_Fo_Contato.Gravar())
				this.DialogResult = DialogResult.OK;
		}

		#endregion

	}
}
