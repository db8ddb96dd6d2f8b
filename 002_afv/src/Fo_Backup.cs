/*
 * Shows a screen with a combo box of paths and a confirm button, drawn over a background bitmap.
 * The constructor loads the bitmap before building the controls, then passes it to the transparent
 * panels and labels. Paint stretches that bitmap over the client area. The confirm click asks
 * Class_Fo_Backup.Confirmar, and the result becomes OK only when that call returns true. Closing
 * the form calls Class_Fo_Backup.DestroyCloseForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    #region CLASS FORM

    public partial class Fo_Backup : Form
    {
        #region VARIÁVEIS E CONSTANTES

        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.LabelTransparente lbl_relatorio;
        private Bitmap _image;
        private System.Landix.PanelTransparente panelTransparente1;
        public System.Landix.ImageButton btn_confirmar;
        public ComboBox cbx_caminhos;
        private System.Landix.LabelTransparente labelTransparente1;

        #endregion VARIÁVEIS E CONSTANTES

        #region PADRÕES

        protected override void Dispose( bool disposing )
        {            
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_Backup));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_relatorio = new System.Landix.LabelTransparente();
            this.panelTransparente1 = new System.Landix.PanelTransparente();
            this.cbx_caminhos = new System.Windows.Forms.ComboBox();
            this.labelTransparente1 = new System.Landix.LabelTransparente();
            this.btn_confirmar = new System.Landix.ImageButton();
            this.pnl_cabecalho.SuspendLayout();
            this.panelTransparente1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            // 
            // pnl_cabecalho
            // 
            this.pnl_cabecalho.Controls.Add(this.lbl_relatorio);            
            this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
            this.pnl_cabecalho.Name = "pnl_cabecalho";
            this.pnl_cabecalho.Size = new System.Drawing.Size(240, 21);
            // 
            // lbl_relatorio
            // 
            this.lbl_relatorio.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_relatorio.ForeColor = System.Drawing.Color.White;
            this.lbl_relatorio.Location = new System.Drawing.Point(3, 4);
            this.lbl_relatorio.Name = "lbl_relatorio";
            this.lbl_relatorio.Size = new System.Drawing.Size(149, 14);
            this.lbl_relatorio.TabIndex = 1;
            this.lbl_relatorio.Text = "Path de Backup";
            this.lbl_relatorio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panelTransparente1
            // 
            this.panelTransparente1.Controls.Add(this.cbx_caminhos);
            this.panelTransparente1.Controls.Add(this.labelTransparente1);
            this.panelTransparente1.Controls.Add(this.btn_confirmar);
            this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTransparente1.Location = new System.Drawing.Point(0, 21);
            this.panelTransparente1.Name = "panelTransparente1";
            this.panelTransparente1.Size = new System.Drawing.Size(240, 273);
            // 
            // cbx_caminhos
            // 
            this.cbx_caminhos.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cbx_caminhos.Location = new System.Drawing.Point(3, 53);
            this.cbx_caminhos.Name = "cbx_caminhos";
            this.cbx_caminhos.Size = new System.Drawing.Size(233, 20);
            this.cbx_caminhos.TabIndex = 16;
            // 
            // labelTransparente1
            // 
            this.labelTransparente1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelTransparente1.Location = new System.Drawing.Point(4, 35);
            this.labelTransparente1.Name = "labelTransparente1";
            this.labelTransparente1.Size = new System.Drawing.Size(153, 15);
            this.labelTransparente1.TabIndex = 15;
            this.labelTransparente1.Text = "Caminhos ";
            this.labelTransparente1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btn_confirmar
            // 
            this.btn_confirmar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
            this.btn_confirmar.BorderColor = System.Drawing.Color.Black;
            this.btn_confirmar.BorderWidth = 0;
            this.btn_confirmar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.TopBottom;
            this.btn_confirmar.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_confirmar.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_confirmar.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_confirmar.FocusEnabled = false;
            this.btn_confirmar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_confirmar.ForeColor = System.Drawing.Color.White;
            this.btn_confirmar.Image = ((System.Drawing.Image)(resources.GetObject("btn_confirmar.Image")));
            this.btn_confirmar.ImageAlign = System.Landix.ImageButton.Align.MiddleCenter;
            this.btn_confirmar.Location = new System.Drawing.Point(129, 81);
            this.btn_confirmar.Name = "btn_confirmar";
            this.btn_confirmar.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_confirmar.Size = new System.Drawing.Size(104, 25);
            this.btn_confirmar.TabIndex = 13;
            this.btn_confirmar.Text = "Confirmar";
            this.btn_confirmar.TextAlign = System.Landix.ImageButton.Align.MiddleCenter;
            this.btn_confirmar.Unificar = true;
            this.btn_confirmar.WordRap = false;
            this.btn_confirmar.Click += new System.EventHandler(this.btn_confirmar_Click);
            // 
            // Fo_Backup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panelTransparente1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_Backup";
            this.Text = "Fo_CFO";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Backup_Paint);
            this.Closed += new System.EventHandler(this.Fo_Backup_Closed);
            this.pnl_cabecalho.ResumeLayout(false);
            this.panelTransparente1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion PADRÕES
    }
    #endregion CLASS FORM

    #region CONSTRUTORES

    partial class Fo_Backup : Form
    {
        public Fo_Backup()
        {
            // The background is loaded only when the file exists, so _image can stay null; Paint
            // and Configura both receive that possible null.
            if( Ldx_File.Existe( GlobalVars.img_fundo_240X296))
            {
                _image = new Bitmap(GlobalVars.img_fundo_240X296);
            }

            InitializeComponent();

            // This runs after InitializeComponent because Configura works on controls that must
            // already exist.
            PanelTransparente.Configura(this, _image);
            LabelTransparente.Configura(this, _image);       
        }
    }
    #endregion CONSTRUTORES

    partial class Fo_Backup : Form
    {   
        #region EVENT HANDLERS

        private void Fo_Backup_Paint(object sender, PaintEventArgs e)
        {
            if (_image != null)
            {
                // The source rectangle is the whole bitmap, so it is scaled to fill
                // ClientRectangle whatever the form size.
                e.Graphics.DrawImage(_image, ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
            }
        }     
        private void Fo_Backup_Closed(object sender, EventArgs e)
        {
            Class_Fo_Backup.DestroyCloseForm();
        }

        #endregion EVENT HANDLERS

        #region AÇÕES

        private void btn_confirmar_Click(object sender, EventArgs e)
        {
            if (Class_Fo_Backup.Confirmar())
            {
                // Setting DialogResult closes a modal form. When Confirmar returns false the form
                // stays open.
                DialogResult = DialogResult.OK;
            }
        }

        private void btn_cancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion AÇÕES
    }
}
