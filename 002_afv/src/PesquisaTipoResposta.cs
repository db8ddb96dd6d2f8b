/*
 * Describes a survey answer type loaded by code from TMVSTPRESP, with its options listed from
 * TMVSITTPRESP. The code constructor loads at once, and IsEmpty stays true when no row matched or
 * when the parameterless constructor was used.
 */
using System;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    public class PesquisaTipoResposta
    {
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
        private int _maxmarq = 0;
        public int MaxMarque
        {
            get { return _maxmarq; }
        }

        private bool _isempty = true;
        public bool IsEmpty
        {
            get { return _isempty; }
        }

        public PesquisaTipoResposta()
        {
        }

        public PesquisaTipoResposta(string codigo)
        {
            _codigo = codigo;
            _isempty = !Load();
        }

        /// <summary>
        /// Doubles each apostrophe so the value stays inside the quoted SQL literal, for example
        /// D'A becomes D''A; null becomes an empty string.
        /// </summary>
        private static string Aspas(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        private bool Load()
        {
            bool load = false;
            string SQL = " SELECT " +
                         "   CDTIPR, " +
                         "   DSTIPR, " +
                         "   NUMAXO " +
                         " FROM TMVSTPRESP " +
                         " WHERE CDTIPR = '" + Aspas(_codigo) + "'";
            Ldx_DbDataReader DTR = GlobalVars.Conexao.SelectReader(SQL);
            // The description and NUMAXO are read once from the reader's current row; the reader
            // is closed and disposed whether or not a row was found.
            if (!DTR.IsEmpty)
            {
                _descricao = DTR.FieldByName("DSTIPR").AsString;
                _maxmarq = DTR.FieldByName("NUMAXO").AsInteger;
                load = true;
            }
            DTR.Close();
            DTR.Dispose();
            return load;
        }

        /// <summary>
        /// Returns every option row (code CDITTP, text DSITTP) for this type; the caller owns the
        /// table, and the survey form disposes it before loading the next one.
        /// </summary>
        public Ldx_DbDataTable SelecionaValoresRespostas()
        {
            string SQL = " SELECT " +
                         "  CDTIPR, " +
                         "  CDITTP, " +
                         "  DSITTP " +
                         " FROM TMVSITTPRESP " +
                         " WHERE CDTIPR = '" + Aspas(_codigo) + "'";
            return GlobalVars.Conexao.SelectTable(SQL, "TMVSITTPRESP");
        }
    }
}
