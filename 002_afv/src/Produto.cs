/*
 * Loads a product by code from TMVOPROD into read-only fields, with IsEmpty true when no row
 * matches. It also lists the product's expected purchase arrivals from TMVOPEDCOMPRA. When the
 * product has no positive discount limit of its own, the maximum discount falls back to the user's
 * profile.
 */
using System;
using System.Landix;

namespace afv
{
    public class Produto
    {
        #region Atributos

        private string _codigo = "";
        private string _descricao = "";
        private string _unidade = "";
        private decimal _estoque = 0.0000M;
        private string _embalagem = "";
        private decimal _descmax = 0.0000M;
        private decimal _acresmax = 0.0000M;
        private bool _isgrade = false;
        /// <summary>
        /// Validade keeps the current time when no product row is found or when the parameterless
        /// constructor is used.
        /// </summary>
        private DateTime _validade = DateTime.Now;
        private bool _isempty = true;

        #endregion

        #region Propriedades

        public string Codigo
        {
            get { return _codigo; }
        }

        public string Descricao
        {
            get { return _descricao; }
        }

        public string Unidade
        {
            get { return _unidade; }
        }

        public decimal Estoque
        {
            get { return _estoque; }
        }

        public string Embalagem
        {
            get { return _embalagem; }
        }

        public decimal DescontoMaximo
        {
            get 
            {
                // A product limit above zero wins; zero or a negative value falls back to the
                // profile's PercentualMaximo. So 7.5 gives 7.5, while 0 gives the profile value.
                if (_descmax > 0.0000M)
                    return _descmax;
                else
                    return GlobalVars.Usuario.Perfil.Parametro.PercentualMaximo; 
            }
        }

        public decimal AcrescimoMaximo
        {
            get { return _acresmax; }
        }

        public bool IsGrade
        {
            get { return _isgrade; }
        }

        public DateTime Validade
        {
            get { return _validade; }
        }

        public bool IsEmpty
        {
            get { return _isempty; }
        }

        #endregion

        #region Construtores

        public Produto(string codigo)
        {
            _codigo = codigo;
            // Load runs immediately, and IsEmpty is set to the opposite of whether a row was
            // found.
            _isempty = !Load();
        }

        public Produto() { }
         
        #endregion

        #region Métodos Privados
        
        /// <summary>
        /// Carrega propriedade pelo codigo
        /// </summary>
        private bool Load()
        {
            bool retorno = false;
            // The connection helper converts the validity column from a Unix timestamp in SQL, and
            // the alias DTVALI lets FieldByName read it under its usual name.
            string sql = " SELECT " +
                " DSITEM, " +
                " DSUNID, " +
                " QTEST, " +
                " DSEMB, " +
                " PCDSMX, " +
                GlobalVars.Conexao.DateTimeUnixToDateTime("DTVALI") +
                " AS DTVALI, " +
                " PCACMX, " +
                " IDGRAD " +
                " FROM  TMVOPROD " +
                " WHERE CDPROD = '" + (_codigo ?? "").Replace("'", "''") + "'";
            using (Ldx_DbDataReader DR = GlobalVars.Conexao.SelectReader(sql))
            {
                if (!DR.IsEmpty)
                {
                    _descricao = DR.FieldByName("DSITEM").AsString;
                    _unidade = DR.FieldByName("DSUNID").AsString;
                    _estoque = DR.FieldByName("QTEST").AsDecimal;
                    _embalagem = DR.FieldByName("DSEMB").AsString;
                    _descmax = DR.FieldByName("PCDSMX").AsDecimal;
                    _acresmax = DR.FieldByName("PCACMX").AsDecimal;
                    // Only the string "1" marks a grade product; any other value, including an
                    // empty one, means false.
                    _isgrade = DR.FieldByName("IDGRAD").AsString == "1";
                    _validade = DR.FieldByName("DTVALI").AsDateTime;
                    retorno = true;
                }
                DR.Close();
            }
            return retorno;
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Datas previstas para chegadas dos produtos solicitados
        /// </summary>
        public Ldx_DbDataTable DataPrevistaCompra()
        {
            // The left join keeps purchases that have no matching grade row. For those rows,
            // IFNULL fills GRADE with the product description, escaped the same way as the code.
            string sql = " SELECT " +
                GlobalVars.Conexao.DateTimeUnixToDateTime("TMVOPEDCOMPRA.DTPREV") +
                " AS DTPREV, " +
                " TMVOPEDCOMPRA.QTCOMP AS QTCOMP, " +
                " IFNULL(TMVOGRADE.DSGRAD, '" + (Descricao ?? "").Replace("'", "''") + "') AS GRADE " +
                " FROM TMVOPEDCOMPRA " +
                " LEFT JOIN TMVOGRADE " +
                " ON (TMVOPEDCOMPRA.CDPROD = TMVOGRADE.CDPROD " +
                " AND TMVOPEDCOMPRA.CDGRAD = TMVOGRADE.CDGRAD) " +
                " WHERE TMVOPEDCOMPRA.CDPROD = '" + (Codigo ?? "").Replace("'", "''") + "'";

            // Each call runs a new query and returns a new table, with AfterFillCompras passed to
            // SelectTable as its fill callback.
            return GlobalVars.Conexao.SelectTable(sql, "TMVOPEDCOMPRA", new Ldx_DbConnection.AfterFillData(AfterFillCompras));
        }

        private void AfterFillCompras(Ldx_DbDataTable DT)
        {
            // Declares DTPREV as a DATETIME column whose default value is the current time.
            DT.AddCollumn("DTPREV", Ldx_Enum.DataTypes.DATETIME, DateTime.Now);
        }
        #endregion

    }
}
