/*
 * A 240-pixel-wide Windows Forms screen that shows a client's name and code, a survey combo, an
 * item combo and six buttons. Every button click, the survey combo's selection change and both
 * close events go straight to static methods of Class_Fo_Pesquisa, so the form holds no logic of
 * its own. The constructor loads an optional background bitmap before building the controls and
 * passes it to the transparent panel and label helpers. Paint stretches that bitmap over the
 * client area, and Closing cancels the close when VerificaFechamento returns false.
 */
namespace afv
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Landix;
    using System.Windows.Forms;

    public class Fo_Pesquisa : Form
    {
        /// <summary>
        /// Stays null when the image file is absent; Paint then draws nothing and both Configura
        /// calls receive null.
        /// </summary>
        private Bitmap _image;
        private IContainer components;
        private MainMenu mainMenu1;
        private Panel panelTransparente1;
        public PanelTransparente pnl_cabecalho;
        public LabelTransparente lbl_relatorio;
        private Label label5;
        private Label label3;
        private Label label1;
        private Label label6;
        public ImageButton btn_excluir;
        public ImageButton btn_iniciar;
        public ImageButton btn_resumo;
        public ImageButton btn_excluiritem;
        public ImageButton btn_motivo;
        public Label lbl_cliente;
        public Label lbl_codigo;
        public ComboBox cbx_pesquisa;
        public ComboBox cbx_item;
        public ImageButton btn_graf;

        public Fo_Pesquisa()
        {
            // Checking first leaves _image null for a missing file instead of letting the Bitmap
            // constructor throw.
            if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
            {
                this._image = new Bitmap(GlobalVars.img_fundo_240X296);
            }
            this.InitializeComponent();
            // Runs after InitializeComponent, so the controls already exist when the form and
            // image are passed on.
            PanelTransparente.Configura(this, this._image);
            LabelTransparente.Configura(this, this._image);
        }

        private void btn_excluir_Click(object sender, EventArgs e)
        {
            Class_Fo_Pesquisa.ExcluirPesquisa();
        }

        private void btn_excluiritem_Click(object sender, EventArgs e)
        {
            Class_Fo_Pesquisa.ExcluirGrupoPesquisa();
        }

        private void btn_graf_Click(object sender, EventArgs e)
        {
            Class_Fo_Pesquisa.GeraGraficoPesquisa();
        }

        private void btn_iniciar_Click(object sender, EventArgs e)
        {
            Class_Fo_Pesquisa.IniciaPesquisa();
        }

        private void btn_motivo_Click(object sender, EventArgs e)
        {
            Class_Fo_Pesquisa.MotivoNaoPesquisa();
        }

        private void btn_resumo_Click(object sender, EventArgs e)
        {
            Class_Fo_Pesquisa.ResumoPesquisa();
        }

        private void cbx_pesquisa_SelectedIndexChanged(object sender, EventArgs e)
        {
            Class_Fo_Pesquisa.ChangeComboPesquisa();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Fo_Pesquisa_Closed(object sender, EventArgs e)
        {
            Class_Fo_Pesquisa.DestroyCloseForm();
        }

        private void Fo_Pesquisa_Closing(object sender, CancelEventArgs e)
        {
            // The close goes ahead by default and is cancelled only when VerificaFechamento
            // returns false.
            e.Cancel = false;
            if (!Class_Fo_Pesquisa.VerificaFechamento())
            {
                e.Cancel = true;
            }
        }

        private void Fo_Pesquisa_Paint(object sender, PaintEventArgs e)
        {
            if (this._image != null)
            {
                // The whole bitmap is scaled into the client rectangle, so a 240x296 image drawn
                // on the 240x294 client area set below loses two pixels of height.
                e.Graphics.DrawImage(this._image, base.ClientRectangle, new Rectangle(0, 0, this._image.Width, this._image.Height), GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// The header is docked to the top at 21 pixels, and the fill panel takes the remaining 273
        /// pixels of the 294-pixel client height.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.panelTransparente1 = new Panel();
            this.btn_graf = new ImageButton();
            this.btn_motivo = new ImageButton();
            this.btn_resumo = new ImageButton();
            this.btn_excluiritem = new ImageButton();
            this.btn_excluir = new ImageButton();
            this.btn_iniciar = new ImageButton();
            this.cbx_item = new ComboBox();
            this.label6 = new Label();
            this.cbx_pesquisa = new ComboBox();
            this.label5 = new Label();
            this.lbl_codigo = new Label();
            this.label3 = new Label();
            this.lbl_cliente = new Label();
            this.label1 = new Label();
            this.pnl_cabecalho = new PanelTransparente();
            this.lbl_relatorio = new LabelTransparente();
            this.panelTransparente1.SuspendLayout();
            this.pnl_cabecalho.SuspendLayout();
            base.SuspendLayout();
            this.panelTransparente1.Controls.Add(this.btn_graf);
            this.panelTransparente1.Controls.Add(this.btn_motivo);
            this.panelTransparente1.Controls.Add(this.btn_resumo);
            this.panelTransparente1.Controls.Add(this.btn_excluiritem);
            this.panelTransparente1.Controls.Add(this.btn_excluir);
            this.panelTransparente1.Controls.Add(this.btn_iniciar);
            this.panelTransparente1.Controls.Add(this.cbx_item);
            this.panelTransparente1.Controls.Add(this.label6);
            this.panelTransparente1.Controls.Add(this.cbx_pesquisa);
            this.panelTransparente1.Controls.Add(this.label5);
            this.panelTransparente1.Controls.Add(this.lbl_codigo);
            this.panelTransparente1.Controls.Add(this.label3);
            this.panelTransparente1.Controls.Add(this.lbl_cliente);
            this.panelTransparente1.Controls.Add(this.label1);
            this.panelTransparente1.Dock = DockStyle.Fill;
            this.panelTransparente1.Location = new Point(0, 0x15);
            this.panelTransparente1.Name = "panelTransparente1";
            this.panelTransparente1.Size = new Size(240, 273);
            this.btn_graf.BackColor = Color.FromArgb(0x33, 0x99, 0xd3);
            this.btn_graf.BorderColor = Color.Black;
            this.btn_graf.BorderWidth = 0f;
            this.btn_graf.FillDirection = Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_graf.FillEndColor = Color.DodgerBlue;
            this.btn_graf.FillStartColor = Color.SeaShell;
            this.btn_graf.FocusColor = SystemColors.Highlight;
            this.btn_graf.FocusEnabled = false;
            this.btn_graf.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btn_graf.ForeColor = Color.White;
            this.btn_graf.Image = null;
            this.btn_graf.ImageAlign = ImageButton.Align.Left;
            this.btn_graf.Location = new Point(3, 0xe0);
            this.btn_graf.Name = "btn_graf";
            this.btn_graf.SelBackColor = Color.FromArgb(0, 0x63, 0x9d);
            this.btn_graf.Size = new Size(0xea, 0x15);
            this.btn_graf.TabIndex = 0x17;
            this.btn_graf.Text = "Gráfico de Pesquisa";
            this.btn_graf.TextAlign = ImageButton.Align.Center;
            this.btn_graf.Unificar = false;
            this.btn_graf.WordRap = false;
            this.btn_graf.Click += new EventHandler(this.btn_graf_Click);
            this.btn_motivo.BackColor = Color.FromArgb(0x33, 0x99, 0xd3);
            this.btn_motivo.BorderColor = Color.Black;
            this.btn_motivo.BorderWidth = 0f;
            this.btn_motivo.FillDirection = Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_motivo.FillEndColor = Color.DodgerBlue;
            this.btn_motivo.FillStartColor = Color.SeaShell;
            this.btn_motivo.FocusColor = SystemColors.Highlight;
            this.btn_motivo.FocusEnabled = false;
            this.btn_motivo.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btn_motivo.ForeColor = Color.White;
            this.btn_motivo.Image = null;
            this.btn_motivo.ImageAlign = ImageButton.Align.Left;
            this.btn_motivo.Location = new Point(3, 0xf9);
            this.btn_motivo.Name = "btn_motivo";
            this.btn_motivo.SelBackColor = Color.FromArgb(0, 0x63, 0x9d);
            this.btn_motivo.Size = new Size(0xea, 0x15);
            this.btn_motivo.TabIndex = 0x10;
            this.btn_motivo.Text = "Motivo Não Pesquisa";
            this.btn_motivo.TextAlign = ImageButton.Align.Center;
            this.btn_motivo.Unificar = false;
            this.btn_motivo.WordRap = false;
            this.btn_motivo.Click += new EventHandler(this.btn_motivo_Click);
            this.btn_resumo.BackColor = Color.FromArgb(0x33, 0x99, 0xd3);
            this.btn_resumo.BorderColor = Color.Black;
            this.btn_resumo.BorderWidth = 0f;
            this.btn_resumo.FillDirection = Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_resumo.FillEndColor = Color.DodgerBlue;
            this.btn_resumo.FillStartColor = Color.SeaShell;
            this.btn_resumo.FocusColor = SystemColors.Highlight;
            this.btn_resumo.FocusEnabled = false;
            this.btn_resumo.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btn_resumo.ForeColor = Color.White;
            this.btn_resumo.Image = null;
            this.btn_resumo.ImageAlign = ImageButton.Align.Left;
            this.btn_resumo.Location = new Point(3, 199);
            this.btn_resumo.Name = "btn_resumo";
            this.btn_resumo.SelBackColor = Color.FromArgb(0, 0x63, 0x9d);
            this.btn_resumo.Size = new Size(0xea, 0x15);
            this.btn_resumo.TabIndex = 0x10;
            this.btn_resumo.Text = "Resumo Pesquisa";
            this.btn_resumo.TextAlign = ImageButton.Align.Center;
            this.btn_resumo.Unificar = false;
            this.btn_resumo.WordRap = false;
            this.btn_resumo.Click += new EventHandler(this.btn_resumo_Click);
            this.btn_excluiritem.BackColor = Color.FromArgb(0x33, 0x99, 0xd3);
            this.btn_excluiritem.BorderColor = Color.Black;
            this.btn_excluiritem.BorderWidth = 0f;
            this.btn_excluiritem.FillDirection = Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_excluiritem.FillEndColor = Color.DodgerBlue;
            this.btn_excluiritem.FillStartColor = Color.SeaShell;
            this.btn_excluiritem.FocusColor = SystemColors.Highlight;
            this.btn_excluiritem.FocusEnabled = false;
            this.btn_excluiritem.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btn_excluiritem.ForeColor = Color.White;
            this.btn_excluiritem.Image = null;
            this.btn_excluiritem.ImageAlign = ImageButton.Align.Left;
            this.btn_excluiritem.Location = new Point(0x7a, 0xae);
            this.btn_excluiritem.Name = "btn_excluiritem";
            this.btn_excluiritem.SelBackColor = Color.FromArgb(0, 0x63, 0x9d);
            this.btn_excluiritem.Size = new Size(0x73, 0x15);
            this.btn_excluiritem.TabIndex = 15;
            this.btn_excluiritem.Text = "Excluir Item";
            this.btn_excluiritem.TextAlign = ImageButton.Align.Center;
            this.btn_excluiritem.Unificar = false;
            this.btn_excluiritem.WordRap = false;
            this.btn_excluiritem.Click += new EventHandler(this.btn_excluiritem_Click);
            this.btn_excluir.BackColor = Color.FromArgb(0x33, 0x99, 0xd3);
            this.btn_excluir.BorderColor = Color.Black;
            this.btn_excluir.BorderWidth = 0f;
            this.btn_excluir.FillDirection = Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_excluir.FillEndColor = Color.DodgerBlue;
            this.btn_excluir.FillStartColor = Color.SeaShell;
            this.btn_excluir.FocusColor = SystemColors.Highlight;
            this.btn_excluir.FocusEnabled = false;
            this.btn_excluir.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btn_excluir.ForeColor = Color.White;
            this.btn_excluir.Image = null;
            this.btn_excluir.ImageAlign = ImageButton.Align.Left;
            this.btn_excluir.Location = new Point(3, 0xae);
            this.btn_excluir.Name = "btn_excluir";
            this.btn_excluir.SelBackColor = Color.FromArgb(0, 0x63, 0x9d);
            this.btn_excluir.Size = new Size(0x73, 0x15);
            this.btn_excluir.TabIndex = 0x0e;
            this.btn_excluir.Text = "Excluir Pesquisa";
            this.btn_excluir.TextAlign = ImageButton.Align.Center;
            this.btn_excluir.Unificar = false;
            this.btn_excluir.WordRap = false;
            this.btn_excluir.Click += new EventHandler(this.btn_excluir_Click);
            this.btn_iniciar.BackColor = Color.FromArgb(0x33, 0x99, 0xd3);
            this.btn_iniciar.BorderColor = Color.Black;
            this.btn_iniciar.BorderWidth = 0f;
            this.btn_iniciar.FillDirection = Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_iniciar.FillEndColor = Color.DodgerBlue;
            this.btn_iniciar.FillStartColor = Color.SeaShell;
            this.btn_iniciar.FocusColor = SystemColors.Highlight;
            this.btn_iniciar.FocusEnabled = false;
            this.btn_iniciar.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.btn_iniciar.ForeColor = Color.White;
            this.btn_iniciar.Image = null;
            this.btn_iniciar.ImageAlign = ImageButton.Align.Left;
            this.btn_iniciar.Location = new Point(3, 0x96);
            this.btn_iniciar.Name = "btn_iniciar";
            this.btn_iniciar.SelBackColor = Color.FromArgb(0, 0x63, 0x9d);
            this.btn_iniciar.Size = new Size(0xea, 0x15);
            this.btn_iniciar.TabIndex = 13;
            this.btn_iniciar.Text = "Iniciar Pesquisa";
            this.btn_iniciar.TextAlign = ImageButton.Align.Center;
            this.btn_iniciar.Unificar = false;
            this.btn_iniciar.WordRap = false;
            this.btn_iniciar.Click += new EventHandler(this.btn_iniciar_Click);
            this.cbx_item.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.cbx_item.Location = new Point(3, 0x7c);
            this.cbx_item.Name = "cbx_item";
            this.cbx_item.Size = new Size(0xea, 20);
            this.cbx_item.TabIndex = 7;
            this.label6.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.label6.Location = new Point(3, 0x6c);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x3f, 14);
            this.label6.Text = "Itens";
            this.cbx_pesquisa.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.cbx_pesquisa.Location = new Point(3, 0x57);
            this.cbx_pesquisa.Name = "cbx_pesquisa";
            this.cbx_pesquisa.Size = new Size(0xea, 20);
            this.cbx_pesquisa.TabIndex = 7;
            this.cbx_pesquisa.SelectedIndexChanged += new EventHandler(this.cbx_pesquisa_SelectedIndexChanged);
            this.label5.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.label5.Location = new Point(3, 0x47);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x3f, 14);
            this.label5.Text = "Pesquisa";
            this.lbl_codigo.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.lbl_codigo.Location = new Point(3, 0x36);
            this.lbl_codigo.Name = "lbl_codigo";
            this.lbl_codigo.Size = new Size(0xea, 13);
            this.lbl_codigo.Text = "00000000000";
            this.label3.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.label3.Location = new Point(3, 0x26);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x3f, 14);
            this.label3.Text = "Código";
            this.lbl_cliente.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.lbl_cliente.Location = new Point(3, 0x15);
            this.lbl_cliente.Name = "lbl_cliente";
            this.lbl_cliente.Size = new Size(0xea, 13);
            this.lbl_cliente.Text = "CLIENTE EXEMPLO S/A";
            this.label1.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.label1.Location = new Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x3f, 14);
            this.label1.Text = "Cliente";
            this.pnl_cabecalho.Controls.Add(this.lbl_relatorio);
            this.pnl_cabecalho.Dock = DockStyle.Top;
            this.pnl_cabecalho.Location = new Point(0, 0);
            this.pnl_cabecalho.Name = "pnl_cabecalho";
            this.pnl_cabecalho.Size = new Size(240, 0x15);
            this.lbl_relatorio.Font = new Font("Tahoma", 8f, FontStyle.Bold);
            this.lbl_relatorio.ForeColor = Color.White;
            this.lbl_relatorio.Location = new Point(3, 4);
            this.lbl_relatorio.Name = "lbl_relatorio";
            this.lbl_relatorio.Size = new Size(0x95, 12);
            this.lbl_relatorio.TabIndex = 1;
            this.lbl_relatorio.Text = "Pesquisa Gerencial";
            this.lbl_relatorio.TextAlign = ContentAlignment.TopLeft;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            base.ClientSize = new Size(240, 0x126);
            base.ControlBox = false;
            base.Controls.Add(this.panelTransparente1);
            base.Controls.Add(this.pnl_cabecalho);
            this.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            base.Location = new Point(0, 0);
            base.Menu = this.mainMenu1;
            base.MinimizeBox = false;
            base.Name = "Fo_Pesquisa";
            this.Text = "PocketSale";
            base.WindowState = FormWindowState.Maximized;
            base.Paint += new PaintEventHandler(this.Fo_Pesquisa_Paint);
            base.Closed += new EventHandler(this.Fo_Pesquisa_Closed);
            base.Closing += new CancelEventHandler(this.Fo_Pesquisa_Closing);
            this.panelTransparente1.ResumeLayout(false);
            this.pnl_cabecalho.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
