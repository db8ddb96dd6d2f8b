/*
 * Shows a product label above a data grid of previous sales, on a maximized form. Its background
 * is a bitmap stretched in Paint when the image file exists. The grid, label and panels are public
 * so outside code can fill them, and closing the form calls
 * Class_Fo_VendasAnteriores.DestroyCloseForm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
	/// <summary>
	/// Summary description for Fo_VendaAnterior.
	/// </summary>
	public class Fo_VendaAnteriores : System.Windows.Forms.Form
	{

        /// <summary>
        /// Null when the image file is missing. Paint then draws nothing, and the transparent
        /// controls are configured with null.
        /// </summary>
        private Bitmap _image = null;

		#region [ Windows.Forms ]

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		public System.Landix.PanelTransparente pnl_botoes;
        public System.Landix.PanelTransparente pnl_cabecalho;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        public System.Windows.Forms.Panel pnl_vendasant;
        private LabelTransparente lbl_titulo;
        public System.Windows.Forms.DataGrid dtg_vendaant;
        public System.Windows.Forms.Label lbl_produto;

		#endregion [ Windows.Forms ]

		#region [ CONSTRUTORES ]

		public Fo_VendaAnteriores()
		{

            if (Ldx_File.Existe( afv.GlobalVars.img_fundo_240X296) )
            {
                _image = new Bitmap(afv.GlobalVars.img_fundo_240X296);
            }

			InitializeComponent();

            // define cor e image do panel.
            PanelTransparente.Configura(this, _image);
            // Runs after InitializeComponent, so the form's controls already exist when the
            // transparent panels and labels are configured with the same image.
            LabelTransparente.Configura(this, _image);
		}


		#endregion [ CONSTRUTORES ]

		#region [ MyRegion ]

       
        private void Fo_VendaAnteriores_Closed(object sender, EventArgs e)
        {
            //fecha formulario
            Class_Fo_VendasAnteriores.DestroyCloseForm();
        }
        
		#endregion [ Métodos ]

		#region [ EVENTOS ]

        private void Fo_VendaAnteriores_Paint(object sender, PaintEventArgs e)
        {
            if (_image != null)
            {
                Rectangle rectdestino = this.ClientRectangle;
                Rectangle rectorigem = new Rectangle(0, 0, _image.Width, _image.Height);
                // The source rectangle is the whole bitmap and the destination is the client area,
                // so the image is stretched to fit, for example a 240x296 bitmap onto the designed
                // 240x294 client area.
                e.Graphics.DrawImage(_image, rectdestino, rectorigem, GraphicsUnit.Pixel);
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion [ Windows Form Designer generated code ]
		#region [ Windows Form Designer generated code ]
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnl_botoes = new System.Landix.PanelTransparente();
            this.pnl_vendasant = new System.Windows.Forms.Panel();
            this.dtg_vendaant = new System.Windows.Forms.DataGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_produto = new System.Windows.Forms.Label();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_titulo = new System.Landix.LabelTransparente();
            this.pnl_botoes.SuspendLayout();
            this.pnl_vendasant.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnl_cabecalho.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_botoes
            // 
            this.pnl_botoes.AutoScroll = true;
            this.pnl_botoes.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.pnl_botoes.Controls.Add(this.pnl_vendasant);
            this.pnl_botoes.Controls.Add(this.splitter1);
            this.pnl_botoes.Controls.Add(this.panel1);
            this.pnl_botoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_botoes.Location = new System.Drawing.Point(0, 20);
            this.pnl_botoes.Name = "pnl_botoes";
            this.pnl_botoes.Size = new System.Drawing.Size(240, 274);
            // 
            // pnl_vendasant
            // 
            this.pnl_vendasant.Controls.Add(this.dtg_vendaant);
            this.pnl_vendasant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_vendasant.Location = new System.Drawing.Point(0, 33);
            this.pnl_vendasant.Name = "pnl_vendasant";
            this.pnl_vendasant.Size = new System.Drawing.Size(240, 238);
            // 
            // dtg_vendaant
            // 
            this.dtg_vendaant.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dtg_vendaant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg_vendaant.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.dtg_vendaant.Location = new System.Drawing.Point(0, 0);
            this.dtg_vendaant.Name = "dtg_vendaant";
            this.dtg_vendaant.RowHeadersVisible = false;
            this.dtg_vendaant.Size = new System.Drawing.Size(240, 238);
            this.dtg_vendaant.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 271);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(240, 3);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_produto);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 33);
            // 
            // lbl_produto
            // 
            this.lbl_produto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_produto.Location = new System.Drawing.Point(3, 3);
            this.lbl_produto.Name = "lbl_produto";
            this.lbl_produto.Size = new System.Drawing.Size(233, 26);
            this.lbl_produto.Text = "EXEMPLO SISTEMAS LTDA\r\nEXEMPLO SISTEMAS LTDA";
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
            this.lbl_titulo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_titulo.ForeColor = System.Drawing.Color.White;
            this.lbl_titulo.Location = new System.Drawing.Point(2, 3);
            this.lbl_titulo.Name = "lbl_titulo";
            this.lbl_titulo.Size = new System.Drawing.Size(171, 14);
            this.lbl_titulo.TabIndex = 0;
            this.lbl_titulo.Text = "Vendas Anteriores";
            this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Fo_VendaAnteriores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pnl_botoes);
            this.Controls.Add(this.pnl_cabecalho);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_VendaAnterior";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_VendaAnteriores_Paint);
            this.Closed += new System.EventHandler(this.Fo_VendaAnteriores_Closed);
            this.pnl_botoes.ResumeLayout(false);
            this.pnl_vendasant.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnl_cabecalho.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion [ Windows Form Designer generated code ]
	}
}
