/*
 * Windows Forms screen for choosing a no-sale reason for a client, drawn over an optional
 * background bitmap. The confirm and delete buttons defer to Class_Fo_MotivoNVenda and close the
 * dialog with OK or Abort only when that call returns true. Closing the form always calls
 * DestroyCloseForm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using System.Landix;
using System.Data.SqlClient;

namespace afv 
{
	public class Fo_MotivoNVenda : Form
	{
        private System.Drawing.Bitmap _image;
        private IContainer components;
        private MainMenu mainMenu1;
        public PanelTransparente pnl_botoes;
        private ImageButton btn_confirma;
        public ComboBox cbx_motivo;
        private LabelTransparente labelTransparente1;
        public LabelTransparente lbl_titulo;
        public PanelTransparente pnl_cabecalho;
        private Panel panel1;
        public Label lbl_cliente;
        public ImageButton btn_excluir;

        public Fo_MotivoNVenda()
        {
            // The bitmap is loaded only if the file exists; otherwise _image stays null and
            // nothing is painted.
            if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
                _image = new System.Drawing.Bitmap(GlobalVars.img_fundo_240X296);

            InitializeComponent();
            // This must follow InitializeComponent so the transparent panels and labels exist when
            // they receive the background image.
            PanelTransparente.Configura(this, _image);
            LabelTransparente.Configura(this, _image);
        }

        private void btn_confirma_Click(object sender, EventArgs e)
        {
            if (Class_Fo_MotivoNVenda.Gravar())
                DialogResult = DialogResult.OK;
        }

        private void Fo_MotivoNVenda_Closed(object sender, EventArgs e)
        {
            Class_Fo_MotivoNVenda.DestroyCloseForm();
        }

        /// <summary>
        /// On every paint, stretches the whole bitmap over the client area.
        /// </summary>
        private void Fo_MotivoNVenda_Paint(object sender, PaintEventArgs e)
        {
            // Draw the bitmap.
            if (_image != null)
                e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
        }

        private void btn_excluir_Click(object sender, EventArgs e)
        {
            // Abort lets the caller tell a deletion apart from a confirmation, which returns OK.
            if (Class_Fo_MotivoNVenda.Excluir())
                base.DialogResult = DialogResult.Abort;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( Fo_MotivoNVenda));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnl_botoes = new System.Landix.PanelTransparente();
            this.btn_excluir = new System.Landix.ImageButton();
            this.btn_confirma = new System.Landix.ImageButton();
            this.cbx_motivo = new System.Windows.Forms.ComboBox();
            this.labelTransparente1 = new System.Landix.LabelTransparente();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_titulo = new System.Landix.LabelTransparente();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_cliente = new System.Windows.Forms.Label();
            this.pnl_botoes.SuspendLayout();
            this.pnl_cabecalho.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_botoes
            // 
            this.pnl_botoes.AutoScroll = true;
            this.pnl_botoes.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.pnl_botoes.Controls.Add(this.btn_excluir);
            this.pnl_botoes.Controls.Add(this.btn_confirma);
            this.pnl_botoes.Controls.Add(this.cbx_motivo);
            this.pnl_botoes.Controls.Add(this.labelTransparente1);
            this.pnl_botoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_botoes.Location = new System.Drawing.Point(0, 39);
            this.pnl_botoes.Name = "pnl_botoes";
            this.pnl_botoes.Size = new System.Drawing.Size(240, 255);
            // 
            // btn_excluir
            // 
            this.btn_excluir.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (51)))), ((int) (((byte) (153)))), ((int) (((byte) (211)))));
            this.btn_excluir.BorderColor = System.Drawing.Color.Black;
            this.btn_excluir.BorderWidth = 0F;
            this.btn_excluir.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.HorFill;
            this.btn_excluir.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_excluir.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_excluir.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_excluir.FocusEnabled = false;
            this.btn_excluir.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_excluir.ForeColor = System.Drawing.Color.White;
            this.btn_excluir.Image = ((System.Drawing.Image) (resources.GetObject("btn_excluir.Image")));
            this.btn_excluir.ImageAlign = System.Landix.ImageButton.Align.center;
            this.btn_excluir.Location = new System.Drawing.Point(6, 50);
            this.btn_excluir.Name = "btn_excluir";
            this.btn_excluir.SelBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (99)))), ((int) (((byte) (157)))));
            this.btn_excluir.Size = new System.Drawing.Size(106, 26);
            this.btn_excluir.TabIndex = 13;
            this.btn_excluir.Text = "Excluir";
            this.btn_excluir.TextAlign = System.Landix.ImageButton.Align.center;
            this.btn_excluir.Unificar = true;
            this.btn_excluir.WordRap = false;
            this.btn_excluir.Click += new System.EventHandler(this.btn_excluir_Click);
            // 
            // btn_confirma
            // 
            this.btn_confirma.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (51)))), ((int) (((byte) (153)))), ((int) (((byte) (211)))));
            this.btn_confirma.BorderColor = System.Drawing.Color.Black;
            this.btn_confirma.BorderWidth = 0F;
            this.btn_confirma.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.HorFill;
            this.btn_confirma.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_confirma.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_confirma.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_confirma.FocusEnabled = false;
            this.btn_confirma.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_confirma.ForeColor = System.Drawing.Color.White;
            this.btn_confirma.Image = ((System.Drawing.Image) (resources.GetObject("btn_confirma.Image")));
            this.btn_confirma.ImageAlign = System.Landix.ImageButton.Align.center;
            this.btn_confirma.Location = new System.Drawing.Point(128, 50);
            this.btn_confirma.Name = "btn_confirma";
            this.btn_confirma.SelBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (99)))), ((int) (((byte) (157)))));
            this.btn_confirma.Size = new System.Drawing.Size(106, 26);
            this.btn_confirma.TabIndex = 12;
            this.btn_confirma.Text = "Confirmar";
            this.btn_confirma.TextAlign = System.Landix.ImageButton.Align.center;
            this.btn_confirma.Unificar = true;
            this.btn_confirma.WordRap = false;
            this.btn_confirma.Click += new System.EventHandler(this.btn_confirma_Click);
            // 
            // cbx_motivo
            // 
            this.cbx_motivo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cbx_motivo.Location = new System.Drawing.Point(3, 24);
            this.cbx_motivo.Name = "cbx_motivo";
            this.cbx_motivo.Size = new System.Drawing.Size(232, 20);
            this.cbx_motivo.TabIndex = 1;
            // 
            // labelTransparente1
            // 
            this.labelTransparente1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelTransparente1.Location = new System.Drawing.Point(3, 7);
            this.labelTransparente1.Name = "labelTransparente1";
            this.labelTransparente1.Size = new System.Drawing.Size(209, 14);
            this.labelTransparente1.TabIndex = 0;
            this.labelTransparente1.Text = "Selecione um Motivo de Não Venda";
            this.labelTransparente1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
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
            this.lbl_titulo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbl_titulo.ForeColor = System.Drawing.Color.White;
            this.lbl_titulo.Location = new System.Drawing.Point(3, 3);
            this.lbl_titulo.Name = "lbl_titulo";
            this.lbl_titulo.Size = new System.Drawing.Size(137, 14);
            this.lbl_titulo.TabIndex = 0;
            this.lbl_titulo.Text = "Motivo de Não Venda";
            this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_cliente);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 19);
            // 
            // lbl_cliente
            // 
            this.lbl_cliente.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_cliente.Location = new System.Drawing.Point(3, 3);
            this.lbl_cliente.Name = "lbl_cliente";
            this.lbl_cliente.Size = new System.Drawing.Size(240, 14);
            this.lbl_cliente.Text = "Empresa Exemplo Ltda";
            // 
            // Fo_MotivoNVenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pnl_botoes);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_MotivoNVenda";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_MotivoNVenda_Paint);
            this.Closed += new System.EventHandler(this.Fo_MotivoNVenda_Closed);
            this.pnl_botoes.ResumeLayout(false);
            this.pnl_cabecalho.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
