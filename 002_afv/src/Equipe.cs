/*
 * Represents one sales team row from TMVSEQP and serves as the entry point for most team-scoped
 * queries, all run through the shared GlobalVars.Conexao connection. Building it with a code runs
 * Load, which fills the fields that later queries filter by (_codigo) and the unit code behind the
 * lazy Unidade property. Every query is assembled by string concatenation, with values placed
 * inside quotes first passed through TextoSql or DelSql. Several list methods register AfterFill
 * callbacks that add typed date columns to the result table. The Montar* grid methods bind columns
 * by the aliases that ListaCabPedStatus and ListaItensPedStatus produce. CreateTable creates or
 * upgrades the TMVSEQP and TMVSEQPCARGA tables that Load and Incluir use.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Landix;

namespace afv
{
    public class Equipe
    {
        /// <summary>
        /// Chooses which single WHERE filter ListaCabPedStatus adds: an exact match on the client
        /// code, or a LIKE '%text%' match on the company name or the trade name.
        /// </summary>
        public enum TPBUSCA
        {
            CODIGO = 0,
            RAZAO = 1,
            FANTASIA = 2
        }

        #region Local Vars
        /// <summary>
        /// Key value (CDEQP) that almost every instance query filters by. It stays empty after the
        /// default constructor.
        /// </summary>
        private String _codigo = "";
        private String _descricao = "";
        /// <summary>
        /// Unit code read from CDUNID in Load. It is resolved into a Unidade object only when the
        /// Unidade property is first read.
        /// </summary>
        private String _cunidade = "";
        private Unidade _unidade;
        /// <summary>
        /// Starts true and becomes false only when Load finds the row. Objects built with the
        /// default constructor therefore always report IsEmpty.
        /// </summary>
        private Boolean _isempty = true;
        /// <summary>
        /// Declared as object so that null can mean "not queried yet". After the first IsSupervisor
        /// read it holds the boxed Boolean result.
        /// </summary>
        private object _issupervisor;
        /// <summary>
        /// Defaults to 1 and is replaced by CDCNX when Load finds the row. Incluir writes it back
        /// as a quoted string.
        /// </summary>
        private int _conexaopadrao = 1;
        public String Codigo { get => _codigo; set => _codigo = value; }
        public String Descricao { get => _descricao; set => _descricao = value; }
        /// <summary>
        /// Built once from _cunidade on first read and cached. A later Load (for example inside
        /// Incluir) changes _cunidade but does not rebuild an already-created Unidade. Reading it
        /// before Load has run passes an empty code.
        /// </summary>
        public Unidade Unidade { get { if (_unidade == null) { _unidade = new Unidade(_cunidade); } return _unidade; } }
        /// <summary>
        /// True when some other team row has CDPAI equal to this team's code. The CDEQP &lt;&gt;
        /// condition keeps a row that names itself as parent from counting. The query runs once,
        /// and the cast relies on Select returning a Boolean.
        /// </summary>
        public Boolean IsSupervisor { get { if (_issupervisor == null) { _issupervisor = GlobalVars.Conexao.Select(" SELECT CDEQP FROM TMVSEQP WHERE CDEQP <> '" + TextoSql(_codigo) + "' AND CDPAI = '" + TextoSql(_codigo) + "'"); } return ((Boolean)_issupervisor); } }
        public Boolean IsEmpty { get => _isempty; }
        public int ConexaoPadrao { get => _conexaopadrao; set => _conexaopadrao = value; }
        #endregion

        #region Construtores
        /// <summary>
        /// Inicializar o objeto Equipe
        /// </summary>
        public Equipe()
        {
        }
        /// <summary>
        /// Inicializar o Objeto de Equipe, buscando o código passado.
        /// </summary>
        /// <param name="codigo"></param>
        public Equipe(String codigo)
        {
            // The code is stored before Load because Load's WHERE clause reads _codigo.
            _codigo = codigo;
            // IsEmpty ends up as the negation of Load's result, so a code that is not in TMVSEQP
            // gives an object with only Codigo set.
            _isempty = !Load();
        }
        #endregion

        #region Properties
        #endregion

        #region Database Operations
        /// <summary>
        /// Carregar os dados da Equipe.
        /// </summary>
        /// <returns>Verdadeiro se existir no banco de dados</returns>
        private Boolean Load()
        {
            // Returns true only when the reader has a row. In that case every field, including
            // _codigo, is overwritten with the stored values.
            Boolean vRet = false;

            String vSql = " SELECT CDEQP, " +
                          "        DSNOME, " +
                          "        CDUNID, " +
                          "        CDCNX " +
                          "   FROM TMVSEQP " +
                          "  WHERE CDEQP = '" + TextoSql(_codigo) + "'";

            // The reader is opened here and closed and disposed below on both the found and
            // not-found paths, before the result is returned.
            Ldx_DbDataReader vDbDataReader = GlobalVars.Conexao.SelectReader(vSql);
            if (!vDbDataReader.IsEmpty)
            {
                _codigo = vDbDataReader.FieldByName("CDEQP").AsString;
                _descricao = vDbDataReader.FieldByName("DSNOME").AsString;
                _cunidade = vDbDataReader.FieldByName("CDUNID").AsString;
                // CDCNX is declared as a string column in CreateTable but read here with
                // AsInteger.
                _conexaopadrao = vDbDataReader.FieldByName("CDCNX").AsInteger;
                vRet = true;
            }
            vDbDataReader.Close();
            vDbDataReader.Dispose();
            return vRet;
        }

        /// <summary>
        /// Inclusão de uma nova Equipe no Banco de Dados.
        /// </summary>
        public Boolean Incluir()
        {
            // Inserts only the code, name and connection. CDPAI, CDUNID and IDCRG are left to
            // whatever defaults the table defines.
            String vSql = " INSERT INTO TMVSEQP (CDEQP, " +
                          "                      DSNOME, " +
                          "                      CDCNX) " +
                          " VALUES ('" + TextoSql(_codigo) + "', " +
                          "         '" + TextoSql(_descricao) + "', " +
                          "         '" + _conexaopadrao + "')";

            // A negative Execute result is treated as failure. Zero or more counts as success, so
            // the method goes on to re-read the row.
            if (GlobalVars.Conexao.Execute(vSql) >= 0)
            {
                // Reloading confirms that the row exists and refreshes the fields from the
                // database before the companion TMVSEQPCARGA row is written.
                _isempty = !Load();
                vSql = " INSERT INTO TMVSEQPCARGA (CDEQP) VALUES ('" + TextoSql(_codigo) + "')";
                // Returns true only if the reload found the team and the TMVSEQPCARGA insert
                // affected at least one row. If the second insert fails, the TMVSEQP row stays
                // inserted and the method returns false.
                return (!_isempty && (GlobalVars.Conexao.Execute(vSql) > 0));
            }

            return false;
        }

        /// <summary>
        /// Shared escaping step for values placed between quotes in this class's SQL. A null input
        /// becomes an empty string before DelSql is applied, so callers may pass null.
        /// </summary>
        private static String TextoSql(String valor)
        {
            return new Ldx_Object(valor ?? "").DelSql().AsString;
        }

        /// <summary>
        /// Função executada depois de carregar a tabela de clientes.
        /// Serve para criar uma nova flag para o formulario de mudança de rota.
        /// </summary>
        /// <param name="_DT">Tabela de Clientes</param>
        private void AfterfillDataSet(Ldx_DbDataTable _DT)
        {
            // Adds an integer CHECK column with default 0 to a filled table. The inline note
            // restricts its values to 0 or 1.
            _DT.AddCollumn("CHECK", Ldx_Enum.DataTypes.Integer, (Int32)0); //0 ou 1
        }

        /// <summary>
        /// Lists the cities linked to this team through TMVOVENCID. The city name is repeated as
        /// ORDEM so the final ORDER BY sorts by name.
        /// </summary>
        public Ldx_DbDataTable ListaCidade(Boolean IncludeTodos)
        {
            String vSql = " SELECT " +
                          "      CID.CDCID AS CDCID, " +
                          "      CID.DSCID AS DSCID, " +
                          "      CID.DSCID AS ORDEM " +
                          "  FROM TMVOCID CID INNER JOIN TMVOVENCID VCID " +
                          "    ON (CID.CDCID = VCID.CDCID) " +
                          " WHERE VCID.CDEQP = '" + TextoSql(_codigo) + "'";
            // The extra row takes code '-1' and an empty ORDEM, which sorts ahead of any non-empty
            // city name. UNION collapses the one row per TMVSPARAMGL record into a single row, and
            // no extra row appears if TMVSPARAMGL is empty.
            if (IncludeTodos)
            {
                vSql += " UNION " +
                        " SELECT " +
                        "      '-1' AS CDCID, " +
                        "      ' TODAS AS CIDADES' AS DSCID, " +
                        "      '' AS ORDEM " +
                        "   FROM TMVSPARAMGL ";
            }
            vSql += " ORDER BY ORDEM";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVOCID");
        }

        /// <summary>
        /// Finds link rows in TMVSEQPSUP whose CDEQP is this team. It returns the TMVSEQP records
        /// whose code equals each link's CDSUP, sorted by name.
        /// </summary>
        public Ldx_DbDataTable ListaSupervisionados()
        {
            String vSql = " SELECT " +
                          "      EQP.CDEQP AS CDEQP, " +
                          "      EQP.DSNOME AS DSNOME " +
                          "   FROM TMVSEQP EQP INNER JOIN TMVSEQPSUP SUP " +
                          "     ON(EQP.CDEQP = SUP.CDSUP) " +
                          "  WHERE SUP.CDEQP = '" + TextoSql(_codigo) + "' ORDER BY DSNOME ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVSEQP");
        }

        public Ldx_DbDataTable ListaRotas()
        {
            String vSql = " SELECT " +
                          "      '-9999' AS CDROTA, " +
                          "      'TODOS' AS DSROTA, " +
                          "      0 AS ORDEM " +
                          "  FROM TMVSPARAMGL " +
                          " UNION " +
                          " SELECT " +
                          "      CDROTA AS CDROTA, " +
                          "      DSROTA AS DSROTA,  " +
                          "      1 AS ORDEM " +
                          " FROM TMVOROTAS " +
                          " ORDER BY ORDEM, DSROTA ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVOROTAS");
        }

        /// <summary>
        /// Static: it uses the logged-in user's team code from GlobalVars.Usuario, not this
        /// instance's code. It passes the table name and that WHERE clause to ExpAnexarTabela and
        /// returns its result.
        /// </summary>
        public static Boolean Descarregar()
        {
            Ldx_PckEd vEd = new Ldx_PckEd(GlobalVars.Conexao);
            return vEd.ExpAnexarTabela("TMVSEQP", " WHERE CDEQP = '" + TextoSql(GlobalVars.Usuario.Equipe.Codigo) + "'");
        }
        #region Pedidos
        /// <summary>
        /// Filters by the _equipe argument rather than this instance's code. IDVAL is 'P' when the
        /// client has any order whose status is not TRANSMITIDO. Otherwise it is 'M' when the
        /// client has a TMVSMNVCL row, and otherwise blank, so 'P' wins when both apply. IDLIM is
        /// always 0.
        /// </summary>
        internal Ldx_DbDataTable SelecionaClientes(FTORDEM _ftordem, String _rota, String _equipe, String _busca)
        {
            String vSql = " SELECT " +
                          "  TMVOCLI.CDCL, " +
                          "  TMVOCLI.DSRAZ, " +
                          "  TMVOCLI.DSFAN, " +
                          "  TMVOCLI.IDTITV, " +
                          "  TMVOCLI.IDBLQ, " +
                          "  TMVOCLI.DSCP01, " +
                          "  TMVOCLI.DSCP02, " +
                          "  TMVOCLI.DSCP03, " +
                          "  TMVOCLI.DSCP04, " +
                          "  0 AS IDLIM, " +
                          "  ( CASE WHEN (SELECT IFNULL(COUNT(CAB.CDPED), 0) FROM TMVSCAB CAB WHERE CAB.CDCL = TMVOCLI.CDCL AND CAB.IDSTS <> '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "') > 0 THEN 'P' " +
                          "         WHEN (SELECT IFNULL(COUNT(NV.CDCL), 0) FROM TMVSMNVCL NV WHERE NV.CDCL = TMVOCLI.CDCL) > 0 THEN 'M' " +
                          "         ELSE ' ' END ) AS IDVAL ";
            // The '-9999' route from ListaRotas drops the TMVORTCL join, so every non-excluded
            // client of the team is listed. Any other value restricts the list to clients on that
            // route.
            if (_rota == "-9999")
            {
                vSql += " FROM TMVOCLI, TMVOVDCL " +
                        " WHERE TMVOVDCL.CDEQP = '" + TextoSql(_equipe) + "' AND " +
                        "       TMVOVDCL.CDCL = TMVOCLI.CDCL AND " +
                        "       TMVOCLI.IDIAE <> 'E'";
            }
            else
            {
                vSql += " FROM TMVOCLI, TMVORTCL, TMVOVDCL  " +
                        "WHERE TMVOVDCL.CDEQP = '" + TextoSql(_equipe) + "' AND " +
                        "       TMVORTCL.CDROTA = '" + TextoSql(_rota) + "' AND " +
                        "       TMVOVDCL.CDCL = TMVORTCL.CDCL AND " +
                        "       TMVORTCL.CDCL = TMVOCLI.CDCL AND " +
                        "       TMVOCLI.IDIAE <> 'E'";
            }

            // At most one filter is added. POSITIVADOS keeps clients with an order not yet
            // transmitted and ignores _busca. Every other path calls _busca.Trim(), so _busca must
            // not be null unless the mode is POSITIVADOS.
            if (_ftordem == FTORDEM.POSITIVADOS)
            {
                vSql += " AND TMVOCLI.CDCL IN (SELECT CDCL FROM TMVSCAB WHERE IDSTS <> '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "') ";
            }
            else if (_ftordem == FTORDEM.FANTASIA && _busca.Trim().Length > 0)
            {
                // Example: busca "mar" produces DSFAN LIKE '%mar%', a substring match anywhere in
                // the trade name.
                vSql += " AND TMVOCLI.DSFAN LIKE '%" + new Ldx_Object(_busca).DelSql().AsString + "%'";
            }
            else if (_ftordem == FTORDEM.CODIGO && _busca.Trim().Length > 0)
            {
                // A blank search lists the whole route; non-numeric search text falls back to 0, so
                // the filter becomes CDCL = 0 rather than no filter. CDCL is cast to INTEGER so that
                // codes with leading zeros still match.
                int vCodigo = 0;
                try
                {
                    // Example: "0042" parses to 42 and matches stored codes "42" or "042" through
                    // the CAST below. "4a" throws and falls back to 0.
                    vCodigo = int.Parse(_busca);
                }
                catch { vCodigo = 0; }
                vSql += " AND CAST (TMVOCLI.CDCL AS INTEGER) = " + vCodigo.ToString();
            }
            else if (_busca.Trim().Length > 0)
            {
                // Reached for modes other than POSITIVADOS, FANTASIA and CODIGO when the search
                // text is not blank, for example RAZAO or SEQUENCIA. It searches the company name
                // as a substring.
                vSql += " AND TMVOCLI.DSRAZ LIKE '%" + new Ldx_Object(_busca).DelSql().AsString + "%'";
            }


            // Chooses the ordering. POSITIVADOS and CODIGO also sort by company name, SEQUENCIA
            // sorts by the route visit sequence, and a mode not listed here adds no ORDER BY.
            switch (_ftordem)
            {
                case FTORDEM.SEQUENCIA:
                    vSql += " ORDER BY TMVORTCL.NUSQVS";
                    break;
                case FTORDEM.RAZAO:
                    vSql += " ORDER BY TMVOCLI.DSRAZ";
                    break;
                case FTORDEM.FANTASIA:
                    vSql += " ORDER BY TMVOCLI.DSFAN";
                    break;
                case FTORDEM.POSITIVADOS:
                    vSql += " ORDER BY TMVOCLI.DSRAZ";
                    break;
                case FTORDEM.CODIGO:
                    vSql += " ORDER BY TMVOCLI.DSRAZ";
                    break;
            }

            return GlobalVars.Conexao.SelectTable(vSql, "TMVOCLI");
        }

        /// <summary>
        /// Lists every client of this instance's team, with no route or search filter, sorted by
        /// company name. CDCL is returned as an INTEGER. Here the 'E' exclusion is tested on the
        /// TMVOVDCL link row instead of on TMVOCLI.
        /// </summary>
        internal Ldx_DbDataTable SelecionaClientes()
        {
            String vSql = " SELECT " +
                          "  CAST(TMVOCLI.CDCL AS INTEGER) AS CDCL, " +
                          "  TMVOCLI.DSRAZ, " +
                          "  TMVOCLI.DSFAN, " +
                          "  TMVOCLI.IDTITV, " +
                          "  TMVOCLI.IDBLQ, " +
                          "  TMVOCLI.DSCP01, " +
                          "  TMVOCLI.DSCP02, " +
                          "  TMVOCLI.DSCP03, " +
                          "  TMVOCLI.DSCP04, " +
                          "  0 AS IDLIM, " +
                          "  ( CASE WHEN (SELECT IFNULL(COUNT(CAB.CDPED), 0) FROM TMVSCAB CAB WHERE CAB.CDCL = TMVOCLI.CDCL AND CAB.IDSTS <> '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "') > 0 THEN 'P' " +
                          "         WHEN (SELECT IFNULL(COUNT(NV.CDCL), 0) FROM TMVSMNVCL NV WHERE NV.CDCL = TMVOCLI.CDCL) > 0 THEN 'M' " +
                          "         ELSE ' ' END ) AS IDVAL " +
                          "  FROM TMVOCLI, TMVOVDCL " +
                          " WHERE TMVOVDCL.CDEQP = '" + TextoSql(_codigo) + "' AND " +
                          "       TMVOVDCL.IDIAE <> 'E' AND " +
                          "       TMVOVDCL.CDCL = TMVOCLI.CDCL " +
                          " ORDER BY TMVOCLI.DSRAZ ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVOCLI");
        }

        /// <summary>
        /// Bit-flag search over this team's clients. Bit 1 matches the code from _values[0], bit 4
        /// the company name from _values[1], and bit 8 the trade name from _values[2]. Bit 2 is not
        /// tested. Only indexes for set bits are read. Flags are combined with AND, and the result
        /// is sorted by company name.
        /// </summary>
        public Ldx_DbDataTable SelecionaClientes(Int32 _flag, String[] _values)
        {
            Int32 vI = 0;
            String vSql = " SELECT " +
                          "  TMVOCLI.CDCL, " +
                          "  TMVOCLI.DSRAZ, " +
                          "  TMVOCLI.DSFAN, " +
                          "  TMVOCLI.IDTITV, " +
                          "  TMVOCLI.IDBLQ, " +
                          "  TMVOCLI.DSCP01, " +
                          "  TMVOCLI.DSCP02, " +
                          "  TMVOCLI.DSCP03, " +
                          "  TMVOCLI.DSCP04, " +
                          "  0 AS IDLIM, " +
                          "  ( CASE WHEN (SELECT IFNULL(COUNT(CAB.CDPED), 0) FROM TMVSCAB CAB WHERE CAB.CDCL = TMVOCLI.CDCL AND CAB.IDSTS <> '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "') > 0 THEN 'P' " +
                          "         WHEN (SELECT IFNULL(COUNT(NV.CDCL), 0) FROM TMVSMNVCL NV WHERE NV.CDCL = TMVOCLI.CDCL) > 0 THEN 'M' " +
                          "         ELSE ' ' END ) AS IDVAL " +
                          "  FROM TMVOCLI, TMVOVDCL " +
                          " WHERE TMVOVDCL.CDEQP = '" + TextoSql(_codigo) + "' AND " +
                          "       TMVOVDCL.IDIAE <> 'E' AND " +
                          "       TMVOVDCL.CDCL = TMVOCLI.CDCL ";

            if ((_flag & 1) == 1)
            {
                try
                {
                    // Non-numeric text falls back to 0, so the filter becomes CDCL = 0 instead of
                    // being dropped.
                    vI = Int32.Parse(_values[0]);
                }
                catch { vI = 0; }
                vSql += " AND CAST(TMVOCLI.CDCL AS INTEGER) = " + vI.ToString();
            };
            // No % wildcards are added, so the caller supplies the pattern. Example: flag 5 with
            // {"12", "A%"} gives code 12 AND DSRAZ LIKE 'A%'.
            if ((_flag & 4) == 4)
                vSql += " AND TMVOCLI.DSRAZ LIKE '" + new Ldx_Object(_values[1]).DelSql().AsString + "'";
            if ((_flag & 8) == 8)
                vSql += " AND TMVOCLI.DSFAN LIKE '" + new Ldx_Object(_values[2]).DelSql().AsString + "'";
            vSql += " ORDER BY TMVOCLI.DSRAZ ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVOCLI");
        }

        public Cliente GetCliente(String codigo)
        {
            return new Cliente(codigo);
        }

        public Cliente GetCliente()
        {
            // Delegates with the code "-1", so the result depends on how Cliente handles that
            // code.
            return GetCliente("-1");
        }

        public Pedido GetPedido(Int32 codigo)
        {
            return new Pedido(codigo);
        }

        /// <summary>
        /// Creates an order for the client under this team and calls ReservaPedido before any
        /// defaults are copied in. The client's default payment is then copied onto it.
        /// </summary>
        public Pedido GetPedido(Cliente cliente)
        {
            Pedido vP = new Pedido(cliente, this);
            vP.ReservaPedido();

            // Pega o Cnpg padrão do cliente (Ele não vai achar no pedido nem na equipe)
            vP.Pagamento = cliente.PagamentoPadrao;

            // Joga a operação do cliente. Se não pega a operação na parametro se obrigar, se não usar a que o cliente tiver vazio mesmo. É pra forçar a escolha.
            if (!cliente.Operacao.Isempty)
            {
                // Operation order: the client's own operation if set. Otherwise the global
                // default, but only when the user's profile does not require choosing one.
                // Otherwise an empty Operacao.
                vP.Operacao = cliente.Operacao;
            }
            else if (!GlobalVars.Usuario.Perfil.Parametro.EscolheOperacao)
            {
                vP.Operacao = GlobalVars.ParamGlobal.Operacao;
            }
            else
            {
                vP.Operacao = new Operacao();
            }

            return vP;
        }

        public Ldx_DbDataTable SelecionaMotivoNVenda()
        {
            // Lists all no-sale reasons by description; not filtered by team.
            String vSql = " SELECT CDMOT, " +
                          "        DSMOT " +
                          "  FROM TMVOMOTNVENDA " +
                          " ORDER BY DSMOT ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVOMOTNVENDA");
        }

        /// <summary>
        /// Returns the week number of _data, counting weeks that start on Sunday. Week 1 begins on
        /// the Sunday on or before the first day of the year.
        /// </summary>
        public static Int32 IDSemana(DateTime _data)
        {
            DateTime _datainicio;
            DateTime _datafim = _data;
            Int32 _ret = 0;

            DateTime _dt = new DateTime(_data.Year, 1, 1);
            // DayOfWeek is 0 for Sunday, so this steps back to that Sunday. If the year's first
            // day is a Wednesday (3), the start moves three days earlier.
            _datainicio = _dt.AddDays(((-1) * Convert.ToInt32(new DateTime(_data.Year, 1, 1).DayOfWeek)));

            // Counts 7-day steps until the start passes the date. In the Wednesday example, the
            // first day of the year gives 1 and the Sunday four days later gives 2.
            while (_datainicio <= _datafim)
            {
                _datainicio = _datainicio.AddDays(7);
                _ret++;
            }

            return _ret;
        }

        /// <summary>
        /// Maps the client status to I, A or E, or a blank for any other status. It first tries to
        /// update the existing team–client link.
        /// </summary>
        public Boolean GravaCliente(Cliente cliente)
        {
            String vSql = " UPDATE TMVOVDCL SET IDIAE = '" + (cliente.Status == FTSTATUS.INCLUIDO ? "I" : cliente.Status == FTSTATUS.ALTERADO ? "A" : cliente.Status == FTSTATUS.EXCLUIDO ? "E" : " ") +
                          "'  WHERE CDEQP = '" + TextoSql(_codigo) +
                          "'  AND CDCL = '" + TextoSql(Convert.ToString(cliente.Codigo)) + "'";
            // When the update touches no row, or fails, a new link row is inserted. The method
            // then returns whether that insert affected a row, and true when the update alone
            // succeeded.
            if (GlobalVars.Conexao.Execute(vSql) <= 0)
            {
                vSql = " INSERT INTO TMVOVDCL(CDEQP, " +
                       "                       CDCL, " +
                       "                       IDIAE) " +
                       " VALUES ('" + TextoSql(Codigo) + "', " +
                       "         '" + TextoSql(Convert.ToString(cliente.Codigo)) + "', " +
                       "         '" + (cliente.Status == FTSTATUS.INCLUIDO ? "I" : cliente.Status == FTSTATUS.ALTERADO ? "A" : cliente.Status == FTSTATUS.EXCLUIDO ? "E" : " ") + "')";
                return (GlobalVars.Conexao.Execute(vSql) > 0);
            }
            return true;
        }

        public Boolean ExcluirCliente(Cliente cliente)
        {
            // Physically deletes the team–client link. The method returns false when no row
            // matched, including for a client that was never linked.
            String vSql = " DELETE FROM TMVOVDCL" +
                          "  WHERE CDEQP = '" + TextoSql(_codigo) +
                          "'  AND CDCL = '" + TextoSql(Convert.ToString(cliente.Codigo)) + "'";
            return (GlobalVars.Conexao.Execute(vSql) > 0);
        }
        #endregion

        #region Levantamento de Estoque
        internal Ldx_DbDataTable ListaGruposProdutos()
        {
            // Lists all product groups by description, with no synthetic rows.
            String vSql = " SELECT CDGRPR, " +
                          "        DSGRPR " +
                          "   FROM TMVOGRPROD " +
                          " ORDER BY DSGRPR ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVOGRPROD");
        }

        public String GetDescricaoGrupoProduto(String codigo)
        {
            // Returns an empty string when the group code is not found.
            String vRet = "";
            String vSql = " SELECT DSGRPR " +
                          "   FROM TMVOGRPROD " +
                          "  WHERE CDGRPR = '" + TextoSql(codigo) + "' ";
            Ldx_DbDataReader vDbDataReader = GlobalVars.Conexao.SelectReader(vSql);
            if (!vDbDataReader.IsEmpty)
            {
                vRet = vDbDataReader.FieldByName("DSGRPR").AsString;
            }
            vDbDataReader.Close();
            vDbDataReader.Dispose();
            return vRet;
        }

        internal Ldx_DbDataTable ListaGruposProdutosLevantamento()
        {
            // Adds three synthetic choices with codes '-1', '-2' and '-3'. Their descriptions
            // start with a space, so ORDER BY DSGRPR places them ahead of group names that begin
            // with a letter or digit. Each is selected FROM TMVOGRPROD, so they appear once thanks
            // to UNION, and not at all when that table is empty.
            String vSql = " SELECT CDGRPR, " +
                          "        DSGRPR " +
                          "   FROM TMVOGRPROD " +
                          " UNION " +
                          " SELECT '-1' AS CDGRPR, " +
                          "        ' TODOS OS PRODUTOS' DSGRPR " +
                          "   FROM TMVOGRPROD " +
                          " UNION " +
                          " SELECT '-2' AS CDGRPR, " +
                          "        ' ÚLTIMA COMPRA' DSGRPR " +
                          "   FROM TMVOGRPROD " +
                          " UNION " +
                          " SELECT '-3' AS CDGRPR, " +
                          "        ' ITENS LEVANTADOS' DSGRPR " +
                          "   FROM TMVOGRPROD " +
                          " ORDER BY DSGRPR ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVOGRPROD");
        }

        private void AfterFillDataSetMeta(Ldx_DbDataTable _DT)
        {
            // Adds a DTREF date column defaulting to the current time to a filled table.
            _DT.AddCollumn("DTREF", Ldx_Enum.DataTypes.Date, DateTime.Now);
        }

        internal Int32 QuantidadePedidoDescarga()
        {
            Int32 vRet = 0;
            // Counts orders across all teams whose status is neither TRANSMITIDO nor Aberto. COUNT
            // yields one row even when nothing matches, so the result is then 0.
            String vSql = " SELECT COUNT(CAB.CDPED) AS QTD " +
                          "  FROM TMVSCAB CAB " +
                          "  WHERE IDSTS <> '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() +
                          "'    AND IDSTS <> '" + ((Int32)TPSTATUSPED.Aberto).ToString() + "' ";

            Ldx_DbDataReader vDbDataReader = GlobalVars.Conexao.SelectReader(vSql);
            if (!vDbDataReader.IsEmpty)
            {
                vRet = vDbDataReader.FieldByName("QTD").AsInteger;
            }
            vDbDataReader.Close();
            vDbDataReader.Dispose();
            return vRet;
        }
        #endregion

        #region Acompanhamento de Vendas
        /// <summary>
        /// Executa depois de carregar a tabela de resumo do acompanhamento das vendas.
        /// </summary>
        /// <param name="_DT">Tabela resumo do acompanhamento</param>
        private void AfterFillListaResumo(Ldx_DbDataTable _DT)
        {
            // Adds DTPED and DTFAT date columns, defaulting to the current time, to a filled
            // summary table.
            _DT.AddCollumn("DTPED", Ldx_Enum.DataTypes.Date, DateTime.Now);
            _DT.AddCollumn("DTFAT", Ldx_Enum.DataTypes.Date, DateTime.Now);
        }
        #endregion

        #region Pesquisa
        public Boolean ExistePesquisa(Cliente _cliente)
        {
            // True when at least one survey is assigned to this team, this team's unit or the
            // given client, and today falls within its DATINI..DATFIM range, ends included.
            // Reading Unidade here may create the cached unit object. This WHERE clause matches
            // SelecionaPesquisa, so the two should change together.
            String vSql = " SELECT CDPESQ " +
                          "  FROM TMVSPQDES " +
                          " WHERE CDPESQ IN (SELECT CDPESQ " +
                          "                    FROM TMVSPESQEQP " +
                          "                   WHERE CDEQP = '" + TextoSql(_codigo) + "' " +
                          "                  UNION " +
                          "                  SELECT CDPESQ " +
                          "                    FROM TMVSPESQUNI " +
                          "                   WHERE CDUNID = '" + TextoSql(Convert.ToString(Unidade.Codigo)) + "' " +
                          "                  UNION " +
                          "                  SELECT CDPESQ " +
                          "                    FROM TMVSASSCLIPESQ " +
                          "                   WHERE CDCL = '" + TextoSql(Convert.ToString(_cliente.Codigo)) + "' " +
                          "                  ) AND " +
                          "       DATINI <= " + GlobalVars.Conexao.DateNowDataBase() +
                          " AND " +
                          "       DATFIM  >= " + GlobalVars.Conexao.DateNowDataBase();
            return GlobalVars.Conexao.Select(vSql);
        }

        /// <summary>
        /// Selecionar as pesquisas baseados no Cliente, Unidade e Equipe
        /// </summary>
        /// <param name="_cliente">Cliente atual</param>
        /// <returns>Dataset com as pesquisas disponiveis para o cliente</returns>
        internal Ldx_DbDataTable SelecionaPesquisa(Cliente _cliente)
        {
            // Same survey selection as ExistePesquisa, returning details sorted by description.
            // The dates are converted for display with DateTimeUnixToDateTime, while the filter
            // compares the raw columns against DateNowDataBase.
            String vSql = " SELECT CDPESQ, " +
                          "        DSPESQ, " +
                          GlobalVars.Conexao.DateTimeUnixToDateTime("DATINI") + " AS DATINI, " +
                          GlobalVars.Conexao.DateTimeUnixToDateTime("DATFIM") + " AS DATFIM, " +
                          "        QTMICL, " +
                          "        QTMAX " +
                          "  FROM TMVSPQDES " +
                          " WHERE CDPESQ IN (SELECT CDPESQ " +
                          "                    FROM TMVSPESQEQP " +
                          "                   WHERE CDEQP = '" + TextoSql(_codigo) + "' " +
                          "                  UNION " +
                          "                  SELECT CDPESQ " +
                          "                    FROM TMVSPESQUNI " +
                          "                   WHERE CDUNID = '" + TextoSql(Convert.ToString(Unidade.Codigo)) + "' " +
                          "                  UNION " +
                          "                  SELECT CDPESQ " +
                          "                    FROM TMVSASSCLIPESQ " +
                          "                   WHERE CDCL = '" + TextoSql(Convert.ToString(_cliente.Codigo)) + "' " +
                          "                  ) AND " +
                          "       DATINI <= " + GlobalVars.Conexao.DateNowDataBase() +
                          " AND " +
                          "       DATFIM  >= " + GlobalVars.Conexao.DateNowDataBase() +
                          " ORDER BY DSPESQ ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVSPQDES");
        }
        #endregion

        #region Rota Adicional
        /// <summary>
        /// Valida se a Equipe é um supervisor ou se possui alguma rota de supervisionado. Essa validação
        /// devolve um false se não tiver, assim o botão de Rota Adicional não será habilitado.
        /// </summary>
        /// <returns>Verdadeiro se for Supervisor ou possui rota de supervisionado</returns>
        public Boolean SupervisorOuPossuiRotaAdicional()
        {
            // True when TMVSEQPSUP has a row for this team whose CDSUP is a different code. It
            // reads only that link table and does not consult IsSupervisor or TMVSEQP.CDPAI.
            Boolean vRet = false;

            String vSql = " SELECT CDEQP FROM TMVSEQPSUP " +
                          "  WHERE CDEQP = '" + TextoSql(_codigo) + "' " +
                          "  AND CDEQP <> CDSUP ";

            Ldx_DbDataReader vDbDataReader = GlobalVars.Conexao.SelectReader(vSql);
            if (!vDbDataReader.IsEmpty)
            {
                vRet = true;
            }
            vDbDataReader.Close();
            vDbDataReader.Dispose();
            vDbDataReader = null;

            return vRet;
        }
        #endregion

        #region POSITIVAÇÃO DIARIA
        public bool UtilizaRestricaoProdutoPorEmpresa()
        {
            Boolean vRet = false;

            // True as soon as TMVOPROEMP holds any row; the result does not depend on the team.
            String vSql = " SELECT * FROM TMVOPROEMP ";

            Ldx_DbDataReader vDbDataReader = GlobalVars.Conexao.SelectReader(vSql);
            if (!vDbDataReader.IsEmpty)
            {
                vRet = true;
            }
            vDbDataReader.Close();
            vDbDataReader.Dispose();
            vDbDataReader = null;

            return vRet;
        }
        #endregion

        #region Pedido em Branco
        /// <summary>
        /// Método para remover os pedidos em branco que se estão na situação de transmitido e com a data de
        /// criação do pedido a mais de x dias atrás.
        /// </summary>
        /// <param name="dias">Quantidade de dias que se devem manter as transmitidas em bancos</param>
        /// <returns>Verdadeiro caso consiga realizar as exclusões sem algum problema</returns>
        public Boolean RemoverPedidosTransmitidos(Int32 dias)
        {
            // Items go first because their subquery finds the order codes through the TMVSCAB
            // headers. Deleting the headers first would leave those items unmatched. The cutoff is
            // DateNowDataBase(-dias): with dias = 30, orders created before the moment 30 days ago
            // are removed.
            String vSql = " DELETE FROM TMVSITE" +
                          "  WHERE CDPED IN ( SELECT CDPED " +
                          "                   FROM TMVSCAB " +
                          "                   WHERE IDSTS = '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "'" +
                          "                     AND DTCRIA < " + GlobalVars.Conexao.DateNowDataBase(dias * (-1)) + " ) ";
            // Only a negative result stops the process. Deleting zero rows is success. Each
            // failure shows a message and returns at once, and deletions already run are kept.
            if (GlobalVars.Conexao.Execute(vSql) < 0)
            {
                Ldx_MBox.Erro("Erro ao Excluir os Itens Transmitidos Vencidos!");
                return false;
            }

            vSql = " DELETE FROM TMVSCAB" +
                   "  WHERE IDSTS = '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "'" +
                   "    AND DTCRIA < " + GlobalVars.Conexao.DateNowDataBase(dias * (-1));
            if (GlobalVars.Conexao.Execute(vSql) < 0)
            {
                Ldx_MBox.Erro("Erro ao Excluir os Cabecalhos Transmitidos Vencidos!");
                return false;
            }

            // The return-order tables follow the same items-before-headers order, but are cut only
            // by DTPED with no status check.
            vSql = " DELETE FROM TMVSITPEDRETORNOFIX" +
                   "  WHERE CDPED IN ( SELECT CDPED " +
                   "                   FROM TMVSCBPEDRETORNOFIX " +
                   "                   WHERE DTPED < " + GlobalVars.Conexao.DateNowDataBase(dias * (-1)) + " ) ";
            if (GlobalVars.Conexao.Execute(vSql) < 0)
            {
                Ldx_MBox.Erro("Erro ao Excluir os Itens Transmitidos Vencidos!");
                return false;
            }

            vSql = " DELETE FROM TMVSCBPEDRETORNOFIX" +
                   "  WHERE DTPED < " + GlobalVars.Conexao.DateNowDataBase(dias * (-1));
            if (GlobalVars.Conexao.Execute(vSql) < 0)
            {
                Ldx_MBox.Erro("Erro ao Excluir os Cabecalhos Transmitidos Vencidos!");
                return false;
            }

            return true;
        }
        #endregion

        #region Saldo Debito/Credito
        public Decimal SaldoDebitoCreditoCalculado()
        {
            // Sums (VLVEND - VLTAB) * QTDVND over items of this team's orders that are not yet
            // transmitted. Example: a sale at 9 against a table price of 10, quantity 3, adds -3.
            // IFNULL turns "no items" into 0.
            Decimal vRet = (Decimal)0.0;

            String vSql
                = " SELECT " +
                  "        IFNULL(SUM((VLVEND - VLTAB) * QTDVND), 0.0) AS DBCR " +
                  " FROM TMVSCAB, TMVSITE " +
                  "WHERE TMVSCAB.CDEQP = '" + TextoSql(Codigo) + "' " +
                  "AND        TMVSCAB.IDSTS <> '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "' " +
                  "AND        TMVSCAB.CDPED = TMVSITE.CDPED ";

            Ldx_DbDataReader vDbDataReader = GlobalVars.Conexao.SelectReader(vSql);
            if (!vDbDataReader.IsEmpty)
            {
                vRet = vDbDataReader.FieldByName("DBCR").AsDecimal;
            }
            vDbDataReader.Close();
            vDbDataReader.Dispose();

            return vRet;
        }
        #endregion

        #region Retorno do Banco de Dados
        public Boolean ExisteDadosParaRetorno()
        {
            // All three return tables must exist; any one missing gives false.
            return (GlobalVars.Conexao.ExistTable("TMVSSTSRETORNO") &&
                    GlobalVars.Conexao.ExistTable("TMVSCBPEDRETORNO") &&
                    GlobalVars.Conexao.ExistTable("TMVSITPEDRETORNO"));
        }

        /// <summary>
        /// Método que mostra se ouve exito na transmissão ou não.
        /// </summary>
        /// <returns>Verdadeiro caso transmissão tenha ido com sucess.</returns>
        public Boolean RetornoComSucesso()
        {
            // Checked first so that the SELECT below is never run against a table that does not
            // exist.
            if (!ExisteDadosParaRetorno())
            {
                return false;
            }

            Boolean vRet = false;

            String vSql = " SELECT IDSTS " +
                          "  FROM TMVSSTSRETORNO ";

            Ldx_DbDataReader vDbDataReader = GlobalVars.Conexao.SelectReader(vSql);
            if (!vDbDataReader.IsEmpty)
            {
                // Only the first row's IDSTS is read, and only the text "1" counts as success. An
                // empty table gives false.
                vRet = (vDbDataReader.FieldByName("IDSTS").AsString == "1");
            }
            vDbDataReader.Close();
            vDbDataReader.Dispose();

            return vRet;
        }

        public Ldx_DbDataTable SelecionaPedidosRetorno()
        {
            // IDFALT is shown as SIM only for 'S', and any other value, null included, becomes
            // NÃO. AjustaDataType adds DTPED and DTFAT columns, not DTRET.
            String vSql = " SELECT TMVSCBPEDRETORNO.INCPED AS INCPED" +
                          "        ,TMVSCBPEDRETORNO.CDPED AS CDPED" +
                          "        ," + GlobalVars.Conexao.DateTimeUnixToDateTime("TMVSCBPEDRETORNO.DTRET") + " AS DTRET" +
                          "        ,TMVSCBPEDRETORNO.DSRAZ AS DSRAZ" +
                          "        ,(CASE WHEN TMVSCBPEDRETORNO.IDFALT = 'S' THEN 'SIM' ELSE 'NÃO' END) AS IDFALT" +
                          "        ,TMVSCBPEDRETORNO.DSMSG AS DSMSG" +
                          "  FROM TMVSCBPEDRETORNO " +
                          " ORDER BY TMVSCBPEDRETORNO.CDPED ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVSCBPEDRETORNO", new Ldx_DbConnection.AfterFillData(AjustaDataType));
        }

        public Boolean ExistePedidosRetorno()
        {
            String vSql = " SELECT       TMVSCBPEDRETORNO.CDPED AS CDPED " +
                          "  FROM TMVSCBPEDRETORNO ";
            // True when TMVSCBPEDRETORNO has any row at all.
            return GlobalVars.Conexao.Select(vSql);
        }

        public Ldx_DbDataTable SelecionaItemPedidosRetorno(String _nropedido)
        {
            // Items are matched by INCPED, not CDPED. The join with TMVOPROD is an inner join, so
            // return items whose product is missing are left out, and the IFNULL fallback applies
            // only when DSITEM itself is null.
            String vSql = " SELECT TMVSITPEDRETORNO.CDPROD AS CDPROD" +
                          "        ,TMVSITPEDRETORNO.QTDPED AS QTDPED" +
                          "        ,TMVSITPEDRETORNO.QTDDSP AS QTDDSP" +
                          "        ,TMVSITPEDRETORNO.QTDFLT AS QTDFLT" +
                          "        ,TMVSITPEDRETORNO.DSMSG AS DSMSG" +
                          "        ,IFNULL(TMVOPROD.DSITEM, TMVSITPEDRETORNO.CDPROD) AS DSITEM" +
                          "  FROM TMVSITPEDRETORNO " +
                          "      ,TMVOPROD " +
                          "  WHERE TMVSITPEDRETORNO.INCPED = '" + TextoSql(_nropedido) + "' " +
                          "  AND TMVSITPEDRETORNO.CDPROD =  TMVOPROD.CDPROD " +
                          "  ORDER BY TMVOPROD.DSITEM ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVSITPEDRETORNO");
        }
        #endregion

        #region Acompanhamento de Vendas
        private void AfterFillDataTMVSCAB(Ldx_DbDataTable _ldx_datatable)
        {
            // Adds a DATA date column, the same name as ListaPedidos' converted DTCRIA alias.
            _ldx_datatable.AddCollumn("DATA", Ldx_Enum.DataTypes.Date, DateTime.Now);
        }

        public Ldx_DbDataTable ListaPedidos(DateTime dtini, DateTime dtfim, Boolean trans)
        {
            // Lists orders from all teams. LEFT JOINs keep orders whose client or payment
            // condition is missing, showing the raw code instead. NROIT counts the order's items.
            String vSql = " SELECT (CASE WHEN TMVSCAB.IDSTS = '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "' THEN 'Sim' ELSE 'Não' END) AS STATUS" +
                          "        ,TMVSCAB.CDPED AS CODIGO" +
                          "        ,IFNULL(TMVOCLI.DSRAZ, TMVSCAB.CDCL) AS RAZAO" +
                          "        ," + GlobalVars.Conexao.DateTimeUnixToDateTime("TMVSCAB.DTCRIA") + " AS DATA" +
                          "        ,TMVSCAB.VLPED AS VALOR" +
                          "        ,IFNULL(TMVOCNDPGTO.DSCNPG, TMVSCAB.CDCNPG) AS PAGAMENTO" +
                          "        ,IFNULL((SELECT COUNT(TMVSITE.CDPED) FROM TMVSITE WHERE TMVSITE.CDPED = TMVSCAB.CDPED), 0) AS NROIT" +
                          "  FROM TMVSCAB LEFT JOIN TMVOCLI" +
                          "  ON (TMVSCAB.CDCL = TMVOCLI.CDCL)" +
                          "  LEFT JOIN TMVOCNDPGTO" +
                          "  ON (TMVSCAB.CDCNPG = TMVOCNDPGTO.CDCNPG)";
            // trans = true keeps only transmitted orders; false keeps every other status.
            if (trans)
            {
                vSql += " WHERE TMVSCAB.IDSTS = '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "' ";
            }
            else
            {
                vSql += " WHERE TMVSCAB.IDSTS <> '" + ((Int32)TPSTATUSPED.TRANSMITIDO).ToString() + "' ";
            }
            // The window runs from dtini at midnight, inclusive, to the midnight after dtfim,
            // exclusive. With dtini equal to dtfim, it covers exactly that whole day whatever the
            // time parts are.
            vSql += "   AND TMVSCAB.DTCRIA >= " + GlobalVars.Conexao.DateTimeToDateTimeUnix(dtini.Date) +
                    "   AND TMVSCAB.DTCRIA < " + GlobalVars.Conexao.DateTimeToDateTimeUnix(dtfim.Date.AddDays(1)) +
                    " ORDER BY TMVSCAB.DTCRIA DESC ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVSCAB", new Ldx_DbConnection.AfterFillData(AfterFillDataTMVSCAB));
        }

        private void AfterFillDataTMVOSALDOCOM(Ldx_DbDataTable _ldx_datatable)
        {
            _ldx_datatable.AddCollumn("DTVEND", Ldx_Enum.DataTypes.Date, DateTime.Now);
        }

        public Ldx_DbDataTable ListaAcompanhamentoVendas(DateTime dtini, DateTime dtfim)
        {
            // Uses the same whole-day window as ListaPedidos but only for this team, newest sale
            // date first.
            String vSql = " SELECT " + GlobalVars.Conexao.DateTimeUnixToDateTime("TMVOSALDOCOM.DTVEND") + " AS DTVEND" +
                          "        ,TMVOSALDOCOM.VLVEND AS VLVEND" +
                          "        ,TMVOSALDOCOM.SDDBCR AS SDDBCR" +
                          "  FROM TMVOSALDOCOM" +
                          "  WHERE TMVOSALDOCOM.CDEQP = '" + TextoSql(_codigo) + "' " +
                          "    AND TMVOSALDOCOM.DTVEND >= " + GlobalVars.Conexao.DateTimeToDateTimeUnix(dtini.Date) +
                          "   AND TMVOSALDOCOM.DTVEND < " + GlobalVars.Conexao.DateTimeToDateTimeUnix(dtfim.Date.AddDays(1)) +
                          " ORDER BY DTVEND DESC ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVOSALDOCOM", new Ldx_DbConnection.AfterFillData(AfterFillDataTMVOSALDOCOM));
        }

        public Ldx_DbDataTable ListaItensPedido(String codigo)
        {
            // SUBTOTAL is quantity times sale price per line. The LEFT JOIN keeps items with an
            // unknown product and shows their code as the description.
            String vSql = " SELECT TMVSITE.CDPROD AS PRODUTO" +
                          "        ,IFNULL(TMVOPROD.DSITEM, TMVSITE.CDPROD) AS DESCRICAO" +
                          "        ,TMVSITE.QTDVND AS QUANTIDADE" +
                          "        ,TMVSITE.VLVEND AS VENDA" +
                          "        ,(TMVSITE.QTDVND * TMVSITE.VLVEND) AS SUBTOTAL" +
                          "  FROM TMVSITE LEFT JOIN TMVOPROD" +
                          "  ON (TMVSITE.CDPROD = TMVOPROD.CDPROD)" +
                          "  WHERE TMVSITE.CDPED = '" + TextoSql(codigo) + "'" +
                          " ORDER BY TMVOPROD.DSITEM ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVSITE");
        }
        #endregion

        #region Cria Tabelas
        public static Boolean CreateTable()
        {
            // Defines TMVSEQP's columns and sizes. OpenUpgradeTable creates or upgrades the table,
            // and the engine is disposed on both the failure and success paths.
            Ldx_EngineTable vEngTable = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSEQP");

            vEngTable.AddField(new Ldx_Field("CDEQP", Ldx_Enum.DataTypes.String, 25, 0, false, "", true, false));
            vEngTable.AddField(new Ldx_Field("CDPAI", Ldx_Enum.DataTypes.String, 25, 0, false, "", false, false));
            vEngTable.AddField(new Ldx_Field("CDUNID", Ldx_Enum.DataTypes.String, 25, 0, false, "", false, false));
            vEngTable.AddField(new Ldx_Field("CDCNX", Ldx_Enum.DataTypes.String, 25, 0, false, "", false, false));
            vEngTable.AddField(new Ldx_Field("DSNOME", Ldx_Enum.DataTypes.String, 20, 0, false, "", false, false));
            vEngTable.AddField(new Ldx_Field("IDCRG", Ldx_Enum.DataTypes.String, 1, 0, false, "0", false, false));

            if (!vEngTable.OpenUpgradeTable())
            {
                vEngTable.Dispose();
                return false;
            }
            vEngTable.Dispose();

            // The TMVSEQPCARGA table, which Incluir writes to, is handled only after TMVSEQP
            // succeeded. The method returns false on the first table that fails.
            vEngTable = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSEQPCARGA");

            vEngTable.AddField(new Ldx_Field("CDEQP", Ldx_Enum.DataTypes.String, 25, 0, false, "", true, false));

            if (!vEngTable.OpenUpgradeTable())
            {
                vEngTable.Dispose();
                return false;
            }
            vEngTable.Dispose();

            return true;
        }
        #endregion

        public Ldx_DbDataTable ListaCabPedStatus(Equipe.TPBUSCA busca, String texto, Boolean filtrardata, DateTime datainicial, DateTime datafinal)
        {
            // Lists orders from all teams with status text: '1' NÃO TRANSM., '2' TRANSM., '4'
            // DESC., '8' ABERTO, and anything else SEM DESCRICAO. LEFT JOINs fill in placeholders
            // for missing client, payment, team or priority records.
            String vSql = " SELECT DISTINCT " +
                          "  CAB.CDPED AS CDPED, " +
                          "  CAB.CDCL AS CDCL, " +
                          "  IFNULL(CLI.DSRAZ, '<SEM RAZÃO SOCIAL>') AS DSRAZ, " +
                          "  IFNULL(CLI.DSFAN, '<SEM NOME FANTASIA>') AS DSFAN, " +
                          "  CAB.CDFRM AS CDFRM, " +
                          "  IFNULL(FRM.DSFRM , '<SEM FORMA PGTO.>') AS DSFRM, " +
                          "  CAB.CDCNPG AS CDCNPG, " +
                          "  IFNULL(CND.DSCNPG,'<SEM COND. PGTO>') AS DSCNPG, " +
                          "  CAB.CDEQP AS CDEQP, " +
                          "  IFNULL(EQP.DSNOME, '<SEM EQUIPE>') AS DSEQP, " +
                          "  CAB.CDPRIO AS CDPRIO, " +
                          "  IFNULL(PRIO.DESPRI, '<SEM PRIORIDADE>') AS DSPRI, " +
                          GlobalVars.Conexao.DateTimeUnixToDateTime("CAB.DTCRIA") + " AS DTPED, " +
                          GlobalVars.Conexao.DateTimeUnixToDateTime("CAB.DTFAT") + " AS DTFAT, " +
                          "  CAB.VLPED AS VLPED, " +
                          "  CAB.DSOBSI AS DSOBSI, " +
                          "  CAB.DSOBSN AS DSOBSN, " +
                          "  CAB.DTPROC AS DTPROC, " +
                          "  CAB.NUPROC AS NUPROC, " +
                          "  CAB.IDEXP AS IDEXP, " +
                          "  CAB.IDSTS AS IDSTS, " +
                          "  CAB.DSMSEX AS DSMSEX, " +
                          "  CAB.CDMW AS CDMW, " +
                          "  (CASE WHEN CAB.IDSTS = '1' THEN 'NÃO TRANSM.' " +
                          "        WHEN CAB.IDSTS = '2' THEN 'TRANSM.' " +
                          "        WHEN CAB.IDSTS = '4' THEN 'DESC.' " +
                          "        WHEN CAB.IDSTS = '8' THEN 'ABERTO' " +
                          "  ELSE 'SEM DESCRICAO' " +
                          "  END) AS STATUS " +
                          "  FROM TMVSCAB CAB " +
                          "  LEFT JOIN TMVOCLI CLI " +
                          "  ON CLI.CDCL = CAB.CDCL " +
                          "  LEFT JOIN TMVOFORMASPGTO FRM " +
                          "  ON FRM.CDFRM = CAB.CDFRM " +
                          "  LEFT JOIN TMVOCNDPGTO CND " +
                          "  ON CND.CDCNPG = CAB.CDCNPG " +
                          "  LEFT JOIN TMVSEQP EQP " +
                          "  ON EQP.CDEQP = CAB.CDEQP " +
                          "  LEFT JOIN TMVSPRIO PRIO " +
                          "  ON PRIO.CDPRIO = CAB.CDPRIO ";
            // Each defined TPBUSCA value adds exactly one WHERE. An empty text with RAZAO or
            // FANTASIA becomes LIKE '%%', which still drops orders whose client record is missing
            // because the name is null there. CODIGO with empty text matches CDCL = ''.
            if (busca == TPBUSCA.CODIGO)
            {
                vSql += " WHERE CAB.CDCL = '" + new Ldx_Object(texto ?? "").DelSql().AsString + "' ";
            }
            else
                if (busca == TPBUSCA.RAZAO)
                {
                vSql += " WHERE CLI.DSRAZ LIKE '%" + new Ldx_Object(texto ?? "").DelSql().AsString + "%' ";
            }
            else
                if (busca == TPBUSCA.FANTASIA)
            {
                vSql += " WHERE CLI.DSFAN LIKE '%" + new Ldx_Object(texto ?? "").DelSql().AsString + "%' ";
            }

            // Appended with AND, so it depends on the WHERE added above. BETWEEN includes both
            // ends: datainicial as given, with its time part, through datafinal plus exactly one
            // day.
            if (filtrardata)
            {
                vSql += " AND CAB.DTCRIA BETWEEN " + GlobalVars.Conexao.DateTimeToDateTimeUnix(datainicial) + " AND " + GlobalVars.Conexao.DateTimeToDateTimeUnix(datafinal.AddDays(1));
            }

            vSql += " ORDER BY CAB.DTCRIA DESC ";

            // AjustaDataType adds DTPED and DTFAT date columns, the names of the two converted
            // date aliases above.
            return GlobalVars.Conexao.SelectTable(vSql, "TMVSCAB", new Ldx_DbConnection.AfterFillData(AjustaDataType));
        }
        /// <summary>
        /// Static so it can be handed as the AfterFillData callback to both SelecionaPedidosRetorno
        /// and ListaCabPedStatus.
        /// </summary>
        public static void AjustaDataType(Ldx_DbDataTable _dt)
        {
            _dt.AddCollumn("DTPED", Ldx_Enum.DataTypes.Date, DateTime.Now);
            _dt.AddCollumn("DTFAT", Ldx_Enum.DataTypes.Date, DateTime.Now);
        }
        public Ldx_DbDataTable ListaItensPedStatus(String _nropedido)
        {
            // PCDSAC is concatenated with '%' in SQL, so it comes back as text; for example 5
            // becomes "5%". DSITEM is null when the product is missing, because of the LEFT JOIN.
            String vSql = " SELECT " +
                          "  ITE.CDPED AS CDPED, " +
                          "  ITE.CDPROD AS CDPROD, " +
                          "  PRD.DSITEM AS DSITEM, " +
                          "  ITE.QTDVND AS QTDVND, " +
                          "  ITE.VLTAB AS VLTAB, " +
                          "  ITE.VLVEND AS VLVEND, " +
                          "  ITE.PCDSAC || '%' AS PCDSAC, " +
                          "  ITE.VLTOT AS VLTOT, " +
                          "  ITE.DSUNID AS DSUNID, " +
                          "  ITE.PCDSMX AS PCDSMX, " +
                          "  ITE.VLTBDC AS VLTBDC, " +
                          "  ITE.IDPROM AS IDPROM " +
                           "  FROM TMVSITE ITE " +
                           "  LEFT JOIN TMVOPROD PRD " +
                           "  ON PRD.CDPROD = ITE.CDPROD " +
                           "  WHERE ITE.CDPED = '" + TextoSql(_nropedido) + "' " +
                           "  ORDER BY DSITEM ";
            return GlobalVars.Conexao.SelectTable(vSql, "TMVSITE");
        }
        /// <summary>
        /// Column field names must match the aliases from ListaCabPedStatus (STATUS, DTPED, DSRAZ,
        /// VLPED, DSCNPG, DSFRM). The draw procedure is assigned before LinkDataSet is called.
        /// </summary>
        public void MontarGridCabStsPed(Ldx_DataGrid _GRIDCAB)
        {
            _GRIDCAB.AddCollumn("Status", "STATUS", 23);
            _GRIDCAB.AddCollumn("Data", "DTPED", 45, "01/01/1900 00:00:00", "dd/MM/yyyy HH:mm:ss");
            _GRIDCAB.AddCollumn("Cliente", "DSRAZ", 70);
            _GRIDCAB.AddCollumn("Valor", "VLPED", 30, "R$ 0,00", "c2", System.Windows.Forms.HorizontalAlignment.Right);
            _GRIDCAB.AddCollumn("Cond.Pgto.", "DSCNPG", 50);
            _GRIDCAB.AddCollumn("Forma.Pgto.", "DSFRM", 50);
            _GRIDCAB.FullRowSelect = true;
            _GRIDCAB.InvertSelectColor = true;
            _GRIDCAB.PaintGrid = true;
            _GRIDCAB.LdxDrawProcedure = new Ldx_DataGrid.Ldx_DataGridDrawRows(LdxDrawProcedureCabStsPed);
            _GRIDCAB.LinkDataSet();
        }
        /// <summary>
        /// Ignores the column and row and sets black text on a white background for every cell,
        /// creating new brushes on each call.
        /// </summary>
        private static void LdxDrawProcedureCabStsPed(String _colname, int row, ref Brush backcolorsel, ref Brush forecolorsel, ref Font font)
        {
            Brush vForeCor = new SolidBrush(Color.Black);
            Brush vBackCor = new SolidBrush(Color.White);

            backcolorsel = vBackCor;
            forecolorsel = vForeCor;
        }

        /// <summary>
        /// Binds to the aliases from ListaItensPedStatus. Desc. shows the PCDSAC text that already
        /// carries the '%' sign.
        /// </summary>
        public void MontarGridIteStsPed(Ldx_DataGrid _GRIDITE)
        {
            _GRIDITE.AddCollumn("Código", "CDPROD", 25);
            _GRIDITE.AddCollumn("Produto", "DSITEM", 75);
            _GRIDITE.AddCollumn("Und.", "DSUNID", 12);
            _GRIDITE.AddCollumn("Qtd.", "QTDVND", 12);
            _GRIDITE.AddCollumn("Vlr.Tab.", "VLTAB", 30, "R$ 0,00", "c2", System.Windows.Forms.HorizontalAlignment.Right);
            _GRIDITE.AddCollumn("Vlr.Vend.", "VLVEND", 30, "R$ 0,00", "c2", System.Windows.Forms.HorizontalAlignment.Right);
            _GRIDITE.AddCollumn("Desc.", "PCDSAC", 20, System.Windows.Forms.HorizontalAlignment.Right);
            _GRIDITE.FullRowSelect = true;
            _GRIDITE.InvertSelectColor = true;
            _GRIDITE.PaintGrid = true;
            _GRIDITE.LdxDrawProcedure = new Ldx_DataGrid.Ldx_DataGridDrawRows(LdxDrawProcedureIteStsPed);
            _GRIDITE.LinkDataSet();
        }
        /// <summary>
        /// Same fixed black-on-white colouring as the header grid, regardless of column or row.
        /// </summary>
        private static void LdxDrawProcedureIteStsPed(String _colname, int row, ref Brush backcolorsel, ref Brush forecolorsel, ref Font font)
        {
            Brush vForeCor = new SolidBrush(Color.Black);
            Brush vBackCor = new SolidBrush(Color.White);

            backcolorsel = vBackCor;
            forecolorsel = vForeCor;
        }
        #endregion
    }
}
