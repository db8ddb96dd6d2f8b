/*
 * Static controller for the home screen: it keeps the form set through Form and runs every action
 * the home buttons start. IniciaForm fills the labels, logs entry and builds one descriptor per
 * button linking it to a module right. It hands these to ExibeBotoes to lay out in the panel, then
 * shows pending messages, the optional bulletin and any order left open. Route loading, update
 * loading, system upgrade and resend all first offer to send a pending unload file through
 * EnviaDescargaDiaria. Every transmission path gets a configured Conexao, through
 * ConfigurarConexao if needed, and runs a transfer object through a fresh gauge form.
 */
using System;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    //Classe para trabalhar com a tela Home
    public static class Class_Fo_Home
    {
        /// <summary>
        /// Home form instance shared by every method here; it must be assigned through Form before
        /// IniciaForm or any action runs, since they read its controls or use it as dialog parent.
        /// </summary>
        private static Fo_Home _form = null;
        /// <summary>
        /// Button descriptors built by IniciaForm, one per home-screen control, and replaced on
        /// each call to IniciaForm.
        /// </summary>
        private static ModuloBotoes[] _mbotao = null;

        //Retorna ou seta a instância dessa classe
        public static Fo_Home Form
        {
            set { _form = value; }
            get { return _form; }
        }

        #region IniciaForm
        //Inicia as visualizações do formulário
        public static void IniciaForm()
        {
            // The busy cursor covers the setup below and is hidden once the buttons are laid out,
            // before any message or dialog can wait for the user.
            Ldx_Cursor.Show();

            // Shows the current device date in long form.
            _form.lbl_datacarga.Text = DateTime.Now.ToLongDateString();
            _form.lbl_versao.Text = "Versão - 01.01.00";

            // One HOME module object is reused as the owner of every button descriptor, for the
            // entry log and for the message lookup.
            Modulo _modhome = new Modulo(Modulo.TPModulos.HOME);

            Log _log = new Log(_modhome, GlobalVars.Usuario);
            _log.GravaLog(Modulo.TPAcao.EXECUTAR);

            // Each entry pairs a home button key with the module whose VISUALIZAR right governs
            // the control; the last two (return and exit) use the control-only constructor, so
            // they carry no button key and skip the table lookup.
            _mbotao = new ModuloBotoes[] { new ModuloBotoes(  _modhome, 
                                                              ModuloBotoes.TPBotoes.BTN_HOME_CARREGAR_ROTA, 
                                                              new ComponentDireito ( new Modulo(  Modulo.TPModulos.CARREGARROTA), 
                                                                                     ( Control) _form.btn_carregarrota, 
                                                                                       Modulo.TPAcao.VISUALIZAR)),
                                                              
                                           new ModuloBotoes(  _modhome, 
                                                              ModuloBotoes.TPBotoes.BTN_HOME_ATUALIZAR_ROTA, 
                                                              new ComponentDireito ( new Modulo(  Modulo.TPModulos.CARGARATUALIZACAO), 
                                                                                     ( Control) _form.btn_cargaatualiza, 
                                                                                       Modulo.TPAcao.VISUALIZAR)),
                                                              
                                           new ModuloBotoes(  _modhome, 
                                                              ModuloBotoes.TPBotoes.BTN_HOME_DESCARREGAR, 
                                                              new ComponentDireito ( new Modulo(  Modulo.TPModulos.DESCARREGAR), 
                                                                                     ( Control) _form.btn_fechamentodia, 
                                                                                       Modulo.TPAcao.VISUALIZAR)),
                                          
                                           new ModuloBotoes(  _modhome, 
                                                              ModuloBotoes.TPBotoes.BTN_HOME_VENDER, 
                                                              new ComponentDireito ( new Modulo(  Modulo.TPModulos.LIVRO_ROTA), 
                                                                                     ( Control) _form.btn_livrorota, 
                                                                                       Modulo.TPAcao.VISUALIZAR)),
                                          
                                           new ModuloBotoes(  _modhome, 
                                                              ModuloBotoes.TPBotoes.BTN_HOME_CONFIGURAR_CONEXAO, 
                                                              new ComponentDireito ( new Modulo(  Modulo.TPModulos.CONFIGURARCONEXAO), 
                                                                                     ( Control) _form.btn_configurar, 
                                                                                       Modulo.TPAcao.VISUALIZAR)),
                                          
                                          new ModuloBotoes(  _modhome, 
                                                             ModuloBotoes.TPBotoes.BTN_HOME_CONFIGURAR_BACKUP, 
                                                              new ComponentDireito ( new Modulo(  Modulo.TPModulos.CONFIGURARBACKUP), 
                                                                                     ( Control) _form.btn_configurarbackup, 
                                                                                       Modulo.TPAcao.VISUALIZAR)),
                                          
                                           new ModuloBotoes(  _modhome, 
                                                              ModuloBotoes.TPBotoes.BTN_HOME_REENVIAR_DESCARGA, 
                                                              new ComponentDireito ( new Modulo(  Modulo.TPModulos.REENVIARDESCARGA), 
                                                                                     ( Control) _form.btn_reenviar, 
                                                                                       Modulo.TPAcao.VISUALIZAR)),
                                          
                                           new ModuloBotoes(  _modhome, 
                                                              ModuloBotoes.TPBotoes.BTN_HOME_ATUALIZAR_SISTEMA, 
                                                              new ComponentDireito ( new Modulo(  Modulo.TPModulos.ATUALIZARSISTEMA), 
                                                                                     ( Control) _form.btn_atualizarsis, 
                                                                                       Modulo.TPAcao.VISUALIZAR)),
                                          
                                           new ModuloBotoes(  _modhome, 
                                                              ModuloBotoes.TPBotoes.BTN_HOME_TROCAR_ROTA, 
                                                              new ComponentDireito ( new Modulo(  Modulo.TPModulos.TROCARROTA), 
                                                                                     ( Control) _form.btn_trocarrota, 
                                                                                       Modulo.TPAcao.VISUALIZAR)),
                                          
                                           new ModuloBotoes(  _modhome, 
                                                             (Control) _form.btn_retorno),
                                          
                                           new ModuloBotoes(  _modhome, 
                                                             ( Control) _form.btn_sair)  };

            // ExibeBotoes receives the user profile together with the descriptors and the target
            // panel, and MostraBotoes arranges the controls there.
            ExibeBotoes _exibeBotoes = new ExibeBotoes(GlobalVars.Usuario.Perfil, _modhome, _mbotao, _form.pnl_botoes);
            _exibeBotoes.MostraBotoes();
            
            Ldx_Cursor.Hide();

            // Pending messages for the HOME module are started with the home form as owner; null
            // is passed as the third argument.
            Class_Fo_Mensagem.StartMensagemNescessario(Form, _modhome, null);
            
            // The bulletin opens only when the profile has view right on the bulletin module and
            // the global parameter ExibirMural is the string "1"; both conditions are required.
            if ((new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.MURALDEINFORMACOES))).View)
            {
                if (GlobalVars.ParamGlobal.ExibirMural == "1")
                { MuralDeInformacoes.Exibir(_form, "Mural de Informações"); }
            }

            // _ordem is filled through ref by VerificaPedidosAbertos with the number of an order
            // left open, and is used only when that call returns true.
            int _ordem = 0; Pedido _pedido = null;
            if (GlobalVars.Usuario.VerificaPedidosAbertos(ref _ordem))
            {
                // Answering No deletes the open order and ends setup; answering Yes goes on to
                // reopen it.
                if (!Ldx_MBox.Confirma("Existem pedidos em aberto! \nClique em (Sim ou Yes) para reabrir o pedido.\n(Não ou No) para remover pedido."))
                {
                    _pedido = new Pedido(_ordem);
                    _pedido.Excluir();
                    _pedido = null;
                    return;
                }
                
                _pedido = new Pedido(_ordem);
                // If the order loads empty it is deleted anyway and the user is warned, so the
                // same broken order is not offered again on the next start.
                if (_pedido.IsEmpty) { _pedido.Excluir(); _pedido = null; Ldx_MBox.Alerta("Não foi possivel recuperar dados de pedido selecionado!"); return; }
                // The order form opens only when Editar succeeds; the form object is created once
                // and reused, and IniciaForm fills it before it is shown modally over the home
                // form.
                if (_pedido.Editar())
                {
                    if (Class_Fo_Pedido.Form == null) { Class_Fo_Pedido.Form = new Fo_Pedido(); }
                    Class_Fo_Pedido.IniciaForm(_pedido);
                    Ldx_Dialogs.ShowDialog(Class_Fo_Pedido.Form, _form);
                }
            }
        }
        #endregion

        /// <summary>
        /// Fetches a full route load. Outstanding unload data must be dealt with first. A load file
        /// already downloaded may then be applied directly; otherwise a new one is requested from
        /// the server and applied.
        /// </summary>
        public static void CarregarRota()
        {
            Descarga _descarga = null;

            #region Verifica se existe descargá a ser enviada
            // The unload checks apply only when a system is already loaded; on a device with no
            // load they are skipped.
            if (GlobalVars.SistemaCarregado())
            {
                _descarga = new Descarga();

                // An unload file that exists while Descarga is not empty must be sent before
                // fetching; the user either sends it now, which ends this call without fetching,
                // or cancels.
                if (Ldx_File.Existe(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga) && !_descarga.IsEmpty)
                {
                    if (!Ldx_MBox.Confirma("Existe arquivo de descarga para ser processado.\n\nDeseja enviar arquivo agora?")) { return; }
                    EnviaDescargaDiaria(_form);
                    return;
                }
                // Daily unload records not yet packed into a file also block the fetch.
                if (DescargaDiaria.ExisteRegistro()) { Ldx_MBox.Alerta("Existe registros pendentes para ser descarregados.\n\nBusca de carga não permitida!"); return; }
            }
            #endregion

            #region Verifica se existe carga pendente para inicializar o sistema
            // A load file already in the import folder can be applied without transmitting; if the
            // user declines, the method falls through to a new download.
            if (Ldx_File.Existe(GlobalVars.PathDados_DatImp + GlobalVars.Usuario.FileCarga))
            {
                if (Ldx_MBox.Confirma("Existe uma carga para atualização.\nDeseja carregar sistema agora?"))
                {
                    if (Class_Fo_Carga.Form == null) { Class_Fo_Carga.Form = new Fo_Carga(); }
                    Class_Fo_Carga.InicializaForm(Modulo.TPModulos.CARREGARROTA);
                    Ldx_Dialogs.ShowDialog(Class_Fo_Carga.Form, _form);
                    return;
                }
            }
            #endregion

            // Reaching this point means no load was applied, so any leftover load file is removed
            // before a new one is downloaded.
            Ldx_File.Deleta(GlobalVars.PathDados_DatImp + GlobalVars.Usuario.FileCarga);
            Conexao _conexao = new Conexao();
            // Without a configured connection the user is sent to the connection dialog; unless it
            // closes with OK the fetch stops, otherwise a fresh Conexao is built so the new
            // settings are used.
            if (!_conexao.Configurada())
            {
                Ldx_MBox.Alerta("Configuração da trasmissão não foi realizada!");
                if (!ConfigurarConexao(_form)) { return; }
                _conexao = new Conexao();
            }

            // The request's parameter file must be generated first; failure aborts before anything
            // is transmitted.
            if (!DescargaSyncCarga.Gerar()) { Ldx_MBox.Erro("Impossivel criar arquivo de parâmentro para busca de carga!"); return; }
            GlobalVars.RemoveMidiasNaoUtilizadasCarga();

            LmmcCarga _lmmc = new LmmcCarga(_conexao);
            // A new gauge form is created for every transfer and is closed and disposed right
            // after Execute returns, so the static reference is left pointing at a disposed form.
            Class_Fo_GaugeTransmissao.Form = new Fo_GaugeTransmissao();

            Class_Fo_GaugeTransmissao.IniciaForm(_lmmc, "Buscar Rota");
            Class_Fo_GaugeTransmissao.Form.Show();
            // Execute runs the transfer and reports success as a bool; only on success is the
            // downloaded load file looked for and applied through the load dialog.
            bool _execute = Class_Fo_GaugeTransmissao.Execute(GlobalVars.Usuario);
            Class_Fo_GaugeTransmissao.Form.Close();
            Class_Fo_GaugeTransmissao.Form.Dispose();
            if (_execute)
            {
                if (!Class_Fo_Carga.ExisteArquivoCarga())
                {
                    Ldx_MBox.Alerta("Não existe arquivo de carga!\n" +
                                    "Impossível carregar o sistema Corvane PocketSale.");
                }
                else
                {
                    if (Class_Fo_Carga.Form == null) { Class_Fo_Carga.Form = new Fo_Carga(); }
                    Class_Fo_Carga.InicializaForm(Modulo.TPModulos.CARREGARROTA);
                    Ldx_Dialogs.ShowDialog(Class_Fo_Carga.Form, _form);
                }
            }
        }

        /// <summary>
        /// Same sequence as CarregarRota, but for an update load. It requires a loaded system and
        /// uses the update load file name and the update transfer. Unlike CarregarRota, it does not
        /// check daily unload records.
        /// </summary>
        public static void CarregarRotaAtualiza()
        {
            // An update load needs a full load already in place, so this returns before any file
            // or connection work.
            if (!GlobalVars.SistemaCarregado()) { Ldx_MBox.Alerta("Sistema não está pronto para receber carga de atualização. Busque um carga completa!"); return; }

            #region Verifica se existe descarga a ser enviada
            Descarga _descarga = new Descarga();

            if (Ldx_File.Existe(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga) && !_descarga.IsEmpty)
            {
                if (!Ldx_MBox.Confirma("Existe arquivo de descarga para ser processado.\n\nDeseja enviar arquivo agora?")) { return; }
                EnviaDescargaDiaria(_form);
                return;
            }
            #endregion

            #region Verifica se existe carga pendente para inicializar o sistema
            if (Ldx_File.Existe(GlobalVars.PathDados_DatImp + GlobalVars.Usuario.FileCargaAtualiza))
            {
                if (Ldx_MBox.Confirma("Existe uma carga para atualização.\nDeseja carregar sistema agora?"))
                {
                    if (Class_Fo_Carga.Form == null) { Class_Fo_Carga.Form = new Fo_Carga(); }
                    Class_Fo_Carga.InicializaForm(Modulo.TPModulos.CARGARATUALIZACAO);
                    Ldx_Dialogs.ShowDialog(Class_Fo_Carga.Form, _form);
                    return;
                }
            }
            #endregion

            // Any leftover update load file is removed before a fresh download, as in
            // CarregarRota.
            Ldx_File.Deleta(GlobalVars.PathDados_DatImp + GlobalVars.Usuario.FileCargaAtualiza);
            Conexao _conexao = new Conexao();            
            if (!_conexao.Configurada())
            {
                Ldx_MBox.Alerta("Configuração da trasmissão não foi realizada!");
                if (!ConfigurarConexao(_form)) { return; }
                _conexao = new Conexao();
            }

            if (!DescargaSyncCarga.Gerar()) { Ldx_MBox.Erro("Impossivel criar arquivo de parâmentro para busca de carga!"); return; }
            GlobalVars.RemoveMidiasNaoUtilizadasCarga();

            LmmcCargaAtualiza _lmmc = new LmmcCargaAtualiza(_conexao);
            Class_Fo_GaugeTransmissao.Form = new Fo_GaugeTransmissao();

            Class_Fo_GaugeTransmissao.IniciaForm(_lmmc, "Buscar Atualização");
            Class_Fo_GaugeTransmissao.Form.Show();
            bool _execute = Class_Fo_GaugeTransmissao.Execute(GlobalVars.Usuario);
            Class_Fo_GaugeTransmissao.Form.Close();
            Class_Fo_GaugeTransmissao.Form.Dispose();
            if (_execute)
            {
                if (!Class_Fo_Carga.ExisteArquivoCarga())
                {
                    Ldx_MBox.Alerta("Não existe arquivo de carga!\n" +
                                    "Impossível carregar o sistema Corvane PocketSale.");
                }
                else
                {
                    if (Class_Fo_Carga.Form == null) { Class_Fo_Carga.Form = new Fo_Carga(); }
                    Class_Fo_Carga.InicializaForm(Modulo.TPModulos.CARGARATUALIZACAO);
                    Ldx_Dialogs.ShowDialog(Class_Fo_Carga.Form, _form);
                }
            }
        }

        /// <summary>
        /// Opens the route book only after four gates: loaded system, valid version, unchanged
        /// date/time and valid load. Each failing gate returns without opening anything.
        /// </summary>
        public static void LivroRota()
        {
            if (!GlobalVars.SistemaCarregado()) { Ldx_MBox.Alerta("Modulo de vendas ainda está pronto para iniciar!"); return; }
            if (!GlobalVars.ValidaVersaoSistema()) { return; }
            // A true result means the date or time was changed, which blocks the route book.
            if (Ldx_System.VerificaDataHoraAlterada(false, false)) { return; }
            if (!GlobalVars.ValidaCargaSistema()) { return; }

            // Unlike the other dialogs here, the route book form is disposed and rebuilt on every
            // call, so it always starts from fresh state.
            if (Class_Fo_LivroRota.Form != null) { Class_Fo_LivroRota.Form.Dispose(); }
            Class_Fo_LivroRota.Form = new Fo_LivroRota();
            //Atribui os valores default ao form
            Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);

            Ldx_Dialogs.ShowDialog(Class_Fo_LivroRota.Form, _form);
        }        

        public static void DestroyCloseForm()
        { }
        
        /// <summary>
        /// Shows the connection dialog modally over FParent, creating it once, and returns true
        /// only when it closes with OK; callers then rebuild Conexao to pick up the new settings.
        /// </summary>
        public static bool ConfigurarConexao(Form FParent)
        {
            if (Class_Fo_Conexao.Form == null) { Class_Fo_Conexao.Form = new Fo_Conexao(); }
            Class_Fo_Conexao.IniciaForm();

            return (Ldx_Dialogs.ShowDialog(Class_Fo_Conexao.Form, FParent) == DialogResult.OK);
        }

        public static bool TrocarRota()
        {
            //Verifica se existe arquivo de descarga para ser enviado

            if (GlobalVars.SistemaCarregado())
            {
                Descarga _descarga = new Descarga();

                // With a loaded system, a non-empty unload file asks for its own confirmation, and
                // a second one follows depending on whether daily unload records remain, so the
                // user may be asked twice.
                if (Ldx_File.Existe(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga) && !_descarga.IsEmpty)
                { if (!Ldx_MBox.Confirma("Existe descarga pendente para ser enviada.\nCaso deseje trocar a rota do PDA todos os dados serão removidos!\nDeseja trocar a rota agora?")) { return false; } }

                if (DescargaDiaria.ExisteRegistro())
                { if (!Ldx_MBox.Confirma("Existem registros de descarga para serem enviados.\nCaso deseje trocar a rota do PDA todos os dados serão removidos!\nDeseja trocar a rota agora?")) { return false; } }
                else
                { if (!Ldx_MBox.Confirma("Caso deseje trocar a rota do PDA todos os dados serão removidos!\nDeseja trocar a rota agora?")) { return false; } }
            }
            else { if (!Ldx_MBox.Confirma("Existe descarga de um fechamento diário para ser enviada.\nCaso deseje trocar a rota do PDA todos os dados serão removidos!\nDeseja trocar a rota agora?")) { return false; } }

            // Folder deletion starts here, before the database connection is closed, so these
            // files are removed even when the method later returns false.
            Ldx_Diretorio.DeletaFiles(GlobalVars.PathDados_DatImp);
            Ldx_Diretorio.DeletaFiles(GlobalVars.PathDados_DatExp);
            Ldx_Diretorio.DeletaFiles(GlobalVars.PathDados_DatExp_Backup);

            Ldx_Diretorio.DeletaFiles(GlobalVars.PathMidia_Html);
            Ldx_Diretorio.DeletaFiles(GlobalVars.PathMidia_Mensagem);
            Ldx_Diretorio.DeletaFiles(GlobalVars.PathMidia_AudioVideo);
            Ldx_Diretorio.DeletaFiles(GlobalVars.PathMidia_Temp);
            Ldx_Diretorio.DeletaFiles(GlobalVars.PathMidia_Regra);

            // The database folder itself is cleared only after the connection closes; the device
            // reset follows the information message.
            if (GlobalVars.Conexao.Close())
            {
                Ldx_Diretorio.DeletaFiles(GlobalVars.PathDados);                
                Ldx_MBox.Informa("Todos registros foram apagados com sucesso.\nO PDA será reiniciado para configuração da nova rota!");                
                Ldx_System.Reset();
                return true;
            }

            return false;
        }

        #region Fechamento Dia

        /// <summary>
        /// Closes the day. It first sends any pending unload file, then generates a new unload from
        /// the daily records and sends it. Returns true only when that final transmission succeeds.
        /// </summary>
        internal static bool FechamentoDia(Form _parent)
        {
            if (!GlobalVars.SistemaCarregado()) { Ldx_MBox.Alerta("Sistema não está pronto para processar descargas!"); return false; }
            Conexao _conexao = new Conexao();
            if (!_conexao.Configurada())
            {
                Ldx_MBox.Alerta("Configuração da trasmissão não foi realizada.");
                if (!ConfigurarConexao(_parent)) { return false; }
                _conexao = new Conexao();
            }

            #region Verifica se existe descarga a ser enviada
            Descarga _descarga = new Descarga();

            // Here a pending unload must be sent successfully before a new one is generated;
            // cancelling or a failed send returns false.
            if (Ldx_File.Existe(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga))
            {
                if (!_descarga.IsEmpty)
                {
                    if (!Ldx_MBox.Confirma("Existe arquivo de descarga para ser processado.\n\nDeseja enviar arquivo agora?")) { return false; }
                    if (!EnviaDescargaDiaria(_form)) { return false; }
                }
            }
            #endregion

            // With nothing new recorded the method stops, even if a pending file was just sent
            // above.
            if (!DescargaDiaria.ExisteRegistro()) { Ldx_MBox.Alerta("Não existem novas informações para geração de nova descarga!"); return false; }
            if (!Ldx_MBox.Confirma("Deseja realmente realizar novo envio de registros?")) { return false; }

            Log _log = new Log(new Modulo(Modulo.TPModulos.DESCARREGAR), GlobalVars.Usuario);
            _log.GravaLog(Modulo.TPAcao.EXECUTAR);

            // Generation uses the caller's form as parent; if it fails, nothing is transmitted.
            if (DescargaDiaria.Gerar(_parent))
            {
                return EnviaDescargaDiaria(_form);
            }

            return false;
        }

        /// <summary>
        /// Transmits the unload file and processes the server's reply. Returns true whenever the
        /// transfer itself succeeded, even when the reply reports failure. A failed transfer shows
        /// an error asking to send again.
        /// </summary>
        internal static bool EnviaDescargaDiaria(Form _parent)
        {
            Conexao _conexao = new Conexao();
            if (!_conexao.Configurada())
            {
                Ldx_MBox.Alerta("Configuração da trasmissão não foi realizada!");
                if (!ConfigurarConexao(_parent)) { return false; }
                _conexao = new Conexao();
            }

            LmmcDescarga _lmmc = new LmmcDescarga(_conexao);
            Class_Fo_GaugeTransmissao.Form = new Fo_GaugeTransmissao();

            // The return type code tells the transfer which reply to expect; the reply is written
            // to the import folder under the return-file name passed to Execute.
            int _tpretorno = (int)Conexao.TPRetorno.RETORNO_FECHAMENTODIA;

            Class_Fo_GaugeTransmissao.IniciaForm(_lmmc, "Fechamento do Dia");
            Class_Fo_GaugeTransmissao.Form.Show();
            bool _execute = Class_Fo_GaugeTransmissao.Execute(GlobalVars.Usuario, _tpretorno, GlobalVars.PathDados_DatImp + Parametro.ArqRetorno);
            Class_Fo_GaugeTransmissao.Form.Close();
            Class_Fo_GaugeTransmissao.Form.Dispose();
            if (_execute)
            {
                String _filer = GlobalVars.PathDados_DatImp + Parametro.ArqRetorno;
                // The reply file is extracted into the database and then deleted, so a later run
                // does not process it again.
                if (Ldx_File.Existe(_filer)) { GlobalVars.Conexao.ExtractZFX(_filer, false, false); Ldx_File.Deleta(_filer); }

                // On a successful reply the sent unload file is removed, orders are marked as
                // transmitted and the reply tables updated; on failure the unload file stays so it
                // can be sent again.
                if (Retorno.Sucesso)
                {
                    if (Ldx_File.Existe(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga))
                    { Ldx_File.Deleta(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga); }

                    Pedido.SetaPedidosTransmitidos();
                    Retorno.AtualizarTabelasRetorno();
                    Ldx_MBox.Alerta("A Transmissão foi realizada com Sucesso!");                    
                }
                else
                {
                    Ldx_MBox.Alerta("Houve falha na Transmissão dos Dados!");
                }

                // The reply summary is shown whether the reply reported success or failure.
                Retorno.Exibir(_parent, GlobalVars.Usuario.Equipe);

                _execute = true;
            }

            // Only a failed transfer reaches this error.
            if (!_execute) { Ldx_MBox.Erro("Erro ao enviar ou processar descarga na retaguarda.\nEnvie o arquivo novamente!"); }
            return _execute;
        }
        #endregion
        
        #region Atualiza Sistema
                
        /// <summary>
        /// Downloads and installs a new version of the application after pending unloads are
        /// handled. On success it resets the device and exits.
        /// </summary>
        public static void AtualizarSistema()
        {
            // First check: with a loaded system and a non-empty unload file, the user may send it,
            // and the method returns whether or not the user agrees.
            if (GlobalVars.SistemaCarregado())
            {
                Descarga _descarga = new Descarga();

                if (Ldx_File.Existe(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga))
                {
                    if (!_descarga.IsEmpty)
                    {
                        if (!Ldx_MBox.Confirma("Existe arquivo de descarga para ser processado.\n\nDeseja enviar arquivo agora?")) { return; }
                        EnviaDescargaDiaria(_form);
                        return;
                    }
                }
            }

            // Second check, reached only when the first found nothing to send; daily records still
            // pending block the upgrade.
            if (GlobalVars.SistemaCarregado())
            {
                Descarga _descarga = new Descarga();

                if (Ldx_File.Existe(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga))
                {
                    if (!_descarga.IsEmpty)
                    {
                        if (!Ldx_MBox.Confirma("Existe arquivo de descarga para ser processado.\n\nDeseja enviar arquivo?")) { return; }
                        if (!EnviaDescargaDiaria(_form)) { return; }
                    }                    
                }
                if (DescargaDiaria.ExisteRegistro()) { Ldx_MBox.Alerta("Existe registros pendentes para ser descarregados.\n\nBusca de atualização não permitida!"); return; }
            }            

            // When the version check against this literal, the same one shown on the home label,
            // passes, no upgrade is needed and nothing is transmitted.
            if (GlobalVars.ValidaVersaoSistema("01.01.00", false)) { Ldx_MBox.Alerta("Não há necessidade de atualização do sistema de vendas!"); return; }

            Conexao _conexao = new Conexao();
            if (!_conexao.Configurada())
            {
                Ldx_MBox.Alerta("Configuração da trasmissão não foi realizada!");
                if (!ConfigurarConexao(_form)) { return; }
                _conexao = new Conexao();
            }

            // The upgrade attempt is logged before the transfer starts, so it is recorded even if
            // the transfer fails.
            Log _log = new Log(new Modulo(Modulo.TPModulos.ATUALIZARSISTEMA), GlobalVars.Usuario);
            _log.GravaLog(Modulo.TPAcao.EXECUTAR);

            LmmcUpgrade _lmmc = new LmmcUpgrade(_conexao);
            Class_Fo_GaugeTransmissao.Form = new Fo_GaugeTransmissao();

            Class_Fo_GaugeTransmissao.IniciaForm(_lmmc, "Atualização Sistema");
            Class_Fo_GaugeTransmissao.Form.Show();
            bool _exec = Class_Fo_GaugeTransmissao.Execute(GlobalVars.Usuario);
            Class_Fo_GaugeTransmissao.Form.Close();
            Class_Fo_GaugeTransmissao.Form.Dispose();
            // Success resets the device and ends the application; on failure the method simply
            // returns with the home screen still open.
            if (_exec) { Ldx_System.Reset(); Application.Exit(); }
        }
        #endregion

        #region Reenviar Descarga

        /// <summary>
        /// Opens the resend dialog for unload backups, after any pending unload file has been
        /// offered for sending and the date/time has been checked.
        /// </summary>
        internal static void ReenviarDescarga()
        {
            if (GlobalVars.SistemaCarregado())
            {
                Descarga _descarga = new Descarga();

                if (Ldx_File.Existe(GlobalVars.PathDados_DatExp + Parametro.ArqDescarga))
                {
                    if (!_descarga.IsEmpty)
                    {
                        if (!Ldx_MBox.Confirma("Existe arquivo de descarga para ser processado.\n\nDeseja enviar arquivo agora?")) { return; }
                        EnviaDescargaDiaria(_form);
                        return;
                    }
                }
            }
            //verifica se a data ou hora foi mudada
            if (Ldx_System.VerificaDataHoraAlterada(false, false)) { return; }

            // Without a backup to resend, the dialog is not opened.
            if (!Class_Fo_Reenviar.ExisteDescarga()) { Ldx_MBox.Alerta("Não existe backup de descarga para reenvio!"); return; }
            if (Class_Fo_Reenviar.Form == null) { Class_Fo_Reenviar.Form = new Fo_Reenviar(); }

            Class_Fo_Reenviar.InicializaForm();
            Ldx_Dialogs.ShowDialog(Class_Fo_Reenviar.Form, _form);
        }
        #endregion

        /// <summary>
        /// Returns true only when the user confirms leaving the home screen.
        /// </summary>
        internal static bool FormClosing()
        {
            if (!Ldx_MBox.Confirma("Deseja sair do Home?"))
            { return false; }

            return true;
        }

        /// <summary>
        /// Shows the backup settings dialog modally over _parent, creating it once; returns true
        /// only when it closes with OK.
        /// </summary>
        internal static bool ConfigurarBackup(Form _parent)
        {
            if (Class_Fo_Backup.Form == null) { Class_Fo_Backup.Form = new Fo_Backup(); }
            Class_Fo_Backup.IniciarForm();

            return (Ldx_Dialogs.ShowDialog(Class_Fo_Backup.Form, _parent) == DialogResult.OK);
        }
    }
}
