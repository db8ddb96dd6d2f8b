/*
 * Represents one customer row of TMVOCLI; the constructor that takes a code loads the row, and
 * IsEmpty records whether a row was found. The remaining methods build SQL text, passing string
 * values such as the customer code through Aspas, and run it on GlobalVars.Conexao. They list
 * related contacts, titles, invoices, orders, segments, price tables and payment data, or compute
 * title totals and remaining credit. The IDIAE column marks rows as included (I), altered (A) or
 * excluded (E). Editar writes the current Status into that column, ExisteDescarga and Descarregar
 * find and export the marked rows, and RemoveALL then deletes or unmarks them.
 */
using System;
using System.Landix;

namespace afv
{
	public class Cliente
	{
        /// <summary>
        /// Generator name that GeraNovoCodigo uses to draw new customer codes.
        /// </summary>
        public const string GEN_CLIENTE = "INC_TMVOCLI";

		#region Variáveis de Instância

        private string _codigo = "";
        private string _razaosocial = "";
        private string _nomefantasia = "";
        private string _cpfcnpj = "";
        /// <summary>
        /// Starts true and only Load can clear it, through the constructor that takes a code; there
        /// is no setter.
        /// </summary>
        private bool _isempty = true;
        private string _fone = "";
        /// <summary>
        /// Defaults to today and is overwritten by the DTREN value when Load finds a row.
        /// </summary>
        private DateTime _datarenovacao = DateTime.Now.Date;

        private FTSTATUS _status;
        private bool _bloqueio;

        private decimal _valorcredito;
        
        private Operacao _operacao;

        /// <summary>
        /// Operation code read by Load; the Operacao getter builds its object from this code the
        /// first time it is requested.
        /// </summary>
        private string _coperacao = "";

        private CondicaoPagamento _pagamento;

        /// <summary>
        /// Payment condition code read by Load; PagamentoPadrao builds its object from this code
        /// when first requested.
        /// </summary>
        private string _cpagamento = "";

        #endregion 

        #region Propriedades
			
		public string Codigo
		{
			get { return _codigo; }
			set { _codigo = value; }
		} 

		public string RazaoSocial
		{
			get { return _razaosocial; }
			set { _razaosocial = value; }
		} 

		public string NomeFantasia
		{
			get { return _nomefantasia; }
			set { _nomefantasia = value; }
		} 

		public FTSTATUS Status
		{
			get { return _status; }
			set { _status = value; }
		}

        public string CPFCNPJ
		{
            get { return _cpfcnpj; }
            set { _cpfcnpj = value; }
		}

        public bool IsEmpty
		{
			get { return _isempty; }
		}

        public bool Bloqueio
        {
            get { return _bloqueio; }
            set { _bloqueio = value; }
        }

        public decimal ValorCredito
        {
            get { return _valorcredito; }
            set { _valorcredito = value; }
        }

        public string Fone
        {
            get { return _fone; }
            set { _fone = value; }
        }

        /// <summary>
        /// Dates on or before the Unix epoch count as unset and never require renewal. Otherwise
        /// renewal is due when the date is today or earlier: a renewal date two days ago gives
        /// true, and tomorrow gives false.
        /// </summary>
        public bool PrecisaRenovar
        {
            get
            {
                if (_datarenovacao.Date > new DateTime(1970, 1, 1))
                {
                    return _datarenovacao.Date <= DateTime.Now.Date;
                }

                return false;
            }
        }

        /// <summary>
        /// Built lazily from _coperacao and cached; assigning a value replaces the cached object
        /// without changing _coperacao.
        /// </summary>
        public Operacao Operacao
        {
            get 
            { 
                if (_operacao == null)
                {
                    _operacao = new Operacao(_coperacao);
                }
                return _operacao; 
            }
            set { _operacao = value; }
        }

        public CondicaoPagamento PagamentoPadrao
        {
            get 
            { 
                if (_pagamento == null)
                {
                    _pagamento = new CondicaoPagamento(_cpagamento);
                }
                return _pagamento; 
            }
            set { _pagamento = value; }
        }

        #endregion 

        #region Métodos

        /// <summary>
        /// Leaves IsEmpty true; GeraNovoCodigo only assigns a code to an instance in this state.
        /// </summary>
        internal Cliente()
		{
		}

		/// <summary>
		/// Loads the row at once; IsEmpty ends up true when no TMVOCLI row has this code.
		/// </summary>
		internal Cliente(string codigo)
		{
			_codigo = codigo;
			_isempty = !Load();
		}

        /// <summary>
        /// Doubles single quotes so the value can sit inside a SQL string literal; for example a'b
        /// becomes a''b, and null becomes an empty string.
        /// </summary>
        private static string Aspas(object valor)
        {
            if (valor == null)
            {
                return "";
            }
            return valor.ToString().Replace("'", "''");
        }
		
		/// <summary>
		/// Reads the customer by CDCL and copies its columns into the fields. DTREN goes through
		/// DateTimeUnixToDateTime so that it is read back as a date. Returns true only when a row
		/// came back, and the reader is closed and disposed in both cases.
		/// </summary>
		private bool Load()
		{
			bool situacao = false;
			string sql = "";
			sql  = " SELECT DSRAZ,        DSFAN,          DSCGCP,          IDBLQ, ";
            sql += GlobalVars.Conexao.DateTimeUnixToDateTime("DTREN");
            sql += " AS DTREN,         VLCRED,         CDTPVD,         CDCNPG,         DSTLPR,         IDIAE ";
			sql += "  FROM TMVOCLI ";
			sql += " WHERE CDCL = '" + Aspas(_codigo) + "'";
            
			var DR = GlobalVars.Conexao.SelectReader(sql);

			if (!DR.IsEmpty)
			{
				_razaosocial = DR.FieldByName("DSRAZ").AsString;
				_nomefantasia = DR.FieldByName("DSFAN").AsString;
                _cpfcnpj = DR.FieldByName("DSCGCP").AsString;
                // Only the text "1" marks the customer as blocked; any other value gives false.
                _bloqueio = DR.FieldByName("IDBLQ").AsString == "1";
                _valorcredito = DR.FieldByName("VLCRED").AsDecimal;
                string ide = DR.FieldByName("IDIAE").AsString;
                _fone = DR.FieldByName("DSTLPR").AsString;
                _datarenovacao = DR.FieldByName("DTREN").AsDateTime;
                _coperacao = DR.FieldByName("CDTPVD").AsString;
                _cpagamento = DR.FieldByName("CDCNPG").AsString;
                // The flag is trimmed before it is compared; a value other than I, A or E leaves
                // the status NONE.
                _status = FTSTATUS.NONE;
                if (ide.Trim() == "I")
                {
                    _status = FTSTATUS.INCLUIDO;
                }
                else if (ide.Trim() == "A")
                {
                    _status = FTSTATUS.ALTERADO;
                }
                else if (ide.Trim() == "E")
                {
                    _status = FTSTATUS.EXCLUIDO;
                }

				situacao = true;
			}

			DR.Close();
			DR.Dispose();

			return situacao;
		}

        /// <summary>
        /// Maps Status back to the one-letter IDIAE flag, so a status of NONE writes an empty
        /// string. Returns true when at least one row was updated, and false when no row has this
        /// code.
        /// </summary>
        public bool Editar()
        {
            string ide = "";
            switch (_status)
            {
                case FTSTATUS.ALTERADO:
                    ide = "A";
                    break;
                case FTSTATUS.EXCLUIDO:
                    ide = "E";
                    break;
                case FTSTATUS.INCLUIDO:
                    ide = "I";
                    break;
            }

            string sql = " UPDATE TMVOCLI SET IDIAE = '" + ide + "' WHERE CDCL = '" + Aspas(_codigo) + "'";
            return GlobalVars.Conexao.Execute(sql) > 0;
        }

        /// <summary>
        /// Contacts flagged E are left out. The CASE expression turns each flag into a word, and
        /// any other flag value becomes NULL.
        /// </summary>
        public Ldx_DbDataTable ListaContatos()
        {
            string sql = " SELECT " +
                         "       CDCL AS CDCL, " +
                         "   DSCTT AS DSCTT, " +
                         "   NRTCTT AS NRTCTT, " +
                         "   (CASE " +
                         "    WHEN IDIAE = 'A' THEN 'ALTERADO' " +
                         "    WHEN IDIAE = 'I' THEN 'INCLUIDO' " +
                         "    WHEN IDIAE = 'E' THEN 'EXCLUÍDO' END) AS IDIAE " +
                         "  FROM TMVOCTT " +
                         " WHERE CDCL = '" + Aspas(_codigo) + "'" +
                         "    AND IDIAE <> 'E'" +
                         " ORDER BY DSCTT ";
            return GlobalVars.Conexao.SelectTable(sql, "TMVOCTT");
        }

        /// <summary>
        /// Deletes the customer row and then its order data. Order items are removed before the
        /// order headers because their subquery finds the order codes in TMVSCAB, and those codes
        /// would be gone if the headers were deleted first. The results of the individual
        /// statements are not checked.
        /// </summary>
        public bool Excluir()
        {
            string sql = "";

            sql = " DELETE FROM TMVOCLI " +
                  " WHERE CDCL = '" + Aspas(Codigo) + "' ";
            GlobalVars.Conexao.Execute(sql);

            sql = " DELETE FROM TMVSITE " +
                  " WHERE CDPED IN ( SELECT CDPED " +
                  "                   FROM TMVSCAB " +
                  "                   WHERE CDCL = '" + Aspas(Codigo) + "') ";
            GlobalVars.Conexao.Execute(sql);

            sql = " DELETE FROM TMVSCAB " +
                  " WHERE CDCL = '" + Aspas(Codigo) + "' ";
            GlobalVars.Conexao.Execute(sql);

            sql = " DELETE FROM TMVSMNVCL " +
                  " WHERE CDCL = '" + Aspas(Codigo) + "' ";
            GlobalVars.Conexao.Execute(sql);

            return false;
        }

        /// <summary>
        /// Runs only when IsEmpty is true, meaning no row was loaded, and then takes the next value
        /// from the GEN_CLIENTE generator as the code.
        /// </summary>
        public void GeraNovoCodigo()
        {
            if (!_isempty)
            {
                Ldx_MBox.Erro("Não é possivel gerar novo código para cliente com a instância vazia!");
                return;
            }
            _codigo = new Generator(GEN_CLIENTE).NextVal().ToString();
        }

        /// <summary>
        /// Builds the no-sale reason with no team and reports whether it is not empty.
        /// </summary>
        public bool PossuiMotivoNaoVenda()
        {
            return !GetMotivoNaoVenda( null ).IsEmpty;
        }

        public MotivoNVenda GetMotivoNaoVenda( Equipe _responsavel )
        {
            return new MotivoNVenda( this , _responsavel );
        }

        /// <summary>
        /// Counts titles whose due date falls before the cutoff that DateNowDataBase produces from
        /// the negated number of days. nrotitulos is reset to zero first, so the caller gets zero
        /// when the reader returns no row.
        /// </summary>
        public bool PossuiTitulosVencidos(int diasinadim, ref int nrotitulos)
        {
            nrotitulos = 0;

            string sql = " SELECT COUNT(CDCL) AS NRO " +
                         "  FROM TMVOTIT " +
                         " WHERE CDCL = '" + Aspas(_codigo) + "' AND DTVENC < " + GlobalVars.Conexao.DateNowDataBase(diasinadim * -1) + "";

            var DR = GlobalVars.Conexao.SelectReader(sql);
            if (!DR.IsEmpty)
            {
                nrotitulos = DR.FieldByName("NRO").AsInteger;
            }
            DR.Close();
            DR.Dispose();

            return nrotitulos > 0;
        }

        /// <summary>
        /// Uses the same cutoff as ValorTitulosNaoVencidos but with strict less-than, so the two
        /// sums split the titles that have a due date and do not overlap.
        /// </summary>
        public decimal ValorTitulosVencidos()
        {
            decimal consulta = 0.0000m;
            string sql = " SELECT SUM(VLTIT) AS VALOR " +
                         "  FROM TMVOTIT " +
                         " WHERE CDCL = '" + Aspas(_codigo) + "' " +
                         "  AND DTVENC < " + GlobalVars.Conexao.DateNowDataBase(GlobalVars.Usuario.Perfil.Parametro.DiasInadimplencia * -1);

            var DR = GlobalVars.Conexao.SelectReader(sql);
            if (!DR.IsEmpty)
            {
                consulta = DR.FieldByName("VALOR").AsDecimal;
            }
            DR.Close();
            DR.Dispose();

            return consulta;
        }

        /// <summary>
        /// Titles due on or after the inadimplência cutoff, which is the complement of
        /// ValorTitulosVencidos.
        /// </summary>
        public decimal ValorTitulosNaoVencidos()
        {
            decimal consulta = 0.0000m;
            string sql = " SELECT SUM(VLTIT) AS VALOR " +
                         "  FROM TMVOTIT " +
                         " WHERE CDCL = '" + Aspas(_codigo) + "' " +
                         "  AND DTVENC >= " + GlobalVars.Conexao.DateNowDataBase(GlobalVars.Usuario.Perfil.Parametro.DiasInadimplencia * -1);

            var DR = GlobalVars.Conexao.SelectReader(sql);
            if (!DR.IsEmpty)
            {
                consulta = DR.FieldByName("VALOR").AsDecimal;
            }
            DR.Close();
            DR.Dispose();

            return consulta;
        }

        public decimal ValorTitulos()
        {
            decimal consulta = 0.0000m;
            string sql = " SELECT SUM(VLTIT) AS VALOR " +
                         "  FROM TMVOTIT " +
                         " WHERE CDCL = '" + Aspas(_codigo) + "' ";

            var DR = GlobalVars.Conexao.SelectReader(sql);
            if (!DR.IsEmpty)
            {
                consulta = DR.FieldByName("VALOR").AsDecimal;
            }
            DR.Close();
            DR.Dispose();

            return consulta;
        }

        /// <summary>
        /// Convenience overload that discards the title count.
        /// </summary>
        public bool PossuiTitulosVencidos(int diasinadim)
        {
            int notit = 0;
            return PossuiTitulosVencidos(diasinadim, ref notit);
        }

        /// <summary>
        /// A negative remaining limit means committed orders exceed the customer's credit value.
        /// </summary>
        public bool PossuiLimiteCreditoExcedido()
        {
            return ValorLimiteCreditoCalculado() < 0.0000m;
        }

        /// <summary>
        /// Sums value times quantity over the items of this customer's orders, leaving out the
        /// given order and orders in status Aberto, and subtracts that sum from ValorCredito. For
        /// example, a credit of 1000 with 1200 in such orders gives -200. Leaving out the given
        /// order lets a caller check the limit without counting the order being edited.
        /// </summary>
        public decimal ValorLimiteCreditoCalculado(Pedido _excpedido)
        {
            decimal cons = 0.0000m;
            string sql = "";
            sql  = " SELECT    (SUM(ITE.VLVEND * ITE.QTDVND)) AS VLTOT ";
            sql += "  FROM TMVSCAB CAB INNER JOIN TMVSITE ITE ";
            sql += "  ON (CAB.CDPED = ITE.CDPED) ";
            sql += " WHERE CAB.CDCL = '" + Aspas(_codigo) + "' AND ";
            sql += " CAB.CDPED <> " + _excpedido.Codigo + " AND ";
            sql += " CAB.IDSTS <> '" + ((int)TPSTATUSPED.Aberto) + "'";

            var DR = GlobalVars.Conexao.SelectReader(sql);
            if (!DR.IsEmpty)
            {
                cons =  DR.FieldByName("VLTOT").AsDecimal;
            }
            DR.Close();
            DR.Dispose();

            return ValorCredito - cons;
        }

        /// <summary>
        /// Passes a newly created Pedido as the order to leave out of the sum.
        /// </summary>
        public decimal ValorLimiteCreditoCalculado()
        {
            return ValorLimiteCreditoCalculado(new Pedido());
        }

        public Ldx_DbDataTable ListaTitulosAbertos()
        {
            string sql = " SELECT NUTIT, " +
                         "        CDCL, " +
                         "        CDEQP, " +
                         GlobalVars.Conexao.DateTimeUnixToDateTime("DTEMIS") + " AS DTEMIS, " +
                         GlobalVars.Conexao.DateTimeUnixToDateTime("DTVENC") + " AS DTVENC, " +
                         " VLTIT, " +
                         "        DSTPTI " +
                         "  FROM TMVOTIT " +
                         " WHERE CDCL = '" + Aspas(_codigo) + "'";
            // The callback runs after the fill and adds DATETIME column definitions for the two
            // dates converted in the SELECT.
            return GlobalVars.Conexao.SelectTable(sql, "TMVOTIT", new Ldx_DbConnection.AfterFillData(this.AfterFillDataSetTit));
        }

        void AfterFillDataSetTit(Ldx_DbDataTable _DT)
        {
            _DT.AddCollumn("DTEMIS", Ldx_Enum.DataTypes.DATETIME, DateTime.Now);
            _DT.AddCollumn("DTVENC", Ldx_Enum.DataTypes.DATETIME, DateTime.Now);
        }

        /// <summary>
        /// Lists previous invoices, newest first. The LEFT JOIN keeps invoices that have no
        /// matching payment condition and labels them 'Sem Condição'.
        /// </summary>
        public Ldx_DbDataTable ListaCabPediAnterior()
        {
            string sql = " SELECT TMVOCNFS.CDNF AS CDNF, " +
                         "        TMVOCNFS.NRSRIE AS NRSRIE, " +
                         GlobalVars.Conexao.DateTimeUnixToDateTime("TMVOCNFS.DTNEG") + " AS DTNEG, " +
                         "        TMVOCNFS.VLNF AS VLTOT, " +
                         "        IFNULL(TMVOCNDPGTO.DSCNPG, 'Sem Condição') AS DSCNPG " +
                         "  FROM TMVOCNFS LEFT JOIN TMVOCNDPGTO " +
                         "  ON (TMVOCNFS.CDCNPG = TMVOCNDPGTO.CDCNPG) " +
                         " WHERE TMVOCNFS.CDCL = '" + Aspas(_codigo) + "' " +
                         " ORDER BY TMVOCNFS.DTNEG DESC ";
            return GlobalVars.Conexao.SelectTable(sql, "TMVOCNFS", new Ldx_DbConnection.AfterFillData(this.AfterFillDataSetCabPedAnt));
        }

        void AfterFillDataSetCabPedAnt(Ldx_DbDataTable _DT)
        {
            _DT.AddCollumn("DTNEG", Ldx_Enum.DataTypes.DATETIME, DateTime.Now);
        }

        public Ldx_DbDataTable ListaItensPedAnterior(string codigo)
        {
            // The LEFT JOINs keep items that lack a product or grade row. The description joins
            // the product text and the grade text with IFNULL fallbacks, and VLTOT is unit value
            // times quantity.
            string sql = " SELECT  TMVOITNFS.CDPROD, " +
                         "  (IFNULL(TMVOPROD.DSITEM, 'Sem Descrição') || ' ' || IFNULL(TMVOGRADE.DSGRAD, ' ')) AS DSITEM, " +
                         "  TMVOITNFS.QTPED, " +
                         "  TMVOITNFS.VLUNIT, " +
                         "  (TMVOITNFS.VLUNIT * TMVOITNFS.QTPED) AS VLTOT " +
                         "  FROM TMVOITNFS LEFT JOIN TMVOPROD " +
                         "  ON(TMVOITNFS.CDPROD = TMVOPROD.CDPROD) " +
                         "  LEFT JOIN TMVOGRADE " +
                         "  ON (TMVOITNFS.CDPROD = TMVOGRADE.CDPROD " +
                         "  AND TMVOITNFS.CDGRAD = TMVOGRADE.CDGRAD) " +
                         "  WHERE TMVOITNFS.CDNF = '" + Aspas(codigo) + "'";
            return GlobalVars.Conexao.SelectTable(sql, "TMVOITNFS");
        }

        public Ldx_DbDataTable ListaVendaProdutosAnteriores(Produto produto)
        {
            // When no grade row matches, the item description falls back to the given product's
            // description; the callback that defines the DTNEG date column is reused here.
            string sql = " SELECT " + GlobalVars.Conexao.DateTimeUnixToDateTime("TMVOCNFS.DTNEG") + " AS DTNEG, " +
                         "  IFNULL(TMVOGRADE.DSGRAD, '" + Aspas(produto.Descricao) + "') AS DSITEM, " +
                         "   TMVOITNFS.QTPED AS QTPED, " +
                         "    TMVOITNFS.VLUNIT AS VLUNIT " +
                         "  FROM TMVOCNFS, TMVOITNFS " +
                         "  LEFT JOIN TMVOGRADE " +
                         "  ON (TMVOITNFS.CDPROD = TMVOGRADE.CDPROD " +
                         "  AND TMVOITNFS.CDGRAD = TMVOGRADE.CDGRAD) " +
                         " WHERE TMVOCNFS.CDCL = '" + Aspas(Codigo) + "' AND " + 
                         "        TMVOCNFS.CDNF = TMVOITNFS.CDNF AND "+
                         "        TMVOITNFS.CDPROD = '" + Aspas(produto.Codigo) + "' " +
                         " ORDER BY TMVOCNFS.DTNEG DESC ";
            return GlobalVars.Conexao.SelectTable(sql, "TMVOITNFS", new Ldx_DbConnection.AfterFillData(this.AfterFillDataSetCabPedAnt));
        }

        public bool ExisteVendaProdutosAnteriores(Produto produto)
        {
            string sql = " SELECT  TMVOCNFS.CDNF " +
                         "  FROM TMVOCNFS, TMVOITNFS " +
                         " WHERE TMVOCNFS.CDCL = '" + Aspas(Codigo) + "' AND " +
                         "        TMVOCNFS.CDNF = TMVOITNFS.CDNF AND "+
                         "        TMVOITNFS.CDPROD = '" + Aspas(produto.Codigo) + "'";
            // Returns the result of Select for the rows that link this customer's invoices to the
            // product.
            return GlobalVars.Conexao.Select(sql);
        }

        public bool PossuiPedidos()
        {
            // Orders in status Aberto are not counted.
            string sql = " SELECT CAB.CDPED " +
                         "  FROM TMVSCAB CAB " +
                         " WHERE CAB.CDCL = '" + Aspas(_codigo) + "' " +
                         "  AND CAB.IDSTS <> '" + ((int)TPSTATUSPED.Aberto) + "' ";
            return GlobalVars.Conexao.Select(sql);
        }

        void AfterFillListaPedidos(Ldx_DbDataTable _DT)
        {
            _DT.AddCollumn("DTPED", Ldx_Enum.DataTypes.DATETIME, DateTime.Now);
        }

        public Ldx_DbDataTable ListaPedidos()
        {
            // The INNER JOIN with TMVOTPVND drops orders whose sale type has no row there; the
            // order date is DTCRIA converted and exposed as DTPED.
            string sql = " SELECT TMVSCAB.CDPED AS CDPED, " +
                         GlobalVars.Conexao.DateTimeUnixToDateTime("TMVSCAB.DTCRIA") + " AS DTPED, " +
                         "        TMVSCAB.VLPED AS VLPED, " +
                         "        TMVOTPVND.DSTPVD AS DSTPVD " +
                         "  FROM TMVSCAB INNER JOIN TMVOTPVND " +
                         "  ON (TMVSCAB.CDTPVD = TMVOTPVND.CDTPVD) " +
                         " WHERE TMVSCAB.CDCL = '" + Aspas(_codigo) + "' " +
                         "  AND TMVSCAB.IDSTS <> '" + ((int)TPSTATUSPED.Aberto) + "' " +
                         " ORDER BY TMVSCAB.DTCRIA DESC ";
            return GlobalVars.Conexao.SelectTable(sql, "TMVSCAB", new Ldx_DbConnection.AfterFillData(AfterFillListaPedidos));
        }

        public Ldx_DbDataTable ListaSeguimentos()
        {
            // DISTINCT collapses repeated segment numbers that can appear in the customer's link
            // rows in TMVOCLSGTB.
            string sql =" SELECT DISTINCT " +
                        "  TMVOSEG.NUSEG AS NUSEG, " +
                        "  TMVOSEG.DSSEG AS DSSEG " +
                        "  FROM TMVOCLSGTB, TMVOSEG " +
                        " WHERE TMVOCLSGTB.CDCL = '" + Aspas(_codigo) + "' AND " +
                        "        TMVOCLSGTB.NUSEG = TMVOSEG.NUSEG " +
                        " ORDER BY TMVOSEG.DSSEG ";
            return GlobalVars.Conexao.SelectTable(sql, "TMVOSEG");
        }

        /// <summary>
        /// Picks one of three queries. If the customer has its own operation, only that sale type
        /// is listed. Otherwise, if the profile does not allow choosing, only the global operation
        /// is listed. Otherwise every sale type is listed.
        /// </summary>
        public Ldx_DbDataTable ListaTipoPedidos()
        {
            string sql = "";
            if (!this.Operacao.Isempty)
            {
                sql = " SELECT CDTPVD " +
                      "        ,DSTPVD " +
                      "  FROM TMVOTPVND " +
                      "  WHERE CDTPVD = '" + Aspas(this.Operacao.Codigo) + "' " +
                      "  ORDER BY DSTPVD ";
            }
            else if (!GlobalVars.Usuario.Perfil.Parametro.EscolheOperacao)
            {
                sql = " SELECT CDTPVD " +
                      "        ,DSTPVD " +
                      "  FROM TMVOTPVND " +
                      "  WHERE CDTPVD = '" + Aspas(GlobalVars.ParamGlobal.Operacao.Codigo) + "' " +
                      "  ORDER BY DSTPVD ";
            }
            else
            {
                sql = " SELECT CDTPVD " +
                      "        ,DSTPVD " +
                      "  FROM TMVOTPVND " +
                      "  ORDER BY DSTPVD ";
            }
            return GlobalVars.Conexao.SelectTable(sql, "TMVOTPVND");
        }

        public Ldx_DbDataTable ListaTabelas()
        {
            // Price tables linked to the customer through TMVOCLSGTB, ordered by description.
            string sql = " SELECT TMVOTAB.CDTAB, " +
                         "        TMVOTAB.DSTAB, " +
                         "        TMVOTAB.IDAJUS, " +
                         "        TMVOTAB.PCAJUS, " +
                         "        TMVOTAB.IDRAC " +
                         "  FROM TMVOCLSGTB, TMVOTAB " +
                         " WHERE TMVOCLSGTB.CDCL = '" + Aspas(_codigo) + "' AND " +
                         "        TMVOCLSGTB.CDTAB = TMVOTAB.CDTAB " +
                         " ORDER BY DSTAB";
            return GlobalVars.Conexao.SelectTable(sql, "TMVOTAB");
        }

        public Ldx_DbDataTable ListaFormas(Operacao oper)
        {
            // Payment forms linked to the customer through TMVOCLIFRM, including minimum value,
            // term limits and surcharge percentage.
            string sql = " SELECT TMVOFORMA.CDFORM, " +
                         "        TMVOFORMA.DSFORM, " +
                         "        TMVOFORMA.VLMIN, " +
                         "        TMVOFORMA.NUPZMN, " +
                         "        TMVOFORMA.NUPZMX, " +
                         "        TMVOFORMA.IDNVHQ, " +
                         "        TMVOFORMA.PCACRE " +
                         "  FROM TMVOCLIFRM, TMVOFORMA " +
                         " WHERE TMVOCLIFRM.CDCL = '" + Aspas(_codigo) + "' AND " +
                         "        TMVOCLIFRM.CDFORM = TMVOFORMA.CDFORM " +
                         " ORDER BY TMVOFORMA.DSFORM ";

            return GlobalVars.Conexao.SelectTable(sql, "TMVOFORMA");
        }

        public Ldx_DbDataTable ListaCondicoes()
        {
            string sql = "";
            // Lists every payment condition, regardless of customer.
            sql =       " SELECT TMVOCNDPGTO.CDCNPG, " +
                         "        TMVOCNDPGTO.DSCNPG, " +
                         "        TMVOCNDPGTO.PCAJUS " +
                         "  FROM TMVOCNDPGTO" +
                         " ORDER BY TMVOCNDPGTO.DSCNPG ";
            
            return GlobalVars.Conexao.SelectTable(sql, "TMVOCNDPGTO");
        }
        
        public bool PossuiPedidos( Operacao oper)
        {
            // Same as PossuiPedidos but limited to orders of the given operation's sale type.
            string sql = " SELECT CDPED " +
                         "  FROM TMVSCAB " +
                         " WHERE CDCL = '" + Aspas(_codigo) + "' " +
                         " AND CDTPVD = '" + Aspas(oper.Codigo) + "' " +
                         " AND IDSTS <> '" + ((int)TPSTATUSPED.Aberto) + "'";
            return GlobalVars.Conexao.Select(sql);
        }

        public decimal ValorPedidosDeVenda()
        {
            decimal consulta = 0.0000m;
            // IFNULL makes the sum 0 when the customer has no qualifying items, instead of NULL.
            string sql = 
                        " SELECT    IFNULL(SUM(ITE.VLVEND * ITE.QTDVND), 0.0) AS VLTOT " +
                        "  FROM TMVSCAB CAB INNER JOIN TMVSITE ITE" +
                        "  ON (CAB.CDPED = ITE.CDPED)" +
                        " WHERE CAB.CDCL = '" + Aspas(_codigo) + "' " +
                        "  AND CAB.IDSTS <> '" + ((int)TPSTATUSPED.Aberto) + "'";
            var DR = GlobalVars.Conexao.SelectReader(sql);
            if (!DR.IsEmpty)
            {
                consulta = DR.FieldByName("VLTOT").AsDecimal;
            }
            DR.Close();
            DR.Dispose();

            return consulta;
        }

        /// <summary>
        /// True when any customer row carries an I, A or E flag that is still waiting to be
        /// exported.
        /// </summary>
        public static bool ExisteDescarga()
        {
            string sql = " SELECT CDCL " +
                         "  FROM TMVOCLI " +
                         " WHERE (IDIAE = 'I' OR IDIAE = 'A' OR IDIAE = 'E')";

            return GlobalVars.Conexao.Select(sql);
        }

        public static bool Descarregar()
        {
            Ldx_PckEd pck = new Ldx_PckEd(GlobalVars.Conexao);
            // Exports only the TMVOCLI rows flagged I, A or E, the same set that ExisteDescarga
            // checks.
            return pck.ExpAnexarTabela("TMVOCLI", "WHERE (IDIAE = 'A' OR IDIAE = 'I' OR IDIAE = 'E')");
        }
		
        internal static bool RemoveALL()
        {
            string sql = " DELETE FROM TMVOCLI " +
                         " WHERE (IDIAE = 'I' OR IDIAE = 'E')";
            if (GlobalVars.Conexao.Execute(sql) >= 0)
            {
                sql = " UPDATE TMVOCLI SET IDIAE = ' '" +
                      " WHERE (IDIAE = 'A')";

                return GlobalVars.Conexao.Execute(sql) >= 0;
            }

            return false;
        }

        #endregion
    }
}
