/*
 * Drives the product-detail screen through static state: the form instance, its toolbar, a log,
 * and the grid with its data table. Form must be assigned before IniciaForm, which logs the call,
 * rebuilds the toolbar, fills the header labels, loads the grid and then shows pending messages
 * for the order's client. DestroyCloseForm disposes the toolbar, grid and data table and clears
 * them, so a later IniciaForm starts fresh.
 */
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    /// <summary>
    /// Tela de Detalhe do Produto
    /// </summary>
    public static class Class_Fo_ProdutoDetalhe
    {
        #region Variaveis_Globais
        static Fo_ProdutoDetalhe _form;
        static private Ldx_ToolBar _toolbar;
        static private Log _log;
        static private Ldx_DataGrid _GRIDGRADE;
        static private Ldx_DbDataTable _DTGRADE;
        #endregion
         /// <summary>
        /// Form a ser chamado
        /// </summary>
        static public Fo_ProdutoDetalhe Form
        {
            get { return _form; }
            set { _form = value; }
        }

        /// <summary>
        /// Inicia o Form
        /// </summary>
        /// <param name="item"></param>
        static public void IniciaForm(PedidoItem item)
        {
            _log = new Log(new Modulo(Modulo.TPModulos.DETALHEPRODUTO)
                          , GlobalVars.Usuario);

            // Records the product code as complementary text on the EXECUTAR action, for example "
            // PRODUTO:[123] ".
            _log.GravaLogComplementar(Modulo.TPAcao.EXECUTAR, " PRODUTO:[" + item.Grade.Produto.Codigo + "] ");


            //Adiciona Toolbar
            if (_toolbar != null)
                _toolbar.Dispose();
            // A toolbar left from an earlier opening is disposed first, so only one is attached to
            // pnl_cabecalho. Its module is copied from the log.
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.Modulo = _log.Modulo;
            _toolbar.AdicionaToolBar();


            Form.lbl_produto.Text = item.Grade.Produto.Codigo + " - "
                         + item.Grade.Produto.Descricao;
            // Stock is shown with three decimals; the table and sale prices use currency format
            // with two.
            Form.lbl_estoque.Text = new Ldx_Object(item.Grade.Produto.Estoque).DecimalFormat(3).AsString;
            
            Form.lbl_tabela.Text = new Ldx_Object(item.ValorTabela).DecimalFormatCurrency(2).AsString;
            Form.lbl_venda.Text = new Ldx_Object(item.ValorVenda).DecimalFormatCurrency(2).AsString;

            ListaGradesProduto(item);
             

            Class_Fo_Mensagem.StartMensagemNescessario(Form, _log.Modulo, item.Pedido.Cliente);

         
               
           
        }

        /// <summary>
        /// Lista grades do produto
        /// </summary>
        /// <param name="item"></param>
        static public void ListaGradesProduto(PedidoItem item)
        {
            // The previous data table and grid are disposed before being replaced, so calling this
            // again for another item does not leave the old ones alive.
            if (_DTGRADE != null) _DTGRADE.Dispose();
            _DTGRADE = item.Grade.Produto.DataPrevistaCompra();
            if (_GRIDGRADE != null) _GRIDGRADE.Dispose();
            _GRIDGRADE = new Ldx_DataGrid(Form.dtg_grade, _DTGRADE);
            // The first column header reads Grade when the product has grades and Produto
            // otherwise. The date and quantity columns use the .NET formats dd/MM/yyyy and n2.
            _GRIDGRADE.AddCollumn(item.Grade.Produto.IsGrade ? "Grade" : "Produto", "GRADE", 45);
            _GRIDGRADE.AddCollumn("Data.Prev", "DTPREV", 25, "01/01/1970", "dd/MM/yyyy", HorizontalAlignment.Center);
            _GRIDGRADE.AddCollumn("Qt.Comp", "QTCOMP", 20, "0,00", "n2", HorizontalAlignment.Right);

            _GRIDGRADE.FullRowSelect = true;
            _GRIDGRADE.InvertSelectColor = true;
            _GRIDGRADE.PaintGrid = true;
            _GRIDGRADE.LinkDataSet();
        }
        /// <summary>
        /// Finaliza o form
        /// </summary>
        static public void DestroyCloseForm()
        {
            if (_toolbar != null)
                _toolbar.Dispose();

            _toolbar = null;
            if (_GRIDGRADE != null)
                _GRIDGRADE.Dispose();
            _GRIDGRADE = null;

            if (_DTGRADE != null)
                _DTGRADE.Dispose();
            _DTGRADE = null;

        }
    }
}
