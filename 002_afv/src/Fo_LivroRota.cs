/*
 * Builds a 240-pixel-wide route-book screen from top to bottom: a header label, a filter area
 * (route combo, ordering combo, search box and a statistics strip), a team combo, a client grid, a
 * row of five image buttons and four info labels. The constructor loads a background bitmap only
 * if its file exists, then runs InitializeComponent, then creates, styles and adds the buttons,
 * and last passes the bitmap to the transparent panel and label helpers. Paint stretches that
 * bitmap over the client area. Each click, selection and grid handler calls a static method on
 * Class_Fo_LivroRota, or on Class_Fo_Mensagem for message sync, so the form itself makes no
 * business decisions; closing calls DestroyCloseForm.
 */
using System;
using System.Drawing;
using System.Landix;
using System.ComponentModel;
using System.Windows.Forms;



namespace afv {
/// <summary>
/// Most controls are public fields, so code outside the form can read and change them directly; the
/// static controller methods are called with no arguments, apart from the menu sync call that
/// passes this form.
/// </summary>
public class Fo_LivroRota : System.Windows.Forms.Form {

	// Bitmap de fundo
	Bitmap _image;
	// Controle de Buttons
	public ImageButton btn_buscacliente;
	/// <summary>
	/// The five ImageButton fields are not created in InitializeComponent; the constructor creates
	/// them after it runs, so they are still null while InitializeComponent executes.
	/// </summary>
	public ImageButton btn_motivonaovenda;


	public ImageButton btn_cadcliente;
	public ImageButton btn_pedido;
	public ImageButton btn_dadoscliente;
	private System.ComponentModel.IContainer components;
	private System.Landix.PanelTransparente panelTransparente2;
	public System.Landix.LabelTransparente lbl_info;
	private System.Landix.PanelTransparente pnl_cliente;
	private System.Windows.Forms.MenuItem menuItem1;
	/// <summary>
	/// Fills the space between the top panels and the bottom panels through panel3; moving the
	/// current cell calls OnChangeGridCliente and a double-click opens Pedido.
	/// </summary>
	public System.Windows.Forms.DataGrid dtg_cliente;
	/// <summary>
	/// Holds three fixed orderings added in InitializeComponent; changing the selection calls
	/// OnChangeComboBusca, the same target used by the team combo.
	/// </summary>
	public System.Windows.Forms.ComboBox cbx_ordem;
	/// <summary>
	/// The four info labels sit in panelTransparente2 at y 0, 14, 28 and 42, each 14 pixels high,
	/// so together they take 56 of the panel's 58 pixels.
	/// </summary>
	public LabelTransparente lbl_inf4;
	public LabelTransparente lbl_inf3;
	public LabelTransparente lbl_inf2;
	public LabelTransparente lbl_inf1;
	/// <summary>
	/// Docked at the bottom with a height of 24; it is empty after InitializeComponent and gets its
	/// buttons in the constructor.
	/// </summary>
	public System.Landix.PanelTransparente pnl_botoes;
	public System.Windows.Forms.MainMenu mnu_livrorota;
	public MenuItem mnu_motivonvenda;
	public MenuItem mnu_pedido;
	public System.Landix.PanelTransparente pnl_cabecalho;
	public MenuItem mnu_mensagem;
	/// <summary>
	/// Despite its name this is the "Sincronizar" submenu, whose only child is mnu_syncmsg.
	/// </summary>
	public MenuItem mnu_TesteTande;
	public MenuItem mnu_buscaclientes;
	public MenuItem mnu_mclientes;
	public MenuItem mnu_pesquisa;
	public MenuItem mnu_mnvendageral;
	public MenuItem mnu_syncmsg;
	public MenuItem mnu_backup;
	public MenuItem mnu_clienteVis;
	public MenuItem mnu_clienteinc;
	public MenuItem mnu_clienteedi;
	public MenuItem mnu_clienteexc;
	public MenuItem mnu_mural;
	public MenuItem mnu_consultas;
	public MenuItem mnu_cliente;
	/// <summary>
	/// Limited to 50 characters; no event handler is attached to it on this form.
	/// </summary>
	public TextBox txt_busca;
	public MenuItem mnu_relatorios;
	public MenuItem mnu_trans;
	public MenuItem mnu_ntrans;
	/// <summary>
	/// Docked at the top below pnl_cliente with a height of 24, and holds only cbx_equipe.
	/// </summary>
	public System.Windows.Forms.Panel pnl_super;
	public ComboBox cbx_equipe;
	/// <summary>
	/// Unlike the other combos, a selection change here calls OnChangeComboRotas rather than
	/// OnChangeComboBusca.
	/// </summary>
	public ComboBox cbx_rota;
	private Panel panel3;
	public System.Landix.PanelTransparente pnl_exec;
	public System.Windows.Forms.Label lbl_statistica;
	public MenuItem mnu_acompvendas;
	public MenuItem mnu_mantercontato;



	/// <summary>
	/// The bitmap is loaded before InitializeComponent, so _image stays null when the file is
	/// missing, and Paint and the Configura helpers then receive null.
	/// </summary>
	public Fo_LivroRota() {

		// Carrega a imagem de acordo com o tamanho da tela
		if(System.Landix.Ldx_File.Existe( GlobalVars.img_fundo_240X296 ))
			_image = new Bitmap(GlobalVars.img_fundo_240X296);


			// Must run before the button block below, because pnl_botoes is created here; adding
			// buttons to it earlier would throw a NullReferenceException.
			InitializeComponent();
    
    	// Cria os Buttons  
		btn_pedido = new ImageButton();

    	// Cria os Buttons  
    	btn_dadoscliente = new ImageButton();
    
    	// Cria os Buttons  
    	btn_cadcliente = new ImageButton();

    	// Cria os Buttons  
    	btn_motivonaovenda = new ImageButton();
    
    	// Cria os Buttons  
    	btn_buscacliente = new ImageButton();

    	// 
    	// btn_cadcliente
    	// 
    	this.btn_cadcliente.BackColor = Color.FromArgb(51,153,211);
			// All five buttons get the same colours, gradient, font and size; they differ only in
			// Location, TabIndex, Text and Click handler.
			this.btn_cadcliente.BorderColor = Color.Black;
			this.btn_cadcliente.BorderWidth = 0F;
			this.btn_cadcliente.FillDirection =  Ldx_GradientFill.FillDirection.HORIZONTAL;
			this.btn_cadcliente.FillEndColor = Color.DodgerBlue;
			this.btn_cadcliente.FillStartColor = Color.SeaShell;
			this.btn_cadcliente.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_cadcliente.FocusEnabled = false;
			this.btn_cadcliente.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_cadcliente.ForeColor = Color.White;
			this.btn_cadcliente.Image = null;
			this.btn_cadcliente.ImageAlign = ImageButton.Align.BOTTOM;
			// Width 59 puts the top-row buttons at x 1, 121 and 182 inside the 240-pixel panel.
			this.btn_cadcliente.Location = new System.Drawing.Point(182, 3);
			this.btn_cadcliente.Name = "btn_cadcliente";
			this.btn_cadcliente.SelBackColor = System.Drawing.Color.LightGray;
			this.btn_cadcliente.Size = new System.Drawing.Size(59, 21);
			this.btn_cadcliente.TabIndex = 3;
			this.btn_cadcliente.Text = "Cad. Cli";
			this.btn_cadcliente.TextAlign = ImageButton.Align.CENTER;
			this.btn_cadcliente.Unificar = false;
			this.btn_cadcliente.WordRap = false;
			// btn_cadcliente_Click opens the client record only in VISUALIZAR mode; include, edit
			// and delete are reachable only through the Cadastro de Clientes submenu.
			this.btn_cadcliente.Click += new System.EventHandler(this.btn_cadcliente_Click);

    	// 
    	// btn_motivonaovenda
    	// 
    	this.btn_motivonaovenda.BackColor = Color.FromArgb(51,153,211);
			this.btn_motivonaovenda.BorderColor = Color.Black;
			this.btn_motivonaovenda.BorderWidth = 0F;
			this.btn_motivonaovenda.FillDirection =  Ldx_GradientFill.FillDirection.HORIZONTAL;
			this.btn_motivonaovenda.FillEndColor = Color.DodgerBlue;
			this.btn_motivonaovenda.FillStartColor = Color.SeaShell;
			this.btn_motivonaovenda.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_motivonaovenda.FocusEnabled = false;
			this.btn_motivonaovenda.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_motivonaovenda.ForeColor = Color.White;
			this.btn_motivonaovenda.Image = null;
			this.btn_motivonaovenda.ImageAlign = ImageButton.Align.BOTTOM;
			this.btn_motivonaovenda.Location = new System.Drawing.Point(121, 2);
			this.btn_motivonaovenda.Name = "btn_motivonaovenda";
			this.btn_motivonaovenda.SelBackColor = System.Drawing.Color.LightGray;
			this.btn_motivonaovenda.Size = new System.Drawing.Size(59, 21);
			this.btn_motivonaovenda.TabIndex = 2;
			this.btn_motivonaovenda.Text = "Não Vend.";
			this.btn_motivonaovenda.TextAlign = ImageButton.Align.CENTER;
			this.btn_motivonaovenda.Unificar = false;
			this.btn_motivonaovenda.WordRap = false;
			// Both this button and the mnu_motivonvenda menu item call MotivoNaoVenda.
			this.btn_motivonaovenda.Click += new System.EventHandler(this.btn_motivonaovenda_Click);

    	// 
    	// btn_buscacliente
    	// 
    	this.btn_buscacliente.BackColor = Color.FromArgb(51,153,211);
			this.btn_buscacliente.BorderColor = Color.Black;
			this.btn_buscacliente.BorderWidth = 0F;
			this.btn_buscacliente.FillDirection =  Ldx_GradientFill.FillDirection.HORIZONTAL;
			this.btn_buscacliente.FillEndColor = Color.DodgerBlue;
			this.btn_buscacliente.FillStartColor = Color.SeaShell;
			this.btn_buscacliente.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_buscacliente.FocusEnabled = false;
			this.btn_buscacliente.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_buscacliente.ForeColor = Color.White;
			this.btn_buscacliente.Image = null;
			this.btn_buscacliente.ImageAlign = ImageButton.Align.BOTTOM;
			this.btn_buscacliente.Location = new System.Drawing.Point(1, 2);
			this.btn_buscacliente.Name = "btn_buscacliente";
			this.btn_buscacliente.SelBackColor = System.Drawing.Color.LightGray;
			this.btn_buscacliente.Size = new System.Drawing.Size(59, 21);
			this.btn_buscacliente.TabIndex = 0;
			this.btn_buscacliente.Text = "Busca Cli.";
			this.btn_buscacliente.TextAlign = ImageButton.Align.CENTER;
			this.btn_buscacliente.Unificar = false;
			this.btn_buscacliente.WordRap = false;
			// Same target as the Buscar Clientes menu item.
			this.btn_buscacliente.Click += new System.EventHandler(this.btn_buscacliente_Click);

    	// 
    	// btn_pedido
    	// 
    	this.btn_pedido.BackColor = Color.FromArgb(51,153,211);
			this.btn_pedido.BorderColor = Color.Black;
			this.btn_pedido.BorderWidth = 0F;
			this.btn_pedido.FillDirection =  Ldx_GradientFill.FillDirection.HORIZONTAL;
			this.btn_pedido.FillEndColor = Color.DodgerBlue;
			this.btn_pedido.FillStartColor = Color.SeaShell;
			this.btn_pedido.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_pedido.FocusEnabled = false;
			this.btn_pedido.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_pedido.ForeColor = Color.White;
			this.btn_pedido.Image = null;
			this.btn_pedido.ImageAlign = ImageButton.Align.BOTTOM;
			this.btn_pedido.Location = new System.Drawing.Point(181, 14);
			this.btn_pedido.Name = "btn_pedido";
			this.btn_pedido.SelBackColor = System.Drawing.Color.LightGray;
			this.btn_pedido.Size = new System.Drawing.Size(59, 21);
			this.btn_pedido.TabIndex = 7;
			this.btn_pedido.Text = "Pedido";
			this.btn_pedido.TextAlign = ImageButton.Align.CENTER;
			this.btn_pedido.Unificar = false;
			this.btn_pedido.WordRap = false;
			// Same target as the mnu_pedido menu item and a double-click on the grid.
			this.btn_pedido.Click += new System.EventHandler(this.btn_pedido_Click);

    	// 
    	// btn_dadoscliente
    	// 
    	this.btn_dadoscliente.BackColor = Color.FromArgb(51,153,211);
			this.btn_dadoscliente.BorderColor = Color.Black;
			this.btn_dadoscliente.BorderWidth = 0F;
			this.btn_dadoscliente.FillDirection =  Ldx_GradientFill.FillDirection.HORIZONTAL;
			this.btn_dadoscliente.FillEndColor = Color.DodgerBlue;
			this.btn_dadoscliente.FillStartColor = Color.SeaShell;
			this.btn_dadoscliente.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_dadoscliente.FocusEnabled = false;
			this.btn_dadoscliente.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_dadoscliente.ForeColor = Color.White;
			this.btn_dadoscliente.Image = null;
			this.btn_dadoscliente.ImageAlign = ImageButton.Align.BOTTOM;
			this.btn_dadoscliente.Location = new System.Drawing.Point(1, 14);
			this.btn_dadoscliente.Name = "btn_dadoscliente";
			this.btn_dadoscliente.SelBackColor = System.Drawing.Color.LightGray;
			this.btn_dadoscliente.Size = new System.Drawing.Size(59, 21);
			this.btn_dadoscliente.TabIndex = 4;
			this.btn_dadoscliente.Text = "Consultas";
			// Subscribing to Click before the remaining style properties are set has no effect on
			// behaviour; the handler only runs on a later click.
			this.btn_dadoscliente.Click += new System.EventHandler(this.btn_dadoscliente_Click);
			this.btn_dadoscliente.TextAlign = ImageButton.Align.CENTER;
			this.btn_dadoscliente.Unificar = false;
			this.btn_dadoscliente.WordRap = false;


		// Buttons go into pnl_botoes after InitializeComponent has created it, and before the
		// Configura calls receive the form.
		this.pnl_botoes.Controls.Add(this.btn_pedido);
		this.pnl_botoes.Controls.Add(this.btn_dadoscliente);
		this.pnl_botoes.Controls.Add(this.btn_cadcliente);
		this.pnl_botoes.Controls.Add(this.btn_motivonaovenda);
		this.pnl_botoes.Controls.Add(this.btn_buscacliente);

    	// Configura painel transparente
    	PanelTransparente.Configura(this,_image);

    	// Configura Label
    	LabelTransparente.Configura(this,_image);
		}

	/// <summary>
	/// Scales the whole bitmap, from (0,0) to its full width and height, into ClientRectangle; for
	/// example, a 240x296 bitmap on the 240x294 client area is squeezed by 2 pixels vertically.
	/// With no bitmap, nothing is drawn here.
	/// </summary>
	private void Fo_LivroRota_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {

		// Desenha o fundo com a imagem do bitmap
    	if(_image != null)
        	e.Graphics.DrawImage(_image,this.ClientRectangle,new Rectangle(0,0,_image.Width,_image.Height),GraphicsUnit.Pixel);
		}

	/// <summary>
	/// Raised after the form has closed; it lets the controller release its link to this form.
	/// </summary>
	private void Fo_LivroRota_Closed(object sender, System.EventArgs e) {

		// Elimina Classe de controle do form
		Class_Fo_LivroRota.DestroyCloseForm();
	}
 
	/// <summary>
	/// Each handler below is one line that forwards to a controller method; several user actions
	/// share a target, such as Pedido for the button, the menu item and the grid double-click.
	/// </summary>
	private void cbx_ordem_SelectedIndexChanged(object sender, System.EventArgs e) {Class_Fo_LivroRota.OnChangeComboBusca();}
	private void dtg_cliente_CurrentCellChanged(object sender, System.EventArgs e) {Class_Fo_LivroRota.OnChangeGridCliente();}
	private void btn_buscacliente_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.BuscaCliente();}
	private void btn_dadoscliente_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ConsultaCliente();}
	private void btn_pedido_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.Pedido();}
	private void mnu_motivonvenda_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.MotivoNaoVenda();}
	/// <summary>
	/// Wired to the mnu_pedido menu item in InitializeComponent.
	/// </summary>
	private void menuItem3_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.Pedido();}
	private void btn_motivonaovenda_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.MotivoNaoVenda();}
	private void btn_cadcliente_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ClienteDinamico(Modulo.TPAcao.VISUALIZAR);}
	private void mnu_clienteVis_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ClienteDinamico(Modulo.TPAcao.VISUALIZAR);}
	private void mnu_clienteinc_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ClienteDinamico(Modulo.TPAcao.INCLUIR);}
	private void mnu_clienteedi_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ClienteDinamico(Modulo.TPAcao.EDITAR);}
	private void mnu_clienteexc_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ClienteDinamico(Modulo.TPAcao.EXCLUIR);}
	private void mnu_mensagem_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.Mensagem();}
	/// <summary>
	/// Wired to mnu_pesquisa in InitializeComponent.
	/// </summary>
	private void mnu_pesq_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.Pesquisa();}
	private void mnu_buscaclientes_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.BuscaCliente();}
	private void mnu_mnvendageral_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.MotivoNaoVendaTodos();}
	/// <summary>
	/// Passes this form and TPSYNCMSG.AMBOS, the only call here that leaves Class_Fo_LivroRota.
	/// </summary>
	private void mnu_syncmsg_Click(object sender, System.EventArgs e) {Class_Fo_Mensagem.SincronizarMensagem(this, TPSYNCMSG.AMBOS);}
	private void mnu_buscaclientes_Click_1(object sender, System.EventArgs e) {Class_Fo_LivroRota.BuscaCliente();}
	private void mnu_backup_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.RealizaBackup();}
	private void cbx_dia_SelectedIndexChanged(object sender, System.EventArgs e) {Class_Fo_LivroRota.OnChangeComboBusca();}
	private void cbx_semana_SelectedIndexChanged(object sender, System.EventArgs e) {Class_Fo_LivroRota.OnChangeComboBusca();}
	private void cbx_cidade_SelectedIndexChanged(object sender, System.EventArgs e) {Class_Fo_LivroRota.OnChangeComboBusca();}
	private void mnu_consultageral_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ConsultaCliente();}
	private void mnu_consultatitulos_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ConsultaCliente();}
	private void mnu_consultapedanterior_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ConsultaCliente();}
  /// <summary>
  /// Wired to the Mural de Informações menu item.
  /// </summary>
  private void mnu_mural_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ExibirMuralDeInformacoes();}
	private void mnu_clienteVis_Click_1(object sender, System.EventArgs e) {Class_Fo_LivroRota.ClienteDinamico(Modulo.TPAcao.VISUALIZAR);}
	private void mnu_clienteinc_Click_1(object sender, System.EventArgs e) {Class_Fo_LivroRota.ClienteDinamico(Modulo.TPAcao.INCLUIR);}
	private void mnu_clienteedi_Click_1(object sender, System.EventArgs e) {Class_Fo_LivroRota.ClienteDinamico(Modulo.TPAcao.EDITAR);}
	private void mnu_clienteexc_Click_1(object sender, System.EventArgs e) {Class_Fo_LivroRota.ClienteDinamico(Modulo.TPAcao.EXCLUIR);}
	/// <summary>
	/// Same ConsultaCliente target as the Consultas button.
	/// </summary>
	private void mnu_consultas_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ConsultaCliente();}
	private void btn_ok_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.SelecionaClientes();}
	/// <summary>
	/// Opening a pedido by double-click uses the grid's current row as the controller sees it.
	/// </summary>
	private void dtg_cliente_DoubleClick(object sender, System.EventArgs e) {Class_Fo_LivroRota.Pedido();}
	/// <summary>
	/// true asks for the report of transmitted orders and false, on the next line, for the report
	/// of orders not yet transmitted.
	/// </summary>
	private void mnu_trans_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.RelatorioPedidosTrans( true );}
	private void mnu_ntrans_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.RelatorioPedidosTrans( false );}
	/// <summary>
	/// Changing the route is routed to its own controller method, separate from the search-refresh
	/// path.
	/// </summary>
	private void cbx_rota_SelectedIndexChanged(object sender, System.EventArgs e){Class_Fo_LivroRota.OnChangeComboRotas();}
	private void cbx_equipe_SelectedIndexChanged(object sender, System.EventArgs e){Class_Fo_LivroRota.OnChangeComboBusca();}
	private void mnu_acompvendas_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.RelatorioAcompVendas();}
	/// <summary>
	/// Wired to the Contatos item inside the Cadastro de Clientes submenu.
	/// </summary>
	private void mnu_mantercontato_Click(object sender, System.EventArgs e) {Class_Fo_LivroRota.ManterContatos();}

	#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only when called through Dispose(), not from a finalizer, so
			// managed components are released only then.
			if( disposing )
			{
				// components is checked for null because nothing assigns it in the code shown.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs on both paths so the base Form always releases its own resources.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mnu_livrorota = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnu_buscaclientes = new System.Windows.Forms.MenuItem();
			this.mnu_mensagem = new System.Windows.Forms.MenuItem();
			this.mnu_mural = new System.Windows.Forms.MenuItem();
			this.mnu_relatorios = new System.Windows.Forms.MenuItem();
			this.mnu_trans = new System.Windows.Forms.MenuItem();
			this.mnu_ntrans = new System.Windows.Forms.MenuItem();
			this.mnu_acompvendas = new System.Windows.Forms.MenuItem();
			this.mnu_backup = new System.Windows.Forms.MenuItem();
			this.mnu_TesteTande = new System.Windows.Forms.MenuItem();
			this.mnu_syncmsg = new System.Windows.Forms.MenuItem();
			this.mnu_mclientes = new System.Windows.Forms.MenuItem();
			this.mnu_pedido = new System.Windows.Forms.MenuItem();
			this.mnu_motivonvenda = new System.Windows.Forms.MenuItem();
			this.mnu_mnvendageral = new System.Windows.Forms.MenuItem();
			this.mnu_cliente = new System.Windows.Forms.MenuItem();
			this.mnu_clienteVis = new System.Windows.Forms.MenuItem();
			this.mnu_clienteinc = new System.Windows.Forms.MenuItem();
			this.mnu_clienteedi = new System.Windows.Forms.MenuItem();
			this.mnu_clienteexc = new System.Windows.Forms.MenuItem();
			this.mnu_mantercontato = new System.Windows.Forms.MenuItem();
			this.mnu_consultas = new System.Windows.Forms.MenuItem();
			this.mnu_pesquisa = new System.Windows.Forms.MenuItem();
			this.pnl_cliente = new System.Landix.PanelTransparente();
			this.cbx_rota = new System.Windows.Forms.ComboBox();
			this.txt_busca = new System.Windows.Forms.TextBox();
			this.cbx_ordem = new System.Windows.Forms.ComboBox();
			this.pnl_exec = new System.Landix.PanelTransparente();
			this.lbl_statistica = new System.Windows.Forms.Label();
			this.dtg_cliente = new System.Windows.Forms.DataGrid();
			this.pnl_botoes = new System.Landix.PanelTransparente();
			this.panelTransparente2 = new System.Landix.PanelTransparente();
			this.lbl_inf4 = new System.Landix.LabelTransparente();
			this.lbl_inf3 = new System.Landix.LabelTransparente();
			this.lbl_inf2 = new System.Landix.LabelTransparente();
			this.lbl_inf1 = new System.Landix.LabelTransparente();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_info = new System.Landix.LabelTransparente();
			this.pnl_super = new System.Windows.Forms.Panel();
			this.cbx_equipe = new System.Windows.Forms.ComboBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pnl_cliente.SuspendLayout();
			this.pnl_exec.SuspendLayout();
			this.panelTransparente2.SuspendLayout();
			this.pnl_cabecalho.SuspendLayout();
			this.pnl_super.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnu_livrorota
			// 
			this.mnu_livrorota.MenuItems.Add(this.menuItem1);
			this.mnu_livrorota.MenuItems.Add(this.mnu_mclientes);
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.mnu_buscaclientes);
			this.menuItem1.MenuItems.Add(this.mnu_mensagem);
			this.menuItem1.MenuItems.Add(this.mnu_mural);
			this.menuItem1.MenuItems.Add(this.mnu_relatorios);
			this.menuItem1.MenuItems.Add(this.mnu_backup);
			this.menuItem1.MenuItems.Add(this.mnu_TesteTande);
			this.menuItem1.Text = "Menu";
			// 
			// mnu_buscaclientes
			// 
			this.mnu_buscaclientes.Text = "Buscar Clientes";
			this.mnu_buscaclientes.Click += new System.EventHandler(this.mnu_buscaclientes_Click_1);
			// 
			// mnu_mensagem
			// 
			this.mnu_mensagem.Text = "Mensagem";
			this.mnu_mensagem.Click += new System.EventHandler(this.mnu_mensagem_Click);
			// 
			// mnu_mural
			// 
			this.mnu_mural.Text = "Mural de Informações";
			this.mnu_mural.Click += new System.EventHandler(this.mnu_mural_Click);
			// 
			// mnu_relatorios
			// 
			this.mnu_relatorios.MenuItems.Add(this.mnu_trans);
			this.mnu_relatorios.MenuItems.Add(this.mnu_ntrans);
			this.mnu_relatorios.MenuItems.Add(this.mnu_acompvendas);
			this.mnu_relatorios.Text = "Relatórios";
			// 
			// mnu_trans
			// 
			this.mnu_trans.Text = "Transmitidos";
			this.mnu_trans.Click += new System.EventHandler(this.mnu_trans_Click);
			// 
			// mnu_ntrans
			// 
			this.mnu_ntrans.Text = "Não Transmitidos";
			this.mnu_ntrans.Click += new System.EventHandler(this.mnu_ntrans_Click);
			// 
			// mnu_acompvendas
			// 
			this.mnu_acompvendas.Text = "Acompanhamento Vendas";
			this.mnu_acompvendas.Click += new System.EventHandler(this.mnu_acompvendas_Click);
			// 
			// mnu_backup
			// 
			this.mnu_backup.Text = "Realizar Backup Dados";
			this.mnu_backup.Click += new System.EventHandler(this.mnu_backup_Click);
			// 
			// mnu_TesteTande
			// 
			this.mnu_TesteTande.MenuItems.Add(this.mnu_syncmsg);
			this.mnu_TesteTande.Text = "Sincronizar";
			// 
			// mnu_syncmsg
			// 
			this.mnu_syncmsg.Text = "Mensagem";
			this.mnu_syncmsg.Click += new System.EventHandler(this.mnu_syncmsg_Click);
			// 
			// mnu_mclientes
			// 
			this.mnu_mclientes.MenuItems.Add(this.mnu_pedido);
			this.mnu_mclientes.MenuItems.Add(this.mnu_motivonvenda);
			this.mnu_mclientes.MenuItems.Add(this.mnu_mnvendageral);
			this.mnu_mclientes.MenuItems.Add(this.mnu_cliente);
			this.mnu_mclientes.MenuItems.Add(this.mnu_consultas);
			this.mnu_mclientes.MenuItems.Add(this.mnu_pesquisa);
			this.mnu_mclientes.Text = "Clientes";
			// 
			// mnu_pedido
			// 
			this.mnu_pedido.Text = "Pedido";
			this.mnu_pedido.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// mnu_motivonvenda
			// 
			this.mnu_motivonvenda.Text = "Motivo de Não Venda";
			this.mnu_motivonvenda.Click += new System.EventHandler(this.mnu_motivonvenda_Click);
			// 
			// mnu_mnvendageral
			// 
			this.mnu_mnvendageral.Text = "Motivo de Não Venda Geral";
			this.mnu_mnvendageral.Click += new System.EventHandler(this.mnu_mnvendageral_Click);
			// 
			// mnu_cliente
			// 
			this.mnu_cliente.MenuItems.Add(this.mnu_clienteVis);
			this.mnu_cliente.MenuItems.Add(this.mnu_clienteinc);
			this.mnu_cliente.MenuItems.Add(this.mnu_clienteedi);
			this.mnu_cliente.MenuItems.Add(this.mnu_clienteexc);
			this.mnu_cliente.MenuItems.Add(this.mnu_mantercontato);
			this.mnu_cliente.Text = "Cadastro de Clientes";
			// 
			// mnu_clienteVis
			// 
			this.mnu_clienteVis.Text = "Visualizar";
			this.mnu_clienteVis.Click += new System.EventHandler(this.mnu_clienteVis_Click_1);
			// 
			// mnu_clienteinc
			// 
			this.mnu_clienteinc.Text = "Novo";
			this.mnu_clienteinc.Click += new System.EventHandler(this.mnu_clienteinc_Click_1);
			// 
			// mnu_clienteedi
			// 
			this.mnu_clienteedi.Text = "Alterar";
			this.mnu_clienteedi.Click += new System.EventHandler(this.mnu_clienteedi_Click_1);
			// 
			// mnu_clienteexc
			// 
			this.mnu_clienteexc.Text = "Excluir";
			this.mnu_clienteexc.Click += new System.EventHandler(this.mnu_clienteexc_Click_1);
			// 
			// mnu_mantercontato
			// 
			this.mnu_mantercontato.Text = "Contatos";
			this.mnu_mantercontato.Click += new System.EventHandler(this.mnu_mantercontato_Click);
			// 
			// mnu_consultas
			// 
			this.mnu_consultas.Text = "Consultas";
			this.mnu_consultas.Click += new System.EventHandler(this.mnu_consultas_Click);
			// 
			// mnu_pesquisa
			// 
			this.mnu_pesquisa.Text = "Pesquisa";
			this.mnu_pesquisa.Click += new System.EventHandler(this.mnu_pesq_Click);
			// 
			// pnl_cliente
			// 
			this.pnl_cliente.Controls.Add(this.cbx_rota);
			this.pnl_cliente.Controls.Add(this.txt_busca);
			this.pnl_cliente.Controls.Add(this.cbx_ordem);
			this.pnl_cliente.Controls.Add(this.pnl_exec);
			this.pnl_cliente.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cliente.Location = new System.Drawing.Point(0, 20);
			this.pnl_cliente.Name = "pnl_cliente";
			this.pnl_cliente.Size = new System.Drawing.Size(240, 60);
			// 
			// cbx_rota
			// 
			this.cbx_rota.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cbx_rota.Location = new System.Drawing.Point(3, 39);
			this.cbx_rota.Name = "cbx_rota";
			this.cbx_rota.Size = new System.Drawing.Size(234, 20);
			this.cbx_rota.TabIndex = 0;
			this.cbx_rota.SelectedIndexChanged += new System.EventHandler(this.cbx_rota_SelectedIndexChanged);
			// 
			// txt_busca
			// 
			this.txt_busca.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txt_busca.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txt_busca.Location = new System.Drawing.Point(113, 17);
			this.txt_busca.MaxLength = 50;
			this.txt_busca.Name = "txt_busca";
			this.txt_busca.Size = new System.Drawing.Size(123, 19);
			this.txt_busca.TabIndex = 0;
			// 
			// cbx_ordem
			// 
			this.cbx_ordem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbx_ordem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cbx_ordem.Items.Add("Razão Social");
			this.cbx_ordem.Items.Add("Nome Fantasia");
			this.cbx_ordem.Items.Add("Agenda Visitas");
			this.cbx_ordem.Location = new System.Drawing.Point(3, 17);
			this.cbx_ordem.Name = "cbx_ordem";
			this.cbx_ordem.Size = new System.Drawing.Size(107, 20);
			this.cbx_ordem.TabIndex = 1;
			this.cbx_ordem.SelectedIndexChanged += new System.EventHandler(this.cbx_ordem_SelectedIndexChanged);
			// 
			// pnl_exec
			// 
			this.pnl_exec.Controls.Add(this.lbl_statistica);
			this.pnl_exec.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_exec.Location = new System.Drawing.Point(0, 0);
			this.pnl_exec.Name = "pnl_exec";
			this.pnl_exec.Size = new System.Drawing.Size(240, 16);
			// 
			// lbl_statistica
			// 
			this.lbl_statistica.BackColor = System.Drawing.Color.Navy;
			this.lbl_statistica.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbl_statistica.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lbl_statistica.ForeColor = System.Drawing.Color.Gold;
			this.lbl_statistica.Location = new System.Drawing.Point(0, 0);
			this.lbl_statistica.Name = "lbl_statistica";
			this.lbl_statistica.Size = new System.Drawing.Size(240, 14);
			this.lbl_statistica.Text = "CLI[10]   PED[5]   NVIS[2]    NVEN[3] ";
			// 
			// dtg_cliente
			// 
			this.dtg_cliente.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dtg_cliente.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtg_cliente.Location = new System.Drawing.Point(0, 0);
			this.dtg_cliente.Name = "dtg_cliente";
			this.dtg_cliente.RowHeadersVisible = false;
			this.dtg_cliente.Size = new System.Drawing.Size(240, 108);
			this.dtg_cliente.TabIndex = 4;
			this.dtg_cliente.DoubleClick += new System.EventHandler(this.dtg_cliente_DoubleClick);
			this.dtg_cliente.CurrentCellChanged += new System.EventHandler(this.dtg_cliente_CurrentCellChanged);
			// 
			// pnl_botoes
			// 
			this.pnl_botoes.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.pnl_botoes.Location = new global::System.Drawing.Point(0, 212);
			this.pnl_botoes.Name = "pnl_botoes";
			this.pnl_botoes.Size = new global::System.Drawing.Size(240, 24);
			// 
			// panelTransparente2
			// 
			this.panelTransparente2.Controls.Add(this.lbl_inf4);
			this.panelTransparente2.Controls.Add(this.lbl_inf3);
			this.panelTransparente2.Controls.Add(this.lbl_inf2);
			this.panelTransparente2.Controls.Add(this.lbl_inf1);
			this.panelTransparente2.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.panelTransparente2.Location = new global::System.Drawing.Point(0, 236);
			this.panelTransparente2.Name = "panelTransparente2";
			this.panelTransparente2.Size = new global::System.Drawing.Size(240, 58);
			// 
			// lbl_inf4
			// 
			this.lbl_inf4.Font = new global::System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
			this.lbl_inf4.Location = new global::System.Drawing.Point(2, 42);
			this.lbl_inf4.Name = "lbl_inf4";
			this.lbl_inf4.Size = new global::System.Drawing.Size(235, 14);
			this.lbl_inf4.TabIndex = 3;
			this.lbl_inf4.Text = "labelTransparente4";
			this.lbl_inf4.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
			// 
			// lbl_inf3
			// 
			this.lbl_inf3.Font = new global::System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
			this.lbl_inf3.Location = new global::System.Drawing.Point(2, 28);
			this.lbl_inf3.Name = "lbl_inf3";
			this.lbl_inf3.Size = new global::System.Drawing.Size(235, 14);
			this.lbl_inf3.TabIndex = 2;
			this.lbl_inf3.Text = "labelTransparente3";
			this.lbl_inf3.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
			// 
			// lbl_inf2
			// 
			this.lbl_inf2.Font = new global::System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
			this.lbl_inf2.Location = new global::System.Drawing.Point(2, 14);
			this.lbl_inf2.Name = "lbl_inf2";
			this.lbl_inf2.Size = new global::System.Drawing.Size(235, 14);
			this.lbl_inf2.TabIndex = 1;
			this.lbl_inf2.Text = "labelTransparente2";
			this.lbl_inf2.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
			// 
			// lbl_inf1
			// 
			this.lbl_inf1.Font = new global::System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
			this.lbl_inf1.Location = new global::System.Drawing.Point(2, 0);
			this.lbl_inf1.Name = "lbl_inf1";
			this.lbl_inf1.Size = new global::System.Drawing.Size(235, 14);
			this.lbl_inf1.TabIndex = 0;
			this.lbl_inf1.Text = "labelTransparente1";
			this.lbl_inf1.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_info);
			this.pnl_cabecalho.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new global::System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new global::System.Drawing.Size(240, 20);
			// 
			// lbl_info
			// 
			this.lbl_info.Font = new global::System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Bold);
			this.lbl_info.ForeColor = global::System.Drawing.Color.White;
			this.lbl_info.Location = new global::System.Drawing.Point(3, 3);
			this.lbl_info.Name = "lbl_info";
			this.lbl_info.Size = new global::System.Drawing.Size(176, 14);
			this.lbl_info.TabIndex = 0;
			this.lbl_info.Text = "Livro de Rotas";
			this.lbl_info.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
			// 
			// pnl_super
			// 
			this.pnl_super.Controls.Add(this.cbx_equipe);
			this.pnl_super.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.pnl_super.Location = new global::System.Drawing.Point(0, 80);
			this.pnl_super.Name = "pnl_super";
			this.pnl_super.Size = new global::System.Drawing.Size(240, 24);
			// 
			// cbx_equipe
			// 
			this.cbx_equipe.Font = new global::System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
			this.cbx_equipe.Location = new global::System.Drawing.Point(3, 2);
			this.cbx_equipe.Name = "cbx_equipe";
			this.cbx_equipe.Size = new global::System.Drawing.Size(233, 20);
			this.cbx_equipe.TabIndex = 1;
			this.cbx_equipe.SelectedIndexChanged += new global::System.EventHandler(this.cbx_equipe_SelectedIndexChanged);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.dtg_cliente);
			this.panel3.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new global::System.Drawing.Point(0, 104);
			this.panel3.Name = "panel3";
			this.panel3.Size = new global::System.Drawing.Size(240, 108);
			// 
			// Fo_LivroRota
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new global::System.Drawing.Size(240, 294);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.pnl_super);
			this.Controls.Add(this.pnl_botoes);
			this.Controls.Add(this.panelTransparente2);
			this.Controls.Add(this.pnl_cliente);
			this.Controls.Add(this.pnl_cabecalho);
			this.Font = new global::System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
			this.Location = new global::System.Drawing.Point(0, 0);
			this.Menu = this.mnu_livrorota;
			this.MinimizeBox = false;
			this.Name = "Fo_LivroRota";
			this.Text = "Fo_LivroRota";
			this.WindowState = global::System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new global::System.Windows.Forms.PaintEventHandler(this.Fo_LivroRota_Paint);
			this.Closed += new global::System.EventHandler(this.Fo_LivroRota_Closed);
			this.pnl_cliente.ResumeLayout(false);
			this.pnl_exec.ResumeLayout(false);
			this.panelTransparente2.ResumeLayout(false);
			this.pnl_cabecalho.ResumeLayout(false);
			this.pnl_super.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
