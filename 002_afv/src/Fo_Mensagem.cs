/*
 * Runs the message screen. It shows a tree of mailboxes, a grid of messages, two buttons at the
 * bottom and a "Sincronizar" menu. Every event handler passes the work to static methods of
 * Class_Fo_Mensagem, so the form itself holds no message data. An optional background bitmap is
 * loaded before the controls are built. The transparent panels and labels are configured only
 * after InitializeComponent, because Configura works on controls that already exist on the form.
 * The Paint handler then stretches that same bitmap across the client area.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace afv
{
public class Fo_Mensagem : System.Windows.Forms.Form
{

    /// <summary>
    /// Stays null when the background file does not exist. In that case Paint draws nothing, and
    /// the two Configura calls receive null.
    /// </summary>
    private System.Drawing.Bitmap         _image  ;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.MainMenu mainMenu1;

	public System.Windows.Forms.DataGrid dtg_mensagem;
	public System.Windows.Forms.TreeView tvw_mensagem;
    public System.Landix.PanelTransparente pnl_cabecalho;
    public System.Landix.LabelTransparente lbl_titulo;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel3;
    public System.Landix.ImageButton btn_livrorota;
    public System.Landix.ImageButton btn_Visualizar;
    private MenuItem menuItem1;
    private MenuItem menuItem2;
    private MenuItem menuItem3;
    private MenuItem menuItem4;

	/// <summary>
	/// The order matters here: the bitmap must be loaded before Configura runs, and the controls
	/// must be created before Configura walks them.
	/// </summary>
	public Fo_Mensagem()
	{
	    // Criar um objeto Bitmap com a imagem que vai de background:
		if( System.Landix.Ldx_File.Existe( GlobalVars.img_fundo_240X296 ) )
            _image = new Bitmap( GlobalVars.img_fundo_240X296 );
		
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// Adiciona o fundo de imagem nos seguintes controles ( sempre após InitializeComponent ):
		// Paineis e Cabeçalho
		System.Landix.PanelTransparente.Configura( this, _image );

		// Labels
		System.Landix.LabelTransparente.Configura( this, _image );

	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
            if( components != null )
            {
                components.Dispose();
            }
		}
		base.Dispose( disposing );
	}

	#region " Windows Form Designer generated code "
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.menuItem1 = new System.Windows.Forms.MenuItem();
        this.menuItem2 = new System.Windows.Forms.MenuItem();
        this.menuItem3 = new System.Windows.Forms.MenuItem();
        this.menuItem4 = new System.Windows.Forms.MenuItem();
        this.pnl_cabecalho = new System.Landix.PanelTransparente();
        this.lbl_titulo = new System.Landix.LabelTransparente();
        this.panel1 = new System.Windows.Forms.Panel();
        this.tvw_mensagem = new System.Windows.Forms.TreeView();
        this.splitter1 = new System.Windows.Forms.Splitter();
        this.panel2 = new System.Windows.Forms.Panel();
        this.dtg_mensagem = new System.Windows.Forms.DataGrid();
        this.panel3 = new System.Windows.Forms.Panel();
        this.btn_Visualizar = new System.Landix.ImageButton();
        this.btn_livrorota = new System.Landix.ImageButton();
        this.pnl_cabecalho.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.panel3.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add(this.menuItem1);
        // 
        // menuItem1
        // 
        this.menuItem1.MenuItems.Add(this.menuItem2);
        this.menuItem1.MenuItems.Add(this.menuItem3);
        this.menuItem1.MenuItems.Add(this.menuItem4);
        this.menuItem1.Text = "Sincronizar";
        // 
        // menuItem2
        // 
        this.menuItem2.Text = "Receber Mensagens";
        this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
        // 
        // menuItem3
        // 
        this.menuItem3.Text = "Enviar Mensagens";
        this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
        // 
        // menuItem4
        // 
        this.menuItem4.Text = "Receber e Enviar Mensagens";
        this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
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
        this.lbl_titulo.Location = new System.Drawing.Point(3, 2);
        this.lbl_titulo.Name = "lbl_titulo";
        this.lbl_titulo.Size = new System.Drawing.Size(132, 15);
        this.lbl_titulo.TabIndex = 0;
        this.lbl_titulo.Text = "Mensagem";
        this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.tvw_mensagem);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel1.Location = new System.Drawing.Point(0, 20);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(240, 92);
        // 
        // tvw_mensagem
        // 
        this.tvw_mensagem.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tvw_mensagem.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
        this.tvw_mensagem.Location = new System.Drawing.Point(0, 0);
        this.tvw_mensagem.Name = "tvw_mensagem";

        System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Entrada");
        System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Enviados");
        System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Lixeira");
        System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Central");
        treeNode4.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});

            this.tvw_mensagem.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4});

        this.tvw_mensagem.ShowRootLines = false;
        this.tvw_mensagem.Size = new System.Drawing.Size(240, 92);
        this.tvw_mensagem.TabIndex = 0;
        this.tvw_mensagem.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvw_mensagem_BeforeCollapse);
        this.tvw_mensagem.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvw_mensagem_AfterSelect);
        // 
        // splitter1
        // 
        this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
        this.splitter1.Location = new System.Drawing.Point(0, 112);
        this.splitter1.Name = "splitter1";
        this.splitter1.Size = new System.Drawing.Size(240, 4);
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.dtg_mensagem);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel2.Location = new System.Drawing.Point(0, 116);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(240, 152);
        // 
        // dtg_mensagem
        // 
        this.dtg_mensagem.BackgroundColor = System.Drawing.SystemColors.Window;
        this.dtg_mensagem.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dtg_mensagem.Location = new System.Drawing.Point(0, 0);
        this.dtg_mensagem.Name = "dtg_mensagem";
        this.dtg_mensagem.RowHeadersVisible = false;
        this.dtg_mensagem.Size = new System.Drawing.Size(240, 152);
        this.dtg_mensagem.TabIndex = 0;
        // 
        // panel3
        // 
        this.panel3.Controls.Add(this.btn_Visualizar);
        this.panel3.Controls.Add(this.btn_livrorota);
        this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel3.Location = new System.Drawing.Point(0, 268);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(240, 26);
        // 
        // btn_Visualizar
        // 
        this.btn_Visualizar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
        this.btn_Visualizar.BorderColor = System.Drawing.Color.Black;
        this.btn_Visualizar.BorderWidth = 0F;
        this.btn_Visualizar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftTop;
        this.btn_Visualizar.FillEndColor = System.Drawing.Color.DodgerBlue;
        this.btn_Visualizar.FillStartColor = System.Drawing.Color.SeaShell;
        this.btn_Visualizar.FocusColor = System.Drawing.SystemColors.Highlight;
        this.btn_Visualizar.FocusEnabled = false;
        this.btn_Visualizar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
        this.btn_Visualizar.ForeColor = System.Drawing.Color.White;
        this.btn_Visualizar.Image = null;
        this.btn_Visualizar.ImageAlign = System.Landix.ImageButton.Align.Left;
        this.btn_Visualizar.Location = new System.Drawing.Point(129, 2);
        this.btn_Visualizar.Name = "btn_Visualizar";
        this.btn_Visualizar.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
        this.btn_Visualizar.Size = new System.Drawing.Size(108, 22);
        this.btn_Visualizar.TabIndex = 2;
        this.btn_Visualizar.Text = "Visualizar Msg.";
        this.btn_Visualizar.TextAlign = System.Landix.ImageButton.Align.Center;
        this.btn_Visualizar.Unificar = false;
        this.btn_Visualizar.WordRap = false;
        this.btn_Visualizar.Click += new System.EventHandler(this.btn_Visualizar_Click);
        // 
        // btn_livrorota
        // 
        this.btn_livrorota.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
        this.btn_livrorota.BorderColor = System.Drawing.Color.Black;
        this.btn_livrorota.BorderWidth = 0F;
        this.btn_livrorota.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftTop;
        this.btn_livrorota.FillEndColor = System.Drawing.Color.DodgerBlue;
        this.btn_livrorota.FillStartColor = System.Drawing.Color.SeaShell;
        this.btn_livrorota.FocusColor = System.Drawing.SystemColors.Highlight;
        this.btn_livrorota.FocusEnabled = false;
        this.btn_livrorota.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
        this.btn_livrorota.ForeColor = System.Drawing.Color.White;
        this.btn_livrorota.Image = null;
        this.btn_livrorota.ImageAlign = System.Landix.ImageButton.Align.Left;
        this.btn_livrorota.Location = new System.Drawing.Point(3, 2);
        this.btn_livrorota.Name = "btn_livrorota";
        this.btn_livrorota.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
        this.btn_livrorota.Size = new System.Drawing.Size(108, 22);
        this.btn_livrorota.TabIndex = 1;
        this.btn_livrorota.Text = "Nova Msg.";
        this.btn_livrorota.TextAlign = System.Landix.ImageButton.Align.Center;
        this.btn_livrorota.Unificar = false;
        this.btn_livrorota.WordRap = false;
        this.btn_livrorota.Click += new System.EventHandler(this.btn_livrorota_Click);
        // 
        // Fo_Mensagem
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 294);
        this.ControlBox = false;
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel3);
        this.Controls.Add(this.splitter1);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.pnl_cabecalho);
        this.Location = new System.Drawing.Point(0, 0);
        this.Menu = this.mainMenu1;
        this.MinimizeBox = false;
        this.Name = "Fo_Mensagem";
        this.Text = "PocketSale";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Mensagem_Paint);
        this.Closed += new System.EventHandler(this.Fo_Mensagem_Closed);
        this.pnl_cabecalho.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.ResumeLayout(false);

     }
	#endregion

    #region "Fo_Mensagem_Paint"
    /// <summary>
    /// Maps the whole source bitmap onto ClientRectangle, scaling it to fit. For example, a 240x296
    /// image is squeezed into the 240x294 client area.
    /// </summary>
    private void Fo_Mensagem_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		// Se a imagem for carregada, preenche toda janela com a mesma:
		if( _image != null )
			e.Graphics.DrawImage( _image, this.ClientRectangle, new Rectangle( 0, 0, _image.Width, _image.Height ), GraphicsUnit.Pixel );
    }
    #endregion "Fo_Mensagem_Paint" 

    #region "Fo_Mensagem_Closed"
    /// <summary>
    /// Teardown after the window closes is left to Class_Fo_Mensagem.DestroyCloseForm.
    /// </summary>
    private void Fo_Mensagem_Closed(object sender, System.EventArgs e)
    {
        Class_Fo_Mensagem.DestroyCloseForm();
    }
    #endregion "Fo_Mensagem_Closed" 

    #region "tvw_mensagem_BeforeCollapse"
    /// <summary>
    /// Cancelling every collapse keeps the root "Central" expanded, so Entrada, Enviados and
    /// Lixeira stay visible at all times.
    /// </summary>
    private void tvw_mensagem_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
    {
        // Cancela o fechamento do node do Treeview:
        e.Cancel = true;
    }
    #endregion "tvw_mensagem_BeforeCollapse" 

    #region "tvw_mensagem_AfterSelect"
    /// <summary>
    /// Ignores which node was chosen. Class_Fo_Mensagem.ChangeCaixaTreeView is called on every
    /// selection change.
    /// </summary>
    private void tvw_mensagem_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
        // Chama troca de caixa:
        Class_Fo_Mensagem.ChangeCaixaTreeView();
    }
    #endregion "tvw_mensagem_AfterSelect" 

    #region "btn_Visualizar_Click"
    private void btn_Visualizar_Click(object sender, System.EventArgs e)
    {
        // Chama visualizar mensagens:
        Class_Fo_Mensagem.VisualizarMensagem();
    }
    #endregion "btn_Visualizar_Click" 

    #region "btn_livrorota_Click"
    private void btn_livrorota_Click(object sender, System.EventArgs e)
    {
        Class_Fo_Mensagem.IncluirMensagem();
    }
    #endregion "btn_livrorota_Click" 

    #region "menuItem2_Click"
    /// <summary>
    /// Asks only to receive messages. The list is refreshed only when SincronizarMensagem returns
    /// true. The form passes itself as the first argument.
    /// </summary>
    private void menuItem2_Click(object sender, System.EventArgs e)
    {
        // Checa se houve sincronismo para refresh nas mensagens:
        if( Class_Fo_Mensagem.SincronizarMensagem( this, TPSYNCMSG.RECEBER ) )
            Class_Fo_Mensagem.RefreshMensagem();
    }
    #endregion "menuItem2_Click" 

    #region "menuItem3_Click"
    /// <summary>
    /// Same flow as the receive item, but with TPSYNCMSG.ENVIAR.
    /// </summary>
    private void menuItem3_Click(object sender, System.EventArgs e)
    {
        // Checa se houve sincronismo para refresh nas mensagens:
        if( Class_Fo_Mensagem.SincronizarMensagem( this, TPSYNCMSG.ENVIAR ) )
            Class_Fo_Mensagem.RefreshMensagem();
    }
    #endregion "menuItem3_Click" 

    #region "menuItem4_Click"
    /// <summary>
    /// Same flow, but with TPSYNCMSG.AMBOS, so one call covers both directions.
    /// </summary>
    private void menuItem4_Click(object sender, System.EventArgs e)
    {
        // Checa se houve sincronismo para refresh nas mensagens:
        if( Class_Fo_Mensagem.SincronizarMensagem( this, TPSYNCMSG.AMBOS ) )
            Class_Fo_Mensagem.RefreshMensagem();
    }
    #endregion "menuItem4_Click" 

}
}
