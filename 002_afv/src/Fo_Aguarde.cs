/*
 * Wait screen that shows a progress message over an optional background bitmap stretched to the
 * client area. Callers change the message with SendMesssage, which redraws the label at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Data.SQLite;
using System.Landix;

namespace afv
{
    public partial class Fo_Aguarde : Form
    {
        #region "VARIAVEIS PRIVADAS"

        private Bitmap _image;
        #endregion

        #region Construtor
        public Fo_Aguarde()
        {
            // The bitmap is loaded before InitializeComponent and passed to both Configura calls;
            // when the file is missing, _image stays null and no background is drawn.
            if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
            {
                _image = new Bitmap(GlobalVars.img_fundo_240X296);
            }
            InitializeComponent();

            PanelTransparente.Configura(this, _image);
            LabelTransparente.Configura(this, _image);
        }
        #endregion

        #region "Método Form"
        private void Fo_Aguarde_Paint(object sender, PaintEventArgs e)
        {
            if (_image != null)
            {
                // The whole source bitmap is scaled to fill ClientRectangle, whatever its own
                // size.
                e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
            }
        }

        public void SendMesssage(String _message)
        {
            lbl_aguarde.Text = _message;
            // Refresh repaints the label immediately, so the new text shows even while the caller
            // keeps the UI thread busy.
            lbl_aguarde.Refresh();
        }
        #endregion
    }
}
