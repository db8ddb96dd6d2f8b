/*
 * Loads, for one application type, the colour states stored in TMVSESTAPL and exposes them as
 * AplicacaoEstado objects. The constructor runs the query once, and the Estados getter runs it
 * again only if the list is null. Each row becomes one state with a foreground and a background
 * Color built from its RGB columns, kept in IDPRIO order.
 */
using System.Drawing;
using System.Collections.Generic;

using System.Landix;
namespace afv
{
    /// <summary>
    /// Class de aplicacao e seus estados de cores
    /// </summary>
    public class Aplicacao
    {

        #region Variaveis_Globais
       /// <summary>
       /// Application type whose integer value filters the TMVSESTAPL query.
       /// </summary>
       private TPAPLICACAO _aplicacao;
       private List<AplicacaoEstado> _estados;
        #endregion

        #region Construtores
       /// <summary>
       /// Construtor
       /// </summary>
       /// <param name="aplicacao">Aplicação</param>
       public Aplicacao(TPAPLICACAO aplicacao)
        {
            _aplicacao = aplicacao;
            _estados = this.GetListaEstados();
        }
        #endregion

        #region Propriedades

       public List<AplicacaoEstado> Estados
        {
            get 
            {
                if (_estados == null)
                    _estados = this.GetListaEstados();
                return _estados; 
            }
        }
        #endregion

        #region Metodos
       /// <summary>
       /// Builds the list from the rows whose CDAPL equals the enum's integer value. An application
       /// with no rows yields an empty list, not null.
       /// </summary>
       private List<AplicacaoEstado> GetListaEstados()
       {
           List<AplicacaoEstado> _lestado = new List<AplicacaoEstado>();
           string sql = " SELECT "
                      + "      CDEST,"
                      + "      CDRGBR,"
                      + "      CDRGBG,"
                      + "      CDRGBB,"
                      + "      CDRGFR,"
                      + "      CDRGFG,"
                      + "      CDRGFB"
                      + "  FROM TMVSESTAPL"
                      + "  WHERE CDAPL = " + ((int)_aplicacao).ToString()
                      + " ORDER BY IDPRIO";
                      

            Ldx_DbDataReader _DR = GlobalVars.Conexao.SelectReader(sql);
            if (!_DR.IsEmpty)
            {
                // The reader is read at its current row before Next is called, so the first row is
                // used before advancing. The loop stops when Next returns false.
                do
                {
                    // The CDRGF columns go to the foreground argument and the CDRGB columns to the
                    // background. Color.FromArgb(r, g, b) throws ArgumentException if any value is
                    // outside 0 to 255, for example 300.
                    _lestado.Add(
                        new AplicacaoEstado(this, (TPAPLICACAOESTADO)_DR.FieldByName("CDEST").AsInteger, 
                        
                                            System.Drawing.Color.FromArgb(
                                                    _DR.FieldByName("CDRGFR").AsInteger,
                                                    _DR.FieldByName("CDRGFG").AsInteger,
                                                    _DR.FieldByName("CDRGFB").AsInteger),
                                            System.Drawing.Color.FromArgb(
                                                    _DR.FieldByName("CDRGBR").AsInteger,
                                                    _DR.FieldByName("CDRGBG").AsInteger,
                                                    _DR.FieldByName("CDRGBB").AsInteger) )
                       );
                } while (_DR.Next()); 
            }
            _DR.Close(); _DR.Dispose();

           return _lestado;
       }

        #endregion

    }
}
