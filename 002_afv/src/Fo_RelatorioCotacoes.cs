/*
 * A dialog that lists quotes in a report grouped by client code, with a date and total on each
 * row, under a fixed warning panel. The caller reads OK or Cancel from DialogResult. The
 * constructor loads an optional background bitmap and then builds the controls. Paint stretches
 * that bitmap over the form. Toolbar buttons page through the report.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
	public class Fo_RelatorioCotacoes : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Stays null when the background file is missing, and Paint then skips drawing.
		/// </summary>
		private System.Drawing.Bitmap _image=null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.ImageList imageListRelatorio;
		public  System.Landix.LabelTransparente lbl_titulorelatorio;
		public  System.Landix.PanelTransparente pnl_cabecalho;
		private System.Windows.Forms.ToolBar tlb_botao;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		public System.Landix.ppBandGrupo ppbpg_cliente;
		public System.Landix.ppReport pprelcotacoes;
		private System.Landix.ImageButton btn_confirma;
		private System.Landix.ImageButton imageButton1;
		private System.Windows.Forms.Panel pnl_botoes;
		public System.Landix.ppBandDetalhe ppBD_cotacoes;
		public System.Landix.ppLabel ppLabel1;
		private System.Landix.ppDBLabel ppDBLabel1;
		public System.Landix.ppLabel ppLabel17;
		private System.Landix.ppDBLabel ppDBLabel7;
		public System.Landix.ppDBLabel ppDBLabel10;
		/// <summary>
		/// Column-title band for each client, linked to ppbpg_cliente through PPGrupo in
		/// InitializeComponent.
		/// </summary>
		public System.Landix.ppBandGrupo ppBandGrupo1;
		public System.Landix.ppLabel ppLabel2;
		public System.Landix.ppLabel ppLabel3;
		public System.Landix.ppLabel ppLabel4;
		private System.Windows.Forms.Panel panelAtencao;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.Label lbl_aviso;
		public System.Landix.ppLabel ppLabel5;

		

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
		

		private void  InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_RelatorioCotacoes));		
			this.mainMenu1 = new System.Windows.Forms.MainMenu();			
			this.imageListRelatorio = new System.Windows.Forms.ImageList();
			this.lbl_titulorelatorio = new System.Landix.LabelTransparente();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.tlb_botao = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.ppbpg_cliente = new System.Landix.ppBandGrupo();
			this.ppDBLabel10 = new System.Landix.ppDBLabel();
			this.pprelcotacoes = new System.Landix.ppReport();
			this.ppBD_cotacoes = new System.Landix.ppBandDetalhe();
			this.ppDBLabel1 = new System.Landix.ppDBLabel();
			this.ppLabel1 = new System.Landix.ppLabel();
			this.ppLabel17 = new System.Landix.ppLabel();
			this.ppDBLabel7 = new System.Landix.ppDBLabel();
			this.ppBandGrupo1 = new System.Landix.ppBandGrupo();
			this.ppLabel2 = new System.Landix.ppLabel();
			this.ppLabel3 = new System.Landix.ppLabel();
			this.ppLabel4 = new System.Landix.ppLabel();
			this.btn_confirma = new System.Landix.ImageButton();
			this.imageButton1 = new System.Landix.ImageButton();
			this.pnl_botoes = new System.Windows.Forms.Panel();
			this.ppLabel5 = new System.Landix.ppLabel();
			this.panelAtencao = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.lbl_aviso = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pnl_cabecalho.SuspendLayout();
			this.ppbpg_cliente.SuspendLayout();
			this.pprelcotacoes.SuspendLayout();
			this.ppBD_cotacoes.SuspendLayout();
			this.ppBandGrupo1.SuspendLayout();
			this.pnl_botoes.SuspendLayout();
			this.panelAtencao.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListRelatorio
			// 
			this.imageListRelatorio.Images.Clear();
			this.imageListRelatorio.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageListRelatorio.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			this.imageListRelatorio.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			this.imageListRelatorio.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			this.imageListRelatorio.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
			// 
			// lbl_titulorelatorio
			// 
			this.lbl_titulorelatorio.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_titulorelatorio.ForeColor = System.Drawing.Color.White;
			this.lbl_titulorelatorio.Location = new System.Drawing.Point(3, 4);
			this.lbl_titulorelatorio.Name = "lbl_titulorelatorio";
			this.lbl_titulorelatorio.Size = new System.Drawing.Size(178, 12);
			this.lbl_titulorelatorio.TabIndex = 1;
			this.lbl_titulorelatorio.Text = "Cotações Expiradas";
			this.lbl_titulorelatorio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_titulorelatorio);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 18);
			// 
			// tlb_botao
			// 
			this.tlb_botao.Buttons.Add(this.toolBarButton1);
			this.tlb_botao.Buttons.Add(this.toolBarButton2);
			this.tlb_botao.Buttons.Add(this.toolBarButton3);
			this.tlb_botao.Buttons.Add(this.toolBarButton4);
			this.tlb_botao.Buttons.Add(this.toolBarButton5);
			this.tlb_botao.ImageList = this.imageListRelatorio;
			this.tlb_botao.Name = "tlb_botao";
			this.tlb_botao.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tlb_botao_ButtonClick_1);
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
			// ppbpg_cliente
			// 
			this.ppbpg_cliente.AlturaDinamica = false;
			this.ppbpg_cliente.BackColor = System.Drawing.Color.DodgerBlue;
			this.ppbpg_cliente.Controls.Add(this.ppDBLabel10);
			this.ppbpg_cliente.Dock = System.Windows.Forms.DockStyle.Top;
			this.ppbpg_cliente.Field = "CDCL";
			this.ppbpg_cliente.Location = new System.Drawing.Point(0, 0);
			this.ppbpg_cliente.Name = "ppbpg_cliente";
			this.ppbpg_cliente.PPGrupo = null;
			this.ppbpg_cliente.PPGrupoRodape = null;
			this.ppbpg_cliente.Print = true;
			this.ppbpg_cliente.Size = new System.Drawing.Size(240, 15);
			// 
			// ppDBLabel10
			// 
			this.ppDBLabel10.Ajustar = true;
			this.ppDBLabel10.BackColor = System.Drawing.Color.DodgerBlue;
			this.ppDBLabel10.CalculaGrupo = false;
			this.ppDBLabel10.DisplayFormat = "";
			this.ppDBLabel10.Field = "DSRAZ";
			this.ppDBLabel10.Font = new System.Drawing.Font("Tahoma", 7F);
			this.ppDBLabel10.ForeColor = System.Drawing.Color.White;
			this.ppDBLabel10.Location = new System.Drawing.Point(4, 2);
			this.ppDBLabel10.Name = "ppDBLabel10";
			this.ppDBLabel10.Size = new System.Drawing.Size(235, 12);
			this.ppDBLabel10.Text = "RAZÃO SOCIAL DO CLIENTE";
			// 
			// pprelcotacoes
			// 
			this.pprelcotacoes.AlturaDinamica = false;
			this.pprelcotacoes.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.pprelcotacoes.Controls.Add(this.ppBD_cotacoes);
			this.pprelcotacoes.Controls.Add(this.ppBandGrupo1);
			this.pprelcotacoes.Controls.Add(this.ppbpg_cliente);
			this.pprelcotacoes.DataSource = null;
			this.pprelcotacoes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pprelcotacoes.Location = new System.Drawing.Point(0, 87);
			this.pprelcotacoes.Name = "pprelcotacoes";
			this.pprelcotacoes.Print = true;
			this.pprelcotacoes.Size = new System.Drawing.Size(240, 175);
			// 
			// ppBD_cotacoes
			// 
			this.ppBD_cotacoes.AlturaDinamica = false;
			this.ppBD_cotacoes.Controls.Add(this.ppDBLabel1);
			this.ppBD_cotacoes.Controls.Add(this.ppLabel1);
			this.ppBD_cotacoes.Controls.Add(this.ppLabel17);
			this.ppBD_cotacoes.Controls.Add(this.ppDBLabel7);
			this.ppBD_cotacoes.Dock = System.Windows.Forms.DockStyle.Top;
			this.ppBD_cotacoes.Location = new System.Drawing.Point(0, 32);
			this.ppBD_cotacoes.Name = "ppBD_cotacoes";
			this.ppBD_cotacoes.Print = true;
			this.ppBD_cotacoes.Size = new System.Drawing.Size(240, 21);
			// 
			// ppDBLabel1
			// 
			this.ppDBLabel1.Ajustar = false;
			this.ppDBLabel1.CalculaGrupo = false;
			this.ppDBLabel1.DisplayFormat = "dd/MM/yyyy hh:mm:ss";
			this.ppDBLabel1.Field = "DTPED";
			this.ppDBLabel1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ppDBLabel1.Location = new System.Drawing.Point(4, 3);
			this.ppDBLabel1.Name = "ppDBLabel1";
			this.ppDBLabel1.Size = new System.Drawing.Size(110, 12);
			this.ppDBLabel1.Text = "Data";
			// 
			// ppLabel1
			// 
			this.ppLabel1.Ajustar = true;
			this.ppLabel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.ppLabel1.CalculaGrupo = false;
			this.ppLabel1.DisplayFormat = "";
			this.ppLabel1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.ppLabel1.ForeColor = System.Drawing.Color.White;
			this.ppLabel1.Location = new System.Drawing.Point(0, 19);
			this.ppLabel1.Name = "ppLabel1";
			this.ppLabel1.Size = new System.Drawing.Size(240, 1);
			this.ppLabel1.Text = "\r\n";
			this.ppLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ppLabel17
			// 
			this.ppLabel17.Ajustar = true;
			this.ppLabel17.BackColor = System.Drawing.Color.DimGray;
			this.ppLabel17.CalculaGrupo = false;
			this.ppLabel17.DisplayFormat = "";
			this.ppLabel17.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.ppLabel17.ForeColor = System.Drawing.Color.White;
			this.ppLabel17.Location = new System.Drawing.Point(0, 36);
			this.ppLabel17.Name = "ppLabel17";
			this.ppLabel17.Size = new System.Drawing.Size(240, 1);
			this.ppLabel17.Text = "\r\n";
			this.ppLabel17.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ppDBLabel7
			// 
			this.ppDBLabel7.Ajustar = false;
			this.ppDBLabel7.CalculaGrupo = false;
			this.ppDBLabel7.DisplayFormat = "c2";
			this.ppDBLabel7.Field = "VLTOT";
			this.ppDBLabel7.Font = new System.Drawing.Font("Tahoma", 8F);
			this.ppDBLabel7.Location = new System.Drawing.Point(153, 3);
			this.ppDBLabel7.Name = "ppDBLabel7";
			this.ppDBLabel7.Size = new System.Drawing.Size(86, 12);
			this.ppDBLabel7.Text = "R$1.234.567,89";
			// 
			// ppBandGrupo1
			// 
			this.ppBandGrupo1.AlturaDinamica = false;
			this.ppBandGrupo1.BackColor = System.Drawing.Color.White;
			this.ppBandGrupo1.Controls.Add(this.ppLabel2);
			this.ppBandGrupo1.Controls.Add(this.ppLabel3);
			this.ppBandGrupo1.Controls.Add(this.ppLabel4);
			this.ppBandGrupo1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ppBandGrupo1.Field = "CDCL";
			this.ppBandGrupo1.Location = new System.Drawing.Point(0, 15);
			this.ppBandGrupo1.Name = "ppBandGrupo1";
			this.ppBandGrupo1.PPGrupo = this.ppbpg_cliente;
			this.ppBandGrupo1.PPGrupoRodape = null;
			this.ppBandGrupo1.Print = true;
			this.ppBandGrupo1.Size = new System.Drawing.Size(240, 17);
			// 
			// ppLabel2
			// 
			this.ppLabel2.Ajustar = true;
			this.ppLabel2.BackColor = System.Drawing.Color.DodgerBlue;
			this.ppLabel2.CalculaGrupo = false;
			this.ppLabel2.DisplayFormat = "";
			this.ppLabel2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.ppLabel2.ForeColor = System.Drawing.Color.White;
			this.ppLabel2.Location = new System.Drawing.Point(0, 15);
			this.ppLabel2.Name = "ppLabel2";
			this.ppLabel2.Size = new System.Drawing.Size(240, 1);
			this.ppLabel2.Text = "\r\n";
			this.ppLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ppLabel3
			// 
			this.ppLabel3.Ajustar = true;
			this.ppLabel3.BackColor = System.Drawing.Color.White;
			this.ppLabel3.CalculaGrupo = false;
			this.ppLabel3.DisplayFormat = "";
			this.ppLabel3.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.ppLabel3.ForeColor = System.Drawing.Color.DodgerBlue;
			this.ppLabel3.Location = new System.Drawing.Point(153, 3);
			this.ppLabel3.Name = "ppLabel3";
			this.ppLabel3.Size = new System.Drawing.Size(52, 10);
			this.ppLabel3.Text = "Valor";
			// 
			// ppLabel4
			// 
			this.ppLabel4.Ajustar = true;
			this.ppLabel4.BackColor = System.Drawing.Color.White;
			this.ppLabel4.CalculaGrupo = false;
			this.ppLabel4.DisplayFormat = "";
			this.ppLabel4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.ppLabel4.ForeColor = System.Drawing.Color.DodgerBlue;
			this.ppLabel4.Location = new System.Drawing.Point(4, 3);
			this.ppLabel4.Name = "ppLabel4";
			this.ppLabel4.Size = new System.Drawing.Size(87, 10);
			this.ppLabel4.Text = "Data da Cotação";
			// 
			// btn_confirma
			// 
			this.btn_confirma.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.btn_confirma.BorderColor = System.Drawing.Color.Black;
			this.btn_confirma.BorderWidth = 0F;
			this.btn_confirma.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Cima;
			this.btn_confirma.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_confirma.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_confirma.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_confirma.FocusEnabled = false;
			this.btn_confirma.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_confirma.ForeColor = System.Drawing.Color.White;
			this.btn_confirma.Image = ((System.Drawing.Image)(resources.GetObject("btn_confirma.Image")));
			this.btn_confirma.ImageAlign = System.Landix.ImageButton.Align.Centro;
			this.btn_confirma.Location = new System.Drawing.Point(130, 4);
			this.btn_confirma.Name = "btn_confirma";
			this.btn_confirma.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_confirma.Size = new System.Drawing.Size(106, 26);
			this.btn_confirma.TabIndex = 13;
			this.btn_confirma.Text = "Confirmar";
			this.btn_confirma.TextAlign = System.Landix.ImageButton.Align.Centro;
			this.btn_confirma.Unificar = true;
			this.btn_confirma.WordRap = false;
			this.btn_confirma.Click += new System.EventHandler(this.btn_confirma_Click);
			// 
			// imageButton1
			// 
			this.imageButton1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.imageButton1.BorderColor = System.Drawing.Color.Black;
			this.imageButton1.BorderWidth = 0F;
			this.imageButton1.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Cima;
			this.imageButton1.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.imageButton1.FillStartColor = System.Drawing.Color.SeaShell;
			this.imageButton1.FocusColor = System.Drawing.SystemColors.Highlight;
			this.imageButton1.FocusEnabled = false;
			this.imageButton1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.imageButton1.ForeColor = System.Drawing.Color.White;
			this.imageButton1.Image = ((System.Drawing.Image)(resources.GetObject("imageButton1.Image")));
			this.imageButton1.ImageAlign = System.Landix.ImageButton.Align.Centro;
			this.imageButton1.Location = new System.Drawing.Point(3, 4);
			this.imageButton1.Name = "imageButton1";
			this.imageButton1.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.imageButton1.Size = new System.Drawing.Size(106, 26);
			this.imageButton1.TabIndex = 14;
			this.imageButton1.Text = "Cancelar";
			this.imageButton1.TextAlign = System.Landix.ImageButton.Align.Centro;
			this.imageButton1.Unificar = true;
			this.imageButton1.WordRap = false;
			this.imageButton1.Click += new System.EventHandler(this.imageButton1_Click);
			// 
			// pnl_botoes
			// 
			this.pnl_botoes.Controls.Add(this.ppLabel5);
			this.pnl_botoes.Controls.Add(this.imageButton1);
			this.pnl_botoes.Controls.Add(this.btn_confirma);
			this.pnl_botoes.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnl_botoes.Location = new System.Drawing.Point(0, 262);
			this.pnl_botoes.Name = "pnl_botoes";
			this.pnl_botoes.Size = new System.Drawing.Size(240, 32);
			// 
			// ppLabel5
			// 
			this.ppLabel5.Ajustar = true;
			this.ppLabel5.BackColor = System.Drawing.Color.DodgerBlue;
			this.ppLabel5.CalculaGrupo = false;
			this.ppLabel5.DisplayFormat = "";
			this.ppLabel5.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.ppLabel5.ForeColor = System.Drawing.Color.White;
			this.ppLabel5.Location = new System.Drawing.Point(0, 1);
			this.ppLabel5.Name = "ppLabel5";
			this.ppLabel5.Size = new System.Drawing.Size(240, 1);
			this.ppLabel5.Text = "\r\n";
			this.ppLabel5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panelAtencao
			// 
			this.panelAtencao.Controls.Add(this.label3);
			this.panelAtencao.Controls.Add(this.lbl_aviso);
			this.panelAtencao.Controls.Add(this.label1);
			this.panelAtencao.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAtencao.Location = new System.Drawing.Point(0, 18);
			this.panelAtencao.Name = "panelAtencao";
			this.panelAtencao.Size = new System.Drawing.Size(240, 69);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Navy;
			this.label3.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(0, 53);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(240, 13);
			this.label3.Text = "CONTAÇÕES";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbl_aviso
			// 
			this.lbl_aviso.BackColor = System.Drawing.Color.White;
			this.lbl_aviso.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.lbl_aviso.ForeColor = System.Drawing.Color.Navy;
			this.lbl_aviso.Location = new System.Drawing.Point(1, 15);
			this.lbl_aviso.Name = "lbl_aviso";
			this.lbl_aviso.Size = new System.Drawing.Size(236, 36);
			this.lbl_aviso.Text = "As Cotações Exibidas abaixo estão Pendentes a mais de X Dias e serão Excluidas cas" +
								 "o Prossiga com a Geração da Descarga!";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Red;
			this.label1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(0, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(238, 13);
			this.label1.Text = "ATENÇÃO ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Fo_RelatorioCotacoes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.pprelcotacoes);
			this.Controls.Add(this.panelAtencao);
			this.Controls.Add(this.pnl_botoes);
			this.Controls.Add(this.pnl_cabecalho);
			this.Controls.Add(this.tlb_botao);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.Name = "Fo_RelatorioCotacoes";
			this.Text = "Fo_RelatorioPedidosENotas";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_RelatorioCotacoes_Paint);
			this.Closed += new System.EventHandler(this.Fo_RelatorioComissoes_Closed);
			this.pnl_cabecalho.ResumeLayout(false);
			this.ppbpg_cliente.ResumeLayout(false);
			this.pprelcotacoes.ResumeLayout(false);
			this.ppBD_cotacoes.ResumeLayout(false);
			this.ppBandGrupo1.ResumeLayout(false);
			this.pnl_botoes.ResumeLayout(false);
			this.panelAtencao.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region constructor region		
		public Fo_RelatorioCotacoes()
		{
			if (global::System.Landix.Ldx_File.Existe(GlobalVars.img_fundo_240X296)) {_image=new Bitmap(GlobalVars.img_fundo_240X296);}				
			InitializeComponent();
			
			// Must run after InitializeComponent, since the transparent panels and labels it
			// configures only exist from that point on.
			PanelTransparente.Configura(this,_image);
			LabelTransparente.Configura(this,_image);
		}
		#endregion
		#region botao navegacao por pagina
		private void tlb_botao_ButtonClick_1(object sender, ToolBarButtonClickEventArgs e)
		{	
			// The button's position in Buttons picks the action, so changing the Buttons.Add order
			// in InitializeComponent changes what each button does.
			switch (tlb_botao.Buttons.IndexOf(e.Button))
			{
				case 0:{pprelcotacoes.Pages.First();break;}
				case 1:{pprelcotacoes.Pages.Prior();break;}
				case 2:{pprelcotacoes.Pages.Next();break;}
				case 3:{pprelcotacoes.Pages.Last();break;}
				case 4:{pprelcotacoes.Find();break;}
			}
		}
		#endregion
		#region libera memoria da classe
		private void Fo_RelatorioComissoes_Closed(object sender, System.EventArgs e)
		{
			// Runs on every close, whichever button set DialogResult.
			Class_Fo_RelatorioCotacoes.DestroyCloseForm();
		}
		#endregion
		#region eventos clicks
		private void imageButton1_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a modal form closes it.
			this.DialogResult = DialogResult.Cancel;
		}
		private void btn_confirma_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
		private void Fo_RelatorioCotacoes_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (_image!=null)
			{
				// The whole bitmap is the source and the client area is the target, so the image
				// is scaled to fill the form.
				e.Graphics.DrawImage(_image,this.ClientRectangle,new Rectangle(0,0,_image.Width,_image.Height),GraphicsUnit.Pixel);
			}
		}
		#endregion
	}
}
