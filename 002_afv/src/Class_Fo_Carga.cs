/*
 * Runs the system's data load from a file in the import folder and keeps the load form's shared
 * state in static fields. InicializaForm must run after Form is assigned: it rebuilds the toolbar
 * on the form's header panel and logs the module run. IniciaCargaSistema checks that a load file
 * exists and extracts it through the global connection, deleting the file whether extraction fails
 * or succeeds. On success it copies the loaded connection rows into stored connection settings,
 * records the envelope header, closes the database and restarts the application.
 */
using System.Landix;

namespace afv
{
    public static class Class_Fo_Carga
    {
        /// <summary>
        /// InicializaForm, AtualizaLabelProcesso and IniciaCargaSistema all dereference this form,
        /// so it must be set before any of them runs.
        /// </summary>
        private static Fo_Carga _form;
        private static bool _lockchange;
        private static Ldx_ToolBar _toolbar;
        /// <summary>
        /// Passed to ExtractZFX as its debug flag; InicializaForm sets it back to false on each
        /// call.
        /// </summary>
        private static bool _ligadebug;

        public static Fo_Carga Form
        {
            get { return _form; }
            set { _form = value; }
        }

        public static bool LockChange
        {
            get { return _lockchange; }
            set { _lockchange = value; }
        }

        public static bool LigaDebug
        {
            get { return _ligadebug; }
            set { _ligadebug = value; }
        }

        public static void InicializaForm(Modulo.TPModulos _TP)
        {
            _ligadebug = false;
            // Disposing the toolbar from an earlier call keeps repeated initializations from
            // stacking a second toolbar on the header panel.
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.AdicionaToolBar();
            // Records an EXECUTAR action for the module chosen by _TP and the current user.
            Log log = new Log(new Modulo(_TP), GlobalVars.Usuario);
            log.GravaLog(Modulo.TPAcao.EXECUTAR);
        }

        public static void AtualizaLabelProcesso()
        {
            Form.lbl_processo.Text = "Pressione o botão Confirmar para iniciar a Carga do Sistema";            
        }


        public static bool ExisteArquivoCarga()
        {
            string _arqtmp = @"\landix\datimp\" + GlobalVars.Usuario.FileCarga;
            string _arqatu = @"\landix\datimp\" + GlobalVars.Usuario.FileCargaAtualiza;
            // IniciaCargaSistema relies on this as its precondition, so either file name being
            // present in the import folder is enough.
            return Ldx_File.Existe(_arqatu) || Ldx_File.Existe(_arqtmp);
        }


        public static bool IniciaCargaSistema()
        {

            if (!ExisteArquivoCarga())
            {
                Ldx_MBox.Alerta("Arquivo de carga não foi encontrado.\nBusque uma nova carga!");
                return false;                
            }

            Form.lbl_processo.Text = "Aguarde...\nSistema de Vendas\nestá em Processo de Carga";            
            Form.lbl_processo.Visible = true;            
            // Refresh repaints the label right away, before the long extraction runs.
            Form.lbl_processo.Refresh();
            Ldx_Cursor.Show();
            string _arqtmp = @"\landix\datimp\" + GlobalVars.Usuario.FileCarga;
            // When both files exist, FileCarga is used, and FileCargaAtualiza is picked only if
            // FileCarga is absent.
            if (!Ldx_File.Existe(_arqtmp))
                _arqtmp = @"\landix\datimp\" + GlobalVars.Usuario.FileCargaAtualiza;

            if (!GlobalVars.Conexao.ExtractZFX(_arqtmp, LigaDebug, false))
            {
                // The failed file is removed so that, after the reset, a new load is fetched
                // instead of the same file being retried.
                Ldx_File.Deleta(_arqtmp);
                Ldx_MBox.Erro("Erro ao processar carga do sistema.\nO sistema será reiniciado para busca de nova carga!");
                Ldx_System.Reset();
                return false;
            }

            // With the file gone, ExisteArquivoCarga stays false until a new load arrives.
            Ldx_File.Deleta(_arqtmp);

            
            AtualizaConexaoCargaLMMC();

            Envelope e = new Envelope();
            e.HeaderToDataBase(@"\landix\datenv\");
            
            GlobalVars.RemoveMidiasNaoUtilizadas();
            // The connection is closed before Reset and Application.Exit end the session.
            GlobalVars.Conexao.Close();
            
            Ldx_Cursor.Hide();
            Ldx_System.VerificaDataHoraAlterada(false, true);
            Ldx_MBox.Informa("Carga realizada com sucesso.\nO Sistema será reinicializado!");
            Ldx_System.Reset();
            System.Windows.Forms.Application.Exit();
            return true;
        }

        //Guarda os dados do TMVSCONEXAO nas configurações internas do sistema
        public static void AtualizaConexaoCargaLMMC()
        {
            string _sql =
                " SELECT CDCNX," +
                "         DSTEL," +
                "         PORTA," +
                "         SECRET," +
                "         DSRAZ," +
                "         SERVER " +
                " FROM TMVSCONEXAO ";

            Ldx_DbDataTable t = GlobalVars.Conexao.SelectTable(_sql);
            // The do-while reads the current row before calling Next, so the empty case has to be
            // excluded first.
            if (!t.IsEmpty)
            {
                Conexao c;
                do
                {
                    c = new Conexao(t.FieldByName("CDCNX").AsInteger);
                    c.Telefone = t.FieldByName("DSTEL").AsString;                                            
                    c.Porta = t.FieldByName("PORTA").AsString;
                    c.Secret = t.FieldByName("SECRET").AsString;
                    c.Servidor = t.FieldByName("SERVER").AsString;
                    c.Provedor = t.FieldByName("DSRAZ").AsString;
                    // DSRAZ fills both Provedor and Empresa.
                    c.Empresa = t.FieldByName("DSRAZ").AsString;                    
                    c.Gravar();
                } while (t.Next());
            }

            t.Dispose();

            Usuario usu = new Usuario();
            // The team's default connection is stored as the configured code only when the current
            // login validates.
            if (usu.ValidaLogin(GlobalVars.Usuario.Login))
            {
                Conexao c = new Conexao();                
                c.SetCodLmmcCfg(usu.Equipe.ConexaoPadrao);
            }

        }
               
    }
}
