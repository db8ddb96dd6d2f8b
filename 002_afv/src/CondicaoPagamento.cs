/*
 * Represents a payment condition loaded by code from TMVOCNDPGTO, exposing its description and a
 * sign-flipped adjustment. IsEmpty is true when the object comes from the parameterless
 * constructor or when no row matched the code.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Landix;

namespace afv
{
    public class CondicaoPagamento
    {
        private string _codigo = "";
        private string _descricao = "";
        private decimal _ajuste = 0.0000M;
        private bool _isempty = true;

        public string Codigo
        {
            get { return _codigo; }
        }

        public string Descricao
        {
            get { return _descricao; }
        }

        public decimal Ajuste
        {
            get { return _ajuste; }
        }

        public bool IsEmpty
        {
            get { return _isempty; }
        }

        public CondicaoPagamento()
        {

        }
        public CondicaoPagamento(string codigo)
        {
            this._codigo = codigo;
            // IsEmpty is the inverse of Load, so the object stays empty when the query returns no
            // row.
            this._isempty = !this.Load();
        }

        private bool Load()
        {
            bool returnvalue = false;

            string sql = " SELECT " +
                         "   DSCNPG," +
                         "   PCAJUS" +
                         " FROM TMVOCNDPGTO " +
                         " WHERE CDCNPG = '" + (_codigo ?? "").Replace("'", "''") + "'";

            Ldx_DbDataReader rd = GlobalVars.Conexao.SelectReader(sql);
            if (!rd.IsEmpty)
            {
                this._descricao = rd.FieldByName("DSCNPG").AsString;
                // The stored PCAJUS is negated, so a stored 5 becomes an Ajuste of -5.
                this._ajuste = rd.FieldByName("PCAJUS").AsDecimal * -1;
                returnvalue = true;
            }
            // The reader is closed and disposed whether or not a row was found.
            rd.Close();
            rd.Dispose();
            
            return returnvalue;
        }
    }
}
