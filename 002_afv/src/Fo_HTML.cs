/*
 * Shows a maximized screen with a title header, a text area that fills the middle and a Voltar
 * button below. A background bitmap, loaded only when its file exists, is stretched over the
 * client area on Paint and shared with the transparent header controls. HTMLTexto turns markup
 * into plain text through an ordered chain of regex replacements.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace afv
{
	public class Fo_HTML : Form
	{
		Bitmap _image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel2;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_titulo;
		public HTMLTexto wbs_infomacao;
		public ImageButton btn_voltar;

		public Fo_HTML()
		{
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			// The Configura calls come after this, once the controls exist; when the file is
			// absent they get a null _image.
			InitializeComponent();

			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_HTML_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
				e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
		}

		private void btn_voltar_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes a form shown with ShowDialog and hands Cancel back to
			// the caller.
			this.DialogResult = DialogResult.Cancel;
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
			this.lbl_titulo = new System.Landix.LabelTransparente();
			this.wbs_infomacao = new afv.HTMLTexto();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btn_voltar = new System.Landix.ImageButton();
			this.pnl_cabecalho.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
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
			this.lbl_titulo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbl_titulo.ForeColor = System.Drawing.Color.White;
			this.lbl_titulo.Location = new System.Drawing.Point(4, 3);
			this.lbl_titulo.Name = "lbl_titulo";
			this.lbl_titulo.Size = new System.Drawing.Size(232, 14);
			this.lbl_titulo.Text = "";
			this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// wbs_infomacao
			// 
			this.wbs_infomacao.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbs_infomacao.Location = new System.Drawing.Point(0, 20);
			this.wbs_infomacao.Name = "wbs_infomacao";
			this.wbs_infomacao.Size = new System.Drawing.Size(240, 248);
			this.wbs_infomacao.TabIndex = 1;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btn_voltar);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 268);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 26);
			// 
			// btn_voltar
			// 
			this.btn_voltar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.btn_voltar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.FromPointToPoint;
			this.btn_voltar.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_voltar.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_voltar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_voltar.ForeColor = System.Drawing.Color.White;
			this.btn_voltar.Location = new System.Drawing.Point(3, 3);
			this.btn_voltar.Name = "btn_voltar";
			this.btn_voltar.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_voltar.Size = new System.Drawing.Size(112, 21);
			this.btn_voltar.TabIndex = 0;
			this.btn_voltar.Text = "Voltar";
			this.btn_voltar.TextAlign = System.Landix.ImageButton.Align.Center;
			this.btn_voltar.Click += new System.EventHandler(this.btn_voltar_Click);
			// 
			// Fo_HTML
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.wbs_infomacao);
			this.Controls.Add(this.pnl_cabecalho);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_HTML";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_HTML_Paint);
			this.pnl_cabecalho.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}

	/// <summary>
	/// Shows a page as read-only text: the tags are dropped, block ends become line breaks and
	/// entities are decoded. Stands where the device's browser control was, because Mono's
	/// WebBrowser draws nothing without a browser engine.
	/// </summary>
	public class HTMLTexto : TextBox
	{
		public HTMLTexto()
		{
			Multiline = true;
			ReadOnly = true;
			ScrollBars = ScrollBars.Vertical;
			BackColor = Color.White;
		}

		public string DocumentText
		{
			get { return Text; }
			set
			{
				string s = Regex.Replace(value ?? "", @"<(head|script|style)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				// Collapsing all whitespace before tags add line breaks means only tags decide
				// where lines end: '<p>A &amp; B</p>\n<p>C</p>' comes out as 'A & B\r\nC'.
				s = Regex.Replace(s, @"\s+", " ");
				s = Regex.Replace(s, @"<br\s*/?>|</(p|div|tr|table|h\d|li)\s*>", "\r\n", RegexOptions.IgnoreCase);
				s = Regex.Replace(s, @"</t[dh]\s*>", " ", RegexOptions.IgnoreCase);
				s = Regex.Replace(s, @"<[^>]*>", "");
				// Decoding after tag removal keeps an encoded '&lt;b&gt;' as visible text instead
				// of letting it be stripped as a tag.
				s = System.Net.WebUtility.HtmlDecode(s);
				s = Regex.Replace(s, @" *\r\n *", "\r\n");
				Text = Regex.Replace(s, @"(\r\n){3,}", "\r\n\r\n").Trim();
				Select(0, 0);
			}
		}
	}
}
