/*
 * Controller for a form that lists a product's earlier sales to one client. IniciaForm logs the
 * opening under the product-history module with the product code, rebuilds the toolbar tied to
 * that module and client, shows "code - description", fills the grid from
 * cliente.ListaVendaProdutosAnteriores(produto), and then starts the required messages for the
 * form. DestroyCloseForm disposes and clears the table, grid and toolbar.
 */
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    public static class Class_Fo_VendasAnteriores
    {
        #region Propriedades & Variaveis
        //Variaveis da Ficha
        private static Fo_VendaAnteriores _form;
        private static Ldx_ToolBar _toolbar;
        private static Log _log;
        //Variaveis auxiliares
        private static Ldx_DbDataTable _DTHIV;
        private static Ldx_DataGrid _GRIDHIV;

        public static Fo_VendaAnteriores Form
        {
            get { return _form; }
            set { _form = value; }
        }
        #endregion
        #region Iniciar e Destroy Form
        public static void IniciaForm(Produto produto, Cliente cliente)
        {
            _log = new Log(new Modulo(Modulo.TPModulos.HISTORICOPRODUTO), GlobalVars.Usuario);
            // The log entry carries the product code inside square brackets.
            _log.GravaLogComplementar(Modulo.TPAcao.EXECUTAR, "PRODUTO:[" + produto.Codigo + "] ");
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            // The toolbar takes the module from the log created just above, so _log must be set
            // first.
            _toolbar.Modulo = _log.Modulo;
            _toolbar.Cliente = cliente;
            _toolbar.AdicionaToolBar();
            Form.lbl_produto.Text = produto.Codigo + " - " + produto.Descricao;
            CarregaGridVendasAnteriores(produto, cliente);
            //Inicia Mensagem Necessaria
            Class_Fo_Mensagem.StartMensagemNescessario(Form, _log.Modulo, cliente);
        }

        #region Carregar Grids
        private static void CarregaGridVendasAnteriores(Produto produto, Cliente cliente)
        {
            if (_DTHIV != null) _DTHIV.Dispose();
            _DTHIV = cliente.ListaVendaProdutosAnteriores(produto);

            if (_GRIDHIV != null) _GRIDHIV.Dispose();
            _GRIDHIV = new Ldx_DataGrid(Form.dtg_vendaant, _DTHIV);

            // The DSITEM column is titled "Grade" when the product is a grade product and
            // "Produto" otherwise.
            _GRIDHIV.AddCollumn(produto.IsGrade ? "Grade" : "Produto", "DSITEM", 45);
            _GRIDHIV.AddCollumn("Data", "DTNEG", 30, "01/01/1970", "dd/MM/yyyy", HorizontalAlignment.Center);
            _GRIDHIV.AddCollumn("Qtde", "QTPED", 25, "0,000", "n3", HorizontalAlignment.Right);
            _GRIDHIV.AddCollumn("VL.Unit.", "VLUNIT", 30, "0,00", "c2", HorizontalAlignment.Right);

            _GRIDHIV.FullRowSelect = true;
            _GRIDHIV.InvertSelectColor = true;
            _GRIDHIV.PaintGrid = true;
            _GRIDHIV.LinkDataSet();
        }
        #endregion

        /// <summary>
        /// Each field is set to null after Dispose, so the null checks here and in the loaders skip
        /// objects that were already released.
        /// </summary>
        public static void DestroyCloseForm()
        {
            if (_DTHIV!=null)
                _DTHIV.Dispose();
            _DTHIV = null;

            if (_GRIDHIV != null)
                _GRIDHIV.Dispose();
            _GRIDHIV = null;

            if (_toolbar!=null)
                _toolbar.Dispose();
            _toolbar = null;
        }
        #endregion       
    }
}
