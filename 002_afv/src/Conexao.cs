/*
 * Loads and saves the settings of one connection code, kept in table TMVSLMMC and joined with
 * TMVSCONEXAO, and keeps the default code in the single-row TMVSLMMCCFG. The parameterless
 * constructor reads that default code and the other takes one; both call Load, and IsEmpty records
 * that no row was found, which makes Gravar choose INSERT over UPDATE. Both write paths then point
 * TMVSLMMCCFG at the saved code. SQL text is built by concatenation, with Sql doubling single
 * quotes in text values. CreateTables creates or upgrades the three tables and seeds each with a
 * row for code 1 when it reports no rows.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Windows.Data;
using System.Xml.Schema;
using System.Landix;

namespace afv
{
    public class Conexao
    {
        // exec flags of a transmission: the day closing sends its file and asks for the reply.
        public enum TPRetorno { RETORNO_FECHAMENTODIA = ralraro.MMC.fe_SendInput | ralraro.MMC.fe_InputZipedToUpload | ralraro.MMC.fe_HasOutput }

        //cdconex da configuracao	//se alterar alterar no sql
        private int _codigo = 0;

        private string _provedor = "LMMS";

        private bool _bpabx = false;

        private string _pabx = "0,";

        private string _fone = "";

        private string _empresa = "";

        private string _servidor = "";

        private string _porta = "";

        private string _secret = "";

        private int _perfil = 0;

        private string _usuario = "";

        private string _senha = "";

        private string _user = "";

        private string _pass = "";

        private bool _brede = false;

        private bool _bsmartfone = false;

        private string _rede = "";

        /// <summary>
        /// Set only by the constructors, as the inverse of Load's result; Gravar reads it to pick
        /// INSERT or UPDATE.
        /// </summary>
        private bool _isempty = true;

        /// <summary>
        /// Read-only: fixed by the constructor and used in every WHERE and in the INSERT.
        /// </summary>
        public int Codigo
        {
            get { return _codigo; }
        }

        public string Provedor
        {
            get { return _provedor; }
            set { _provedor = value; }
        }

        public bool UsaPABX
        {
            get { return _bpabx; }
            set { _bpabx = value; }
        }

        public string PABX
        {
            get { return _pabx; }
            set { _pabx = value; }
        }

        public string Telefone
        {
            get { return _fone; }
            set { _fone = value; }
        }

        public string Empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }

        public string Servidor
        {
            get { return _servidor; }
            set { _servidor = value; }
        }

        public string Porta
        {
            get { return _porta; }
            set { _porta = value; }
        }

        public string Secret
        {
            get { return _secret; }
            set { _secret = value; }
        }

        public int Perfil
        {
            get { return _perfil; }
            set { _perfil = value; }
        }

        public string UsuarioDial
        {
            get { return _usuario; }
            set { _usuario = value; }
        }

        public string SenhaDial
        {
            get { return _senha; }
            set { _senha = value; }
        }

        public string UsuarioLMMC
        {
            get { return _user; }
            set { _user = value; }
        }

        public string SenhaLMMC
        {
            get { return _pass; }
            set { _pass = value; }
        }

        public bool LoginOn
        {
            get { return _brede; }
            set { _brede = value; }
        }

        public bool SmartFone
        {
            get { return _bsmartfone; }
            set { _bsmartfone = value; }
        }

        public string Rede
        {
            get { return _rede; }
            set { _rede = value; }
        }

        public bool IsEmpty
        {
            get { return _isempty; }
        }

        /// <summary>
        /// Reads the default code from TMVSLMMCCFG, which is 1 when that table has no row, then
        /// loads its settings.
        /// </summary>
        public Conexao()
        {
            //carrega o cadastro padrao
            _codigo = GetCodLmmcCfg();

            _isempty = !Load();
        }

        /// <summary>
        /// With no matching row every field keeps its initial value and IsEmpty is true, so Gravar
        /// will insert a row for this code.
        /// </summary>
        public Conexao(int codigo)
        {
            _codigo = codigo;

            _isempty = !Load();
        }


        /// <summary>
        /// Lists each connection code with its description, sorted by description, as a table named
        /// TMVSCONEXAO.
        /// </summary>
        public static Ldx_DbDataTable SelecionaConexao()
        {
            string strSql =
                " SELECT CDCNX, " +
                "        DSCNX " +
                " FROM TMVSCONEXAO " +
                " ORDER BY DSCNX ";

            return GlobalVars.Conexao.SelectTable(strSql, "TMVSCONEXAO");
        }

        //escapa as aspas simples para uso em literal sql
        private static string Sql(string valor)
        {
            // Null becomes an empty string and each single quote is doubled, so d'agua becomes
            // d''agua inside a quoted SQL literal.
            return valor == null ? "" : valor.Replace("'", "''");
        }


        /// <summary>
        /// Fills the fields from the first row found for _codigo and returns true, or returns false
        /// and leaves them as they were.
        /// </summary>
        private bool Load()
        {
            bool bret = false;

            // Although the join is LEFT, the WHERE tests a TMVSLMMC column, so a code present only
            // in TMVSCONEXAO gives no row. Phone, port, secret and server fall back to the
            // TMVSCONEXAO values when the TMVSLMMC column is NULL; the other columns come from
            // TMVSLMMC alone.
            string strsql =
                " SELECT LMMS.CDPERF, " +
                "        LMMS.DIALPS, " +
                "        LMMS.CDRED, " +
                "        LMMS.DIALUS, " +
                "        LMMS.DSEMP, " +
                "        LMMS.IDPABX, " +
                "        LMMS.NUPABX, " +
                " IFNULL(LMMS.NUTEL, CONEX.DSTEL) AS NUTEL, " +
                "        LMMS.PASS, " +
                " IFNULL(LMMS.PORTA, CONEX.PORTA) AS PORTA, " +
                "        LMMS.PRVD, " +
                " IFNULL(LMMS.SECRET, CONEX.SECRET) AS SECRET, " +
                " IFNULL(LMMS.SERVER, CONEX.SERVER) AS SERVER, " +
                "        LMMS.IDRED, " +
                "        LMMS.IDSMT, " +
                "        LMMS.USER " +
                " FROM TMVSCONEXAO CONEX LEFT JOIN TMVSLMMC LMMS " +
                " ON (CONEX.CDCNX = LMMS.CDCNX ) " +
                " WHERE LMMS.CDCNX = " + _codigo.ToString();

            Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(strsql);

            if (!dr.IsEmpty)
            {
                _provedor = dr.FieldByName("PRVD").AsString;

                _bpabx = dr.FieldByName("IDPABX").AsBoolean;

                _pabx = dr.FieldByName("NUPABX").AsString;

                _fone = dr.FieldByName("NUTEL").AsString;

                _empresa = dr.FieldByName("DSEMP").AsString;

                _servidor = dr.FieldByName("SERVER").AsString;

                _porta = dr.FieldByName("PORTA").AsString;

                _secret = dr.FieldByName("SECRET").AsString;

                _perfil = dr.FieldByName("CDPERF").AsInteger;

                _usuario = dr.FieldByName("DIALUS").AsString;

                _senha = dr.FieldByName("DIALPS").AsString;

                // The user is lowercased here and again by Editar and Incluir, so a mixed-case
                // name stored by AtualizarUser is read back in lowercase.
                _user = dr.FieldByName("USER").AsString.ToLower();

                _pass = dr.FieldByName("PASS").AsString;

                _brede = dr.FieldByName("IDRED").AsBoolean;

                _bsmartfone = dr.FieldByName("IDSMT").AsBoolean;

                _rede = dr.FieldByName("CDRED").AsString;

                bret = true;
            }

            dr.Close();
            dr.Dispose();

            return bret;
        }

        /// <summary>
        /// Returns CDCNX of the first TMVSLMMCCFG row, or 1 when the table is empty.
        /// </summary>
        private int GetCodLmmcCfg()
        {
            int _cdconnx = 1;

            //pega o cadastro padrao
            string strsql =
                "SELECT CDCNX " +
                "FROM TMVSLMMCCFG";

            Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(strsql);

            if (!dr.IsEmpty)
            {
                _cdconnx = dr.FieldByName("CDCNX").AsInteger;
            }

            dr.Close();
            dr.Dispose();

            return _cdconnx;
        }


        /// <summary>
        /// The UPDATE has no WHERE, so every row of TMVSLMMCCFG gets the code; the table is seeded
        /// with one row. The result is false when no row changed, as with an empty table.
        /// </summary>
        public bool SetCodLmmcCfg(int cdconex)
        {
            string strsql =
                "UPDATE TMVSLMMCCFG " +
                " SET CDCNX = " + cdconex.ToString();

            return (GlobalVars.Conexao.Execute(strsql) > 0);
        }

        private bool Editar()
        {
            // Text values go through Sql, booleans become 1 or 0 and numbers are written bare.
            // Because of &&, the default code moves to _codigo only when this UPDATE changed at
            // least one row; a code with no TMVSLMMC row returns false and leaves TMVSLMMCCFG as
            // it was.
            string strsql =
                " UPDATE TMVSLMMC SET CDPERF = " + _perfil.ToString() +
                ",                    DIALPS = '" + Sql(_senha) + "'" +
                ",                    DIALUS = '" + Sql(_usuario) + "'" +
                ",                    DSEMP  = '" + Sql(_empresa) + "'" +
                ",                    IDPABX = " + (_bpabx ? "1" : "0") +
                ",                    NUPABX = '" + Sql(_pabx) + "'" +
                ",                    IDRED = " + (_brede ? "1" : "0") +
                ",                    IDSMT = " + (_bsmartfone ? "1" : "0") +
                ",                    NUTEL = '" + Sql(_fone) + "'" +
                ",                    PASS = '" + Sql(_pass) + "'" +
                ",                    PORTA = '" + Sql(_porta) + "'" +
                ",                    PRVD = '" + Sql(_provedor) + "'" +
                ",                    SECRET = '" + Sql(_secret) + "'" +
                ",                    SERVER = '" + Sql(_servidor) + "'" +
                ",                    CDRED = '" + Sql(_rede) + "'" +
                ",                    USER = '" + Sql(_user.ToLower()) + "'" +
                "  WHERE CDCNX = " + _codigo.ToString();

            return (GlobalVars.Conexao.Execute(strsql) > 0 && SetCodLmmcCfg(_codigo));
        }

        private bool Incluir()
        {
            // The column list and the VALUES list must stay in the same order; a new column needs
            // a matching entry in both, and in Editar and Load too. The row is inserted before
            // SetCodLmmcCfg runs, so a false result can still leave the new row in place.
            string strsql =
                " INSERT INTO TMVSLMMC (" +
                 "CDPERF,"+
                 "                      DIALPS,"+
                 "                      DIALUS,"+
                 "                      DSEMP,"+
                 "                      IDPABX,"+
                 "                      NUPABX,"+
                 "                      IDRED,"+
                 "                      IDSMT,"+
                 "                      NUTEL,"+
                 "                      PASS,"+
                 "                      PORTA,"+
                 "                      PRVD,"+
                 "                      SECRET,"+
                 "                      SERVER,"+
                 "                      USER,"+
                 "                      CDRED,"+
                 "                      CDCNX)"+
                 "  VALUES (" + _perfil.ToString() + 
                 ", '" + Sql(_senha) + 
                 "', '" + Sql(_usuario) +
                 "', '" + Sql(_empresa) +
                 "', " + (_bpabx ? "1" : "0") +
                 ", '" + Sql(_pabx) +
                 "', " + (_brede ? "1" : "0") +
                 ", " + (_bsmartfone ? "1" : "0") +
                 ", '" + Sql(_fone) +
                 "', '" + Sql(_pass) +
                 "', '" + Sql(_porta) +
                 "', '" + Sql(_provedor) +
                 "', '" + Sql(_secret) +
                 "', '" + Sql(_servidor) +
                 "', '" + Sql(_user.ToLower()) +
                 "', '" + Sql(_rede) +
                 "', " + Codigo.ToString() + ")";

            return (GlobalVars.Conexao.Execute(strsql) > 0 && SetCodLmmcCfg(_codigo));
        }

        /// <summary>
        /// Chooses by the flag set at construction: no row found means INSERT for _codigo,
        /// otherwise UPDATE.
        /// </summary>
        public bool Gravar()
        {
            if(_isempty)
                return Incluir();
            else
                return Editar();
        }

        
        public bool AtualizarUser(string _usrlm, string pwdlm)
        {
            // With no WHERE, USER and PASS change in every TMVSLMMC row, not only the row for
            // _codigo; the user is stored as given, without lowercasing, and this object's fields
            // stay unchanged.
            string strsql =
                "UPDATE TMVSLMMC SET USER = '" + Sql(_usrlm) + "'" +
                ",                     PASS = '" + Sql(pwdlm) + "'";

            // An Execute result of 0 also counts as success, so an empty table still gives true.
            return (GlobalVars.Conexao.Execute(strsql) >= 0);
        }

        public bool Configurada()
        {
            // True only when server, port, network code, secret, LMMC user and password are all
            // non-empty; phone, provider and dial-up fields are not required.
            return (_servidor != "" && _porta != "" && _rede != "" && _secret != "" && _user != "" && _pass != "");
        }
        
        
        //cria a tableta padrao
        private static bool Create_table_TMVSCONEXAO()
        {
            // Declares the columns, then OpenUpgradeTable opens or upgrades the table; on failure
            // the table object is disposed and false returned before any seeding.
            Ldx_EngineTable table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSCONEXAO");

            table.AddField(new Ldx_Field("CDCNX", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "", true, false));
            table.AddField(new Ldx_Field("DSCNX", Ldx_Enum.DataTypes.VARCHAR, 15, 0, false, "", false, false));
            table.AddField(new Ldx_Field("SERVER", Ldx_Enum.DataTypes.VARCHAR, 127, 0, false, "", false, false));
            table.AddField(new Ldx_Field("PORTA", Ldx_Enum.DataTypes.VARCHAR, 20, 0, false, "", false, false));
            table.AddField(new Ldx_Field("SECRET", Ldx_Enum.DataTypes.VARCHAR, 20, 0, false, "", false, false));
            table.AddField(new Ldx_Field("DSRAZ", Ldx_Enum.DataTypes.VARCHAR, 30, 0, false, "", false, false));
            table.AddField(new Ldx_Field("DSTEL", Ldx_Enum.DataTypes.VARCHAR, 20, 0, false, "", false, false));

            if (!table.OpenUpgradeTable())
            {
                table.Dispose();
                return false;
            }

            table.Dispose();

            //insere a configuracao padrao
            string strsql =
                "SELECT CDCNX " +
                "FROM TMVSCONEXAO";

            // When Select returns false for the code query, a row with code 1 and description LMMC
            // is inserted; the Execute result is not checked, so the method returns true once the
            // table opened.
            if (!GlobalVars.Conexao.Select(strsql))
            {
                strsql =
                    " INSERT INTO TMVSCONEXAO " +
                     "(CDCNX, " +
                     "                      DSCNX, " +
                     "                      DSRAZ)" +
                     "  VALUES (1, 'LMMC', 'LMMC')";

                GlobalVars.Conexao.Execute(strsql);
            }

            return true;
        }

        //cria a tableta padrao
        private static bool Create_table_TMVSLMMC()
        {
            // Same pattern as TMVSCONEXAO; the seeded row sets only CDCNX to 1, which gives Load,
            // joined with code 1 of TMVSCONEXAO, a row to find for the default code.
            Ldx_EngineTable table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSLMMC");

            table.AddField(new Ldx_Field("CDCNX", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "0", true, false));
            table.AddField(new Ldx_Field("PRVD", Ldx_Enum.DataTypes.VARCHAR, 128, 0, false, "", false, false));
            table.AddField(new Ldx_Field("NUTEL", Ldx_Enum.DataTypes.VARCHAR, 20, 0, false, "", false, false));
            table.AddField(new Ldx_Field("DIALUS", Ldx_Enum.DataTypes.VARCHAR, 30, 0, false, "", false, false));
            table.AddField(new Ldx_Field("DIALPS", Ldx_Enum.DataTypes.VARCHAR, 20, 0, false, "", false, false));
            table.AddField(new Ldx_Field("DSEMP", Ldx_Enum.DataTypes.VARCHAR, 128, 0, false, "", false, false));
            table.AddField(new Ldx_Field("SERVER", Ldx_Enum.DataTypes.VARCHAR, 128, 0, false, "", false, false));
            table.AddField(new Ldx_Field("PORTA", Ldx_Enum.DataTypes.VARCHAR, 6, 0, false, "", false, false));
            table.AddField(new Ldx_Field("SECRET", Ldx_Enum.DataTypes.VARCHAR, 13, 0, false, "", false, false));
            table.AddField(new Ldx_Field("USER", Ldx_Enum.DataTypes.VARCHAR,20, 0, false, "", false, false));
            table.AddField(new Ldx_Field("PASS", Ldx_Enum.DataTypes.VARCHAR, 20, 0, false, "", false, false));
            table.AddField(new Ldx_Field("CDPERF", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("IDPABX", Ldx_Enum.DataTypes.BOOLEAN, 10, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("NUPABX", Ldx_Enum.DataTypes.VARCHAR, 5, 0, false, "", false, false));
            table.AddField(new Ldx_Field("IDRED", Ldx_Enum.DataTypes.BOOLEAN, 10, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("IDSMT", Ldx_Enum.DataTypes.BOOLEAN, 10, 0, false, "0", false, false));
            table.AddField(new Ldx_Field("CDRED", Ldx_Enum.DataTypes.VARCHAR, 127, 0, false, "", false, false));

            if (!table.OpenUpgradeTable())
            {
                table.Dispose();
                return false;
            }

            table.Dispose();
            
            //insere a configuracao padrao
            string strsql =
                "SELECT CDCNX " +
                "FROM TMVSLMMC";

            if (!GlobalVars.Conexao.Select(strsql))
            {
                strsql = "INSERT INTO TMVSLMMC (CDCNX) VALUES (1)";

                GlobalVars.Conexao.Execute(strsql);
            }

            return true;
        }

        //cria a tableta padrao
        private static bool Create_table_TMVSLMMCCFG()
        {
            // A single-column table for the default connection code, seeded with 1 to match the
            // rows seeded in the other two tables, so GetCodLmmcCfg and SetCodLmmcCfg find a row.
            Ldx_EngineTable table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSLMMCCFG");

            table.AddField(new Ldx_Field("CDCNX", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "0", false, false));

            if (!table.OpenUpgradeTable())
            {
                table.Dispose();
                return false;
            }

            table.Dispose();

            //insere a configuracao padrao
            string strsql =
                "SELECT CDCNX " +
                "FROM TMVSLMMCCFG";

            if (!GlobalVars.Conexao.Select(strsql))
            {
                strsql = "INSERT INTO TMVSLMMCCFG(CDCNX) VALUES (1)";

                GlobalVars.Conexao.Execute(strsql);
            }

            return true;
        }

        public static bool CreateTables()
        {
            // &= on bool does not short-circuit, so all three tables are attempted even after a
            // failure; the result is true only when all three succeed, so true, false, true gives
            // false.
            bool _bret = Create_table_TMVSCONEXAO();

            _bret &= Create_table_TMVSLMMC();

            _bret &= Create_table_TMVSLMMCCFG();

            return _bret;
        }
        
    }
}
