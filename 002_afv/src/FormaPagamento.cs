/*
 * Holds one payment method's settings, read from TMVOFORMA by code: description, minimum value,
 * minimum and maximum term, type and surcharge. The code constructor runs Load at once and marks
 * the instance empty when no row matches. The parameterless constructor leaves every value at its
 * default and IsEmpty true. No setter exists, so values are fixed after construction.
 */
using System;
using System.Landix;

namespace afv
{
    public class FormaPagamento
    {
        #region Parametros

        private string _codigo = "";
        private string _descricao = "";
        /// <summary>
        /// Zero with scale 4, the last constructor argument. The surcharge default below is the
        /// same.
        /// </summary>
        private decimal _valorminimo = new decimal(0, 0, 0, false, 4);
        private decimal _acrescimo = new decimal(0, 0, 0, false, 4);
        private int _prazominimo = 0;
        private int _prazomaximo = 0;
        private int _tipo = 0;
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
        public decimal ValorMinimo
        {
            get { return _valorminimo; }
        }
        public int PrazoMinimo
        {
            get { return _prazominimo; }
        }
        public int PrazoMaximo
        {
            get { return _prazomaximo; }

        }
        public int Tipo
        {
            get { return _tipo; }

        }
        public decimal Acrescimo
        {
            get { return _acrescimo; }

        }
        public bool ValidaFaixa
        {
            // True when either term limit is nonzero, e.g. a minimum of 0 and a maximum of 30
            // gives true. Both at zero, as on an empty instance, gives false.
            get { return _prazominimo != 0 || _prazomaximo != 0; }
        }

        public bool IsEmpty
        {
            get { return _isempty; }

        }

        #endregion

        public FormaPagamento()
        {
        }
        public FormaPagamento(string codigo)
        {
            _codigo = codigo;
            // IsEmpty is the inverse of Load's result, so a code with no matching row keeps the
            // defaults and reports empty.
            _isempty = !Load();

        }

        private bool Load()
        {
            bool isload = false;

            string sql = " SELECT ";
            sql = sql + "   DSFORM, ";
            sql = sql + "   VLMIN, ";
            sql = sql + "   NUPZMN, ";
            sql = sql + "   NUPZMX, ";
            sql = sql + "   IDNVHQ, ";
            sql = sql + "   PCACRE ";
            sql = sql + " FROM TMVOFORMA ";
            // Single quotes in the code are doubled and a null code becomes an empty string, e.g.
            // A'B is sent as 'A''B'.
            sql = sql + " WHERE CDFORM = '" + (_codigo ?? "").Replace("'", "''") + "'";

            Ldx_DbDataReader DR = GlobalVars.Conexao.SelectReader(sql);

            // When the reader is empty, every field keeps its default and Load returns false.
            if (!DR.IsEmpty)
            {
                _descricao = DR.FieldByName("DSFORM").AsString;
                _acrescimo = DR.FieldByName("PCACRE").AsDecimal;
                _prazomaximo = DR.FieldByName("NUPZMX").AsInteger;
                _prazominimo = DR.FieldByName("NUPZMN").AsInteger;
                _tipo = DR.FieldByName("IDNVHQ").AsInteger;
                _valorminimo = DR.FieldByName("VLMIN").AsDecimal;
                isload = true;
            }
            // The reader is closed and disposed on both paths before the result is returned.
            DR.Close();
            DR.Dispose();



            return isload;


        }
    }
}
