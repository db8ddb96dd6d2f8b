/*
 * Screen with product details: labels for the product, stock, table value and sale value, plus a
 * grid, all public so other code can fill them. It paints a background bitmap behind the form when
 * the image file exists. Closing it calls Class_Fo_ProdutoDetalhe.DestroyCloseForm so the static
 * controller releases its resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Landix;
using afv;

namespace afv
{
	public class Fo_ProdutoDetalhe : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Stays null when the background file is absent, and Paint then draws nothing.
		/// </summary>
		private Bitmap _image;
    private System.Windows.Forms.MainMenu mainMenu1;
    public PanelTransparente pnl_botoes;
    public LabelTransparente lbl_titulo;
    public PanelTransparente pnl_cabecalho;
    private Label label2;
    private Label label3;
    private Label label10;
    public Label lbl_produto;
    public Label lbl_estoque;
    public Label lbl_tabela;
    public Label lbl_venda;
    private Label label6;
    public DataGrid dtg_grade;

		public Fo_ProdutoDetalhe()
		{
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
			{
				_image = new Bitmap(GlobalVars.img_fundo_240X296);
			}
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Called after InitializeComponent so the panels and labels already exist to be set up
			// with the image.
			PanelTransparente.Configura(this, _image);
      LabelTransparente.Configura(this, _image);
		}

    private void Fo_ProdutoDetalhe_Closed(object sender, System.EventArgs e)
    {
      Class_Fo_ProdutoDetalhe.DestroyCloseForm();
    }

		private void Fo_ProdutoDetalhe_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
      if (_image != null)
      {
        // Stretches the whole bitmap over the client area, for example into 240x294 whatever the
        // file's own size.
        e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
      }
		}

    private void dtg_produtos_CurrentCellChanged(object sender, System.EventArgs e)
    {
    }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.pnl_botoes = new System.Landix.PanelTransparente();
      this.lbl_venda = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.lbl_tabela = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.lbl_estoque = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.lbl_produto = new System.Windows.Forms.Label();
      this.pnl_cabecalho = new System.Landix.PanelTransparente();
      this.lbl_titulo = new System.Landix.LabelTransparente();
      this.dtg_grade = new System.Windows.Forms.DataGrid();
      this.pnl_botoes.SuspendLayout();
      this.pnl_cabecalho.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnl_botoes
      // 
      this.pnl_botoes.AutoScroll = true;
      this.pnl_botoes.AutoScrollMargin = new System.Drawing.Size(0, 10);
      this.pnl_botoes.Controls.Add(this.dtg_grade);
      this.pnl_botoes.Controls.Add(this.lbl_venda);
      this.pnl_botoes.Controls.Add(this.label6);
      this.pnl_botoes.Controls.Add(this.lbl_tabela);
      this.pnl_botoes.Controls.Add(this.label10);
      this.pnl_botoes.Controls.Add(this.lbl_estoque);
      this.pnl_botoes.Controls.Add(this.label3);
      this.pnl_botoes.Controls.Add(this.label2);
      this.pnl_botoes.Controls.Add(this.lbl_produto);
      this.pnl_botoes.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnl_botoes.Location = new System.Drawing.Point(0, 20);
      this.pnl_botoes.Name = "pnl_botoes";
      this.pnl_botoes.Size = new System.Drawing.Size(240, 274);
      // 
      // lbl_venda
      // 
      this.lbl_venda.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lbl_venda.Location = new System.Drawing.Point(138, 117);
      this.lbl_venda.Name = "lbl_venda";
      this.lbl_venda.Size = new System.Drawing.Size(97, 12);
      this.lbl_venda.Text = "52,369";
      this.lbl_venda.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // label6
      // 
      this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.label6.Location = new System.Drawing.Point(138, 102);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(97, 12);
      this.label6.Text = "Valor Venda";
      this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;

      // 
      // lbl_tabela
      // 
      this.lbl_tabela.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lbl_tabela.Location = new System.Drawing.Point(1, 117);
      this.lbl_tabela.Name = "lbl_tabela";
      this.lbl_tabela.Size = new System.Drawing.Size(97, 12);
      this.lbl_tabela.Text = "52,369";
      this.lbl_tabela.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // label10
      // 
      this.label10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.label10.Location = new System.Drawing.Point(1, 102);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(97, 12);
      this.label10.Text = "Valor Tabela";
      this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // lbl_estoque
      // 
      this.lbl_estoque.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lbl_estoque.Location = new System.Drawing.Point(2, 79);
      this.lbl_estoque.Name = "lbl_estoque";
      this.lbl_estoque.Size = new System.Drawing.Size(100, 14);
      this.lbl_estoque.Text = "Disponivel";
      this.lbl_estoque.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // label3
      // 
      this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.label3.Location = new System.Drawing.Point(2, 64);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(100, 12);
      this.label3.Text = "Estoque";
      this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.label2.Location = new System.Drawing.Point(2, 14);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(100, 11);
      this.label2.Text = "Produto";
      // 
      // lbl_produto
      // 
      this.lbl_produto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lbl_produto.Location = new System.Drawing.Point(2, 28);
      this.lbl_produto.Name = "lbl_produto";
      this.lbl_produto.Size = new System.Drawing.Size(235, 26);
      this.lbl_produto.Text = "EMPRESA EXEMPLO\r\nEMPRESA EXEMPLO\r\n";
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
      this.lbl_titulo.Location = new System.Drawing.Point(4, 4);
      this.lbl_titulo.Name = "lbl_titulo";
      this.lbl_titulo.Size = new System.Drawing.Size(137, 13);
      this.lbl_titulo.TabIndex = 0;
      this.lbl_titulo.Text = "Detalhar Produtos";
      this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // dtg_grade
      // 
      this.dtg_grade.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dtg_grade.Location = new System.Drawing.Point(2, 134);
      this.dtg_grade.Name = "dtg_grade";
      this.dtg_grade.RowHeadersVisible = false;
      this.dtg_grade.Size = new System.Drawing.Size(229, 133);
      this.dtg_grade.TabIndex = 12;
      // 
      // Fo_ProdutoDetalhe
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
      this.Name = "Fo_ProdutoDetalhe";
      this.Text = "PocketSale";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_ProdutoDetalhe_Paint);
      this.Closed += new System.EventHandler(this.Fo_ProdutoDetalhe_Closed);
      this.pnl_botoes.ResumeLayout(false);
      this.pnl_cabecalho.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion
	
	}
}
