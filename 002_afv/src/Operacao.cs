using System;
using System.Landix;

namespace afv
{
    /// <summary>
    /// Tipo de Operação
    /// </summary>
	public class Operacao
	{
        #region Variaveis Globais
        /// <summary>
        /// These defaults remain when Load finds no row. Tipo is never read from the database, so
        /// loaded objects keep V.
        /// </summary>
        private string _codigo="";
        private string _descricao="";
        private string _tipo = "V";
        private bool _isempty = true;
        #endregion

         #region Propriedades
        public string Codigo
        {
            get 
            {
                return _codigo;
            }
        }

        public string Descricao
        {
            get 
            {
                return _descricao;
            }
            
        }
        public string Tipo
        {
            get
            {
                return _tipo;
            }
        }

        public bool Isempty
        {
            get
            {
                return _isempty;
            }
        }
        #endregion
       
        #region Construtores
        /// <summary>
        /// Construtor para criar objeto vazio
        /// </summary>
        public Operacao()
        {
            _isempty = true;	
        }
        /// <summary>
        /// Construtor para carregar objeto existente
        /// </summary>
		public Operacao(string codigo)
		{
			_codigo = codigo;
            // Isempty is true when no TMVOTPVND row has this code, and Descricao then stays empty.
            _isempty = !this.Load();
		}


		/// <summary>
		/// Construtor para criar objeto novo
		/// </summary>
		public Operacao(string codigo,
			string descricao,
			string tipo,
			bool vendemedicamento,
			bool prioridade,
			Operacao precedente)
		{
			// Sets values in memory only, with no query, and Isempty stays true.
			_codigo = codigo;
			_descricao = descricao;
			_tipo = tipo;
			_isempty= true;
		}
        #endregion
       
        #region Funcoes

        /// <summary>
        /// Prepara um valor para uso entre aspas no SQL
        /// </summary>
        /// <param name="valor">Valor</param>
        /// <returns>Texto com aspas duplicadas</returns>
        private static string TextoSql(string valor)
        {
            // Doubles single quotes and maps null to empty, e.g. A'B becomes A''B, so the value
            // stays inside the quoted literal.
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Carrega informações gerais sobre a operação 
        /// </summary>
        /// <returns>Sucesso da operação</returns>
        private bool Load()
        {
            bool retorno = false;
            
            string strSql = " SELECT "
                          +"  DSTPVD "
                          +"  FROM TMVOTPVND "
                          +"  WHERE CDTPVD = '" + TextoSql(_codigo) + "'";

            Ldx_DbDataReader _DR = GlobalVars.Conexao.SelectReader(strSql); 
            if (!_DR.IsEmpty)
            {   
                // Only the first matching row is read.
                _descricao = _DR.FieldByName("DSTPVD").AsString;
                retorno = true;
            }
            _DR.Close();
            _DR.Dispose();
            return retorno;

        }
        #endregion

       
    }
}
