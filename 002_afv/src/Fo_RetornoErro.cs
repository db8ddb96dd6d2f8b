/*
 * Error-return form that shows a read-only message, stretches an optional background bitmap over
 * the client area and opens earlier returns through Class_Fo_RetornoErro.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;





namespace afv
{
	public partial class Fo_RetornoErro : Form
	{

		public Fo_RetornoErro()
		{

			// The bitmap is created before the controls exist, so the two Configura calls after
			// InitializeComponent receive the same instance, or null if the file is absent.
			if (System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new System.Drawing.Bitmap(GlobalVars.img_fundo_240X296);


			InitializeComponent();

			System.Landix.PanelTransparente.Configura(this, _image);
			System.Landix.LabelTransparente.Configura(this, _image);
		}

		private void cmd_voltar_Click(object sender, EventArgs e)
		{
				this.DialogResult = DialogResult.Abort;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void Fo_RetornoErro_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
			{
				// The source is the whole bitmap and the destination is ClientRectangle, so the
				// image is scaled to fit. For example, a 480x588 bitmap drawn into a 240x294
				// client area is halved in both directions.
				e.Graphics.DrawImage(_image,
					this.ClientRectangle,
					new Rectangle(0, 0, _image.Width, _image.Height),
					System.Drawing.GraphicsUnit.Pixel);
			}
		}

		private void cmd_retornopedidos_Click_1(object sender, EventArgs e)
		{
			Class_Fo_RetornoErro.ExibirRetornosAnteriores();
		}
	}
}
