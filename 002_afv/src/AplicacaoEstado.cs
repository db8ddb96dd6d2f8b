/*
 * Holds one colour state of an application: the state code plus the foreground and background
 * colours read for it. The values are set once in the constructor and exposed only through
 * read-only properties.
 */
namespace afv
{
    /// <summary>
    /// Cores de aplicação 
    /// </summary>
    public class AplicacaoEstado
    {
          #region Variaveis_Globais
        /// <summary>
        /// Owning Aplicacao, kept as a back reference; no property exposes it.
        /// </summary>
        Aplicacao _aplicacao;
        TPAPLICACAOESTADO _aplicestado;
        private System.Drawing.Color _forecor;
        private System.Drawing.Color _backcor;
        #endregion

        #region Properiedades
        public TPAPLICACAOESTADO Estado
        {
            get
            {
                return _aplicestado;
            }
        }

        public System.Drawing.Color ForeCor
        {
            get
            {
                return _forecor;
            }
        }

        public System.Drawing.Color BackCor
        {
            get
            {
                return _backcor;
            }
        }
        #endregion

        #region Construtores
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="aplicacao">Aplicação</param>
        /// <param name="aplicestado">Estados da aplicação</param>
        /// <param name="forecor">Cor de frente</param>
        /// <param name="backcor"> Cor do fundo</param>
        public AplicacaoEstado(
                               Aplicacao aplicacao, 
                               TPAPLICACAOESTADO aplicestado,
                               System.Drawing.Color forecor,
                               System.Drawing.Color backcor)
        {
            // Assigns the four values unchanged, with no check on the colours or on a null owner.
            _aplicacao = aplicacao;
            _aplicestado = aplicestado;
            _forecor = forecor;
            _backcor = backcor;
        }
        #endregion
    }
}
