/*
 * A message-compose screen with read-only recipient and topic boxes filled through the Para and
 * Sobre buttons, an editable subject and body, and a docked attachment list. Every button and menu
 * handler passes straight to static methods of Class_Fo_MensagemIncluir, which do the work. The
 * background bitmap must be loaded before the transparent header controls are configured, and the
 * same bitmap is later painted behind the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;


namespace afv
{
	public class Fo_MensagemIncluir : Form
	{
		private System.ComponentModel.IContainer components;

		private MainMenu mainMenu1;
		private Panel panel1;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_titulo;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Panel panel3;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem mnu_incluir;
		private ImageButton btn_sobre;
		private ImageButton btn_para;
		public TextBox txt_sobre;
		public TextBox txt_para;
		public TextBox txt_assunto;
		public ListView lvw_anexo;
		public TextBox txt_mensagem;
		public Panel pnl_anexo;
		public Splitter spl_anexo;
		public OpenFileDialog ofd_anexo;
		private MenuItem menuItem3;
		private MenuItem menuItem4;
		public MenuItem mnu_anexo;
		private Bitmap _image;

		protected override void Dispose( bool disposing )
		{
			if(disposing)
				{
					if(components != null){
						components.Dispose();
					} 
				}
				base.Dispose(disposing);
		}

		#region Código gerado pelo Formulário do Windows
		/// <summary> 
		/// Método necessário para suporte ao Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			mainMenu1 = new System.Windows.Forms.MainMenu();
			menuItem1 = new System.Windows.Forms.MenuItem();
			menuItem2 = new System.Windows.Forms.MenuItem();
			menuItem3 = new System.Windows.Forms.MenuItem();
			menuItem4 = new System.Windows.Forms.MenuItem();
			mnu_anexo = new System.Windows.Forms.MenuItem();
			mnu_incluir = new System.Windows.Forms.MenuItem();
			panel1 = new System.Windows.Forms.Panel();
			btn_sobre = new System.Landix.ImageButton();
			btn_para = new System.Landix.ImageButton();
			txt_sobre = new System.Windows.Forms.TextBox();
			label4 = new System.Windows.Forms.Label();
			txt_para = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			pnl_cabecalho = new System.Landix.PanelTransparente();
			lbl_titulo = new System.Landix.LabelTransparente();
			pnl_anexo = new System.Windows.Forms.Panel();
			lvw_anexo = new System.Windows.Forms.ListView();
			txt_mensagem = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			txt_assunto = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			panel3 = new System.Windows.Forms.Panel();
			spl_anexo = new System.Windows.Forms.Splitter();
			ofd_anexo = new System.Windows.Forms.OpenFileDialog();
			panel1.SuspendLayout();
			pnl_cabecalho.SuspendLayout();
			pnl_anexo.SuspendLayout();
			panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.mnu_incluir);
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.menuItem2);
			this.menuItem1.MenuItems.Add(this.mnu_anexo);
			this.menuItem1.Text = "Menu";
			// 
			// menuItem2
			// 
			this.menuItem2.MenuItems.Add(this.menuItem3);
			this.menuItem2.MenuItems.Add(this.menuItem4);
			this.menuItem2.Text = "Anexar Arquivo";
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "Incluir";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "Excluir";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// mnu_anexo
			// 
			this.mnu_anexo.Text = "Ver Anexo";
			this.mnu_anexo.Click += new System.EventHandler(this.mnu_anexo_Click);
			// 
			// mnu_incluir
			// 
			this.mnu_incluir.Text = "Incluir";
			this.mnu_incluir.Click += new System.EventHandler(this.mnu_incluir_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btn_sobre);
			this.panel1.Controls.Add(this.btn_para);
			this.panel1.Controls.Add(this.txt_sobre);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.txt_para);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 76);
			// 
			// btn_sobre
			// 
			this.btn_sobre.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(153)))), ((System.Int32)(((System.Byte)(211)))));
			this.btn_sobre.BorderColor = System.Drawing.Color.Black;
			this.btn_sobre.BorderWidth = 0F;
			this.btn_sobre.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
			this.btn_sobre.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_sobre.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_sobre.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_sobre.FocusEnabled = false;
			this.btn_sobre.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_sobre.ForeColor = System.Drawing.Color.White;
			this.btn_sobre.Image = null;
			this.btn_sobre.ImageAlign = System.Landix.ImageButton.Align.TopLeft;
			this.btn_sobre.Location = new System.Drawing.Point(199, 54);
			this.btn_sobre.Name = "btn_sobre";
			this.btn_sobre.SelBackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(0)))), ((System.Int32)(((System.Byte)(99)))), ((System.Int32)(((System.Byte)(157)))));
			this.btn_sobre.Size = new System.Drawing.Size(39, 20);
			this.btn_sobre.TabIndex = 10;
			this.btn_sobre.Text = "Sobre";
			this.btn_sobre.TextAlign = System.Landix.ImageButton.Align.MiddleCenter;
			this.btn_sobre.Unificar = false;
			this.btn_sobre.WordRap = false;
			this.btn_sobre.Click += new System.EventHandler(this.btn_sobre_Click);
			// 
			// btn_para
			// 
			this.btn_para.BackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(51)))), ((System.Int32)(((System.Byte)(153)))), ((System.Int32)(((System.Byte)(211)))));
			this.btn_para.BorderColor = System.Drawing.Color.Black;
			this.btn_para.BorderWidth = 0F;
			this.btn_para.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
			this.btn_para.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_para.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_para.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_para.FocusEnabled = false;
			this.btn_para.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_para.ForeColor = System.Drawing.Color.White;
			this.btn_para.Image = null;
			this.btn_para.ImageAlign = System.Landix.ImageButton.Align.TopLeft;
			this.btn_para.Location = new System.Drawing.Point(199, 16);
			this.btn_para.Name = "btn_para";
			this.btn_para.SelBackColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(0)))), ((System.Int32)(((System.Byte)(99)))), ((System.Int32)(((System.Byte)(157)))));
			this.btn_para.Size = new System.Drawing.Size(39, 20);
			this.btn_para.TabIndex = 9;
			this.btn_para.Text = "Para";
			this.btn_para.TextAlign = System.Landix.ImageButton.Align.MiddleCenter;
			this.btn_para.Unificar = false;
			this.btn_para.WordRap = false;
			this.btn_para.Click += new System.EventHandler(this.btn_para_Click);
			// 
			// txt_sobre
			// 
			this.txt_sobre.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_sobre.Location = new System.Drawing.Point(0, 54);
			this.txt_sobre.Name = "txt_sobre";
			this.txt_sobre.ReadOnly = true;
			this.txt_sobre.Size = new System.Drawing.Size(197, 19);
			this.txt_sobre.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(0, 38);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 13);
			this.label4.Text = "Sobre";
			// 
			// txt_para
			// 
			this.txt_para.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_para.Location = new System.Drawing.Point(0, 16);
			this.txt_para.Name = "txt_para";
			this.txt_para.ReadOnly = true;
			this.txt_para.Size = new System.Drawing.Size(197, 19);
			this.txt_para.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 13);
			this.label3.Text = "Para";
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
			this.lbl_titulo.Text = "Incluir Mensagem";
			this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// pnl_anexo
			// 
			this.pnl_anexo.Controls.Add(this.lvw_anexo);
			this.pnl_anexo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_anexo.Location = new System.Drawing.Point(0, 237);
			this.pnl_anexo.Name = "pnl_anexo";
			this.pnl_anexo.Size = new System.Drawing.Size(240, 58);
			// 
			// lvw_anexo
			// 
			this.lvw_anexo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvw_anexo.FullRowSelect = true;
			this.lvw_anexo.Location = new System.Drawing.Point(0, 0);
			this.lvw_anexo.Name = "lvw_anexo";
			this.lvw_anexo.Size = new System.Drawing.Size(240, 58);
			this.lvw_anexo.TabIndex = 0;
			this.lvw_anexo.View = System.Windows.Forms.View.Details;
			// 
			// txt_mensagem
			// 
			this.txt_mensagem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txt_mensagem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_mensagem.Location = new System.Drawing.Point(0, 46);
			this.txt_mensagem.MaxLength = 2048;
			this.txt_mensagem.Multiline = true;
			this.txt_mensagem.Name = "txt_mensagem";
			this.txt_mensagem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txt_mensagem.Size = new System.Drawing.Size(240, 91);
			this.txt_mensagem.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(0, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 14);
			this.label2.Text = "Mensagem";
			// 
			// txt_assunto
			// 
			this.txt_assunto.Dock = System.Windows.Forms.DockStyle.Top;
			this.txt_assunto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_assunto.Location = new System.Drawing.Point(0, 13);
			this.txt_assunto.MaxLength = 300;
			this.txt_assunto.Name = "txt_assunto";
			this.txt_assunto.Size = new System.Drawing.Size(240, 19);
			this.txt_assunto.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 13);
			this.label1.Text = "Assunto";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.txt_mensagem);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.txt_assunto);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 96);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(240, 137);
			// 
			// spl_anexo
			// 
			this.spl_anexo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.spl_anexo.Location = new System.Drawing.Point(0, 233);
			this.spl_anexo.Name = "spl_anexo";
			this.spl_anexo.Size = new System.Drawing.Size(240, 4);
			// 
			// Fo_MensagemIncluir
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 295);
			this.ControlBox = false;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.spl_anexo);
			this.Controls.Add(this.pnl_anexo);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnl_cabecalho);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_MensagemIncluir";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_MensagemIncluir_Paint);
			this.Closed += new System.EventHandler(this.Fo_MensagemIncluir_Closed);
			this.panel1.ResumeLayout(false);
			this.pnl_cabecalho.ResumeLayout(false);
			this.pnl_anexo.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public Fo_MensagemIncluir()
		{
			// If the background file is absent, _image stays null, Paint draws nothing and the
			// transparent controls are configured with null.
			if(System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296)){_image = new Bitmap(GlobalVars.img_fundo_240X296);}

			InitializeComponent();
		
			// Called only after InitializeComponent, once the header panel and title label exist
			// on the form.
			System.Landix.PanelTransparente.Configura(this, _image);
			System.Landix.LabelTransparente.Configura(this, _image);

		}
		
		private void Fo_MensagemIncluir_Paint(object sender, PaintEventArgs e)
		{
			if(_image != null)
			{
				// The whole source bitmap is scaled into the current client rectangle, so the
				// background stretches to any form size.
				e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0,0,_image.Width, _image.Height),GraphicsUnit.Pixel);
			}
		}

		private void Fo_MensagemIncluir_Closed(object sender, EventArgs e)
		{
			// Closing the form hands teardown to the helper class.
			Class_Fo_MensagemIncluir.DestroyCloseForm();
		}

		private void btn_para_Click(object sender, EventArgs e)
		{
			Class_Fo_MensagemIncluir.Para();
		}

		private void btn_sobre_Click(object sender, EventArgs e)
		{
			Class_Fo_MensagemIncluir.Sobre();
		}

		private void mnu_incluir_Click(object sender, EventArgs e)
		{
			// DialogResult becomes OK only when saving succeeds, which closes a modal form; on
			// failure the form stays open for correction.
			if(Class_Fo_MensagemIncluir.Gravar())
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private void menuItem3_Click(object sender, EventArgs e)
		{
			// The attachment list is rebuilt only when adding reports success.
			if(Class_Fo_MensagemIncluir.AnexarFiles())
			{
				Class_Fo_MensagemIncluir.CarregaListAnexos();
			}
			
		}

		private void menuItem4_Click(object sender, EventArgs e)
		{
			// As with adding, the list is rebuilt only after a successful removal.
			if(Class_Fo_MensagemIncluir.RemoverFiles())
			{
				Class_Fo_MensagemIncluir.CarregaListAnexos();
			}
		}

		private void mnu_anexo_Click(object sender, EventArgs e)
		{
			Class_Fo_MensagemIncluir.VerAnexo();
		}

	}
}
