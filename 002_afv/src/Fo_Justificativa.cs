/*
 * Form for picking a justification: a background bitmap, when its file exists, is stretched over
 * the client area and shared with the transparent controls, while saving and teardown go to
 * Class_Fo_Justificativas.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;
using System.Landix.Funcoes;

namespace afv
{
    public partial class Fo_Justificativa : Form
    {
		public Fo_Justificativa()
		{
			// The bitmap is loaded before InitializeComponent. Without the file, _image stays
			// null, painting is skipped and null is passed to both Configura calls.
			if (System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new System.Drawing.Bitmap(GlobalVars.img_fundo_240X296);


			InitializeComponent();

			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_Justificativa_Paint(object sender, PaintEventArgs e)
		{
			if (_image != null)
			{
				e.Graphics.DrawImage(_image,
					this.ClientRectangle,
					new Rectangle(0, 0, _image.Width, _image.Height),
					System.Drawing.GraphicsUnit.Pixel);
			}
		}



		private void btn_ok_Click(object sender, EventArgs e)
		{
			// If Gravar returns false, DialogResult stays unset and the form stays open.
			if (Class_Fo_Justificativas.Gravar())
				this.DialogResult = DialogResult.OK;
        }

        private void Fo_Justificativa_Closed(object sender, EventArgs e)
        {
            Class_Fo_Justificativas.DestroyCloseForm();
        }

	
    }
}
