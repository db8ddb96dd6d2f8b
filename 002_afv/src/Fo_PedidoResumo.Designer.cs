namespace afv
{
    partial class Fo_PedidoResumo
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fo_PedidoResumo));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnl_cabecalho = new System.Landix.PanelTransparente();
            this.lbl_titulo = new System.Landix.LabelTransparente();
            this.pprresumo = new System.Landix.ppReport();
            this.ppBandRodape1 = new System.Landix.ppBandRodape();
            this.ppDBCalc3 = new System.Landix.ppDBCalc();
            this.ppDBCalc4 = new System.Landix.ppDBCalc();
            this.ppLabel13 = new System.Landix.ppLabel();
            this.ppLabel12 = new System.Landix.ppLabel();
            this.ppBandDetalhe1 = new System.Landix.ppBandDetalhe();
            this.ppDBLabel8 = new System.Landix.ppDBLabel();
            this.ppDBLabel9 = new System.Landix.ppDBLabel();
            this.ppDBLabelQtdPed = new System.Landix.ppDBLabel();
            this.ppDBLabel7 = new System.Landix.ppDBLabel();
            this.ppDBLabel6 = new System.Landix.ppDBLabel();
            this.ppDBLabel5 = new System.Landix.ppDBLabel();
            this.ppBandGrupoDatas = new System.Landix.ppBandCabecalho();
            this.ppLabel11 = new System.Landix.ppLabel();
            this.ppDBLabel4 = new System.Landix.ppDBLabel();
            this.ppLabel10 = new System.Landix.ppLabel();
            this.ppLabel6 = new System.Landix.ppLabel();
            this.ppLabel9 = new System.Landix.ppLabel();
            this.ppLabel8 = new System.Landix.ppLabel();
            this.ppLabel7 = new System.Landix.ppLabel();
            this.ppLabel5 = new System.Landix.ppLabel();
            this.ppBandTituloCabecalho = new System.Landix.ppBandTitulo();
            this.ppDBLabel1 = new System.Landix.ppDBLabel();
            this.ppLabel2 = new System.Landix.ppLabel();
            this.ppDBLabel16 = new System.Landix.ppDBLabel();
            this.ppLabel1 = new System.Landix.ppLabel();
            this.ppDBLabel11 = new System.Landix.ppDBLabel();
            this.ppLabel16 = new System.Landix.ppLabel();
            this.ppDBLabel2 = new System.Landix.ppDBLabel();
            this.ppLabel3 = new System.Landix.ppLabel();
            this.tlb_botao = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.img_botao = new System.Windows.Forms.ImageList();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.ppLabel4 = new System.Landix.ppLabel();
            this.ppDBLabel3 = new System.Landix.ppDBLabel();
            this.pnl_cabecalho.SuspendLayout();
            this.pprresumo.SuspendLayout();
            this.ppBandRodape1.SuspendLayout();
            this.ppBandDetalhe1.SuspendLayout();
            this.ppBandGrupoDatas.SuspendLayout();
            this.ppBandTituloCabecalho.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_cabecalho
            // 
            this.pnl_cabecalho.Controls.Add(this.lbl_titulo);
            this.pnl_cabecalho.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_cabecalho.Location = new System.Drawing.Point(0, 0);
            this.pnl_cabecalho.Name = "pnl_cabecalho";
            this.pnl_cabecalho.Size = new System.Drawing.Size(240, 20);
            // 
            // lbl_titulo
            // 
            this.lbl_titulo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_titulo.ForeColor = System.Drawing.Color.White;
            this.lbl_titulo.Location = new System.Drawing.Point(3, 2);
            this.lbl_titulo.Name = "lbl_titulo";
            this.lbl_titulo.Size = new System.Drawing.Size(137, 15);
            this.lbl_titulo.TabIndex = 0;
            this.lbl_titulo.Text = "Resumo de Pedido";
            this.lbl_titulo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // pprresumo
            // 
            this.pprresumo.AlturaDinamica = false;
            this.pprresumo.Controls.Add(this.ppBandRodape1);
            this.pprresumo.Controls.Add(this.ppBandDetalhe1);
            this.pprresumo.Controls.Add(this.ppBandGrupoDatas);
            this.pprresumo.Controls.Add(this.ppBandTituloCabecalho);
            this.pprresumo.DataSource = null;
            this.pprresumo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pprresumo.Location = new System.Drawing.Point(0, 20);
            this.pprresumo.Name = "pprresumo";
            this.pprresumo.Print = true;
            this.pprresumo.Size = new System.Drawing.Size(240, 274);
            // 
            // ppBandRodape1
            // 
            this.ppBandRodape1.AlturaDinamica = false;
            this.ppBandRodape1.BackColor = System.Drawing.Color.Red;
            this.ppBandRodape1.Controls.Add(this.ppDBCalc3);
            this.ppBandRodape1.Controls.Add(this.ppDBCalc4);
            this.ppBandRodape1.Controls.Add(this.ppLabel13);
            this.ppBandRodape1.Controls.Add(this.ppLabel12);
            this.ppBandRodape1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ppBandRodape1.Location = new System.Drawing.Point(0, 184);
            this.ppBandRodape1.Name = "ppBandRodape1";
            this.ppBandRodape1.Print = true;
            this.ppBandRodape1.Size = new System.Drawing.Size(240, 35);
            // 
            // ppDBCalc3
            // 
            this.ppDBCalc3.Ajustar = false;
            this.ppDBCalc3.BackColor = System.Drawing.Color.Red;
            this.ppDBCalc3.CalculaGrupo = false;
            this.ppDBCalc3.DisplayFormat = "";
            this.ppDBCalc3.Field = "CDPR";
            this.ppDBCalc3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBCalc3.ForeColor = System.Drawing.Color.White;
            this.ppDBCalc3.Location = new System.Drawing.Point(149, 2);
            this.ppDBCalc3.Name = "ppDBCalc3";
            this.ppDBCalc3.Size = new System.Drawing.Size(73, 16);
            this.ppDBCalc3.Text = "1";
            this.ppDBCalc3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ppDBCalc3.TipoCalculo = System.Landix.DcCalc.CONTAR;
            // 
            // ppDBCalc4
            // 
            this.ppDBCalc4.Ajustar = false;
            this.ppDBCalc4.BackColor = System.Drawing.Color.Red;
            this.ppDBCalc4.CalculaGrupo = false;
            this.ppDBCalc4.DisplayFormat = "c2";
            this.ppDBCalc4.Field = "VLTOT";
            this.ppDBCalc4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBCalc4.ForeColor = System.Drawing.Color.White;
            this.ppDBCalc4.Location = new System.Drawing.Point(149, 19);
            this.ppDBCalc4.Name = "ppDBCalc4";
            this.ppDBCalc4.Size = new System.Drawing.Size(73, 16);
            this.ppDBCalc4.Text = "1";
            this.ppDBCalc4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ppDBCalc4.TipoCalculo = System.Landix.DcCalc.SOMAR;
            // 
            // ppLabel13
            // 
            this.ppLabel13.Ajustar = false;
            this.ppLabel13.BackColor = System.Drawing.Color.Red;
            this.ppLabel13.CalculaGrupo = false;
            this.ppLabel13.DisplayFormat = "";
            this.ppLabel13.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel13.ForeColor = System.Drawing.Color.White;
            this.ppLabel13.Location = new System.Drawing.Point(72, 19);
            this.ppLabel13.Name = "ppLabel13";
            this.ppLabel13.Size = new System.Drawing.Size(72, 16);
            this.ppLabel13.Text = "Valor Total.:";
            this.ppLabel13.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppLabel12
            // 
            this.ppLabel12.Ajustar = false;
            this.ppLabel12.BackColor = System.Drawing.Color.Red;
            this.ppLabel12.CalculaGrupo = false;
            this.ppLabel12.DisplayFormat = "";
            this.ppLabel12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel12.ForeColor = System.Drawing.Color.White;
            this.ppLabel12.Location = new System.Drawing.Point(77, 2);
            this.ppLabel12.Name = "ppLabel12";
            this.ppLabel12.Size = new System.Drawing.Size(67, 16);
            this.ppLabel12.Text = "Qtd. Itens.:";
            this.ppLabel12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppBandDetalhe1
            // 
            this.ppBandDetalhe1.AlturaDinamica = false;
            this.ppBandDetalhe1.Controls.Add(this.ppDBLabel8);
            this.ppBandDetalhe1.Controls.Add(this.ppDBLabel9);
            this.ppBandDetalhe1.Controls.Add(this.ppDBLabelQtdPed);
            this.ppBandDetalhe1.Controls.Add(this.ppDBLabel7);
            this.ppBandDetalhe1.Controls.Add(this.ppDBLabel6);
            this.ppBandDetalhe1.Controls.Add(this.ppDBLabel5);
            this.ppBandDetalhe1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ppBandDetalhe1.Location = new System.Drawing.Point(0, 140);
            this.ppBandDetalhe1.Name = "ppBandDetalhe1";
            this.ppBandDetalhe1.Print = true;
            this.ppBandDetalhe1.Size = new System.Drawing.Size(240, 44);
            // 
            // ppDBLabel8
            // 
            this.ppDBLabel8.Ajustar = false;
            this.ppDBLabel8.CalculaGrupo = false;
            this.ppDBLabel8.DisplayFormat = "c2";
            this.ppDBLabel8.Field = "VLTOT";
            this.ppDBLabel8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel8.Location = new System.Drawing.Point(192, 28);
            this.ppDBLabel8.Name = "ppDBLabel8";
            this.ppDBLabel8.Size = new System.Drawing.Size(45, 13);
            this.ppDBLabel8.Text = "0,00";
            this.ppDBLabel8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppDBLabel9
            // 
            this.ppDBLabel9.Ajustar = false;
            this.ppDBLabel9.CalculaGrupo = false;
            this.ppDBLabel9.DisplayFormat = "c2";
            this.ppDBLabel9.Field = "VLVEND";
            this.ppDBLabel9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel9.Location = new System.Drawing.Point(142, 28);
            this.ppDBLabel9.Name = "ppDBLabel9";
            this.ppDBLabel9.Size = new System.Drawing.Size(45, 13);
            this.ppDBLabel9.Text = "0,00";
            this.ppDBLabel9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppDBLabelQtdPed
            // 
            this.ppDBLabelQtdPed.Ajustar = false;
            this.ppDBLabelQtdPed.CalculaGrupo = false;
            this.ppDBLabelQtdPed.DisplayFormat = "n0";
            this.ppDBLabelQtdPed.Field = "QTDVND";
            this.ppDBLabelQtdPed.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabelQtdPed.Location = new System.Drawing.Point(95, 28);
            this.ppDBLabelQtdPed.Name = "ppDBLabelQtdPed";
            this.ppDBLabelQtdPed.Size = new System.Drawing.Size(38, 13);
            this.ppDBLabelQtdPed.Text = "0,00";
            this.ppDBLabelQtdPed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppDBLabel7
            // 
            this.ppDBLabel7.Ajustar = false;
            this.ppDBLabel7.CalculaGrupo = false;
            this.ppDBLabel7.DisplayFormat = "n2";
            this.ppDBLabel7.Field = "PCDSAC";
            this.ppDBLabel7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel7.Location = new System.Drawing.Point(58, 28);
            this.ppDBLabel7.Name = "ppDBLabel7";
            this.ppDBLabel7.Size = new System.Drawing.Size(28, 13);
            this.ppDBLabel7.Text = "0,00";
            this.ppDBLabel7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppDBLabel6
            // 
            this.ppDBLabel6.Ajustar = false;
            this.ppDBLabel6.CalculaGrupo = false;
            this.ppDBLabel6.DisplayFormat = "c2";
            this.ppDBLabel6.Field = "VLTAB";
            this.ppDBLabel6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel6.Location = new System.Drawing.Point(1, 28);
            this.ppDBLabel6.Name = "ppDBLabel6";
            this.ppDBLabel6.Size = new System.Drawing.Size(48, 13);
            this.ppDBLabel6.Text = "0,00";
            this.ppDBLabel6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppDBLabel5
            // 
            this.ppDBLabel5.Ajustar = false;
            this.ppDBLabel5.BackColor = System.Drawing.Color.Silver;
            this.ppDBLabel5.CalculaGrupo = false;
            this.ppDBLabel5.DisplayFormat = "";
            this.ppDBLabel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.ppDBLabel5.Field = "DSPR";
            this.ppDBLabel5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ppDBLabel5.Location = new System.Drawing.Point(0, 0);
            this.ppDBLabel5.Name = "ppDBLabel5";
            this.ppDBLabel5.Size = new System.Drawing.Size(240, 26);
            this.ppDBLabel5.Text = "Fornecedor Modelo\r\nFORNECEDOR MODELO";
            // 
            // ppBandGrupoDatas
            // 
            this.ppBandGrupoDatas.AlturaDinamica = false;
            this.ppBandGrupoDatas.Controls.Add(this.ppLabel11);
            this.ppBandGrupoDatas.Controls.Add(this.ppDBLabel4);
            this.ppBandGrupoDatas.Controls.Add(this.ppLabel10);
            this.ppBandGrupoDatas.Controls.Add(this.ppLabel6);
            this.ppBandGrupoDatas.Controls.Add(this.ppLabel9);
            this.ppBandGrupoDatas.Controls.Add(this.ppLabel8);
            this.ppBandGrupoDatas.Controls.Add(this.ppLabel7);
            this.ppBandGrupoDatas.Controls.Add(this.ppLabel5);
            this.ppBandGrupoDatas.Dock = System.Windows.Forms.DockStyle.Top;
            this.ppBandGrupoDatas.ImprimeNovaPagina = true;
            this.ppBandGrupoDatas.Location = new System.Drawing.Point(0, 104);
            this.ppBandGrupoDatas.Name = "ppBandGrupoDatas";
            this.ppBandGrupoDatas.Print = true;
            this.ppBandGrupoDatas.Size = new System.Drawing.Size(240, 36);
            // 
            // ppLabel11
            // 
            this.ppLabel11.Ajustar = false;
            this.ppLabel11.BackColor = System.Drawing.Color.White;
            this.ppLabel11.CalculaGrupo = false;
            this.ppLabel11.DisplayFormat = "";
            this.ppLabel11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel11.ForeColor = System.Drawing.Color.Black;
            this.ppLabel11.Location = new System.Drawing.Point(192, 19);
            this.ppLabel11.Name = "ppLabel11";
            this.ppLabel11.Size = new System.Drawing.Size(45, 12);
            this.ppLabel11.Text = "Total";
            this.ppLabel11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppDBLabel4
            // 
            this.ppDBLabel4.Ajustar = false;
            this.ppDBLabel4.CalculaGrupo = false;
            this.ppDBLabel4.DisplayFormat = "c2";
            this.ppDBLabel4.Field = "VLVEND";
            this.ppDBLabel4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel4.Location = new System.Drawing.Point(193, 55);
            this.ppDBLabel4.Name = "ppDBLabel4";
            this.ppDBLabel4.Size = new System.Drawing.Size(45, 13);
            this.ppDBLabel4.Text = "0,00";
            this.ppDBLabel4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppLabel10
            // 
            this.ppLabel10.Ajustar = false;
            this.ppLabel10.BackColor = System.Drawing.Color.White;
            this.ppLabel10.CalculaGrupo = false;
            this.ppLabel10.DisplayFormat = "";
            this.ppLabel10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel10.ForeColor = System.Drawing.Color.Black;
            this.ppLabel10.Location = new System.Drawing.Point(193, 55);
            this.ppLabel10.Name = "ppLabel10";
            this.ppLabel10.Size = new System.Drawing.Size(45, 12);
            this.ppLabel10.Text = "VL.Vend";
            this.ppLabel10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppLabel6
            // 
            this.ppLabel6.Ajustar = false;
            this.ppLabel6.BackColor = System.Drawing.Color.White;
            this.ppLabel6.CalculaGrupo = false;
            this.ppLabel6.DisplayFormat = "";
            this.ppLabel6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel6.ForeColor = System.Drawing.Color.Black;
            this.ppLabel6.Location = new System.Drawing.Point(4, 19);
            this.ppLabel6.Name = "ppLabel6";
            this.ppLabel6.Size = new System.Drawing.Size(45, 12);
            this.ppLabel6.Text = "VL.Tab";
            this.ppLabel6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppLabel9
            // 
            this.ppLabel9.Ajustar = false;
            this.ppLabel9.BackColor = System.Drawing.Color.White;
            this.ppLabel9.CalculaGrupo = false;
            this.ppLabel9.DisplayFormat = "";
            this.ppLabel9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel9.ForeColor = System.Drawing.Color.Black;
            this.ppLabel9.Location = new System.Drawing.Point(58, 19);
            this.ppLabel9.Name = "ppLabel9";
            this.ppLabel9.Size = new System.Drawing.Size(28, 12);
            this.ppLabel9.Text = "%";
            this.ppLabel9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppLabel8
            // 
            this.ppLabel8.Ajustar = false;
            this.ppLabel8.BackColor = System.Drawing.Color.White;
            this.ppLabel8.CalculaGrupo = false;
            this.ppLabel8.DisplayFormat = "";
            this.ppLabel8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel8.ForeColor = System.Drawing.Color.Black;
            this.ppLabel8.Location = new System.Drawing.Point(142, 19);
            this.ppLabel8.Name = "ppLabel8";
            this.ppLabel8.Size = new System.Drawing.Size(45, 12);
            this.ppLabel8.Text = "VL.Vend";
            this.ppLabel8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppLabel7
            // 
            this.ppLabel7.Ajustar = false;
            this.ppLabel7.BackColor = System.Drawing.Color.White;
            this.ppLabel7.CalculaGrupo = false;
            this.ppLabel7.DisplayFormat = "";
            this.ppLabel7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel7.ForeColor = System.Drawing.Color.Black;
            this.ppLabel7.Location = new System.Drawing.Point(95, 19);
            this.ppLabel7.Name = "ppLabel7";
            this.ppLabel7.Size = new System.Drawing.Size(38, 12);
            this.ppLabel7.Text = "Qtde.";
            this.ppLabel7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ppLabel5
            // 
            this.ppLabel5.Ajustar = false;
            this.ppLabel5.BackColor = System.Drawing.Color.White;
            this.ppLabel5.CalculaGrupo = false;
            this.ppLabel5.DisplayFormat = "";
            this.ppLabel5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel5.ForeColor = System.Drawing.Color.Black;
            this.ppLabel5.Location = new System.Drawing.Point(1, 3);
            this.ppLabel5.Name = "ppLabel5";
            this.ppLabel5.Size = new System.Drawing.Size(82, 15);
            this.ppLabel5.Text = "Produto";
            // 
            // ppBandTituloCabecalho
            // 
            this.ppBandTituloCabecalho.AlturaDinamica = true;
            this.ppBandTituloCabecalho.Controls.Add(this.ppDBLabel3);
            this.ppBandTituloCabecalho.Controls.Add(this.ppLabel4);
            this.ppBandTituloCabecalho.Controls.Add(this.ppDBLabel1);
            this.ppBandTituloCabecalho.Controls.Add(this.ppLabel2);
            this.ppBandTituloCabecalho.Controls.Add(this.ppDBLabel16);
            this.ppBandTituloCabecalho.Controls.Add(this.ppLabel1);
            this.ppBandTituloCabecalho.Controls.Add(this.ppDBLabel11);
            this.ppBandTituloCabecalho.Controls.Add(this.ppLabel16);
            this.ppBandTituloCabecalho.Controls.Add(this.ppDBLabel2);
            this.ppBandTituloCabecalho.Controls.Add(this.ppLabel3);
            this.ppBandTituloCabecalho.Dock = System.Windows.Forms.DockStyle.Top;
            this.ppBandTituloCabecalho.Location = new System.Drawing.Point(0, 0);
            this.ppBandTituloCabecalho.Name = "ppBandTituloCabecalho";
            this.ppBandTituloCabecalho.Print = true;
            this.ppBandTituloCabecalho.Size = new System.Drawing.Size(240, 104);
            // 
            // ppDBLabel1
            // 
            this.ppDBLabel1.Ajustar = false;
            this.ppDBLabel1.CalculaGrupo = false;
            this.ppDBLabel1.DisplayFormat = "";
            this.ppDBLabel1.Field = "DSCNPG";
            this.ppDBLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel1.Location = new System.Drawing.Point(5, 88);
            this.ppDBLabel1.Name = "ppDBLabel1";
            this.ppDBLabel1.Size = new System.Drawing.Size(233, 13);
            this.ppDBLabel1.Text = "RAZÃO SOCIAL DO CLIENTE";
            // 
            // ppLabel2
            // 
            this.ppLabel2.Ajustar = false;
            this.ppLabel2.BackColor = System.Drawing.Color.White;
            this.ppLabel2.CalculaGrupo = false;
            this.ppLabel2.DisplayFormat = "";
            this.ppLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel2.ForeColor = System.Drawing.Color.Black;
            this.ppLabel2.Location = new System.Drawing.Point(3, 75);
            this.ppLabel2.Name = "ppLabel2";
            this.ppLabel2.Size = new System.Drawing.Size(137, 13);
            this.ppLabel2.Text = "Condição de Pagamento";
            // 
            // ppDBLabel16
            // 
            this.ppDBLabel16.Ajustar = false;
            this.ppDBLabel16.CalculaGrupo = false;
            this.ppDBLabel16.DisplayFormat = "";
            this.ppDBLabel16.Field = "CDPED";
            this.ppDBLabel16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel16.Location = new System.Drawing.Point(82, 3);
            this.ppDBLabel16.Name = "ppDBLabel16";
            this.ppDBLabel16.Size = new System.Drawing.Size(71, 13);
            this.ppDBLabel16.Text = "123456";
            // 
            // ppLabel1
            // 
            this.ppLabel1.Ajustar = false;
            this.ppLabel1.BackColor = System.Drawing.Color.White;
            this.ppLabel1.CalculaGrupo = false;
            this.ppLabel1.DisplayFormat = "";
            this.ppLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel1.ForeColor = System.Drawing.Color.Black;
            this.ppLabel1.Location = new System.Drawing.Point(3, 3);
            this.ppLabel1.Name = "ppLabel1";
            this.ppLabel1.Size = new System.Drawing.Size(78, 13);
            this.ppLabel1.Text = "Pedido.:";
            // 
            // ppDBLabel11
            // 
            this.ppDBLabel11.Ajustar = false;
            this.ppDBLabel11.CalculaGrupo = false;
            this.ppDBLabel11.DisplayFormat = "";
            this.ppDBLabel11.Field = "DSRAZ";
            this.ppDBLabel11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel11.Location = new System.Drawing.Point(5, 30);
            this.ppDBLabel11.Name = "ppDBLabel11";
            this.ppDBLabel11.Size = new System.Drawing.Size(233, 13);
            this.ppDBLabel11.Text = "RAZÃO SOCIAL DO CLIENTE";
            // 
            // ppLabel16
            // 
            this.ppLabel16.Ajustar = false;
            this.ppLabel16.BackColor = System.Drawing.Color.White;
            this.ppLabel16.CalculaGrupo = false;
            this.ppLabel16.DisplayFormat = "";
            this.ppLabel16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel16.ForeColor = System.Drawing.Color.Black;
            this.ppLabel16.Location = new System.Drawing.Point(3, 18);
            this.ppLabel16.Name = "ppLabel16";
            this.ppLabel16.Size = new System.Drawing.Size(80, 11);
            this.ppLabel16.Text = "Razão Social";
            // 
            // ppDBLabel2
            // 
            this.ppDBLabel2.Ajustar = false;
            this.ppDBLabel2.CalculaGrupo = false;
            this.ppDBLabel2.DisplayFormat = "dd/MM/yyyy";
            this.ppDBLabel2.Field = "DTPED";
            this.ppDBLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel2.Location = new System.Drawing.Point(7, 60);
            this.ppDBLabel2.Name = "ppDBLabel2";
            this.ppDBLabel2.Size = new System.Drawing.Size(82, 13);
            this.ppDBLabel2.Text = "01/01/2009";
            // 
            // ppLabel3
            // 
            this.ppLabel3.Ajustar = false;
            this.ppLabel3.BackColor = System.Drawing.Color.White;
            this.ppLabel3.CalculaGrupo = false;
            this.ppLabel3.DisplayFormat = "";
            this.ppLabel3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel3.ForeColor = System.Drawing.Color.Black;
            this.ppLabel3.Location = new System.Drawing.Point(3, 45);
            this.ppLabel3.Name = "ppLabel3";
            this.ppLabel3.Size = new System.Drawing.Size(82, 15);
            this.ppLabel3.Text = "Data Pedido";
            // 
            // tlb_botao
            // 
            this.tlb_botao.Buttons.Add(this.toolBarButton1);
            this.tlb_botao.Buttons.Add(this.toolBarButton2);
            this.tlb_botao.Buttons.Add(this.toolBarButton3);
            this.tlb_botao.Buttons.Add(this.toolBarButton4);
            this.tlb_botao.Buttons.Add(this.toolBarButton5);
            this.tlb_botao.ImageList = this.img_botao;
            this.tlb_botao.Name = "tlb_botao";
            this.tlb_botao.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tlb_botao_ButtonClick);
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.ImageIndex = 0;
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.ImageIndex = 1;
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.ImageIndex = 2;
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.ImageIndex = 3;
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.ImageIndex = 4;
            // 
            // img_botao
            // 
            this.img_botao.Images.Clear();
            this.img_botao.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.img_botao.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.img_botao.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.img_botao.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            this.img_botao.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.Add(this.toolBarButton6);
            this.toolBar1.Buttons.Add(this.toolBarButton7);
            this.toolBar1.Buttons.Add(this.toolBarButton8);
            this.toolBar1.Buttons.Add(this.toolBarButton9);
            this.toolBar1.Buttons.Add(this.toolBarButton10);
            this.toolBar1.Name = "toolBar1";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.ImageIndex = 0;
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.ImageIndex = 1;
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.ImageIndex = 2;
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.ImageIndex = 3;
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.ImageIndex = 4;
            // 
            // ppLabel4
            // 
            this.ppLabel4.Ajustar = false;
            this.ppLabel4.BackColor = System.Drawing.Color.White;
            this.ppLabel4.CalculaGrupo = false;
            this.ppLabel4.DisplayFormat = "";
            this.ppLabel4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ppLabel4.ForeColor = System.Drawing.Color.Black;
            this.ppLabel4.Location = new System.Drawing.Point(150, 45);
            this.ppLabel4.Name = "ppLabel4";
            this.ppLabel4.Size = new System.Drawing.Size(82, 15);
            this.ppLabel4.Text = "Data Entrega";
            // 
            // ppDBLabel3
            // 
            this.ppDBLabel3.Ajustar = false;
            this.ppDBLabel3.CalculaGrupo = false;
            this.ppDBLabel3.DisplayFormat = "dd/MM/yyyy";
            this.ppDBLabel3.Field = "DTENT";
            this.ppDBLabel3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ppDBLabel3.Location = new System.Drawing.Point(149, 60);
            this.ppDBLabel3.Name = "ppDBLabel3";
            this.ppDBLabel3.Size = new System.Drawing.Size(88, 13);
            this.ppDBLabel3.Text = "RAZÃO SOCIAL DO CLIENTE";
            // 
            // Fo_PedidoResumo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pprresumo);
            this.Controls.Add(this.tlb_botao);
            this.Controls.Add(this.pnl_cabecalho);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Fo_PedidoResumo";
            this.Text = "PocketSale";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Fo_PedidoResumo_Paint);
            this.Closed += new System.EventHandler(this.Fo_PedidoResumo_Closed);
            this.pnl_cabecalho.ResumeLayout(false);
            this.pprresumo.ResumeLayout(false);
            this.ppBandRodape1.ResumeLayout(false);
            this.ppBandDetalhe1.ResumeLayout(false);
            this.ppBandGrupoDatas.ResumeLayout(false);
            this.ppBandTituloCabecalho.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.MainMenu mainMenu1;
        public System.Landix.LabelTransparente lbl_titulo;
        public System.Landix.PanelTransparente pnl_cabecalho;
        private System.Landix.ppBandDetalhe ppBandDetalhe1;
        private System.Landix.ppDBLabel ppDBLabel9;
        private System.Landix.ppDBLabel ppDBLabel7;
        private System.Landix.ppDBLabel ppDBLabel6;
        private System.Landix.ppDBLabel ppDBLabel5;
        private System.Landix.ppBandRodape ppBandRodape1;
        private System.Landix.ppLabel ppLabel13;
        private System.Landix.ppLabel ppLabel12;
        private System.Landix.ppDBCalc ppDBCalc4;
        private System.Landix.ppDBCalc ppDBCalc3;
        private System.Landix.ppDBLabel ppDBLabel8;
        private System.Windows.Forms.ToolBar tlb_botao;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ImageList img_botao;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.ToolBarButton toolBarButton7;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private System.Windows.Forms.ToolBarButton toolBarButton9;
        private System.Windows.Forms.ToolBarButton toolBarButton10;
        public System.Landix.ppReport pprresumo;
        private System.Landix.ppBandTitulo ppBandTituloCabecalho;
        private System.Landix.ppDBLabel ppDBLabel11;
        private System.Landix.ppLabel ppLabel16;
        private System.Landix.ppBandCabecalho ppBandGrupoDatas;
        private System.Landix.ppDBLabel ppDBLabel2;
        private System.Landix.ppLabel ppLabel3;
        private System.Landix.ppLabel ppLabel9;
        private System.Landix.ppLabel ppLabel8;
        private System.Landix.ppLabel ppLabel7;
        private System.Landix.ppLabel ppLabel6;
        private System.Landix.ppDBLabel ppDBLabel4;
        private System.Landix.ppLabel ppLabel10;
        private System.Landix.ppLabel ppLabel5;
        private System.Landix.ppDBLabel ppDBLabel16;
        private System.Landix.ppLabel ppLabel1;
        public System.Landix.ppDBLabel ppDBLabelQtdPed;
        private System.Landix.ppDBLabel ppDBLabel1;
        private System.Landix.ppLabel ppLabel2;
        private System.Landix.ppLabel ppLabel11;
        private System.Landix.ppLabel ppLabel4;
        private System.Landix.ppDBLabel ppDBLabel3;
    }
}
