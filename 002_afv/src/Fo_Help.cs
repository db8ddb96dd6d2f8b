/*
 * Help screen with a grid and a Visualizar button over an optional stretched background bitmap.
 * The button click and the form's Closed event are both handed straight to Class_Fo_Help.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Data.SQLite;
using System.Landix;

namespace afv
{
    public partial class Fo_Help : Form
    {
        private Bitmap _image;
        public Fo_Help()
        {
            // Loaded before InitializeComponent so the Configura calls receive it; a missing file
            // leaves _image null and skips painting.
            if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
            {
                _image = new Bitmap(GlobalVars.img_fundo_240X296);
            }
            InitializeComponent();

            PanelTransparente.Configura(this, _image);
            LabelTransparente.Configura(this, _image);
        }
        private void Fo_Help_Paint(object sender, PaintEventArgs e)
        {
            if (_image != null)
            {
                e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
            }
        }
        private void Fo_Help_Closed(object sender, EventArgs e)
        {
            // Closing the form lets Class_Fo_Help release its reference through DestroyCloseForm.
            Class_Fo_Help.DestroyCloseForm();
        }
        #region Método Form
        private void btn_visualizar_Click(object sender, EventArgs e)
        {
            Class_Fo_Help.Visualizar();
        }
        #endregion
    }
}
