using System;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    /// <summary>
    /// Reason for a non-sale, read from TMVOMOTNVENDA by its code.
    /// </summary>
    class Motivo
    {
        private bool _isempty = true;
        private string _codigo = "";
        private string _descricao = "";

        public bool IsEmpty
        {
            get { return _isempty; }
        }

        public string Codigo
        {
            get { return _codigo; }
        }

        public string Descricao
        {
            get { return _descricao; }
        }

        /// <summary>
        /// An empty reason: IsEmpty is true and code and description are empty strings.
        /// </summary>
        public Motivo()
        {
            this._isempty = true;
        }

        public Motivo( string codigo )
        {
            this._codigo = codigo;
            // IsEmpty is true when no row matches the code, leaving the description empty.
            this._isempty = !Load();
        }


        private bool Load()
        {
            bool r = false;

            string sql;
            /******************************************************************************
             * Obs.: Select Trabalha com os campos na ordem alfabetica por questão de que 
             * o select * , pode se mudar a ordem dos campos e o software vai busca 
             * erroneamente caso não mantenha a ordem do banco.
            ******************************************************************************/
            sql =
                    " SELECT " +
                    "CDMOT,         " +
                    "DSMOT   " +
                    "FROM TMVOMOTNVENDA " +
                    " WHERE CDMOT = '" + ( _codigo ?? "" ).Replace( "'", "''" ) + "'";

           // Single quotes are doubled above so a code holding a quote still forms a valid
           // literal; a null code searches for the empty code.
           Ldx_DbDataReader res = GlobalVars.Conexao.SelectReader( sql );
            if (!res.IsEmpty)
            {
                _codigo = res.FieldByName("CDMOT").AsString;
                _descricao = res.FieldByName("DSMOT").AsString;
                r = true;
            }
            // The reader is closed and disposed on both paths, found or not.
            res.Close();
            res.Dispose();
            return r;
        }
    }
}
