/*
 * Shows an order summary report in pprresumo over an optional background bitmap, and lets the
 * toolbar move through the report's pages or search it. The constructor loads the bitmap and
 * builds the controls. The Paint handler draws the bitmap behind them, and closing the form calls
 * Class_Fo_PedidoResumo.DestroyCloseForm.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Landix;

namespace afv
{
    /// <summary>
    /// Description of Fo_PedidoResumo.
    /// </summary>
    public partial class Fo_PedidoResumo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null when the background file does not exist; Paint then draws nothing.
        /// </summary>
        private System.Drawing.Bitmap _image = null;

        /// <summary>
        /// Initialize the form.
        /// </summary>
        public Fo_PedidoResumo()
        {
            // Pegando Imagem de Fundo.
            if (  Ldx_File.Existe(GlobalVars.img_fundo_240X296)  )
            {
                _image = new Bitmap(GlobalVars.img_fundo_240X296);
            }
            
            InitializeComponent();
            
            // Runs after InitializeComponent so the panel and label controls it is given already
            // exist, and after the image load so the bitmap, or null, is passed on.
            PanelTransparente.Configura(this, _image);
            LabelTransparente.Configura(this, _image);
        }

        private void Fo_PedidoResumo_Closed(object sender, EventArgs e)
        {
            Class_Fo_PedidoResumo.DestroyCloseForm();
        }

        private void Fo_PedidoResumo_Paint(object sender, PaintEventArgs e)
        {
            //Draw the image in the background of the form
            if (_image != null) 
            {
                // Scales the whole bitmap, from 0,0 to its full width and height, onto the client
                // rectangle, stretching it if the sizes differ.
                e.Graphics.DrawImage(_image, this.ClientRectangle,
                    new Rectangle(0,0,_image.Width,_image.Height),
                    GraphicsUnit.Pixel);
            }
        }

        private void tlb_botao_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // The action depends on the button's position in tlb_botao, the order the buttons are
            // added in InitializeComponent, so reordering them changes what each button does.
            switch (this.tlb_botao.Buttons.IndexOf(e.Button))
            {
                case 0://primeiro
                    this.pprresumo.Pages.First();
                    break;
                case 1://anterior
                    this.pprresumo.Pages.Prior();
                    break;
                case 2://proximo
                    this.pprresumo.Pages.Next();
                    break;
                case 3://ultimo
                    this.pprresumo.Pages.Last();
                    break;
                case 4://pesquisar
                    this.pprresumo.Find();
                    break;
               
                default:
                    break;
            }
        }
        /// <summary>
        /// Disposes resources used by this form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
