/*
 * Looks up a unit's description in TMVSUNID by its code during construction, leaving IsEmpty true
 * when no row matches.
 */
using System;
using System.Landix;

namespace afv
{
    public class Unidade
    {
        #region Atributos e Propriedades
        private string _codigo = "";
        public string Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }

        private string _descricao = "";
        public string Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }

        private bool _isempty = true;
        public bool IsEmpty
        {
            get { return _isempty; }
        }
        #endregion

        /// <summary>
        /// Construtor com parametros que busca a unidade pelo codigo
        /// </summary>
        public Unidade(string codigo)
        {
            _codigo = codigo;
            // Codigo and Descricao can still be changed afterwards, but IsEmpty reflects only this
            // lookup.
            _isempty = !Load();
            
        }

        /// <summary>
        /// Busca Unidade pelo codigo
        /// </summary>
        private bool Load()
        {
            bool retorno = false;

            // A null code is queried as an empty string, and single quotes are doubled to keep the
            // literal intact.
            string sql = " SELECT DSNOME " +
                " FROM  TMVSUNID " +
                " WHERE CDUNID = '" + (_codigo ?? "").Replace("'", "''") + "'";
            Ldx_DbDataReader DR = GlobalVars.Conexao.SelectReader(sql);

            // Without a matching row, the description stays empty and false is returned.
            if (!DR.IsEmpty)
            {
                _descricao = DR.FieldByName("DSNOME").AsString;
                retorno = true;
            }
            DR.Close();
            DR.Dispose();

            return retorno;
            
        }
    }
}
