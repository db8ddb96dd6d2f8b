/*
 * Loads one justification from table TMVSJUST by its code and lists the justifications of a given
 * type. The type is kept as the stored IDTIPO text and mapped to TPJUSTIFICATIVA through
 * cdjustificativa, whose index is the enum value. An instance built from a code stays empty when
 * no row matches.
 */
using System;
using System.Landix;

namespace afv
{
    public class Justificativa
    {
        private bool _isempty = true;
        private string _codigo = "";
        private string _descricao = "";
        /// <summary>
        /// Defaults to the code for NAOVENDA, so an empty instance reports that type.
        /// </summary>
        private string _tpjust = cdjustificativa[(int)TPJUSTIFICATIVA.NAOVENDA];

        /// <summary>
        /// Position i holds the IDTIPO text for TPJUSTIFICATIVA value i, so the array and the enum
        /// must keep the same order and length.
        /// </summary>
        private static string[] cdjustificativa = new string[] { "0", "1", "2", "3" };

        public Justificativa()
        {
            _isempty = true;
        }

        public Justificativa(string codigo)
        {
            _codigo = codigo;
            _isempty = !Load();
        }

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
        /// Função que retorna o tipo da justificativa.
        /// </summary>
        public TPJUSTIFICATIVA TipoJustificativa
        {
            get 
            {
                // Example: IDTIPO "2 " trims to "2", which matches index 2, SEQUENCIAROTA. Text
                // that matches no entry falls back to NAOVENDA.
                for (Int32 __j = 0; __j < cdjustificativa.Length; __j++)
                {
                    if (cdjustificativa[__j].Trim() == _tpjust.Trim())
                        return (TPJUSTIFICATIVA)__j;
                }
                return TPJUSTIFICATIVA.NAOVENDA;
            }
        }


        private static string TextoSql(string valor)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes
            // an empty string.
            return valor == null ? "" : valor.Replace("'", "''");
        }


        private bool Load()
        {
            bool ret = false;
            
            string txt = " SELECT CDJUST,         DSJUST,         IDTIPO " +
                         " FROM TMVSJUST " +
                         " WHERE CDJUST = '" + TextoSql(_codigo) + "'";

            Ldx_DbDataReader rd = GlobalVars.Conexao.SelectReader(txt);
            // Only the first row is read, and the code is taken back from that row as stored.
            if (!rd.IsEmpty)
            {
                _codigo = rd.FieldByName("CDJUST").AsString;
                _descricao = rd.FieldByName("DSJUST").AsString;
                _tpjust = rd.FieldByName("IDTIPO").AsString;
                ret = true;
            }

            rd.Close();
            rd.Dispose();

            return ret;
        }


        public static Ldx_DbDataTable SelecionaJustificativas(TPJUSTIFICATIVA _just)
        {
            
            string txt = " SELECT CDJUST,         DSJUST " +
                         " FROM TMVSJUST " +
                         " WHERE IDTIPO = '" + cdjustificativa[(int)_just] + "'" +
                         " ORDER BY DSJUST";

            return GlobalVars.Conexao.SelectTable(txt, "TMVSJUST");
        }


        /// <summary>
        /// Função que retorna uma lista de justificativas.
        /// </summary>
        /// <param name="_just">Tipo de justificativa.</param>
        /// <param name="regbranco">Inidca se inclui valor em branco.</param>
        public static Ldx_DbDataTable SelecionaJustificativas(TPJUSTIFICATIVA _just, Boolean regbranco)
        {
            
            string txt = "";

            // Adds a row with a blank code and description taken from TMVSPARAMGL. UNION drops
            // duplicate rows, so one blank row results however many rows that table has, and ORDER
            // BY DSJUST sorts the combined result.
            if (regbranco)
            {
                txt += " SELECT ' ' AS CDJUST,         ' '  AS DSJUST " +
                       " FROM TMVSPARAMGL " +
                       " UNION ";
            }

            txt += " SELECT CDJUST,         DSJUST " +
                         " FROM TMVSJUST " +
                         " WHERE IDTIPO = '" + cdjustificativa[(int)_just] + "'" +
                         " ORDER BY DSJUST ";

            return GlobalVars.Conexao.SelectTable(txt, "TMVSJUST");
        }
    }
}
