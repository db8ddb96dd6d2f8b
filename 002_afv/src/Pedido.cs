/*
 * Manages a sales order kept as one TMVSCAB header row plus its TMVSITE item rows, reading and
 * writing both through the shared GlobalVars.Conexao connection. An instance is either loaded by
 * code or built from a client and team, then given a code by ReservaPedido and inserted by Criar.
 * Later saves go through Editar, via Gravar, Fechar or Atualizar. The operation, client, payment
 * condition and team are held as raw codes until first read. Static members work on every order at
 * once: exporting pending orders, moving orders between statuses and creating the header table
 * with its indexes.
 */
using System;
using System.Landix;
using xwin = ralraro;
using System.Collections.Generic;

namespace afv
{
	public class Pedido : System.ICloneable
	{
		/// <summary>
		/// Código do pedido
		/// </summary>
		private int _codigo;
		/// <summary>
		/// Related objects start null and are built on first access from the matching _c* code.
		/// Incluir and Editar read these fields directly so that saving does not force them to be
		/// built.
		/// </summary>
		private Operacao _operacao;
		private Cliente _cliente;
		private CondicaoPagamento _pagamento;
		private Equipe _equipe;
		/// <summary>
		/// Raw codes copied from the header row by Load. They stay empty for an order built in
		/// memory, so a lazy getter would then build its object from "".
		/// </summary>
		private string _coperacao  = "";
		private string _ccliente   = "";
		private string _cpagamento = "";
		private string _cequipe    = "";
		public int Codigo { get{ return _codigo; } }

		/// <summary>
		/// Operação do pedido
		/// </summary>
		public Operacao  Operacao
		{
			get
			{
				if(_operacao == null)
				{
					// Built from the code loaded by Load. After that the cached object wins over
					// _coperacao, including when the setter replaces it.
					_operacao = new Operacao(_coperacao);
				}
				return _operacao;
			}
			set { _operacao = value; }
		}
		
		/// <summary>
		/// Cliente do pedido
		/// </summary>
		public Cliente   Cliente
		{
			get
			{
				if(_cliente == null)
				{
					// There is no setter, so the client can change only through the (Cliente,
					// Equipe) constructor or Load.
					_cliente = new Cliente(_ccliente);
				}
				return _cliente;
			}
		}
		/// <summary>
		/// Condição de pagamento do pedido
		/// </summary>
		public CondicaoPagamento Pagamento
		{
			get
			{
				if(_pagamento == null)
				{
					_pagamento = new CondicaoPagamento(_cpagamento);
				}
				return _pagamento;
			}
			set { _pagamento = value; }
		}
		
		/// <summary>
		/// Equipe do pedido
		/// </summary>
		public Equipe    Equipe
		{
			get
			{
				if(_equipe == null)
				{
					// There is no setter, so the team can change only through the (Cliente,
					// Equipe) constructor or Load.
					_equipe = new Equipe(_cequipe);
				}
				return _equipe;
			}
		}
		
		/// <summary>
		/// Every date defaults to the moment the instance is constructed. Load overwrites them for
		/// stored orders. For a new order they are all written as "now" unless changed before
		/// Criar.
		/// </summary>
		private DateTime _datacria 		 = DateTime.Now;
		private DateTime _dataalteracao  = DateTime.Now;
		private DateTime _datafechamento = DateTime.Now;
		private DateTime _datafaturamento= DateTime.Now;
		private DateTime _dataentrega 	 = DateTime.Now;

		/// <summary>
		/// Data de criação do pedido
		/// </summary>
		public DateTime DataCriacao
		{
			get{return _datacria;}
			set{_datacria = value;}
		}
		/// <summary>
		/// Data de alteração do pedido
		/// </summary>
		public DateTime DataAlteracao
		{
			get{return _dataalteracao;}
			set{_dataalteracao = value;}
		}
		/// <summary>
		/// Data de fechamento do pedido
		/// </summary>
		public DateTime DataFechamento
		{
			get{return _datafechamento;}
			set{_datafechamento = value;}
		}

		public DateTime DataFaturamento
		{
			get{return _datafaturamento;}
			set{_datafaturamento = value;}
		}

		/// <summary>
		/// Data de entrega do pedido
		/// </summary>
		public DateTime DataEntrega
		{
			get{return _dataentrega;}
			set{_dataentrega = value;}
		}

		/// <summary>
		/// Filled from VLPED by Load and written by Incluir. Total does not read it and always
		/// recomputes from the items instead.
		/// </summary>
		decimal _total = 0;
		/// <summary>
		/// Total do pedido
		/// </summary>
		public decimal Total
		{
			// Each read runs a SUM query over the items, so the value reflects the stored items
			// rather than the VLPED header column.
			get { return ValorPedido(); }
		}
		
		private string _observacao = "";
		/// <summary>
		/// Informações complementares digitalizadas pelo representante
		/// </summary>
		public string Observacao
		{
			get { return _observacao; }
			set { _observacao = value; }
		}
		private string _numerocliente = "";
		public string NumeroCliente
		{
			get { return _numerocliente; }
			set { _numerocliente = value; }
		}
		/// <summary>
		/// Status do pedido.
		/// </summary>
		TPSTATUSPED      _status = TPSTATUSPED.Aberto;
		public  TPSTATUSPED Status { get{return _status;} set{_status=value;} }
		
		/// <summary>
		/// True until Load finds the header row or Incluir inserts one.
		/// </summary>
		bool _isempty = true;
		/// <summary>
		/// Verifica se o pedido atual é um objeto vazio
		/// </summary>
		public  bool      IsEmpty  { get{ return _isempty;} set{ _isempty=value; } }

		public Pedido()
		{
		}

		/// <summary>
		/// Inicializa a classe com informações básicas do pedido
		/// </summary>
		/// <param name="codigo"></param>
		public Pedido(int codigo)
		{
			_codigo = codigo;
			// When no header row matches the code, the order is marked empty and keeps the default
			// dates, status Aberto and empty codes.
			_isempty = !Load();
		}
		
		/// <summary>
		/// Carrega as informações de um pedido 
		/// </summary>
		bool Load()
		{
			bool ret = false;
			string sql;
						
			// Date columns go through DateTimeUnixToDateTime, the read-side counterpart of the
			// DateTimeToDateTimeUnix used when writing, so AsDateTime gets a date value.
			sql =   " SELECT CDEQP,"+
					"         CDCNPG,"+
					"         CDTPVD,"+
					"         CDCL, "+
							GlobalVars.Conexao.DateTimeUnixToDateTime("DTCRIA")+ " AS DTCRIA, "+
							GlobalVars.Conexao.DateTimeUnixToDateTime("DTALT") + " AS DTALT, "+
							GlobalVars.Conexao.DateTimeUnixToDateTime("DTENT") + " AS DTENT, "+
							GlobalVars.Conexao.DateTimeUnixToDateTime("DTFAT") + " AS DTFAT, "+
							GlobalVars.Conexao.DateTimeUnixToDateTime("DTFECH") + " AS DTFECH,"+
					"         NUPECL,"+
					"         VLPED,"+
					"         DSOBS,"+
					"         IDSTS"+ 
					"  FROM TMVSCAB"+
					"  WHERE CDPED = '"+_codigo+"'";

			Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(sql);
			if(!dr.IsEmpty)
			{
				_coperacao = dr.FieldByName("CDTPVD").AsString;
				_cequipe  = dr.FieldByName("CDEQP").AsString;
				_cpagamento = dr.FieldByName("CDCNPG").AsString;
				_ccliente = dr.FieldByName("CDCL").AsString;
				_datacria = dr.FieldByName("DTCRIA").AsDateTime;
				_dataalteracao = dr.FieldByName("DTALT").AsDateTime;
				_dataentrega = dr.FieldByName("DTENT").AsDateTime;
				_datafechamento = dr.FieldByName("DTFECH").AsDateTime;
				_datafaturamento = dr.FieldByName("DTFAT").AsDateTime;
				_numerocliente = dr.FieldByName("NUPECL").AsString;
				_total = dr.FieldByName("VLPED").AsDecimal;
				_observacao = dr.FieldByName("DSOBS").AsString;
				// IDSTS holds the integer value of TPSTATUSPED, matching the (int)_status written
				// by Incluir and Editar.
				_status  = (TPSTATUSPED) dr.FieldByName("IDSTS").AsInteger;
				ret = true;
			}
			// The reader is closed and disposed on both paths before returning. This pattern
			// repeats in every query method here.
			dr.Close();
			dr.Dispose();
			return ret;
		
		}
		
		/// <summary>
		/// Inicializa o pedido
		/// </summary>
		/// <param name="cliente"></param>
		/// <param name="equipe"></param>
		public Pedido(Cliente cliente, Equipe equipe)
		{
			// The code stays 0 until ReservaPedido draws one from the generator, so call that
			// before Criar to insert under a new code.
			_cliente = cliente;
			_equipe  = equipe;
		}
		
		
		public PedidoItem GetItem(Grade grade)
		{
			return new PedidoItem(this,grade);
		}
		
		public decimal ValorTotalProdutoGrade(Produto produto)
		{
			decimal total = 0;
			string sql;
			// Sums quantity times sale price over every grade row of one product in this order.
			// For example, grades of 3 at 10 and 1 at 12 give 42.
			sql = 
			" SELECT " +
				"     SUM(ITE.QTDVND * ITE.VLVEND) AS VALOR" +
				"  FROM TMVSITE ITE" +
				"  WHERE ITE.CDPED = "+_codigo+
				"   AND ITE.CDPROD = '"+new Ldx_Object(produto.Codigo).DelSql().AsString+"'";
			Ldx_DbDataReader dr;
			dr = GlobalVars.Conexao.SelectReader(sql);
			if(!dr.IsEmpty)
			{
				total = dr.FieldByName("VALOR").AsDecimal;
			}
			dr.Close();
			dr.Dispose();
			return total;
		}	
		
		public int QuantidadeTotalProdutoGrade(Produto produto)
		{
			int total = 0;
			string sql;
			// Same filter as ValorTotalProdutoGrade but sums only quantities, so 3 and 1 give 4.
			sql = 
				" SELECT " +
				"     SUM(ITE.QTDVND) AS VALOR" +
				"  FROM TMVSITE ITE" +
				"  WHERE ITE.CDPED = "+_codigo+
				"   AND ITE.CDPROD = '"+new Ldx_Object(produto.Codigo).DelSql().AsString+"'";
			Ldx_DbDataReader dr;
			dr = GlobalVars.Conexao.SelectReader(sql);
			if(!dr.IsEmpty)
			{
				total = dr.FieldByName("VALOR").AsInteger;
			}
			dr.Close();
			dr.Dispose();
			return total;
		}	
		
		public bool ExisteProdutoGrade(Produto produto)
		{
			string sql;
			sql = 
				" SELECT " +
				"     ITE.QTDVND" +
				"  FROM TMVSITE ITE" +
				"  WHERE ITE.CDPED = "+_codigo+
				"   AND ITE.CDPROD = '"+new Ldx_Object(produto.Codigo).DelSql().AsString+"'";
			// Existence is taken straight from the bool returned by Select on the matching item
			// rows.
			return GlobalVars.Conexao.Select(sql);
		}		
		
		/// <summary>
		/// Total de um pedido
		/// </summary>
		decimal ValorPedido()
		{
			decimal Ret = 0;
			string sql;
			sql = 
				" SELECT " +
				"     SUM(ITE.QTDVND * ITE.VLVEND) AS VALOR" +
				"  FROM TMVSITE ITE" +
				"  WHERE ITE.CDPED = "+_codigo;
			Ldx_DbDataReader dr;
			dr = GlobalVars.Conexao.SelectReader(sql);
			if(!dr.IsEmpty)
			{
				Ret = dr.FieldByName("VALOR").AsDecimal;
			}
			dr.Close();
			dr.Dispose();
			return Ret;
		}

		/// <summary>
		/// Inclui o pedido com seu cabeçalho.
		/// </summary>
		bool Incluir()
		{
			// Writes the cached object's code when one was built, otherwise the raw code loaded
			// earlier. This avoids constructing related objects just to save.
			string sql;
			sql =
				" INSERT INTO TMVSCAB" +
				" (CDPED," +
				"  CDTPVD," +
				"  CDEQP," +
				"  CDCNPG," +
				"  CDCL," +
				"  DTCRIA," +
				"  DTFAT," +
				"  DTENT," +
				"  DTALT," +
				"  DTFECH," +
				"  NUPECL," +
				"  VLPED," +
				"  DSOBS," +
				"  CDMW," +
				"  IDSTS)" +
				" VALUES(" +
							Codigo.ToString() +
				",        '" + new Ldx_Object(_operacao == null?_coperacao:Operacao.Codigo).DelSql().AsString + "'" +
				",        '" + new Ldx_Object(_equipe == null?_cequipe:Equipe.Codigo).DelSql().AsString + "'" +
				",        '" + new Ldx_Object(_pagamento == null?_cpagamento:Pagamento.Codigo).DelSql().AsString + "'" +
				",        '" + new Ldx_Object(_cliente == null?_ccliente:Cliente.Codigo).DelSql().AsString + "'" +
				",         " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_datacria) +
				",         " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_datafaturamento) +
				",         " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_dataentrega) +
				",         " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_dataalteracao) +
				",         " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_datafechamento) +
				",        '" + new Ldx_Object(_numerocliente).DelSql().AsString+ "'"+
				",         " + GlobalVars.Conexao.DecimalToPadrao(_total) +
				",        '" + new Ldx_Object(_observacao).DelSql().AsString+"'"+
				",        '" + new Ldx_Object(_equipe == null?_cequipe:Equipe.Codigo).DelSql().AsString +
					new Ldx_Object(System.DateTime.Now).CodMW().AsString +
				"',         " + ((int)_status).ToString()+
				")";
			// The order counts as empty again when the insert affected no rows. The result is the
			// opposite of that flag.
			_isempty = GlobalVars.Conexao.Execute(sql) <= 0;
			return !_isempty;
		}
		public bool Editar()
		{
			string sql;
			// Unlike Incluir, VLPED here comes from Total, so every update rewrites the header
			// total from the current item sum.
			sql =
				" UPDATE TMVSCAB SET"+
				"            CDTPVD = '" + new Ldx_Object(_operacao == null?_coperacao:Operacao.Codigo).DelSql().AsString + "'" +
				"                     ,CDEQP = '" + new Ldx_Object(_equipe == null?_cequipe:Equipe.Codigo).DelSql().AsString + "'" +
				"                     ,CDCNPG = '" + new Ldx_Object(_pagamento == null?_cpagamento:Pagamento.Codigo).DelSql().AsString + "'" +
				"                     ,CDCL = '" + new Ldx_Object(_cliente == null?_ccliente:Cliente.Codigo).DelSql().AsString + "'" +
				"                     ,DTCRIA = " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_datacria)+
				"                     ,DTENT = "  + GlobalVars.Conexao.DateTimeToDateTimeUnix(_dataentrega) +
				"                     ,DTFAT = "  + GlobalVars.Conexao.DateTimeToDateTimeUnix(_datafaturamento) +
				"                     ,DTALT = "  + GlobalVars.Conexao.DateTimeToDateTimeUnix(_dataalteracao) +
				"                     ,DTFECH = " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_datafechamento) +
				"                     ,NUPECL = '" + new Ldx_Object(_numerocliente).DelSql().AsString+ "'"+
				"                     ,VLPED = " + GlobalVars.Conexao.DecimalToPadrao(Total) +
				"                     ,DSOBS = '" + new Ldx_Object(_observacao).DelSql().AsString+"'"+
				"                     ,IDSTS = " + ((int)_status).ToString() +
				" WHERE			   CDPED = " + Codigo.ToString();
			// Only a positive affected-row count counts as success, so an update matching no
			// header returns false.
			return GlobalVars.Conexao.Execute(sql) > 0;
		}
		public bool Excluir()
		{
			string sql;
			// Items are deleted before the header. A result of 0 rows still counts as success, so
			// an order without items is deleted too.
			sql = " DELETE FROM TMVSITE "+
				  " WHERE CDPED = "+_codigo.ToString();
			if(GlobalVars.Conexao.Execute(sql) >= 0)
			{
				sql = " DELETE FROM TMVSCAB "+
					  " WHERE CDPED = "+_codigo.ToString();
				return GlobalVars.Conexao.Execute(sql) >= 0;
			}
			return false;

		}

		internal bool ReservaPedido()
		{
			// Draws the next value from the INC_TMVSCAB generator. The previous code is replaced
			// without any check.
			_codigo = new Generator("INC_TMVSCAB").NextVal();
			return true;
		}

		public bool Criar()
		{
			// Forces status Aberto before inserting, whatever Status held before.
			Status = TPSTATUSPED.Aberto;
			return Incluir();
		}

		internal bool Fechar()
		{
			// Closing stamps the close time and saves the whole header, including the recomputed
			// total.
			Status = TPSTATUSPED.FECHADO;
			DataFechamento = System.DateTime.Now;
			return Editar();
		}

		internal bool Remover()
		{
			return Excluir();
		}

		internal bool Atualizar(TPSTATUSPED status)
		{
			Status = status;
			DataAlteracao = System.DateTime.Now;
			return Editar();
		}

		internal bool Gravar()
		{
			return Editar();
		}

		/// <summary>
		/// Adds DateTime columns DTPED and DTENT with a "now" default to the table that ListaResumo
		/// returns. It is passed to SelectTable as its AfterFillData delegate.
		/// </summary>
		void AfterFillListaResumo(Ldx_DbDataTable _DT)
		{
			_DT.AddCollumn("DTPED",Ldx_Enum.DataTypes.DateTime,DateTime.Now);
			_DT.AddCollumn("DTENT",Ldx_Enum.DataTypes.DateTime,DateTime.Now);
		}
		
		/// <summary>
		/// Retorna uma lista resumo do pedido
		/// </summary>
		public Ldx_DbDataTable ListaResumo()
		{
			// Returns one row per item line. LEFT JOINs keep the order row even with no items. The
			// INNER JOINs to TMVOCLI and TMVOCNDPGTO drop the order when its client or payment
			// condition is missing. DSPR appends " - " and the grade description only when a grade
			// row matched.
			string sql = 
			" SELECT" +
			"     CAB.CDPED AS CDPED," +
			"     CLI.DSRAZ AS DSRAZ," +
				  GlobalVars.Conexao.DateTimeUnixToDateTime("CAB.DTCRIA")+" AS DTPED,"+
				  GlobalVars.Conexao.DateTimeUnixToDateTime("CAB.DTENT")  +" AS DTENT," +
			"     PR.CDPROD AS CDPR," +
			"     (CASE WHEN GD.DSGRAD ISNULL THEN PR.DSITEM ELSE PR.DSITEM || ' - ' || GD.DSGRAD END) AS DSPR," +
			"     TMVOCNDPGTO.DSCNPG AS DSCNPG," +
			"     (ITE.QTDVND * ITE.VLVEND) AS VLTOT," +
			"     ITE.VLTAB AS VLTAB," +
			"     ITE.PCDSAC AS PCDSAC," +
			"     ITE.QTDVND AS QTDVND," +
			"     ITE.VLVEND AS VLVEND" +
			"   FROM TMVSCAB CAB INNER JOIN TMVOCLI CLI" +
			"   ON (CAB.CDCL = CLI.CDCL)" +
			"   LEFT JOIN TMVSITE ITE"+
			"   ON (CAB.CDPED = ITE.CDPED)" +
			"   LEFT JOIN TMVOGRADE GD"+
			"   ON (ITE.CDGRAD = GD.CDGRAD AND" +
			"       ITE.CDPROD = GD.CDPROD)" +
			"   LEFT JOIN TMVOPROD PR"+
			"   ON (ITE.CDPROD = PR.CDPROD)" +
			"   INNER JOIN TMVOCNDPGTO" +
			"   ON (CAB.CDCNPG = TMVOCNDPGTO.CDCNPG)" +
			"   WHERE CAB.CDPED = "+_codigo+
			"  ORDER BY CLI.DSRAZ, PR.DSITEM ";

			return GlobalVars.Conexao.SelectTable(sql,"TMVSCAB",new Ldx_DbConnection.AfterFillData (AfterFillListaResumo));
		}

		public Ldx_DbDataTable SelecionaProdutos(BuscasProdutos _tpbusca,string str,string grupo)
		{
			string saida = "";
			int codigo;
			// Each search kind builds a different FROM/WHERE. All kinds except GRADE share the
			// GROUP BY and ORDER BY appended after the switch.
			switch(_tpbusca)
			{
				case BuscasProdutos.GRADE:
					// Lists the grades of product str with this order's quantity per grade, or a
					// blank when that grade is not in the order. It returns at once and is not
					// grouped.
					saida = 
					" SELECT TMVOGRADE.DSGRAD AS DSGRAD"+
					"        ,TMVOGRADE.CDGRAD AS CDGRAD"+
					"        ,TMVOPROD.IDGRAD AS IDGRAD"+
					"        ,(CASE WHEN TMVSITE.QTDVND IS NULL THEN ' ' ELSE TMVSITE.QTDVND END) AS QTDVND"+
					"  FROM TMVOPROD INNER JOIN TMVOGRADE"+
					"  ON (TMVOPROD.CDPROD = TMVOGRADE.CDPROD)"+
					"  LEFT JOIN TMVSITE"+
					"  ON (TMVSITE.CDPED = "+Codigo+" AND TMVSITE.CDPROD = TMVOGRADE.CDPROD"+
					"  AND TMVSITE.CDGRAD = TMVOGRADE.CDGRAD)"+
					"  WHERE TMVOPROD.CDPROD = '"+new Ldx_Object(str).DelSql().AsString+"'"+
					"  ORDER BY TMVOGRADE.DSGRAD ";
						  
					return GlobalVars.Conexao.SelectTable(saida, "TMVOPROD",new Ldx_DbConnection.AfterFillData(AfterFillProduto));	
				case BuscasProdutos.GRUPO:
					saida = 
						" SELECT TMVOPROD.DSITEM AS DSITEM,"+
						"         TMVOPROD.CDPROD AS CDPROD,"+
						"         '0000' AS CDGRAD,"+
						"         TMVOPROD.IDGRAD AS IDGRAD,"+
						"         IFNULL(SUM(TMVSITE.QTDVND), ' ') AS QTDVND";
					saida +=
						" FROM TMVOPROD INNER JOIN TMVOGRPROD"+
						"  ON (TMVOPROD.CDGRPR = TMVOGRPROD.CDGRPR)"+
						"  LEFT JOIN TMVSITE"+
						"  ON (TMVSITE.CDPED = "+Codigo+" AND"+
						"      TMVOPROD.CDPROD = TMVSITE.CDPROD)"+
						"  WHERE TMVOPROD.CDGRPR = '"+new Ldx_Object(grupo).DelSql().AsString+"' ";
					// An empty or blank search text becomes "%", so the group filter alone lists
					// every product of the group.
					if(str.Trim().Length <= 0) str += "%";
					saida += " AND TMVOPROD.DSITEM LIKE '"+new Ldx_Object(str).DelSql().AsString+"' ";
					break;
				case BuscasProdutos.ITENSCOMPRADOS:
					saida = 
						" SELECT TMVOPROD.DSITEM AS DSITEM,"+
						"         TMVOPROD.CDPROD AS CDPROD,"+
						"         '0000' AS CDGRAD,"+
						"         TMVOPROD.IDGRAD AS IDGRAD,"+
						"         IFNULL(SUM(TMVSITE.QTDVND), ' ') AS QTDVND";
					// Restricts to products that appear on any invoice of this order's client.
					// Reading Cliente here builds the client if it was not yet loaded.
					saida +=
						" FROM TMVOPROD LEFT JOIN TMVSITE"+
						"  ON (TMVSITE.CDPED = "+Codigo+" AND"+
						"      TMVOPROD.CDPROD = TMVSITE.CDPROD)"+
						"  WHERE TMVOPROD.CDPROD IN (SELECT TMVOITNFS.CDPROD"+
						"                            FROM TMVOCNFS, TMVOITNFS"+
						"                            WHERE TMVOCNFS.CDCL = '"+new Ldx_Object(Cliente.Codigo).DelSql().AsString+"'"+
						"                              AND TMVOCNFS.CDNF = TMVOITNFS.CDNF)";
					break;
				case BuscasProdutos.ITENSVENDIDOS:
				case BuscasProdutos.ABERTURA:
					saida = 
						" SELECT TMVOPROD.DSITEM AS DSITEM,"+
						"         TMVOPROD.CDPROD AS CDPROD," + 
						"         '0000' AS CDGRAD,"+
						"         TMVOPROD.IDGRAD AS IDGRAD,"+
						"         IFNULL(SUM(TMVSITE.QTDVND), ' ') AS QTDVND";
					// The inner join of items and products lists only products already in this
					// order. ITENSVENDIDOS and ABERTURA produce the same query.
					saida += 
						" FROM TMVSITE, TMVOPROD " +
						" WHERE TMVSITE.CDPED = "+Codigo+
						" AND   "+
						"       TMVSITE.CDPROD = TMVOPROD.CDPROD ";
					break;
				case BuscasProdutos.SEMPRECO:
					saida = 
						" SELECT TMVOPROD.DSITEM AS DSITEM,"+
						"         TMVOPROD.CDPROD AS CDPROD,"+
						"         '0000' AS CDGRAD,"+
						"         TMVOPROD.IDGRAD AS IDGRAD,"+
						"         IFNULL(SUM(TMVSITE.QTDVND), ' ') AS QTDVND";
					// Like ITENSVENDIDOS, but keeps only item rows whose table price VLTAB is zero
					// or less.
					saida += 
						" FROM TMVSITE, TMVOPROD " +
						" WHERE TMVSITE.CDPED = "+Codigo+
						" AND   "+
						"       TMVSITE.VLTAB <= 0.0000 "+
						"       AND TMVSITE.CDPROD = TMVOPROD.CDPROD ";
					break;
				case BuscasProdutos.CODIGO:
				case BuscasProdutos.DESCRICAO:
					saida = 
						" SELECT TMVOPROD.DSITEM AS DSITEM,"+
						"         TMVOPROD.CDPROD AS CDPROD,"+
						"         '0000' AS CDGRAD,"+
						"         TMVOPROD.IDGRAD AS IDGRAD,"+
						"         IFNULL(SUM(TMVSITE.QTDVND), ' ') AS QTDVND";
					saida += 
						" FROM TMVOPROD LEFT JOIN TMVSITE" +
						"  ON (TMVSITE.CDPED = "+Codigo+
						" AND      TMVOPROD.CDPROD = TMVSITE.CDPROD) ";
					if(_tpbusca == BuscasProdutos.DESCRICAO)
					{
						// A description search is a prefix match: "CAF" becomes LIKE 'CAF%'.
						str += "%"; 
						saida +=
							" WHERE TMVOPROD.DSITEM LIKE '"+new Ldx_Object(str).DelSql().AsString+"' ";
					}
					else
					{
						codigo = 0;
						try
						{
							// A code that does not parse as an integer falls back to 0. For
							// example, "00123" becomes 123 and matches CDPROD through the integer
							// cast.
							codigo = Int32.Parse(str);
						}
						catch
						{
							codigo=0;
						}
						saida +=
						" WHERE CAST(TMVOPROD.CDPROD AS INTEGER) = "+codigo.ToString()+" ";
					}
					break;
				default:
					saida = 
						" SELECT TMVOPROD.DSITEM AS DSITEM,"+
						"         TMVOPROD.CDPROD AS CDPROD,"+
						"         '0000' AS CDGRAD,"+
						"         TMVOPROD.IDGRAD AS IDGRAD,"+
						"         IFNULL(SUM(TMVSITE.QTDVND), ' ') AS QTDVND ";
					break;
			}
			// Grouping by product sums QTDVND across all grades of that product, which is why
			// CDGRAD is the constant '0000' in these queries.
			saida += " GROUP BY TMVOPROD.DSITEM, "+
					   " TMVOPROD.CDPROD";
			saida += " ORDER BY TMVOPROD.DSITEM ";
			return GlobalVars.Conexao.SelectTable(saida,"TMVOPROD",new Ldx_DbConnection.AfterFillData(AfterFillProduto));
		}

		public void AfterFillProduto(Ldx_DbDataTable _ldx_datatable)
		{
			// Adds a string QTDVND column with an empty default, in line with the queries
			// returning ' ' for products not in the order.
			_ldx_datatable.AddCollumn("QTDVND",Ldx_Enum.DataTypes.String,"");
		}

		List<PedidoItem> ListaItensVendidos()
		{
			List<PedidoItem> retorno = new List<PedidoItem>();
			string saida = 
				" SELECT "+
				"       CDPROD, "+
				"       CDGRAD"+
				"  FROM TMVSITE"+
				"  WHERE CDPED = "+Codigo;
			Ldx_DbDataReader itens = GlobalVars.Conexao.SelectReader(saida);
			if(!itens.IsEmpty)
			{
				// The reader is taken to stand on its first row when not empty, so the body runs
				// before Next is called. This yields one PedidoItem per item row.
				do
				{
					retorno.Add(this.GetItem(new Grade(itens.FieldByName("CDGRAD").AsString,new Produto(itens.FieldByName("CDPROD").AsString))));
				}
				while (itens.Next());
			}
			itens.Close();
			itens.Dispose();
			return retorno;
		}

		public bool ExisteItensVendidos()
		{
			return NumeroItensVendidos() > 0;
		}

		int NumeroItensVendidos()
		{
			int retorno = 0;
			// Counts item rows, one per product and grade pair, not total quantity.
			string saida = 
				" SELECT "+
				"       IFNULL(COUNT(CDPROD), 0) AS TOTAL"+
				"  FROM TMVSITE"+
				"  WHERE CDPED = "+Codigo+" ";
			Ldx_DbDataReader itens = GlobalVars.Conexao.SelectReader(saida);
			if(!itens.IsEmpty)
			{
				retorno = itens.FieldByName("TOTAL").AsInteger;
			}
			itens.Close();
			itens.Dispose();
			return retorno;
		}

		public bool ExisteProdutosSemPreco()
		{
			// Checks sale price VLVEND, unlike the SEMPRECO search, which checks table price
			// VLTAB.
			string saida = 
				" SELECT "+
				"       CDPROD"+
				"  FROM TMVSITE"+
				"  WHERE CDPED = "+Codigo+
				"        AND VLVEND <= 0.0000 ";
			return GlobalVars.Conexao.Select(saida);
		}

		internal bool Recalcular()
		{
			bool Ret = true;
			// A transaction is opened here only when none is active. The commit and rollback below
			// are then skipped for a caller that already owns one.
			bool k = GlobalVars.Conexao.InTransaction;
			if(!k)GlobalVars.Conexao.StartInicaTransaction();
			List<PedidoItem> lista = ListaItensVendidos();
			foreach(PedidoItem itens in lista)
			{
				// Re-saves each item through PedidoItem.Gravar. The first failure stops the loop
				// and leads to a rollback of the item writes done so far.
				if(!itens.Gravar())
				{
					Ret = false;
					break;
				}
				itens.Dispose();
			}
			if(Ret)
			{
				if(!k)GlobalVars.Conexao.Commit();
			}
			else
			{
				if(!k)GlobalVars.Conexao.Rollback();
			}
			return Ret;
		}

		public bool DescarregarPedido()
		{
			Descarga descarga = new Descarga();
			// The export steps run in a fixed order: descarga record, export file, descarga
			// configuration, team, this order's header, then its items. Every failure rolls back
			// and shows an alert. Once the file is open, a failure also closes it and deletes the
			// partial file.
			GlobalVars.Conexao.StartInicaTransaction();
			descarga.Equipe = GlobalVars.Usuario.Equipe;
			descarga.DataHora = DateTime.Now;
			descarga.QuantPedido = 1;
			descarga.Sessao = "";
			if(!descarga.Gravar())
			{
				GlobalVars.Conexao.Rollback();
				Ldx_MBox.Alerta("Impossível gravar dados da descarga!");
				return false;
			}
			// Any file left from a previous export is removed before ExpCriar creates a new one.
			if(Ldx_File.Existe(@"\landix\datexp\87654321.zfx"))
			{
				Ldx_File.Deleta(@"\landix\datexp\87654321.zfx");
			}
			if(!xwin.DBSQL.ExpCriar(@"\landix\datexp\87654321.zfx"))
			{
				GlobalVars.Conexao.Rollback();
				Ldx_MBox.Alerta("Impossível criar arquivo de descarga!");
				return false;
			}
			if(!Descarga.Descarregar())
			{
				xwin.DBSQL.ExpFechar();
				if(Ldx_File.Existe(@"\landix\datexp\87654321.zfx"))
				{
					Ldx_File.Deleta(@"\landix\datexp\87654321.zfx");
				}
				GlobalVars.Conexao.Rollback();
				Ldx_MBox.Alerta("Impossível descarregar arquivo de configuração de descarga!");
				return false;
			}
			if(!Equipe.Descarregar())
			{
				xwin.DBSQL.ExpFechar();
				if(Ldx_File.Existe(@"\landix\datexp\87654321.zfx"))
				{
					Ldx_File.Deleta(@"\landix\datexp\87654321.zfx");
				}
				GlobalVars.Conexao.Rollback();
				Ldx_MBox.Alerta("Impossível descarregar arquivo de equipe!");
				return false;
			}
			Ldx_PckEd PCKED = new Ldx_PckEd(GlobalVars.Conexao);
			// The header is exported only when its status is not DESCARREGADO, EXCLUIDO or
			// NAOCONSOLIDADO. The items below are exported without a status filter.
			if(!PCKED.ExpAnexarTabela("TMVSCAB"," WHERE CDPED = '"+Codigo +"'"+
													"    AND IDSTS <> '"+((int)TPSTATUSPED.DESCARREGADO).ToString()+"'"+
													"   AND IDSTS <> '"+((int)TPSTATUSPED.EXCLUIDO).ToString()+"'"+
                                                    "   AND IDSTS <> '"+((int)TPSTATUSPED.NAOCONSOLIDADO).ToString()+"'"))
			{
				xwin.DBSQL.ExpFechar();
				if(Ldx_File.Existe(@"\landix\datexp\87654321.zfx"))
				{
					Ldx_File.Deleta(@"\landix\datexp\87654321.zfx");
				}
				GlobalVars.Conexao.Rollback();
				Ldx_MBox.Alerta("Impossível descarregar arquivo de cabeçalho de pedidos!");
				return false;
			}
			if(!PCKED.ExpAnexarTabela("TMVSITE"," WHERE CDPED = '"+Codigo +"'"))
			{
				xwin.DBSQL.ExpFechar();
				if(Ldx_File.Existe(@"\landix\datexp\87654321.zfx"))
				{
					Ldx_File.Deleta(@"\landix\datexp\87654321.zfx");
				}
				GlobalVars.Conexao.Rollback();
				Ldx_MBox.Alerta("Impossível descarregar arquivo de itens de pedidos!");
				return false;
			}
			xwin.DBSQL.ExpFechar();
			// The status change is saved by Gravar after the commit, so it is not part of the
			// export transaction.
			GlobalVars.Conexao.Commit();
			Status = TPSTATUSPED.DESCARREGADO;
			return Gravar();
		}

		internal static bool ExisteDescarga()
		{
			// Delegates to the current user's team count of orders pending export.
			return GlobalVars.Usuario.Equipe.QuantidadePedidoDescarga() > 0;
		}	
	
		public static bool Descarregar()
		{
			Ldx_PckEd PCKED = new Ldx_PckEd(GlobalVars.Conexao);
			// Exports every header not in DESCARREGADO, EXCLUIDO or NAOCONSOLIDADO, then the items
			// of those same orders. After that, only orders in FECHADO move to DESCARREGADO; other
			// exported statuses keep their value.
			if(PCKED.ExpAnexarTabela("TMVSCAB"," WHERE IDSTS <> '"+((int)TPSTATUSPED.DESCARREGADO).ToString() + "'" +
												 "   AND IDSTS <> '"+((int)TPSTATUSPED.EXCLUIDO).ToString() + "'"+
												 "   AND IDSTS <> '"+((int)TPSTATUSPED.NAOCONSOLIDADO).ToString()+"'"))
			{
				if(PCKED.ExpAnexarTabela("TMVSITE"," WHERE CDPED IN (SELECT CDPED FROM TMVSCAB WHERE IDSTS <> '"+((int)TPSTATUSPED.DESCARREGADO).ToString()+"'"+
					"                    AND IDSTS <> '"+((int)TPSTATUSPED.EXCLUIDO).ToString()+"'"+
					"                    AND IDSTS <> '"+((int)TPSTATUSPED.NAOCONSOLIDADO).ToString()+"')"))
				{
					return UpdateStatusPedido(TPSTATUSPED.FECHADO,TPSTATUSPED.DESCARREGADO);
				}
			}
			return false;
		}

		public static bool CreateTable()
		{
			// Field arguments follow the Ldx_Field constructor order. OpenUpgradeTable must
			// succeed before any index is created, and the engine is disposed on both paths.
			Ldx_EngineTable engine = new Ldx_EngineTable(GlobalVars.Conexao,"TMVSCAB");
			engine.AddField(new Ldx_Field("CDPED",Ldx_Enum.DataTypes.String,25,0, true ,"0", true,false));
			engine.AddField(new Ldx_Field("CDCL" ,Ldx_Enum.DataTypes.String,25,0, false,"0", false,false));
			engine.AddField(new Ldx_Field("CDTPVD" ,Ldx_Enum.DataTypes.String,25,0, false,"0", false,false));
			engine.AddField(new Ldx_Field("CDCNPG" ,Ldx_Enum.DataTypes.String,25,0, false,"0", false,false));
			engine.AddField(new Ldx_Field("CDEQP",Ldx_Enum.DataTypes.String,25,0, false,"0", false,false));
			engine.AddField(new Ldx_Field("DTCRIA",Ldx_Enum.DataTypes.DateTime,10,0, false,"0", false,false));
			engine.AddField(new Ldx_Field("DTALT" ,Ldx_Enum.DataTypes.DateTime,10,0, false,"0", false,false));
			engine.AddField(new Ldx_Field("DTFECH",Ldx_Enum.DataTypes.DateTime,10,0, false,"0", false,false));
			engine.AddField(new Ldx_Field("DTENT",Ldx_Enum.DataTypes.DateTime,10,0, false,"0", false,false));
			engine.AddField(new Ldx_Field("DTFAT",Ldx_Enum.DataTypes.DateTime,10,0, false,"0", false,false));
			engine.AddField(new Ldx_Field("VLPED" ,Ldx_Enum.DataTypes.Decimal, 15,4, false,"0", false,false));
			engine.AddField(new Ldx_Field("DSOBS" ,Ldx_Enum.DataTypes.String,127,0, false,"", false,false));
			engine.AddField(new Ldx_Field("CDMW" ,Ldx_Enum.DataTypes.String,39,0, false,"", false,false));
			engine.AddField(new Ldx_Field("NUPECL",Ldx_Enum.DataTypes.String,20,0, false,"", false,false));
			engine.AddField(new Ldx_Field("IDSTS",Ldx_Enum.DataTypes.String,1,0, false,"0", false,false));
			if(!engine.OpenUpgradeTable())
			{
				engine.Dispose();
				return false;
			}
			engine.Dispose();

			String IndexSQL;
			IndexSQL = "CREATE INDEX TMVSCABCDPEDCDCL ON TMVSCAB (CDPED, CDCL)";
			// Each index is created only when no index of that name exists yet, so the method can
			// run on every start.
			if(!GlobalVars.Conexao.ExistIndex("TMVSCABCDPEDCDCL")) GlobalVars.Conexao.Execute(IndexSQL);
			IndexSQL = "CREATE INDEX TMVSCAB_IDX1 ON TMVSCAB (CDCL)";
			if(!GlobalVars.Conexao.ExistIndex("TMVSCAB_IDX1")) GlobalVars.Conexao.Execute(IndexSQL);
			IndexSQL = "CREATE INDEX TMVSCAB_IDX2 ON TMVSCAB (IDSTS,DTCRIA)";
			if(!GlobalVars.Conexao.ExistIndex("TMVSCAB_IDX2")) GlobalVars.Conexao.Execute(IndexSQL);
			IndexSQL = "CREATE INDEX TMVSCAB_IDX3 ON TMVSCAB (CDEQP,IDSTS,CDPED)";
			if(!GlobalVars.Conexao.ExistIndex("TMVSCAB_IDX3")) GlobalVars.Conexao.Execute(IndexSQL);
			IndexSQL = "CREATE INDEX TMVSCAB_IDX3 ON TMVSCAB (CDCL,CDPED,IDSTS)";
			if(!GlobalVars.Conexao.ExistIndex("TMVSCAB_IDX3")) GlobalVars.Conexao.Execute(IndexSQL);
			IndexSQL = "CREATE INDEX TMVSCAB_IDX4 ON TMVSCAB (CDCL,IDSTS)";
			if(!GlobalVars.Conexao.ExistIndex("TMVSCAB_IDX4")) GlobalVars.Conexao.Execute(IndexSQL);
			IndexSQL = "CREATE INDEX TMVSCAB_IDX5 ON TMVSCAB (CDCL,CDTPVD,IDSTS)";
			if(!GlobalVars.Conexao.ExistIndex("TMVSCAB_IDX5")) GlobalVars.Conexao.Execute(IndexSQL);
			return true;
		}

		public object Clone()
		{
			// Creates an instance of the runtime type and copies the fields by position. This
			// relies on both arrays coming from the same type in the same order.
			object retorno = System.Activator.CreateInstance(this.GetType());
			System.Reflection.FieldInfo[] objAttribs ;

			objAttribs = retorno.GetType().GetFields (
				System.Reflection.BindingFlags.Instance |
				System.Reflection.BindingFlags.Public |
				System.Reflection.BindingFlags.NonPublic |
				System.Reflection.BindingFlags.GetField);

			System.Reflection.FieldInfo[] docAttribs ;

			docAttribs = this.GetType().GetFields (
				System.Reflection.BindingFlags.Instance |
				System.Reflection.BindingFlags.Public |
				System.Reflection.BindingFlags.NonPublic |
				System.Reflection.BindingFlags.GetField);

			int i = 0;

			foreach ( System.Reflection.FieldInfo srcInfo in docAttribs )
			{
				Type valtype = srcInfo.FieldType;
				// Only a field whose declared type is exactly ICloneable is cloned deeply. Every
				// other field, including the cached Operacao, Cliente and Equipe objects, is
				// copied as-is and shared with the copy.
				if(valtype == typeof(System.ICloneable))
				{
					System.ICloneable valvlr = (System.ICloneable)(srcInfo.GetValue( this ));
					objAttribs[i].SetValue( retorno , valvlr.Clone());
				}
				else
				{
					objAttribs[i].SetValue( retorno , srcInfo.GetValue( this ) );
				}
				i++;
			}
			
			return retorno;
		}

		internal static bool SetaPedidosTransmitidos()
		{
            return UpdateStatusPedido(TPSTATUSPED.DESCARREGADO,TPSTATUSPED.TRANSMITIDO);
		}

		internal static bool UpdateStatusPedido(TPSTATUSPED oldstatus, TPSTATUSPED newstatus)
		{
			string sql;
			// Changes the status of every order in oldstatus, not just this one. It returns true
			// even when no row matched, because 0 passes the >= 0 check.
			sql =   " UPDATE TMVSCAB " +
				" SET IDSTS = '"+(int)newstatus+"'"+
				" WHERE IDSTS = '"+(int)oldstatus+"' ";
			return GlobalVars.Conexao.Execute(sql) >= 0;
		}

		internal bool ExcluirGrade(Produto produto)
		{
			string sql;
			sql =   " DELETE FROM TMVSITE " +
					" WHERE CDPED = '"+Codigo+"' AND" +
					"        CDPROD = '"+new Ldx_Object(produto.Codigo).DelSql().AsString+"'";
			// Removes every grade row of the product from this order, then stores in _isempty
			// whether any row was deleted and returns that value.
			_isempty = GlobalVars.Conexao.Execute(sql) > 0;
			return _isempty;
		}
	}
}
