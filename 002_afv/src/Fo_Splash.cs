/*
 * Full-screen startup form with one picture box that fills a 240x320 client area. The picture
 * comes from the configured splash path when that file exists.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Landix;
using afv;

namespace afv
{
  public class Fo_Splash : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.PictureBox ptb_Splash;

    public Fo_Splash()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // Loaded after InitializeComponent, which creates the picture box; a missing file leaves the
      // box's white background.
      if (Ldx_File.Existe(GlobalVars.img_splash))
      {
        this.ptb_Splash.Image = new Bitmap(GlobalVars.img_splash);
      }
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.panel1 = new System.Windows.Forms.Panel();
      this.ptb_Splash = new System.Windows.Forms.PictureBox();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.ptb_Splash);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(240, 320);
      // 
      // ptb_Splash
      // 
      this.ptb_Splash.BackColor = System.Drawing.Color.White;
      this.ptb_Splash.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ptb_Splash.Location = new System.Drawing.Point(0, 0);
      this.ptb_Splash.Name = "ptb_Splash";
      this.ptb_Splash.Size = new System.Drawing.Size(240, 320);
      this.ptb_Splash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      // 
      // Fo_Splash
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.ControlBox = false;
      this.Controls.Add(this.panel1);
      this.Location = new System.Drawing.Point(0, 0);
      this.MinimizeBox = false;
      this.Name = "Fo_Splash";
      this.Text = "PocketSale";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  
  }
}
