/*
 * Shows a maximized form with an optional background bitmap, and forwards every combo, grid,
 * button and key event to static methods of Class_Fo_PesquisaItem, which hold the screen's logic.
 * Closing can be vetoed by that class, and after the form closes it is told to clean up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace afv
{
    public partial class Fo_PesquisaItem : System.Windows.Forms.Form {
        private System.Drawing.Bitmap _image;

        public Fo_PesquisaItem()
        {
            // The background is loaded only if the file exists; otherwise _image stays null and no
            // image is drawn.
            if (System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296))
            {
                _image = new Bitmap(GlobalVars.img_fundo_240X296);
            }
            InitializeComponent();
            // Runs after InitializeComponent so the transparent header panel and label already
            // exist; _image may be null here.
            System.Landix.PanelTransparente.Configura(this, _image);
            System.Landix.LabelTransparente.Configura(this, _image);
        }

        private void Fo_PesquisaItem_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (_image != null)
            {
                // Stretches the whole bitmap over the client rectangle, scaling it to the form
                // size.
                e.Graphics.DrawImage(_image,
                    this.ClientRectangle,
                    new Rectangle(0, 0, _image.Width, _image.Height),
                    GraphicsUnit.Pixel);
            }
        }

        private void Fo_PesquisaItem_Closed(object sender, System.EventArgs e)
        {
            Class_Fo_PesquisaItem.DestroyCloseForm();
        }

        private void cbx_item_SelectedIndexChanged(object sender, EventArgs e)
        {
            Class_Fo_PesquisaItem.ChangeComboItem();
        }

        private void dtg_pergunta_CurrentCellChanged(object sender, System.EventArgs e)
        {
            Class_Fo_PesquisaItem.ChangeGridPergunta();
        }

        private void btn_next_Click(object sender, System.EventArgs e)
        {
            Class_Fo_PesquisaItem.Next();
        }

        private void btn_prior_Click(object sender, System.EventArgs e)
        {
            Class_Fo_PesquisaItem.Prior();
        }

        private void txt_resp_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Class_Fo_PesquisaItem.KeyPressResp(sender, e);
        }

        private void btn_remover_Click(object sender, System.EventArgs e)
        {
            Class_Fo_PesquisaItem.ExcluirSubItem();
        }

        private void Fo_PesquisaItem_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is allowed by default; only a false result from VerificaFechamento keeps the
            // form open.
            e.Cancel = false;
            if (!Class_Fo_PesquisaItem.VerificaFechamento())
            {
                e.Cancel = true;
            }
        }
    }
}
