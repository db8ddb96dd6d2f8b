/*
 * Shows a message read-only. The constructor loads an optional background bitmap, builds the
 * controls and hands the bitmap to the transparent panel and label setup, and Paint stretches it
 * behind them. All four text boxes swallow keystrokes so nothing can be edited. Menu clicks and
 * the Closing and Closed events pass the work to static methods of Class_Fo_MensagemVisualizar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace afv
{
	/// <summary>
	/// Summary description for Fo_MensagemVisualizar.
	/// </summary>
	public partial class Fo_MensagemVisualizar : System.Windows.Forms.Form
	{
		private Bitmap _image = null;							// Imagem do Fundo
		
		public Fo_MensagemVisualizar()
		{
		
			// When the file is absent, _image stays null and Paint draws no background.
			if( System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296) )
			{
			
				_image = new Bitmap(GlobalVars.img_fundo_240X296);
			
			}
		
		
			//
			// Necessario para suporte do Designer do Windows Forms
			//
			InitializeComponent();
            
            // Runs after InitializeComponent because the controls it configures exist only from
            // then on.
            System.Landix.PanelTransparente.Configura(this, _image);            
            System.Landix.LabelTransparente.Configura(this, _image);
            
			
		}
		
		private void Fo_MensagemVisualizar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			if  (_image != null)
			{		
			
				// The source rectangle is the whole bitmap, so it is scaled to fill the client
				// area, 240x294 at design size.
				e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0,0,_image.Width,_image.Height),GraphicsUnit.Pixel);
			
			}

		
		
		}
		

		private void Fo_MensagemVisualizar_Closed(object sender, System.EventArgs e)
		{
			
			Class_Fo_MensagemVisualizar.DestroyCloseForm();
			
		}

		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Bloqueia Qualquer Tecla
			e.Handled = true;
		}

		private void txt_depara_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Bloqueia Qualquer Tecla
			e.Handled = true;
		}

		private void Fo_MensagemVisualizar_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
			Class_Fo_MensagemVisualizar.ClosingForm();
			
		}

		private void txt_sobre_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Bloqueia Qualquer Tecla
			e.Handled = true;
		}

		private void txt_assunto_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Bloqueia Qualquer Tecla
			e.Handled = true;
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			
			Class_Fo_MensagemVisualizar.VisualizaMensagemDetalhada();
			
		}

		private void mnu_veranexo_Click(object sender, EventArgs e)
		{
			
			Class_Fo_MensagemVisualizar.VerAnexo();

		}
	}
}
