using System;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
  public class Fo_SaveFile : Form
  {
    private System.ComponentModel.IContainer components;

    private MainMenu mainMenu1;
    public PanelTransparente pnl_cabecalho;
    public TextBox txt_file;
    private Label label1;
    private Bitmap _image;
    public LabelTransparente lbl_relatorio;
    public ImageButton btn_cancel;
    public ImageButton btn_salvar;

    public Fo_SaveFile()
    {
      if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
        _image = new Bitmap(GlobalVars.img_fundo_240X296);

      InitializeComponent();
      PanelTransparente.Configura(this, _image);
      LabelTransparente.Configura(this, _image);
    }

    private void Fo_SaveFile_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      if (_image != null)
        e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
    }

    private void Fo_SaveFile_Closed(object sender, System.EventArgs e)
    {
      Class_Fo_Save.DestroyCloseForm();
    }

    private void txt_file_KeyPress(object sender, KeyPressEventArgs e)
    {
      Ldx_KeyPress.IsAlfaNSpace(ref e);
    }

    private void btn_salvar_Click(object sender, EventArgs e)
    {
      Class_Fo_Save.Salvar();
    }

    private void btn_cancel_Click(object sender, EventArgs e)
    {
      Class_Fo_Save.Cancelar();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.pnl_cabecalho = new System.Landix.PanelTransparente();
      this.btn_cancel = new System.Landix.ImageButton();
      this.btn_salvar = new System.Landix.ImageButton();
      this.txt_file = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.lbl_relatorio = new System.Landix.LabelTransparente();
      this.pnl_cabecalho.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnl_cabecalho
      // 
      this.pnl_cabecalho.Controls.Add(this.btn_cancel);
      this.pnl_cabecalho.Controls.Add(this.btn_salvar);
      this.pnl_cabecalho.Controls.Add(this.txt_file);
      this.pnl_cabecalho.Controls.Add(this.label1);
      this.pnl_cabecalho.Controls.Add(this.lbl_relatorio);
      this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
      this.pnl_cabecalho.Name = "pnl_cabecalho";
      this.pnl_cabecalho.Size = new System.Drawing.Size(240, 294);
      // 
      // btn_cancel
      // 
      this.btn_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
      this.btn_cancel.BorderColor = System.Drawing.Color.Black;
      this.btn_cancel.BorderWidth = 0F;
      this.btn_cancel.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Top;
      this.btn_cancel.FillEndColor = System.Drawing.Color.DodgerBlue;
      this.btn_cancel.FillStartColor = System.Drawing.Color.SeaShell;
      this.btn_cancel.FocusColor = System.Drawing.SystemColors.Highlight;
      this.btn_cancel.FocusEnabled = false;
      this.btn_cancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.btn_cancel.ForeColor = System.Drawing.Color.White;
      this.btn_cancel.Image = null;
      this.btn_cancel.ImageAlign = System.Landix.ImageButton.Align.Left;
      this.btn_cancel.Location = new System.Drawing.Point(147, 130);
      this.btn_cancel.Name = "btn_cancel";
      this.btn_cancel.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
      this.btn_cancel.Size = new System.Drawing.Size(90, 22);
      this.btn_cancel.TabIndex = 15;
      this.btn_cancel.Text = "Cancelar";
      this.btn_cancel.TextAlign = System.Landix.ImageButton.Align.Center;
      this.btn_cancel.Unificar = false;
      this.btn_cancel.WordRap = false;
      this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
      // 
      // btn_salvar
      // 
      this.btn_salvar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
      this.btn_salvar.BorderColor = System.Drawing.Color.Black;
      this.btn_salvar.BorderWidth = 0F;
      this.btn_salvar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.Top;
      this.btn_salvar.FillEndColor = System.Drawing.Color.DodgerBlue;
      this.btn_salvar.FillStartColor = System.Drawing.Color.SeaShell;
      this.btn_salvar.FocusColor = System.Drawing.SystemColors.Highlight;
      this.btn_salvar.FocusEnabled = false;
      this.btn_salvar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.btn_salvar.ForeColor = System.Drawing.Color.White;
      this.btn_salvar.Image = null;
      this.btn_salvar.ImageAlign = System.Landix.ImageButton.Align.Left;
      this.btn_salvar.Location = new System.Drawing.Point(53, 130);
      this.btn_salvar.Name = "btn_salvar";
      this.btn_salvar.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
      this.btn_salvar.Size = new System.Drawing.Size(90, 22);
      this.btn_salvar.TabIndex = 14;
      this.btn_salvar.Text = "Salvar";
      this.btn_salvar.TextAlign = System.Landix.ImageButton.Align.Center;
      this.btn_salvar.Unificar = false;
      this.btn_salvar.WordRap = false;
      this.btn_salvar.Click += new System.EventHandler(this.btn_salvar_Click);
      // 
      // txt_file
      // 
      this.txt_file.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.txt_file.Location = new System.Drawing.Point(3, 105);
      this.txt_file.MaxLength = 20;
      this.txt_file.Name = "txt_file";
      this.txt_file.Size = new System.Drawing.Size(234, 19);
      this.txt_file.TabIndex = 3;
      this.txt_file.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_file_KeyPress);
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.label1.Location = new System.Drawing.Point(3, 88);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(100, 14);
      this.label1.Text = "Arquivo";
      // 
      // lbl_relatorio
      // 
      this.lbl_relatorio.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.lbl_relatorio.ForeColor = System.Drawing.Color.White;
      this.lbl_relatorio.Location = new System.Drawing.Point(3, 4);
      this.lbl_relatorio.Name = "lbl_relatorio";
      this.lbl_relatorio.Size = new System.Drawing.Size(149, 14);
      this.lbl_relatorio.TabIndex = 1;
      this.lbl_relatorio.Text = "Salvar Arquivo";
      this.lbl_relatorio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // Fo_SaveFile
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 294);
      this.ControlBox = false;
      this.Controls.Add(this.pnl_cabecalho);
      this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.Location = new System.Drawing.Point(0, 0);
      this.Menu = this.mainMenu1;
      this.MinimizeBox = false;
      this.Name = "Fo_SaveFile";
      this.Text = "PocketSale";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_SaveFile_Paint);
      this.Closed += new System.EventHandler(this.Fo_SaveFile_Closed);
      this.pnl_cabecalho.ResumeLayout(false);
      this.ResumeLayout(false);

    }

  }
}
