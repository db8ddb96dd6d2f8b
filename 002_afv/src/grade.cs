/*
 * Holds one stock-grid entry of a product, loaded from TMVOGRADE by grid code and product code.
 * The parameterless constructor gives an empty entry with default code, text and stock and a blank
 * Produto. The other constructor stores the codes and calls Load. Load fills the description and
 * stock from the first matching row and reports whether it found one, and IsEmpty holds the
 * opposite of that result. All properties are read-only after construction.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Landix;

namespace afv
{
    public class Grade
    {
        #region propriedades

        /// <summary>
        /// Default code for an empty grid, kept by the parameterless constructor; the loading
        /// constructor always replaces it with the given code.
        /// </summary>
        private string _codigo = "0000";
        public string Codigo
        {
            get
            {
                return _codigo;
            }
        }
        /// <summary>
        /// Stays as this placeholder when no row matches, so callers can show it without a null
        /// check.
        /// </summary>
        private string _descricao = "<sem grade>";
        public string Descricao
        {
            get
            {
                return _descricao;
            }

        }
        private Produto _produto;
        public Produto Produto
        {
            get
            {
                return _produto;
            }
        }
        private decimal _estoque = 0.0000M;
        public decimal Estoque
        {
            get
            {
                return _estoque;
            }
        }
        private bool _isempty = true;
        public bool IsEmpty
        {
            get
            {
                return _isempty;
            }
        }
        #endregion
        /// <summary>
        /// Cria nova instancia de Grade vazia
        /// </summary>
        public Grade()
        {
            // An empty grid still gets a Produto object, so Produto is not null on this path.
            _produto = new Produto();
            _isempty = true;
        }
        /// <summary>
        /// Cria nova instancia de Grade do produto
        /// </summary>
        public Grade(string codigo, Produto produto)
        {
            _codigo = codigo;
            _produto = produto;
            // IsEmpty is the inverse of Load: a missing row gives IsEmpty true while Codigo keeps
            // the requested value.
            _isempty = !Load();
        }
        private bool Load()
        {
            bool _return = false;
            // Single quotes are doubled, so a code O'X becomes 'O''X' in the SQL, and a null code
            // is searched as an empty string. A null produto throws when its Codigo is read.
            string _reader = " SELECT DSGRAD        ," +
                             "        QTEST  " +
                             " FROM TMVOGRADE " +
                             " WHERE CDGRAD = '" + (_codigo ?? "").Replace("'", "''") + "'" +
                             "    AND CDPROD = '" + (_produto.Codigo ?? "").Replace("'", "''") + "'";

            Ldx_DbDataReader reader = GlobalVars.Conexao.SelectReader(_reader);
            // Description and stock are only overwritten when a row matches; otherwise the
            // defaults of "<sem grade>" and zero remain.
            if (!reader.IsEmpty)
            {
                _descricao = reader.FieldByName("DSGRAD").AsString;
                _estoque = reader.FieldByName("QTEST").AsDecimal;
                _return = true;
            }
            reader.Close();
            reader.Dispose();
            return _return;
        }
    }
}
