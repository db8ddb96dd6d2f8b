/*
 * Displays a banded report on a Windows Forms screen. Inside ppReport1, a title band sits above
 * four group bands keyed by CDPESQ, CDGRPE, CDSGPE and CDPERG, each chained to the one before it
 * through PPGrupo, and a detail band prints VLRESP. The constructor loads an optional background
 * bitmap, builds the controls and then passes the bitmap to the transparent panel and label setup.
 * Paint stretches that bitmap across the form. Toolbar buttons page through the report or open its
 * find.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Landix;
using System.Data.SQLite;
namespace afv
{
	public class Fo_ResumoPesquisa : Form
	{
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_datacarga;
		private ToolBar tlb_botao;
		private ToolBarButton toolBarButton1;
		private ToolBarButton toolBarButton2;
		private ToolBarButton toolBarButton3;
		private ToolBarButton toolBarButton4;
		private ToolBarButton toolBarButton5;
		private ImageList img_botao;
		public ppReport ppReport1;
		private ppBandGrupo ppBandGrupo1;
		private ppDBLabel ppDBLabel1;
		private ppBandGrupo ppBandGrupo2;
		private ppDBLabel ppDBLabel6;
		private ppBandTitulo ppBandTitulo1;
		private ppDBLabel ppDBLabel5;
		private ppDBLabel ppDBLabel3;
		private ppBandGrupo ppBandGrupo3;
		private ppDBLabel ppDBLabel2;
		private ppBandGrupo ppBandGrupo4;
		private ppDBLabel ppDBLabel4;
		private ppBandDetalhe ppBandDetalhe1;
		private ppLabel ppLabel3;
		private ppDBLabel ppDBLabel9;
		private ppDBLabel ppDBLabel8;
		private ppDBLabel ppDBLabel7;
		private ppLabel ppLabel4;
		private ppLabel ppLabel2;
		private ppLabel ppLabel1;

		/// <summary>
		/// Stays null when the background file is missing, and Paint then draws nothing.
		/// </summary>
		private Bitmap _image;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent( )
		{
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(
				typeof( Fo_ResumoPesquisa ) );
			this.mainMenu1 = new MainMenu( );
			this.ppReport1 = new ppReport( );
			this.ppBandDetalhe1 = new ppBandDetalhe( );
			this.ppDBLabel3 = new ppDBLabel( );
			this.ppBandGrupo4 = new ppBandGrupo( );
			this.ppDBLabel4 = new ppDBLabel( );
			this.ppBandGrupo3 = new ppBandGrupo( );
			this.ppDBLabel2 = new ppDBLabel( );
			this.ppBandGrupo2 = new ppBandGrupo( );
			this.ppDBLabel6 = new ppDBLabel( );
			this.ppBandGrupo1 = new ppBandGrupo( );
			this.ppDBLabel1 = new ppDBLabel( );
			this.ppBandTitulo1 = new ppBandTitulo( );
			this.ppDBLabel5 = new ppDBLabel( );
			this.pnl_cabecalho = new PanelTransparente( );
			this.lbl_datacarga = new LabelTransparente( );
			this.tlb_botao = new ToolBar( );
			this.toolBarButton1 = new ToolBarButton( );
			this.toolBarButton2 = new ToolBarButton( );
			this.toolBarButton3 = new ToolBarButton( );
			this.toolBarButton4 = new ToolBarButton( );
			this.toolBarButton5 = new ToolBarButton( );
			this.img_botao = new ImageList( );
			this.ppLabel3 = new ppLabel( );
			this.ppLabel1 = new ppLabel( );
			this.ppLabel2 = new ppLabel( );
			this.ppLabel4 = new ppLabel( );
			this.ppDBLabel7 = new ppDBLabel( );
			this.ppDBLabel8 = new ppDBLabel( );
			this.ppDBLabel9 = new ppDBLabel( );
			this.ppReport1.SuspendLayout( );
			this.ppBandDetalhe1.SuspendLayout( );
			this.ppBandGrupo4.SuspendLayout( );
			this.ppBandGrupo3.SuspendLayout( );
			this.ppBandGrupo2.SuspendLayout( );
			this.ppBandGrupo1.SuspendLayout( );
			this.ppBandTitulo1.SuspendLayout( );
			this.pnl_cabecalho.SuspendLayout( );
			this.SuspendLayout( );
			// 
			// ppReport1
			// 
			this.ppReport1.AlturaDinamica = false;
			this.ppReport1.Controls.Add( this.ppBandDetalhe1 );
			this.ppReport1.Controls.Add( this.ppBandGrupo4 );
			this.ppReport1.Controls.Add( this.ppBandGrupo3 );
			this.ppReport1.Controls.Add( this.ppBandGrupo2 );
			this.ppReport1.Controls.Add( this.ppBandGrupo1 );
			this.ppReport1.Controls.Add( this.ppBandTitulo1 );
			this.ppReport1.DataSource = null;
			this.ppReport1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ppReport1.Location = new System.Drawing.Point( 0, 20 );
			this.ppReport1.Name = "ppReport1";
			this.ppReport1.Print = true;
			this.ppReport1.Size = new System.Drawing.Size( 240, 274 );
			// 
			// ppBandDetalhe1
			// 
			this.ppBandDetalhe1.AlturaDinamica = false;
			this.ppBandDetalhe1.Controls.Add( this.ppDBLabel3 );
			this.ppBandDetalhe1.Dock = DockStyle.Top;
			this.ppBandDetalhe1.Location = new Point( 0, 162 );
			this.ppBandDetalhe1.Name = "ppBandDetalhe1";
			this.ppBandDetalhe1.Print = true;
			this.ppBandDetalhe1.Size = new Size( 240, 17 );
			// 
			// ppDBLabel3
			// 
			this.ppDBLabel3.Ajustar = true;
			this.ppDBLabel3.BackColor = Color.White;
			this.ppDBLabel3.CalculaGrupo = false;
			this.ppDBLabel3.DisplayFormat = "";
			this.ppDBLabel3.Field = "VLRESP";
			this.ppDBLabel3.Font = new Font( "Tahoma", 8F, FontStyle.Regular );
			this.ppDBLabel3.ForeColor = Color.Black;
			this.ppDBLabel3.Location = new Point( 1, 2 );
			this.ppDBLabel3.Name = "ppDBLabel3";
			this.ppDBLabel3.Size = new Size( 236, 13 );
			this.ppDBLabel3.Text = "ppDBLabel3";
			this.ppDBLabel3.TextAlign = ContentAlignment.TopRight;
			// 
			// ppBandGrupo4
			// 
			this.ppBandGrupo4.AlturaDinamica = true;
			this.ppBandGrupo4.BackColor = Color.White;
			this.ppBandGrupo4.Controls.Add( this.ppDBLabel4 );
			this.ppBandGrupo4.Dock = DockStyle.Top;
			this.ppBandGrupo4.Field = "CDPERG";
			this.ppBandGrupo4.Location = new Point( 0, 145 );
			this.ppBandGrupo4.Name = "ppBandGrupo4";
			this.ppBandGrupo4.PPGrupo = this.ppBandGrupo3;
			this.ppBandGrupo4.PPGrupoRodape = null;
			this.ppBandGrupo4.Print = true;
			this.ppBandGrupo4.Size = new Size( 240, 17 );
			// 
			// ppDBLabel4
			// 
			this.ppDBLabel4.Ajustar = true;
			this.ppDBLabel4.BackColor = Color.DimGray;
			this.ppDBLabel4.CalculaGrupo = false;
			this.ppDBLabel4.DisplayFormat = "";
			this.ppDBLabel4.Field = "DSPERP";
			this.ppDBLabel4.Font = new Font( "Tahoma", 8F, FontStyle.Bold );
			this.ppDBLabel4.ForeColor = Color.White;
			this.ppDBLabel4.Location = new Point( 2, 2 );
			this.ppDBLabel4.Name = "ppDBLabel4";
			this.ppDBLabel4.Size = new Size( 236, 13 );
			this.ppDBLabel4.Text = "ppDBLabel4";
			// 
			// ppBandGrupo3
			// 
			this.ppBandGrupo3.AlturaDinamica = true;
			this.ppBandGrupo3.BackColor = Color.White;
			this.ppBandGrupo3.Controls.Add( this.ppDBLabel2 );
			this.ppBandGrupo3.Dock = DockStyle.Top;
			this.ppBandGrupo3.Field = "CDSGPE";
			this.ppBandGrupo3.Location = new Point( 0, 125 );
			this.ppBandGrupo3.Name = "ppBandGrupo3";
			this.ppBandGrupo3.PPGrupo = this.ppBandGrupo2;
			this.ppBandGrupo3.PPGrupoRodape = null;
			this.ppBandGrupo3.Print = true;
			this.ppBandGrupo3.Size = new Size( 240, 20 );
			// 
			// ppDBLabel2
			// 
			this.ppDBLabel2.Ajustar = true;
			this.ppDBLabel2.BackColor = Color.Gold;
			this.ppDBLabel2.CalculaGrupo = false;
			this.ppDBLabel2.DisplayFormat = "";
			this.ppDBLabel2.Field = "DSSGPE";
			this.ppDBLabel2.Font = new Font( "Tahoma", 8F, FontStyle.Bold );
			this.ppDBLabel2.ForeColor = Color.Black;
			this.ppDBLabel2.Location = new Point( 2, 2 );
			this.ppDBLabel2.Name = "ppDBLabel2";
			this.ppDBLabel2.Size = new Size( 236, 13 );
			this.ppDBLabel2.Text = "ppDBLabel2";
			// 
			// ppBandGrupo2
			// 
			this.ppBandGrupo2.AlturaDinamica = true;
			this.ppBandGrupo2.BackColor = Color.White;
			this.ppBandGrupo2.Controls.Add( this.ppDBLabel6 );
			this.ppBandGrupo2.Dock = DockStyle.Top;
			this.ppBandGrupo2.Field = "CDGRPE";
			this.ppBandGrupo2.Location = new Point( 0, 105 );
			this.ppBandGrupo2.Name = "ppBandGrupo2";
			this.ppBandGrupo2.PPGrupo = this.ppBandGrupo1;
			this.ppBandGrupo2.PPGrupoRodape = null;
			this.ppBandGrupo2.Print = true;
			this.ppBandGrupo2.Size = new Size( 240, 20 );
			// 
			// ppDBLabel6
			// 
			this.ppDBLabel6.Ajustar = true;
			this.ppDBLabel6.BackColor = Color.Black;
			this.ppDBLabel6.CalculaGrupo = false;
			this.ppDBLabel6.DisplayFormat = "";
			this.ppDBLabel6.Field = "DSGRPE";
			this.ppDBLabel6.Font = new Font( "Tahoma", 8F, FontStyle.Bold );
			this.ppDBLabel6.ForeColor = Color.White;
			this.ppDBLabel6.Location = new Point( 2, 2 );
			this.ppDBLabel6.Name = "ppDBLabel6";
			this.ppDBLabel6.Size = new Size( 236, 14 );
			this.ppDBLabel6.Text = "ppDBLabel6";
			// 
			// ppBandGrupo1
			// 
			this.ppBandGrupo1.AlturaDinamica = true;
			this.ppBandGrupo1.BackColor = Color.White;
			this.ppBandGrupo1.Controls.Add( this.ppDBLabel9 );
			this.ppBandGrupo1.Controls.Add( this.ppDBLabel8 );
			this.ppBandGrupo1.Controls.Add( this.ppDBLabel7 );
			this.ppBandGrupo1.Controls.Add( this.ppLabel4 );
			this.ppBandGrupo1.Controls.Add( this.ppLabel2 );
			this.ppBandGrupo1.Controls.Add( this.ppLabel1 );
			this.ppBandGrupo1.Controls.Add( this.ppDBLabel1 );
			this.ppBandGrupo1.Dock = DockStyle.Top;
			this.ppBandGrupo1.Field = "CDPESQ";
			this.ppBandGrupo1.Location = new Point( 0, 55 );
			this.ppBandGrupo1.Name = "ppBandGrupo1";
			this.ppBandGrupo1.PPGrupo = null;
			this.ppBandGrupo1.PPGrupoRodape = null;
			this.ppBandGrupo1.Print = true;
			this.ppBandGrupo1.Size = new Size( 240, 50 );
			// 
			// ppDBLabel1
			// 
			this.ppDBLabel1.Ajustar = true;
			this.ppDBLabel1.BackColor = Color.Red;
			this.ppDBLabel1.CalculaGrupo = false;
			this.ppDBLabel1.DisplayFormat = "";
			this.ppDBLabel1.Field = "DSPESQ";
			this.ppDBLabel1.Font = new Font( "Tahoma", 8F, FontStyle.Bold );
			this.ppDBLabel1.ForeColor = Color.White;
			this.ppDBLabel1.Location = new Point( 2, 2 );
			this.ppDBLabel1.Name = "ppDBLabel1";
			this.ppDBLabel1.Size = new Size( 236, 13 );
			this.ppDBLabel1.Text = "ppDBLabel1";
			// 
			// ppBandTitulo1
			// 
			this.ppBandTitulo1.AlturaDinamica = true;
			this.ppBandTitulo1.Controls.Add( this.ppLabel3 );
			this.ppBandTitulo1.Controls.Add( this.ppDBLabel5 );
			this.ppBandTitulo1.Dock = DockStyle.Top;
			this.ppBandTitulo1.Location = new Point( 0, 0 );
			this.ppBandTitulo1.Name = "ppBandTitulo1";
			this.ppBandTitulo1.Print = true;
			this.ppBandTitulo1.Size = new Size( 240, 55 );
			// 
			// ppDBLabel5
			// 
			this.ppDBLabel5.Ajustar = true;
			this.ppDBLabel5.CalculaGrupo = false;
			this.ppDBLabel5.DisplayFormat = "";
			this.ppDBLabel5.Field = "DSRAZ";
			this.ppDBLabel5.Font = new Font( "Tahoma", 8F, FontStyle.Bold );
			this.ppDBLabel5.ForeColor = Color.Black;
			this.ppDBLabel5.Location = new Point( 3, 19 );
			this.ppDBLabel5.Name = "ppDBLabel5";
			this.ppDBLabel5.Size = new Size( 233, 33 );
			this.ppDBLabel5.Text = "ppDBLabel5";
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add( this.lbl_datacarga );
			this.pnl_cabecalho.Dock = DockStyle.Top;
			this.pnl_cabecalho.Location = new Point( 0, 0 );
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new Size( 240, 20 );
			// 
			// lbl_datacarga
			// 
			this.lbl_datacarga.Font = new Font( "Tahoma", 9F, FontStyle.Bold );
			this.lbl_datacarga.ForeColor = Color.White;
			this.lbl_datacarga.Location = new Point( 3, 3 );
			this.lbl_datacarga.Name = "lbl_datacarga";
			this.lbl_datacarga.Size = new Size( 150, 15 );
			this.lbl_datacarga.TabIndex = 0;
			this.lbl_datacarga.Text = "Pesquisa";
			this.lbl_datacarga.TextAlign = ContentAlignment.TopLeft;
			// 
			// tlb_botao
			// 
			this.tlb_botao.Buttons.Add( this.toolBarButton1 );
			this.tlb_botao.Buttons.Add( this.toolBarButton2 );
			this.tlb_botao.Buttons.Add( this.toolBarButton3 );
			this.tlb_botao.Buttons.Add( this.toolBarButton4 );
			this.tlb_botao.Buttons.Add( this.toolBarButton5 );
			this.tlb_botao.ImageList = this.img_botao;
			this.tlb_botao.Name = "tlb_botao";
			this.tlb_botao.ButtonClick += new ToolBarButtonClickEventHandler( this.tlb_botao_ButtonClick );
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 0;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 1;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.ImageIndex = 3;
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.ImageIndex = 4;
			// 
			// img_botao
			// 
			this.img_botao.Images.Clear( );
			this.img_botao.Images.Add( ( ( Icon ) ( resources.GetObject( "resource" ) ) ) );
			this.img_botao.Images.Add( ( ( Icon ) ( resources.GetObject( "resource1" ) ) ) );
			this.img_botao.Images.Add( ( ( Icon ) ( resources.GetObject( "resource2" ) ) ) );
			this.img_botao.Images.Add( ( ( Icon ) ( resources.GetObject( "resource3" ) ) ) );
			this.img_botao.Images.Add( ( ( Icon ) ( resources.GetObject( "resource4" ) ) ) );
			// 
			// ppLabel3
			// 
			this.ppLabel3.Ajustar = false;
			this.ppLabel3.CalculaGrupo = false;
			this.ppLabel3.DisplayFormat = "";
			this.ppLabel3.Font = new Font( "Tahoma", 8F, FontStyle.Regular );
			this.ppLabel3.Location = new Point( 3, 3 );
			this.ppLabel3.Name = "ppLabel3";
			this.ppLabel3.Size = new Size( 47, 13 );
			this.ppLabel3.Text = "Cliente";
			// 
			// ppLabel1
			// 
			this.ppLabel1.Ajustar = false;
			this.ppLabel1.CalculaGrupo = false;
			this.ppLabel1.DisplayFormat = "";
			this.ppLabel1.Font = new Font( "Tahoma", 8F, FontStyle.Bold );
			this.ppLabel1.Location = new Point( 3, 18 );
			this.ppLabel1.Name = "ppLabel1";
			this.ppLabel1.Size = new Size( 45, 13 );
			this.ppLabel1.Text = "Mín";
			this.ppLabel1.TextAlign = ContentAlignment.TopCenter;
			// 
			// ppLabel2
			// 
			this.ppLabel2.Ajustar = false;
			this.ppLabel2.CalculaGrupo = false;
			this.ppLabel2.DisplayFormat = "";
			this.ppLabel2.Font = new Font( "Tahoma", 8F, FontStyle.Bold );
			this.ppLabel2.Location = new Point( 98, 18 );
			this.ppLabel2.Name = "ppLabel2";
			this.ppLabel2.Size = new Size( 45, 13 );
			this.ppLabel2.Text = "Máx";
			this.ppLabel2.TextAlign = ContentAlignment.TopCenter;
			// 
			// ppLabel4
			// 
			this.ppLabel4.Ajustar = false;
			this.ppLabel4.CalculaGrupo = false;
			this.ppLabel4.DisplayFormat = "";
			this.ppLabel4.Font = new Font( "Tahoma", 8F, FontStyle.Bold );
			this.ppLabel4.Location = new Point( 191, 18 );
			this.ppLabel4.Name = "ppLabel4";
			this.ppLabel4.Size = new Size( 45, 13 );
			this.ppLabel4.Text = "Real";
			this.ppLabel4.TextAlign = ContentAlignment.TopCenter;
			// 
			// ppDBLabel7
			// 
			this.ppDBLabel7.Ajustar = true;
			this.ppDBLabel7.BackColor = Color.White;
			this.ppDBLabel7.CalculaGrupo = false;
			this.ppDBLabel7.DisplayFormat = "";
			this.ppDBLabel7.Field = "QTMICL";
			this.ppDBLabel7.Font = new Font( "Tahoma", 8F, FontStyle.Regular );
			this.ppDBLabel7.ForeColor = Color.Black;
			this.ppDBLabel7.Location = new Point( 3, 33 );
			this.ppDBLabel7.Name = "ppDBLabel7";
			this.ppDBLabel7.Size = new Size( 51, 13 );
			this.ppDBLabel7.Text = "ppDBLabel7";
			this.ppDBLabel7.TextAlign = ContentAlignment.TopCenter;
			// 
			// ppDBLabel8
			// 
			this.ppDBLabel8.Ajustar = true;
			this.ppDBLabel8.BackColor = Color.White;
			this.ppDBLabel8.CalculaGrupo = false;
			this.ppDBLabel8.DisplayFormat = "";
			this.ppDBLabel8.Field = "QTMAX";
			this.ppDBLabel8.Font = new Font( "Tahoma", 8F, FontStyle.Regular );
			this.ppDBLabel8.ForeColor = Color.Black;
			this.ppDBLabel8.Location = new Point( 96, 33 );
			this.ppDBLabel8.Name = "ppDBLabel8";
			this.ppDBLabel8.Size = new Size( 51, 13 );
			this.ppDBLabel8.Text = "ppDBLabel8";
			this.ppDBLabel8.TextAlign = ContentAlignment.TopCenter;
			// 
			// ppDBLabel9
			// 
			this.ppDBLabel9.Ajustar = true;
			this.ppDBLabel9.BackColor = Color.White;
			this.ppDBLabel9.CalculaGrupo = false;
			this.ppDBLabel9.DisplayFormat = "";
			this.ppDBLabel9.Field = "NRCL";
			this.ppDBLabel9.Font = new Font( "Tahoma", 8F, FontStyle.Regular );
			this.ppDBLabel9.ForeColor = Color.Black;
			this.ppDBLabel9.Location = new Point( 186, 33 );
			this.ppDBLabel9.Name = "ppDBLabel9";
			this.ppDBLabel9.Size = new Size( 51, 13 );
			this.ppDBLabel9.Text = "ppDBLabel9";
			this.ppDBLabel9.TextAlign = ContentAlignment.TopCenter;
			// 
			// Fo_ResumoPesquisa
			// 
			this.AutoScaleDimensions = new SizeF( 96F, 96F );
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new Size( 240, 294 );
			this.Controls.Add( this.ppReport1 );
			this.Controls.Add( this.pnl_cabecalho );
			this.Controls.Add( this.tlb_botao );
			this.Font = new Font( "Tahoma", 8F, FontStyle.Regular );
			this.Location = new Point( 0, 0 );
			this.Menu = this.mainMenu1;
			this.Name = "Fo_ResumoPesquisa";
			this.Text = "PocketSale";
			this.WindowState = FormWindowState.Maximized;
			this.Paint += new PaintEventHandler( this.Fo_ResumoPesquisa_Paint );
			this.Closed += new EventHandler( this.Fo_ResumoPesquisa_Closed );
			this.ppReport1.ResumeLayout( false );
			this.ppBandDetalhe1.ResumeLayout( false );
			this.ppBandGrupo4.ResumeLayout( false );
			this.ppBandGrupo3.ResumeLayout( false );
			this.ppBandGrupo2.ResumeLayout( false );
			this.ppBandGrupo1.ResumeLayout( false );
			this.ppBandTitulo1.ResumeLayout( false );
			this.pnl_cabecalho.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
	
		public Fo_ResumoPesquisa()
		{
			if ( Ldx_File.Existe( GlobalVars.img_fundo_240X296 ) )
			{
				_image = new Bitmap( GlobalVars.img_fundo_240X296 );
			}
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run after InitializeComponent so the controls exist; _image may still be null
			// here.
			PanelTransparente.Configura( this, _image );
			LabelTransparente.Configura( this, _image );
		}

		private void Fo_ResumoPesquisa_Paint( object sender, PaintEventArgs e )
		{
			#region body Fo_ResumoPesquisa_Paint
			if( _image != null )
			{
				// The whole source image is scaled to the client area, so a 240x296 bitmap is
				// squeezed onto the 240x294 client size.
				e.Graphics.DrawImage( _image,
					this.ClientRectangle,
					new Rectangle( 0, 0, _image.Width, _image.Height ),
					GraphicsUnit.Pixel );
			}
			#endregion body
		}

		private void Fo_ResumoPesquisa_Closed( object sender, EventArgs e )
		{
			Class_Fo_ResumoPesquisa.DestroyCloseForm( );
		}

		private void tlb_botao_ButtonClick( object sender, ToolBarButtonClickEventArgs e )
		{
			// The index follows the order of the Buttons.Add calls in InitializeComponent, so
			// reordering them changes each button's action; any other index does nothing.
			Int16 vlindex = ( Int16 ) tlb_botao.Buttons.IndexOf( e.Button );

			switch( vlindex )
			{
				case 0:
					ppReport1.Pages.First( );
					return;

				case 1:
					ppReport1.Pages.Prior( );
					return;

				case 2:
					ppReport1.Pages.Next( );
					return;

				case 3:
					ppReport1.Pages.Last( );
					return;

				case 4:
					ppReport1.Find( );
					return;
					
			}
		}
	}
}
