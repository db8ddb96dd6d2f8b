/*
 * Builds a Windows CE form for entering one item of a grid ("grade") sale: product labels, price,
 * discount and quantity inputs, a product DataGrid and a totals strip. Each event handler only
 * forwards to a static method on Class_Fo_PedidoItemGrade, so the form holds no order logic of its
 * own. An optional background bitmap is loaded before the controls are built, then handed to the
 * transparent panels and labels. The two text boxes and the quantity box filter keystrokes through
 * System.Landix.Ldx_KeyPress before the text changes.
 */
#pragma warning disable 1591

namespace afv
{
    public class Fo_PedidoItemGrade : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only assigned null in the code shown here, so this guard keeps
            // disposal from failing when no container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form still disposes its child controls, which are not tracked in
            // components.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_PedidoItemGrade));
            this.mainMenuPedido = new System.Windows.Forms.MainMenu();
            this.pnl_botoes = new System.Landix.PanelTransparente();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dtg_produtos = new System.Windows.Forms.DataGrid();
            this.pnl_debitocredito = new System.Windows.Forms.Panel();
            this.lbl_totalgrade = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbl_qtditemgrade = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_total = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lbl_sub = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_validade = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lbl_estoque = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lbl_produto = new System.Windows.Forms.Label();
            this.btn_excluir = new System.Landix.ImageButton();
            this.nud_qtd = new System.Windows.Forms.NumericUpDown();
            this.btn_gravar = new System.Landix.ImageButton();
            this.txt_desc = new System.Windows.Forms.TextBox();
            this.txt_venda = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_vltab = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_cod = new System.Windows.Forms.Label();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_cab = new System.Landix.LabelTransparente();
            this.inputPanelPedido = new Microsoft.WindowsCE.Forms.InputPanel();
            this.pnl_botoes.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnl_debitocredito.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnl_cabecalho.SuspendLayout();
            this.SuspendLayout();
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
            this.panel3.Location = new System.Drawing.Point(0, 102);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 172);
            // 
            // dtg_produtos
            // 
            this.dtg_produtos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dtg_produtos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg_produtos.Location = new System.Drawing.Point(0, 0);
            this.dtg_produtos.Name = "dtg_produtos";
            this.dtg_produtos.RowHeadersVisible = false;
            this.dtg_produtos.Size = new System.Drawing.Size(240, 135);
            this.dtg_produtos.TabIndex = 3;
            this.dtg_produtos.CurrentCellChanged += new System.EventHandler(this.dtg_produtos_CurrentCellChanged);
            // 
            // pnl_debitocredito
            // 
            this.pnl_debitocredito.Controls.Add(this.lbl_totalgrade);
            this.pnl_debitocredito.Controls.Add(this.label10);
            this.pnl_debitocredito.Controls.Add(this.lbl_qtditemgrade);
            this.pnl_debitocredito.Controls.Add(this.label7);
            this.pnl_debitocredito.Controls.Add(this.lbl_total);
            this.pnl_debitocredito.Controls.Add(this.label12);
            this.pnl_debitocredito.Controls.Add(this.lbl_sub);
            this.pnl_debitocredito.Controls.Add(this.label5);
            this.pnl_debitocredito.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_debitocredito.Location = new System.Drawing.Point(0, 135);
            this.pnl_debitocredito.Name = "pnl_debitocredito";
            this.pnl_debitocredito.Size = new System.Drawing.Size(240, 37);
            // 
            // lbl_totalgrade
            // 
            this.lbl_totalgrade.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbl_totalgrade.Location = new System.Drawing.Point(185, 4);
            this.lbl_totalgrade.Name = "lbl_totalgrade";
            this.lbl_totalgrade.Size = new System.Drawing.Size(51, 12);
            this.lbl_totalgrade.Text = "99999,00";
            this.lbl_totalgrade.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(124, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 14);
            this.label10.Text = "Tot.Grd.:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_qtditemgrade
            // 
            this.lbl_qtditemgrade.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_qtditemgrade.ForeColor = System.Drawing.Color.Red;
            this.lbl_qtditemgrade.Location = new System.Drawing.Point(185, 22);
            this.lbl_qtditemgrade.Name = "lbl_qtditemgrade";
            this.lbl_qtditemgrade.Size = new System.Drawing.Size(52, 12);
            this.lbl_qtditemgrade.Text = "99999,00";
            this.lbl_qtditemgrade.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(124, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 14);
            this.label7.Text = "Qt.Grd.:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_total
            // 
            this.lbl_total.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_total.ForeColor = System.Drawing.Color.Red;
            this.lbl_total.Location = new System.Drawing.Point(60, 22);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(59, 12);
            this.lbl_total.Text = "99999,00";
            this.lbl_total.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(3, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 14);
            this.label12.Text = "Tot.Ped.:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_sub
            // 
            this.lbl_sub.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbl_sub.Location = new System.Drawing.Point(60, 4);
            this.lbl_sub.Name = "lbl_sub";
            this.lbl_sub.Size = new System.Drawing.Size(59, 12);
            this.lbl_sub.Text = "99999,00";
            this.lbl_sub.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(3, 4);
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
            this.panel2.Controls.Add(this.lbl_produto);
            this.panel2.Controls.Add(this.btn_excluir);
            this.panel2.Controls.Add(this.nud_qtd);
            this.panel2.Controls.Add(this.btn_gravar);
            this.panel2.Controls.Add(this.txt_desc);
            this.panel2.Controls.Add(this.txt_venda);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lbl_vltab);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.lbl_cod);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 102);
            // 
            // lbl_validade
            // 
            this.lbl_validade.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbl_validade.Location = new System.Drawing.Point(167, 44);
            this.lbl_validade.Name = "lbl_validade";
            this.lbl_validade.Size = new System.Drawing.Size(70, 12);
            this.lbl_validade.Text = "99/99/9999";
            this.lbl_validade.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(167, 30);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(70, 12);
            this.label15.Text = "Validade";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_estoque
            // 
            this.lbl_estoque.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbl_estoque.Location = new System.Drawing.Point(111, 44);
            this.lbl_estoque.Name = "lbl_estoque";
            this.lbl_estoque.Size = new System.Drawing.Size(50, 12);
            this.lbl_estoque.Text = "1000";
            this.lbl_estoque.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label13.Location = new System.Drawing.Point(111, 30);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 12);
            this.label13.Text = "Estoque";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_produto
            // 
            this.lbl_produto.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_produto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_produto.Location = new System.Drawing.Point(0, 0);
            this.lbl_produto.Name = "lbl_produto";
            this.lbl_produto.Size = new System.Drawing.Size(240, 27);
            this.lbl_produto.Text = "Código\r\ncodigo";
            this.lbl_produto.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btn_excluir
            // 
            this.btn_excluir.BackColor = System.Drawing.Color.White;
            this.btn_excluir.BorderColor = System.Drawing.Color.Black;
            this.btn_excluir.BorderWidth = 0F;
            this.btn_excluir.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Horizontal;
            this.btn_excluir.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_excluir.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_excluir.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_excluir.FocusEnabled = false;
            this.btn_excluir.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.btn_excluir.Image = ((System.Drawing.Image)(resources.GetObject("btn_excluir.Image")));
            this.btn_excluir.ImageAlign = System.Landix.ImageButton.Align.LeftCenter;
            this.btn_excluir.Location = new System.Drawing.Point(212, 76);
            this.btn_excluir.Name = "btn_excluir";
            this.btn_excluir.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_excluir.Size = new System.Drawing.Size(23, 21);
            this.btn_excluir.TabIndex = 8;
            this.btn_excluir.TextAlign = System.Landix.ImageButton.Align.MiddleCenter;
            this.btn_excluir.Unificar = false;
            this.btn_excluir.WordRap = false;
            this.btn_excluir.Click += new System.EventHandler(this.button4_Click);
            // 
            // nud_qtd
            // 
            this.nud_qtd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.nud_qtd.Location = new System.Drawing.Point(121, 78);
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
            this.btn_gravar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Horizontal;
            this.btn_gravar.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_gravar.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_gravar.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_gravar.FocusEnabled = false;
            this.btn_gravar.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.btn_gravar.Image = ((System.Drawing.Image)(resources.GetObject("btn_gravar.Image")));
            this.btn_gravar.ImageAlign = System.Landix.ImageButton.Align.LeftCenter;
            this.btn_gravar.Location = new System.Drawing.Point(186, 76);
            this.btn_gravar.Name = "btn_gravar";
            this.btn_gravar.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_gravar.Size = new System.Drawing.Size(23, 21);
            this.btn_gravar.TabIndex = 7;
            this.btn_gravar.TextAlign = System.Landix.ImageButton.Align.MiddleCenter;
            this.btn_gravar.Unificar = false;
            this.btn_gravar.WordRap = false;
            this.btn_gravar.Click += new System.EventHandler(this.button3_Click);
            // 
            // txt_desc
            // 
            this.txt_desc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txt_desc.Location = new System.Drawing.Point(58, 78);
            this.txt_desc.MaxLength = 5;
            this.txt_desc.Name = "txt_desc";
            this.txt_desc.Size = new System.Drawing.Size(59, 19);
            this.txt_desc.TabIndex = 15;
            this.txt_desc.Text = "99,00";
            this.txt_desc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_desc_KeyUp);
            this.txt_desc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_desc_KeyPress);
            // 
            // txt_venda
            // 
            this.txt_venda.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txt_venda.Location = new System.Drawing.Point(3, 78);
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
            this.label8.Location = new System.Drawing.Point(130, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 14);
            this.label8.Text = "Qtde.";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(77, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 14);
            this.label6.Text = "D(%)";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(3, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 14);
            this.label3.Text = "Venda";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(3, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 14);
            this.label1.Text = "Código";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_vltab
            // 
            this.lbl_vltab.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbl_vltab.Location = new System.Drawing.Point(55, 44);
            this.lbl_vltab.Name = "lbl_vltab";
            this.lbl_vltab.Size = new System.Drawing.Size(50, 12);
            this.lbl_vltab.Text = "99999,00";
            this.lbl_vltab.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(55, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 12);
            this.label2.Text = "Vl.Tab";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_cod
            // 
            this.lbl_cod.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbl_cod.Location = new System.Drawing.Point(3, 44);
            this.lbl_cod.Name = "lbl_cod";
            this.lbl_cod.Size = new System.Drawing.Size(47, 12);
            this.lbl_cod.Text = "0000000";
            this.lbl_cod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnl_cabecalho
            // 
            this.pnl_cabecalho.Controls.Add(this.lbl_cab);
            this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
            this.pnl_cabecalho.Name = "pnl_cabecalho";
            this.pnl_cabecalho.Size = new System.Drawing.Size(240, 20);
            // 
            // lbl_cab
            // 
            this.lbl_cab.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_cab.ForeColor = System.Drawing.Color.White;
            this.lbl_cab.Location = new System.Drawing.Point(3, 3);
            this.lbl_cab.Name = "lbl_cab";
            this.lbl_cab.Size = new System.Drawing.Size(140, 15);
            this.lbl_cab.TabIndex = 0;
            this.lbl_cab.Text = "Venda de Grade";
            this.lbl_cab.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Fo_PedidoItemGrade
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
            this.Name = "Fo_PedidoItemGrade";
            this.Text = "Fo_PedidoAbertura";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnl_botoes.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnl_debitocredito.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnl_cabecalho.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// These controls are public, so code outside the form can read and set their values.
        /// </summary>
        public Microsoft.WindowsCE.Forms.InputPanel inputPanelPedido;
        public System.Windows.Forms.MainMenu mainMenuPedido;
        public System.Landix.PanelTransparente pnl_botoes;
        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_cab;
        public System.Windows.Forms.Panel panel3;
        public System.Landix.ImageButton btn_excluir;
        public System.Landix.ImageButton btn_gravar;
        public System.Windows.Forms.Panel pnl_debitocredito;
        public System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lbl_vltab;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lbl_cod;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label lbl_sub;
        public System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox txt_venda;
        public System.Windows.Forms.TextBox txt_desc;
        public System.Windows.Forms.NumericUpDown nud_qtd;
        public System.Windows.Forms.DataGrid dtg_produtos;
        public System.Windows.Forms.Label lbl_qtditemgrade;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label lbl_produto;
        public System.Windows.Forms.Label lbl_totalgrade;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.Label lbl_validade;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.Label lbl_estoque;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Stays null when the background file does not exist, and every user of it accepts that
        /// case.
        /// </summary>
        private System.Drawing.Bitmap _image;

        private void Fo_PedidoItemGrade_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Stretches the whole bitmap over the client area, so the 240x296 source is scaled to
            // whatever size the form really has.
            if (_image != null)
                e.Graphics.DrawImage(_image, this.ClientRectangle, new System.Drawing.Rectangle(0, 0, _image.Width, _image.Height), System.Drawing.GraphicsUnit.Pixel);
        }

        public Fo_PedidoItemGrade()
        {
            // The bitmap is created only if the file exists, so a missing file leaves the form
            // without a background instead of throwing.
            if (System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296))
                _image = new System.Drawing.Bitmap(GlobalVars.img_fundo_240X296);

            // Must run before the two Configura calls, because they receive the form and its
            // controls must exist by then.
            this.InitializeComponent();

            // Passes the same bitmap, possibly null, to the transparent panels and then to the
            // transparent labels.
            System.Landix.PanelTransparente.Configura(this, _image);

            System.Landix.LabelTransparente.Configura(this, _image);
        }

        #region Eventos

        private void Fo_PedidoItemGrade_Closed(object sender, System.EventArgs e)
        {
            // Closing hands cleanup to the static class, which is what keeps the form's state.
            Class_Fo_PedidoItemGrade.DestroyCloseForm();
        }

        /// <summary>
        /// btn_gravar is wired to this handler and btn_excluir to button4_Click.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            Class_Fo_PedidoItemGrade.Gravar();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            Class_Fo_PedidoItemGrade.Excluir();
        }

        /// <summary>
        /// Runs on every change of the grid's current cell, which includes cell moves done from
        /// code.
        /// </summary>
        private void dtg_produtos_CurrentCellChanged(object sender, System.EventArgs e)
        {
            Class_Fo_PedidoItemGrade.ChangeGridProdutos();
        }

        private void txt_venda_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Class_Fo_PedidoItemGrade.KeyUPVenda();
        }

        private void txt_desc_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Class_Fo_PedidoItemGrade.KeyUPDesc();
        }

        private void nud_qtd_ValueChanged(object sender, System.EventArgs e)
        {
            Class_Fo_PedidoItemGrade.QuantidadeChange();
        }

        private void txt_desc_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Every key is rejected by default and accepted only when IsDoubleSinal returns true
            // for this box.
            e.Handled = true;

            if (System.Landix.Ldx_KeyPress.IsDoubleSinal(ref this.txt_desc, ref e, 2))
                e.Handled = false;
        }

        private void txt_venda_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Same rule as the discount box, applied to the sale price box with the same argument.
            e.Handled = true;

            if (System.Landix.Ldx_KeyPress.IsDoubleSinal(ref this.txt_venda, ref e, 2))
                e.Handled = false;
        }

        private void nud_qtd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The accept or reject choice is left to IsInteger, which gets the event by reference
            // and may set Handled.
            System.Landix.Ldx_KeyPress.IsInteger(ref e);
        }

        #endregion
    }
}
