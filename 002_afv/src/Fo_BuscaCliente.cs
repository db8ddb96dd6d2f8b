using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Landix;
using System.Data.SQLite;

namespace afv
{
	public class Fo_BuscaCliente : System.Windows.Forms.Form
	{
		#region Fields & Properties...
		private Bitmap _image;

		private IContainer components;
		private MainMenu mainMenu1;
		public PanelTransparente pnl_botoes;

		public LabelTransparente lbl_datacarga;
		public PanelTransparente pnl_cabecalho;
		private ImageButton btn_todos;
		private ImageButton btn_ok;
		public ComboBox cbx_fantasia;
		private LabelTransparente labelTransparente4;
		public ComboBox cbx_razao;
		private LabelTransparente labelTransparente3;
		public ComboBox cbx_codigo;
		private LabelTransparente labelTransparente1;
		private Panel panel2;
		private Panel panel1;
		private Panel panel3;
		public RadioButton rdb_buscalikecompleta;
		public RadioButton rdb_buscalikeinicio;
		public InputPanel inputPanelBusca;
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_BuscaCliente));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnl_botoes = new System.Landix.PanelTransparente();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rdb_buscalikeinicio = new System.Windows.Forms.RadioButton();
			this.rdb_buscalikecompleta = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btn_todos = new System.Landix.ImageButton();
			this.btn_ok = new System.Landix.ImageButton();
			this.cbx_fantasia = new System.Windows.Forms.ComboBox();
			this.labelTransparente4 = new System.Landix.LabelTransparente();
			this.cbx_razao = new System.Windows.Forms.ComboBox();
			this.labelTransparente3 = new System.Landix.LabelTransparente();
			this.cbx_codigo = new System.Windows.Forms.ComboBox();
			this.labelTransparente1 = new System.Landix.LabelTransparente();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_datacarga = new System.Landix.LabelTransparente();
			this.inputPanelBusca = new Microsoft.WindowsCE.Forms.InputPanel();
			this.pnl_botoes.SuspendLayout();
			this.pnl_cabecalho.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnl_botoes
			// 
			this.pnl_botoes.AutoScroll = true;
			this.pnl_botoes.AutoScrollMargin = new System.Drawing.Size(0, 10);
			this.pnl_botoes.Controls.Add(this.panel3);
			this.pnl_botoes.Controls.Add(this.rdb_buscalikeinicio);
			this.pnl_botoes.Controls.Add(this.rdb_buscalikecompleta);
			this.pnl_botoes.Controls.Add(this.panel2);
			this.pnl_botoes.Controls.Add(this.panel1);
			this.pnl_botoes.Controls.Add(this.btn_todos);
			this.pnl_botoes.Controls.Add(this.btn_ok);
			this.pnl_botoes.Controls.Add(this.cbx_fantasia);
			this.pnl_botoes.Controls.Add(this.labelTransparente4);
			this.pnl_botoes.Controls.Add(this.cbx_razao);
			this.pnl_botoes.Controls.Add(this.labelTransparente3);
			this.pnl_botoes.Controls.Add(this.cbx_codigo);
			this.pnl_botoes.Controls.Add(this.labelTransparente1);
			this.pnl_botoes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnl_botoes.Location = new System.Drawing.Point(0, 33);
			this.pnl_botoes.Name = "pnl_botoes";
			this.pnl_botoes.Size = new System.Drawing.Size(240, 261);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel3.Location = new System.Drawing.Point(1, 2);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(239, 1);
			// 
			// rdb_buscalikeinicio
			// 
			this.rdb_buscalikeinicio.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.rdb_buscalikeinicio.Location = new System.Drawing.Point(159, 140);
			this.rdb_buscalikeinicio.Name = "rdb_buscalikeinicio";
			this.rdb_buscalikeinicio.Size = new System.Drawing.Size(73, 20);
			this.rdb_buscalikeinicio.TabIndex = 33;
			this.rdb_buscalikeinicio.Text = "TEXTO*";
			// 
			// rdb_buscalikecompleta
			// 
			this.rdb_buscalikecompleta.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.rdb_buscalikecompleta.Location = new System.Drawing.Point(7, 140);
			this.rdb_buscalikecompleta.Name = "rdb_buscalikecompleta";
			this.rdb_buscalikecompleta.Size = new System.Drawing.Size(107, 20);
			this.rdb_buscalikecompleta.TabIndex = 32;
			this.rdb_buscalikecompleta.Text = "*TEXTO*";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel2.Location = new System.Drawing.Point(1, 200);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(239, 1);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.DodgerBlue;
			this.panel1.Location = new System.Drawing.Point(1, 50);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(239, 1);
			// 
			// btn_todos
			// 
			this.btn_todos.BackColor = System.Drawing.Color.DodgerBlue;
			this.btn_todos.BorderColor = System.Drawing.Color.Black;
			this.btn_todos.BorderWidth = 0F;
			this.btn_todos.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.TopToBottom;
			this.btn_todos.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_todos.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_todos.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_todos.FocusEnabled = false;
			this.btn_todos.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_todos.ForeColor = System.Drawing.Color.White;
			this.btn_todos.Image = ((System.Drawing.Image)(resources.GetObject("btn_todos.Image")));
			this.btn_todos.ImageAlign = System.Landix.ImageButton.Align.Center;
			this.btn_todos.Location = new System.Drawing.Point(124, 220);
			this.btn_todos.Name = "btn_todos";
			this.btn_todos.SelBackColor = System.Drawing.SystemColors.Highlight;
			this.btn_todos.Size = new System.Drawing.Size(110, 26);
			this.btn_todos.TabIndex = 28;
			this.btn_todos.Text = "Todos";
			this.btn_todos.TextAlign = System.Landix.ImageButton.Align.Center;
			this.btn_todos.Unificar = true;
			this.btn_todos.WordRap = false;
			this.btn_todos.Click += new System.EventHandler(this.btn_todos_Click_1);
			// 
			// btn_ok
			// 
			this.btn_ok.BackColor = System.Drawing.Color.DodgerBlue;
			this.btn_ok.BorderColor = System.Drawing.Color.Black;
			this.btn_ok.BorderWidth = 0F;
			this.btn_ok.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.TopToBottom;
			this.btn_ok.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_ok.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_ok.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_ok.FocusEnabled = false;
			this.btn_ok.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_ok.ForeColor = System.Drawing.Color.White;
			this.btn_ok.Image = ((System.Drawing.Image)(resources.GetObject("btn_ok.Image")));
			this.btn_ok.ImageAlign = System.Landix.ImageButton.Align.Center;
			this.btn_ok.Location = new System.Drawing.Point(7, 220);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.SelBackColor = System.Drawing.SystemColors.Highlight;
			this.btn_ok.Size = new System.Drawing.Size(110, 26);
			this.btn_ok.TabIndex = 27;
			this.btn_ok.Text = "Confirmar";
			this.btn_ok.TextAlign = System.Landix.ImageButton.Align.Center;
			this.btn_ok.Unificar = true;
			this.btn_ok.WordRap = false;
			this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click_1);
			// 
			// cbx_fantasia
			// 
			this.cbx_fantasia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_fantasia.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cbx_fantasia.Location = new System.Drawing.Point(7, 113);
			this.cbx_fantasia.Name = "cbx_fantasia";
			this.cbx_fantasia.Size = new System.Drawing.Size(226, 20);
			this.cbx_fantasia.TabIndex = 26;
			// 
			// labelTransparente4
			// 
			this.labelTransparente4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente4.Location = new System.Drawing.Point(6, 97);
			this.labelTransparente4.Name = "labelTransparente4";
			this.labelTransparente4.Size = new System.Drawing.Size(103, 14);
			this.labelTransparente4.TabIndex = 25;
			this.labelTransparente4.Text = "Nome Fantasia";
			this.labelTransparente4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// cbx_razao
			// 
			this.cbx_razao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_razao.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cbx_razao.Location = new System.Drawing.Point(7, 73);
			this.cbx_razao.Name = "cbx_razao";
			this.cbx_razao.Size = new System.Drawing.Size(226, 20);
			this.cbx_razao.TabIndex = 24;
			// 
			// labelTransparente3
			// 
			this.labelTransparente3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente3.Location = new System.Drawing.Point(6, 57);
			this.labelTransparente3.Name = "labelTransparente3";
			this.labelTransparente3.Size = new System.Drawing.Size(103, 14);
			this.labelTransparente3.TabIndex = 23;
			this.labelTransparente3.Text = "Razão Social";
			this.labelTransparente3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// cbx_codigo
			// 
			this.cbx_codigo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_codigo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cbx_codigo.Location = new System.Drawing.Point(8, 24);
			this.cbx_codigo.Name = "cbx_codigo";
			this.cbx_codigo.Size = new System.Drawing.Size(226, 20);
			this.cbx_codigo.TabIndex = 20;
			// 
			// labelTransparente1
			// 
			this.labelTransparente1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTransparente1.Location = new System.Drawing.Point(5, 7);
			this.labelTransparente1.Name = "labelTransparente1";
			this.labelTransparente1.Size = new System.Drawing.Size(103, 14);
			this.labelTransparente1.TabIndex = 19;
			this.labelTransparente1.Text = "Código do Cliente";
			this.labelTransparente1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// pnl_cabecalho
			// 
			this.pnl_cabecalho.Controls.Add(this.lbl_datacarga);
			this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
			this.pnl_cabecalho.Name = "pnl_cabecalho";
			this.pnl_cabecalho.Size = new System.Drawing.Size(240, 33);
			// 
			// lbl_datacarga
			// 
			this.lbl_datacarga.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbl_datacarga.ForeColor = System.Drawing.Color.White;
			this.lbl_datacarga.Location = new System.Drawing.Point(3, 8);
			this.lbl_datacarga.Name = "lbl_datacarga";
			this.lbl_datacarga.Size = new System.Drawing.Size(117, 15);
			this.lbl_datacarga.TabIndex = 0;
			this.lbl_datacarga.Text = "Buscar Clientes";
			this.lbl_datacarga.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// Fo_BuscaCliente
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.pnl_botoes);
			this.Controls.Add(this.pnl_cabecalho);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.Name = "Fo_BuscaCliente";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_BuscaCliente_Paint);
			this.Closed += new System.EventHandler(this.Fo_BuscaCliente_Closed);
			this.pnl_botoes.ResumeLayout(false);
			this.pnl_cabecalho.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public Fo_BuscaCliente()
		{
			// The bitmap is loaded only when the file exists; otherwise _image stays null and
			// Paint draws nothing.
			if (Ldx_File.Existe(GlobalVars.img_fundo_240X296) == true)
			{
				_image = new Bitmap(GlobalVars.img_fundo_240X296);
			}
			
			InitializeComponent();

			// These calls run after InitializeComponent so the controls already exist, and they
			// may receive a null _image.
			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_BuscaCliente_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (_image != null)
			{
				// The whole bitmap is the source and the client area is the target, so the image
				// is stretched to the form's size.
				e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
			}
		}

		private void btn_voltar_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void Fo_BuscaCliente_Closed(object sender, EventArgs e)
		{
			Class_Fo_BuscaCliente.DestroyCloseForm();
		}

		private void btn_ok_Click_1(object sender, EventArgs e)
		{
			// On false, DialogResult is left unset and the form stays open.
			if (Class_Fo_BuscaCliente.Busca() == true)
			{
				this.DialogResult = DialogResult.OK;
			}
		}

		private void btn_todos_Click_1(object sender, EventArgs e)
		{
			if (Class_Fo_BuscaCliente.BuscaTodos() == true)
			{ 
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
