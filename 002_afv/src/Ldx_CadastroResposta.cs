/*
 * Loads one answer-source definition from TMVSRESPCAD by code and, for most codes, fills a table
 * with the rows its stored SQL returns. The constructor calls Load, which reads the description,
 * SQL, key and list column names and type. Load then calls CarregaDataSet, which runs the SQL and
 * has GetMaxStrLen find the longest list text. IsEmpty is true when no definition row was found.
 * The filled table is held here and released by Dispose.
 */
using System;
using System.Landix;

namespace afv
{
    class Ldx_CadastroResposta : IDisposable
    {
        private Ldx_DbDataTable _dataset = null;

        private string _codigo = "";
        public string Codigo
        {
            get { return _codigo; }
        }

        private string _descricao = "";
        public string Descricao
        {
            get { return _descricao; }
        }

        private string _sql = "";
        public string SQL
        {
            get { return _sql; }
        }

        private string _keylist = "";
        public string KeyList
        {
            get { return _keylist; }
        }

        private string _keyvalue = "";
        public string KeyValue
        {
            get { return _keyvalue; }
        }

        private bool _isempty = true;
        public bool IsEmpty
        {
            get { return _isempty; }
        }

        private string _maxlenstring = "";
        public string MaxLenString
        {
            get { return _maxlenstring; }
        }

        private string _idtype = "";
        public string IDType
        {
            get { return _idtype; }
        }

        public Ldx_DbDataTable DataSet
        {
            get { return _dataset; }
        }
        
        public Ldx_CadastroResposta(string codigo)
        {
            this._codigo = codigo;
            // When the code has no row, IsEmpty stays true and every text property other than
            // Codigo keeps its empty default.
            this._isempty = !this.Load();
        }

        private bool Load()
        {
            bool bResp = false;
            // Single quotes in the code are doubled, so a code such as A'B is matched literally; a
            // null code matches the empty string.
            string strSQL = " SELECT " +
                            " DSNOME, " +
                            " DSSQL, " +
                            " NMKEY, " +
                            " IDTIPO, " +
                            " NMLIST " +
                            " FROM TMVSRESPCAD " +
                            " WHERE CDRESP = '" + (_codigo == null ? "" : _codigo.Replace("'", "''")) + "'";
            Ldx_DbDataReader DBRESP = Ldx_Cadastro.Conexao.SelectReader(strSQL);
            if (!DBRESP.IsEmpty)
            {
                _descricao = DBRESP.FieldByName("DSNOME").AsString;
                // The stored SQL goes through the parser with ASPA bound to a single quote, and
                // the result is kept.
                Ldx_Parser par = new Ldx_Parser();
                par.Add("ASPA", "'");
                _sql = par.Parser(DBRESP.FieldByName("DSSQL").AsString);
                _keylist = DBRESP.FieldByName("NMLIST").AsString;
                _keyvalue = DBRESP.FieldByName("NMKEY").AsString;
                _idtype = DBRESP.FieldByName("IDTIPO").AsString;

                this.CarregaDataSet();
                
                bResp = true;
            }           
            DBRESP.Close();
            DBRESP.Dispose();
            return bResp;
        }

        /// <summary>
        /// Walks every row and keeps the longest text in the KeyList column. The length must be
        /// strictly greater, so on a tie the first row wins: AB, ABC, XYZ gives ABC. An empty or
        /// missing table leaves the result empty.
        /// </summary>
        private void GetMaxStrLen()
        {
            _maxlenstring = "";
            if (_dataset != null && _dataset.RecordCount > 0)
            {
                _dataset.First();
                do
                {
                    // A null value in the list column is taken as empty text.
                    string str = Convert.ToString(_dataset.FieldByName(this.KeyList).AsObject);
                    
                    if (str.Length > this.MaxLenString.Length)
                    {
                        _maxlenstring = str;
                    }
                }
                while (_dataset.Next());
            }
        }

        private void CarregaDataSet()
        {
            if (_codigo != "S" && _codigo != "F" && _codigo != "I" && _codigo != "D")
            {
                // AfterFillDataSet is passed as a callback, so the extra value column is added to
                // the table that SelectTable builds; the code itself is the second argument.
                _dataset = Ldx_Cadastro.Conexao.SelectTable(_sql, _codigo, this.AfterFillDataSet);
                this.GetMaxStrLen();
            }
        }

        protected void AfterFillDataSet(Ldx_DbDataTable _DT)
        {
            if (_idtype == "F")
            {
                _DT.AddCollumn(_keyvalue, Ldx_Enum.DataTypes.Float, 0.0);
            }
            else if (_idtype == "D")
            {
                _DT.AddCollumn(_keyvalue, Ldx_Enum.DataTypes.DateTime, DateTime.Now);
            }
            else if (_idtype == "I")
            {
                _DT.AddCollumn(_keyvalue, Ldx_Enum.DataTypes.Integer, 0);
            }
            else
            {
                _DT.AddCollumn(_keyvalue, Ldx_Enum.DataTypes.Chars, "");
            }
        }
        
        #region "IDisposable Support"

        // IDisposable
        private bool disposed = false; // To detect redundant calls

        /// <summary>
        /// Releases the table only if CarregaDataSet created one; later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (_dataset != null)
                    {
                        _dataset.Dispose();
                    }
                }
            }
            this.disposed = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
