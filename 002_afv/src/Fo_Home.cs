/*
 * Shows the program's home screen, a maximized form whose buttons each hand off to a static method
 * of Class_Fo_Home or to Retorno; some calls pass the form itself along. The constructor loads an
 * optional background bitmap, builds the controls, and then gives the same bitmap to the
 * transparent panels and labels. Paint stretches that bitmap over the client area. Closing asks
 * Class_Fo_Home.FormClosing whether the form may close, and Closed then calls DestroyCloseForm.
 */
namespace afv
{
    /// <summary>
    /// Summary description for Fo_Home.
    /// </summary>
	public class Fo_Home : System.Windows.Forms.Form
    {
		/// <summary>
		/// Background bitmap shared by Paint and the transparent controls. It stays null when the
		/// file is absent, and Paint then draws nothing.
		/// </summary>
		private System.Drawing.Bitmap _image = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        public System.Landix.LabelTransparente lbl_datacarga;
        public System.Landix.ImageButton btn_livrorota;
        public System.Landix.ImageButton btn_carregarrota;
        public System.Landix.ImageButton btn_fechamentodia;
        public System.Landix.PanelTransparente pnl_botoes;
        public System.Landix.PanelTransparente pnl_cabecalho;
        public System.Landix.ImageButton btn_sair;
        public System.Landix.ImageButton btn_configurar;
        public System.Landix.ImageButton btn_trocarrota;
        public System.Landix.ImageButton btn_atualizarsis;
        public System.Landix.ImageButton btn_reenviar;
        public System.Landix.ImageButton btn_cargaatualiza;
        public System.Landix.PanelTransparente panelTransparente1;
        public System.Landix.LabelTransparente lbl_versao;
        public System.Landix.ImageButton btn_configurarbackup;
        public System.Landix.ImageButton btn_retorno;
        /// <summary>
        /// Constructor de Formulário para Home do programa
        /// </summary>
		public Fo_Home()
        {
            // Checking for the file first avoids the Bitmap constructor failing on a missing path.
            if (System.Landix.Ldx_File.Existe(afv.GlobalVars.img_fundo_240X296))
			{
				_image = new System.Drawing.Bitmap(afv.GlobalVars.img_fundo_240X296);
			}
            //
            // Designer Form
            //
            this.InitializeComponent();
            // Configurando integração entre fundo e controles
            System.Landix.PanelTransparente.Configura(this,_image);
            // These calls must follow InitializeComponent, so that the panels and labels they set
            // up already exist on the form.
            System.Landix.LabelTransparente.Configura(this,_image);
        }
		
		private void Fo_Home_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The whole source image, from (0,0) to Width by Height, is scaled into
			// ClientRectangle. A bitmap of a different size is therefore stretched to fit, not
			// cropped or tiled.
			if (_image != null) e.Graphics.DrawImage(_image,this.ClientRectangle, new System.Drawing.Rectangle(0, 0, _image.Width, _image.Height), System.Drawing.GraphicsUnit.Pixel); 
		}

		private void btn_carregarrota_Click(object sender, System.EventArgs e)
		{
            Class_Fo_Home.CarregarRota();
		}
        // Opção de Livro de Rota
        private void btn_livrorota_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Home.LivroRota();
        }

        private void Fo_Home_Closed(object sender, System.EventArgs e)
        {
            // Runs only when the Closing handler did not cancel the close.
            Class_Fo_Home.DestroyCloseForm();
        }
        // Opção para sair do programa
        private void btn_sair_Click(object sender, System.EventArgs e)
        {
            // Close passes through Fo_Home_Closing, so Class_Fo_Home.FormClosing can still keep
            // the form open.
            this.Close();
        }

        private void btn_fechamentodia_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Home.FechamentoDia(this);
        }

        private void btn_configurar_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Home.ConfigurarConexao(this);
        }

        private void btn_trocarrota_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Home.TrocarRota();
        }

        private void btn_atualizarsis_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Home.AtualizarSistema();
        }
        // Opção que reenvia descarga
        private void btn_reenviar_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Home.ReenviarDescarga();
        }

        private void btn_cargaatualiza_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Home.CarregarRotaAtualiza();
        }
        private void Fo_Home_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // FormClosing returning false sets Cancel and the form stays open; returning true lets
            // the close go ahead.
            e.Cancel = !Class_Fo_Home.FormClosing();
        }
        private void btn_configurarbackup_Click(object sender, System.EventArgs e)
        {
            Class_Fo_Home.ConfigurarBackup(this);
        }

        private void btn_retorno_Click(object sender, System.EventArgs e)
        {
            // Passes this form and the logged-in user's team to Retorno.Exibir.
            afv.Retorno.Exibir(this,GlobalVars.Usuario.Equipe);
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit Dispose, not when
            // called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_Home));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btn_livrorota = new System.Landix.ImageButton();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_datacarga = new System.Landix.LabelTransparente();
            this.pnl_botoes = new System.Landix.PanelTransparente();
            this.btn_atualizarsis = new System.Landix.ImageButton();
            this.btn_cargaatualiza = new System.Landix.ImageButton();
            this.btn_configurarbackup = new System.Landix.ImageButton();
            this.btn_reenviar = new System.Landix.ImageButton();
            this.btn_trocarrota = new System.Landix.ImageButton();
            this.btn_configurar = new System.Landix.ImageButton();
            this.btn_sair = new System.Landix.ImageButton();
            this.btn_carregarrota = new System.Landix.ImageButton();
            this.btn_fechamentodia = new System.Landix.ImageButton();
            this.panelTransparente1 = new System.Landix.PanelTransparente();
            this.lbl_versao = new System.Landix.LabelTransparente();
            this.btn_retorno = new System.Landix.ImageButton();
            this.pnl_cabecalho.SuspendLayout();
            this.pnl_botoes.SuspendLayout();
            this.panelTransparente1.SuspendLayout();
            this.SuspendLayout();
            //
            // btn_livrorota
            //
            this.btn_livrorota.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_livrorota.BorderColor = System.Drawing.Color.Black;
            this.btn_livrorota.BorderWidth = 0F;
            this.btn_livrorota.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_livrorota.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_livrorota.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_livrorota.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_livrorota.FocusEnabled = false;
            resources.ApplyResources(this.btn_livrorota, "btn_livrorota");
            this.btn_livrorota.ForeColor = System.Drawing.Color.Black;
            this.btn_livrorota.Image = ((System.Drawing.Image)(resources.GetObject("btn_livrorota.Image")));
            this.btn_livrorota.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_livrorota.Name = "btn_livrorota";
            this.btn_livrorota.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_livrorota.TextAlign = System.Landix.ImageButton.Align.Bottom;
            this.btn_livrorota.Unificar = false;
            this.btn_livrorota.WordRap = false;
            this.btn_livrorota.Click += new System.EventHandler(this.btn_livrorota_Click);
            //
            // pnl_cabecalho
            //
            this.pnl_cabecalho.Controls.Add(this.lbl_datacarga);
            resources.ApplyResources(this.pnl_cabecalho, "pnl_cabecalho");
            this.pnl_cabecalho.Name = "pnl_cabecalho";
            //
            // lbl_datacarga
            //
            resources.ApplyResources(this.lbl_datacarga, "lbl_datacarga");
            this.lbl_datacarga.ForeColor = System.Drawing.Color.White;
            this.lbl_datacarga.Name = "lbl_datacarga";
            this.lbl_datacarga.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // pnl_botoes
            //
            resources.ApplyResources(this.pnl_botoes, "pnl_botoes");
            this.pnl_botoes.Controls.Add(this.btn_retorno);
            this.pnl_botoes.Controls.Add(this.btn_atualizarsis);
            this.pnl_botoes.Controls.Add(this.btn_cargaatualiza);
            this.pnl_botoes.Controls.Add(this.btn_configurarbackup);
            this.pnl_botoes.Controls.Add(this.btn_reenviar);
            this.pnl_botoes.Controls.Add(this.btn_trocarrota);
            this.pnl_botoes.Controls.Add(this.btn_configurar);
            this.pnl_botoes.Controls.Add(this.btn_sair);
            this.pnl_botoes.Controls.Add(this.btn_carregarrota);
            this.pnl_botoes.Controls.Add(this.btn_fechamentodia);
            this.pnl_botoes.Controls.Add(this.btn_livrorota);
            this.pnl_botoes.Name = "pnl_botoes";
            //
            // btn_atualizarsis
            //
            this.btn_atualizarsis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_atualizarsis.BorderColor = System.Drawing.Color.Black;
            this.btn_atualizarsis.BorderWidth = 0F;
            this.btn_atualizarsis.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_atualizarsis.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_atualizarsis.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_atualizarsis.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_atualizarsis.FocusEnabled = false;
            resources.ApplyResources(this.btn_atualizarsis, "btn_atualizarsis");
            this.btn_atualizarsis.ForeColor = System.Drawing.Color.Black;
            this.btn_atualizarsis.Image = ((System.Drawing.Image)(resources.GetObject("btn_atualizarsis.Image")));
            this.btn_atualizarsis.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_atualizarsis.Name = "btn_atualizarsis";
            this.btn_atualizarsis.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_atualizarsis.TextAlign = System.Landix.ImageButton.Align.Bottom;
            this.btn_atualizarsis.Unificar = true;
            this.btn_atualizarsis.WordRap = true;
            this.btn_atualizarsis.Click += new System.EventHandler(this.btn_atualizarsis_Click);
            //
            // btn_cargaatualiza
            //
            this.btn_cargaatualiza.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_cargaatualiza.BorderColor = System.Drawing.Color.Black;
            this.btn_cargaatualiza.BorderWidth = 0F;
            this.btn_cargaatualiza.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_cargaatualiza.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_cargaatualiza.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_cargaatualiza.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_cargaatualiza.FocusEnabled = false;
            resources.ApplyResources(this.btn_cargaatualiza, "btn_cargaatualiza");
            this.btn_cargaatualiza.ForeColor = System.Drawing.Color.Black;
            this.btn_cargaatualiza.Image = ((System.Drawing.Image)(resources.GetObject("btn_cargaatualiza.Image")));
            this.btn_cargaatualiza.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_cargaatualiza.Name = "btn_cargaatualiza";
            this.btn_cargaatualiza.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_cargaatualiza.TextAlign = System.Landix.ImageButton.Align.Bottom;
            this.btn_cargaatualiza.Unificar = true;
            this.btn_cargaatualiza.WordRap = true;
            this.btn_cargaatualiza.Click += new System.EventHandler(this.btn_cargaatualiza_Click);
            //
            // btn_configurarbackup
            //
            this.btn_configurarbackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_configurarbackup.BorderColor = System.Drawing.Color.Black;
            this.btn_configurarbackup.BorderWidth = 0F;
            this.btn_configurarbackup.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_configurarbackup.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_configurarbackup.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_configurarbackup.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_configurarbackup.FocusEnabled = false;
            resources.ApplyResources(this.btn_configurarbackup, "btn_configurarbackup");
            this.btn_configurarbackup.ForeColor = System.Drawing.Color.Black;
            this.btn_configurarbackup.Image = ((System.Drawing.Image)(resources.GetObject("btn_configurarbackup.Image")));
            this.btn_configurarbackup.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_configurarbackup.Name = "btn_configurarbackup";
            this.btn_configurarbackup.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_configurarbackup.TextAlign = System.Landix.ImageButton.Align.Bottom;
            this.btn_configurarbackup.Unificar = true;
            this.btn_configurarbackup.WordRap = true;
            this.btn_configurarbackup.Click += new System.EventHandler(this.btn_configurarbackup_Click);
            //
            // btn_reenviar
            //
            this.btn_reenviar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_reenviar.BorderColor = System.Drawing.Color.Black;
            this.btn_reenviar.BorderWidth = 0F;
            this.btn_reenviar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_reenviar.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_reenviar.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_reenviar.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_reenviar.FocusEnabled = false;
            resources.ApplyResources(this.btn_reenviar, "btn_reenviar");
            this.btn_reenviar.ForeColor = System.Drawing.Color.Black;
            this.btn_reenviar.Image = ((System.Drawing.Image)(resources.GetObject("btn_reenviar.Image")));
            this.btn_reenviar.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_reenviar.Name = "btn_reenviar";
            this.btn_reenviar.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_reenviar.TextAlign = System.Landix.ImageButton.Align.Bottom;
            this.btn_reenviar.Unificar = true;
            this.btn_reenviar.WordRap = true;
            this.btn_reenviar.Click += new System.EventHandler(this.btn_reenviar_Click);
            //
            // btn_trocarrota
            //
            this.btn_trocarrota.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_trocarrota.BorderColor = System.Drawing.Color.Black;
            this.btn_trocarrota.BorderWidth = 0F;
            this.btn_trocarrota.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_trocarrota.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_trocarrota.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_trocarrota.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_trocarrota.FocusEnabled = false;
            resources.ApplyResources(this.btn_trocarrota, "btn_trocarrota");
            this.btn_trocarrota.ForeColor = System.Drawing.Color.Black;
            this.btn_trocarrota.Image = ((System.Drawing.Image)(resources.GetObject("btn_trocarrota.Image")));
            this.btn_trocarrota.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_trocarrota.Name = "btn_trocarrota";
            this.btn_trocarrota.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_trocarrota.TextAlign = System.Landix.ImageButton.Align.Bottom;
            this.btn_trocarrota.Unificar = true;
            this.btn_trocarrota.WordRap = false;
            this.btn_trocarrota.Click += new System.EventHandler(this.btn_trocarrota_Click);
            //
            // btn_configurar
            //
            this.btn_configurar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_configurar.BorderColor = System.Drawing.Color.Black;
            this.btn_configurar.BorderWidth = 0F;
            this.btn_configurar.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_configurar.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_configurar.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_configurar.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_configurar.FocusEnabled = false;
            resources.ApplyResources(this.btn_configurar, "btn_configurar");
            this.btn_configurar.ForeColor = System.Drawing.Color.Black;
            this.btn_configurar.Image = ((System.Drawing.Image)(resources.GetObject("btn_configurar.Image")));
            this.btn_configurar.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_configurar.Name = "btn_configurar";
            this.btn_configurar.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_configurar.TextAlign = System.Landix.ImageButton.Align.Bottom;
            this.btn_configurar.Unificar = true;
            this.btn_configurar.WordRap = true;
            this.btn_configurar.Click += new System.EventHandler(this.btn_configurar_Click);
            //
            // btn_sair
            //
            this.btn_sair.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_sair.BorderColor = System.Drawing.Color.Black;
            this.btn_sair.BorderWidth = 0F;
            this.btn_sair.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_sair.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_sair.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_sair.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_sair.FocusEnabled = false;
            resources.ApplyResources(this.btn_sair, "btn_sair");
            this.btn_sair.ForeColor = System.Drawing.Color.Black;
            this.btn_sair.Image = ((System.Drawing.Image)(resources.GetObject("btn_sair.Image")));
            this.btn_sair.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_sair.Name = "btn_sair";
            this.btn_sair.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_sair.TextAlign = System.Landix.ImageButton.Align.Bottom;
            this.btn_sair.Unificar = false;
            this.btn_sair.WordRap = false;
            this.btn_sair.Click += new System.EventHandler(this.btn_sair_Click);
            //
            // btn_carregarrota
            //
            this.btn_carregarrota.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_carregarrota.BorderColor = System.Drawing.Color.Black;
            this.btn_carregarrota.BorderWidth = 0F;
            this.btn_carregarrota.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_carregarrota.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_carregarrota.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_carregarrota.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_carregarrota.FocusEnabled = false;
            resources.ApplyResources(this.btn_carregarrota, "btn_carregarrota");
            this.btn_carregarrota.ForeColor = System.Drawing.Color.Black;
            this.btn_carregarrota.Image = ((System.Drawing.Image)(resources.GetObject("btn_carregarrota.Image")));
            this.btn_carregarrota.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_carregarrota.Name = "btn_carregarrota";
            this.btn_carregarrota.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_carregarrota.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_carregarrota.Unificar = true;
            this.btn_carregarrota.WordRap = true;
            this.btn_carregarrota.Click += new System.EventHandler(this.btn_carregarrota_Click);
            //
            // btn_fechamentodia
            //
            this.btn_fechamentodia.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_fechamentodia.BorderColor = System.Drawing.Color.Black;
            this.btn_fechamentodia.BorderWidth = 0F;
            this.btn_fechamentodia.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_fechamentodia.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_fechamentodia.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_fechamentodia.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_fechamentodia.FocusEnabled = false;
            resources.ApplyResources(this.btn_fechamentodia, "btn_fechamentodia");
            this.btn_fechamentodia.ForeColor = System.Drawing.Color.Black;
            this.btn_fechamentodia.Image = ((System.Drawing.Image)(resources.GetObject("btn_fechamentodia.Image")));
            this.btn_fechamentodia.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_fechamentodia.Name = "btn_fechamentodia";
            this.btn_fechamentodia.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_fechamentodia.TextAlign = System.Landix.ImageButton.Align.Bottom;
            this.btn_fechamentodia.Unificar = true;
            this.btn_fechamentodia.WordRap = false;
            this.btn_fechamentodia.Click += new System.EventHandler(this.btn_fechamentodia_Click);
            //
            // panelTransparente1
            //
            this.panelTransparente1.Controls.Add(this.lbl_versao);
            resources.ApplyResources(this.panelTransparente1, "panelTransparente1");
            this.panelTransparente1.Name = "panelTransparente1";
            //
            // lbl_versao
            //
            resources.ApplyResources(this.lbl_versao, "lbl_versao");
            this.lbl_versao.Name = "lbl_versao";
            this.lbl_versao.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // btn_retorno
            //
            this.btn_retorno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btn_retorno.BorderColor = System.Drawing.Color.Black;
            this.btn_retorno.BorderWidth = 0F;
            this.btn_retorno.FillDirection = System.Landix.Ldx_GradientFill.FillDirection.LeftToRight;
            this.btn_retorno.FillEndColor = System.Drawing.Color.DodgerBlue;
            this.btn_retorno.FillStartColor = System.Drawing.Color.SeaShell;
            this.btn_retorno.FocusColor = System.Drawing.SystemColors.Highlight;
            this.btn_retorno.FocusEnabled = false;
            resources.ApplyResources(this.btn_retorno, "btn_retorno");
            this.btn_retorno.ForeColor = System.Drawing.Color.Black;
            this.btn_retorno.Image = ((System.Drawing.Image)(resources.GetObject("btn_retorno.Image")));
            this.btn_retorno.ImageAlign = System.Landix.ImageButton.Align.Center;
            this.btn_retorno.Name = "btn_retorno";
            this.btn_retorno.SelBackColor = System.Drawing.Color.DarkGray;
            this.btn_retorno.TextAlign = System.Landix.ImageButton.Align.Center;
            this.btn_retorno.Unificar = true;
            this.btn_retorno.WordRap = true;
            this.btn_retorno.Click += new System.EventHandler(this.btn_retorno_Click);
            //
            // Fo_Home
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.pnl_botoes);
            this.Controls.Add(this.panelTransparente1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_Home";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_Home_Paint);
            this.Closed += new System.EventHandler(this.Fo_Home_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Fo_Home_Closing);
            this.pnl_cabecalho.ResumeLayout(false);
            this.pnl_botoes.ResumeLayout(false);
            this.panelTransparente1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
