/*
 * Builds a maximized screen with a file grid, three filter checkboxes (Imagem, Som, Vídeo) and
 * Novo, Excluir, Ver and Anexar buttons. Each event handler only forwards to a static method of
 * Class_Fo_ManterAudioVideo, and the controls are public fields so that class can read and fill
 * them. The background bitmap is loaded when its file exists and stretched over the client area on
 * Paint; Botao gives the four buttons one shared style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
	public class Fo_ManterAudioVideo : Form
	{
		Bitmap _image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_cabecalho;
		public System.Windows.Forms.CheckBox ckb_imagem;
		public System.Windows.Forms.CheckBox ckb_som;
		public System.Windows.Forms.CheckBox ckb_video;
		public System.Windows.Forms.DataGrid dtg_arquivo;
		public ImageButton btn_novo;
		public ImageButton btn_excluir;
		public ImageButton btn_ver;
		public ImageButton btn_anexar;

		public Fo_ManterAudioVideo()
		{
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();

			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_ManterAudioVideo_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
				e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
		}

		private void Fo_ManterAudioVideo_Closed(object sender, System.EventArgs e)
		{
			// Closed fires after the form has closed by whatever path, so DestroyCloseForm is
			// reached on every close.
			Class_Fo_ManterAudioVideo.DestroyCloseForm();
		}

		private void ckb_CheckedChanged(object sender, System.EventArgs e)
		{
			// All three checkboxes share this handler, so each toggle calls FilterFiles once.
			Class_Fo_ManterAudioVideo.FilterFiles();
		}

		private void btn_novo_Click(object sender, System.EventArgs e)
		{
			Class_Fo_ManterAudioVideo.Novo();
		}

		private void btn_excluir_Click(object sender, System.EventArgs e)
		{
			Class_Fo_ManterAudioVideo.ExcluirFile();
		}

		private void btn_ver_Click(object sender, System.EventArgs e)
		{
			Class_Fo_ManterAudioVideo.VerAnexo();
		}

		private void btn_anexar_Click(object sender, System.EventArgs e)
		{
			Class_Fo_ManterAudioVideo.Anexar();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Buttons are 56 wide at x 2, 61, 120 and 179, each 59 past the previous (width plus a
		/// 3-pixel gap), so the last ends at 235 inside the 240-wide panel.
		/// </summary>
		private static ImageButton Botao(string nome, string texto, int x, EventHandler click)
		{
			ImageButton b = new System.Landix.ImageButton();
			b.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			b.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.FromPointToPoint;
			b.FillEndColor = System.Drawing.Color.DodgerBlue;
			b.FillStartColor = System.Drawing.Color.SeaShell;
			b.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			b.ForeColor = System.Drawing.Color.White;
			b.Location = new System.Drawing.Point(x, 3);
			b.Name = nome;
			b.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			b.Size = new System.Drawing.Size(56, 21);
			b.Text = texto;
			b.TextAlign = System.Landix.ImageButton.Align.Center;
			b.Click += click;
			return b;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The grid is added to Controls first, so it is docked last and fills what the header (0
		/// to 20), filter panel (20 to 42) and button panel (268 to 294) leave: rows 42 to 268.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_cabecalho = new System.Landix.LabelTransparente();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ckb_imagem = new System.Windows.Forms.CheckBox();
			this.ckb_som = new System.Windows.Forms.CheckBox();
			this.ckb_video = new System.Windows.Forms.CheckBox();
			this.dtg_arquivo = new System.Windows.Forms.DataGrid();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btn_novo = Botao("btn_novo", "Novo", 2, new System.EventHandler(this.btn_novo_Click));
			this.btn_excluir = Botao("btn_excluir", "Excluir", 61, new System.EventHandler(this.btn_excluir_Click));
			this.btn_ver = Botao("btn_ver", "Ver", 120, new System.EventHandler(this.btn_ver_Click));
			this.btn_anexar = Botao("btn_anexar", "Anexar", 179, new System.EventHandler(this.btn_anexar_Click));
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
			this.lbl_cabecalho.Text = "Áudio e Vídeo";
			this.lbl_cabecalho.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.ckb_imagem);
			this.panel1.Controls.Add(this.ckb_som);
			this.panel1.Controls.Add(this.ckb_video);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 22);
			// 
			// ckb_imagem
			// 
			this.ckb_imagem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ckb_imagem.Location = new System.Drawing.Point(3, 2);
			this.ckb_imagem.Name = "ckb_imagem";
			this.ckb_imagem.Size = new System.Drawing.Size(76, 18);
			this.ckb_imagem.TabIndex = 0;
			this.ckb_imagem.Text = "Imagem";
			this.ckb_imagem.CheckedChanged += new System.EventHandler(this.ckb_CheckedChanged);
			// 
			// ckb_som
			// 
			this.ckb_som.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ckb_som.Location = new System.Drawing.Point(83, 2);
			this.ckb_som.Name = "ckb_som";
			this.ckb_som.Size = new System.Drawing.Size(70, 18);
			this.ckb_som.TabIndex = 1;
			this.ckb_som.Text = "Som";
			this.ckb_som.CheckedChanged += new System.EventHandler(this.ckb_CheckedChanged);
			// 
			// ckb_video
			// 
			this.ckb_video.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.ckb_video.Location = new System.Drawing.Point(157, 2);
			this.ckb_video.Name = "ckb_video";
			this.ckb_video.Size = new System.Drawing.Size(80, 18);
			this.ckb_video.TabIndex = 2;
			this.ckb_video.Text = "Vídeo";
			this.ckb_video.CheckedChanged += new System.EventHandler(this.ckb_CheckedChanged);
			// 
			// dtg_arquivo
			// 
			this.dtg_arquivo.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dtg_arquivo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtg_arquivo.Location = new System.Drawing.Point(0, 42);
			this.dtg_arquivo.Name = "dtg_arquivo";
			this.dtg_arquivo.RowHeadersVisible = false;
			this.dtg_arquivo.Size = new System.Drawing.Size(240, 226);
			this.dtg_arquivo.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btn_novo);
			this.panel2.Controls.Add(this.btn_excluir);
			this.panel2.Controls.Add(this.btn_ver);
			this.panel2.Controls.Add(this.btn_anexar);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 268);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 26);
			// 
			// Fo_ManterAudioVideo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.dtg_arquivo);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnl_cabecalho);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_ManterAudioVideo";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_ManterAudioVideo_Paint);
			this.Closed += new System.EventHandler(this.Fo_ManterAudioVideo_Closed);
			this.pnl_cabecalho.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
