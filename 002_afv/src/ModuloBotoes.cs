/*
 * Describes a home-screen button as a module, a button key and the right component that governs
 * its control. Its description is loaded from the TMVSBOTOES table, keyed by module code and
 * button key. The constructors that take a key call Load at once and set IsEmpty when no row
 * matches. Incluir inserts a row and reloads it, and CreateTable creates or upgrades the table.
 */
using System;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    public class ModuloBotoes
    {
        /// <summary>
        /// These defaults leave a descriptor from the parameterless constructor with a blank
        /// module, an empty description and an empty right, still marked empty.
        /// </summary>
        private Modulo _modulovis = new Modulo();
        private String _descricao = "";
        private bool _isempty = true;
        private ComponentDireito _compdireito = new ComponentDireito();

        public Modulo Modulo { get { return _modulovis; } set { _modulovis = value; } }
        public String Descricao { get { return _descricao; } set { _descricao = value; } }

        /// <summary>
        /// Default key used only by the parameterless constructor.
        /// </summary>
        private TPBotoes _tpbotoes = TPBotoes.BTN_HOME_CARREGAR_ROTA;

        public bool IsEmpty { get { return _isempty; } }
        public ComponentDireito Direito { get { return _compdireito; } }
        public TPBotoes TPBotao { get { return _tpbotoes; } set { _tpbotoes = value; } }

        public enum TPBotoes
        {
            BTN_NONE                      = 0,
            BTN_HOME_CARREGAR_ROTA        = 1000,
            BTN_HOME_VENDER               = 1001,
            BTN_HOME_ATUALIZAR_ROTA       = 1002,
            BTN_HOME_DESCARREGAR          = 1003,            
            BTN_HOME_CONFIGURAR_CONEXAO   = 1004,            
            BTN_HOME_ATUALIZAR_SISTEMA    = 1005,
            BTN_HOME_TROCAR_ROTA          = 1006,
            BTN_HOME_REENVIAR_DESCARGA    = 1007,
            BTN_HOME_CONFIGURAR_BACKUP    = 1008,
            BTN_HOME_SAIR                 = 1009,
            BTN_LIVROROTA_BUSCACLIENTE    = 1010,
            BTN_LIVROROTA_HISTORICOVENDA  = 1011,
            BTN_LIVROROTA_PEDIDO          = 1012,
            BTN_LIVROROTA_MOTIVONAOVENDA  = 1013,
            BTN_LIVROROTA_CADASTROCLIENTE = 1014,
            /// <summary>
            /// Values are stored as their integer text in DSCHVE, for example BTN_HOME_VENDER as
            /// '1001'; there is no member for 1015.
            /// </summary>
            BTN_HOME_RETORNODESCARGA      = 1016,
        }

        public ModuloBotoes()
        { }

        public ModuloBotoes(Modulo modulovis, TPBotoes tpbotoes)
        {
            _modulovis = modulovis;
            _tpbotoes = tpbotoes;
            _isempty = !Load();
        }

        public ModuloBotoes(Modulo modulovis, TPBotoes tpbotoes, ComponentDireito compdireito)
        {
            _modulovis = modulovis;
            _tpbotoes = tpbotoes;
            _compdireito = compdireito;
            _isempty = !Load();
        }

        /// <summary>
        /// Control-only descriptor: key BTN_NONE, a view right tied to the owning module itself,
        /// and no table lookup, so IsEmpty stays true.
        /// </summary>
        public ModuloBotoes(Modulo modulo, Control control)
        {
            _modulovis = modulo;
            _tpbotoes = ModuloBotoes.TPBotoes.BTN_NONE;
            _compdireito = new ComponentDireito(modulo, control, Modulo.TPAcao.VISUALIZAR);
        }

        /// <summary>
        /// Looks up the row whose CDMODL equals the module enum's integer and whose DSCHVE equals
        /// the button key's integer, both compared as text. For example BTN_HOME_VENDER queries
        /// DSCHVE = '1001'. On a match the module, key and description are replaced from the row
        /// and true is returned.
        /// </summary>
        private bool Load()
        {
            bool _result = false;

            String _sql = " SELECT DSCHVE, "
                        + "        CDMODL, "
                        + "        DSNOME "
                        + " FROM TMVSBOTOES "
                        + " WHERE CDMODL = '" + ((int)_modulovis.TPModulo).ToString() + "' AND "
                        + "       DSCHVE = '" + ((int)_tpbotoes).ToString() + "'";

            Ldx_DbDataReader _data = GlobalVars.Conexao.SelectReader(_sql);

            if (!_data.IsEmpty)
            {
                _modulovis = new Modulo((Modulo.TPModulos)Convert.ToInt32(_data.FieldByName("CDMODL").AsString));
                _tpbotoes = (TPBotoes)Convert.ToInt32(_data.FieldByName("DSCHVE").AsString);
                _descricao = _data.FieldByName("DSNOME").AsString;
                _result = true;
            }

            // The reader is closed and disposed whether or not a row was found.
            _data.Close();
            _data.Dispose();

            return _result;
        }

        public bool Incluir()
        {
            // Single quotes in the description are doubled so the text stays inside its SQL
            // literal, and a null description is stored as an empty string.
            String _sql = " INSERT INTO TMVSBOTOES (CDMODL, "
                        + "                         DSCHVE, "
                        + "                         DSNOME) "
                        + " VALUES ('" + ((int)_modulovis.TPModulo).ToString() + "', "
                        + "         '" + ((int)_tpbotoes).ToString() + "', "
                        + "         '" + (_descricao ?? "").Replace("'", "''") + "')";

            // Any non-negative result counts as executed; success is then confirmed by reloading,
            // so Incluir returns true only if Load now finds the row.
            if (GlobalVars.Conexao.Execute(_sql) >= 0)
            {
                _isempty = !Load();
                return !_isempty;
            }
            return false;
        }

        public static bool CreateTable()
        {
            // Declares the three text columns and lets OpenUpgradeTable create or adjust the
            // table; the engine is disposed on both the failure and success paths.
            Ldx_EngineTable _tmvsbotoes = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSBOTOES");

            _tmvsbotoes.AddField(new Ldx_Field("DSCHVE", Ldx_Enum.DataTypes.TEXT, 50, 0, false, "", true, false));
            _tmvsbotoes.AddField(new Ldx_Field("CDMODL", Ldx_Enum.DataTypes.TEXT, 25, 0, false, "", false, false));
            _tmvsbotoes.AddField(new Ldx_Field("DSNOME", Ldx_Enum.DataTypes.TEXT, 50, 0, false, "", false, false));

            if (!_tmvsbotoes.OpenUpgradeTable())
            { _tmvsbotoes.Dispose(); return false; }

            _tmvsbotoes.Dispose();

            return true;
        }
    }
}
