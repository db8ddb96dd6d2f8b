/*
 * Loads a profile's sales settings from one TMVSPARAM row and exposes them as read-only
 * properties. The profile constructors run Load at once, and IsEmpty records whether a row was
 * found. In initial-setup mode, only the system type is read. Otherwise the remaining settings are
 * read too. Incluir inserts a row with the profile and type, then reloads in setup mode to confirm
 * it. CreateTable creates or upgrades the table.
 */
using System;
using System.Landix;

namespace afv
{
    public class Parametro
    {
        public const string ArqDescarga = GlobalVars.NameArqDescarga;
        public const string ArqRetorno = GlobalVars.NameArqRetorno;
        // Variaveis Privadas
        private Perfil _perfil;
        /// <summary>
        /// Keeps PDA when Load finds no row, since only a found row overwrites it.
        /// </summary>
        private TPSYSTEM _tipo = TPSYSTEM.PDA;
        /// <summary>
        /// Starts true and becomes false only when Load finds the profile's row.
        /// </summary>
        private bool _isempty = true;
        /// <summary>
        /// When true, Load reads IDPERF only, and every other setting keeps its field default.
        /// </summary>
        private bool _confinicial = true;
        private int _diasinadimplencia;
        private bool _vendasinadimplencia;
        private bool _vendaslimitecredito;
        private bool _vendasclientebloqueado;
        private bool _calculadebitocredito;
        private bool _estourardescontomaximo;
        /// <summary>
        /// Defaults to 1 when the settings are not read.
        /// </summary>
        private int _validadecarga = 1;
        private bool _escolheoperacao;
        private decimal _percentualmaximo = 0.0000M;
        private bool _trasmissaopedidoapedido;
        private bool _abresituacaocliente;

        // Propriedades
        public Perfil Perfil
        {
            get { return _perfil; }
        }
        public bool IsEmpty
        {
            get { return _isempty; }
        }
        public TPSYSTEM Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }
        public int DiasInadimplencia
        {
            get { return _diasinadimplencia; }
        }
        public bool VendasInadimplencia
        {
            get { return _vendasinadimplencia; }
        }
        public bool VendasLimiteCredito
        {
            get { return _vendaslimitecredito; }
        }
        public bool VendasClienteBloqueado
        {
            get { return _vendasclientebloqueado; }
        }
        public bool CalculaDebitoCredito
        {
            get { return _calculadebitocredito; }
        }
        public bool EstourarDescontoMaximo
        {
            get { return _estourardescontomaximo; }
        }
        public int ValidadeCarga
        {
            get { return _validadecarga; }
        }
        public bool EscolheOperacao
        {
            get { return _escolheoperacao; }
        }
        public decimal PercentualMaximo
        {
            get { return _percentualmaximo; }
        }
        public bool TrasmissaoPedidoAPedido
        {
            get { return _trasmissaopedidoapedido; }
        }
        public bool AbreSituacaoCliente
        {
            get { return _abresituacaocliente; }
        }
        // Contrutor		
        public Parametro() { }
        public Parametro(Perfil perfil)
        {
            _perfil = perfil;
            _confinicial = false;
            // Full load: every setting is read when the profile's row exists.
            _isempty = (!this.Load());
        }
        public Parametro(Perfil perfil, bool confinicial)
        {
            _perfil = perfil;
            _confinicial = confinicial;
            _isempty = (!this.Load());
        }
        /// <summary>
        /// Reads only the first row returned for the profile and returns true when one exists. The
        /// reader is closed and disposed in both cases.
        /// </summary>
        private bool Load()
        {
            bool _retorno = false;
            string sql = " SELECT * "
                + " FROM TMVSPARAM "
                + " WHERE CDPRFL = '" + (_perfil.Codigo ?? "").Replace("'", "''") + "'";
            Ldx_DbDataReader ldbcomando = GlobalVars.Conexao.SelectReader(sql);
            if (!ldbcomando.IsEmpty)
            {
                // IDPERF holds the enum's integer value as text. Text that is not a number makes
                // Convert.ToInt32 throw.
                this._tipo = (TPSYSTEM)Convert.ToInt32(ldbcomando.FieldByName("IDPERF").AsString);

                if (!this._confinicial)
                {
                    this._diasinadimplencia = ldbcomando.FieldByName("NRDINA").AsInteger;
                    // Each flag is true only when its column is exactly "1"; any other value,
                    // including empty, gives false.
                    this._estourardescontomaximo = ldbcomando.FieldByName("IDDCMX").AsString == "1" ? true : false;
                    this._validadecarga = ldbcomando.FieldByName("NUVALI").AsInteger;
                    this._calculadebitocredito = ldbcomando.FieldByName("IDDBCR").AsString == "1" ? true : false;
                    this._vendaslimitecredito = ldbcomando.FieldByName("IDPDLC").AsString == "1" ? true : false;
                    this._vendasinadimplencia = ldbcomando.FieldByName("IDVIND").AsString == "1" ? true : false;
                    this._escolheoperacao = ldbcomando.FieldByName("IDESTV").AsString == "1" ? true : false;
                    this._percentualmaximo = ldbcomando.FieldByName("PCDSMX").AsDecimal;
                    this._trasmissaopedidoapedido = ldbcomando.FieldByName("IDTRPP").AsString == "1" ? true : false;
                    this._abresituacaocliente = ldbcomando.FieldByName("IDSICL").AsString == "1" ? true : false;
                }

                _retorno = true;
            }
            ldbcomando.Close();
            ldbcomando.Dispose();
            return _retorno;
        }
        public bool Incluir()
        {
            string sql = " INSERT INTO TMVSPARAM "
                + "(CDPRFL, "
                + "IDPERF) "
                + " VALUES ('" + (_perfil.Codigo ?? "").Replace("'", "''") + "', "
                + "         '" + ((int)_tipo).ToString() + "')";
            // After a successful insert, the object switches to setup mode and reloads. It returns
            // true only if the row can now be read back.
            if (GlobalVars.Conexao.Execute(sql) >= 0)
            {
                _confinicial = true;
                _isempty = (!this.Load());
                return (!_isempty);
            }
            return false;
        }
        public static bool CreateTable()
        {
            Ldx_EngineTable mytable = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSPARAM");
            mytable.AddField(new Ldx_Field("CDPRFL", Ldx_Enum.DataTypes.STRING, 25, 0, false, "", true, false));
            // IDPERF is a one-character text column, which fits an enum value from 0 to 9.
            mytable.AddField(new Ldx_Field("IDPERF", Ldx_Enum.DataTypes.STRING, 1, 0, false, "", false, false));
            if (!mytable.OpenUpgradeTable())
            {
                mytable.Dispose();
                return false;
            }
            mytable.Dispose();
            return true;
        }
    }
}
