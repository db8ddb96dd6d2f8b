/*
 * Product search form. The constructor loads the background bitmap only when its file exists,
 * builds the controls, and lets the transparent panels and labels configure themselves against
 * that image. The Paint handler stretches the bitmap over the client area. The Buscar button
 * delegates to Class_Fo_BuscaProduto.Busca and closes the form with OK on success. Closing the
 * form calls Class_Fo_BuscaProduto.DestroyCloseForm.
 */
using Microsoft.WindowsCE.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
	public class Fo_BuscaProdutos : Form
	{

		/// <summary>
		/// Stays null when the image file is missing; Paint checks for that, and the Configura
		/// calls receive the null as is.
		/// </summary>
		private Bitmap _image;

		/// <summary>
		/// Construtor
		/// </summary>
		public Fo_BuscaProdutos()
		{
			// Checked first because the Bitmap constructor throws when the file is absent; without
			// the file the form keeps its plain background.
			if ( Ldx_File.Existe( GlobalVars.img_fundo_240X296 ) )
			{
				_image = new Bitmap( GlobalVars.img_fundo_240X296 );
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			//  Configura os Labels do painel
			//
			PanelTransparente.Configura( this, _image );
		
			//
			// Configura os Labels Transparentes
			//
			LabelTransparente.Configura( this, _image );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
        
        /// <summary>
        /// Evento de quando o formulario é renderizado
        /// </summary>
        private void Fo_BuscaProdutos_Paint( object sender, PaintEventArgs e )
        {
            if (_image != null)
            {
                // The source rectangle is the whole bitmap and the destination is ClientRectangle,
                // so the image is scaled to the form's current size.
                e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Evento quando o formulario é fechado
        /// </summary>
        private void Fo_BuscaProdutos_Closed( object sender, EventArgs e )
        {
            //
            //  Classe Static responsavel pelo form
            //
            Class_Fo_BuscaProduto.DestroyCloseForm();
        }

        /// <summary>
        /// Evento do botão Buscar
        /// </summary>
        private void btn_ok_Click( object sender, EventArgs e )
        {
            if ( Class_Fo_BuscaProduto.Busca() )
            {
                // Setting DialogResult on a modally shown form closes it and returns OK to whoever
                // opened it.
                DialogResult = DialogResult.OK;
            }
            else
            {
                // On failure the form stays open and the cursor returns to the search text so the
                // user can retype.
                txt_busca.Focus();
            }
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Fo_BuscaProdutos ) );
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.btn_ok = new System.Landix.ImageButton();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_datacarga = new System.Landix.LabelTransparente();
			this.inputPanelBusca = new Microsoft.WindowsCE.Forms.InputPanel();
			this.txt_busca = new System.Windows.Forms.TextBox();
			this.rdb_itenscomprados = new System.Windows.Forms.RadioButton();
			this.rdb_itensvendidos = new System.Windows.Forms.RadioButton();
			this.rdb_descricao = new System.Windows.Forms.RadioButton();
			this.rdb_codigo = new System.Windows.Forms.RadioButton();
			this.rdb_grupo = new System.Windows.Forms.RadioButton();
			this.cbx_grupo = new System.Windows.Forms.ComboBox();
			this.pnl_cabecalho.SuspendLayout();
			this.SuspendLayout();
			//
			// btn_ok
			//
			this.btn_ok.BackColor = System.Drawing.Color.DodgerBlue;
			this.btn_ok.BorderColor = System.Drawing.Color.Black;
			this.btn_ok.BorderWidth = 0F;
			this.btn_ok.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
			this.btn_ok.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_ok.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_ok.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_ok.FocusEnabled = false;
			this.btn_ok.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.btn_ok.ForeColor = System.Drawing.Color.White;
			this.btn_ok.Image = ( ( System.Drawing.Image )( resources.GetObject( "btn_ok.Image" ) ) );
			this.btn_ok.ImageAlign = System.Landix.ImageButton.Align.MiddleCenter;
			this.btn_ok.Location = new System.Drawing.Point( 127, 154 );
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.SelBackColor = System.Drawing.SystemColors.Highlight;
			this.btn_ok.Size = new System.Drawing.Size( 110, 26 );
			this.btn_ok.TabIndex = 27;
			this.btn_ok.Text = "Buscar";
			this.btn_ok.TextAlign = System.Landix.ImageButton.Align.MiddleCenter;
			this.btn_ok.Unificar = true;
			this.btn_ok.WordRap = false;
			this.btn_ok.Click += new System.EventHandler( this.btn_ok_Click );
			//
			// pnl_cabecalho
			//
			this.pnl_cabecalho.Controls.Add( this.lbl_datacarga );
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point( 0, 0 );
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size( 240, 22 );
			//
			// lbl_datacarga
			//
			this.lbl_datacarga.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Bold );
			this.lbl_datacarga.ForeColor = System.Drawing.Color.White;
			this.lbl_datacarga.Location = new System.Drawing.Point( 3, 4 );
			this.lbl_datacarga.Name = "lbl_datacarga";
			this.lbl_datacarga.Size = new System.Drawing.Size( 117, 15 );
			this.lbl_datacarga.TabIndex = 0;
			this.lbl_datacarga.Text = "Buscar Produtos";
			this.lbl_datacarga.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			//
			// txt_busca
			//
			this.txt_busca.Location = new System.Drawing.Point( 3, 28 );
			this.txt_busca.MaxLength = 100;
			this.txt_busca.Name = "txt_busca";
			this.txt_busca.Size = new System.Drawing.Size( 233, 21 );
			this.txt_busca.TabIndex = 28;
			//
			// rdb_itenscomprados
			//
			this.rdb_itenscomprados.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.rdb_itenscomprados.Location = new System.Drawing.Point( 0, 54 );
			this.rdb_itenscomprados.Name = "rdb_itenscomprados";
			this.rdb_itenscomprados.Size = new System.Drawing.Size( 122, 20 );
			this.rdb_itenscomprados.TabIndex = 29;
			this.rdb_itenscomprados.Text = "Itens Comprados";
			//
			// rdb_itensvendidos
			//
			this.rdb_itensvendidos.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.rdb_itensvendidos.Location = new System.Drawing.Point( 126, 54 );
			this.rdb_itensvendidos.Name = "rdb_itensvendidos";
			this.rdb_itensvendidos.Size = new System.Drawing.Size( 109, 20 );
			this.rdb_itensvendidos.TabIndex = 30;
			this.rdb_itensvendidos.Text = "Itens Vendidos";
			//
			// rdb_descricao
			//
			this.rdb_descricao.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.rdb_descricao.Location = new System.Drawing.Point( 126, 78 );
			this.rdb_descricao.Name = "rdb_descricao";
			this.rdb_descricao.Size = new System.Drawing.Size( 109, 20 );
			this.rdb_descricao.TabIndex = 32;
			this.rdb_descricao.Text = "Descrição";
			//
			// rdb_codigo
			//
			this.rdb_codigo.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.rdb_codigo.Location = new System.Drawing.Point( 0, 78 );
			this.rdb_codigo.Name = "rdb_codigo";
			this.rdb_codigo.Size = new System.Drawing.Size( 109, 20 );
			this.rdb_codigo.TabIndex = 31;
			this.rdb_codigo.Text = "Código";
			//
			// rdb_grupo
			//
			this.rdb_grupo.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.rdb_grupo.Location = new System.Drawing.Point( 0, 102 );
			this.rdb_grupo.Name = "rdb_grupo";
			this.rdb_grupo.Size = new System.Drawing.Size( 109, 20 );
			this.rdb_grupo.TabIndex = 34;
			this.rdb_grupo.Text = "Grupo";
			//
			// cbx_grupo
			//
			this.cbx_grupo.Location = new System.Drawing.Point( 3, 126 );
			this.cbx_grupo.Name = "cbx_grupo";
			this.cbx_grupo.Size = new System.Drawing.Size( 233, 22 );
			this.cbx_grupo.TabIndex = 35;
			//
			// Fo_BuscaProdutos
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size( 240, 294 );
			this.ControlBox = false;
			this.Controls.Add( this.cbx_grupo );
			this.Controls.Add( this.rdb_grupo );
			this.Controls.Add( this.rdb_descricao );
			this.Controls.Add( this.rdb_codigo );
			this.Controls.Add( this.rdb_itensvendidos );
			this.Controls.Add( this.rdb_itenscomprados );
			this.Controls.Add( this.txt_busca );
			this.Controls.Add( this.btn_ok );
			this.Controls.Add( this.pnl_cabecalho );
			this.Location = new System.Drawing.Point( 0, 0 );
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_BuscaProdutos";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.Fo_BuscaProdutos_Paint );
			this.Closed += new System.EventHandler( this.Fo_BuscaProdutos_Closed );
			this.pnl_cabecalho.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion

		private System.Windows.Forms.MainMenu mainMenu1;
		private IContainer components;

        public System.Landix.LabelTransparente lbl_datacarga;
        public System.Landix.PanelTransparente pnl_cabecalho;
        
        
        
		private System.Landix.ImageButton btn_ok;
		/// <summary>
		/// These controls are public, unlike btn_ok, so code outside the form can reach them.
		/// </summary>
		public Microsoft.WindowsCE.Forms.InputPanel inputPanelBusca;
		public System.Windows.Forms.TextBox txt_busca;
		public System.Windows.Forms.RadioButton rdb_itenscomprados;
		public System.Windows.Forms.RadioButton rdb_itensvendidos;
		public System.Windows.Forms.RadioButton rdb_descricao;
		public System.Windows.Forms.RadioButton rdb_codigo;
		public System.Windows.Forms.RadioButton rdb_grupo;
		public System.Windows.Forms.ComboBox cbx_grupo;
		

	}
}
