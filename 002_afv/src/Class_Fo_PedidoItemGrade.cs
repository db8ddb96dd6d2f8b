/*
 * Drives an order-item form for the grade rows of one product inside an order, using static state
 * shared by all handlers. IniciaForm stores the order and product, rebuilds the toolbar and input
 * panel, and then calls ItensParaAbertura to load the product's grades into a grid.
 * ChangeGridProdutos maps the selected row to a PedidoItem kept in _item and fills the fields from
 * it. The quantity, price and discount handlers write into _item and redisplay the values derived
 * from it, with _lockchange blocking re-entry while controls are being set. Gravar validates and
 * persists _item and Excluir removes it; both refresh the grid cell and totals, and
 * DestroyCloseForm releases the resources.
 */
using System;
using System.Landix;
using System.Windows.Forms;
using lmmcwin;
using ralraro;

namespace afv
{
    public class Class_Fo_PedidoItemGrade
    {
        #region Form
        private static Fo_PedidoItemGrade _form;
        public static Fo_PedidoItemGrade Form
        {
            get { return _form; }
            set { _form = value; }
        }

        #endregion
        #region Globais
        /// <summary>
        /// Starts true so that change events raised while the form is being built do nothing. Each
        /// handler sets it while writing to controls, so the change events those writes trigger
        /// return at once.
        /// </summary>
        private static bool _lockchange = true;
        private static Ldx_ToolBar _toolbar;
        private static Log _log;
        private static Ldx_InputPanel _inp;
        private static Pedido _pedido;
        private static Produto _produto;
        private static Ldx_DbDataTable _DTPROD;
        private static Ldx_DataGrid _GRIDPROD;
        /// <summary>
        /// Holds the grid row index last mapped to _item. Resetting it to -1 makes the next
        /// ChangeGridProdutos reload the item for any real row index.
        /// </summary>
        private static int _lastrow = -1;
        /// <summary>
        /// Holds the order item for the selected grade row, or the item for an empty Grade when no
        /// row is selected. Every handler reads and writes this shared instance.
        /// </summary>
        private static PedidoItem _item;
        #endregion

        #region FormLoad
        public static void IniciaForm(Pedido pedido, Produto produto)
        {
            // The lock is held during setup so that events fired by building the toolbar and panel
            // are ignored.
            _lockchange = true;

            _pedido = pedido;
            _produto = produto;
            _lastrow = -1;

            // Toolbar
            if (_toolbar != null)
                _toolbar.Dispose();

            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.Cliente = _pedido.Cliente;
            _toolbar.AdicionaToolBar();

            // Input Panel
            if (_inp != null)
                _inp.Dispose();

            _inp = new Ldx_InputPanel(Form, Form.inputPanelPedido, true);

            // Informações do produto
            Form.lbl_produto.Text = _produto.Descricao;

            // The lock must be released before ItensParaAbertura, because ChangeGridProdutos
            // returns immediately while _lockchange is true and no item would be loaded.
            _lockchange = false;
            
            // Itens para abertura
            ItensParaAbertura();

            // Informações de total
            AtualizaTotaisPedido();
        }
        #endregion

        #region Rotinas comuns

        /// <summary>
        /// Shows three figures: the whole order total, the value of this product's grades in the
        /// order, and their combined quantity. The values are formatted as currency with 2
        /// decimals.
        /// </summary>
        private static void AtualizaTotaisPedido()
        {
            Form.lbl_total.Text = new Ldx_Object(_pedido.Total).DecimalFormatCurrency(2).AsString;
            Form.lbl_totalgrade.Text = new Ldx_Object(_pedido.ValorTotalProdutoGrade(_produto)).DecimalFormatCurrency(2).AsString;
            Form.lbl_qtditemgrade.Text = _pedido.QuantidadeTotalProdutoGrade(_produto).ToString();
        }

        /// <summary>
        /// When the grade's product IsEmpty, the display fields show placeholder dashes and the
        /// quantity shows 0, while price and discount are still formatted from the item. The price
        /// and discount boxes become read-only unless the item has AplicaDesconto.
        /// </summary>
        private static void SetInformacaoProduto(PedidoItem _item)
        {
            Form.lbl_cod.Text =    _item.Grade.Produto.IsEmpty ? "----" : _item.Grade.Produto.Codigo;
            Form.lbl_vltab.Text =  _item.Grade.Produto.IsEmpty ? "--,--" : new Ldx_Object(_item.ValorTabela).DecimalFormat(2).AsString;
            Form.lbl_estoque.Text = _item.Grade.Produto.IsEmpty ? "----" : new Ldx_Object(_item.Grade.Estoque).DecimalFormat(0).AsString;
            Form.lbl_validade.Text = _item.Grade.Produto.IsEmpty ? "----" : _item.Grade.Produto.Validade.ToString("dd/MM/yyyy");
            Form.nud_qtd.Value = _item.Grade.Produto.IsEmpty ? 0 : Convert.ToDecimal(_item.Quantidade);
            Form.txt_venda.Text = new Ldx_Object(_item.ValorVenda).DecimalFormat(2).AsString;
            Form.txt_desc.Text = new Ldx_Object(_item.Desconto).DecimalFormat(2).AsString;
            Form.lbl_sub.Text = _item.Grade.Produto.IsEmpty ? "--,--" : new Ldx_Object(_item.SubTotal).DecimalFormatCurrency(2).AsString;
            
            Form.txt_venda.ReadOnly = !_item.AplicaDesconto;
            Form.txt_desc.ReadOnly = !_item.AplicaDesconto;
        }

        /// <summary>
        /// The checks run in order: a row must be selected, the price must not be blank, the
        /// discount must not be blank, and the quantity must be above zero. The first check that
        /// fails alerts and returns false. A lowered quantity and a non-positive starting stock
        /// only warn. A positive discount above DescontoMaximo is rejected unless the profile
        /// allows EstourarDescontoMaximo, in which case it only warns. For example, a maximum of 10
        /// with an input of 12 is blocked without that permission.
        /// </summary>
        internal static bool VerificaGrava()
        {
            #region Validações
            // Verifica se há uma grade selecionada
            if (!_GRIDPROD.Selected)
            {
                Ldx_MBox.Alerta("Selecione uma grade!");
                return false;
            }
            // Forcar Valor ( Preço)    
            if (Form.txt_venda.Text.Trim().Length <= 0)
            { 
                Ldx_MBox.CampoEmBranco("Valor de Venda");
                Form.txt_venda.SelectAll();
                return false;
            }
            // Forcar Desconto
            if (Form.txt_desc.Text.Trim().Length <= 0)
            {
                Ldx_MBox.CampoEmBranco("Desconto da grade");
                Form.txt_desc.SelectAll();
                return false;
            }
            // Forcar informar quantidade
            if (Form.nud_qtd.Value <= 0)
            {
                Ldx_MBox.CampoEmBranco("Quantidade deve ser maior que zero!");
                Form.nud_qtd.Focus();
                return false;
            }
            // Valida Alterou quantidade para menor
            if (_item.QuantidadeAlteradaMenor())
            { 
                Ldx_MBox.Alerta("Quantidade de venda foi alterada para menor!");
            }
            // Valida estoque começou negativo
            if (_item.Grade.Produto.Estoque <= 0)
            { 
                Ldx_MBox.Alerta("Produto com estoque insuficiente no momento da carga!");
            }

            // Valida Quantidade de Venda
            int quantidade = Convert.ToInt32(Form.nud_qtd.Value);

            // Valida Percentual - Item
            decimal pcdesc = Convert.ToDecimal(Form.txt_desc.Text.Trim());
            if (pcdesc != 0)
            {
                if (pcdesc > _item.Grade.Produto.DescontoMaximo)
                {
                    if (!GlobalVars.Usuario.Perfil.Parametro.EstourarDescontoMaximo)
                    {
                        Ldx_MBox.Alerta("Desconto maior que o máximo permitido de [" + new Ldx_Object(_item.Grade.Produto.DescontoMaximo).DecimalFormat(2).AsString + "%]. Venda não permitida!");
                        return false;
                    }
                    else
                    {
                        Ldx_MBox.Alerta("Desconto maior que o máximo permitido de [" + new Ldx_Object(_item.Grade.Produto.DescontoMaximo).DecimalFormat(2).AsString + "%]. Venda permitida!");
                    }
                }
                // A negative value is treated as a surcharge, and its magnitude is compared with
                // AcrescimoMaximo. For example, an input of -5 against a maximum of 3 gives 5 > 3,
                // which blocks the sale.
                if (pcdesc < 0 && (pcdesc * -1) > _item.Grade.Produto.AcrescimoMaximo)
                {
                    Ldx_MBox.Alerta("Acréscimo maior que o máximo permitido de [" + new Ldx_Object((_item.Grade.Produto.AcrescimoMaximo * -1)).DecimalFormat(2).AsString + "%]. Venda não permitida!");
                    return false;
                }
            }

            #endregion
            return true;
        }

        /// <summary>
        /// Writes the quantity into the selected row's QTDVND cell using Edit and Post. A quantity
        /// of zero or less writes an empty string, so the Qtde. column shows blank for grades that
        /// are not in the order.
        /// </summary>
        private static void AtualizaGrid(int quant)
        {
            if (_GRIDPROD.Selected)
            {
                _GRIDPROD.Edit();
                _GRIDPROD.FieldByName("QTDVND").AsString = quant > 0 ? quant.ToString() : "";
                _GRIDPROD.Post();
            }
        }
        #endregion

        #region Gravar
        /// <summary>
        /// The three field values are copied into _item only after VerificaGrava passes. The grid
        /// cell and totals are refreshed only when _item.Gravar reports success.
        /// </summary>
        internal static void Gravar()
        {
            if (VerificaGrava())
            {
                // Atualiza valor de venda
                _item.ValorVenda = Convert.ToDecimal(Form.txt_venda.Text.Trim());

                // Atualiza desconto
                _item.Desconto = Convert.ToDecimal(Form.txt_desc.Text.Trim());

                // Atualiza quantidade de venda
                _item.Quantidade = Convert.ToInt32(Form.nud_qtd.Value);
                if (_item.Gravar())
                {
                    // Atualiza as informações exibidas na tela
                    AtualizaGrid(_item.Quantidade);
                    AtualizaTotaisPedido();
                }
            }
        }
        #endregion

        #region Excluir
        /// <summary>
        /// Requires a selected row. An item that IsEmpty, meaning the grade is not in the order,
        /// leads to nothing being done. After a successful delete, the quantity cell is blanked and
        /// the totals are refreshed. _item is then fetched again from the order for the same
        /// CDGRAD, so the fields show the item's state after removal.
        /// </summary>
        internal static void Excluir()
        {
            // Verifica se o registro dataset esta posicionado na linha alterada
            if (!_GRIDPROD.Selected)
            {
                Ldx_MBox.Alerta("Selecione um Produto!");
                return;
            }
            // Recupera item
            if (!_item.IsEmpty)
            {
                if (!Ldx_MBox.Confirma("Tem certeza que deseja excluir este item do pedido?"))
                {
                    return;
                }

                // Excluir quantidade de todos os grids 
                if (_item.Excluir())
                {
                    AtualizaGrid(0);
                    AtualizaTotaisPedido();
                    _item = _pedido.GetItem(new Grade(_GRIDPROD.FieldByName("CDGRAD").AsString, _produto));
                    SetInformacaoProduto(_item);
                }
            }
        }
        #endregion

        #region QuantidadeChange
        /// <summary>
        /// After the quantity is stored, the displayed sale price and subtotal are refreshed from
        /// _item. The lock stops the price text change from triggering the other handlers.
        /// </summary>
        internal static void QuantidadeChange()
        {
            if (_lockchange)
            {
                return;
            }
            _lockchange = true;

            _item.Quantidade = Convert.ToInt32(Form.nud_qtd.Value);
            Form.txt_venda.Text = new Ldx_Object(_item.ValorVenda).DecimalFormat(2).AsString;
            Form.lbl_sub.Text = new Ldx_Object(_item.SubTotal).DecimalFormatCurrency(2).AsString;
            _lockchange = false;
        }

        /// <summary>
        /// Blank price text counts as zero. The discount and subtotal are then redisplayed from
        /// _item after the new price is set. The finally block releases the lock even if the
        /// conversion throws.
        /// </summary>
        internal static void KeyUPVenda()
        {
            if (_lockchange)
            {
                return;
            }
            _lockchange = true;
            try
            {
                decimal venda = Form.txt_venda.Text.Trim().Length <= 0 ? 0.0000M : Convert.ToDecimal(Form.txt_venda.Text.Trim());
                _item.ValorVenda = venda;
                Form.txt_desc.Text = new Ldx_Object(_item.Desconto).DecimalFormat(2).AsString;
                Form.lbl_sub.Text = new Ldx_Object(_item.SubTotal).DecimalFormatCurrency(2).AsString;
            }
            finally
            {
                _lockchange = false;
            }
        }

        /// <summary>
        /// Mirrors KeyUPVenda for the discount box. Blank text counts as zero, and the price and
        /// subtotal are redisplayed after _item.Desconto is set.
        /// </summary>
        internal static void KeyUPDesc()
        {
            if (_lockchange)
            {
                return;
            }
            _lockchange = true;
            try
            {
                decimal venda = Form.txt_desc.Text.Trim().Length <= 0 ? 0.0000M : Convert.ToDecimal(Form.txt_desc.Text.Trim());
                _item.Desconto = venda;
                Form.txt_venda.Text = new Ldx_Object(_item.ValorVenda).DecimalFormat(2).AsString;
                Form.lbl_sub.Text = new Ldx_Object(_item.SubTotal).DecimalFormatCurrency(2).AsString;
            }
            finally
            {
                _lockchange = false;
            }
        }
        #endregion

        /// <summary>
        /// Replaces the data table with this product's GRADE rows and rebuilds the grid with the
        /// QTDVND and DSGRAD columns. CDGRAD is read from the data set even though it is not shown.
        /// Because _lastrow is reset to -1, the closing ChangeGridProdutos call maps the initial
        /// row to _item.
        /// </summary>
        internal static void ItensParaAbertura()
        {
            _lastrow = -1;

            if (_DTPROD != null)
                _DTPROD.Dispose();

            _DTPROD = _pedido.SelecionaProdutos(BuscasProdutos.GRADE, _produto.Codigo, "");

            if (_GRIDPROD != null)
                _GRIDPROD.Dispose();

            _GRIDPROD = new Ldx_DataGrid(Form.dtg_produtos, _DTPROD);
            _GRIDPROD.AddCollumn("Qtde.", "QTDVND", 15, HorizontalAlignment.Right);
            _GRIDPROD.AddCollumn("Grade", "DSGRAD", 120);
            _GRIDPROD.FullRowSelect = true;
            _GRIDPROD.PaintGrid = false;
            _GRIDPROD.LinkDataSet();

            ChangeGridProdutos();
        }

        internal static void ChangeGridProdutos()
        {
            if (_lockchange) { return; }
            // The item is reloaded only when the current row index differs from the last one
            // mapped, so repeated events on the same row leave _item untouched.
            if (_lastrow != _GRIDPROD.CurrentRowIndex)
            {
                if (_GRIDPROD.Selected)
                {
                    // Sync aligns the data set with the grid row before CDGRAD is read, so the
                    // item matches the highlighted row.
                    _GRIDPROD.Sync();
                    _item = _pedido.GetItem(new Grade(_GRIDPROD.FieldByName("CDGRAD").AsString, _produto));
                }
                else
                {
                    _item = _pedido.GetItem(new Grade());
                }
                SetInformacaoProduto(_item);
                _lastrow = _GRIDPROD.CurrentRowIndex;
            }
        }

        #region DestroyCloseForm
        /// <summary>
        /// The lock is held during teardown so that events raised while the grid and toolbar are
        /// disposed do nothing. It is released at the end so the next IniciaForm starts from a
        /// known state.
        /// </summary>
        public static void DestroyCloseForm()
        {
            _lockchange = true;

            // Em algumas situações esse objeto ocorrera erro, para evitar o erro colocaremos essa condicional
            if (_pedido != null)
            {
                _pedido = null;
            }
            if (_produto != null)
            {
                _produto = null;
            }
            // Dispose Toolbar
            if (_toolbar != null)
            {
                _toolbar.Dispose();
            }
            _toolbar = null;
            
            // Destroi dataset
            if (_DTPROD != null)
            {
                _DTPROD.Dispose();
            }
            _DTPROD = null;
            if (_GRIDPROD != null)
            {
                _GRIDPROD.Dispose();
            }
            _GRIDPROD = null;

            _lockchange = false;
        }
        #endregion
    }
}
