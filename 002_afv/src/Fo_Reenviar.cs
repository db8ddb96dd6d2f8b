/*
 * Screen for resending discharges: a full-size list of entries sits between a title bar and two
 * buttons. Voltar ends the dialog with Cancel, and Reenviar hands the work to the static
 * Class_Fo_Reenviar.Enviar. Nothing in this class fills lvw_arquivo. The form paints its optional
 * background, and closing it always notifies Class_Fo_Reenviar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;
namespace afv
{
	public class Fo_Reenviar : Form
	{
		Bitmap _image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ColumnHeader clh_DisArq;
		/// <summary>
		/// Has two columns; the second, clh_Arq, is 0 pixels wide, so its per-row text is stored
		/// but not visible.
		/// </summary>
		public System.Windows.Forms.ListView lvw_arquivo;
		private System.Windows.Forms.ColumnHeader clh_Arq;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_datacarga;
		public ImageButton btn_voltar;
		public ImageButton btn_reenviar;

		public Fo_Reenviar()
		{
			// When the file is missing, _image stays null and Paint draws nothing.
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();

			PanelTransparente.Configura(this, _image);
            LabelTransparente.Configura(this, _image);
		}

		private void Fo_Reenviar_Paint(object sender, PaintEventArgs e)
		{
			// Draws the bitmap at its own size from the top-left corner, without scaling it.
			if (_image != null)
				e.Graphics.DrawImage(_image, 0, 0);
		}

		private void Fo_Reenviar_Closed(object sender, System.EventArgs e)
		{
			Class_Fo_Reenviar.DestroyCloseForm();
		}

		private void btn_OK_Click(object sender, System.EventArgs e)
		{
			 // Does not set DialogResult, so the form stays open after a resend.
			 Class_Fo_Reenviar.Enviar();
		}

		private void btn_Cancel_Click(object sender, System.EventArgs e)
		{
            // Ends a ShowDialog call with Cancel.
            this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btn_voltar = new System.Landix.ImageButton();
			this.btn_reenviar = new System.Landix.ImageButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lvw_arquivo = new System.Windows.Forms.ListView();
			this.clh_DisArq = new System.Windows.Forms.ColumnHeader();
			this.clh_Arq = new System.Windows.Forms.ColumnHeader();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_datacarga = new System.Landix.LabelTransparente();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.pnl_cabecalho.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btn_voltar);
			this.panel2.Controls.Add(this.btn_reenviar);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 268);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 26);
			// 
			// btn_voltar
			// 
			this.btn_voltar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.btn_voltar.BorderColor = System.Drawing.Color.Black;
			this.btn_voltar.BorderWidth = 0F;
			this.btn_voltar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.FromPointToPoint;
			this.btn_voltar.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_voltar.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_voltar.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_voltar.FocusEnabled = false;
			this.btn_voltar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_voltar.ForeColor = System.Drawing.Color.White;
			this.btn_voltar.Image = null;
			this.btn_voltar.ImageAlign = System.Landix.ImageButton.Align.Left;
			this.btn_voltar.Location = new System.Drawing.Point(3, 3);
			this.btn_voltar.Name = "btn_voltar";
			this.btn_voltar.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_voltar.Size = new System.Drawing.Size(112, 21);
			this.btn_voltar.TabIndex = 14;
			this.btn_voltar.Text = "Voltar";
			this.btn_voltar.TextAlign = System.Landix.ImageButton.Align.Center;
			this.btn_voltar.Unificar = false;
			this.btn_voltar.WordRap = false;
			this.btn_voltar.Click += new System.EventHandler(this.btn_Cancel_Click);
			// 
			// btn_reenviar
			// 
			this.btn_reenviar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.btn_reenviar.BorderColor = System.Drawing.Color.Black;
			this.btn_reenviar.BorderWidth = 0F;
			this.btn_reenviar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.FromPointToPoint;
			this.btn_reenviar.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_reenviar.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_reenviar.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_reenviar.FocusEnabled = false;
			this.btn_reenviar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_reenviar.ForeColor = System.Drawing.Color.White;
			this.btn_reenviar.Image = null;
			this.btn_reenviar.ImageAlign = System.Landix.ImageButton.Align.Left;
			this.btn_reenviar.Location = new System.Drawing.Point(125, 3);
			this.btn_reenviar.Name = "btn_reenviar";
			this.btn_reenviar.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_reenviar.Size = new System.Drawing.Size(112, 21);
			this.btn_reenviar.TabIndex = 13;
			this.btn_reenviar.Text = "Reenviar";
			this.btn_reenviar.TextAlign = System.Landix.ImageButton.Align.Center;
			this.btn_reenviar.Unificar = false;
			this.btn_reenviar.WordRap = false;
			this.btn_reenviar.Click += new System.EventHandler(this.btn_OK_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lvw_arquivo);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 20);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(240, 248);
			// 
			// lvw_arquivo
			// 
			this.lvw_arquivo.Columns.Add(this.clh_DisArq);
			this.lvw_arquivo.Columns.Add(this.clh_Arq);
			this.lvw_arquivo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvw_arquivo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lvw_arquivo.FullRowSelect = true;
			this.lvw_arquivo.Location = new System.Drawing.Point(0, 0);
			this.lvw_arquivo.Name = "lvw_arquivo";
			this.lvw_arquivo.Size = new System.Drawing.Size(240, 248);
			this.lvw_arquivo.TabIndex = 0;
			this.lvw_arquivo.View = System.Windows.Forms.View.Details;
			// 
			// clh_DisArq
			// 
			this.clh_DisArq.Text = "Descarga";
			this.clh_DisArq.Width = 220;
			// 
			// clh_Arq
			// 
			this.clh_Arq.Text = "";
			this.clh_Arq.Width = 0;
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_datacarga);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 20);
			// 
			// lbl_datacarga
			// 
			this.lbl_datacarga.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_datacarga.ForeColor = System.Drawing.Color.White;
			this.lbl_datacarga.Location = new System.Drawing.Point(3, 3);
			this.lbl_datacarga.Name = "lbl_datacarga";
			this.lbl_datacarga.Size = new System.Drawing.Size(129, 14);
			this.lbl_datacarga.TabIndex = 0;
			this.lbl_datacarga.Text = "Reenviar Descargas";
			this.lbl_datacarga.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// Fo_Reenviar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.pnl_cabecalho);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_Reenviar";
			this.Text = "Fo_Reenviar";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Reenviar_Paint);
			this.Closed += new System.EventHandler(this.Fo_Reenviar_Closed);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.pnl_cabecalho.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
