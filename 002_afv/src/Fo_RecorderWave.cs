/*
 * Screen for recording voice: a device combo, a disabled track bar and two seconds labels show
 * progress, while the start and stop buttons hand the work to the static Class_Fo_RecorderWave.
 * _Start watches a background thread and runs the _refresh delegate on the UI thread once a second
 * until that thread ends. incsegundos moves the seconds counter and the progress controls forward,
 * and closing the form always calls Class_Fo_RecorderWave.DestroyCloseForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Landix;
using System.Threading;
using System.Windows.Forms;
namespace afv
{
	public class Fo_RecorderWave : Form
	{
		/// <summary>
		/// Parameterless callback type that _Start passes to Invoke on every tick.
		/// </summary>
		internal delegate void DRefresh();
		/// <summary>
		/// Background bitmap, left null when the image file is missing; both Paint and the
		/// Configura calls receive it.
		/// </summary>
		Bitmap _image;
		/// <summary>
		/// Thread whose end stops the _Start loop; it must be assigned before _Start is called,
		/// because Join on a null field throws.
		/// </summary>
		internal Thread _thr;
        internal DRefresh _refresh;
        /// <summary>
        /// Elapsed-seconds counter that only incsegundos increments.
        /// </summary>
        internal int _value;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private PanelTransparente panelTransparente1;
		public ImageButton btn_iniciar;

		public PanelTransparente pnl_cabecalho;
		public LabelTransparente lbl_relatorio;
		private LabelTransparente labelTransparente1;
		public ImageButton btn_parar;
		public System.Windows.Forms.ComboBox cbx_device;
        public System.Windows.Forms.Label lbl_segini;
        public System.Windows.Forms.Label lbl_segfim;
        public System.Windows.Forms.TrackBar tck_seg;
        //--------------------------------------------------------------------------
        internal void _Start()
        {
            // Join(1000) waits up to one second and returns false while the thread is still alive,
            // so the refresh runs about once a second and the loop exits as soon as the thread
            // finishes; the calling thread stays blocked the whole time, and each Invoke waits
            // until the UI thread has run the delegate.
            while (!this._thr.Join(1000))
                this.Invoke(this._refresh);
        }
        //--------------------------------------------------------------------------
        internal void incsegundos()
        {
            // Starting from 0, the third call leaves _value at 3 and the label showing "3 seg.".
            this._value += 1;

            this.lbl_segini.Text = this._value.ToString() + " seg.";

            // The track bar moves one step per full minute, so at 120 seconds it has advanced 2
            // steps; it stays at its maximum once there.
            if (this._value % 60 == 0 && this.tck_seg.Value < this.tck_seg.Maximum)
            {
                // Maximum is 5, so the bar reaches its end at 300 seconds.
                this.tck_seg.Value += 1;
            }
        }

		public Fo_RecorderWave() {

			// The bitmap loads only if the file exists; otherwise Paint draws nothing and the
			// transparent controls are configured with null.
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
				_image = new Bitmap(GlobalVars.img_fundo_240X296);

			InitializeComponent();

            // Runs after InitializeComponent so that the panels and labels Configura works on
            // already exist.
            PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_RecorderWave_Paint(object sender, PaintEventArgs e) {
			// Scales the whole bitmap to fill the client area, whatever the screen size.
			if (_image != null)
				e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
		}

		private void Fo_RecorderWave_Closed(object sender, System.EventArgs e)
		{
            Class_Fo_RecorderWave.DestroyCloseForm();
		}

		private void btn_iniciar_Click(object sender, System.EventArgs e)
		{
			Class_Fo_RecorderWave.StartWave();
		}

		private void btn_parar_Click(object sender, System.EventArgs e)
		{
			// Only a true result ends the dialog with OK; on false the form stays open.
			if ( Class_Fo_RecorderWave.StopWave() )
                this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panelTransparente1 = new System.Landix.PanelTransparente();
            this.lbl_segfim = new System.Windows.Forms.Label();
            this.lbl_segini = new System.Windows.Forms.Label();
            this.tck_seg = new System.Windows.Forms.TrackBar();
            this.cbx_device = new System.Windows.Forms.ComboBox();
            this.btn_parar = new System.Landix.ImageButton();
            this.labelTransparente1 = new System.Landix.LabelTransparente();
            this.btn_iniciar = new System.Landix.ImageButton();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_relatorio = new System.Landix.LabelTransparente();
            this.panelTransparente1.SuspendLayout();
            this.pnl_cabecalho.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTransparente1
            // 
            this.panelTransparente1.Controls.Add(this.lbl_segfim);
            this.panelTransparente1.Controls.Add(this.lbl_segini);
            this.panelTransparente1.Controls.Add(this.tck_seg);
            this.panelTransparente1.Controls.Add(this.cbx_device);
            this.panelTransparente1.Controls.Add(this.btn_parar);
            this.panelTransparente1.Controls.Add(this.labelTransparente1);
            this.panelTransparente1.Controls.Add(this.btn_iniciar);
            this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTransparente1.Location = new System.Drawing.Point(0, 21);
            this.panelTransparente1.Name = "panelTransparente1";
            this.panelTransparente1.Size = new System.Drawing.Size(240, 273);
            // 
            // lbl_segfim
            // 
            this.lbl_segfim.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_segfim.Location = new System.Drawing.Point(140, 94);
            this.lbl_segfim.Name = "lbl_segfim";
            this.lbl_segfim.Size = new System.Drawing.Size(97, 14);
            this.lbl_segfim.Text = "360 seg.";
            this.lbl_segfim.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_segini
            // 
            this.lbl_segini.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_segini.Location = new System.Drawing.Point(3, 94);
            this.lbl_segini.Name = "lbl_segini";
            this.lbl_segini.Size = new System.Drawing.Size(97, 14);
            this.lbl_segini.Text = "360 seg.";
            // 
            // tck_seg
            // 
            this.tck_seg.Enabled = false;
            this.tck_seg.LargeChange = 1;
            this.tck_seg.Location = new System.Drawing.Point(6, 60);
            this.tck_seg.Maximum = 5;
            this.tck_seg.Name = "tck_seg";
            this.tck_seg.Size = new System.Drawing.Size(229, 31);
            this.tck_seg.TabIndex = 17;
            // 
            // cbx_device
            // 
            this.cbx_device.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cbx_device.Location = new System.Drawing.Point(3, 35);
            this.cbx_device.Name = "cbx_device";
            this.cbx_device.Size = new System.Drawing.Size(234, 20);
            this.cbx_device.TabIndex = 16;
            // 
            // btn_parar
            // 
            this.btn_parar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
            this.btn_parar.BorderColor = System.Drawing.Color.Black;
            this.btn_parar.BorderWidth = 0F;
            this.btn_parar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.FromPointToPoint;
            this.btn_parar.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_parar.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_parar.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_parar.FocusEnabled = false;
            this.btn_parar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_parar.ForeColor = System.Drawing.Color.White;
            this.btn_parar.Image = null;
            this.btn_parar.ImageAlign = System.Landix.ImageButton.Align.Left;
            this.btn_parar.Location = new System.Drawing.Point(137, 112);
            this.btn_parar.Name = "btn_parar";
            this.btn_parar.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_parar.Size = new System.Drawing.Size(100, 40);
            this.btn_parar.TabIndex = 15;
            this.btn_parar.Text = "Parar";
            this.btn_parar.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_parar.Unificar = false;
            this.btn_parar.WordRap = false;
            this.btn_parar.Click += new System.EventHandler(this.btn_parar_Click);
            // 
            // labelTransparente1
            // 
            this.labelTransparente1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelTransparente1.Location = new System.Drawing.Point(3, 16);
            this.labelTransparente1.Name = "labelTransparente1";
            this.labelTransparente1.Size = new System.Drawing.Size(153, 14);
            this.labelTransparente1.TabIndex = 13;
            this.labelTransparente1.Text = "Dispositivo de Gravação";
            this.labelTransparente1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btn_iniciar
            // 
            this.btn_iniciar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(211)))));
            this.btn_iniciar.BorderColor = System.Drawing.Color.Black;
            this.btn_iniciar.BorderWidth = 0F;
            this.btn_iniciar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.FromPointToPoint;
            this.btn_iniciar.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_iniciar.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_iniciar.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_iniciar.FocusEnabled = false;
            this.btn_iniciar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btn_iniciar.ForeColor = System.Drawing.Color.White;
            this.btn_iniciar.Image = null;
            this.btn_iniciar.ImageAlign = System.Landix.ImageButton.Align.Left;
            this.btn_iniciar.Location = new System.Drawing.Point(3, 112);
            this.btn_iniciar.Name = "btn_iniciar";
            this.btn_iniciar.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_iniciar.Size = new System.Drawing.Size(100, 40);
            this.btn_iniciar.TabIndex = 12;
            this.btn_iniciar.Text = "Iniciar";
            this.btn_iniciar.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_iniciar.Unificar = false;
            this.btn_iniciar.WordRap = false;
            this.btn_iniciar.Click += new System.EventHandler(this.btn_iniciar_Click);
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
            this.lbl_relatorio.Size = new System.Drawing.Size(149, 12);
            this.lbl_relatorio.TabIndex = 1;
            this.lbl_relatorio.Text = "Gravador de Voz";
            this.lbl_relatorio.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Fo_RecorderWave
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
            this.Name = "Fo_RecorderWave";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_RecorderWave_Paint);
            this.Closed += new System.EventHandler(this.Fo_RecorderWave_Closed);
            this.panelTransparente1.ResumeLayout(false);
            this.pnl_cabecalho.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
