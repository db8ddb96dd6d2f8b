/*
 * Lays out the return-viewing form and keeps its count label, total label and selection handler in
 * step with its two grids. Every method works on the form held in the static tela, so
 * InicializaComponentes, which stores it, has to run before the others. Searches fill the header
 * grid through Retorno and then reload the item grid. SetaLabelGridDS refreshes the labels from
 * whichever grid it is given, and for the item grid it also swaps the header grid's GotFocus
 * handler for one built from the matching header record.
 */
using System;
using System.Data;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    #region Class_Fo_Retorno:
    class Class_Fo_Retorno  
    {
        private static Fo_Retorno tela;
        /// <summary>
        /// Handler currently attached to the header grid's GotFocus, kept so the next pass can
        /// detach it before adding another; null until the first successful item lookup.
        /// </summary>
        private static SelecionarItemRetorno selecaoAtual;

        public static void setTela(Fo_Retorno t)
        {
            tela = t;
        }

        public static Fo_Retorno getTela()
        {
            return tela;
        }
        #region Metodos:
        public static void InicializaComponentes(Fo_Retorno Fo_Retorno)
        {
            setTela(Fo_Retorno);
            // panel2 and panel4 are private on the form, so they are reached through the parents
            // of public controls placed inside them.
            Control panel2 = tela.lbl_nronotas.Parent;
            Control panel4 = tela.pnl_busca.Parent;

            tela.pnl_cabecalho.Top = GlobalVars.globalPosY;
            tela.pnl_cabecalho.Left = GlobalVars.globalPosX;
            tela.pnl_cabecalho.Width = GlobalVars.longfolder;

            // Places the bottom bar 5 pixels above the form's bottom edge: with a form height of
            // 294 and a bar height of 29, Top is 260.
            panel2.Top = tela.Height - (panel2.Height + 5);
   
            panel2.Left = GlobalVars.globalPosX;
            panel2.Width = GlobalVars.longfolder;

            panel4.Top = tela.pnl_cabecalho.Top + tela.pnl_cabecalho.Height;
            panel4.Left = GlobalVars.globalPosX;
            panel4.Width = GlobalVars.longfolder;
            // panel4 fills the gap between header and bottom bar: with header Top 0 and Height 20
            // and bar Top 260, it gets Top 20 and Height 240.
            panel4.Height = panel2.Top - (tela.pnl_cabecalho.Top + tela.pnl_cabecalho.Height);

            tela.dtg_cabretorno.Top = tela.pnl_busca.Top + tela.pnl_busca.Height + 3;
            tela.dtg_cabretorno.Left = panel4.Left + GlobalVars.PosX1;
            tela.dtg_cabretorno.Width = panel4.Width - GlobalVars.PosX5;
            // Leaves room for the search and total panels plus an 11 pixel margin: with heights
            // 240, 62 and 15 the header grid is 152 tall.
            tela.dtg_cabretorno.Height = panel4.Height - (tela.pnl_busca.Height + tela.pnl_total.Height + 11);

            tela.dtg_iteretorno.Top = tela.pnl_total.Top + tela.pnl_total.Height + 5;
            tela.dtg_iteretorno.Left = panel4.Left + GlobalVars.PosX1;
            tela.dtg_iteretorno.Width = panel4.Width - GlobalVars.PosX5;
            Fo_Retorno.Width = GlobalVars.longfolder; 

            tela.lbl_total.Text = String.Concat("R$ ", "0,00");
            SetaLabelGridDS(tela.dtg_cabretorno);
            // The item grid is refreshed last, so when it has rows its sum is the value lbl_total
            // keeps.
            SetaLabelGridDS(tela.dtg_iteretorno);
        }
        /// <summary>
        /// Does nothing when no DataView is bound. With rows, it sets the position label (header
        /// grid) or rewires the selection handler (item grid), then shows the VLRTOTALPROD sum;
        /// with no rows, it shows 0/count and a zero total.
        /// </summary>
        public static void SetaLabelGridDS(DataGrid dtg)
        {
            DataView dv = (DataView)dtg.DataSource;
            if (dv != null)
            {  
                DateTime data;
                string docfiscal;
                decimal valor;
                if (dv != null && dv.Count>0)
                {
                    if (dtg == tela.dtg_cabretorno)
                    {
                        // CurrentRowIndex is zero-based, so with the first of 5 headers current
                        // this reads 0/5.
                        LblGridDS.SetLabel(tela.lbl_nronotas, tela.dtg_cabretorno.CurrentRowIndex.ToString() + "/"
                            + Retorno.GetRetornoCount().ToString("#0"));
                    }
                    else
                    {
                        DataTable dt_cab;
                        int indexrow_iteretorno = tela.dtg_iteretorno.CurrentRowIndex;
                        // The date and fiscal document of the item grid's current row identify the
                        // header record fetched below.
                        data = Convert.ToDateTime(((DataView)tela.dtg_iteretorno.DataSource)[indexrow_iteretorno]["DATARETORNO"]);
                        docfiscal = Convert.ToString(((DataView)tela.dtg_iteretorno.DataSource)[indexrow_iteretorno]["DOCFISCAL"]);

                        if (CtrlCab.GetRetornoRow(RetornoCallBack.CallBackPreencher, 0, Ficha.STATUS_POS_TODOS,
                            data, docfiscal, out dt_cab) == Enumeracoes.ResultadoPersistencia.OK)
                        {
                            // The selection object is built before dt_cab is disposed. Each pass
                            // replaces the GotFocus handler added by the previous one.
                            SelecionarItemRetorno selection = new SelecionarItemRetorno(tela.dtg_cabretorno, dt_cab);
                            dt_cab.Dispose();
                            if (selecaoAtual != null)
                                tela.dtg_cabretorno.GotFocus -= selecaoAtual.HandlerDataGridClick;
                            selecaoAtual = selection;
                            tela.dtg_cabretorno.GotFocus += selection.HandlerDataGridClick;                            
                        }
                        
                    }
                    // Compute runs on the underlying DataTable, so the sum covers all of its rows,
                    // not only those the DataView shows.
                    valor = Convert.ToDecimal(((DataView)dtg.DataSource).Table.Compute("Sum(VLRTOTALPROD)", ""));
                    tela.lbl_total.Text = String.Concat("R$ ", valor.ToString("#,###,##0.00"));
                }
                else
                {
                    LblGridDS.SetLabel(tela.lbl_nronotas,"0/"+Retorno.GetRetornoCount().ToString("#0"));
                    tela.lbl_total.Text = String.Concat("R$ ", "0,00");
                }
            }
        }
        #endregion Metodos:

        #region Metodos Auxiliares:
        /// <summary>
        /// Disposes the grids, both labels and the form itself; called from the form's Closed
        /// handler, after which tela still refers to the disposed form.
        /// </summary>
        public static void DestroyComponentes()
        {
            tela.dtg_cabretorno.Dispose();
            tela.dtg_iteretorno.Dispose();
            tela.lbl_total.Dispose();
            tela.lbl_nronotas.Dispose();
            tela.Dispose();
        }
        public static void ExibirStatusPedidos()
        {
            FormInicial.AlteraStatusPedidos(tela.Location);
        }
        public static void BuscarRetornos(Retorno.TPBUSCA tpBusca)
        {
            // With no returns the search is skipped and the grids keep what they showed.
            if (Retorno.GetRetornoCount() > 0)
            {
                Retorno.BuscarRetorno(tela.Txt_Busca.Text.Trim(), tela.dtp_inicial.Value, tela.dtp_final.Value, tela.chk_filtrodata.Checked, tpBusca, tela.dtg_cabretorno);
                Retorno.SetaInformacaoItensRetorno(tela.dtg_cabretorno, tela.dtg_iteretorno);
            }
        }
        #endregion Metodos Auxiliares:
        #region Auxiliar sem post:
        public static void SetaInformacaoItensRetorno()
        {
            Retorno.SetaInformacaoItensRetorno(tela.dtg_cabretorno, tela.dtg_iteretorno);
        }
        #endregion Auxiliar sem post:
    }
    #endregion Class_Fo_Retorno:
}
