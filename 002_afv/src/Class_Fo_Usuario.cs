/*
 * Drives a user-setup form held in the static Form property. IniciaForm clears the route, login,
 * password and confirmation boxes and attaches a new input-panel helper, and DestroyCloseForm
 * disposes that helper. Gravar first runs ValidaGrava. It then inserts, inside one transaction on
 * GlobalVars.Conexao, the team, profile, profile parameter, user, four modules, their view rights
 * and home-screen buttons, rolling back and returning false on the first failed insert. Only after
 * the commit does it write the ID file and save the connection login settings. Form must be
 * assigned before any other method is called, because every method reaches the text boxes through
 * it without a null check.
 */
using System;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    public static class Class_Fo_Usuario
    {
        #region Propriedades
        /// <summary>
        /// Form instance that every method reads through the Form property; it stays null until a
        /// caller assigns Form.
        /// </summary>
        private static Fo_Usuario _form;
        /// <summary>
        /// Set from the argument of IniciaForm.
        /// </summary>
        private static Usuario _usuario;
        /// <summary>
        /// Input-panel helper bound to the current form. It is null before the first IniciaForm and
        /// after DestroyCloseForm, so both methods check it before disposing.
        /// </summary>
        private static Ldx_InputPanel _impt = null;

        public static Fo_Usuario Form
        {
            get { return _form; }
            set { _form = value; }
        }
        #endregion

        #region IniciaForm
        /// <summary>
        /// Resets the form for a new entry by emptying all four text boxes. If a helper from an
        /// earlier opening still exists, it is disposed before a replacement is created, so
        /// repeated calls leave one live helper attached to Form.inputPanel1.
        /// </summary>
        public static void IniciaForm(Usuario usuario)
        {
            _usuario = usuario;
            Form.txt_usuario.Text = "";
            Form.txt_senha.Text = "";
            Form.txt_rota.Text = "";
            Form.txt_confirma.Text = "";
            if (_impt != null)
            {
                _impt.Dispose();
            }
            _impt = new Ldx_InputPanel(Form, Form.inputPanel1, true);
        }
        #endregion 

        #region DestroyCloseForm
        /// <summary>
        /// Releases the input-panel helper and sets the field to null, so a later IniciaForm or a
        /// repeated call here does not dispose it twice.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_impt != null)
            {
                _impt.Dispose();
            }
            _impt = null;
        }
        #endregion

        #region ValidaGrava
        /// <summary>
        /// Checks the fields in the fixed order route, login, password, confirmation. Text is
        /// trimmed first, so all-spaces counts as empty. The first empty field gets a blank-field
        /// message and focus, and the method returns false without checking the rest.
        /// </summary>
        private static bool ValidaGrava()
        {
            if (Form.txt_rota.Text.Trim().Length <= 0)
            {
                Ldx_MBox.CampoEmBranco("Rota");
                Form.txt_rota.Focus();
                return false;
            }
            if (Form.txt_usuario.Text.Trim().Length <= 0)
            {
                Ldx_MBox.CampoEmBranco("Login");
                Form.txt_usuario.Focus();
                return false;
            }
            if (Form.txt_senha.Text.Trim().Length <= 0)
            {
                Ldx_MBox.CampoEmBranco("Senha");
                Form.txt_senha.Focus();
                return false;
            }
            if (Form.txt_confirma.Text.Trim().Length <= 0)
            {
                Ldx_MBox.CampoEmBranco("Confirmar Senha");
                Form.txt_confirma.Focus();
                return false;
            }
            // Both values are trimmed before comparison, so a password of " 1234" and a
            // confirmation of "1234" match. When they differ, both boxes are cleared and focus
            // returns to the password box so the user retypes the pair.
            if (Form.txt_senha.Text.Trim().CompareTo(Form.txt_confirma.Text.Trim()) != 0)
            {
                Ldx_MBox.Alerta("Senha não confere!");
                Form.txt_senha.Text = "";
                Form.txt_confirma.Text = "";
                Form.txt_senha.Focus();
                return false;
            }
            return true;
        }
        #endregion //ValidaGrava

        #region Gravar
        /// <summary>
        /// Returns false with nothing written if validation fails. Otherwise every insert below
        /// runs inside one transaction, and each failure shows its own error, rolls back and
        /// returns false, so nothing from a failed run is committed.
        /// </summary>
        public static bool Gravar()
        {
            if (!ValidaGrava())
            {
                return false;
            }
            GlobalVars.Conexao.StartInicaTransaction();
            // The team code is the trimmed route text; the user created below gets the same code.
            Equipe equipe = new Equipe(Form.txt_rota.Text.Trim()); //Grava Equipe
            equipe.Descricao = "DESCONHECIDO";
            if (!equipe.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de equipe!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            Perfil perfil = new Perfil("1"); //Grava Perfil
            perfil.Descricao = "DESCONHECIDO";
            if (!perfil.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de perfil!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            // The parameter row is built from the profile inserted just above and typed as PDA.
            perfil.Parametro = new Parametro(perfil, true);
            perfil.Parametro.Tipo = TPSYSTEM.PDA;
            if (!perfil.Parametro.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de parametro de perfil!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            Usuario usuario = new Usuario(Form.txt_rota.Text.Trim()); //Grava Usuario
            usuario.Descricao = "DESCONHECIDO";
            usuario.Email = "desconhecido@mail.com.br";
            usuario.Equipe = equipe;
            usuario.Perfil = perfil;
            usuario.Login = Form.txt_usuario.Text.Trim();
            // The user record stores the trimmed password after it passes through
            // ralraro.Utils.passwdcrypt; the plain trimmed text is used again at the end for the
            // connection settings.
            usuario.Senha = ralraro.Utils.passwdcrypt(Form.txt_senha.Text.Trim());
            if (!usuario.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de usuário!");
                GlobalVars.Conexao.Rollback();
                return false;
            }


            // Four module rows are inserted: HOME, CARREGARROTA, CONFIGURARCONEXAO and TROCARROTA,
            // each with GeraLog false. The same variable is reused for each insert.
            Modulo mod = new Modulo(Modulo.TPModulos.HOME); //Grava Modulo
            mod.Descricao = "Home";
            mod.GeraLog = false;
            if (!mod.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados do modulo Home!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            mod = new Modulo(Modulo.TPModulos.CARREGARROTA);
            mod.Descricao = "Carregar Rota";
            mod.GeraLog = false;
            if (!mod.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados do modulo Carregar Rota!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            mod = new Modulo(Modulo.TPModulos.CONFIGURARCONEXAO);
            mod.Descricao = "Configurar Conexão";
            mod.GeraLog = false;
            if (!mod.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados do modulo Configurar Conexão!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            mod = new Modulo(Modulo.TPModulos.TROCARROTA);
            mod.Descricao = "Trocar Rota";
            mod.GeraLog = false;
            if (!mod.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados do modulo Trocar Rota!");
                GlobalVars.Conexao.Rollback();
                return false;
            }


            // View rights go to the new profile for three of the four modules, and HOME is not
            // among them. Each right is built from a new Modulo carrying the same TPModulos value
            // as a module inserted above.
            Direitos d = new Direitos(perfil, new Modulo(Modulo.TPModulos.CARREGARROTA)); //Grava Direitos
            d.View = true;
            if (!d.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de direito de carregar rota!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            d = new Direitos(perfil, new Modulo(Modulo.TPModulos.CONFIGURARCONEXAO));
            d.View = true;
            if (!d.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de direito de configurar conexão!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            d = new Direitos(perfil, new Modulo(Modulo.TPModulos.TROCARROTA));
            d.View = true;
            if (!d.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de direito de Trocar Rota!");
                GlobalVars.Conexao.Rollback();
                return false;
            }


            // Three button definitions are attached to the HOME module, one for each of the other
            // screens. They are inserted before the ExibeBotoes rows below, which refer to the
            // same TPBotoes values.
            ModuloBotoes mb = new ModuloBotoes(); //Grava BOTOES ADD
            mb.TPBotao = ModuloBotoes.TPBotoes.BTN_HOME_CARREGAR_ROTA;
            mb.Descricao = "Carregar Rota";
            mb.Modulo = new Modulo(Modulo.TPModulos.HOME);
            if (!mb.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de botão de carregar rota da tela home!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            mb = new ModuloBotoes();
            mb.TPBotao = ModuloBotoes.TPBotoes.BTN_HOME_CONFIGURAR_CONEXAO;
            mb.Descricao = "Configurar Conexão";
            mb.Modulo = new Modulo(Modulo.TPModulos.HOME);
            if (!mb.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de botão de carregar conexão da tela home!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            mb = new ModuloBotoes();
            mb.TPBotao = ModuloBotoes.TPBotoes.BTN_HOME_TROCAR_ROTA;
            mb.Descricao = "Trocar Rota";
            mb.Modulo = new Modulo(Modulo.TPModulos.HOME);
            if (!mb.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de botão de Trocar Rota da tela home!");
                GlobalVars.Conexao.Rollback();
                return false;
            }


            // Each ExibeBotoes row links the new profile to one HOME button, built from the same
            // module and TPBotoes value as a button inserted above; all three rows get Ordem 1.
            ExibeBotoes eb = new ExibeBotoes(); //Grava Exibe Botoes ADD
            eb.Perfil = perfil;
            eb.Ordem = 1;
            eb.Modulo = new Modulo(Modulo.TPModulos.HOME);
            eb.Botao = new ModuloBotoes(eb.Modulo, ModuloBotoes.TPBotoes.BTN_HOME_CARREGAR_ROTA);
            if (!eb.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de botão de Carregar Rota da tela home!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            eb = new ExibeBotoes();
            eb.Perfil = perfil;
            eb.Ordem = 1;
            eb.Modulo = new Modulo(Modulo.TPModulos.HOME);
            eb.Botao = new ModuloBotoes(eb.Modulo, ModuloBotoes.TPBotoes.BTN_HOME_CONFIGURAR_CONEXAO);
            if (!eb.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de botão de configurar conexão da tela home!");
                GlobalVars.Conexao.Rollback();
                return false;
            }
            eb = new ExibeBotoes();
            eb.Perfil = perfil;
            eb.Ordem = 1;
            eb.Modulo = new Modulo(Modulo.TPModulos.HOME);
            eb.Botao = new ModuloBotoes(eb.Modulo, ModuloBotoes.TPBotoes.BTN_HOME_TROCAR_ROTA);
            if (!eb.Incluir())
            {
                Ldx_MBox.Erro("Erro ao incluir dados de botão de trocar rota da tela home!");
                GlobalVars.Conexao.Rollback();
                return false;
            }

            // The commit happens before the ID file and connection settings are written. A false
            // result from con.Gravar is therefore returned to the caller while the team, profile,
            // user and module rows stay saved. The ID file receives the team code, which equals
            // the trimmed route.
            GlobalVars.Conexao.Commit();
            Ldx_System.CreateIDTxt(usuario.Equipe.Codigo, GlobalVars.GetPathAplicacao);
            // The connection record gets the trimmed login and the trimmed password as typed, not
            // the value stored on the user. Its Gravar result becomes the result of this method.
            Conexao con = new Conexao();
            con.UsuarioLMMC = Form.txt_usuario.Text.Trim();
            con.SenhaLMMC = Form.txt_senha.Text.Trim();
            return con.Gravar();
        }
        #endregion //Gravar
    }
}
