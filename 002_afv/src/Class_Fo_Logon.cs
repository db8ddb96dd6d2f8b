/*
 * Runs the logon form. IniciaForm clears both fields, shows the version label, rebuilds the input
 * panel and passes the form handle to CreateArqHandle. ValidarLogOn checks that neither field is
 * blank and looks up the user into GlobalVars.Usuario. It then compares the password and, on
 * success, clears the media caches, writes the ID file, logs device and media figures, flags the
 * user as logged on and calls AtualizarUser. Last it opens the home form and restores the logon
 * form when that call returns. DestroyCloseForm frees the input panel.
 */
using System;
using System.Windows.Forms;
using System.Landix;
using ralraro;

namespace afv
{
    public static class Class_Fo_Logon
    {
        #region [[ atributos ]]
        private static Fo_Logon _form;
        /// <summary>
        /// Rebuilt on each IniciaForm and freed in DestroyCloseForm.
        /// </summary>
        private static Ldx_InputPanel _impt;
        private static Log _log;
        #endregion


        #region [[ propriedades ]]
        public static Fo_Logon Form
        {
            get { return Class_Fo_Logon._form; }
            set { Class_Fo_Logon._form = value; }
        }
        #endregion


        #region [[ metodos ]]

            public static void IniciaForm()
            {
                //inicia
                Form.txt_login.Text = "";
                Form.txt_senha.Text = "";
                
                //mostra versao
                Form.lbl_versao.Text = "Versão - 01.01.00";

                //inicializa input panel
                if (_impt != null) _impt.Dispose();
                _impt = new Ldx_InputPanel(Form, Form.inputPanel1, true);

                //cria body
                Ldx_System.CreateArqHandle(Form.Handle);
            }

            public static void DestroyCloseForm()
            {
                //finaliza input panel
                if (_impt != null) _impt.Dispose(); _impt = null;
            }
        
            /// <summary>
            /// Trimmed text is tested, so input made only of spaces counts as blank. Login is
            /// checked before password, and focus goes to the first blank field.
            /// </summary>
            private static bool ValidaLogon()
            {
                //valida
                if (Form.txt_login.Text.Trim().Length <= 0)
                {
                    Ldx_MBox.CampoEmBranco("Login");
                    Form.txt_login.Focus();
                    return false;
                }

                if (Form.txt_senha.Text.Trim().Length <= 0)
                {
                    Ldx_MBox.CampoEmBranco("Senha");
                    Form.txt_senha.Focus();
                    return false;
                }

                return true;
            }
        
            public static bool ValidarLogOn()
            {
                //valida
                if (!ValidaLogon()) return false;

                // Every exit after this point hides the cursor again, both failure branches and
                // the success path.
                Ldx_Cursor.Show();


                //busca usuario
                GlobalVars.Usuario = new Usuario();

                // The same trimmed, DelSql-processed login string is used here, in the alert below
                // and in AtualizarUser.
                if (!GlobalVars.Usuario.ValidaLogin(new Ldx_Object(Form.txt_login.Text.Trim()).DelSql().AsString))
                {
                    Ldx_Cursor.Hide();

                    Ldx_MBox.Alerta("Usuário '" + new Ldx_Object(Form.txt_login.Text.Trim()).DelSql().AsString + "' não cadastrado!");
                    Form.txt_login.Focus();
                    Form.txt_login.SelectAll();
                    return false;
                }

                // The typed password is trimmed before it is compared with the stored Senha.
                if (Utils.passwdcmp(Form.txt_senha.Text.Trim(), GlobalVars.Usuario.Senha) != true)
                {
                    Ldx_Cursor.Hide();

                    Ldx_MBox.Alerta("Senha não confere!");
                    Form.txt_senha.Focus();
                    Form.txt_senha.SelectAll();
                    return false;
                }


                //deleta caches
                Ldx_Diretorio.DeletaFiles(afv.GlobalVars.PathMidia_Html);
                // Caches are cleared only once both the login and password checks have passed.
                Ldx_Diretorio.DeletaFiles(afv.GlobalVars.PathMidia_Temp);


                //cria arq com o codigooperador em seguranca
                Ldx_System.CreateIDTxt(afv.GlobalVars.Usuario.Equipe.Codigo, afv.GlobalVars.GetPathAplicacao);


                //gera logon
                decimal tMid = Convert.ToDecimal(GlobalVars.CalculaSizePath(GlobalVars.PathMidia)) / Convert.ToDecimal(Math.Pow(1024, 2));
                // tMid divides the media path size by 1024². For example, 5242880 gives 5, which
                // is megabytes if the size is in bytes.
                _log = new Log(new Modulo(Modulo.TPModulos.LOGON), GlobalVars.Usuario);
                // Quota and used media are both formatted with four decimals in the log text.
                _log.GravaLog(Modulo.TPAcao.EXECUTAR, "VERSAO:[01.01.00], BATERIA:[" + Ldx_System.Bateria.Percentual.ToString() + "%], STORE:[" + Ldx_System.Memoria.StoreFreeBytes.ToString() + " bytes], RAM:[" + Ldx_System.Memoria.ProgramFreeBytes.ToString() + " bytes], LOGIN:[" + GlobalVars.Usuario.Login + "], COTAMIDIA:[" + new Ldx_Object(GlobalVars.ParamGlobal.CotaMidia).DecimalFormat(4).AsString + "], MIDIAUTILIZADA:[" + new Ldx_Object(tMid).DecimalFormat(4).AsString + "]");


                //seta logon ok
                GlobalVars.Usuario.Logon = true;


                //atualiza senha
                Conexao conexao = new Conexao();
                // The trimmed password is passed here exactly as typed.
                conexao.AtualizarUser(new Ldx_Object(Form.txt_login.Text.Trim()).DelSql().AsString, Form.txt_senha.Text.Trim());


                //abre form 
                afv.Class_Fo_Home.Form = new Fo_Home();
                afv.Class_Fo_Home.IniciaForm();
                // The home form is created and initialised before it is shown, with the logon form
                // passed as the second argument. The lines below run once this call returns.
                Ldx_Dialogs.ShowDialog(afv.Class_Fo_Home.Form, _form);


                //finaliza
                Form.txt_senha.Text = "";
                // The password is cleared and the logon form is shown again, ready for the next
                // logon.
                Form.Visible = true;
                Ldx_Cursor.Hide();

                return true;
            }
        #endregion
    }
}
