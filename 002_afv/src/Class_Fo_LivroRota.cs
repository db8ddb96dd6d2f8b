/*
 * Drives the route-book screen: a static controller that fills the team, route and ordering combos
 * of Fo_LivroRota and loads the matching clients into a painted grid. It also opens the dialogs
 * for the selected row, such as order, non-sale reason, client record, survey, contacts and
 * messages, plus backup and reports. IniciaForm must run after Form is set and before any other
 * member, because every handler reads the shared static fields it fills (_equipe, _DTCL, _GRIDCL,
 * _toolbar, _listacliente). Combo change events pass through _lockchange, which is raised whenever
 * code changes the combos itself, so the list is reloaded once and explicitly. The client table
 * _DTCL is shared by the grid, the row-colouring callback, the footer labels and the statistics
 * line. Most actions end by rewriting its IDVAL column or reloading it, then recomputing the
 * statistics; DestroyCloseForm releases all of it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Landix;
using System.Data;

namespace afv
{
    /// <summary>
    /// All state is static, so one route-book screen is driven at a time; calling IniciaForm again
    /// reuses and replaces the same fields.
    /// </summary>
    public static class Class_Fo_LivroRota
    {
        #region "Atributos"

        /// <summary>
        /// Screen instance assigned through Form; the methods dereference it without a null check,
        /// so it must be set before IniciaForm.
        /// </summary>
        private static Fo_LivroRota _form;
        /// <summary>
        /// Starts true so combo events raised before IniciaForm finishes are ignored; while true,
        /// OnChangeComboBusca, OnChangeGridCliente, OnChangeComboRotas and the footer refresh do
        /// nothing.
        /// </summary>
        private static bool _lockchange = true;

        /// <summary>
        /// Client rows behind the grid. SelecionaClientes replaces the table, and
        /// CarregaDataSetCliente refills it in place. Its IDVAL, IDLIM, IDTITV and IDBLQ columns
        /// drive the row colours and the statistics.
        /// </summary>
        private static Ldx_DbDataTable _DTCL;
        /// <summary>
        /// Grid bound to _DTCL and rebuilt each time the table is reloaded or refilled; handlers
        /// test Selected and call Sync before reading the current row.
        /// </summary>
        private static Ldx_DataGrid _GRIDCL;

        /// <summary>
        /// Rows from the team's ListaSupervisionados, bound to cbx_equipe with DSNOME shown and
        /// CDEQP as value.
        /// </summary>
        private static Ldx_DbDataTable _DTSUP;
        /// <summary>
        /// Rows from the team's ListaRotas, bound to cbx_rota with DSROTA shown and CDROTA as
        /// value.
        /// </summary>
        private static Ldx_DbDataTable _DTROT;

        /// <summary>
        /// Team passed to IniciaForm; source of both filter combos and handed to the client search
        /// and client record forms, while client loading and orders go through
        /// GlobalVars.Usuario.Equipe.
        /// </summary>
        private static Equipe _equipe;

        /// <summary>
        /// Client last loaded from the selected row by one of the handlers; each action overwrites
        /// it and passes it to the dialog it opens.
        /// </summary>
        private static Cliente _cliente;
        /// <summary>
        /// Toolbar built in IniciaForm; its BeforeStartMensagem event is answered by
        /// ToolBarMsgBeforeClick.
        /// </summary>
        private static Ldx_ToolBar _toolbar;
 
        #endregion

        #region "Propriededades"

        /// <summary>
        /// Application entry of type LISTACLIENTE; its Estados list supplies the colour pairs that
        /// Ldx_DataGridDrawRows applies to flagged client rows.
        /// </summary>
        private static Aplicacao _listacliente;


        /// <summary>
        /// Must be assigned before IniciaForm; the getter returns the same field that the methods
        /// also read directly as _form.
        /// </summary>
        public static Fo_LivroRota Form
        {
            get { return _form; }

            set { _form = value; }
        }

        #endregion

        #region "Funções e Procedimentos"

        /// <summary>
        /// Prepares the screen for one team. Order matters here. _equipe is stored before the
        /// combos are filled, because both fill methods read it. Combo selections are made while
        /// _lockchange is true, so no change handler reloads the grid mid-setup. The lock is
        /// released before SelecionaClientes, because its footer refresh returns early while
        /// locked.
        /// </summary>
        public static void IniciaForm(Equipe equipe)
        {
            // Raised again because IniciaForm may run on a screen already in use, where the lock
            // was left false.
            _lockchange = true;

            Ldx_Cursor.Show();
            
            // Header label joins code and description with " - ", e.g. a team with code 12 and
            // description NORTE shows "12 - NORTE".
            Form.lbl_info.Text = equipe.Codigo + " - " + equipe.Descricao;

            // A new instance replaces the previous one on each call; the row-colouring callback
            // reads its Estados on every paint.
            _listacliente = new Aplicacao(TPAPLICACAO.LISTACLIENTE);

            //Cria um Modulo
            Modulo modulo = new Modulo(Modulo.TPModulos.LIVRO_ROTA);

            //Cria um Log de uso de Acesso
            Log logmodulo = new Log(modulo, GlobalVars.Usuario);
            logmodulo.GravaLog(Modulo.TPAcao.EXECUTAR);

            //Criar ToolBar
            if (_toolbar != null)
                _toolbar.Dispose();
            
            // Any previous toolbar is disposed just above, so repeated calls leave a single
            // toolbar in pnl_cabecalho.
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.Modulo = modulo;
            // Before a message starts, the handler hands the toolbar the client of the selected
            // grid row.
            _toolbar.BeforeStartMensagem += new EventHandler(ToolBarMsgBeforeClick);
            _toolbar.AdicionaToolBar();

            //Criar grupos de botões
            ModuloBotoes[] mbotoes = new ModuloBotoes[]
                                   {
                                     new ModuloBotoes(modulo, ModuloBotoes.TPBotoes.BTN_LIVROROTA_BUSCACLIENTE,       new ComponentDireito(new Modulo(Modulo.TPModulos.BUSCARCLIENTE),      Form.btn_buscacliente,      Modulo.TPAcao.VISUALIZAR, 1)),
                                     new ModuloBotoes(modulo, ModuloBotoes.TPBotoes.BTN_LIVROROTA_CADASTROCLIENTE,    new ComponentDireito(new Modulo(Modulo.TPModulos.CADASTRARCLIENTE),   Form.btn_cadcliente,        Modulo.TPAcao.VISUALIZAR, 1)),
                                     new ModuloBotoes(modulo, ModuloBotoes.TPBotoes.BTN_LIVROROTA_MOTIVONAOVENDA,     new ComponentDireito(new Modulo(Modulo.TPModulos.MOTIVONVENDA),      Form.btn_motivonaovenda,    Modulo.TPAcao.VISUALIZAR, 1)),
                                     new ModuloBotoes(modulo, ModuloBotoes.TPBotoes.BTN_LIVROROTA_PEDIDO,             new ComponentDireito(new Modulo(Modulo.TPModulos.PEDIDO),            Form.btn_pedido,            Modulo.TPAcao.VISUALIZAR, 1)),
                                     new ModuloBotoes(modulo, ModuloBotoes.TPBotoes.BTN_LIVROROTA_HISTORICOVENDA,     new ComponentDireito(new Modulo(Modulo.TPModulos.HISTORICOVENDA),    Form.btn_dadoscliente,      Modulo.TPAcao.VISUALIZAR, 1))
                                   };

            //Cria objeto ExibeBotoes
            ExibeBotoes exibebotoes = new ExibeBotoes(
                                            GlobalVars.Usuario.Perfil,              //Perfil de Dados do Usuário
                                            modulo,                                 //Modulo da Tela atual
                                            mbotoes,                                //Lista de Botões da Tela atual
                                            Form.pnl_botoes);                       //Container dos Botões da Tela
            // Buttons are laid out in pnl_botoes from the left edge with a top margin of 2 and no
            // scrolling, then MostraBotoes places them according to the profile given to
            // ExibeBotoes.
            exibebotoes.MargemLeft = 0;
            exibebotoes.MargemTop = 2;
            exibebotoes.MaxScrollPX = 0;
            exibebotoes.MostraBotoes();

            // Menu entries paired with the module and action each requires; Controle_Menu applies
            // them against the user's profile to mnu_livrorota, and several client-record entries
            // share CADASTRARCLIENTE and differ only by action.
            ComponentDireito[] direitosmenu = new ComponentDireito[] 
                                            {
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.BUSCARCLIENTE),      Form.mnu_buscaclientes,     Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.MENSAGEM),           Form.mnu_mensagem,          Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.MURALDEINFORMACOES), Form.mnu_mural,             Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.CONFIGURARBACKUP),   Form.mnu_backup,            Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.SINCRONIZARMENSAGENS),Form.mnu_syncmsg,           Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.PEDIDO),             Form.mnu_pedido,            Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.MOTIVONVENDA),       Form.mnu_motivonvenda,      Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.MOTIVONVENDAGERAL),  Form.mnu_mnvendageral,      Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.CADASTRARCLIENTE),   Form.mnu_cliente,           Modulo.TPAcao.VISUALIZAR, true),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.CADASTRARCLIENTE),   Form.mnu_clienteVis,        Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.CADASTRARCLIENTE),   Form.mnu_clienteinc,        Modulo.TPAcao.INCLUIR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.CADASTRARCLIENTE),   Form.mnu_clienteedi,        Modulo.TPAcao.EDITAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.CADASTRARCLIENTE),   Form.mnu_clienteexc,        Modulo.TPAcao.EXCLUIR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.MANTERCONTATOS),     Form.mnu_mantercontato,     Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.CONSULTAS),          Form.mnu_consultas,         Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.PEDIDOSTRANSMITIDOS),Form.mnu_trans,            Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.PEDIDOSTRANSMITIDOS),Form.mnu_ntrans,           Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.ACOMPANHAMENTOVENDAS),Form.mnu_acompvendas,     Modulo.TPAcao.VISUALIZAR),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.PEDIDOSTRANSMITIDOS),Form.mnu_relatorios,       Modulo.TPAcao.VISUALIZAR, true),
                                                new ComponentDireito(new Modulo(Modulo.TPModulos.PESQUISA),           Form.mnu_pesquisa,          Modulo.TPAcao.VISUALIZAR)
                                            };

            Direitos verificador = new Direitos(GlobalVars.Usuario.Perfil);
            verificador.Controle_Menu(direitosmenu, Form.mnu_livrorota);

            _equipe = equipe;
            // Items are cleared and re-added so a "Sequência" entry left by OnChangeComboRotas on
            // an earlier use is removed; positions are cast to FTORDEM elsewhere, so this order
            // must match that enum.
            Form.cbx_ordem.Items.Clear();
            Form.cbx_ordem.Items.Add("Razão Social");
            Form.cbx_ordem.Items.Add("Nome Fantasia");
            Form.cbx_ordem.Items.Add("Positivados");
            Form.cbx_ordem.Items.Add("Código");
            
            // Index 0 orders by Razão Social; set while locked, so nothing is loaded yet.
            Form.cbx_ordem.SelectedIndex = 0;

            // The team and route panel is visible only to supervisors, but both combos are still
            // filled for everyone because SelecionaClientes needs a selection in each.
            Form.pnl_super.Visible = _equipe.IsSupervisor;
            PreencheComboEquipe();
            // Preselects the screen's own team in the supervised-team list.
            Form.cbx_equipe.SelectedValue = _equipe.Codigo;

            PreencheComboRotas();
            // Selects the route whose value is "-9999", the value OnChangeComboRotas treats as
            // having no Sequência ordering.
            Form.cbx_rota.SelectedValue = "-9999";

            _lockchange = false;

            // First load of the grid; the statistics call after it recomputes from whatever _DTCL
            // holds, which is also the case if SelecionaClientes returned early.
            SelecionaClientes();
            AtualizaEstatisticaGeral();

            Ldx_Cursor.Hide();

            //Verifica ser não existe algum MENSAGEM aberto.
            Class_Fo_Mensagem.StartMensagemNescessario(Form, modulo, null);
        }
               
        /// <summary>
        /// Rebinds cbx_equipe to a fresh supervised-team table. The data source is cleared first so
        /// the combo drops the old table before it is disposed and replaced; DisplayMember and
        /// ValueMember are set before DataSource so the new binding uses DSNOME and CDEQP from the
        /// start.
        /// </summary>
        private static void PreencheComboEquipe()
        {
            Form.cbx_equipe.DataSource = null;

            if (_DTSUP != null)
                _DTSUP.Dispose();

            _DTSUP = _equipe.ListaSupervisionados();

            Form.cbx_equipe.DisplayMember = "DSNOME";
            Form.cbx_equipe.ValueMember = "CDEQP";
            Form.cbx_equipe.DataSource = _DTSUP.DataSource;
        }

        /// <summary>
        /// Same rebinding as PreencheComboEquipe, for the route combo over the team's route list.
        /// </summary>
        private static void PreencheComboRotas()
        {
            Form.cbx_rota.DataSource = null;

            if (_DTROT != null)
                _DTROT.Dispose();

            _DTROT = _equipe.ListaRotas();

            Form.cbx_rota.DisplayMember = "DSROTA";
            Form.cbx_rota.ValueMember = "CDROTA";
            Form.cbx_rota.DataSource = _DTROT.DataSource;
        }
                                                                     
        /// <summary>
        /// Writes row counts of _DTCL into the status label: all clients, those with IDVAL 'P',
        /// those with IDVAL 'M', then the load date. With 40 rows, 12 marked P and 5 marked M the
        /// label reads CLI[40]   PED[12]   NVEN[5]  - followed by the date as dd/MM/yy. When _DTCL
        /// is null the label keeps its previous text.
        /// </summary>
        private static void AtualizaEstatisticaGeral()
        {
            Int32 qtdpesquisa = 0;
            Int32 qtdpedido = 0;
            Int32 qtdmotivonvenda = 0;

            if (_DTCL != null)
            {
                // A null result or one that prints as an empty string (such as DBNull) becomes 0
                // before conversion; the same guard is used for all three counts.
                Object pesquisa = _DTCL.Compute("COUNT(CDCL)", "");
                qtdpesquisa = (pesquisa == null) ? 0 : (pesquisa.ToString().Length > 0) ? Convert.ToInt32(pesquisa.ToString()) : 0;

                pesquisa = _DTCL.Compute("COUNT(CDCL)", "IDVAL = 'P'");
                qtdpedido = (pesquisa == null) ? 0 : (pesquisa.ToString().Length > 0) ? Convert.ToInt32(pesquisa.ToString()) : 0;

                pesquisa = _DTCL.Compute("COUNT(CDCL)", "IDVAL = 'M'");
                qtdmotivonvenda = (pesquisa == null) ? 0 : (pesquisa.ToString().Length > 0) ? Convert.ToInt32(pesquisa.ToString()) : 0;

                Form.lbl_statistica.Text = "CLI[" + qtdpesquisa.ToString() +
                                            "]   PED[" + qtdpedido.ToString() +
                                            "]   NVEN[" + qtdmotivonvenda.ToString() +
                                            "]  - " + GlobalVars.ParamGlobal.DataCarga.ToString("dd/MM/yy");
            }
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// Runs before the toolbar starts a message. With no selected row the toolbar's client is
        /// cleared; otherwise the row's CDCL is loaded into _cliente and handed over. If that load
        /// yields an empty client an error is shown and _toolbar.Cliente keeps whatever it held
        /// before.
        /// </summary>
        private static void ToolBarMsgBeforeClick(object sender, EventArgs e)
        {
            if (!_GRIDCL.Selected)
            {
                _toolbar.Cliente = null;
                return;
            }

            _GRIDCL.Sync();
            _cliente = new Cliente(_GRIDCL.FieldByName("CDCL").AsString);
            if (_cliente.IsEmpty)
            {
                Ldx_MBox.Erro("Impossivel Carregar dados do Cliente código : " + _cliente.Codigo + "!");
                return;
            }

            _toolbar.Cliente = _cliente;
        }

        /// <summary>
        /// Ordering or search change from the form; ignored while locked, otherwise the whole
        /// client list is reloaded from the database.
        /// </summary>
        public static void OnChangeComboBusca()
        {
            if (_lockchange)
                return;

            SelecionaClientes();
        }

        /// <summary>
        /// Row change in the client grid; only the footer labels are refreshed, and not while
        /// locked.
        /// </summary>
        public static void OnChangeGridCliente()
        {
            if (_lockchange)
                return;

            ListaInformacaoRodape();
        }

        /// <summary>
        /// Paint callback installed on the grid. It moves _DTCL to the painted row, reads five
        /// flags and walks _listacliente.Estados in stored order. The first state whose condition
        /// holds sets both brushes and ends the loop, so list order decides precedence. A row with
        /// IDLIM '1' and IDVAL 'P' matches CLIENTE_LIMITE, CLIENTE_PEDIDO and
        /// CLIENTE_LIMITE_PEDIDO, and gets whichever comes first. Rows with no flag keep the
        /// brushes passed in.
        /// </summary>
        private static void Ldx_DataGridDrawRows(
                               String _colname,
                               Int32 _row,
                               ref Brush BackColorCell,
                               ref Brush ForeColorCell,
                               ref Font _font)
        {
            // This moves the shared table's current record during painting, which is why code
            // reading the selected client calls _GRIDCL.Sync first instead of relying on Position.
            _DTCL.Position = _row;

            // IDVAL holds a single mark, so a row cannot be both 'P' and 'M'; no combined state
            // mixes pedido with motivo.
            Boolean flagpedido = (_DTCL.FieldByName("IDVAL").AsString == "P");
            Boolean flagmotivonvenda = (_DTCL.FieldByName("IDVAL").AsString == "M");
            Boolean flaglimite = (_DTCL.FieldByName("IDLIM").AsString == "1");
            Boolean flagtitulo = (_DTCL.FieldByName("IDTITV").AsString == "1");
            Boolean flagbloqueio = (_DTCL.FieldByName("IDBLQ").AsString == "1");

            // Plain rows skip the state loop entirely and are painted with the default brushes.
            if (flagpedido || flagmotivonvenda || flaglimite || flagtitulo || flagbloqueio)
            {
                Boolean coloreado = false;

                foreach (AplicacaoEstado est in _listacliente.Estados)
                {
                    switch (est.Estado)
                    {
                        #region "case"
                        // Single-flag states match whenever their own flag is set, whatever other
                        // flags the row carries.
                        case TPAPLICACAOESTADO.CLIENTE_BLOQUEIO:
                            if (flagbloqueio)
                            {
                                BackColorCell = new SolidBrush(est.BackCor);
                                ForeColorCell = new SolidBrush(est.ForeCor);
                                coloreado = true;
                            }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_LIMITE:
                            if (flaglimite)
                            {
                                BackColorCell = new SolidBrush(est.BackCor);
                                ForeColorCell = new SolidBrush(est.ForeCor);
                                coloreado = true;
                            }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_PEDIDO:
                            if (flagpedido)
                            {
                                BackColorCell = new SolidBrush(est.BackCor);
                                ForeColorCell = new SolidBrush(est.ForeCor);
                                coloreado = true;
                            }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_TITULO:
                            if (flagtitulo)
                            {
                                BackColorCell = new SolidBrush(est.BackCor);
                                ForeColorCell = new SolidBrush(est.ForeCor);
                                coloreado = true;
                            }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_MOTIVO:
                            if (flagmotivonvenda)
                            {
                                BackColorCell = new SolidBrush(est.BackCor);
                                ForeColorCell = new SolidBrush(est.ForeCor);
                                coloreado = true;
                            }
                            break;

                        // Combined states need every flag they name; further flags set on the row
                        // do not stop the match.
                        case TPAPLICACAOESTADO.CLIENTE_LIMITE_TITULO:
                            if (flaglimite)
                                if (flagtitulo)
                                {
                                    BackColorCell = new SolidBrush(est.BackCor);
                                    ForeColorCell = new SolidBrush(est.ForeCor);
                                    coloreado = true;
                                }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_LIMITE_PEDIDO:
                            if (flaglimite)
                                if (flagpedido)
                                {
                                    BackColorCell = new SolidBrush(est.BackCor);
                                    ForeColorCell = new SolidBrush(est.ForeCor);
                                    coloreado = true;
                                }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_TITULO_PEDIDO:
                            if (flagtitulo)
                                if (flagpedido)
                                {
                                    BackColorCell = new SolidBrush(est.BackCor);
                                    ForeColorCell = new SolidBrush(est.ForeCor);
                                    coloreado = true;

                                }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_LIMITE_TITULO_PEDIDO:
                            if (flaglimite)
                                if (flagtitulo)
                                    if (flagpedido)
                                    {
                                        BackColorCell = new SolidBrush(est.BackCor);
                                        ForeColorCell = new SolidBrush(est.ForeCor);
                                        coloreado = true;
                                    }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_LIMITE_MOTIVO:
                            if (flaglimite)
                                if (flagmotivonvenda)
                                {
                                    BackColorCell = new SolidBrush(est.BackCor);
                                    ForeColorCell = new SolidBrush(est.ForeCor);
                                    coloreado = true;
                                }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_TITULO_MOTIVO:
                            if (flagtitulo)
                                if (flagmotivonvenda)
                                {
                                    BackColorCell = new SolidBrush(est.BackCor);
                                    ForeColorCell = new SolidBrush(est.ForeCor);
                                    coloreado = true;
                                }
                            break;

                        case TPAPLICACAOESTADO.CLIENTE_LIMITE_TITULO_MOTIVO:
                            if (flaglimite)
                                if (flagtitulo)
                                    if (flagmotivonvenda)
                                    {
                                        BackColorCell = new SolidBrush(est.BackCor);
                                        ForeColorCell = new SolidBrush(est.ForeCor);
                                        coloreado = true;
                                    }
                            break;
                        #endregion
                    }

                    // Stops at the first match; without this break a later matching state would
                    // overwrite the colours just chosen.
                    if (coloreado)
                        break;
                }
            }
        }

        /// <summary>
        /// Reloads the client list from the database with the ordering, route value, team value and
        /// search text. Nothing happens if any of the three combos lacks a selection. The old table
        /// and grid are disposed, and a new grid gets a 10-wide IDVAL column and an 83-wide name
        /// column. A non-empty result selects row 0, then statistics and footer are refreshed.
        /// </summary>
        internal static void SelecionaClientes()
        {
            if (Form.cbx_ordem.SelectedIndex < 0)
                return;

            if (Form.cbx_rota.SelectedIndex < 0)
                return;

            if (Form.cbx_equipe.SelectedIndex < 0)
                return;

            Ldx_Cursor.Show();

            // The ordering item's position is cast to FTORDEM, so the combo order (Razão Social,
            // Nome Fantasia, Positivados, Código, then Sequência when a route is chosen) must line
            // up with the enum.
            FTORDEM tipoordem = (FTORDEM)Form.cbx_ordem.SelectedIndex;

            if (_DTCL != null)
                _DTCL.Dispose();

            _DTCL = GlobalVars.Usuario.Equipe.SelecionaClientes(tipoordem, Form.cbx_rota.SelectedValue.ToString(), Form.cbx_equipe.SelectedValue.ToString(), Form.txt_busca.Text);

            if (_GRIDCL != null)
                _GRIDCL.Dispose();

            _GRIDCL = new Ldx_DataGrid(Form.dtg_cliente, _DTCL);
            _GRIDCL.AddCollumn("", "IDVAL", 10);
            // Only FANTASIA shows DSFAN; every other ordering, route sequence included, shows
            // DSRAZ.
            switch (tipoordem)
            {
                case FTORDEM.RAZAO:
                case FTORDEM.POSITIVADOS:
                case FTORDEM.CODIGO:
                case FTORDEM.SEQUENCIA:
                    _GRIDCL.AddCollumn("Razão Social", "DSRAZ", 83);
                    break;
                case FTORDEM.FANTASIA:
                    _GRIDCL.AddCollumn("Nome Fantasia", "DSFAN", 83);
                    break;
            }
            _GRIDCL.FullRowSelect = true;
            _GRIDCL.InvertSelectColor = true;
            _GRIDCL.PaintGrid = true;
            // The colouring callback reads _listacliente, so this grid depends on IniciaForm
            // having run.
            _GRIDCL.LdxDrawProcedure = new Ldx_DataGrid.Ldx_DataGridDrawRows(Ldx_DataGridDrawRows);
            _GRIDCL.LinkDataSet();

            // Row 0 is only set when rows exist; on an empty result the footer stays at "-" unless
            // the grid reports a selection.
            if (!_DTCL.IsEmpty)
            {
                _GRIDCL.Sync();
                _GRIDCL.CurrentRowIndex = 0;
            }

            AtualizaEstatisticaGeral();
            ListaInformacaoRodape();

            Ldx_Cursor.Hide();
        }

        /// <summary>
        /// Returns null when no ordering is selected; otherwise returns the team's parameterless
        /// SelecionaClientes, which receives none of the form's combo or search values.
        /// </summary>
        internal static Ldx_DbDataTable ListaDataDataSetClientes()
        {
            if (Form.cbx_ordem.SelectedIndex < 0)
                return null;

            FTORDEM tipoordem = (FTORDEM)Form.cbx_ordem.SelectedIndex;

            return GlobalVars.Usuario.Equipe.SelecionaClientes();

        }
        /// <summary>
        /// Resets the four footer labels to "-" first, so that is what shows while locked or with
        /// no selection; otherwise, after Sync, they are filled from DSCP01 to DSCP04 of the
        /// selected client row.
        /// </summary>
        private static void ListaInformacaoRodape()
        {
            Form.lbl_inf1.Text = "-";
            Form.lbl_inf2.Text = "-";
            Form.lbl_inf3.Text = "-";
            Form.lbl_inf4.Text = "-";

            if (_lockchange)
                return;

            if (!_GRIDCL.Selected)
                return;

            _GRIDCL.Sync();

            Form.lbl_inf1.Text = _DTCL.FieldByName("DSCP01").AsString;
            Form.lbl_inf2.Text = _DTCL.FieldByName("DSCP02").AsString;
            Form.lbl_inf3.Text = _DTCL.FieldByName("DSCP03").AsString;
            Form.lbl_inf4.Text = _DTCL.FieldByName("DSCP04").AsString;
        }

        /// <summary>
        /// Replaces the grid contents with rows copied from _DT, without going back to the
        /// database. _DTCL must already exist, since it is cleared and refilled in place; ImportRow
        /// copies each row into _DTCL's own columns. The grid is then rebuilt over the refilled
        /// table and statistics and footer are refreshed. Nothing happens when no ordering is
        /// selected.
        /// </summary>
        public static void CarregaDataSetCliente(Ldx_DbDataTable _DT)
        {
            if (Form.cbx_ordem.SelectedIndex < 0)
                return;

            _DTCL.DataSource.Clear();

            foreach (DataRow _row in _DT.DataSource.Rows)
                _DTCL.DataSource.ImportRow(_row);

            if (_GRIDCL != null)
                _GRIDCL.Dispose();

            _GRIDCL = new Ldx_DataGrid(Form.dtg_cliente, _DTCL);
            // This overload shows one wider column and no IDVAL status column. Index 1 ("Nome
            // Fantasia") shows DSFAN, as in SelecionaClientes.
            _GRIDCL.AddCollumn((Form.cbx_ordem.SelectedIndex == 1) ? "Nome Fantasia" : "Razão Social", (Form.cbx_ordem.SelectedIndex == 1) ? "DSFAN" : "DSRAZ", 94);
            _GRIDCL.FullRowSelect = true;
            _GRIDCL.InvertSelectColor = true;
            _GRIDCL.PaintGrid = true;
            _GRIDCL.LdxDrawProcedure = new Ldx_DataGrid.Ldx_DataGridDrawRows(Ldx_DataGridDrawRows);
            _GRIDCL.LinkDataSet();
            AtualizaEstatisticaGeral();
            ListaInformacaoRodape();
        }

        /// <summary>
        /// Same in-place refill as the other overload, but the grid gets the IDVAL status column
        /// plus DSFAN or DSRAZ, and the ordering combo is moved to match: index 1 for the fantasy
        /// name, index 0 otherwise.
        /// </summary>
        public static void CarregaDataSetCliente(Ldx_DbDataTable _DT, Boolean exibirNomeFantasia)
        {
            if (Form.cbx_ordem.SelectedIndex < 0)
                return;

            FTORDEM tipoordem = (FTORDEM)Form.cbx_ordem.SelectedIndex;

            _DTCL.DataSource.Clear();

            foreach (DataRow _row in _DT.DataSource.Rows)
                _DTCL.DataSource.ImportRow(_row);

            if (_GRIDCL != null)
                _GRIDCL.Dispose();

            _GRIDCL = new Ldx_DataGrid(Form.dtg_cliente, _DTCL);

            if (exibirNomeFantasia)
            {
                _GRIDCL.AddCollumn("", "IDVAL", 10);
                _GRIDCL.AddCollumn("Nome fantasia", "DSFAN", 83);
            }
            else
            {
                _GRIDCL.AddCollumn("", "IDVAL", 10);
                _GRIDCL.AddCollumn("Razão Social", "DSRAZ", 83);
            }

            _GRIDCL.FullRowSelect = true;
            _GRIDCL.InvertSelectColor = true;
            _GRIDCL.PaintGrid = true;
            _GRIDCL.LdxDrawProcedure = new Ldx_DataGrid.Ldx_DataGridDrawRows(Ldx_DataGridDrawRows);
            _GRIDCL.LinkDataSet();

            // The lock keeps the ordering change from reaching OnChangeComboBusca, which would
            // reload from the database and discard the rows just imported.
            _lockchange = true;
            if (exibirNomeFantasia)
                Form.cbx_ordem.SelectedIndex = 1;
            else
                Form.cbx_ordem.SelectedIndex = 0;
            _lockchange = false;

            AtualizaEstatisticaGeral();
            ListaInformacaoRodape();
        }

        /// <summary>
        /// Tears the screen down: grid, client table, both combo tables and the toolbar are
        /// disposed and their fields nulled, under the lock so combo or grid events raised
        /// meanwhile are ignored; handlers that read _GRIDCL need a fresh IniciaForm afterwards.
        /// </summary>
        public static void DestroyCloseForm()
        {
            _lockchange = true;

            if (_GRIDCL != null)
                _GRIDCL.Dispose();
            _GRIDCL = null;

            if (_DTCL != null)
                _DTCL.Dispose();
            _DTCL = null;

            if (_DTSUP != null)
                _DTSUP.Dispose();
            _DTSUP = null;

            if (_DTROT != null)
                _DTROT.Dispose();
            _DTROT = null;

            //Destruir ToolBar
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar.BeforeStartMensagem -= new EventHandler(ToolBarMsgBeforeClick);
            _toolbar = null;

            _lockchange = false;
        }

        /// <summary>
        /// Opens the client search dialog. Its form is created once, and AfterCreateForm receives
        /// _equipe only at that moment; later calls reuse the form and just rerun IniciaForm with
        /// this screen as owner.
        /// </summary>
        public static void BuscaCliente()
        {
            // Gate shared by most actions below: a failed load validation or a detected clock
            // change ends the action here with no further message from this method.
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            if (Class_Fo_BuscaCliente.Form == null)
            {
                Class_Fo_BuscaCliente.Form = new Fo_BuscaCliente();
                Class_Fo_BuscaCliente.AfterCreateForm(_equipe);
            }
            
            Class_Fo_BuscaCliente.IniciaForm(_form);
            Ldx_Dialogs.ShowDialog(Class_Fo_BuscaCliente.Form, _form);
        }

        /// <summary>
        /// Records a non-sale reason for the selected client, refusing clients that already have
        /// orders. The dialog is prepared with the client's existing reason, and on OK the row's
        /// IDVAL becomes 'M', so its colour and the NVEN count change without a reload.
        /// </summary>
        public static void MotivoNaoVenda()
        {
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            if (!_GRIDCL.Selected)
            {
                Ldx_MBox.Alerta("Escolha um cliente!");
                return;
            }

            _GRIDCL.Sync();
            _cliente = new Cliente(_GRIDCL.FieldByName("CDCL").AsString);
            if (_cliente.IsEmpty)
            {
                Ldx_MBox.Erro("Não Foi possivel instaciar o cliente!");
                return;
            }

            if (_cliente.PossuiPedidos())
            {
                Ldx_MBox.Alerta("Este cliente já possui pedido!");
                return;
            }

            if (Class_Fo_MotivoNVenda.Form == null)
            {
                Class_Fo_MotivoNVenda.Form = new Fo_MotivoNVenda();
            }

            Class_Fo_MotivoNVenda.IniciaForm(_cliente.GetMotivoNaoVenda(GlobalVars.Usuario.Equipe));
            if (Ldx_Dialogs.ShowDialog(Class_Fo_MotivoNVenda.Form, _form) == DialogResult.OK)
               AtualizaStatusFlagMotivo(true);

            // Reached after any dialog result, so the statistics line is recomputed even on
            // Cancel.
            AtualizaEstatisticaGeral();
        }

        /// <summary>
        /// Opens the non-sale reason dialog for the whole team rather than one client; on OK the
        /// list is reloaded from the database, since many rows' IDVAL may have changed, unless the
        /// lock is held.
        /// </summary>
        public static void MotivoNaoVendaTodos()
        {
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            Direitos verificacao = new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.MOTIVONVENDA));

            if (Class_Fo_MotivoNVenda.Form == null)
            {
                Class_Fo_MotivoNVenda.Form = new Fo_MotivoNVenda();
            }

            Class_Fo_MotivoNVenda.IniciaForm(GlobalVars.Usuario.Equipe);
            if (Ldx_Dialogs.ShowDialog(Class_Fo_MotivoNVenda.Form, _form) == DialogResult.OK)
            {
                if (_lockchange)
                    return;

                SelecionaClientes();
                AtualizaEstatisticaGeral();
            }
        }

        /// <summary>
        /// Order entry for the selected client. It loads the client through the team, refuses new
        /// or deleted clients and may show the consultation first. Clients with orders go to order
        /// maintenance. Otherwise a new order passes ValidaAberturaPedido, the header dialog and
        /// then the item screen, with IDVAL updated at the end.
        /// </summary>
        public static void Pedido()
        {
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            if (!_GRIDCL.Selected)
            {
                Ldx_MBox.Alerta("Selecione um Cliente!");
                return;
            }

            _GRIDCL.Sync();
            // This local hides the static _cliente, so the field keeps its previous client here.
            Cliente _cliente = GlobalVars.Usuario.Equipe.GetCliente(_GRIDCL.FieldByName("CDCL").AsString);
            if (_cliente.IsEmpty)
            {
                Ldx_MBox.Erro("Impossivel Carregar dados do Cliente código : " + _cliente.Codigo + "!");
                return;
            }

            // Clients created in the field (INCLUIDO) or marked deleted (EXCLUIDO) cannot receive
            // orders.
            if ((_cliente.Status == FTSTATUS.EXCLUIDO) || 
                (_cliente.Status == FTSTATUS.INCLUIDO))
            {
                Ldx_MBox.Alerta("Cliente <Novo/excluído>! Pedido não permitido!");
                return;
            }

            // Profile option that shows the client's general consultation first; the dialog's
            // result does not change the flow.
            if (GlobalVars.Usuario.Perfil.Parametro.AbreSituacaoCliente)
            {
                if (Class_Fo_ConsultaCliente.Form == null)
                {
                    Class_Fo_ConsultaCliente.Form = new Fo_ConsultaCliente();
                }

                Class_Fo_ConsultaCliente.IniciaForm(_cliente, TPCONSMOD.GERAL);
                Ldx_Dialogs.ShowDialog(Class_Fo_ConsultaCliente.Form, _form);
            }

            // After order maintenance IDVAL becomes 'P' or is cleared depending on whether orders
            // remain, then the method ends without starting a new order.
            if (_cliente.PossuiPedidos())
            {
                if (Class_Fo_ManterPedido.Form == null)
                {
                    Class_Fo_ManterPedido.Form = new Fo_ManterPedido();
                }

                Class_Fo_ManterPedido.IniciaForm(_cliente);

                Ldx_Dialogs.ShowDialog(Class_Fo_ManterPedido.Form, _form);
                AtualizaStatusFlagPedido(_cliente.PossuiPedidos());

                AtualizaEstatisticaGeral();
                return;
            }

            Pedido ped = GlobalVars.Usuario.Equipe.GetPedido(_cliente);

            // ValidaAberturaPedido may show dialogs and delete an existing non-sale reason before
            // it answers.
            if (!ValidaAberturaPedido(ped, _form))
                return;

            if (Class_Fo_PedidoCabecalho.Form == null)
            {
                Class_Fo_PedidoCabecalho.Form = new Fo_PedidoCabecalho();
            }

            Class_Fo_PedidoCabecalho.IniciaForm(ped, false);
            // Cancelling the header dialog abandons the order before the item screen opens.
            if (Ldx_Dialogs.ShowDialog(Class_Fo_PedidoCabecalho.Form, _form) != DialogResult.OK)
                return;

            if (Class_Fo_Pedido.Form == null)
            {
                Class_Fo_Pedido.Form = new Fo_Pedido();
            }

            Class_Fo_Pedido.IniciaForm(ped);

            // Flag and statistics are refreshed only when the item screen returns OK.
            if (Ldx_Dialogs.ShowDialog(Class_Fo_Pedido.Form, _form) == DialogResult.OK)
            {
                AtualizaStatusFlagPedido(_cliente.PossuiPedidos());
                AtualizaEstatisticaGeral();
            }
        }

        /// <summary>
        /// Runs the pre-order checks in fixed order and returns false at the first blocking one. A
        /// blocked client is refused without VendasClienteBloqueado, a recorded non-sale reason the
        /// user declines to delete stops the order, overdue titles are refused without
        /// VendasInadimplencia, and negative available credit without VendasLimiteCredito. Where
        /// the profile allows a case only a warning is shown; an overdue renewal is always just a
        /// warning.
        /// </summary>
        public static Boolean ValidaAberturaPedido(Pedido pedido, Form parent)
        {
            MotivoNVenda motivo;

            if (pedido.Cliente.Bloqueio)
            {
                if (!GlobalVars.Usuario.Perfil.Parametro.VendasClienteBloqueado)
                {
                    Ldx_MBox.Alerta("Cliente bloqueado! Venda não permitida!");
                    return false;
                }
                else
                {
                    Ldx_MBox.Alerta("Cliente bloqueado! O pedido dependerá de aprovação interna!");
                }

            }

            // Agreeing deletes the recorded reason and clears IDVAL of the grid's selected row, so
            // the order's client is expected to be that row.
            if (pedido.Cliente.PossuiMotivoNaoVenda())
            {
                if (!Ldx_MBox.Confirma("Cliente com motivo de não venda já registrado.\nDeseja excluir o motivo de não venda?"))
                    return false;

                motivo = pedido.Cliente.GetMotivoNaoVenda(GlobalVars.Usuario.Equipe);
                motivo.Excluir();

                AtualizaStatusFlagMotivo(false);
                AtualizaEstatisticaGeral();
            }

            // Overdue is measured against the profile's DiasInadimplencia; with 30 the messages
            // read "a mais de 30 dia(s)". When sales are not allowed the user may still view the
            // titles, but the answer is false either way.
            if (pedido.Cliente.PossuiTitulosVencidos(GlobalVars.Usuario.Perfil.Parametro.DiasInadimplencia))
            {
                if (!GlobalVars.Usuario.Perfil.Parametro.VendasInadimplencia)
                {
                    if(Ldx_MBox.Confirma("Cliente com título(s) vencido(s) a mais de " + GlobalVars.Usuario.Perfil.Parametro.DiasInadimplencia.ToString() + " dia(s). Venda não permitida!\nDeseja visualizar título(s)?"))
                    {
                       if (Class_Fo_ConsultaCliente.Form == null)
                       {
                           Class_Fo_ConsultaCliente.Form = new Fo_ConsultaCliente();
                       }

                       Class_Fo_ConsultaCliente.IniciaForm(pedido.Cliente, TPCONSMOD.TITULOS);
                       Ldx_Dialogs.ShowDialog(Class_Fo_ConsultaCliente.Form, parent);
                    }

                    return false;
                }

                if (Ldx_MBox.Confirma("Cliente com título(s) vencido(s) a mais de " + GlobalVars.Usuario.Perfil.Parametro.DiasInadimplencia.ToString() + " dia(s). Deseja ver títulos?"))
                {
                    if (Class_Fo_ConsultaCliente.Form == null)
                    {
                        Class_Fo_ConsultaCliente.Form = new Fo_ConsultaCliente();
                    }

                    Class_Fo_ConsultaCliente.IniciaForm(pedido.Cliente, TPCONSMOD.TITULOS);
                    Ldx_Dialogs.ShowDialog(Class_Fo_ConsultaCliente.Form, parent);
                }
            }

            // Available credit once this order is counted; any value below zero, e.g. -150.00,
            // counts as exceeded and is shown in the message with two decimals.
            Decimal limitdisp = pedido.Cliente.ValorLimiteCreditoCalculado(pedido);

            if (limitdisp < 0.0000M)
            {
                if (!GlobalVars.Usuario.Perfil.Parametro.VendasLimiteCredito)
                {
                    Ldx_MBox.Alerta("Cliente com limite de crédito excedido em " + new Ldx_Object(limitdisp).DecimalFormatCurrency(2).AsString + " reais. Venda não permitida!");
                    return false;
                }
                else
                    Ldx_MBox.Alerta("Cliente com limite de crédito excedido em " + new Ldx_Object(limitdisp).DecimalFormatCurrency(2).AsString + " reais. Pedido poderá ser cancelado pela Central! Deseja realizar pedido?");
            }

            if (pedido.Cliente.PrecisaRenovar)
            {
                Ldx_MBox.Alerta("Atenção, data de renovação do cadastro vencida. Este pedido poderá ser cancelado pela retaguarda");
            }

            return true;
        }

        /// <summary>
        /// Sets IDVAL of the selected grid row to 'P' or empty and posts it, changing its colour
        /// and the PED count without a reload; since IDVAL holds one mark, passing false also
        /// erases an 'M'.
        /// </summary>
        public static void AtualizaStatusFlagPedido(Boolean _hasped)
        {
            if (!_GRIDCL.Selected)
                return;

            _GRIDCL.Sync();
            _GRIDCL.Edit();
            _GRIDCL.FieldByName("IDVAL").AsString = (_hasped ? "P" : "");
            _GRIDCL.Post();
        }

        /// <summary>
        /// Same as AtualizaStatusFlagPedido with the 'M' mark; passing false also erases a 'P'.
        /// </summary>
        public static void AtualizaStatusFlagMotivo(Boolean _hasmot)
        {
            if (!_GRIDCL.Selected)
                return;

            _GRIDCL.Sync();
            _GRIDCL.Edit();
            _GRIDCL.FieldByName("IDVAL").AsString = (_hasmot ? "M" : "");
            _GRIDCL.Post();
        }

        /// <summary>
        /// Opens the dynamic client record in VISUALIZAR, EDITAR, INCLUIR or EXCLUIR mode; any
        /// other action does nothing. Each branch builds an Ldx_CadastroCliente for the
        /// CADASTRARCLIENTE module code over TMVOCLI and disposes any previous Fo_Cliente before
        /// creating a new one. Each reloads the list on OK. ValidaAcaoModulo is called only for
        /// INCLUIR, and for EDITAR and EXCLUIR when the client is not INCLUIDO.
        /// </summary>
        public static void ClienteDinamico(Modulo.TPAcao _acao)
        {
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            Direitos verificacao = new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.CADASTRARCLIENTE));

            //Seteia conexão
            Ldx_Cadastro.Conexao = GlobalVars.Conexao;

            if (_acao == Modulo.TPAcao.VISUALIZAR)
            {
                if (!_GRIDCL.Selected)
                {
                    Ldx_MBox.Alerta("Selecione um Cliente!");
                    return;
                }

                _GRIDCL.Sync();

                _cliente = new Cliente(_GRIDCL.FieldByName("CDCL").AsString);

                if (_cliente.IsEmpty)
                {
                    Ldx_MBox.Erro("Impossivel Carregar dados do Cliente código : " + _cliente.Codigo + "!");
                    return;
                }

                // A removed client is still opened for viewing after this warning.
                if (_cliente.Status == FTSTATUS.EXCLUIDO)
                {
                    Ldx_MBox.Alerta("Cliente '" + _cliente.RazaoSocial + "' foi removido!");
                }

                //Cria Modulo e Cadastro Dinamico
                Modulo modulo = new Modulo(Modulo.TPModulos.CADASTRARCLIENTE);
                Ldx_Cadastro cadastro = new Ldx_CadastroCliente(((Int32)modulo.TPModulo).ToString(), "TMVOCLI", Modulo.TPAcao.VISUALIZAR);

                if (cadastro.IsEmpty)
                {
                    Ldx_MBox.Erro("Não existe Cadastro Dinâmico para o Modulo : " + modulo.Descricao + "!");
                    return;
                }

                if (Class_Fo_Cliente.Form != null)
                    Class_Fo_Cliente.Form.Dispose();

                Class_Fo_Cliente.Form = new Fo_Cliente();
                Class_Fo_Cliente.IniciaForm(cadastro, _equipe, _cliente);
                
                if (Ldx_Dialogs.ShowDialog(Class_Fo_Cliente.Form, _form) == DialogResult.OK)
                {
                    SelecionaClientes();
                }

                return;
            }

            if (_acao == Modulo.TPAcao.EDITAR)
            {
                if (!_GRIDCL.Selected)
                {
                    Ldx_MBox.Alerta("Selecione um Cliente!");
                    return;
                }

                _GRIDCL.Sync();

                _cliente = new Cliente(_GRIDCL.FieldByName("CDCL").AsString);

                if (_cliente.IsEmpty)
                {
                    Ldx_MBox.Erro("Impossivel Carregar dados do Cliente código : " + _cliente.Codigo + "!");
                    return;
                }

                Modulo.TPAcao clacao = Modulo.TPAcao.EDITAR;

                // A client added in the field is reopened in INCLUIR mode, which also bypasses the
                // EDITAR rights check below.
                if (_cliente.Status == FTSTATUS.INCLUIDO)
                {
                    clacao = Modulo.TPAcao.INCLUIR;

                    Ldx_MBox.Informa("O Cliente : " + _cliente.RazaoSocial + " foi Cadastrado em Campo no Sistema de Vendas!\n\nO Cadastro será Reaberto para Alteração!");
                    _form.Refresh();
                }

                if (_cliente.Status != FTSTATUS.INCLUIDO)
                    if (!verificacao.ValidaAcaoModulo(_acao))
                        return;

                //Cria Modulo e Cadastro Dinamico
                Modulo modulo = new Modulo(Modulo.TPModulos.CADASTRARCLIENTE);
                Ldx_Cadastro cadastro = new Ldx_CadastroCliente(((Int32)modulo.TPModulo).ToString(), "TMVOCLI", clacao);

                if (cadastro.IsEmpty)
                {
                    Ldx_MBox.Erro("Não existe Cadastro Dinâmico para o Modulo : " + modulo.Descricao + "!");
                    return;
                }

                if (Class_Fo_Cliente.Form != null)
                    Class_Fo_Cliente.Form.Dispose();

                Class_Fo_Cliente.Form = new Fo_Cliente();
                Class_Fo_Cliente.IniciaForm(cadastro, _equipe, _cliente);

                if (Ldx_Dialogs.ShowDialog(Class_Fo_Cliente.Form, _form) == DialogResult.OK)
                {
                    SelecionaClientes();
                }

                return;
            }

            if (_acao == Modulo.TPAcao.INCLUIR)
            {
                if (!verificacao.ValidaAcaoModulo(_acao))
                    return;

                // A new client gets its code from GeraNovoCodigo before the form opens; no grid
                // selection is needed for inclusion.
                _cliente = new Cliente();
                _cliente.GeraNovoCodigo();

                Modulo modulo = new Modulo(Modulo.TPModulos.CADASTRARCLIENTE);
                Ldx_Cadastro cadastro = new Ldx_CadastroCliente(((Int32)modulo.TPModulo).ToString(), "TMVOCLI", Modulo.TPAcao.INCLUIR);

                if (cadastro.IsEmpty)
                {
                    Ldx_MBox.Erro("Não existe Cadastro Dinâmico para o Modulo : " + modulo.Descricao + " !");
                    return;
                }

                if (Class_Fo_Cliente.Form != null)
                    Class_Fo_Cliente.Form.Dispose();

                Class_Fo_Cliente.Form = new Fo_Cliente();
                Class_Fo_Cliente.IniciaForm(cadastro, _equipe, _cliente);

                if (Ldx_Dialogs.ShowDialog(Class_Fo_Cliente.Form, _form) == DialogResult.OK)
                {
                    SelecionaClientes();
                }

                return;
            }

            if (_acao == Modulo.TPAcao.EXCLUIR)
            {
                if (!_GRIDCL.Selected)
                {
                    Ldx_MBox.Alerta("Selecione um Cliente!");
                    return;
                }

                _GRIDCL.Sync();

                _cliente = new Cliente(_GRIDCL.FieldByName("CDCL").AsString);

                if (_cliente.IsEmpty)
                {
                    Ldx_MBox.Erro("Impossivel Carregar dados do Cliente código : " + _cliente.Codigo + "!");
                    return;
                }

                // Clients added in the field can be deleted without the EXCLUIR right.
                if (_cliente.Status != FTSTATUS.INCLUIDO)
                    if (!verificacao.ValidaAcaoModulo(_acao))
                        return;

                Modulo modulo = new Modulo(Modulo.TPModulos.CADASTRARCLIENTE);
                Ldx_Cadastro cadastro = new Ldx_CadastroCliente(((Int32)modulo.TPModulo).ToString(), "TMVOCLI", Modulo.TPAcao.EXCLUIR);

                if (cadastro.IsEmpty)
                {
                    Ldx_MBox.Erro("Não existe Cadastro Dinâmico para o Modulo : " + modulo.Descricao + " !");
                    return;
                }

                if (Class_Fo_Cliente.Form != null)
                    Class_Fo_Cliente.Form.Dispose();

                Class_Fo_Cliente.Form = new Fo_Cliente();
                Class_Fo_Cliente.IniciaForm(cadastro, _equipe, _cliente);

                if (Ldx_Dialogs.ShowDialog(Class_Fo_Cliente.Form, _form) == DialogResult.OK)
                {
                    SelecionaClientes();
                }

                return;
            }
        }

        /// <summary>
        /// Starts a message from this module: with no selected row it starts without a client,
        /// otherwise with the selected client once it loads.
        /// </summary>
        public static void Mensagem()
        {
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            if (!_GRIDCL.Selected)
            {
                Class_Fo_Mensagem.StartMensagem(Form, new Modulo(Modulo.TPModulos.LIVRO_ROTA), null);
                return;
            }

            _GRIDCL.Sync();

            _cliente = new Cliente(_GRIDCL.FieldByName("CDCL").AsString);

            if (_cliente.IsEmpty)
            {
                Ldx_MBox.Erro("Impossivel Carregar dados do Cliente código : " + _cliente.Codigo + "!");
                return;
            }

            Class_Fo_Mensagem.StartMensagem(Form, new Modulo(Modulo.TPModulos.LIVRO_ROTA), _cliente);
        }

        /// <summary>
        /// Opens the survey for the selected client when the team has one. Before the dialog opens,
        /// the client's non-sale reason is deleted through a new MotivoNVenda, whatever the survey
        /// outcome; the statistics are then recomputed from _DTCL.
        /// </summary>
        internal static void Pesquisa()
        {
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            if(!_GRIDCL.Selected)
            {
                Ldx_MBox.Alerta("Selecione um Cliente!");
                return;
            }

            _GRIDCL.Sync();

            _cliente = new Cliente(_GRIDCL.FieldByName("CDCL").AsString);

            if(_cliente.IsEmpty)
            {
                Ldx_MBox.Erro("Impossivel Carregar dados do Cliente código : " + _cliente.Codigo + "!");
                return;
            }

            if(!GlobalVars.Usuario.Equipe.ExistePesquisa(_cliente))
            {
                Ldx_MBox.Alerta("Não existe pesquisa para o cliente: " + _cliente.RazaoSocial);
                return;
            }

            MotivoNVenda mtv = new MotivoNVenda(_cliente, GlobalVars.Usuario.Equipe);
            mtv.Excluir();

            if (Class_Fo_Pesquisa.Form == null)
            {
                Class_Fo_Pesquisa.Form = new Fo_Pesquisa();
            }

            Class_Fo_Pesquisa.IniciaForm(_cliente, GlobalVars.Usuario.Equipe);
            Ldx_Dialogs.ShowDialog(Class_Fo_Pesquisa.Form, _form);

            AtualizaEstatisticaGeral();
        }

        /// <summary>
        /// Asks for confirmation, then makes sure a backup path is configured and that its folder
        /// exists, offering ConfigurarBackup in each case. It then backs up to
        /// GlobalVars.PathBackupBD and reports the result. Declining a prompt or failing a
        /// configuration ends it without a backup.
        /// </summary>
        internal static void RealizaBackup()
        {
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            if (!Ldx_MBox.Confirma("Deseja realizar backup do banco de dados?"))
                return;

            String _pathbackup = GlobalVars.PathBackupBD;
            // The path is read before any reconfiguration, but the check and the backup call below
            // re-read GlobalVars.PathBackupBD, so a path configured in these dialogs is the one used.
            if (_pathbackup.Trim().Length <= 0)
            {
                if (!Ldx_MBox.Confirma("Caminho do backup de dados não configurado.\nDeseja configurar backup?"))
                    return;

                if (!Class_Fo_Home.ConfigurarBackup(_form))
                {
                    Ldx_MBox.Alerta("Caminho do backup não configurado!");
                    return;
                }
            }

            // Also checked right after a fresh configuration, so a path set to a missing folder
            // leads to the second prompt.
            if (!Ldx_Diretorio.Existe(GlobalVars.PathBackupBD.Trim()))
            {
                if (!Ldx_MBox.Confirma("Caminho do backup de dados não encontrado.\nDeseja reconfigurar backup?"))
                    return;

                if (!Class_Fo_Home.ConfigurarBackup(_form))
                {
                    Ldx_MBox.Alerta("Caminho do backup não configurado!");
                    return;
                }
            }

            // A false return is reported as a full disk or a file in use by another program.
            if (!GlobalVars.RealizaBackupBancoDados(GlobalVars.PathBackupBD))
            {
                Ldx_MBox.Erro("Erro ao realizar backup!.\nO disco pode estar cheio ou arquivo sendo usado por outro aplicativo!.");
                return;
            }

            Ldx_MBox.Informa("Backup realizado com sucesso!");
        }

        /// <summary>
        /// Opens the general consultation for the selected client, after the usual gates and a
        /// successful load.
        /// </summary>
        public static void ConsultaCliente()
        {
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            if (!_GRIDCL.Selected)
            {
                Ldx_MBox.Alerta("Escolha um cliente!");
                return;
            }

            _GRIDCL.Sync();
            _cliente = new Cliente(_GRIDCL.FieldByName("CDCL").AsString);
            if (_cliente.IsEmpty)
            {
                Ldx_MBox.Erro("Não Foi possivel instaciar o cliente!");
                return;
            }

            if (Class_Fo_ConsultaCliente.Form == null)
            {
                Class_Fo_ConsultaCliente.Form = new Fo_ConsultaCliente();
            }

            Class_Fo_ConsultaCliente.IniciaForm(_cliente, TPCONSMOD.GERAL);
            Ldx_Dialogs.ShowDialog(Class_Fo_ConsultaCliente.Form, _form);
        }

        /// <summary>
        /// The mural helper returns false when it has nothing to show, which leads to the alert.
        /// </summary>
        internal static void ExibirMuralDeInformacoes()
        {
            if (!GlobalVars.ValidaCargaSistema())
                return;

            if (Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            if (!MuralDeInformacoes.Exibir(_form, "MURAL DE INFORMAÇÕES"))
            {
                Ldx_MBox.Alerta("Não existem Dados para exibir no Mural de Informações!");
                return;
            }
        }

        /// <summary>
        /// Passes trans straight to the report form and shows it; unlike the client actions there
        /// is no load or clock check.
        /// </summary>
        internal static void RelatorioPedidosTrans(Boolean trans)
        {
            if (Class_Fo_PedidoTrans.Form == null)
            {
                Class_Fo_PedidoTrans.Form = new Fo_PedidoTrans();
            }

            Class_Fo_PedidoTrans.IniciaForm(GlobalVars.Usuario.Equipe, trans);
            Ldx_Dialogs.ShowDialog(Class_Fo_PedidoTrans.Form, _form);
        }

        /// <summary>
        /// Keeps the ordering list in step with the route. Route value "-9999" removes the fifth
        /// item (Sequência) and selects index 0; any other route adds it if missing and selects it.
        /// Choosing a route after "-9999" grows the list from 4 to 5 items and selects index 4.
        /// Changes happen under the lock so ordering events don't reload mid-way; the single reload
        /// comes at the end.
        /// </summary>
        internal static void OnChangeComboRotas()
        {
            if (_lockchange)
                return;

            if (Form.cbx_rota.SelectedIndex < 0)
                return;

            _lockchange = true;
            
            String rota = Form.cbx_rota.SelectedValue.ToString();

            if(rota == "-9999")
            {
                // More than four items means Sequência sits at index 4, the only item ever added
                // beyond the four from IniciaForm.
                if (Form.cbx_ordem.Items.Count > 4)
                    Form.cbx_ordem.Items.RemoveAt(4);

                Form.cbx_ordem.SelectedIndex = 0;
            }
            else
            {
                if(Form.cbx_ordem.Items.Count <= 4)
                    Form.cbx_ordem.Items.Add("Sequência");

                Form.cbx_ordem.SelectedIndex = 4;
            }

            _lockchange = false;

            // The lock is already released, so this reloads the client list once with the new
            // route and ordering.
            OnChangeComboBusca();
        }

        /// <summary>
        /// Shows the sales follow-up report for the user's team; no load or clock check is made
        /// here.
        /// </summary>
        internal static void RelatorioAcompVendas()
        {
            if (Class_Fo_AcompVendas.Form == null)
            {
                Class_Fo_AcompVendas.Form = new Fo_AcompVendas();
            }

            Class_Fo_AcompVendas.IniciaForm(GlobalVars.Usuario.Equipe);
            Ldx_Dialogs.ShowDialog(Class_Fo_AcompVendas.Form, _form);
        }

        /// <summary>
        /// Opens contact maintenance for the selected client; the owner passed is the Form
        /// property, which holds the same screen as _form.
        /// </summary>
        internal static void ManterContatos()
        {
            if(!GlobalVars.ValidaCargaSistema())
                return;

            if(Ldx_System.VerificaDataHoraAlterada(false, false))
                return;

            if(!_GRIDCL.Selected)
            {
                Ldx_MBox.Alerta("Selecione um Cliente!");
                return;
            }

            _GRIDCL.Sync();
            _cliente = new Cliente(_GRIDCL.FieldByName("CDCL").AsString);

            if(_cliente.IsEmpty)
            {
                Ldx_MBox.Erro("Erro ao Carregar Cliente Código: " + _cliente.Codigo);
                return;
            }

            if (Class_Fo_ManterContatos.Form == null)
            {
                Class_Fo_ManterContatos.Form = new Fo_ManterContato();
            }

            Class_Fo_ManterContatos.IniciarForm(_cliente);
            Ldx_Dialogs.ShowDialog(Class_Fo_ManterContatos.Form, Form);
        }
        #endregion
    }
}
