/*
 * Keeps order-return data in local tables: creates the FIX header, FIX item and status tables,
 * copies newly arrived staging headers and items into the FIX tables, queries them for display,
 * and decides which return form to open. The display methods check table existence and row
 * presence through the Existem helpers, store the team in the shared _equipe, prepare Fo_Retorno
 * or Fo_RetornoErro through its Class_ holder and show it modally over the parent. The status
 * value read by IdentificaRetorno chooses between the success and error views.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    #region CONSTRUTORES
    public partial class Retorno
    {
        public Retorno()
        {}
        /// <summary>
        /// Selects the filter in the filtered SelecionaPedidos: CODIGO matches PED.CDCL exactly,
        /// RAZAO matches PED.DSRAZ as a substring.
        /// </summary>
        public enum TPBUSCA
        {
            CODIGO = 0,
            RAZAO = 1
        }
    }
    #endregion CONSTRUTORES

    public partial class Retorno
    {
        #region VARIÁVEIS E CONSTANTES

        /// <summary>
        /// Shared by every display method; each one overwrites it with its equipe argument before
        /// preparing a form, so the latest caller's team is the one used.
        /// </summary>
        private static Equipe _equipe;        
        #endregion VARIÁVEIS E CONSTANTES

        #region PROPRIEDADES
        public static Equipe Equipe
        {
            get { return _equipe; }
            set {_equipe = value;}
        }

        /// <summary>
        /// Not cached: every read runs RetornoSucesso and queries the database again.
        /// </summary>
        static public bool Sucesso
        {
            get { return RetornoSucesso(); }
        }

        #endregion PROPRIEDADES

        #region MÉTODOS
        /// <summary>
        /// Refuses with an alert when status, FIX item and FIX header data are all absent, or when
        /// a status with IDSTS '1' exists but neither FIX table reports rows; otherwise it calls
        /// the private overload with fechar false. Example: a status '1' row plus one FIX header
        /// row passes both tests and goes on to display.
        /// </summary>
        public static void Exibir(System.Windows.Forms.Form FParent, Equipe equipe)
        {          
            Ldx_Cursor.Show();
            if (!ExistemStatusRetorno() && !ExistemItensRetornoFix() && !ExistemCabRetornoFix())
            {
                Ldx_Cursor.Hide();
                Ldx_MBox.Alerta("Não existem dados para visualizar o retorno!");

            }
            else if (ExistemStatusRetornoSucesso() && !ExistemItensRetornoFix() && !ExistemCabRetornoFix())
            {
                Ldx_Cursor.Hide();
                Ldx_MBox.Alerta("Não existem dados para visualizar o retorno!");
            }            
            else
            {
                Ldx_Cursor.Hide();
                Exibir(FParent, equipe, false);                
            }
        }
        
        /// <summary>
        /// The cursor is hidden on every exit before the alert or the modal dialog. The existence
        /// test on TMVSSTSRETORNO must come first because IdentificaRetorno queries that table
        /// without checking it.
        /// </summary>
        private static void Exibir(System.Windows.Forms.Form FParent, Equipe equipe, bool fechar)
        {          
            Ldx_Cursor.Show();
            _equipe = equipe;            
            if (!GlobalVars.Conexao.ExistTable("TMVSSTSRETORNO"))
            {
                Ldx_Cursor.Hide();
                Ldx_MBox.Alerta("Não existem dados para visualizar o retorno!");
                return;
            }
            else if ( IdentificaRetorno() == "1" &&  ExistemCabRetorno())
            {
                // Reached when the status is "1" and the staging header table reports rows; the
                // success view needs both FIX tables, so a missing one ends in an alert.
                if (!GlobalVars.Conexao.ExistTable("TMVSCBPEDRETORNOFIX") || !GlobalVars.Conexao.ExistTable("TMVSITPEDRETORNOFIX"))
                {
                    Ldx_Cursor.Hide();
                    Ldx_MBox.Alerta("Não existem dados para visualizar o retorno!");
                    return;
                }
                else
                {                    
                    // The form is created once and reused by later calls; IniciaForm prepares it
                    // again for the current team.
                    if (Class_Fo_Retorno.Form == null)
                    {
                        Class_Fo_Retorno.Form = new Fo_Retorno();
                    }
                    Class_Fo_Retorno.IniciaForm(_equipe, fechar);
                    Ldx_Cursor.Hide();
                    Ldx_Dialogs.ShowDialog(Class_Fo_Retorno.Form, FParent);
                }
            }
            else if (GlobalVars.Conexao.ExistTable("TMVSSTSRETORNO"))
            {
                // A status other than "1", or a "1" without staging headers, opens the error form
                // with fechar true.
                if (Class_Fo_RetornoErro.Form == null)
                {
                    Class_Fo_RetornoErro.Form = new Fo_RetornoErro();
                }
                Class_Fo_RetornoErro.IniciaForm(_equipe, true);
                Ldx_Cursor.Hide();
                Ldx_Dialogs.ShowDialog(Class_Fo_RetornoErro.Form, FParent);
            }
            else
            {
                Ldx_Cursor.Hide();
                Ldx_MBox.Alerta("Não existem dados para visualizar a mensagem de erro do retorno!");
                return;
            }
        }

        /// <summary>
        /// Opens Fo_Retorno with fechar false only when status rows and FIX header rows both exist;
        /// otherwise it alerts.
        /// </summary>
        public static void ExibirErro(System.Windows.Forms.Form FParent, Equipe equipe)
        {
            Ldx_Cursor.Show();
            _equipe = equipe;
            if (ExistemStatusRetorno() && ExistemCabRetornoFix())
            {
                if (Class_Fo_Retorno.Form == null)
                {
                    Class_Fo_Retorno.Form = new Fo_Retorno();
                }
                Class_Fo_Retorno.IniciaForm(_equipe, false);
                Ldx_Cursor.Hide();
                Ldx_Dialogs.ShowDialog(Class_Fo_Retorno.Form, FParent);
            }
            else
            {
                Ldx_Cursor.Hide();
                Ldx_MBox.Alerta("Não existem dados para visualizar o retorno!");                                
            }
        }

        /// <summary>
        /// Same test as ExibirErro, but the caller supplies fechar.
        /// </summary>
        public static void ExibirSucesso(System.Windows.Forms.Form FParent, Equipe equipe, bool fechar)
        {
            Ldx_Cursor.Show();
            _equipe = equipe;
            if (ExistemStatusRetorno() && ExistemCabRetornoFix())
            {
                if (Class_Fo_Retorno.Form == null)
                {
                    Class_Fo_Retorno.Form = new Fo_Retorno();
                }
                Class_Fo_Retorno.IniciaForm(_equipe, fechar);
                Ldx_Cursor.Hide();
                Ldx_Dialogs.ShowDialog(Class_Fo_Retorno.Form, FParent);
            }
            else
            {
                Ldx_Cursor.Hide();
                Ldx_MBox.Alerta("Não existem dados para visualizar o retorno!");
            }
        }

        /// <summary>
        /// Like the overload above, but it also passes codmw on to IniciaForm.
        /// </summary>
        public static void ExibirSucesso(System.Windows.Forms.Form FParent, Equipe equipe, bool fechar, string codmw)
        {
            Ldx_Cursor.Show();
            _equipe = equipe;
            if (ExistemStatusRetorno() && ExistemCabRetornoFix())
            {
                if (Class_Fo_Retorno.Form == null)
                {
                    Class_Fo_Retorno.Form = new Fo_Retorno();
                }
                Class_Fo_Retorno.IniciaForm(_equipe, fechar, codmw);
                Ldx_Cursor.Hide();
                Ldx_Dialogs.ShowDialog(Class_Fo_Retorno.Form, FParent);
            }
            else
            {
                Ldx_Cursor.Hide();
                Ldx_MBox.Alerta("Não existem dados para visualizar o retorno!");
            }
        }

        #region Select Data
        /// <summary>
        /// Given as the AfterFillData callback of both order selects, so it runs after the table is
        /// filled; it registers DTPED with the Date type, matching the alias both queries give to
        /// the converted PED.DTPED.
        /// </summary>
        public static void AjustaDataType(Ldx_DbDataTable _dt)
        {          
            _dt.AddCollumn("DTPED", Ldx_Enum.DataTypes.Date, DateTime.Now);
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its SQL string literal: O'BRIEN becomes
        /// O''BRIEN. Null is returned as null, and concatenating null in C# gives an empty string,
        /// so a null filter compares against ''.
        /// </summary>
        private static string EscapaTexto(string texto)
        {
            return texto == null ? null : texto.Replace("'", "''");
        }

        /// <summary>
        /// Lists every FIX order by CDPED. The INNER JOIN on TMVOCLI drops orders whose client row
        /// is absent. The LEFT JOINs keep orders without a matching payment condition or form, and
        /// IFNULL then shows the raw code instead of the description. IDIMP and IDRET become fixed
        /// status text, with SEM DESCRICAO for any value outside 1 to 3.
        /// </summary>
        public static Ldx_DbDataTable SelecionaPedidos()
        {
            string _sql = " SELECT " + GlobalVars.Conexao.DateTimeUnixToDateTime("PED.DTPED") + " AS DTPED, " +
                                 " PED.CDPED, PED.VLPED, DSMSG, " +                                 
                                 " IFNULL(CL.DSRAZ, PED.CDCL) AS DSRAZ, " + 
                                 " IFNULL(COND.DSCNPG, PED.CDCNPG) AS DSCNPG, " + 
                                 " IFNULL(FRM.DSFRM, PED.CDFRM) AS DSFRM, " + 
                                 " (CASE WHEN PED.IDIMP = 1 THEN 'PEDIDO PODE SER PROCESSADO MAS AINDA NÃO FOI IMPORTADO PELO SISTEMA WINTHOR'                      " +
                                 "       WHEN PED.IDIMP = 2 THEN 'PEDIDO FOI PROCESSADO PELO SISTEMA WINTHOR'                                              " +
                                 "       WHEN PED.IDIMP = 3 THEN 'PEDIDO LIBERADO PARA LEITURA NOVAMENTE (REJEITADO ANTERIORMENTE)'                        " +
                                 "       ELSE 'SEM DESCRICAO' " +
                                 "       END) AS IDIMP, " +
                                 " (CASE WHEN PED.IDRET = 1 THEN 'PEDIDO AINDA NAO IMPORTADO PELO WINTHOR' " +
                                 "       WHEN PED.IDRET = 2 THEN 'PEDIDO JA IMPORTADO COM SUCESSO PELO WINTHOR' " +
                                 "       WHEN PED.IDRET = 3 THEN 'PEDIDO JA PROCESSADO, MAS AINDA NAO FOI GRAVADO POIS FOI REJEITADO' " +
                                 "       ELSE 'SEM DESCRICAO' " +
                                 "       END) AS IDRET " +                                 
                         " FROM TMVSCBPEDRETORNOFIX PED INNER JOIN TMVOCLI CL " +
                         " ON(PED.CDCL = CL.CDCL) " +
                         " LEFT JOIN TMVOCNDPGTO COND " +
                         " ON(PED.CDCNPG = COND.CDCNPG) " + 
                         " LEFT JOIN TMVOFORMASPGTO FRM " +
                         " ON(PED.CDFRM = FRM.CDFRM) " +                                                  
                         " ORDER BY PED.CDPED ";
            return GlobalVars.Conexao.SelectTable(_sql, "TMVSCBPEDRETORNOFIX", new Ldx_DbConnection.AfterFillData(AjustaDataType));
        }

        public static Ldx_DbDataTable SelecionaPedidos(TPBUSCA busca, string texto, DateTime datainicial, DateTime datafinal, bool filtrardata)
        {
            // DSRAZ comes from the FIX row itself, and the return description falls back to 'Sem
            // Descrição' when CDRET has no match in TMVSRET.
            string _sql = " SELECT  PED.CDPED AS CDPED, " + GlobalVars.Conexao.DateTimeUnixToDateTime("PED.DTPED") + " AS DTPED, " +
                                 " PED.VLPED, " +                                  
                                 " PED.DSRAZ AS DSRAZ, " +                                 
                                 " IFNULL(RET.DSRET, 'Sem Descrição') AS DSRET, " +                                 
                                 " PED.DSMSG, " +                                        
                                 " PED.CDMW " +
                         " FROM TMVSCBPEDRETORNOFIX PED " +
                         " LEFT JOIN TMVSRET RET " +
                         " ON(PED.CDRET = RET.CDRET) ";
            if (busca == TPBUSCA.CODIGO)
            {
                _sql += " WHERE PED.CDCL = '" + EscapaTexto(texto) + "' ";
            }
            else if (busca == TPBUSCA.RAZAO)
            {
                _sql += " WHERE PED.DSRAZ LIKE '%" + EscapaTexto(texto) + "%' ";
            }
            // The date clause starts with AND, joining the WHERE added by the CODIGO or RAZAO
            // branch.
            if ( filtrardata )
            {
               // BETWEEN is inclusive and the upper bound is the day after datafinal, so the whole
               // final day is covered: with datafinal at day D 00:00 the bound is D+1 00:00, and
               // an order at 18:30 on D is included.
               _sql += " AND PED.DTPED BETWEEN " + GlobalVars.Conexao.DateTimeToDateTimeUnix(datainicial) + " AND " + GlobalVars.Conexao.DateTimeToDateTimeUnix(datafinal.AddDays(1)); 
            }
            // Newest orders first.
            _sql += " ORDER BY PED.DTPED DESC ";            
            return GlobalVars.Conexao.SelectTable(_sql, "TMVSCBPEDRETORNOFIX", new Ldx_DbConnection.AfterFillData(AjustaDataType));
        }

        /// <summary>
        /// Returns one order's items sorted by DSITEM. No AfterFillData callback is passed because
        /// the result has no DTPED column. A null order number becomes an empty literal and matches
        /// CDPED = ''.
        /// </summary>
        public static Ldx_DbDataTable SelecionaItemPedidos(string _nropedido)
        {
            string _sql = " SELECT ITE.CDPED, " +
                                 " ITE.CDPROD AS CDPROD, " +                                  
                                 " ITE.QTDVND AS QTDVND, " +
                                 " ITE.QTDATE AS QTDATE, " +
                                 " ITE.QTFALT AS QTFALT, " +
                                 " ITE.DSMSG AS DSMSG, " +                                                                                                                       
                                 " ITE.DSITEM AS DSITEM" +
                         " FROM TMVSITPEDRETORNOFIX ITE " +                            
                         " WHERE ITE.CDPED = '" + EscapaTexto(_nropedido) + "' " +                                                 
                         " ORDER BY ITE.DSITEM ";
            return GlobalVars.Conexao.SelectTable(_sql, "TMVSITPEDRETORNOFIX");
        }
        #endregion Select Data
        #endregion MÉTODOS

        /// <summary>
        /// Returns the trimmed IDSTS that the reader exposes, or "" when the status table has no
        /// rows. The table must already exist; the callers shown check that first.
        /// </summary>
        public static string IdentificaRetorno()
        {
            string retorno = "";
                string SQLSts = " SELECT IDSTS " +
                                " FROM TMVSSTSRETORNO ";
                using (Ldx_DbDataReader drd_retorno = GlobalVars.Conexao.SelectReader(SQLSts))
                {
                    if (!drd_retorno.IsEmpty)
                    {
                        retorno = drd_retorno.FieldByName("IDSTS").AsString.Trim();
                    }
                    drd_retorno.Close();
                }
            return retorno;
        }

        /// <summary>
        /// Returns false when the status table is missing. Otherwise it returns true only for
        /// status "1"; an empty table yields "" and so false.
        /// </summary>
        internal static bool RetornoSucesso()
        {
            if (!GlobalVars.Conexao.ExistTable("TMVSSTSRETORNO"))
            {
                return false;
            }
            else
            {
                return IdentificaRetorno() == "1";
            }
        }

        /// <summary>
        /// Moves new return data from the staging tables into the FIX tables. A header is copied
        /// only if its CDMW is not already in the FIX table, so a second run skips orders copied
        /// before. Items are copied only when at least one header was inserted, and only for orders
        /// with no items in the FIX table yet. Returns true only when both inserts add rows, so a
        /// run that writes headers but no items still returns false.
        /// </summary>
        public static bool AtualizarTabelasRetorno()
        {
            if (!GlobalVars.Conexao.ExistTable("TMVSCBPEDRETORNO"))
            {
                return false;
            }

            if (!GlobalVars.Conexao.ExistTable("TMVSITPEDRETORNO"))
            {
                return false;
            }

            string SQLCB = " INSERT INTO TMVSCBPEDRETORNOFIX " +
                                        " ( CDPED, CDCL, DSRAZ, CDMW, CDRET, DTPED, VLPED, DTPROC, DSMSG ) " +
                                        " SELECT " +
                                        "    CDPED, CDCL, DSRAZ, CDMW, CDRET, DTPED, VLPED, DTPROC, DSMSG  " +
                                        " FROM TMVSCBPEDRETORNO " +
                                        " WHERE CDMW NOT IN ( SELECT CDMW FROM TMVSCBPEDRETORNOFIX ) ";
            if (GlobalVars.Conexao.Execute(SQLCB) > 0)
            {
                string SQLITE = " INSERT INTO TMVSITPEDRETORNOFIX " +
                             " ( CDPED, CDPROD, DSITEM, QTDVND, QTDATE, QTFALT, DSMSG ) " +
                             " SELECT " +
                             "    CDPED, CDPROD, DSITEM, QTDVND, QTDATE, QTFALT, DSMSG " +
                             " FROM TMVSITPEDRETORNO " +
                             " WHERE CDPED NOT IN ( SELECT CDPED FROM TMVSITPEDRETORNOFIX ) ";

                return GlobalVars.Conexao.Execute(SQLITE) > 0;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the staging header table exists and Select on it returns true; a
        /// missing table returns false before any query runs.
        /// </summary>
        public static bool ExistemCabRetorno()
        {
            if (!GlobalVars.Conexao.ExistTable("TMVSCBPEDRETORNO"))
            {
                return false;
            }
            else
            {
                string _sql = "SELECT CDRET FROM TMVSCBPEDRETORNO";
                return GlobalVars.Conexao.Select(_sql);
            }
        }

        /// <summary>
        /// Same pattern for the staging item table.
        /// </summary>
        public static bool ExistemItensRetorno()
        {
            if (!GlobalVars.Conexao.ExistTable("TMVSITPEDRETORNO"))
            {
                return false;
            }
            else
            {
                string _sql = "SELECT CDPED FROM TMVSITPEDRETORNO";
                return GlobalVars.Conexao.Select(_sql);
            }
        }

        /// <summary>
        /// Same pattern for the FIX header table. The display methods use it to decide whether the
        /// success form has anything to show.
        /// </summary>
        public static bool ExistemCabRetornoFix()
        {
            if (!GlobalVars.Conexao.ExistTable("TMVSCBPEDRETORNOFIX"))
            {
                return false;
            }
            else
            {
                string _sql = "SELECT CDRET FROM TMVSCBPEDRETORNOFIX";
                return GlobalVars.Conexao.Select(_sql);
            }
        }

        /// <summary>
        /// Same pattern for the FIX item table.
        /// </summary>
        public static bool ExistemItensRetornoFix()
        {
            if (!GlobalVars.Conexao.ExistTable("TMVSITPEDRETORNOFIX"))
            {
                return false;
            }
            else
            {
                string _sql = "SELECT CDPED FROM TMVSITPEDRETORNOFIX";
                return GlobalVars.Conexao.Select(_sql);
            }
        }

        /// <summary>
        /// Same pattern for the status table, whatever its IDSTS value.
        /// </summary>
        public static bool ExistemStatusRetorno()
        {
            if (!GlobalVars.Conexao.ExistTable("TMVSSTSRETORNO"))
            {
                return false;
            }
            else
            {
                string _sql = "SELECT CDRET FROM TMVSSTSRETORNO";
                return GlobalVars.Conexao.Select(_sql);
            }
        }

        /// <summary>
        /// Limits the status check to rows with IDSTS '1', the value that IdentificaRetorno and
        /// RetornoSucesso compare against.
        /// </summary>
        public static bool ExistemStatusRetornoSucesso()
        {
            if (!GlobalVars.Conexao.ExistTable("TMVSSTSRETORNO"))
            {
                return false;
            }
            else
            {
                string _sql = "SELECT CDRET FROM TMVSSTSRETORNO WHERE IDSTS = '1'";
                return GlobalVars.Conexao.Select(_sql);
            }
        }

        /// <summary>
        /// Empties the two staging tables, skipping any that does not exist. The FIX and status
        /// tables are left as they are, so data already copied by AtualizarTabelasRetorno can still
        /// be viewed.
        /// </summary>
        public static void RemoverRetornos()
        {
            string _sql="";
            if (GlobalVars.Conexao.ExistTable("TMVSCBPEDRETORNO"))
            {
                _sql = " DELETE FROM TMVSCBPEDRETORNO ";
                GlobalVars.Conexao.Execute(_sql);
            }
            if (GlobalVars.Conexao.ExistTable("TMVSITPEDRETORNO"))
            {
                _sql = " DELETE FROM TMVSITPEDRETORNO ";
                GlobalVars.Conexao.Execute(_sql);
            }
        }
        
        /// <summary>
        /// Creates or upgrades the FIX header table through OpenUpgradeTable and disposes the
        /// engine table on both paths. When that step fails it returns false without building
        /// indexes. Each index is created only if absent, so repeated calls add no duplicates;
        /// Execute results are not checked, so this returns true even when an index statement
        /// fails.
        /// </summary>
        public static bool CreateTableCabRetorno()
        {
            Ldx_EngineTable table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSCBPEDRETORNOFIX");

            table.AddField(new Ldx_Field("CDPED", Ldx_Enum.DataTypes.Text, 25, 0, true, "0", true, false));
            table.AddField(new Ldx_Field("CDMW", Ldx_Enum.DataTypes.Text, 40, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("CDCL", Ldx_Enum.DataTypes.Text, 25, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("DSRAZ", Ldx_Enum.DataTypes.Text, 50, 0, false, "", false, false));
            table.AddField(new Ldx_Field("CDRET", Ldx_Enum.DataTypes.Text, 25, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("VLPED", Ldx_Enum.DataTypes.Float, 15, 4, false, "0", false, false));
            table.AddField(new Ldx_Field("DTPED", Ldx_Enum.DataTypes.Date, 10, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("DTPROC", Ldx_Enum.DataTypes.Date, 10, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("DSMSG", Ldx_Enum.DataTypes.Text, 300, 0, false, "", false, false));      
            // CDCNPG, CDFRM, IDIMP and IDRET feed the joins and CASE texts of the unfiltered
            // SelecionaPedidos; AtualizarTabelasRetorno does not copy them.
            table.AddField(new Ldx_Field("CDCNPG", Ldx_Enum.DataTypes.Text, 25, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("CDFRM", Ldx_Enum.DataTypes.Text, 25, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("IDIMP", Ldx_Enum.DataTypes.Integer, 10, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("IDRET", Ldx_Enum.DataTypes.Integer, 10, 0, false, "0", false, false));

            if (!table.OpenUpgradeTable())
            {
                table.Dispose();
                return false;
            }

            table.Dispose();

            string SQLIndex = "CREATE INDEX TMVSCBPEDRETORNOFIXCDCL ON TMVSCBPEDRETORNOFIX (CDCL)";
            if (!GlobalVars.Conexao.ExistIndex("TMVSCBPEDRETORNOFIXCDCL"))
            {
                GlobalVars.Conexao.Execute(SQLIndex);
            }

            SQLIndex = "CREATE INDEX TMVSCBPEDRETORNOFIXDSRAZ ON TMVSCBPEDRETORNOFIX (DSRAZ)";
            if (!GlobalVars.Conexao.ExistIndex("TMVSCBPEDRETORNOFIXDSRAZ"))
            {
                GlobalVars.Conexao.Execute(SQLIndex);
            }

            SQLIndex = "CREATE INDEX TMVSCBPEDRETORNOFIXDTPED ON TMVSCBPEDRETORNOFIX (DTPED)";
            if (!GlobalVars.Conexao.ExistIndex("TMVSCBPEDRETORNOFIXDTPED"))
            {
                GlobalVars.Conexao.Execute(SQLIndex);
            }
            return true;
        }
        
        /// <summary>
        /// Uses the same create-or-upgrade and index steps for the item table; its only index is on
        /// CDPED, the column that SelecionaItemPedidos and the item copy's NOT IN filter look up.
        /// </summary>
        public static bool CreateTableIteRetorno()
        {
            Ldx_EngineTable table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSITPEDRETORNOFIX");

            table.AddField(new Ldx_Field("CDPED", Ldx_Enum.DataTypes.Text, 25, 0, true, "0", true, false));
            table.AddField(new Ldx_Field("CDPROD", Ldx_Enum.DataTypes.Text, 25, 0, true, "0", true, false));
            table.AddField(new Ldx_Field("DSITEM", Ldx_Enum.DataTypes.Text, 100, 0, false, "", false, false));
            table.AddField(new Ldx_Field("QTDVND", Ldx_Enum.DataTypes.Float, 15, 4, false, "0", false, false));
            table.AddField(new Ldx_Field("QTDATE", Ldx_Enum.DataTypes.Float, 15, 4, false, "0", false, false));
            table.AddField(new Ldx_Field("QTFALT", Ldx_Enum.DataTypes.Float, 15, 4, false, "0", false, false));
            table.AddField(new Ldx_Field("DSMSG", Ldx_Enum.DataTypes.Text, 300, 0, false, "", false, false));                        
            
            if (!table.OpenUpgradeTable())
            {
                table.Dispose();
                return false;
            }
            table.Dispose();

            string SQLIndex = "CREATE INDEX TMVSITPEDRETORNOFIXCDPED ON TMVSITPEDRETORNOFIX (CDPED)";
            if (!GlobalVars.Conexao.ExistIndex("TMVSITPEDRETORNOFIXCDPED"))
            {
                GlobalVars.Conexao.Execute(SQLIndex);
            }
            return true;
        }

        /// <summary>
        /// Builds the status table that IdentificaRetorno and the status checks read; IDSTS is one
        /// character long, so a status is a single code such as "1".
        /// </summary>
        public static bool CreateTableStsRetorno()
        {
            Ldx_EngineTable table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSSTSRETORNO");

            table.AddField(new Ldx_Field("CDRET", Ldx_Enum.DataTypes.Integer, 10, 0, false, "", false, false));            
            table.AddField(new Ldx_Field("IDSTS", Ldx_Enum.DataTypes.Text, 1, 0, true, "0", true, false));
            table.AddField(new Ldx_Field("DSMSG", Ldx_Enum.DataTypes.Text, 300, 0, false, "", false, false));

            if (!table.OpenUpgradeTable())
            {
                table.Dispose();
                return false;
            }

            table.Dispose();

            string SQLIndex = "CREATE INDEX TMVSSTSRETORNOCDRET ON TMVSSTSRETORNO (CDRET)";
            if (!GlobalVars.Conexao.ExistIndex("TMVSSTSRETORNOCDRET"))
            {
                GlobalVars.Conexao.Execute(SQLIndex);
            }
            return true;
        }
    }
}
