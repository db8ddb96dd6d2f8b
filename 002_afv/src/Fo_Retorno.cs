/*
 * Defines the return-viewing form. It has a title bar and a search panel with a date range, a
 * filter check box, a text box and two search buttons labelled Codigo and Razão. Below these sit a
 * header grid, a total line and an item grid, and a bottom bar holds a count and a status button.
 * The event handlers do no work of their own and pass each action to the static methods of
 * Class_Fo_Retorno. When the background image file exists, it is loaded once and stretched over
 * the client area on every paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    #region Fo_Retorno:
    public class Fo_Retorno : System.Windows.Forms.Form
    {

        #region Fields:
        /// <summary>
        /// Background bitmap; stays null when the image file is absent, and Paint then draws
        /// nothing.
        /// </summary>
        private Bitmap _image;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.DataGrid dtg_cabretorno;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label lbl_nronotas;
        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_cabecalho;
        public System.Landix.ImageButton cmd_statuspedidos;
        public System.Windows.Forms.Panel pnl_busca;
        public System.Windows.Forms.DataGrid dtg_iteretorno;
        public System.Windows.Forms.DateTimePicker dtp_final;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker dtp_inicial;
        private System.Windows.Forms.Label label3;
        public System.Landix.ImageButton btn_buscarazao;
        public System.Landix.ImageButton btn_buscacodigo;
        public System.Windows.Forms.TextBox Txt_Busca;
        private System.Windows.Forms.Splitter splitter1;
        public System.Windows.Forms.CheckBox chk_filtrodata;
        private System.Windows.Forms.Splitter splitter2;
        public System.Windows.Forms.Panel pnl_total;
        public System.Windows.Forms.Label lbl_total;
        private System.Windows.Forms.Label label2;
        #endregion Fields:

        public Fo_Retorno()
        {
            if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
            {
                this._image = new Bitmap(GlobalVars.img_fundo_240X296);
            }
            InitializeComponent();
            // Runs after InitializeComponent, once every child control has been created.
            PanelTransparente.Configura(this, _image);
            LabelTransparente.Configura(this, _image);
        }

        #region Eventos:
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
        }

        private void Fo_Retorno_Closed(object sender, System.EventArgs e)
        {
            // Disposes the grids, labels and form through the static helper once the form has
            // closed.
            Class_Fo_Retorno.DestroyComponentes();
        }
        #endregion Eventos:

        #region Eventos sem post:
        private void cmd_MsgCab_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Retorno.ExibirStatusPedidos();
        }

        /// <summary>
        /// A change of the header's current row (a click or a search) reloads the item grid for that row.
        /// </summary>
        private void dtg_cabretorno_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Retorno.SetaInformacaoItensRetorno();
        }
        #endregion Eventos sem post:

        #region Metodos:
        private void Fo_Retorno_Paint(object sender, PaintEventArgs e)
        {
            if (this._image != null)
            {
                // Scales the whole bitmap to the client rectangle, so an image of any size fills
                // the form.
                e.Graphics.DrawImage(this._image, this.ClientRectangle,
                    new Rectangle(0, 0, this._image.Width, this._image.Height),
                    GraphicsUnit.Pixel);

            }
        }
        #endregion
        /// <summary>
        /// Both search buttons run the same search and differ only in the search kind they pass.
        /// </summary>
        private void btn_buscacodigo_Click_1(object sender, EventArgs e)
        {
            Class_Fo_Retorno.BuscarRetornos(Retorno.TPBUSCA.CODIGO);
        }

        private void btn_buscarazao_Click(object sender, EventArgs e)
        {
            Class_Fo_Retorno.BuscarRetornos(Retorno.TPBUSCA.RAZAO);
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Docked controls are laid out starting from the last one added. In panel4, pnl_busca
        /// docks at the top (0 to 62), then dtg_cabretorno (62 to 141), splitter1, pnl_total and
        /// splitter2 follow, and dtg_iteretorno fills the rest from 162. On the form, panel2 docks
        /// at the bottom from 265, pnl_cabecalho at the top, and panel4 fills 20 to 265.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmd_statuspedidos = new System.Landix.ImageButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_nronotas = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dtg_iteretorno = new System.Windows.Forms.DataGrid();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnl_total = new System.Windows.Forms.Panel();
            this.lbl_total = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.dtg_cabretorno = new System.Windows.Forms.DataGrid();
            this.pnl_busca = new System.Windows.Forms.Panel();
            this.dtp_final = new System.Windows.Forms.DateTimePicker();
            this.btn_buscarazao = new System.Landix.ImageButton();
            this.btn_buscacodigo = new System.Landix.ImageButton();
            this.Txt_Busca = new System.Windows.Forms.TextBox();
            this.chk_filtrodata = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtp_inicial = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_cabecalho = new System.Landix.LabelTransparente();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnl_total.SuspendLayout();
            this.pnl_busca.SuspendLayout();
            this.pnl_cabecalho.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmd_statuspedidos);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.lbl_nronotas);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 265);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 29);
            // 
            // cmd_statuspedidos
            // 
            this.cmd_statuspedidos.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
            this.cmd_statuspedidos.BorderColor = System.Drawing.Color.Black;
            this.cmd_statuspedidos.BorderWidth = 0F;
            this.cmd_statuspedidos.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Vertical;
            this.cmd_statuspedidos.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.cmd_statuspedidos.FillStartColor = System.Drawing.Color.SeaShell;
            this.cmd_statuspedidos.FocusColor = System.Drawing.SystemColors.Highlight;
            this.cmd_statuspedidos.FocusEnabled = false;
            this.cmd_statuspedidos.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.cmd_statuspedidos.ForeColor = System.Drawing.Color.White;
            this.cmd_statuspedidos.Image = null;
            this.cmd_statuspedidos.ImageAlign = System.Landix.ImageButton.Align.BottomCenter;
            this.cmd_statuspedidos.Location = new System.Drawing.Point(120, 4);
            this.cmd_statuspedidos.Name = "cmd_statuspedidos";
            this.cmd_statuspedidos.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
            this.cmd_statuspedidos.Size = new System.Drawing.Size(118, 22);
            this.cmd_statuspedidos.TabIndex = 15;
            this.cmd_statuspedidos.Text = "Status dos Pedidos";
            this.cmd_statuspedidos.TextAlign = System.Landix.ImageButton.Align.BottomCenter;
            this.cmd_statuspedidos.Unificar = false;
            this.cmd_statuspedidos.WordRap = false;
            this.cmd_statuspedidos.Click += new System.EventHandler(this.cmd_MsgCab_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(1, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.Text = "Nro.Pedidos";
            // 
            // lbl_nronotas
            // 
            this.lbl_nronotas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_nronotas.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbl_nronotas.Location = new System.Drawing.Point(19, 14);
            this.lbl_nronotas.Name = "lbl_nronotas";
            this.lbl_nronotas.Size = new System.Drawing.Size(34, 12);
            this.lbl_nronotas.Text = "00000";
            this.lbl_nronotas.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dtg_iteretorno);
            this.panel4.Controls.Add(this.splitter2);
            this.panel4.Controls.Add(this.pnl_total);
            this.panel4.Controls.Add(this.splitter1);
            this.panel4.Controls.Add(this.dtg_cabretorno);
            this.panel4.Controls.Add(this.pnl_busca);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 20);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(240, 245);
            // 
            // dtg_iteretorno
            // 
            this.dtg_iteretorno.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dtg_iteretorno.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg_iteretorno.Location = new System.Drawing.Point(0, 162);
            this.dtg_iteretorno.Name = "dtg_iteretorno";
            this.dtg_iteretorno.RowHeadersVisible = false;
            this.dtg_iteretorno.Size = new System.Drawing.Size(240, 83);
            this.dtg_iteretorno.TabIndex = 14;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 159);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(240, 3);
            // 
            // pnl_total
            // 
            this.pnl_total.Controls.Add(this.lbl_total);
            this.pnl_total.Controls.Add(this.label2);
            this.pnl_total.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_total.Location = new System.Drawing.Point(0, 144);
            this.pnl_total.Name = "pnl_total";
            this.pnl_total.Size = new System.Drawing.Size(240, 15);
            // 
            // lbl_total
            // 
            this.lbl_total.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_total.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbl_total.Location = new System.Drawing.Point(48, 0);
            this.lbl_total.Name = "lbl_total";
            this.lbl_total.Size = new System.Drawing.Size(101, 13);
            this.lbl_total.Text = "R$ 99.999,00";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(1, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.Text = "Vlr.Tot.:";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 141);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(240, 3);
            // 
            // dtg_cabretorno
            // 
            this.dtg_cabretorno.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dtg_cabretorno.Dock = System.Windows.Forms.DockStyle.Top;
            this.dtg_cabretorno.Location = new System.Drawing.Point(0, 62);
            this.dtg_cabretorno.Name = "dtg_cabretorno";
            this.dtg_cabretorno.RowHeadersVisible = false;
            this.dtg_cabretorno.Size = new System.Drawing.Size(240, 79);
            this.dtg_cabretorno.TabIndex = 13;
            this.dtg_cabretorno.CurrentCellChanged += new System.EventHandler(this.dtg_cabretorno_Click);
            // 
            // pnl_busca
            // 
            this.pnl_busca.Controls.Add(this.dtp_final);
            this.pnl_busca.Controls.Add(this.btn_buscarazao);
            this.pnl_busca.Controls.Add(this.btn_buscacodigo);
            this.pnl_busca.Controls.Add(this.Txt_Busca);
            this.pnl_busca.Controls.Add(this.chk_filtrodata);
            this.pnl_busca.Controls.Add(this.label1);
            this.pnl_busca.Controls.Add(this.dtp_inicial);
            this.pnl_busca.Controls.Add(this.label3);
            this.pnl_busca.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_busca.Location = new System.Drawing.Point(0, 0);
            this.pnl_busca.Name = "pnl_busca";
            this.pnl_busca.Size = new System.Drawing.Size(240, 62);
            // 
            // dtp_final
            // 
            this.dtp_final.CustomFormat = "dd/MM/yyyy";
            this.dtp_final.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dtp_final.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_final.Location = new System.Drawing.Point(112, 15);
            this.dtp_final.Name = "dtp_final";
            this.dtp_final.Size = new System.Drawing.Size(106, 20);
            this.dtp_final.TabIndex = 13;
            // 
            // btn_buscarazao
            // 
            this.btn_buscarazao.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
            this.btn_buscarazao.BorderColor = System.Drawing.Color.Black;
            this.btn_buscarazao.BorderWidth = 0F;
            this.btn_buscarazao.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Vertical;
            this.btn_buscarazao.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_buscarazao.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_buscarazao.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_buscarazao.FocusEnabled = false;
            this.btn_buscarazao.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_buscarazao.ForeColor = System.Drawing.Color.White;
            this.btn_buscarazao.Image = null;
            this.btn_buscarazao.ImageAlign = System.Landix.ImageButton.Align.FilltoSide;
            this.btn_buscarazao.Location = new System.Drawing.Point(166, 38);
            this.btn_buscarazao.Name = "btn_buscarazao";
            this.btn_buscarazao.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
            this.btn_buscarazao.Size = new System.Drawing.Size(52, 20);
            this.btn_buscarazao.TabIndex = 168;
            this.btn_buscarazao.Text = "Razão";
            this.btn_buscarazao.TextAlign = System.Landix.ImageButton.Align.BottomCenter;
            this.btn_buscarazao.Unificar = false;
            this.btn_buscarazao.WordRap = false;
            this.btn_buscarazao.Click += new System.EventHandler(this.btn_buscarazao_Click);
            // 
            // btn_buscacodigo
            // 
            this.btn_buscacodigo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
            this.btn_buscacodigo.BorderColor = System.Drawing.Color.Black;
            this.btn_buscacodigo.BorderWidth = 0F;
            this.btn_buscacodigo.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Vertical;
            this.btn_buscacodigo.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_buscacodigo.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_buscacodigo.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_buscacodigo.FocusEnabled = false;
            this.btn_buscacodigo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_buscacodigo.ForeColor = System.Drawing.Color.White;
            this.btn_buscacodigo.Image = null;
            this.btn_buscacodigo.ImageAlign = System.Landix.ImageButton.Align.FilltoSide;
            this.btn_buscacodigo.Location = new System.Drawing.Point(112, 38);
            this.btn_buscacodigo.Name = "btn_buscacodigo";
            this.btn_buscacodigo.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
            this.btn_buscacodigo.Size = new System.Drawing.Size(52, 20);
            this.btn_buscacodigo.TabIndex = 167;
            this.btn_buscacodigo.Text = "Codigo";
            this.btn_buscacodigo.TextAlign = System.Landix.ImageButton.Align.BottomCenter;
            this.btn_buscacodigo.Unificar = false;
            this.btn_buscacodigo.WordRap = false;
            this.btn_buscacodigo.Click += new System.EventHandler(this.btn_buscacodigo_Click_1);
            // 
            // Txt_Busca
            // 
            this.Txt_Busca.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Txt_Busca.BackColor = System.Drawing.Color.White;
            this.Txt_Busca.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Txt_Busca.Location = new System.Drawing.Point(3, 38);
            this.Txt_Busca.MaxLength = 20;
            this.Txt_Busca.Multiline = true;
            this.Txt_Busca.Name = "Txt_Busca";
            this.Txt_Busca.Size = new System.Drawing.Size(106, 20);
            this.Txt_Busca.TabIndex = 166;
            // 
            // chk_filtrodata
            // 
            this.chk_filtrodata.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.chk_filtrodata.Location = new System.Drawing.Point(220, 15);
            this.chk_filtrodata.Name = "chk_filtrodata";
            this.chk_filtrodata.Size = new System.Drawing.Size(19, 15);
            this.chk_filtrodata.TabIndex = 165;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(112, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 11);
            this.label1.Text = "Data Final";
            // 
            // dtp_inicial
            // 
            this.dtp_inicial.CustomFormat = "dd/MM/yyyy";
            this.dtp_inicial.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dtp_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_inicial.Location = new System.Drawing.Point(3, 15);
            this.dtp_inicial.Name = "dtp_inicial";
            this.dtp_inicial.Size = new System.Drawing.Size(106, 20);
            this.dtp_inicial.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(3, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 11);
            this.label3.Text = "Data Inicial";
            // 
            // pnl_cabecalho
            // 
            this.pnl_cabecalho.Controls.Add(this.lbl_cabecalho);
            this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
            this.pnl_cabecalho.Name = "pnl_cabecalho";
            this.pnl_cabecalho.Size = new System.Drawing.Size(240, 20);
            // 
            // lbl_cabecalho
            // 
            this.lbl_cabecalho.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_cabecalho.ForeColor = System.Drawing.Color.White;
            this.lbl_cabecalho.Location = new System.Drawing.Point(4, 3);
            this.lbl_cabecalho.Name = "lbl_cabecalho";
            this.lbl_cabecalho.Size = new System.Drawing.Size(128, 14);
            this.lbl_cabecalho.TabIndex = 0;
            this.lbl_cabecalho.Text = "Visualizar Retorno";
            this.lbl_cabecalho.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Fo_Retorno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.pnl_cabecalho);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "Fo_Retorno";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Retorno_Paint);
            this.Closed += new System.EventHandler(this.Fo_Retorno_Closed);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.pnl_total.ResumeLayout(false);
            this.pnl_busca.ResumeLayout(false);
            this.pnl_cabecalho.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion Fo_Retorno:
}
