/*
 * Provides an order-entry screen for a Windows CE device: a client header, a product entry panel
 * with code, table value, stock, validity, sale price, discount and quantity, a product grid, and
 * subtotal, total and debit/credit labels. The form holds no business logic. Every click, key-up,
 * grid-cell change and quantity change is forwarded to a static method of Class_Fo_Pedido, and
 * most controls are public so that other code can reach them. An optional background bitmap is
 * loaded before InitializeComponent, passed to the transparency setup, and stretched over the
 * client area on every paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace afv {
	public class Fo_Pedido : System.Windows.Forms.Form {
		/// <summary>
		/// Stays null when the background file is missing; Fo_Pedido_Paint then skips drawing, and
		/// the Configura calls still receive the null.
		/// </summary>
		private Bitmap _image;
        /// <summary>
        /// Disposed in Dispose when disposing is true, but only if it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public System.Landix.PanelTransparente pnl_botoes;
        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_cliente;
        public System.Windows.Forms.Panel panel3;
        public System.Landix.ImageButton btn_busca;
        public System.Windows.Forms.MenuItem mnu_histprodutos;
        public System.Windows.Forms.MenuItem menuItem1;
        public System.Landix.ImageButton btn_excluir;
        public System.Landix.ImageButton btn_gravar;
        public System.Windows.Forms.MenuItem menuItem2;
        public System.Windows.Forms.MainMenu mainMenuPedido;
        public System.Windows.Forms.MenuItem mnu_remover;
        public System.Windows.Forms.MenuItem mnu_histvendas;
        public System.Windows.Forms.MenuItem mnu_resumo;
        public System.Windows.Forms.MenuItem mnu_cabped;
        public System.Windows.Forms.MenuItem mnu_detalhe;
        public Microsoft.WindowsCE.Forms.InputPanel inputPanelPedido;
        public System.Windows.Forms.Panel pnl_debitocredito;
        public System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lbl_vltab;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lbl_cod;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        public System.Landix.ImageButton btn_info;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label lbl_sub;
        public System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.Label lbl_debcred;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.TextBox txt_venda;
        public System.Windows.Forms.TextBox txt_desc;
        public System.Windows.Forms.NumericUpDown nud_qtd;
        public System.Windows.Forms.DataGrid dtg_produtos;
        public System.Windows.Forms.Label lbl_validade;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.Label lbl_estoque;
        private System.Windows.Forms.Label label13;
        //  ---------------------------
		//  -- Construtor
		//  ---------------------------
		public Fo_Pedido() {
			// Carrega Imagem
			if(System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296)) {
				_image = new Bitmap(GlobalVars.img_fundo_240X296);
			}
		
			//
			// Necessário para suporte ao Designer
			//
			InitializeComponent();
			
			// Configura Paineis para tornar os mesmos com tranparencia
			System.Landix.PanelTransparente.Configura(this,_image);
			// Both calls come after InitializeComponent, so the panels and labels already exist
			// when the form and bitmap are passed in.
			System.Landix.LabelTransparente.Configura(this,_image);
		}
		/// <summary>
		/// Trata eventos de Desenho da Forma
		/// </summary>
		private void Fo_Pedido_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			// Desenha Imagem de Fundo
            if (_image != null) {
				// The source rectangle covers the whole bitmap and the destination is the client
				// rectangle, so the image is scaled in both directions to the current client size.
				e.Graphics.DrawImage(_image,this.ClientRectangle,new System.Drawing.Rectangle(0,0,_image.Width,_image.Height),GraphicsUnit.Pixel);
			}
        }
		
		/// <summary>
		/// Trata eventos de Fechamento da Forma
		/// </summary>
		private void Fo_Pedido_Closed(object sender, System.EventArgs e) {
			// Destroi Classe
			Class_Fo_Pedido.DestroyCloseForm();
		}

        /// <summary>
        /// Handles "Fechar Pedido": the form's DialogResult becomes OK only when Fechar returns
        /// true, otherwise the form stays open.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e) {
			if(Class_Fo_Pedido.Fechar()) {
				// Retorno OK
				this.DialogResult = DialogResult.OK;
			}
        }

        private void btn_busca_Click(object sender, System.EventArgs e) {
			Class_Fo_Pedido.BuscaProdutos();
        }

        /// <summary>
        /// Wired to btn_gravar's Click despite the name.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e) {
			Class_Fo_Pedido.Gravar();
		}

        /// <summary>
        /// Wired to btn_excluir's Click despite the name.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e) {
			Class_Fo_Pedido.Excluir();
        }

        /// <summary>
        /// Handles "Excluir Pedido", with the same rule as the close item: DialogResult becomes OK
        /// only on a true return.
        /// </summary>
        private void mnu_remover_Click(object sender, System.EventArgs e) {
			if(Class_Fo_Pedido.Remover()) {
				// Retorno OK
				this.DialogResult = DialogResult.OK;
			}
		}

        private void mnu_histvendas_Click(object sender, System.EventArgs e) {
			Class_Fo_Pedido.HistoricoVendas();
        }

        private void mnu_resumo_Click(object sender, System.EventArgs e) {
			Class_Fo_Pedido.Resumo();
        }

        private void mnu_cabped_Click(object sender, System.EventArgs e) {
			Class_Fo_Pedido.CabecalhoPedido(false);
		}

        /// <summary>
        /// The btn_info button calls the same Detalhe method, so both routes behave alike.
        /// </summary>
        private void mnu_detalhe_Click(object sender, System.EventArgs e) {
			Class_Fo_Pedido.Detalhe();
        }

        private void mnu_histprodutos_Click(object sender, System.EventArgs e) {
			Class_Fo_Pedido.HistoricoVendasProduto();
        }

        private void dtg_produtos_CurrentCellChanged(object sender, System.EventArgs e) {
			Class_Fo_Pedido.ChangeGridProdutos();
        }

        /// <summary>
        /// KeyUp fires for every released key, including keys rejected in txt_venda_KeyPress, so
        /// KeyUPVenda can run without the text changing.
        /// </summary>
        private void txt_venda_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			Class_Fo_Pedido.KeyUPVenda();
	    }

        private void txt_desc_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			Class_Fo_Pedido.KeyUPDesc();
        }

        /// <summary>
        /// ValueChanged also fires when code sets nud_qtd.Value, not only on user input; the
        /// designer caps the value at 100000.
        /// </summary>
        private void nud_qtd_ValueChanged(object sender, System.EventArgs e) {
			Class_Fo_Pedido.QuantidadeChange();
        }

        private void txt_desc_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Limpa chave
			e.Handled = true;
			// The key is rejected by default and accepted only when IsDoubleSinal returns true.
			// Together with MaxLength 5 this limits what reaches the discount box.
			if(System.Landix.Ldx_KeyPress.IsDoubleSinal(ref txt_desc,ref e,2)) {
				// Valida chave
				e.Handled = false;
			}
        }

        private void txt_venda_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Limpa chave
			e.Handled = true;
			// Same filter as the discount box, here with MaxLength 7.
			if(System.Landix.Ldx_KeyPress.IsDoubleSinal(ref txt_venda,ref e,2)) {
				// Valida chave
				e.Handled = false;
			}
        }

        private void nud_qtd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Unlike the two text boxes, the return value is ignored, so whether the key is
			// blocked depends only on what IsInteger sets on e by reference.
			System.Landix.Ldx_KeyPress.IsInteger(ref e);
        }

        private void btn_info_Click(object sender, System.EventArgs e) {
			Class_Fo_Pedido.Detalhe();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
			// Components are released only on an explicit dispose, not during finalization, and
			// base.Dispose runs in both cases.
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código gerado pelo Designer
        /// <summary>
        /// DESIGN SUPPORT METHOD - DO NOT USE THE CODE EDITOR TO MODIFY CONTENTS
        /// Descrição resumida do Método
        /// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_Pedido));
			this.mainMenuPedido = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnu_cabped = new System.Windows.Forms.MenuItem();
			this.mnu_detalhe = new System.Windows.Forms.MenuItem();
			this.mnu_histvendas = new System.Windows.Forms.MenuItem();
			this.mnu_histprodutos = new System.Windows.Forms.MenuItem();
			this.mnu_resumo = new System.Windows.Forms.MenuItem();
			this.mnu_remover = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.pnl_botoes = new System.Landix.PanelTransparente();
			this.panel3 = new System.Windows.Forms.Panel();
			this.dtg_produtos = new System.Windows.Forms.DataGrid();
			this.pnl_debitocredito = new System.Windows.Forms.Panel();
			this.lbl_debcred = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.lbl_total = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lbl_sub = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lbl_validade = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lbl_estoque = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.btn_info = new System.Landix.ImageButton();
			this.btn_excluir = new System.Landix.ImageButton();
			this.nud_qtd = new System.Windows.Forms.NumericUpDown();
			this.btn_gravar = new System.Landix.ImageButton();
			this.txt_desc = new System.Windows.Forms.TextBox();
			this.txt_venda = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btn_busca = new System.Landix.ImageButton();
			this.label1 = new System.Windows.Forms.Label();
			this.lbl_vltab = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbl_cod = new System.Windows.Forms.Label();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_cliente = new System.Landix.LabelTransparente();
			this.inputPanelPedido = new Microsoft.WindowsCE.Forms.InputPanel();
			this.pnl_botoes.SuspendLayout();
			this.panel3.SuspendLayout();
			this.pnl_debitocredito.SuspendLayout();
			this.panel2.SuspendLayout();
			this.pnl_cabecalho.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenuPedido
			// 
			this.mainMenuPedido.MenuItems.Add(this.menuItem1);
			this.mainMenuPedido.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.mnu_cabped);
			this.menuItem1.MenuItems.Add(this.mnu_detalhe);
			this.menuItem1.MenuItems.Add(this.mnu_histvendas);
			this.menuItem1.MenuItems.Add(this.mnu_histprodutos);
			this.menuItem1.MenuItems.Add(this.mnu_resumo);
			this.menuItem1.MenuItems.Add(this.mnu_remover);
			this.menuItem1.Text = "Menu";
			// 
			// mnu_cabped
			// 
			this.mnu_cabped.Text = "Cabeçalho de Pedido";
			this.mnu_cabped.Click += new System.EventHandler(this.mnu_cabped_Click);
			// 
			// mnu_detalhe
			// 
			this.mnu_detalhe.Text = "Detalhes do Produto";
			this.mnu_detalhe.Click += new System.EventHandler(this.mnu_detalhe_Click);
			// 
			// mnu_histvendas
			// 
			this.mnu_histvendas.Text = "Histórico de Vendas do Cliente";
			this.mnu_histvendas.Click += new System.EventHandler(this.mnu_histvendas_Click);
			// 
			// mnu_histprodutos
			// 
			this.mnu_histprodutos.Text = "Histórico de Vendas do Produto";
			this.mnu_histprodutos.Click += new System.EventHandler(this.mnu_histprodutos_Click);
			// 
			// mnu_resumo
			// 
			this.mnu_resumo.Text = "Resumo";
			this.mnu_resumo.Click += new System.EventHandler(this.mnu_resumo_Click);
			// 
			// mnu_remover
			// 
			this.mnu_remover.Text = "Excluir Pedido";
			this.mnu_remover.Click += new System.EventHandler(this.mnu_remover_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Fechar Pedido";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// pnl_botoes
			// 
			this.pnl_botoes.AutoScroll = true;
			this.pnl_botoes.AutoScrollMargin = new System.Drawing.Size(0, 10);
			this.pnl_botoes.Controls.Add(this.panel3);
			this.pnl_botoes.Controls.Add(this.panel2);
			this.pnl_botoes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnl_botoes.Location = new System.Drawing.Point(0, 20);
			this.pnl_botoes.Name = "pnl_botoes";
			this.pnl_botoes.Size = new System.Drawing.Size(240, 274);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.dtg_produtos);
			this.panel3.Controls.Add(this.pnl_debitocredito);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 78);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(240, 196);
			// 
			// dtg_produtos
			// 
			this.dtg_produtos.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dtg_produtos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtg_produtos.Location = new System.Drawing.Point(0, 0);
			this.dtg_produtos.Name = "dtg_produtos";
			this.dtg_produtos.RowHeadersVisible = false;
			this.dtg_produtos.Size = new System.Drawing.Size(240, 159);
			this.dtg_produtos.TabIndex = 3;
			this.dtg_produtos.CurrentCellChanged += new System.EventHandler(this.dtg_produtos_CurrentCellChanged);
			// 
			// pnl_debitocredito
			// 
			this.pnl_debitocredito.Controls.Add(this.lbl_debcred);
			this.pnl_debitocredito.Controls.Add(this.label14);
			this.pnl_debitocredito.Controls.Add(this.lbl_total);
			this.pnl_debitocredito.Controls.Add(this.label12);
			this.pnl_debitocredito.Controls.Add(this.lbl_sub);
			this.pnl_debitocredito.Controls.Add(this.label5);
			this.pnl_debitocredito.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_debitocredito.Location = new System.Drawing.Point(0, 159);
			this.pnl_debitocredito.Name = "pnl_debitocredito";
			this.pnl_debitocredito.Size = new System.Drawing.Size(240, 37);
			// 
			// lbl_debcred
			// 
			this.lbl_debcred.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_debcred.ForeColor = System.Drawing.Color.Green;
			this.lbl_debcred.Location = new System.Drawing.Point(167, 19);
			this.lbl_debcred.Name = "lbl_debcred";
			this.lbl_debcred.Size = new System.Drawing.Size(70, 12);
			this.lbl_debcred.Text = "99999,00";
			this.lbl_debcred.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label14.Location = new System.Drawing.Point(133, 18);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(30, 14);
			this.label14.Text = "D/C:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_total
			// 
			this.lbl_total.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_total.ForeColor = System.Drawing.Color.Red;
			this.lbl_total.Location = new System.Drawing.Point(60, 19);
			this.lbl_total.Name = "lbl_total";
			this.lbl_total.Size = new System.Drawing.Size(69, 12);
			this.lbl_total.Text = "99999,00";
			this.lbl_total.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label12.Location = new System.Drawing.Point(3, 18);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(55, 14);
			this.label12.Text = "Total.:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_sub
			// 
			this.lbl_sub.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_sub.Location = new System.Drawing.Point(60, 3);
			this.lbl_sub.Name = "lbl_sub";
			this.lbl_sub.Size = new System.Drawing.Size(69, 12);
			this.lbl_sub.Text = "99999,00";
			this.lbl_sub.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label5.Location = new System.Drawing.Point(3, 1);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 14);
			this.label5.Text = "Sub.Tot.:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lbl_validade);
			this.panel2.Controls.Add(this.label15);
			this.panel2.Controls.Add(this.lbl_estoque);
			this.panel2.Controls.Add(this.label13);
			this.panel2.Controls.Add(this.btn_info);
			this.panel2.Controls.Add(this.btn_excluir);
			this.panel2.Controls.Add(this.nud_qtd);
			this.panel2.Controls.Add(this.btn_gravar);
			this.panel2.Controls.Add(this.txt_desc);
			this.panel2.Controls.Add(this.txt_venda);
			this.panel2.Controls.Add(this.label8);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.btn_busca);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.lbl_vltab);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.lbl_cod);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 78);
			// 
			// lbl_validade
			// 
			this.lbl_validade.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_validade.Location = new System.Drawing.Point(145, 24);
			this.lbl_validade.Name = "lbl_validade";
			this.lbl_validade.Size = new System.Drawing.Size(61, 12);
			this.lbl_validade.Text = "99/99/9999";
			this.lbl_validade.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label15.Location = new System.Drawing.Point(145, 5);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(61, 12);
			this.label15.Text = "Validade";
			this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_estoque
			// 
			this.lbl_estoque.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_estoque.Location = new System.Drawing.Point(108, 24);
			this.lbl_estoque.Name = "lbl_estoque";
			this.lbl_estoque.Size = new System.Drawing.Size(28, 12);
			this.lbl_estoque.Text = "1000";
			this.lbl_estoque.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label13.Location = new System.Drawing.Point(108, 5);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(28, 12);
			this.label13.Text = "Est";
			this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btn_info
			// 
			this.btn_info.BackColor = System.Drawing.Color.White;
			this.btn_info.BorderColor = System.Drawing.Color.Black;
			this.btn_info.BorderWidth = 0F;
			this.btn_info.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
			this.btn_info.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_info.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_info.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_info.FocusEnabled = false;
			this.btn_info.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.btn_info.Image = ((System.Drawing.Image)(resources.GetObject("btn_info.Image")));
			this.btn_info.ImageAlign = System.Landix.ImageButton.Align.AlignLeft;
			this.btn_info.Location = new System.Drawing.Point(213, 52);
			this.btn_info.Name = "btn_info";
			this.btn_info.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_info.Size = new System.Drawing.Size(23, 21);
			this.btn_info.TabIndex = 17;
			this.btn_info.TextAlign = System.Landix.ImageButton.Align.AlignCenter;
			this.btn_info.Unificar = false;
			this.btn_info.WordRap = false;
			this.btn_info.Click += new System.EventHandler(this.btn_info_Click);
			// 
			// btn_excluir
			// 
			this.btn_excluir.BackColor = System.Drawing.Color.White;
			this.btn_excluir.BorderColor = System.Drawing.Color.Black;
			this.btn_excluir.BorderWidth = 0F;
			this.btn_excluir.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
			this.btn_excluir.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_excluir.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_excluir.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_excluir.FocusEnabled = false;
			this.btn_excluir.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.btn_excluir.Image = ((System.Drawing.Image)(resources.GetObject("btn_excluir.Image")));
			this.btn_excluir.ImageAlign = System.Landix.ImageButton.Align.AlignLeft;
			this.btn_excluir.Location = new System.Drawing.Point(187, 52);
			this.btn_excluir.Name = "btn_excluir";
			this.btn_excluir.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_excluir.Size = new System.Drawing.Size(23, 21);
			this.btn_excluir.TabIndex = 8;
			this.btn_excluir.TextAlign = System.Landix.ImageButton.Align.AlignCenter;
			this.btn_excluir.Unificar = false;
			this.btn_excluir.WordRap = false;
			this.btn_excluir.Click += new System.EventHandler(this.button4_Click);
			// 
			// nud_qtd
			// 
			this.nud_qtd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.nud_qtd.Location = new System.Drawing.Point(100, 56);
			this.nud_qtd.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.nud_qtd.Name = "nud_qtd";
			this.nud_qtd.Size = new System.Drawing.Size(57, 20);
			this.nud_qtd.TabIndex = 16;
			this.nud_qtd.ValueChanged += new System.EventHandler(this.nud_qtd_ValueChanged);
			this.nud_qtd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nud_qtd_KeyPress);
			// 
			// btn_gravar
			// 
			this.btn_gravar.BackColor = System.Drawing.Color.White;
			this.btn_gravar.BorderColor = System.Drawing.Color.Black;
			this.btn_gravar.BorderWidth = 0F;
			this.btn_gravar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
			this.btn_gravar.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_gravar.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_gravar.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_gravar.FocusEnabled = false;
			this.btn_gravar.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.btn_gravar.Image = ((System.Drawing.Image)(resources.GetObject("btn_gravar.Image")));
			this.btn_gravar.ImageAlign = System.Landix.ImageButton.Align.AlignLeft;
			this.btn_gravar.Location = new System.Drawing.Point(161, 52);
			this.btn_gravar.Name = "btn_gravar";
			this.btn_gravar.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_gravar.Size = new System.Drawing.Size(23, 21);
			this.btn_gravar.TabIndex = 7;
			this.btn_gravar.TextAlign = System.Landix.ImageButton.Align.AlignCenter;
			this.btn_gravar.Unificar = false;
			this.btn_gravar.WordRap = false;
			this.btn_gravar.Click += new System.EventHandler(this.button3_Click);
			// 
			// txt_desc
			// 
			this.txt_desc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_desc.Location = new System.Drawing.Point(57, 56);
			this.txt_desc.MaxLength = 5;
			this.txt_desc.Name = "txt_desc";
			this.txt_desc.Size = new System.Drawing.Size(39, 19);
			this.txt_desc.TabIndex = 15;
			this.txt_desc.Text = "99,00";
			this.txt_desc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_desc_KeyUp);
			this.txt_desc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_desc_KeyPress);
			// 
			// txt_venda
			// 
			this.txt_venda.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_venda.Location = new System.Drawing.Point(3, 56);
			this.txt_venda.MaxLength = 7;
			this.txt_venda.Name = "txt_venda";
			this.txt_venda.Size = new System.Drawing.Size(51, 19);
			this.txt_venda.TabIndex = 15;
			this.txt_venda.Text = "9999,00";
			this.txt_venda.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_venda_KeyUp);
			this.txt_venda.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_venda_KeyPress);
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label8.Location = new System.Drawing.Point(100, 39);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 14);
			this.label8.Text = "Qtde.";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(57, 39);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(39, 14);
			this.label6.Text = "D(%)";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(3, 39);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(51, 14);
			this.label3.Text = "Venda";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btn_busca
			// 
			this.btn_busca.BackColor = System.Drawing.Color.White;
			this.btn_busca.BorderColor = System.Drawing.Color.Black;
			this.btn_busca.BorderWidth = 0F;
			this.btn_busca.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
			this.btn_busca.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_busca.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_busca.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_busca.FocusEnabled = false;
			this.btn_busca.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.btn_busca.Image = ((System.Drawing.Image)(resources.GetObject("btn_busca.Image")));
			this.btn_busca.ImageAlign = System.Landix.ImageButton.Align.AlignCenter;
			this.btn_busca.Location = new System.Drawing.Point(212, 17);
			this.btn_busca.Name = "btn_busca";
			this.btn_busca.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_busca.Size = new System.Drawing.Size(24, 22);
			this.btn_busca.TabIndex = 3;
			this.btn_busca.TextAlign = System.Landix.ImageButton.Align.AlignCenter;
			this.btn_busca.Unificar = false;
			this.btn_busca.WordRap = false;
			this.btn_busca.Click += new System.EventHandler(this.btn_busca_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 14);
			this.label1.Text = "Código";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_vltab
			// 
			this.lbl_vltab.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_vltab.Location = new System.Drawing.Point(55, 24);
			this.lbl_vltab.Name = "lbl_vltab";
			this.lbl_vltab.Size = new System.Drawing.Size(47, 12);
			this.lbl_vltab.Text = "99999,00";
			this.lbl_vltab.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(55, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 12);
			this.label2.Text = "Vl.Tab";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_cod
			// 
			this.lbl_cod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbl_cod.Location = new System.Drawing.Point(3, 24);
			this.lbl_cod.Name = "lbl_cod";
			this.lbl_cod.Size = new System.Drawing.Size(47, 12);
			this.lbl_cod.Text = "0000000";
			this.lbl_cod.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_cliente);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 20);
			// 
			// lbl_cliente
			// 
			this.lbl_cliente.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_cliente.ForeColor = System.Drawing.Color.White;
			this.lbl_cliente.Location = new System.Drawing.Point(3, 3);
			this.lbl_cliente.Name = "lbl_cliente";
			this.lbl_cliente.Size = new System.Drawing.Size(195, 15);
			this.lbl_cliente.TabIndex = 0;
			this.lbl_cliente.Text = "Abertura de Pedido";
			this.lbl_cliente.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// Fo_Pedido
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.pnl_botoes);
			this.Controls.Add(this.pnl_cabecalho);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenuPedido;
			this.MinimizeBox = false;
			this.Name = "Fo_Pedido";
			this.Text = "Fo_PedidoAbertura";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Pedido_Paint);
			this.Closed += new System.EventHandler(this.Fo_Pedido_Closed);
			this.pnl_botoes.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.pnl_debitocredito.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.pnl_cabecalho.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
