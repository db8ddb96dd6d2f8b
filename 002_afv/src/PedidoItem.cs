/*
 * Models one line of an order, a product grade with its quantity and prices, and keeps it in sync
 * with a matching row in the TMVSITE table. The constructor loads an existing row, and Gravar then
 * inserts or updates depending on whether one was found. The list price comes from an active
 * promotion or else from the price list, adjusted by the payment's percentage; sale price and
 * discount are derived from each other. The quantity and debit/credit read from the database or
 * last written are kept, so callers can compare them with the current values.
 */
using System;
using System.Landix;

namespace afv {

    public class PedidoItem : IDisposable {
        private decimal _valortabela              = 0.0000M;
        private bool    _calcvltabela             = true;
        private decimal _valorvenda               = 0.0000M;
        private Pedido  _pedido                   = null;
        /// <summary>
        /// Quantity and debit/credit as loaded or last written; the current values are compared
        /// against these.
        /// </summary>
        private int     _quantidadeant            = 0;
        private decimal _debcredant               = 0.00000M;
        private int     _quantidade               = 0;
        private decimal _desconto                 = 0.0000M;
        private Grade   _grade                    = null;
        /// <summary>
        /// True while no stored row is known for this item; it decides whether Gravar inserts or
        /// updates.
        /// </summary>
        private bool    _isempty                  = true;
        /// <summary>
        /// Set by GetValorBase, so it is only meaningful once ValorTabela has been computed for
        /// this instance.
        /// </summary>
        private bool    _promocao                 = false;

        public Pedido Pedido  {
            get { return _pedido; }
        }

        public int Quantidade  {
            get { return _quantidade; }
            set { _quantidade = value; }
        }

        public Grade Grade {
            get { return _grade; }
        }

        public decimal ValorTabela {
            get {
                // Computed once and cached; nothing here sets the flag back, so later changes to
                // the order's payment do not reprice the item. Example: base 10.0000 with a 5%
                // adjustment gives 10 × 0.95 = 9.5000.
                if (_calcvltabela) {
                    _valortabela  = new Ldx_Object(GetValorBase()).Round(4).AsDecimal;
                    _valortabela *= (1.0000M - (GetPercentualAjuste() / 100.0000M));
                    _valortabela  = new Ldx_Object(_valortabela).Round(4).AsDecimal;
                    _calcvltabela = false;
                }
                return _valortabela;
            }
        }

        public decimal ValorVenda  {
            get {
                // The sale price is always rebuilt from the list price and the current discount,
                // which the setter derives from the price it is given. Example: list 9.5000 at 10%
                // discount gives 8.5500.
                _valorvenda = new Ldx_Object(ValorTabela * (1.0000M - (_desconto / 100.0000M))).Round(4).AsDecimal;
                return _valorvenda;
            }
            set  {
                // Stores the discount implied by the given price. With list 10 and price 9, the
                // discount is (1 − 0.9) × 100 = 10. With a list price of zero the divisor becomes
                // 1, so a price of 5 yields −400.
                _valorvenda = value;
                _desconto   = (1.0000M - (value / (ValorTabela == 0M ? 1.0000M : ValorTabela))) * 100.0000M;
            }
        }

        public decimal DebCredAnterior {
            get { return _debcredant; }
        }

        public decimal DebCred{
            // Positive above list price, negative below. Example: sale 9, list 10, quantity 3
            // gives −3.
            get { return (ValorVenda - ValorTabela) * Quantidade; }
        }

        public decimal Desconto {
            get {
                // Recomputed from the stored sale price rather than the ValorVenda getter, and
                // reported as zero whenever the list price is not positive.
                _desconto = 0.0000M;
                if (ValorTabela > 0) {
                    _desconto = new Ldx_Object(((1.0000M - (_valorvenda / (ValorTabela == 0M ? 1.0000M : ValorTabela))) * 100.0000M)).Round(4).AsDecimal;
                }
                return _desconto;
            }
            set  {
                _desconto = value;
                // The sale price is kept unrounded here. For example, list 10 at 10% gives 9.
                _valorvenda = ValorTabela * (1.0000M - (value / 100.0000M));
            }
        }

        public decimal SubTotal {
            get { return ValorVenda * Quantidade ; }
        }

        public bool IsEmpty {
            get { return _isempty; }
        }

        public  PedidoItem() {}

        public  PedidoItem(Pedido pedido, Grade grade) {
            _pedido    = pedido;
            _grade     = grade;

            // A new item with no stored row starts at quantity 1.
            _isempty   = !Load();

            if (_isempty){
                Quantidade = 1;
            }
        }

        private static string SqlText(string value) {
            // Doubles single quotes so a value can sit inside a quoted SQL literal; null stays
            // null.
            return value == null ? null : value.Replace("'", "''");
        }

        private  bool Load() {
            bool   result = false;
            string sql;

            // One row per order, product and grade combination.
            sql =
            " SELECT QTDVND,"
            + "         VLVEND,"
            + "         VLTAB,"
            + "         PCDSAC "
            + "   FROM TMVSITE "
            + "  WHERE CDPED = '" + _pedido.Codigo + "' "
            + "  AND   CDPROD = '" + SqlText(_grade.Produto.Codigo) + "' "
            + "  AND   CDGRAD = '" + SqlText(_grade.Codigo)  + "'";

            Ldx_DbDataReader reader = GlobalVars.Conexao.SelectReader(sql);
            if (!reader.IsEmpty) {
                _quantidade    = reader.FieldByName("QTDVND").AsInteger;
                _quantidadeant = _quantidade;
                _valorvenda    = reader.FieldByName("VLVEND").AsDecimal;
                _desconto      = reader.FieldByName("PCDSAC").AsDecimal;
                // The stored debit/credit is rebuilt from the saved sale and list prices, not from
                // the current pricing.
                _debcredant    =  (_valorvenda - reader.FieldByName("VLTAB").AsDecimal) * _quantidade;
                result         = true;
            }
            reader.Close();
            reader.Dispose();
            return result;
        }

        public bool QuantidadeAlteradaMenor() {
            // True only for an item that already had a stored row and whose quantity is now below
            // the loaded or last-written quantity.
            return (!_isempty) && (_quantidade < _quantidadeant);
        }

        private decimal GetValorBase(){
            // The promotion table is checked first against the database's current date. A hit
            // returns immediately, and it also suppresses the payment adjustment and
            // AplicaDesconto. Otherwise the price list entry for this product, order operation and
            // grade is used, and 0 is returned when neither table has a row.
            _promocao      = false;
            string sql     = "";
            decimal result = 0.0000M;

            sql = " SELECT VLPROM "
                +  " FROM TMVOPROM "
                +  " WHERE CDPROD = '" + SqlText(_grade.Produto.Codigo) + "'"
                +  "    AND DTINIC <= " + GlobalVars.Conexao.DateNowDataBase()
                +  "   AND DTFIM >= " + GlobalVars.Conexao.DateNowDataBase();

            Ldx_DbDataReader reader = GlobalVars.Conexao.SelectReader(sql);
            if  (!reader.IsEmpty) {
                _promocao = true;
                result    = reader.FieldByName("VLPROM").AsDecimal;
            }
            reader.Close();
            reader.Dispose();

            if (_promocao) {
                return result;
            }

            sql = " SELECT VLPREC "
                +  " FROM TMVOLIVRO "
                +  " WHERE CDPROD = '"  + SqlText(Grade.Produto.Codigo)  + "'"
                +  "    AND CDTPVD = '" + SqlText(Pedido.Operacao.Codigo)   + "'"
                +  "    AND CDGRAD = '" + SqlText(Grade.Codigo)     + "'";

            reader = GlobalVars.Conexao.SelectReader(sql);
            if  (!reader.IsEmpty) {
                result = reader.FieldByName("VLPREC").AsDecimal;
            }
            reader.Close();
            reader.Dispose();

            return result;
        }

        private decimal GetPercentualAjuste() {
            decimal result = 0.0000M;
            if (!_promocao) {
                // Promotional prices are never adjusted by the payment percentage.
                result = Pedido.Pagamento.Ajuste;
            }
            return result;
        }

        public bool AplicaDesconto {
            // Reads _promocao, so it reflects the promotion state only after ValorTabela has been
            // evaluated.
            get { return !_promocao && (Pedido.Cliente.Operacao.Isempty); }
        }

        private bool Editar() {
            string sql;
            sql =
            " UPDATE TMVSITE SET QTDVND = " + Quantidade.ToString()
            +  ",                     VLTAB  = " + GlobalVars.Conexao.DecimalToPadrao(new Ldx_Object(ValorTabela).Round(2).AsDecimal)
            +  ",                     VLVEND = " + GlobalVars.Conexao.DecimalToPadrao(new Ldx_Object(ValorVenda).Round(2).AsDecimal)
            +  ",                     PCDSAC = " + GlobalVars.Conexao.DecimalToPadrao(new Ldx_Object(Desconto).Round(2).AsDecimal)
            +  ",                     VLPROD = " + GlobalVars.Conexao.DecimalToPadrao(new Ldx_Object(SubTotal).Round(2).AsDecimal)
            +  " WHERE CDPED  = '" + _pedido.Codigo + "'"
            +  " AND   CDPROD = '" + SqlText(Grade.Produto.Codigo) + "'"
            +  " AND   CDGRAD = '" + SqlText(_grade.Codigo)   + "'";
            // The baseline moves to the current values before the statement runs, whatever the
            // number of rows it reports.
            _debcredant    = DebCred;
            _quantidadeant = _quantidade;
            return GlobalVars.Conexao.Execute(sql) > 0;
        }

        public bool Excluir(){
            string sql;
            sql = " DELETE FROM TMVSITE"
                + " WHERE CDPED  = '" + _pedido.Codigo + "'"
                +  " AND   CDPROD = '" + SqlText(Grade.Produto.Codigo) + "'"
                +  " AND   CDGRAD = '" + SqlText(_grade.Codigo)   + "'";
            // A successful delete marks the item empty, so a later Gravar inserts it again.
            _isempty = GlobalVars.Conexao.Execute(sql) > 0;
            return _isempty;
        }

        private bool Incluir() {
            string sql;
            sql =
            " INSERT INTO TMVSITE " +
            " (CDPED,  CDPROD,  CDGRAD,  QTDVND,  VLTAB,  VLVEND,  PCDSAC,  VLPROD) " +
            "  VALUES (                                               "           +
            "   " + _pedido.Codigo + ",         "        +
            "   '" + SqlText(Grade.Produto.Codigo) + "',         "        +
            "   '" + SqlText(_grade.Codigo) + "',          " +
            "    " + Quantidade.ToString()  + ",          " +
            "    " + GlobalVars.Conexao.DecimalToPadrao(new Ldx_Object(ValorTabela).Round(2).AsDecimal) +  ",          " +
            "    " + GlobalVars.Conexao.DecimalToPadrao(new Ldx_Object(ValorVenda).Round(2).AsDecimal) +  ",          " +
            "    " + GlobalVars.Conexao.DecimalToPadrao(new Ldx_Object(Desconto).Round(2).AsDecimal)   + ",          " +
            "    " + GlobalVars.Conexao.DecimalToPadrao(new Ldx_Object(SubTotal).Round(2).AsDecimal)   + ")";
            // If no row is inserted, the item stays empty and the next Gravar retries the insert.
            _isempty       = GlobalVars.Conexao.Execute(sql) <= 0;
            _debcredant    = DebCred;
            _quantidadeant = _quantidade;
            return !_isempty;
        }

        public bool Gravar() {
            // Insert or update is chosen only by the empty flag set in Load, Incluir and Excluir.
            if (_isempty) {
                return Incluir();
            } else {
                return Editar();
            }
        }

        public static bool CreateTable() {
            // Declares the TMVSITE columns and calls OpenUpgradeTable; failure returns false after
            // disposing the engine table.
            Ldx_EngineTable engTable = new Ldx_EngineTable(GlobalVars.Conexao,"TMVSITE");
            engTable.AddField(new Ldx_Field("CDPED",        Ldx_Enum.DataTypes.String,  25,  0, true, "0", true, false));
            engTable.AddField(new Ldx_Field("CDPROD",       Ldx_Enum.DataTypes.String,  25,  0, true, "0", true, false));
            engTable.AddField(new Ldx_Field("CDGRAD",       Ldx_Enum.DataTypes.String,  25,  0, true, "0", true, false));
            engTable.AddField(new Ldx_Field("QTDVND",       Ldx_Enum.DataTypes.Integer, 10,  0, false, "0", false, false));
            engTable.AddField(new Ldx_Field("VLTAB",        Ldx_Enum.DataTypes.Currency,15,  4,  false, "0", false, false));
            engTable.AddField(new Ldx_Field("VLVEND",       Ldx_Enum.DataTypes.Currency,15,  4,  false, "0", false, false));
            engTable.AddField(new Ldx_Field("PCDSAC",       Ldx_Enum.DataTypes.Currency,15,  4,  false, "0", false, false));
            engTable.AddField(new Ldx_Field("VLPROD",       Ldx_Enum.DataTypes.Currency,15,  4,  false, "0", false, false));
            if (!engTable.OpenUpgradeTable()) {
                engTable.Dispose();
                return false;
            }
            engTable.Dispose();

            String indsql = " CREATE INDEX IF NOT EXISTS TMVSITENUPED ON TMVSITE (CDPED)";
            // The index on order code is created only when ExistIndex reports it missing; the
            // result of Execute is not checked.
            if (!GlobalVars.Conexao.ExistIndex("TMVSITENUPED")) {
                GlobalVars.Conexao.Execute(indsql);
            }
            return true;
        }

        #region IDisposable Members
        private bool disposed = false;
        /// <summary>
        /// Only records the disposal; no resources are released.
        /// </summary>
        private void Dispose(bool disposing) {
            disposed = true;
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
 
    }
}
