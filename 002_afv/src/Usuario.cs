/*
 * Represents a user row of TMVSUSU and the queries tied to that user. Load fills the fields from
 * the row whose CDUSU matches the stored code. The loading constructor, ValidaLogin, and Incluir
 * after a successful insert all call it and set IsEmpty from its result. Equipe and Perfil are
 * built on first access from the codes Load stored. The other methods build SQL text for messages,
 * recados and open orders and run it through GlobalVars.Conexao, escaping text values with
 * TextoSql; CreateTable defines or upgrades the table itself.
 */
using System;
using System.Landix;
using System.Data;

namespace afv
{  
    
  
    public class Usuario
    {
         #region Variaveis_Globais

        /// <summary>
        /// Stays true until a Load call finds the user's row.
        /// </summary>
        private bool _isempty = true;
        private string _codigo = "";
        private string _descricao = "";
        private string _cequipe = "";
        /// <summary>
        /// Created on the first read of Equipe from _cequipe, or replaced through the setter.
        /// </summary>
        private Equipe _equipe;
        private string _login = "";
        private string _senha = "";
        private string _email = "";
        private string _cperfil = "";
        private Perfil _perfil;

        /// <summary>
        /// Both load file names are derived in Load from the team code and are read-only outside
        /// it.
        /// </summary>
        private string _filecarga = "";
        private string _filecargaatualiza = "";
        private string _senhalogoff = "";
        private bool _logon = false;
         #endregion

         #region Propriedades

        /// <summary>
        /// Indica que esta vazio
        /// </summary>
        public bool IsEmpty
        {
            get { return _isempty; }
        }

        /// <summary>
        /// Codigo do Usuario
        /// </summary>
        public string Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
        /// <summary>
        /// Nome Usuario
        /// </summary>
        public string Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }

        /// <summary>
        /// Equipe do ususario
        /// </summary>
        public Equipe Equipe
        {
            get
            {     if (_equipe == null)
                {
                    // If read before Load has run, the team is built from an empty code. Once
                    // built it is cached, so later changes to the stored team code are not seen
                    // here.
                    _equipe = new Equipe(_cequipe);
                }
                return _equipe;
            }
            set { _equipe = value; }
        }

        /// <summary>
        /// Login do usuario
        /// </summary>
        public string Login
        {
            get { return _login; }
            set { _login = value; }
        }

        /// <summary>
        /// Senha do usuario
        /// </summary>
        public string Senha
        {
            get { return _senha; }
            set { _senha = value;}
        }

        /// <summary>
        /// Email do usuario
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }
         /// <summary>
        /// Perfil do usuario
        /// </summary>
        public Perfil Perfil
        {
            get
            {
                if (_perfil == null)
                {
                    // Same caching as Equipe: built once from the profile code Load stored, which
                    // is empty until then.
                    _perfil = new Perfil(_cperfil);
                }
                return _perfil;
            }
            set { _perfil = value; }
        }
        
 
        /// <summary>
        /// Nome do arquivo que esta le carga de dados do usuario
        /// </summary>
        public string FileCarga
        {
            get { return _filecarga; }
        }


        /// <summary>
        /// Nome do arquivo que esta le carga de atualizacao de dados do usuario
        /// </summary>
        public string FileCargaAtualiza
        {
            get { return _filecargaatualiza; }
        }

        /// <summary>
        /// Senha Logoff do usuario
        /// </summary>
        public string SenhaLogOff
        {
            get { return _senhalogoff; }
        }


        /// <summary>
        /// Indica que o login foi solicitado 
        /// </summary>
        public bool Logon
        {
            get { return _logon; }
            set { _logon = value; }
        }
        #endregion

        #region Construtores

        /// <summary>
        /// Construtor base
        /// </summary>
        public Usuario()
        {
            // Leaves every field at its initializer, so the object reads as empty until
            // ValidaLogin or Incluir loads a row.
            _isempty = true;
        }

        /// <summary>
        /// Construtor para carregar usuario existente
        /// </summary>
        /// <param name="codigo">Codigo do Usuario</param>
        public Usuario(string codigo)
        {
            // IsEmpty ends false only when a row with this code exists. Otherwise the other fields
            // keep their initial empty values.
            _codigo = codigo;
            _isempty = !this.Load();
        }

        #endregion

        #region Funcoes

        /// <summary>
        /// Prepara um valor para uso entre aspas no SQL
        /// </summary>
        /// <param name="valor">Valor</param>
        /// <returns>Texto com aspas duplicadas</returns>
        private static string TextoSql(object valor)
        {
            // Null gives an empty string. Any other value is converted with ToString and each
            // single quote is doubled, so d'agua becomes d''agua and can sit inside a quoted SQL
            // literal.
            return valor == null ? "" : valor.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Valida o usuário pelo login
        /// </summary>
        /// <param name="login">login do usuario</param>
        /// <returns></returns>
        public bool ValidaLogin(string login)
        {
            // The code is cleared before the search. A login with no match therefore leaves Load
            // searching an empty code, and the method returns false.
            _login = login;
            _codigo = "";
            string sql = " SELECT USU.CDUSU AS CDUSU "
                       + "  FROM TMVSUSU USU INNER JOIN TMVSEQP EQP "
                       + "  ON(USU.CDEQP  = EQP.CDEQP) "
                       + "  INNER JOIN TMVSEQPCARGA EQPC "
                       + "  ON(EQP.CDEQP  = EQPC.CDEQP) "
                       + "  WHERE DSLOGN = '" + TextoSql(_login) + "'";
            // The inner joins require the user's team to exist in TMVSEQP and to have a row in
            // TMVSEQPCARGA; a login without them is not found. Only the first row's CDUSU is
            // taken.
            Ldx_DbDataReader _DR = GlobalVars.Conexao.SelectReader(sql);
            if (!_DR.IsEmpty)
            {
                _codigo = _DR.FieldByName("CDUSU").AsString;
            }
            _DR.Close(); _DR.Dispose();
            // Load then replaces the login with the stored DSLOGN value and fills the remaining
            // fields. The result reports whether that row was found.
            _isempty = !this.Load();
            return !_isempty;
        }
        /// <summary>
        /// Verifica se existe usuario cadastrado
        /// </summary>
        /// <returns></returns>
        public bool ExisteUsuarioCadastrado()
        {
            string sql = " SELECT CDUSU "
                       + "  FROM TMVSUSU";
            // The query lists every user code with no filter, so the answer depends only on
            // whether TMVSUSU has rows, as Conexao.Select reports it.
            return GlobalVars.Conexao.Select(sql);
        }

        /// <summary>
        /// Carrega informações gerais sobre o usuario
        /// </summary>
        /// <returns>Sucesso da operação</returns>
        private bool Load()
        {
            // Reads the row for _codigo. With no row, the fields are left as they were and false
            // is returned.
            bool retorno = false;
            string sql = " SELECT CDPRFL,"
                       + "        CDEQP,"
                       + "        DSEML,"
                       + "        CDPRFL,"
                       + "        DSLOGN,"
                       + "        DSNOME,"
                       + "        DSSENH "
                       + "  FROM TMVSUSU "
                       + "  WHERE CDUSU = '" + TextoSql(_codigo) + "'";

            Ldx_DbDataReader _DR = GlobalVars.Conexao.SelectReader(sql);
            if (!_DR.IsEmpty)
            {
                _descricao = _DR.FieldByName("DSNOME").AsString;
                _email = _DR.FieldByName("DSEML").AsString;
                _login = _DR.FieldByName("DSLOGN").AsString;
                _cequipe = _DR.FieldByName("CDEQP").AsString;

                _senha = _DR.FieldByName("DSSENH").AsString;
                _cperfil = _DR.FieldByName("CDPRFL").AsString;
                // File names come from the team code: team 12 gives p12.zfx for the load file and
                // a12.zfx for the update load file.
                _filecarga = "p" + _DR.FieldByName("CDEQP").AsString + ".zfx";
                _filecargaatualiza = "a" + _DR.FieldByName("CDEQP").AsString + ".zfx";
                 retorno = true;
            }
            _DR.Close();
            _DR.Dispose();
            return retorno;
        }
        
       
        /// <summary>
        /// Inclui User
        /// </summary>
        /// <returns>Sucesso da operação</returns>
        public bool Incluir()
        {
            string sql;
            // Profile and team codes come from the Perfil and Equipe objects when those have been
            // created, through a getter or a setter, and otherwise from the codes last read by
            // Load. Every text value goes through TextoSql before being placed in quotes.
            sql = " INSERT INTO TMVSUSU("
                 + "CDPRFL, "
                 + "CDEQP, "
                 + "CDUSU, "
                 + "DSLOGN, "
                 + "DSSENH, "
                 + "DSNOME"
                 + ") "
                 + "VALUES ('"
                 + 
                 TextoSql(_perfil == null ? _cperfil : this.Perfil.Codigo)
                 + "', "
                 + "'"
                + 
                 TextoSql(_equipe == null ? _cequipe : this.Equipe.Codigo)
                 + "', "
                 + "'"
                 + TextoSql(_codigo) + "', "
                 + "'"
                 + TextoSql(_login) + "', "
                 + "'"
                 + TextoSql(_senha) + "', "
                 + "'"
                 + TextoSql(_descricao) + "')";

            // When Execute reports at least one affected row, the user is reloaded from the table
            // so IsEmpty and the derived file names match the stored row. Zero rows returns false
            // without reloading.
            if (GlobalVars.Conexao.Execute(sql) > 0)
            {
               _isempty = !this.Load();
                return !_isempty;
            }
            return false;
        }

        /// <summary>
        /// Se existe mensagem não lidas do usuario e do modulo e cliente
        /// </summary>
        /// <param name="modulo"></param>
        /// <param name="cliente"></param>
        /// <returns></returns>
        public  bool ExisteMensagemNLidas(Modulo modulo,  Cliente cliente)
        {
            string strSql = "";

              Modulo _modulo = modulo;
              Cliente _cliente = cliente;




            // The inner query gathers candidate message codes: those assigned to this user that
            // are linked to no module and no client, united with those linked to the given module
            // and those linked to the given client.
            strSql += " SELECT CDMSG "
             + "  FROM TMVSASSMSGUSU "
             + "  WHERE CDUSU = '" + TextoSql(Codigo) + "'"
             + " AND CDMSG NOT IN ( "
             + "                       SELECT CDMSG "
             + "                       FROM TMVSASSMSGMOD "
             + "                       UNION "
             + "                       SELECT CDMSG "
             + "                       FROM TMVSASSMSGCLI "
             + "                     )";
            ;
            // The module branch matches CDMODL against the integer value of TPModulo, written as
            // quoted text. A null module or client simply drops its branch.
            if (_modulo != null)
            {
                strSql += " UNION ";
                strSql += " SELECT CDMSG "
                        + "  FROM TMVSASSMSGMOD "
                        + "  WHERE CDMODL = '" + ((int)(_modulo.TPModulo)).ToString() + "'";

                ;
            }
            if (_cliente != null)
            {
                strSql += " UNION ";
                strSql += " SELECT CDMSG "
                 + "  FROM TMVSASSMSGCLI "
                 + "  WHERE CDCL = '" + TextoSql(_cliente.Codigo) + "'"
                 ;

            }
            // The outer query keeps candidates still valid on the database's current date that
            // also have a TMVSASSMSGUSU row for this user, so a module or client message counts
            // only if it is assigned to the user too. It also requires DTPLMS to be at or below
            // the Unix value of 1970-01-01, the same boundary SelecionaMensagens uses to mark a
            // message as read.
            string strSql1 = 
                   " SELECT MSG.CDMSG "
                 + "  FROM TMVSMSG MSG "
                 + "      ,TMVSASSMSGUSU USU "
                 + "  WHERE MSG.CDMSG IN (" + strSql + ") "
                 + " AND MSG.DTVIGE >= " + GlobalVars.Conexao.DateNowDataBase()
                 + " AND MSG.CDMSG  = USU.CDMSG "
                 + " AND USU.CDUSU  = '" + TextoSql(Codigo) + "' "
                 + " AND USU.DTPLMS <= " + GlobalVars.Conexao.DateTimeToDateTimeUnix(new System.DateTime(1970, 1, 1)); 
            ;
            return GlobalVars.Conexao.Select(strSql1);
        }
        /// <summary>
        /// Se existe recados do cliente ou não lidos
        /// </summary>
        /// <param name="cliente"></param>
        /// <param name="nlidos">indica que busca recados não lidos</param>
        /// <returns></returns>
        private bool ExisteRecados(Cliente cliente, bool nlidos)
        {
            // The filter is chosen by case. nlidos true gives WHERE IDLIDA = '0', plus AND CDCL
            // when a client is given. nlidos false with a client gives only WHERE CDCL. nlidos
            // false with no client adds no filter, so any recado at all counts.
            string SqlRecados = " SELECT TMVORECADOS.CDREC AS CDMSG"
                               + "        ,TMVORECADOS.DSASSU AS DSASST"
                               + "        ,TMVORECADOS.DSMEN AS DSMSG"
                               + "        ," + GlobalVars.Conexao.DateTimeUnixToDateTime("TMVORECADOS.DTENV") + " AS DTMSG"
                               + "        ,TMVORECADOS.DSNOME AS DE"
                               + "        ,TMVORECADOS.IDLIDA AS IDLIDA"
                               + "  FROM TMVORECADOS ";
            if (nlidos)
                SqlRecados += " WHERE TMVORECADOS.IDLIDA = '0' ";

            if (cliente != null && !nlidos)
                SqlRecados += "   WHERE TMVORECADOS.CDCL = '" + TextoSql(cliente.Codigo) + "' ";

            // The AND is appended only on the nlidos path, where the WHERE already exists, which
            // keeps the statement well formed.
            if(cliente!=null)
                if (nlidos)
                   SqlRecados += "   AND TMVORECADOS.CDCL = '" + TextoSql(cliente.Codigo) + "' ";

            SqlRecados += " ORDER BY TMVORECADOS.IDLIDA "
                        + "          ,TMVORECADOS.DTENV DESC ";

        
            return GlobalVars.Conexao.Select(SqlRecados);

        }

        /// <summary>
        /// Se existe recados não lidos
        /// </summary>
        /// <param name="cliente"></param>
        /// <returns></returns>
        public bool ExisteRecadosNLidos(Cliente cliente)
        {
            return ExisteRecados(cliente, true);
        }

        /// <summary>
        /// Se existe recados 
        /// </summary>
        /// <param name="cliente"></param>
        /// <returns></returns>
        public bool ExisteRecadosCliente(Cliente cliente)
        {
            return ExisteRecados(cliente, false);
        }

        

        /// <summary>
        /// Seleciona mensagens do usuario
        /// </summary>
        /// <param name="modulo"> Modulo </param>
        /// <param name="cliente"> cliente</param>
        /// <returns></returns>
        public Ldx_DbDataTable SelecionaMensagens(Modulo modulo,  Cliente cliente, FTCAIXA _ftcaixa)
        {
            // The candidate set strSql is built exactly as in ExisteMensagemNLidas; only the
            // non-SAIDA branch below uses it.
            string strSql = "";

            Modulo _modulo = modulo;
            Cliente _cliente = cliente;




            strSql += " SELECT CDMSG "
             + "  FROM TMVSASSMSGUSU "
             + "  WHERE CDUSU = '" + TextoSql(Codigo) + "'"
             + " AND CDMSG NOT IN ( "
             + "                       SELECT CDMSG "
             + "                       FROM TMVSASSMSGMOD "
             + "                       UNION "
             + "                       SELECT CDMSG "
             + "                       FROM TMVSASSMSGCLI "
             + "                     )";
            ;
            if (_modulo != null)
            {
                strSql += " UNION ";
                strSql += " SELECT CDMSG "
                        + "  FROM TMVSASSMSGMOD "
                        + "  WHERE CDMODL = '" + ((int)(_modulo.TPModulo)).ToString() + "'";

                ;
            }
            if (_cliente != null)
            {
                strSql += " UNION ";
                strSql += " SELECT CDMSG "
                 + "  FROM TMVSASSMSGCLI "
                 + "  WHERE CDCL = '" + TextoSql(_cliente.Codigo) + "'"
                 ;

            }
            string strSql1 = "";

            // For SAIDA, the rows are the messages this user wrote (MSG.CDUSU), with no validity
            // filter. PARA joins the names of all assigned users with ';' through
            // GROUP_CONCAT_SEP, or gives a fixed not-found text when there are none. LIDA is
            // always '1', and ANEXO is '1' when TMVSASSMSGARQ holds at least one file for the
            // message.
            if (_ftcaixa == FTCAIXA.SAIDA)
            {
                strSql1 = " SELECT MSG.CDMSG,"
                        + "       DSASST,"
                        + "       DSMSG, "
                        + GlobalVars.Conexao.DateTimeUnixToDateTime("DTMSG") 
                        + " AS DTMSG, "
                        + GlobalVars.Conexao.DateTimeUnixToDateTime("DTVIGE")
                        + " AS DTVIGE,"
                        + "( "
                        + "    CASE WHEN ( "
                        + "                SELECT GROUP_CONCAT_SEP(DSNOME, ';') "
                        + "               FROM TMVSUSU "
                        + "               WHERE CDUSU IN (SELECT CDUSU "
                        + "                               FROM TMVSASSMSGUSU "
                        + "                               WHERE CDMSG = MSG.CDMSG "
                        + "                              ) "
                        + "        ) IS NOT NULL"
                        + "        THEN ( "
                        + "                SELECT GROUP_CONCAT_SEP(DSNOME, ';') "
                        + "               FROM TMVSUSU "
                        + "               WHERE CDUSU IN (SELECT CDUSU "
                        + "                               FROM TMVSASSMSGUSU "
                        + "                               WHERE CDMSG = MSG.CDMSG "
                        + "                              ) "
                        + "       ) ELSE 'Usuário(s) não encontrado(s)' END) AS PARA, "
                        + "'1' AS LIDA"
                        + ",(CASE WHEN (SELECT COUNT(CDFILE) "
                        + "           FROM TMVSASSMSGARQ "
                        + "            WHERE CDMSG = MSG.CDMSG) > 0 THEN '1' ELSE '0' END) AS ANEXO"
                        + "  FROM TMVSMSG MSG "
                        + "  WHERE MSG.CDUSU = '" + TextoSql(Codigo) + "' "
                        + "  ORDER BY DTMSG DESC ";

                ;
            }
            else
            {
                // Any other box value lists candidate messages still valid today and assigned to
                // this user. DE is the sender's name or the not-found text. LIDA is '1' when
                // DTPLMS is later than the 1970-01-01 Unix value, so rows with LIDA '0' come first
                // and each group is ordered newest first.
                strSql1 = " SELECT MSG.CDMSG,"
                        + "       DSASST,"
                        + "       DSMSG,"
                        + "   MSG.CDUSU,"
                        + "   (CASE WHEN ( "
                        + "               SELECT DSNOME "
                        + "               FROM TMVSUSU "
                        + "               WHERE CDUSU = MSG.CDUSU"
                        + "               ) IS NOT NULL "
                        + "         THEN ( "
                        + "              SELECT DSNOME "
                        + "              FROM TMVSUSU "
                        + "              WHERE CDUSU = MSG.CDUSU"
                        + "              ) ELSE 'Usuário(s) não encontrado(s)' END) AS DE, "
                        + GlobalVars.Conexao.DateTimeUnixToDateTime("DTMSG")
                        + " AS DTMSG, "
                        + GlobalVars.Conexao.DateTimeUnixToDateTime("DTVIGE")
                        + " AS DTVIGE,"
                        + "       (CASE WHEN USU.DTPLMS > " + GlobalVars.Conexao.DateTimeToDateTimeUnix(new System.DateTime(1970, 1, 1))  + " THEN '1' ELSE '0' END) AS LIDA,"
                        + "       (CASE WHEN (SELECT COUNT(CDFILE) "
                        + "                         FROM TMVSASSMSGARQ "
                        + "                         WHERE CDMSG = MSG.CDMSG) > 0 THEN '1' ELSE '0' END) AS ANEXO "
                        + "  FROM TMVSMSG MSG "
                        + "      ,TMVSASSMSGUSU USU "
                        + "  WHERE MSG.CDMSG IN (" + strSql + ") "
                        + " AND MSG.CDMSG  = USU.CDMSG "
                        + " AND MSG.DTVIGE  >= " + GlobalVars.Conexao.DateNowDataBase() 
                        + " AND USU.CDUSU = '" + TextoSql(Codigo) + "' "
                        + "  ORDER BY LIDA ASC, DTMSG DESC ";
                ;

            }
           
            // The result table is named TMVSMSG, and AfterFillDataSetMSG is passed as the callback
            // for the filled table.
            return GlobalVars.Conexao.SelectTable(strSql1, "TMVSMSG", this.AfterFillDataSetMSG);        
        }

        /// <summary>
        /// Seleciona Recados do Cliente
        /// </summary>
        /// <param name="cliente"></param>
        /// <param name="_ftcaixa"></param>
        /// <returns></returns>
        public Ldx_DbDataTable SelecionaRecados(Cliente cliente, FTCAIXA _ftcaixa)
        {
            string strSql="";
            // SAIDA reads sent recados from TMVORECDSG with LIDA fixed at '1'. Other values read
            // received recados from TMVORECADOS with the stored IDLIDA, ordered by IDLIDA and then
            // newest first. A null client lists every recado in either case.
            if (_ftcaixa == FTCAIXA.SAIDA)
            {
                strSql = " SELECT TMVORECDSG.CDINC AS CDMSG"
                       + "        ,TMVORECDSG.DSASSU AS DSASST"
                       + "        ,TMVORECDSG.DSCORP AS DSMSG"
                       + "        ,TMVORECDSG.CDCL AS CDCL"
                       + "        ," + GlobalVars.Conexao.DateTimeUnixToDateTime("TMVORECDSG.DTHREN") + " AS DTMSG"
                       + "        ,TMVORECDSG.DSDEST AS PARA"
                       + "        ,'1' AS LIDA"
                       + "  FROM TMVORECDSG "
                       + (cliente != null ? "  WHERE TMVORECDSG.CDCL = '" + TextoSql(cliente.Codigo) + "' " : "")
                       + "  ORDER BY TMVORECDSG.DTHREN DESC ";
            }
            else
            {
                strSql = " SELECT TMVORECADOS.CDREC AS CDMSG"
                       + "        ,TMVORECADOS.CDCL AS CDCL"
                       + "        ,TMVORECADOS.DSASSU AS DSASST"
                       + "        ,TMVORECADOS.DSMEN AS DSMSG"
                       + "        ,TMVORECADOS.CDCL AS CDCL"
                       + "        ," + GlobalVars.Conexao.DateTimeUnixToDateTime("TMVORECADOS.DTENV") + " AS DTMSG"
                       + "        ,TMVORECADOS.DSNOME AS DE"
                       + "        ,TMVORECADOS.IDLIDA AS LIDA"
                       + "  FROM TMVORECADOS "
                       + (cliente != null ? "  WHERE TMVORECADOS.CDCL = '" + TextoSql(cliente.Codigo) + "' " : "")
                       + "  ORDER BY TMVORECADOS.IDLIDA "
                       + "          ,TMVORECADOS.DTENV DESC ";
            }
            return GlobalVars.Conexao.SelectTable(strSql, "TMVORECADOS", this.AfterFillDataSetMSG);


        }

        /// <summary>
        /// Evento Executado depois de executar o filldataset na tabela das msg
        /// </summary>
        /// <param name="_DT"></param>
        private void AfterFillDataSetMSG(Ldx_DbDataTable _DT)
        {
            // Adds a DTMSG column of type dataHora, passing DateTime.Now as the third argument. It
            // is used for both the message and the recado tables.
            _DT.AddCollumn("DTMSG", Ldx_Enum.DataTypes.dataHora, System.DateTime.Now);
        }

        /// <summary>
        /// Verifica se existem pedidos em aberto
        /// </summary>
        /// <returns></returns>
        public bool VerificaPedidosAbertos(ref int _nuped)
        {
            bool retorno = false;
            // Returns false before touching _nuped when TMVSCAB does not exist, so the caller's
            // value stays as it was.
            if (!GlobalVars.Conexao.ExistTable("TMVSCAB"))
                return retorno;

            // From here _nuped is reset to 0. If an open order exists for the team of
            // GlobalVars.Usuario, which need not be this instance, only the first row's CDPED is
            // read.
            _nuped = 0;
            //Existem pedidos em aberto? 
            string sql = " SELECT      CDPED "
                       + "  FROM TMVSCAB "
                       + "  WHERE IDSTS = '" + ((int)TPSTATUSPED.Aberto).ToString() + "'"
                       + "  AND CDEQP = '"+ TextoSql(GlobalVars.Usuario.Equipe.Codigo)  +"' ";


            Ldx_DbDataReader _DR = GlobalVars.Conexao.SelectReader(sql);
            if (!_DR.IsEmpty)
            {
                _nuped = _DR.FieldByName("CDPED").AsInteger;
            }
            _DR.Close(); _DR.Dispose();
            
            // An open order with items in TMVSITE makes the method return true. One with no items
            // is deleted through Pedido.Excluir and false is returned, while _nuped still holds
            // the deleted order's number.
            if (_nuped > 0)
            {
                //Verifica se o pedido esta no espelho
                sql = " SELECT       CDPED "
                    + "  FROM TMVSITE "
                    + "  WHERE CDPED = '" + _nuped.ToString() + "'";

                retorno = GlobalVars.Conexao.Select(sql);

                if (!retorno)
                {
                    //Excluir aberto da tabela de controle
                    Pedido _pedido = new Pedido(_nuped);
                    _pedido.Excluir();
                    retorno = false;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Seleciona usuarios
        /// </summary>
        /// <returns></returns>
        public static Ldx_DbDataTable SelecionaUsuarios()
        {
            // Static: lists the code, name and login of every user, with no filter or ordering.
            string sql = " SELECT CDUSU,"
                       + "        DSNOME,"
                       + "        DSLOGN"
                       + "  FROM TMVSUSU ";
            return GlobalVars.Conexao.SelectTable(sql);
        }


        /// <summary>
        /// Cria tabela
        /// </summary>
        /// <returns></returns>
        public static bool CreateTable()
        {
            // Declares the nine TMVSUSU columns as text. They are sized 25 for the four codes, 50
            // for name, login and password, 256 for email, and 1 for IDRCMS. CDUSU differs from
            // the rest only in its seventh constructor argument.
            Ldx_EngineTable _table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSUSU");
            _table.AddField(
                        new Ldx_Field("CDUSU", 
                                      Ldx_Enum.DataTypes.text, 
                                      25, 
                                      0, 
                                      false, 
                                      "", 
                                      true, 
                                      false));


           
            _table.AddField(
                        new Ldx_Field("CDUNID", 
                                      Ldx_Enum.DataTypes.text, 
                                      25, 
                                      0, 
                                      false, 
                                      "", 
                                      false, 
                                      false));
            _table.AddField(
                       new Ldx_Field("CDPRFL", 
                                     Ldx_Enum.DataTypes.text, 
                                     25, 
                                     0, 
                                     false, 
                                     "", 
                                     false, 
                                     false));
            _table.AddField(
                       new Ldx_Field("CDEQP", 
                                     Ldx_Enum.DataTypes.text, 
                                     25, 
                                     0, 
                                     false, 
                                     "", 
                                     false, 
                                     false));
            _table.AddField(
                       new Ldx_Field("DSNOME", 
                                     Ldx_Enum.DataTypes.text, 
                                     50, 
                                     0, 
                                     false, 
                                     "", 
                                     false, 
                                     false));
             _table.AddField(
                      new Ldx_Field("DSLOGN", 
                                     Ldx_Enum.DataTypes.text, 
                                     50, 
                                     0, 
                                     false, 
                                     "", 
                                     false, 
                                     false));
            _table.AddField(
                      new Ldx_Field("DSSENH", 
                                     Ldx_Enum.DataTypes.text, 
                                     50, 
                                     0, 
                                     false, 
                                     "", 
                                     false, 
                                     false));
            _table.AddField(
                      new Ldx_Field("DSEML", 
                                     Ldx_Enum.DataTypes.text, 
                                     256, 
                                     0, 
                                     false, 
                                     "", 
                                     false, 
                                     false));
            _table.AddField(
                     new Ldx_Field("IDRCMS", 
                                   Ldx_Enum.DataTypes.text, 
                                   1, 
                                   0, 
                                   false, 
                                   "", 
                                   false, 
                                   false));

            // The engine table is disposed on both outcomes, and the method returns what
            // OpenUpgradeTable reported.
            if (!_table.OpenUpgradeTable())
            {
                _table.Dispose();
                return false;
            }
            _table.Dispose();
            return true;
        }
        #endregion
    }
}		
