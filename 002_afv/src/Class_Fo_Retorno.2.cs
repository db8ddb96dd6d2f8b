/*
 * Static controller for a two-grid view of order returns. The upper grid shows order headers from
 * Retorno.SelecionaPedidos, and the lower grid shows the items of the current header from
 * SelecionaItemPedidos. IniciaForm loads today's headers, and BuscarRetornos reloads them using
 * the typed text, the date range and the date-filter checkbox. Each reload disposes and rebuilds
 * the header table and grid, recomputes the VLPED total and the count label, and then loads the
 * items. _lockchange2 blocks item loading while the headers are rebuilt. _fechar decides whether
 * ExibirStatusPedidos opens the order-status form or closes this one after positioning that form.
 */
using System;
using System.Landix;
using System.Windows.Forms;
using System.Drawing;

namespace afv
{
    public static class Class_Fo_Retorno
    {
        #region Declarações & Propriedades
        private static Fo_Retorno _form;
        //Cabecalho do Retorno
        public static Ldx_DbDataTable _DTCABRETORNO;
        public static Ldx_DbDataTable _DTITRETORNO;
        public static Ldx_DataGrid _gridcabretorno;
        public static Ldx_DataGrid _griditemretorno;
        /// <summary>
        /// While this is true, SetaInformacaoItensRetorno returns at once. Each header loader sets
        /// it, clears it when the grid is rebuilt, and then calls SetaInformacaoItensRetorno
        /// itself.
        /// </summary>
        private static bool _lockchange2;
        private static Ldx_ToolBar _toolbar;
        private static Equipe _equipe;
        /// <summary>
        /// True when this form was opened from the order-status form, or while that form is open
        /// from here. ExibirStatusPedidos reads it to choose between closing this form and opening
        /// the other one.
        /// </summary>
        private static bool _fechar;

        public static Fo_Retorno Form
        {
            get { return _form; }
            set { _form = value; }
        }
        #endregion

        #region Iniciar e Destroy Form
        /// <summary>
        /// The new toolbar gets ClickSearch as its search handler. The search panel starts hidden
        /// with the header grid at height 120, which matches the closed state in ClickSearch. Both
        /// dates default to today with the date filter checked. The status button is shown only
        /// when the user's profile has View rights on the order-status report module.
        /// </summary>
        public static void IniciaForm(Equipe equipe, bool fechar)
        {
            // Variaveis Globais para abrir tela Status do pedido.
            _equipe = equipe;
            _fechar = fechar;

            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.SearchVisible = true;
            _toolbar.AdicionaToolBar();
            _toolbar.OnClickSearh += new EventHandler(ClickSearch);
            Form.pnl_busca.Visible = false;
            Form.dtg_cabretorno.Height = 120;
            Form.dtp_inicial.Value = DateTime.Now;
            Form.dtp_final.Value = DateTime.Now;
            Form.chk_filtrodata.Checked = true;
            Form.lbl_nronotas.Text = "0";
            Direitos d = new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.RELATORIOSTATUSPEDIDOS));
            Form.cmd_statuspedidos.Visible = d.View;
            d = null;
            // Monta Cabecalho do Retorno.
            CarregaCabecalhoRetorno();
        }

        /// <summary>
        /// Same setup as the other overload, then the header grid is searched for the row whose
        /// CDMW equals codmw. The code is placed inside single quotes in the filter text.
        /// </summary>
        public static void IniciaForm(Equipe equipe, bool fechar, string codmw)
        {
            // Variaveis Globais para abrir tela Status do pedido.
            _equipe = equipe;
            _fechar = fechar;

            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.SearchVisible = true;
            _toolbar.AdicionaToolBar();
            _toolbar.OnClickSearh += new EventHandler(ClickSearch);
            Form.pnl_busca.Visible = false;
            Form.dtg_cabretorno.Height = 120;
            Form.dtp_inicial.Value = DateTime.Now;
            Form.dtp_final.Value = DateTime.Now;
            Form.chk_filtrodata.Checked = true;
            Form.lbl_nronotas.Text = "0";
            Direitos d = new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.RELATORIOSTATUSPEDIDOS));
            Form.cmd_statuspedidos.Visible = d.View;
            d = null;
            // Monta Cabecalho do Retorno.
            CarregaCabecalhoRetorno();
            _gridcabretorno.Search(" CDMW = '" + codmw + "'");
        }
 #endregion

        #region Componentes
        /// <summary>
        /// Loads with search type RAZAO, empty text, today as both dates and the date flag off. The
        /// sequence is: lock, replace the table, relink the grid, compute the total and count,
        /// unlock, then load the items.
        /// </summary>
        private static void CarregaCabecalhoRetorno()
        {
            Form.lbl_nronotas.Text = "0";
            _lockchange2 = true;
            if (_DTCABRETORNO != null) _DTCABRETORNO.Dispose();
            _DTCABRETORNO = Retorno.SelecionaPedidos(Retorno.TPBUSCA.RAZAO, "", DateTime.Now.Date, DateTime.Now.Date, false);
            LinkDataSet();
            AtualizaValorTotal();
            Form.lbl_nronotas.Text = _DTCABRETORNO.RecordCount.ToString();
            _lockchange2 = false;
            SetaInformacaoItensRetorno();
        }

        /// <summary>
        /// The search text is trimmed and passed through DelSql, and both dates lose their time
        /// part. When nothing is found, the item table and grid are disposed, the count is reset to
        /// 0, and focus returns to the search box with its text selected so it can be retyped.
        /// </summary>
        public static void BuscarRetornos(Retorno.TPBUSCA busca)
        {
            Form.lbl_nronotas.Text = "0";
            _lockchange2 = true;
            String textobusca = new Ldx_Object(Form.Txt_Busca.Text.Trim()).DelSql().AsString;
            DateTime dtinicio = Form.dtp_inicial.Value.Date;
            DateTime dtfim = Form.dtp_final.Value.Date;
            bool fildata = Form.chk_filtrodata.Checked;

            if (_DTCABRETORNO != null) _DTCABRETORNO.Dispose();
            _DTCABRETORNO = Retorno.SelecionaPedidos(busca, textobusca, dtinicio, dtfim, fildata);
            LinkDataSet();
            AtualizaValorTotal();
            Form.lbl_nronotas.Text = _DTCABRETORNO.RecordCount.ToString();
            _lockchange2 = false;
            SetaInformacaoItensRetorno();
            if (_DTCABRETORNO.IsEmpty)
            {
                if (_DTITRETORNO!=null) _DTITRETORNO.Dispose();
                if (_griditemretorno!=null) _griditemretorno.Dispose();
                Form.lbl_nronotas.Text = "0";
                Ldx_MBox.Informa("Retornos Não Encontrados!");
                Form.Txt_Busca.Focus();
                Form.Txt_Busca.SelectAll();
            }
        }

        /// <summary>
        /// Each call disposes the previous grid and binds a new one to the current _DTCABRETORNO.
        /// The draw callback is set before LinkDataSet.
        /// </summary>
        private static void LinkDataSet()
        {
            if (_gridcabretorno != null) _gridcabretorno.Dispose();
            _gridcabretorno = new Ldx_DataGrid(Form.dtg_cabretorno, _DTCABRETORNO);
            _gridcabretorno.AddCollumn("Data", "DTPED", 45, "01/01/1900 00:00:00", "dd/MM/yyyy HH:mm:ss");
            _gridcabretorno.AddCollumn("Valor", "VLPED", 30, "R$ 0,00", "c2", HorizontalAlignment.Right);
            _gridcabretorno.AddCollumn("Cliente", "DSRAZ", 75);
            _gridcabretorno.AddCollumn("Situação do Pedido", "DSRET", 60);
            _gridcabretorno.AddCollumn("Mensagem de Retorno", "DSMSG", 200);
            _gridcabretorno.FullRowSelect = true;
            _gridcabretorno.InvertSelectColor = true;
            _gridcabretorno.PaintGrid = true;
            _gridcabretorno.LdxDrawProcedure = new Ldx_DataGrid.Ldx_DataGridDrawRows(LdxDrawProcedureCabRetorno);
            _gridcabretorno.LinkDataSet();
        }

        /// <summary>
        /// Skips the work while locked, when the grid has no selection, or when there are no
        /// headers. Sync runs before CDPED is read, as it does in every place here that reads a
        /// header field. The old item table and grid are disposed, new ones are built, and the
        /// first item is selected when there is one.
        /// </summary>
        public static void SetaInformacaoItensRetorno()
        {
            if (_lockchange2) return;
            if (!_gridcabretorno.Selected) return;
            if (_DTCABRETORNO.IsEmpty) return;
            _gridcabretorno.Sync();
            if (_DTITRETORNO != null) _DTITRETORNO.Dispose(); 
            _DTITRETORNO = Retorno.SelecionaItemPedidos(_DTCABRETORNO.FieldByName("CDPED").AsString);

            if (_griditemretorno != null) _griditemretorno.Dispose();
            _griditemretorno = new Ldx_DataGrid(Form.dtg_iteretorno, _DTITRETORNO);
            _griditemretorno.AddCollumn("Código", "CDPROD", 30);
            _griditemretorno.AddCollumn("Produto", "DSITEM", 95);
            _griditemretorno.AddCollumn("Qtd.Ped", "QTDVND", 20);
            _griditemretorno.AddCollumn("Qtd.Atd", "QTDATE", 20);
            _griditemretorno.AddCollumn("Qtd.Flt", "QTFALT", 20);
            _griditemretorno.AddCollumn("Mensagem de Retorno", "DSMSG", 200);
            _griditemretorno.FullRowSelect = true;
            _griditemretorno.InvertSelectColor = true;
            _griditemretorno.PaintGrid = true;
            _griditemretorno.LdxDrawProcedure = new Ldx_DataGrid.Ldx_DataGridDrawRows(LdxDrawProcedureItemRetorno);
            _griditemretorno.LinkDataSet();
            if (_DTITRETORNO.RecordCount > 0)
                _griditemretorno.Select(0);
        }

        /// <summary>
        /// Moves the item table's Position to the row being painted so that FieldByName reads that
        /// row. Both brushes default to black background and white foreground, and the background
        /// becomes red when DSMSG is not blank after Trim. They are then assigned crosswise, so for
        /// a row with a message, backcolorsel is white and forecolorsel is red, and for a blank
        /// one, white and black.
        /// </summary>
        private static void LdxDrawProcedureItemRetorno(string _colname, int row, ref Brush backcolorsel, ref Brush forecolorsel, ref Font font)
        {
            _DTITRETORNO.Position = row;

            Brush fBackGround = new SolidBrush(Color.Black);
            Brush fForeGround = new SolidBrush(Color.White);

            if (_DTITRETORNO.FieldByName("DSMSG").AsString.Trim() != "")
            {
                fBackGround = new SolidBrush(Color.Red);
                fForeGround = new SolidBrush(Color.White);                
            }

            backcolorsel = fForeGround;
            forecolorsel = fBackGround;
        }
        
        /// <summary>
        /// Same colouring as the item callback, applied to header rows. Because painting moves
        /// _DTCABRETORNO.Position, the current header row is read only after _gridcabretorno.Sync.
        /// </summary>
        private static void LdxDrawProcedureCabRetorno(string _colname, int row, ref Brush backcolorsel, ref Brush forecolorsel, ref Font font)
        {
            _DTCABRETORNO.Position = row;

            Brush fBackGround = new SolidBrush(Color.Black);
            Brush fForeGround = new SolidBrush(Color.White);

            if (_DTCABRETORNO.FieldByName("DSMSG").AsString.Trim() != "")
            {
                fBackGround = new SolidBrush(Color.Red);
                fForeGround = new SolidBrush(Color.White);                
            }

            backcolorsel = fForeGround;
            forecolorsel = fBackGround;
        }

         /// <summary>
         /// Disposes both tables and both grids but keeps the toolbar and the field references,
         /// then resets the count label.
         /// </summary>
         public static void DestroyComponentes()
         {
            if (_DTCABRETORNO!=null)
                _DTCABRETORNO.Dispose();
            if (_gridcabretorno != null)
                _gridcabretorno.Dispose();
            if (_DTITRETORNO != null)
                _DTITRETORNO.Dispose();
            if (_griditemretorno != null)
                _griditemretorno.Dispose();

            Form.lbl_nronotas.Text = "0";
         }

        /// <summary>
        /// Does nothing when there are no headers.
        /// </summary>
        public static void ExibirStatusPedidos()
        {
            if (_DTCABRETORNO.IsEmpty) return;

            #region Fecha tela status pedidos
            // When _fechar is set, the status form is positioned on the current CDMW and this form
            // closes instead of opening another form.
            if (_fechar)
            {
                _fechar = false;
                _gridcabretorno.Sync();
                string codmw = _DTCABRETORNO.FieldByName("CDMW").AsString;
                Class_Fo_PedidoStatus.PosicionaPedido(codmw);
                _form.Close();
                return;
            }
            #endregion

            Ldx_Cursor.Show();
            // _fechar is set to true before it is passed to the status form's IniciaForm, and it
            // is cleared again after that modal dialog returns.
            _fechar = true;
            //Abre tela Status de Pedidos
            if (Class_Fo_PedidoStatus.Form == null)
                Class_Fo_PedidoStatus.Form = new Fo_PedidoStatus();
            _gridcabretorno.Sync();
            string cdmw = _DTCABRETORNO.FieldByName("CDMW").AsString;
            Class_Fo_PedidoStatus.IniciaForm(_equipe ,_fechar, cdmw);
            Ldx_Cursor.Hide();
            
            Ldx_Dialogs.ShowDialog(Class_Fo_PedidoStatus.Form, _form);
            _fechar = false;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// An open search panel is hidden and the grid goes back to height 120. A hidden panel is
        /// shown and the grid shrinks to 90 to make room for it.
        /// </summary>
        private static void ClickSearch(object sender, EventArgs e)
        {
            if (Form.pnl_busca.Visible)
            { 
                if (Form.pnl_busca.Visible)
                {
                    Form.pnl_busca.Visible = false;
                    Form.dtg_cabretorno.Height = 120;
                }
            }
            else
            {   
                Form.pnl_busca.Visible = true;
                Form.dtg_cabretorno.Height = 90;
            }
        }

        #endregion

        /// <summary>
        /// Lets another form place the header grid on the order with the given CDMW.
        /// </summary>
        public static void PosicionaPedido(string codmw)
        {
            _gridcabretorno.Sync();
            _gridcabretorno.Search(" CDMW = '" + codmw + "'");
        }

        /// <summary>
        /// The total panel is shown only when the result has a VLPED column. Compute sums every
        /// row. With zero rows, SUM yields DBNull, whose ToString is "", so it becomes 0. For rows
        /// of 10.50 and 4.25, the label shows 14.75 in currency format with 2 decimals.
        /// </summary>
        public static void AtualizaValorTotal()
        {
            if (_DTCABRETORNO.DataSource.Columns.Contains("VLPED"))
            {
                Form.pnl_total.Visible = true;
                object retorno = _DTCABRETORNO.Compute("SUM(VLPED)", "");
                retorno = retorno.ToString() == "" ? 0 : retorno;
                decimal totalped = Convert.ToDecimal(retorno);
                Form.lbl_total.Visible = true;
                Form.lbl_total.Text = new Ldx_Object(Convert.ToDecimal(totalped)).DecimalFormatCurrency(2).AsString;
            }
            else
            {
                Form.pnl_total.Visible = false;
            }
        }
    }
}
