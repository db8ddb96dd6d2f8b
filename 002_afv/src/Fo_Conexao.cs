/*
 * Full-screen form for the connection settings: transmission type, network, server, port, secret,
 * user, password and two flags, in a scrolling panel above a Gravar button. Class_Fo_Conexao does
 * the work. It reacts when the transmission combo changes, saves on Gravar, and runs its cleanup
 * when the form closes. DialogResult.OK is set only after a successful save, so a caller showing
 * the form as a dialog can tell a save from any other close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
	public class Fo_Conexao : Form
	{
		Bitmap _image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_cabecalho;
		public System.Windows.Forms.ComboBox cbx_conex;
		public System.Windows.Forms.ComboBox cbx_rede;
		public System.Windows.Forms.TextBox txt_Servidor;
		public System.Windows.Forms.TextBox txt_Porta;
		public System.Windows.Forms.TextBox txt_Secret;
		public System.Windows.Forms.TextBox txt_user;
		/// <summary>
		/// PasswordChar masks only what is displayed; Text still holds the value as typed.
		/// </summary>
		public System.Windows.Forms.TextBox txt_pass;
		public System.Windows.Forms.CheckBox ckb_rede;
		public System.Windows.Forms.CheckBox ckb_smartfone;
		public ImageButton btn_confirmar;

		public Fo_Conexao()
		{
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();

			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_Conexao_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
				e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
		}

		private void Fo_Conexao_Closed(object sender, System.EventArgs e)
		{
			// Runs the controller's cleanup once the window has closed, whatever DialogResult it
			// closed with.
			Class_Fo_Conexao.DestroyCloseForm();
		}

		private void cbx_conex_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// WinForms raises this on every selection change of cbx_conex, including a
			// SelectedIndex set from code while the form is being filled.
			Class_Fo_Conexao.ChangeComboConexao();
		}

		private void btn_confirmar_Click(object sender, System.EventArgs e)
		{
			// The form closes only when the settings were saved.
			if (Class_Fo_Conexao.Gravar())
				this.DialogResult = DialogResult.OK;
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.cbx_conex = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbx_rede = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txt_Servidor = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txt_Porta = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txt_Secret = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txt_user = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txt_pass = new System.Windows.Forms.TextBox();
			this.ckb_rede = new System.Windows.Forms.CheckBox();
			this.ckb_smartfone = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btn_confirmar = new System.Landix.ImageButton();
			this.pnl_cabecalho.SuspendLayout();
			this.panel1.SuspendLayout();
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
			this.lbl_cabecalho.Text = "Configurar Conexão";
			this.lbl_cabecalho.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cbx_conex);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.cbx_rede);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.txt_Servidor);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.txt_Porta);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.txt_Secret);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.txt_user);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.txt_pass);
			this.panel1.Controls.Add(this.ckb_rede);
			this.panel1.Controls.Add(this.ckb_smartfone);
			this.panel1.AutoScroll = true;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 248);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(3, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 14);
			this.label1.Text = "Transmissão";
			// 
			// cbx_conex
			// 
			this.cbx_conex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_conex.Location = new System.Drawing.Point(80, 2);
			this.cbx_conex.Name = "cbx_conex";
			this.cbx_conex.Size = new System.Drawing.Size(155, 22);
			this.cbx_conex.TabIndex = 0;
			this.cbx_conex.SelectedIndexChanged += new System.EventHandler(this.cbx_conex_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(3, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(75, 14);
			this.label2.Text = "Rede";
			// 
			// cbx_rede
			// 
			this.cbx_rede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_rede.Location = new System.Drawing.Point(80, 28);
			this.cbx_rede.Name = "cbx_rede";
			this.cbx_rede.Size = new System.Drawing.Size(155, 22);
			this.cbx_rede.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(3, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(75, 14);
			this.label3.Text = "Servidor";
			// 
			// txt_Servidor
			// 
			this.txt_Servidor.Location = new System.Drawing.Point(80, 54);
			this.txt_Servidor.MaxLength = 100;
			this.txt_Servidor.Name = "txt_Servidor";
			this.txt_Servidor.Size = new System.Drawing.Size(155, 21);
			this.txt_Servidor.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(3, 81);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(75, 14);
			this.label4.Text = "Porta";
			// 
			// txt_Porta
			// 
			this.txt_Porta.Location = new System.Drawing.Point(80, 79);
			this.txt_Porta.MaxLength = 10;
			this.txt_Porta.Name = "txt_Porta";
			this.txt_Porta.Size = new System.Drawing.Size(155, 21);
			this.txt_Porta.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label5.Location = new System.Drawing.Point(3, 106);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 14);
			this.label5.Text = "Secret";
			// 
			// txt_Secret
			// 
			this.txt_Secret.Location = new System.Drawing.Point(80, 104);
			this.txt_Secret.MaxLength = 50;
			this.txt_Secret.Name = "txt_Secret";
			this.txt_Secret.Size = new System.Drawing.Size(155, 21);
			this.txt_Secret.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(3, 131);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(75, 14);
			this.label6.Text = "Usuário";
			// 
			// txt_user
			// 
			this.txt_user.Location = new System.Drawing.Point(80, 129);
			this.txt_user.MaxLength = 50;
			this.txt_user.Name = "txt_user";
			this.txt_user.Size = new System.Drawing.Size(155, 21);
			this.txt_user.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label7.Location = new System.Drawing.Point(3, 156);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 14);
			this.label7.Text = "Senha";
			// 
			// txt_pass
			// 
			this.txt_pass.Location = new System.Drawing.Point(80, 154);
			this.txt_pass.MaxLength = 50;
			this.txt_pass.Name = "txt_pass";
			this.txt_pass.PasswordChar = '*';
			this.txt_pass.Size = new System.Drawing.Size(155, 21);
			this.txt_pass.TabIndex = 6;
			// 
			// ckb_rede
			// 
			this.ckb_rede.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ckb_rede.Location = new System.Drawing.Point(3, 182);
			this.ckb_rede.Name = "ckb_rede";
			this.ckb_rede.Size = new System.Drawing.Size(232, 18);
			this.ckb_rede.TabIndex = 7;
			this.ckb_rede.Text = "Conectado à rede (sem discagem)";
			// 
			// ckb_smartfone
			// 
			this.ckb_smartfone.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ckb_smartfone.Location = new System.Drawing.Point(3, 204);
			this.ckb_smartfone.Name = "ckb_smartfone";
			this.ckb_smartfone.Size = new System.Drawing.Size(232, 18);
			this.ckb_smartfone.TabIndex = 8;
			this.ckb_smartfone.Text = "SmartPhone";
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
			this.btn_confirmar.TabIndex = 9;
			this.btn_confirmar.Text = "Gravar";
			this.btn_confirmar.TextAlign = System.Landix.ImageButton.Align.Center;
			this.btn_confirmar.Click += new System.EventHandler(this.btn_confirmar_Click);
			// 
			// Fo_Conexao
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnl_cabecalho);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_Conexao";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Conexao_Paint);
			this.Closed += new System.EventHandler(this.Fo_Conexao_Closed);
			this.pnl_cabecalho.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
