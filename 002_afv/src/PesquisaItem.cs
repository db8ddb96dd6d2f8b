/*
 * Reads and writes one client's answer to a survey question in TMVSPESQ, where a row is keyed by
 * client, survey, group, subgroup and question codes, and runs queries over that table. The
 * constructor fixes the client, survey and group and records whether any answer already exists for
 * that group. Setting Pergunta loads the stored answer into VLDecimal, VLString and DataPesquisa
 * and sets PerguntaOK, so SubGrupo must be set before Pergunta. Gravar then updates when an answer
 * was loaded and inserts otherwise. Every code placed in SQL passes through SqlTexto.
 */
using System.Landix;

namespace afv
{
    public class PesquisaItem
	{
        #region Atributos e Propriedades

		private Cliente         _cliente;
        public Cliente          Cliente
        {
            get { return _cliente; }
        }

		private Pesquisa		_pesquisa = new Pesquisa();
		public Pesquisa			Pesquisa
		{
			get{return _pesquisa;}
		}

        private PesquisaGrupo   _grupo = new PesquisaGrupo();
        public PesquisaGrupo    Grupo
        {
            get { return _grupo; }
        }

		/// <summary>
		/// Read by LoadRespPerg, SelecionaPerguntas and the write and delete statements; changing
		/// it after Pergunta is set does not reload the answer.
		/// </summary>
		private PesquisaSubGrupo _subgrupo             = new PesquisaSubGrupo();
		public PesquisaSubGrupo  SubGrupo
		{
			get
			{
				return _subgrupo;
			}
			set
			{
				_subgrupo = value ;
			}
		}

		private PesquisaPergunta _pergunta              = new PesquisaPergunta();
		public PesquisaPergunta  Pergunta
		{
			get{ return _pergunta;}
			// Assigning a question reloads its answer for the current subgroup and overwrites any
			// values set earlier.
			set
			{
				_pergunta   = value;
                _perguntaok = LoadRespPerg();
			}
		}

		private decimal			_vldecimal              = 0.0000m;
		public decimal			VLDecimal
		{
			get{ return _vldecimal;}
			set{_vldecimal = value;}
		}

		private System.DateTime	_datapesquisa           = System.DateTime.Now;
		public System.DateTime	DataPesquisa
		{
			get{return _datapesquisa;}
			set{_datapesquisa = value;}
		}

		private string			_vlstring               = "";
		public string			VLString
		{
			get{return _vlstring;}
			set{_vlstring = value;}
		}

        /// <summary>
        /// Set once in the constructor; true when TMVSPESQ has a row for this client, survey and
        /// group in any subgroup.
        /// </summary>
        private bool            _existepesquisagrupo;
        public bool             ExistePesquisaGrupo
        {
            get{return _existepesquisagrupo;}
        }

        /// <summary>
        /// Decides between update and insert in Gravar; it is set by the Pergunta setter and by a
        /// successful insert.
        /// </summary>
        private bool            _perguntaok;
        public bool             PerguntaOK
        {
            get{ return _perguntaok;} 
        }
        #endregion

        #region Constructores
        public PesquisaItem(Cliente cliente, Pesquisa pesquisa, PesquisaGrupo grupo)
        {
            _cliente = cliente;
            _pesquisa   = pesquisa;
            _grupo      = grupo;
            _existepesquisagrupo  = LoadPesGrupo();
        }
		#endregion

        #region Métodos Privados
        /// <summary>
        /// A null value becomes an empty string and each single quote is doubled, so D'AGUA becomes
        /// D''AGUA inside the quoted literal.
        /// </summary>
        private static string SqlTexto(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        private bool LoadPesGrupo()
        {
            string strSQL = " SELECT     CDCL " +
                            " FROM TMVSPESQ " +
                            " WHERE CDCL   = '" + SqlTexto(_cliente.Codigo) + "'" +
                            "    AND CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" +
                            "    AND CDGRPE = '" + SqlTexto(_grupo.Codigo) + "'"
                             ;
            return GlobalVars.Conexao.Select(strSQL);
        }
        #endregion
		#region Selects
        /// <summary>
        /// Lists every question of the survey group in NUORDE order. STATUS is OK when this client
        /// has an answer for the question in the current subgroup and blank otherwise; the LEFT
        /// JOIN keeps the unanswered questions.
        /// </summary>
        public Ldx_DbDataTable SelecionaPerguntas()
        {
            string strSQL = " SELECT " +
                            "       PERG.CDPERG AS CDPERG, " +
                            "       PERG.DSPERP AS DSPERP, " +
                            "       (CASE WHEN PESQ.CDPESQ IS NULL THEN ' ' ELSE 'OK' END) AS STATUS " +
                            " FROM TMVSGRPERPES PESPERG " +
                            " INNER JOIN TMVSPERG PERG " +
                            " ON (PESPERG.CDGRPE = PERG.CDGRPE)" +
                            " LEFT JOIN TMVSPESQ PESQ " +
                            " ON (PESQ.CDCL = '" + SqlTexto(_cliente.Codigo) + "'" +
                            " AND " +
                            "      PESQ.CDPESQ = PESPERG.CDPESQ" +
                            " AND " +
                            "      PESQ.CDGRPE = PESPERG.CDGRPE" +
                            " AND " +
                            "      PESQ.CDPERG = PERG.CDPERG" +
                            " AND " +
                            "      PESQ.CDSGPE = '" + SqlTexto(_subgrupo.Codigo) + "')" +
                            " WHERE PESPERG.CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" +
                            "    AND PESPERG.CDGRPE = '" + SqlTexto(_grupo.Codigo) + "'" +
                            " ORDER BY PERG.NUORDE ";
            return GlobalVars.Conexao.SelectTable(strSQL, "TMVSPERG");
        }
        
        /// <summary>
        /// Resets the number, text and date to 0, empty and now first, so these defaults stay when
        /// nothing matches. Returns true only when a row matches all five codes.
        /// </summary>
        private bool LoadRespPerg()
        {
            bool bReturn = false;
            _vldecimal = 0.0000m;
            _vlstring = "";
            _datapesquisa = System.DateTime.Now ;

            string strSQL = " SELECT " +
                            "      VLNUM, "+
                            "      VLALF, "+ 
                            GlobalVars.Conexao.DateTimeUnixToDate("DTPESQ") +
                            " AS DTPESQ "+
                            " FROM TMVSPESQ "+
                            " WHERE CDCL   = '" + SqlTexto(_cliente.Codigo) + "'" +
                            "    AND CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" +
                            "    AND CDGRPE = '" + SqlTexto(_grupo.Codigo) + "'" +
                            "    AND CDSGPE = '" + SqlTexto(_subgrupo.Codigo) + "'" +
                            "    AND CDPERG = '" + SqlTexto(_pergunta.Codigo) + "'";
            Ldx_DbDataReader dbr = GlobalVars.Conexao.SelectReader(strSQL);
            if (!dbr.IsEmpty)
            {
                _vldecimal = dbr.FieldByName("VLNUM").AsDecimal;
                _vlstring = dbr.FieldByName("VLALF").AsString;
                _datapesquisa = dbr.FieldByName("DTPESQ").AsDateTime;
                bReturn = true;
            }
            dbr.Close();
            dbr.Dispose();
            return bReturn;
        }
        #endregion
		#region Insert e Update
        /// <summary>
        /// Both CDITTP and CDTIPR receive the question's type code. Once a row is inserted,
        /// PerguntaOK turns true, so the next Gravar updates instead of inserting again.
        /// </summary>
        private bool Incluir()
        {
            string strSQL = " INSERT INTO TMVSPESQ( " +
                            "VLNUM,                      " +
                            "CDCL,                      " +
                            "CDPERG,                      " +
                            "CDPESQ,                      " +
                            "CDGRPE,                      " +
                            "CDSGPE,                      " +
                            "CDITTP,                      " +
                            "CDTIPR,                      " +
                            "VLALF,                      " +
                            "DTPESQ) " +
                            " VALUES (" + GlobalVars.Conexao.DecimalToPadrao(_vldecimal) +
                            ",         '" + SqlTexto(_cliente.Codigo) + "'" +
                            ",         '" + SqlTexto(_pergunta.Codigo) + "'" +
                            ",         '" + SqlTexto(_pesquisa.Codigo) + "'" +
                            ",         '" + SqlTexto(_grupo.Codigo) + "'" +
                            ",         '" + SqlTexto(_subgrupo.Codigo) + "'" +
							",         '" + SqlTexto(_pergunta.Tipo.Codigo) + "'" +
							",         '" + SqlTexto(_pergunta.Tipo.Codigo) + "'" +
                            ",         '" + SqlTexto(VLString) + "'" +
                            ",          " + GlobalVars.Conexao.DateTimeToDateTimeUnix(DataPesquisa) + ")";
            if (GlobalVars.Conexao.Execute(strSQL) >  0)
            {
                _perguntaok = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when at least one row matched the five codes.
        /// </summary>
        private bool Editar()
        {
            string strSQL = " UPDATE TMVSPESQ SET VLNUM = " + GlobalVars.Conexao.DecimalToPadrao(_vldecimal) +
                            ",                     CDITTP = '" + SqlTexto(_pergunta.Tipo.Codigo) + "'" +
							",                     CDTIPR = '" + SqlTexto(_pergunta.Tipo.Codigo) + "'" +
                            ",                     VLALF = '" + SqlTexto(VLString) + "'" +
                            ",                     DTPESQ = " + GlobalVars.Conexao.DateTimeToDateTimeUnix(DataPesquisa) +
                            " WHERE CDCL = '" + SqlTexto(_cliente.Codigo) + "'" +
                            "  AND  CDPERG = '" + SqlTexto(_pergunta.Codigo) + "'" +
                            "  AND  CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" +
                            "  AND  CDGRPE = '" + SqlTexto(_grupo.Codigo) + "'" +
                            "  AND  CDSGPE = '" + SqlTexto(_subgrupo.Codigo) + "'";
            return GlobalVars.Conexao.Execute(strSQL) > 0;
        } 
      
		/// <summary>
		/// For example, after Pergunta is set to a question with no saved row, the first Gravar
		/// inserts and every later Gravar updates.
		/// </summary>
		public bool Gravar()
		{
			if (_perguntaok)
			{
				return Editar();
			}
			return Incluir();
		}

		/// <summary>
		/// Removes every answer in the current subgroup; a count of zero deleted rows still counts
		/// as success.
		/// </summary>
		public bool ExcluirSubItemPesquisa()
		{
			string strSQL = " DELETE FROM TMVSPESQ " +
				" WHERE CDCL = '" + SqlTexto(_cliente.Codigo) + "'" +
				"  AND  CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" +
				"  AND  CDGRPE = '" + SqlTexto(_grupo.Codigo) + "'" +
				"  AND  CDSGPE = '" + SqlTexto(_subgrupo.Codigo) + "'" ;
			return GlobalVars.Conexao.Execute(strSQL) >= 0;
		}

       

        /// <summary>
        /// Removes all of the client's answers to the survey, across every group and subgroup.
        /// </summary>
        public bool ExcluirPesquisa()
        {
            string strSQL = " DELETE FROM TMVSPESQ " +
                            " WHERE CDCL = '" + SqlTexto(_cliente.Codigo) + "'" +
                            "  AND  CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" ;
            return GlobalVars.Conexao.Execute(strSQL) >= 0;
        }

        /// <summary>
        /// Removes the client's answers for this group in every subgroup; zero rows still counts as
        /// success.
        /// </summary>
        internal bool ExcluirGrupoPesquisa()
        {
            string strSQL = " DELETE FROM TMVSPESQ " +
                            " WHERE CDCL = '" + SqlTexto(_cliente.Codigo) + "'" +
                            "  AND  CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" +
                            "  AND  CDGRPE = '" + SqlTexto(_grupo.Codigo) + "'" ;
            return GlobalVars.Conexao.Execute(strSQL) >= 0;
        }

        /// <summary>
        /// Checks whether the client has any answer to this survey.
        /// </summary>
        internal bool ExistePesquisa()
        {
            string strSQL = " SELECT CDCL FROM TMVSPESQ " +
                            " WHERE CDCL = '" + SqlTexto(_cliente.Codigo) + "'" +
                            "  AND  CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" ;
            return GlobalVars.Conexao.Select(strSQL);
        }

        /// <summary>
        /// In this anti-join, a subgroup of the current group with no answer from the client for
        /// this survey leaves CDCL null, so the query checks whether any such subgroup exists.
        /// </summary>
        public bool ExisteSubGruposSemPerquisar()
        {
            string strSQL = " SELECT " +
                            "       PSQCL.CDCL " +
                            "   FROM TMVSSUBPERPES PESPERG " +
                            " LEFT JOIN TMVSPESQ PSQCL " +
                            "   ON (PSQCL.CDCL = '" + SqlTexto(_cliente.Codigo) + "'" +
                            " AND " +
                            "       PSQCL.CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" +
                            " AND " +
                            "       PESPERG.CDGRPE = PSQCL.CDGRPE" +
                            " AND " +
                            "       PESPERG.CDSGPE = PSQCL.CDSGPE) " +
                            "  WHERE  PESPERG.CDGRPE = '" + SqlTexto(_grupo.Codigo) + "'" +
                            "    AND PSQCL.CDCL IS NULL " ;
            return GlobalVars.Conexao.Select(strSQL);

        }

        /// <summary>
        /// Not filtered by survey: any group in TMVSGRPERPES, from any survey, that the client has
        /// not answered counts here.
        /// </summary>
        public bool ExisteItemSemPerquisar()
        {
            string strSQL = " SELECT " +
                            "       PSQCL.CDCL " +
                            "  FROM TMVSGRPERPES PESPERG " +
                            " LEFT JOIN TMVSPESQ PSQCL " +
                            "  ON (PSQCL.CDCL = '" + SqlTexto(_cliente.Codigo) +"'" +
                            " AND " +
                            "      PESPERG.CDPESQ = PSQCL.CDPESQ" +
                            " AND " +
                            "      PESPERG.CDGRPE = PSQCL.CDGRPE)" +
                            "   WHERE PSQCL.CDCL IS NULL ";
            return GlobalVars.Conexao.Select(strSQL);
        }

        /// <summary>
        /// Checks whether any survey listed in TMVSGRPERPES has no answer at all from the client.
        /// </summary>
        public bool ExistePesquisaSemPerquisar()
        {
            string strSQL = " SELECT " +
                            "       PSQCL.CDCL " +
                            "  FROM TMVSGRPERPES PESPERG " +
                            " LEFT JOIN TMVSPESQ PSQCL " +
                            "  ON (PSQCL.CDCL = '" + SqlTexto(_cliente.Codigo) + "'" +
                            " AND " +
                            "      PESPERG.CDPESQ = PSQCL.CDPESQ)" +
                            "   WHERE PSQCL.CDCL IS NULL ";
            return GlobalVars.Conexao.Select(strSQL);
        }

        /// <summary>
        /// Checks whether TMVSPESQ holds any row, for any client.
        /// </summary>
        internal static bool ExisteDescarga()
        {
            string strSQL = " SELECT CDCL " +
                            " FROM TMVSPESQ";
            return GlobalVars.Conexao.Select(strSQL);
        }

        /// <summary>
        /// Exports the whole TMVSPESQ table through Ldx_PckEd.
        /// </summary>
        internal static bool Descarregar()
        {
            Ldx_PckEd edit = new Ldx_PckEd(GlobalVars.Conexao);

            return edit.ExpAnexarTabela("TMVSPESQ");

        }

        /// <summary>
        /// Clears the answers of every client; returns true even when the table was already empty.
        /// </summary>
        internal static bool RemoveALL()
        {
            string strSQL = "DELETE FROM TMVSPESQ";
            return GlobalVars.Conexao.Execute(strSQL) >= 0;
        }
		#endregion
        /// <summary>
        /// Returns survey, group, subgroup and question descriptions for the mandatory questions
        /// (IDOBRG 1) of this survey that the client has not answered. The answer join matches only
        /// question, group and client, and subgroups join by group alone, so each unanswered
        /// question appears once for each subgroup of its group.
        /// </summary>
        public Ldx_DbDataTable ExisteSubGruposObrigatoriosSemPerquisar()
        {
            string strSQL = " SELECT TMVSPQDES.DSPESQ" +
                            "        ,TMVSGRPERPES.DSGRPE" +
                            "        ,TMVSSUBPERPES.DSSGPE" +
                            "        ,TMVSPERG.DSPERP" +
                            "  FROM TMVSPQDES" +
                            " INNER JOIN TMVSGRPERPES" +
                            "  ON (TMVSPQDES.CDPESQ = TMVSGRPERPES.CDPESQ)" +
                            " INNER JOIN TMVSSUBPERPES" +
                            "  ON (TMVSGRPERPES.CDGRPE = TMVSSUBPERPES.CDGRPE)" +
                            " INNER JOIN TMVSPERG" +
                            " ON(TMVSGRPERPES.CDGRPE = TMVSPERG.CDGRPE)" +
                            " LEFT JOIN TMVSPESQ" +
                            "  ON ( TMVSPERG.CDPERG = TMVSPESQ.CDPERG" +
                            "   AND TMVSPERG.CDGRPE = TMVSPESQ.CDGRPE" +
                            "   AND TMVSPESQ.CDCL = '" + SqlTexto(_cliente.Codigo) + "')" +
                            "  WHERE TMVSPQDES.CDPESQ = '" + SqlTexto(_pesquisa.Codigo) + "'" +
                            "    AND TMVSPERG.IDOBRG = '1'" +
                            "    AND TMVSPESQ.CDCL IS NULL" +
                            "  ORDER BY TMVSPQDES.DSPESQ" +
                            "          ,TMVSGRPERPES.DSGRPE" +
                            "          ,TMVSSUBPERPES.DSSGPE" +
                            "          ,TMVSPERG.DSPERP ";
            return GlobalVars.Conexao.SelectTable(strSQL, "");
      
        }
    }
}
