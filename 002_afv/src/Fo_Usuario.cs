/*
 * A setup form that collects a route, login, password and password confirmation, over an optional
 * stretched background image. Confirmar hands the data to Class_Fo_Usuario.Gravar and sets
 * DialogResult to OK only when that returns true. Cancelar sets DialogResult to Cancel, and the
 * Closing handler then asks the user to confirm leaving. Once the form has closed,
 * Class_Fo_Usuario.DestroyCloseForm runs whatever the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Landix;
using lmmcnet;
using Microsoft.WindowsCE.Forms;

namespace afv
{
	/// <summary>
	/// Summary description for Fo_Usuario.
	/// </summary>
	public class Fo_Usuario : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Stays null when the background file is missing, and Paint then draws nothing.
		/// </summary>
		private Bitmap _image = null;

		public Fo_Usuario()
		{
			if(Ldx_File.Existe(GlobalVars.img_fundo_240X296))
			{
				_image = new Bitmap(GlobalVars.img_fundo_240X296);
			}

			InitializeComponent();
			
			
			// Runs after InitializeComponent so the form's controls already exist, and _image may
			// still be null here.
			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.labelTransparente1 = new System.Landix.LabelTransparente();
			this.labelTransparente2 = new System.Landix.LabelTransparente();
			this.txt_rota = new System.Windows.Forms.TextBox();
			this.txt_usuario = new System.Windows.Forms.TextBox();
			this.labelTransparente3 = new System.Landix.LabelTransparente();
			this.txt_senha = new System.Windows.Forms.TextBox();
			this.labelTransparente4 = new System.Landix.LabelTransparente();
			this.txt_confirma = new System.Windows.Forms.TextBox();
			this.labelTransparente5 = new System.Landix.LabelTransparente();
			this.btn_confirma = new ImageButton();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.btn_cancelar = new System.Landix.ImageButton();
			this.pnl_cabecalho.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.labelTransparente1);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 33);
			// 
			// labelTransparente1
			// 
			this.labelTransparente1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTransparente1.ForeColor = System.Drawing.Color.White;
			this.labelTransparente1.Location = new System.Drawing.Point(3, 8);
			this.labelTransparente1.Name = "labelTransparente1";
			this.labelTransparente1.Size = new System.Drawing.Size(150, 15);
			this.labelTransparente1.TabIndex = 0;
			this.labelTransparente1.Text = "Configuração Inicial";
			this.labelTransparente1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// labelTransparente2
			// 
			this.labelTransparente2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente2.Location = new System.Drawing.Point(4, 46);
			this.labelTransparente2.Name = "labelTransparente2";
			this.labelTransparente2.Size = new System.Drawing.Size(78, 15);
			this.labelTransparente2.TabIndex = 1;
			this.labelTransparente2.Text = "Rota";
			this.labelTransparente2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// txt_rota
			// 
			this.txt_rota.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_rota.Location = new System.Drawing.Point(3, 63);
			this.txt_rota.MaxLength = 25;
			this.txt_rota.Name = "txt_rota";
			this.txt_rota.Size = new System.Drawing.Size(218, 19);
			this.txt_rota.TabIndex = 2;
			// 
			// txt_usuario
			// 
			this.txt_usuario.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_usuario.Location = new System.Drawing.Point(4, 101);
			this.txt_usuario.MaxLength = 25;
			this.txt_usuario.Name = "txt_usuario";
			this.txt_usuario.Size = new System.Drawing.Size(217, 19);
			this.txt_usuario.TabIndex = 4;
			// 
			// labelTransparente3
			// 
			this.labelTransparente3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente3.Location = new System.Drawing.Point(4, 84);
			this.labelTransparente3.Name = "labelTransparente3";
			this.labelTransparente3.Size = new System.Drawing.Size(78, 15);
			this.labelTransparente3.TabIndex = 3;
			this.labelTransparente3.Text = "Login";
			this.labelTransparente3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// txt_senha
			// 
			this.txt_senha.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_senha.Location = new System.Drawing.Point(3, 140);
			this.txt_senha.MaxLength = 8;
			this.txt_senha.Name = "txt_senha";
			this.txt_senha.PasswordChar = '*';
			this.txt_senha.Size = new System.Drawing.Size(102, 19);
			this.txt_senha.TabIndex = 6;
			// 
			// labelTransparente4
			// 
			this.labelTransparente4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente4.Location = new System.Drawing.Point(4, 123);
			this.labelTransparente4.Name = "labelTransparente4";
			this.labelTransparente4.Size = new System.Drawing.Size(78, 15);
			this.labelTransparente4.TabIndex = 5;
			this.labelTransparente4.Text = "Senha";
			this.labelTransparente4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// txt_confirma
			// 
			this.txt_confirma.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_confirma.Location = new System.Drawing.Point(119, 140);
			this.txt_confirma.MaxLength = 8;
			this.txt_confirma.Name = "txt_confirma";
			this.txt_confirma.PasswordChar = '*';
			this.txt_confirma.Size = new System.Drawing.Size(102, 19);
			this.txt_confirma.TabIndex = 8;
			// 
			// labelTransparente5
			// 
			this.labelTransparente5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente5.Location = new System.Drawing.Point(119, 123);
			this.labelTransparente5.Name = "labelTransparente5";
			this.labelTransparente5.Size = new System.Drawing.Size(78, 15);
			this.labelTransparente5.TabIndex = 7;
			this.labelTransparente5.Text = "Confirma";
			this.labelTransparente5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// btn_confirma
			// 
			this.btn_confirma.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.btn_confirma.BorderColor = System.Drawing.Color.Black;
			this.btn_confirma.BorderWidth = 0F;
			this.btn_confirma.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Horizontal;
			this.btn_confirma.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_confirma.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_confirma.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_confirma.FocusEnabled = false;
			this.btn_confirma.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_confirma.ForeColor = System.Drawing.Color.White;
			this.btn_confirma.Image = null;
			this.btn_confirma.ImageAlign = System.Landix.ImageButton.Align.TopLeft;
			this.btn_confirma.Location = new System.Drawing.Point(142, 165);
			this.btn_confirma.Name = "btn_confirma";
			this.btn_confirma.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_confirma.Size = new System.Drawing.Size(79, 21);
			this.btn_confirma.TabIndex = 9;
			this.btn_confirma.Text = "Confirmar";
			this.btn_confirma.TextAlign = System.Landix.ImageButton.Align.MiddleCenter;
			this.btn_confirma.Unificar = false;
			this.btn_confirma.WordRap = false;
			this.btn_confirma.Click += new System.EventHandler(this.btn_confirma_Click);
			// 
			// btn_cancelar
			// 
			this.btn_cancelar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.btn_cancelar.BorderColor = System.Drawing.Color.Black;
			this.btn_cancelar.BorderWidth = 0F;
			this.btn_cancelar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Horizontal;
			this.btn_cancelar.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_cancelar.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_cancelar.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_cancelar.FocusEnabled = false;
			this.btn_cancelar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_cancelar.ForeColor = System.Drawing.Color.White;
			this.btn_cancelar.Image = null;
			this.btn_cancelar.ImageAlign = System.Landix.ImageButton.Align.TopLeft;
			this.btn_cancelar.Location = new System.Drawing.Point(57, 165);
			this.btn_cancelar.Name = "btn_cancelar";
			this.btn_cancelar.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_cancelar.Size = new System.Drawing.Size(79, 21);
			this.btn_cancelar.TabIndex = 16;
			this.btn_cancelar.Text = "Cancelar";
			this.btn_cancelar.TextAlign = System.Landix.ImageButton.Align.MiddleCenter;
			this.btn_cancelar.Unificar = false;
			this.btn_cancelar.WordRap = false;
			this.btn_cancelar.Click += new System.EventHandler(this.btn_cancelar_Click);
			// 
			// Fo_Usuario
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.btn_cancelar);
			this.Controls.Add(this.btn_confirma);
			this.Controls.Add(this.txt_confirma);
			this.Controls.Add(this.labelTransparente5);
			this.Controls.Add(this.txt_senha);
			this.Controls.Add(this.labelTransparente4);
			this.Controls.Add(this.txt_usuario);
			this.Controls.Add(this.labelTransparente3);
			this.Controls.Add(this.txt_rota);
			this.Controls.Add(this.labelTransparente2);
			this.Controls.Add(this.pnl_cabecalho);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_Usuario";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Usuario_Paint);
			this.Closed += new System.EventHandler(this.Fo_Usuario_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Fo_Usuario_Closing);
			this.pnl_cabecalho.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Designer variables

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Landix.LabelTransparente labelTransparente1;
		private System.Landix.LabelTransparente labelTransparente2;
		private System.Landix.LabelTransparente labelTransparente3;
		private System.Landix.LabelTransparente labelTransparente4;
		private System.Landix.LabelTransparente labelTransparente5;
		private System.Landix.ImageButton btn_confirma;
		public System.Windows.Forms.TextBox txt_rota;
		public System.Windows.Forms.TextBox txt_usuario;
		public System.Windows.Forms.TextBox txt_senha;
		public System.Windows.Forms.TextBox txt_confirma;
		public Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		public System.Landix.PanelTransparente pnl_cabecalho;
		public System.Landix.ImageButton btn_cancelar;

		#endregion

		private void Fo_Usuario_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(_image != null)
			{
				// Scales the whole bitmap onto the client area, so an image of any size fills the
				// form.
				e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0,0,_image.Width,_image.Height), GraphicsUnit.Pixel);
			}	
		}

		private void btn_confirma_Click(object sender, System.EventArgs e)
		{
			// On false, DialogResult is left unchanged and the form stays open so the user can
			// correct the input.
			if(Class_Fo_Usuario.Gravar())
				DialogResult = DialogResult.OK;
		}

		private void Fo_Usuario_Closed(object sender, System.EventArgs e)
		{
			Class_Fo_Usuario.DestroyCloseForm();
		}

		private void Fo_Usuario_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only a Cancel result asks; answering no sets e.Cancel and keeps the form open.
			if(DialogResult == DialogResult.Cancel)
				e.Cancel = !Ldx_MBox.Confirm_Cancel("Deseja sair do sistema de vendas?");
		}

		private void btn_cancelar_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult starts the close, which passes through the Closing
			// confirmation.
			DialogResult = DialogResult.Cancel;
		}
	}
}
