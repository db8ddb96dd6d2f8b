/*
 * Lets the user tick message recipients in a checkbox tree, over a background bitmap read from
 * GlobalVars.img_fundo_240X296 when that file exists. Each node whose check changes is passed to
 * Class_Fo_MensagemPara.ChangeCheckedNode. Confirming calls Class_Fo_MensagemPara.Gravar, which
 * decides whether the form reports DialogResult.OK. Collapsing is blocked so the tree stays
 * expanded, and on Closed the form calls Class_Fo_MensagemPara.DestroyCloseForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
	/// <summary>
	/// Descrição de resumo para Fo_MensagemPara.
	/// </summary>
	public class Fo_MensagemPara : System.Windows.Forms.Form
	{		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		public System.Landix.PanelTransparente panelTransparente1;
		public System.Landix.PanelTransparente pnl_cabecalho;
		public System.Landix.LabelTransparente lbl_titulo;
        public System.Landix.PanelTransparente panelTransparente2;
        private System.Windows.Forms.Label label1;
        private System.Landix.ImageButton btn_ok;
        public System.Windows.Forms.TreeView tvw_usuarios;

        private System.Drawing.Bitmap _image;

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


		#region Código gerado pelo Windows Form Designer
		private void InitializeComponent()
		{
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node0");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node1");
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Node2");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_MensagemPara));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnl_cabecalho = new System.Landix.PanelTransparente();
			this.lbl_titulo = new System.Landix.LabelTransparente();
			this.panelTransparente1 = new System.Landix.PanelTransparente();
			this.tvw_usuarios = new System.Windows.Forms.TreeView();
			this.label1 = new System.Windows.Forms.Label();
			this.panelTransparente2 = new System.Landix.PanelTransparente();
			this.btn_ok = new System.Landix.ImageButton();
			this.pnl_cabecalho.SuspendLayout();
			this.panelTransparente1.SuspendLayout();
			this.panelTransparente2.SuspendLayout();
			this.SuspendLayout();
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
			this.lbl_titulo.Text = "Mensagem Para";
			this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// panelTransparente1
			// 
			this.panelTransparente1.Controls.Add(this.tvw_usuarios);
			this.panelTransparente1.Controls.Add(this.label1);
			this.panelTransparente1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTransparente1.Location = new System.Drawing.Point(0, 20);
			this.panelTransparente1.Name = "panelTransparente1";
			this.panelTransparente1.Size = new System.Drawing.Size(240, 234);
			// 
			// tvw_usuarios
			// 
			this.tvw_usuarios.CheckBoxes = true;
			this.tvw_usuarios.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvw_usuarios.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.tvw_usuarios.Location = new System.Drawing.Point(0, 14);
			this.tvw_usuarios.Name = "tvw_usuarios";
			treeNode3.Text = "Node2";
			treeNode2.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																			 treeNode3});
			treeNode2.Text = "Node1";
			treeNode1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																			 treeNode2});
			treeNode1.Text = "Node0";
			this.tvw_usuarios.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																					 treeNode1});
			this.tvw_usuarios.ShowPlusMinus = false;
			this.tvw_usuarios.ShowRootLines = false;
			this.tvw_usuarios.Size = new System.Drawing.Size(240, 220);
			this.tvw_usuarios.TabIndex = 0;
			this.tvw_usuarios.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvw_usuarios_AfterCheck);
			this.tvw_usuarios.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvw_usuarios_BeforeCollapse);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 14);
			this.label1.Text = "Usuários";
			// 
			// panelTransparente2
			// 
			this.panelTransparente2.Controls.Add(this.btn_ok);
			this.panelTransparente2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelTransparente2.Location = new System.Drawing.Point(0, 254);
			this.panelTransparente2.Name = "panelTransparente2";
			this.panelTransparente2.Size = new System.Drawing.Size(240, 40);
			// 
			// btn_ok
			// 
			this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(153)), ((System.Byte)(211)));
			this.btn_ok.BorderColor = System.Drawing.Color.Black;
			this.btn_ok.BorderWidth = 0;
			this.btn_ok.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.ftHorizontal;
			this.btn_ok.FillEndColor = System.Drawing.Color.DodgerBlue;
			this.btn_ok.FillStartColor = System.Drawing.Color.SeaShell;
			this.btn_ok.FocusColor = System.Drawing.SystemColors.Highlight;
			this.btn_ok.FocusEnabled = false;
			this.btn_ok.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btn_ok.ForeColor = System.Drawing.Color.White;
			this.btn_ok.Image = ((System.Drawing.Image)(resources.GetObject("btn_ok.Image")));
			this.btn_ok.ImageAlign = System.Landix.ImageButton.Align.Centro;
			this.btn_ok.Location = new System.Drawing.Point(128, 8);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.SelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(99)), ((System.Byte)(157)));
			this.btn_ok.Size = new System.Drawing.Size(106, 26);
			this.btn_ok.TabIndex = 9;
			this.btn_ok.Text = "Confirmar";
			this.btn_ok.TextAlign = System.Landix.ImageButton.Align.Centro;
			this.btn_ok.Unificar = true;
			this.btn_ok.WordRap = false;
			this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
			// 
			// Fo_MensagemPara
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.panelTransparente1);
			this.Controls.Add(this.panelTransparente2);
			this.Controls.Add(this.pnl_cabecalho);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Fo_MensagemPara";
			this.Text = "PocketSale";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_MensagemPara_Paint);
			this.Closed += new System.EventHandler(this.Fo_MensagemPara_Closed);
			this.pnl_cabecalho.ResumeLayout(false);
			this.panelTransparente1.ResumeLayout(false);
			this.panelTransparente2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The bitmap is loaded before InitializeComponent so that Configura can pass it to the
		/// transparent panels and labels. If the file is missing, _image stays null and Paint draws
		/// nothing.
		/// </summary>
		public Fo_MensagemPara()
		{
			if(Ldx_File.Existe(GlobalVars.img_fundo_240X296))
			{
				_image	=	new System.Drawing.Bitmap(GlobalVars.img_fundo_240X296);
			}			
			InitializeComponent();

			PanelTransparente.Configura(this, _image);
			LabelTransparente.Configura(this, _image);
		}

		private void Fo_MensagemPara_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(_image != null)
			{
				// Stretches the full bitmap over the client area, whatever its pixel size.
				e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0,0, _image.Width, _image.Height), GraphicsUnit.Pixel);			
			}
		}

		private void Fo_MensagemPara_Closed(object sender, System.EventArgs e)
		{
			Class_Fo_MensagemPara.DestroyCloseForm();					
		}

		private void tvw_usuarios_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// Every collapse is cancelled, which, together with ShowPlusMinus and ShowRootLines
			// turned off, keeps all nodes visible.
			e.Cancel	=	 true;
		}

		private void tvw_usuarios_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			Class_Fo_MensagemPara.ChangeCheckedNode(e.Node);			
		}

		private void btn_ok_Click(object sender, System.EventArgs e)
		{
			// Only a true result from Gravar sets DialogResult.OK; on false the form is left
			// unchanged.
			if(Class_Fo_MensagemPara.Gravar())
			{
				this.DialogResult	=	DialogResult.OK;
			}		
		}
	}
}
