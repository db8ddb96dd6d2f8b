/*
 * A sales tracking form with a date range and search button at the top, a sales grid in the middle
 * and two total labels at the bottom. It is all drawn over an optional background image. Searching
 * and cleanup are handed to Class_Fo_AcompVendas, and the controls it needs are public so that
 * code outside the form can reach them.
 */
using System;
using System.Windows.Forms;
using System.Landix;
using System.Drawing;

namespace afv
{
	/// <summary>
	/// Summary description for Fo_AcompVendas.
	/// </summary>
	public class Fo_AcompVendas : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays null when the background file is missing, in which case Paint draws nothing.
		/// </summary>
		private Bitmap _image;
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		public System.Landix.LabelTransparente lbl_datacarga;
		public System.Landix.PanelTransparente pnl_cabecalho;
		public Microsoft.WindowsCE.Forms.InputPanel inputPanelBusca;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.DateTimePicker dtp_final;
		public System.Windows.Forms.DateTimePicker dtp_inicial;
		public System.Landix.ImageButton btn_busca;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.Label lbl_totalfat;
		public System.Windows.Forms.Label lbl_totaldebcred;
		public System.Windows.Forms.DataGrid dtg_vendas;
		private System.Windows.Forms.Panel panel3;
	
		
		public Fo_AcompVendas()
		{
			if(Ldx_File.Existe(GlobalVars.img_fundo_240X296))
                _image = new Bitmap(GlobalVars.img_fundo_240X296);
            
            InitializeComponent();
            // Runs after InitializeComponent because the transparent panels and labels must exist
            // before they are given the background image.
            PanelTransparente.Configura(this, _image);
            LabelTransparente.Configura(this, _image);
		}
        
        private void Fo_AcompVendas_Paint(object sender, PaintEventArgs e)
        {
            if (_image != null)
            {
                // Scales the whole bitmap to the client area, so the image stretches to the form's
                // current size.
                e.Graphics.DrawImage(_image, ClientRectangle,
                                     new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
            }
        }

		private void Fo_AcompVendas_Closed(object sender, System.EventArgs e)
		{
            // Lets the controller release what it built for this form once the form has closed.
            Class_Fo_AcompVendas.DestroyCloseForm();
		}

		private void btn_busca_Click(object sender, System.EventArgs e)
		{
			Class_Fo_AcompVendas.BuscaVendas();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the components only on an explicit Dispose, not when called from the
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary>
		/// Controls are added fill-first. Docking takes the last added first, so the header and
		/// date bar claim the top, panel4 the bottom, and panel3 fills what remains.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_AcompVendas));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_datacarga = new System.Landix.LabelTransparente();
            this.inputPanelBusca = new Microsoft.WindowsCE.Forms.InputPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_busca = new System.Landix.ImageButton();
            this.label1 = new System.Windows.Forms.Label();
            this.dtp_final = new System.Windows.Forms.DateTimePicker();
            this.dtp_inicial = new System.Windows.Forms.DateTimePicker();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lbl_totaldebcred = new System.Windows.Forms.Label();
            this.lbl_totalfat = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtg_vendas = new System.Windows.Forms.DataGrid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnl_cabecalho.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_cabecalho
            // 
            this.pnl_cabecalho.Controls.Add(this.lbl_datacarga);
            this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
            this.pnl_cabecalho.Name = "pnl_cabecalho";
            this.pnl_cabecalho.Size = new System.Drawing.Size(240, 20);
            // 
            // lbl_datacarga
            // 
            this.lbl_datacarga.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_datacarga.ForeColor = System.Drawing.Color.White;
            this.lbl_datacarga.Location = new System.Drawing.Point(3, 3);
            this.lbl_datacarga.Name = "lbl_datacarga";
            this.lbl_datacarga.Size = new System.Drawing.Size(135, 15);
            this.lbl_datacarga.TabIndex = 0;
            this.lbl_datacarga.Text = "Acomp. de Vendas";
            this.lbl_datacarga.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_busca);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtp_final);
            this.panel1.Controls.Add(this.dtp_inicial);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 29);
            // 
            // btn_busca
            // 
            this.btn_busca.BackColor = System.Drawing.Color.White;
            this.btn_busca.BorderColor = System.Drawing.Color.Black;
            this.btn_busca.BorderWidth = 0F;
            this.btn_busca.FillDirection = Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_busca.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_busca.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_busca.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_busca.FocusEnabled = false;
            this.btn_busca.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_busca.Image = ((System.Drawing.Image)(resources.GetObject("btn_busca.Image")));
            this.btn_busca.ImageAlign = ImageButton.Align.BottomRight;
            this.btn_busca.Location = new System.Drawing.Point(212, 2);
            this.btn_busca.Name = "btn_busca";
            this.btn_busca.SelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(157)))));
            this.btn_busca.Size = new System.Drawing.Size(24, 21);
            this.btn_busca.TabIndex = 4;
            this.btn_busca.TextAlign = ImageButton.Align.BottomRight;
            this.btn_busca.Unificar = false;
            this.btn_busca.WordRap = false;
            this.btn_busca.Click += new System.EventHandler(this.btn_busca_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(89, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 15);
            this.label1.Text = "até";
            // 
            // dtp_final
            // 
            this.dtp_final.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtp_final.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtp_final.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_final.Location = new System.Drawing.Point(116, 2);
            this.dtp_final.Name = "dtp_final";
            this.dtp_final.Size = new System.Drawing.Size(80, 20);
            this.dtp_final.TabIndex = 1;
            // 
            // dtp_inicial
            // 
            this.dtp_inicial.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtp_inicial.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtp_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_inicial.Location = new System.Drawing.Point(3, 2);
            this.dtp_inicial.Name = "dtp_inicial";
            this.dtp_inicial.Size = new System.Drawing.Size(80, 20);
            this.dtp_inicial.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lbl_totaldebcred);
            this.panel4.Controls.Add(this.lbl_totalfat);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 254);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(240, 40);
            // 
            // lbl_totaldebcred
            // 
            this.lbl_totaldebcred.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_totaldebcred.Location = new System.Drawing.Point(150, 23);
            this.lbl_totaldebcred.Name = "lbl_totaldebcred";
            this.lbl_totaldebcred.Size = new System.Drawing.Size(86, 13);
            this.lbl_totaldebcred.Text = "124547";
            this.lbl_totaldebcred.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_totalfat
            // 
            this.lbl_totalfat.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_totalfat.Location = new System.Drawing.Point(150, 4);
            this.lbl_totalfat.Name = "lbl_totalfat";
            this.lbl_totalfat.Size = new System.Drawing.Size(86, 13);
            this.lbl_totalfat.Text = "124547";
            this.lbl_totalfat.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 13);
            this.label3.Text = "Total (débito/crédito)..:";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 13);
            this.label2.Text = "Total Faturado..:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dtg_vendas
            // 
            this.dtg_vendas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dtg_vendas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg_vendas.Location = new System.Drawing.Point(0, 0);
            this.dtg_vendas.Name = "dtg_vendas";
            this.dtg_vendas.RowHeadersVisible = false;
            this.dtg_vendas.Size = new System.Drawing.Size(240, 205);
            this.dtg_vendas.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dtg_vendas);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 49);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 205);
            // 
            // Fo_AcompVendas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.Name = "Fo_AcompVendas";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_AcompVendas_Paint);
            this.Closed += new System.EventHandler(this.Fo_AcompVendas_Closed);
            this.pnl_cabecalho.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
    }
}
