/*
 * Shows the logon screen, with login and password fields docked at the bottom over a full-form
 * background bitmap read from GlobalVars.img_logon_240X270 when that file exists. The OK button
 * hands validation to Class_Fo_Logon.ValidarLogOn. Closing first asks the user to confirm. Once
 * the form is closed, it calls Class_Fo_Logon.DestroyCloseForm and then closes GlobalVars.Conexao,
 * in that order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;
using Microsoft.WindowsCE.Forms;


namespace afv
{
	public class Fo_Logon : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Landix.PanelTransparente panelTransparente1;
		private System.Landix.LabelTransparente labelTransparente2;
		private System.Landix.LabelTransparente labelTransparente1;
		private System.Landix.ImageButton btn_ok;
		public System.Windows.Forms.TextBox txt_senha;
		public System.Windows.Forms.TextBox txt_login;
		public Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		public LabelTransparente lbl_versao;

		private Bitmap _image;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código gerado pelo Windows Form Designer
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_Logon));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panelTransparente1 = new System.Landix.PanelTransparente();
			this.lbl_versao = new System.Landix.LabelTransparente();
			this.btn_ok = new System.Landix.ImageButton();
			this.txt_senha = new System.Windows.Forms.TextBox();
			this.txt_login = new System.Windows.Forms.TextBox();
			this.labelTransparente2 = new System.Landix.LabelTransparente();
			this.labelTransparente1 = new System.Landix.LabelTransparente();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelTransparente1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTransparente1
			// 
			this.panelTransparente1.Controls.Add(this.lbl_versao);
			this.panelTransparente1.Controls.Add(this.btn_ok);
			this.panelTransparente1.Controls.Add(this.txt_senha);
			this.panelTransparente1.Controls.Add(this.txt_login);
			this.panelTransparente1.Controls.Add(this.labelTransparente2);
			this.panelTransparente1.Controls.Add(this.labelTransparente1);
			this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelTransparente1.Location = new System.Drawing.Point(0, 212);
			this.panelTransparente1.Name = "panelTransparente1";
			this.panelTransparente1.Size = new System.Drawing.Size(240, 56);
			// 
			// lbl_versao
			// 
			this.lbl_versao.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(201)), ((System.Byte)(220)), ((System.Byte)(233)));
			this.lbl_versao.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lbl_versao.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_versao.ForeColor = System.Drawing.Color.Blue;
			this.lbl_versao.Location = new System.Drawing.Point(0, 42);
			this.lbl_versao.Name = "lbl_versao";
			this.lbl_versao.Size = new System.Drawing.Size(240, 14);
			this.lbl_versao.TabIndex = 5;
			this.lbl_versao.Text = "Login";
			this.lbl_versao.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btn_ok
			// 
			this.btn_ok.BackColor = System.Drawing.SystemColors.Window;
			this.btn_ok.BorderColor = System.Drawing.Color.Black;
			this.btn_ok.BorderWidth = 0;
			this.btn_ok.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.ftHorizontal;
			this.btn_ok.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_ok.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_ok.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_ok.FocusEnabled = false;
			this.btn_ok.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btn_ok.ForeColor = System.Drawing.Color.White;
			this.btn_ok.Image = ((System.Drawing.Image)(resources.GetObject("btn_ok.Image")));
			this.btn_ok.ImageAlign = System.Landix.ImageButton.Align.Centro;
			this.btn_ok.Location = new System.Drawing.Point(197, 18);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.SelBackColor = System.Drawing.Color.LightGray;
			this.btn_ok.Size = new System.Drawing.Size(29, 23);
			this.btn_ok.TabIndex = 4;
			this.btn_ok.TextAlign = System.Landix.ImageButton.Align.Centro;
			this.btn_ok.Unificar = true;
			this.btn_ok.WordRap = false;
			this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
			// 
			// txt_senha
			// 
			this.txt_senha.BackColor = System.Drawing.Color.White;
			this.txt_senha.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.txt_senha.Location = new System.Drawing.Point(105, 19);
			this.txt_senha.MaxLength = 8;
			this.txt_senha.Name = "txt_senha";
			this.txt_senha.PasswordChar = '*';
			this.txt_senha.Size = new System.Drawing.Size(89, 19);
			this.txt_senha.TabIndex = 3;
			// 
			// txt_login
			// 
			this.txt_login.BackColor = System.Drawing.Color.White;
			this.txt_login.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.txt_login.Location = new System.Drawing.Point(3, 19);
			this.txt_login.MaxLength = 25;
			this.txt_login.Name = "txt_login";
			this.txt_login.Size = new System.Drawing.Size(89, 19);
			this.txt_login.TabIndex = 2;
			// 
			// labelTransparente2
			// 
			this.labelTransparente2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(201)), ((System.Byte)(220)), ((System.Byte)(233)));
			this.labelTransparente2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente2.ForeColor = System.Drawing.Color.Blue;
			this.labelTransparente2.Location = new System.Drawing.Point(105, 3);
			this.labelTransparente2.Name = "labelTransparente2";
			this.labelTransparente2.Size = new System.Drawing.Size(40, 14);
			this.labelTransparente2.TabIndex = 1;
			this.labelTransparente2.Text = "Senha";
			this.labelTransparente2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// labelTransparente1
			// 
			this.labelTransparente1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(201)), ((System.Byte)(220)), ((System.Byte)(233)));
			this.labelTransparente1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente1.ForeColor = System.Drawing.Color.Blue;
			this.labelTransparente1.Location = new System.Drawing.Point(3, 3);
			this.labelTransparente1.Name = "labelTransparente1";
			this.labelTransparente1.Size = new System.Drawing.Size(52, 14);
			this.labelTransparente1.TabIndex = 0;
			this.labelTransparente1.Text = "Login";
			this.labelTransparente1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// Fo_Logon
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panelTransparente1);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_Logon";
			this.Text = "PocketSale";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Logon_Paint);
			this.Closed += new System.EventHandler(this.Fo_Logon_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Fo_Logon_Closing);
			this.panelTransparente1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The bitmap is loaded before InitializeComponent so that the Configura calls after it can
		/// pass the same image to the transparent panels and labels. If the file is missing, _image
		/// stays null and Paint draws nothing.
		/// </summary>
		public Fo_Logon()
		{
			if(Ldx_File.Existe(GlobalVars.img_logon_240X270))
			{
				_image	=	new Bitmap(GlobalVars.img_logon_240X270);
			}			
			
			InitializeComponent();
			
			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_Logon_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(_image != null)
			{
				// Stretches the whole bitmap over the client rectangle, so an image of any pixel
				// size fills the form.
				e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0,0, _image.Width, _image.Height), GraphicsUnit.Pixel);			
			}
		}

		private void Fo_Logon_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{			
			// When the confirmation returns false the close is cancelled, so the form stays open
			// and Closed does not fire.
			e.Cancel	=	!Ldx_MBox.Confirma("Deseja sair do sistema de vendas?");
		}

		private void Fo_Logon_Closed(object sender, System.EventArgs e)
		{
			Class_Fo_Logon.DestroyCloseForm();
			GlobalVars.Conexao.Close();
		}

		private void btn_ok_Click(object sender, System.EventArgs e)
		{
			Class_Fo_Logon.ValidarLogOn();			
		}
	}
}
