using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Landix;
using Xunit;

namespace afv.Tests
{
    public class ReportTests
    {
        private static T Banda<T>(ppReport report, int altura, params ppLabel[] labels) where T : ppBand, new()
        {
            T banda = new T();
            banda.Size = new Size(240, altura);
            banda.Controls.AddRange(labels);
            // Like the designer: docked bands are added bottom first.
            report.Controls.Add(banda);
            report.Controls.SetChildIndex(banda, 0);
            return banda;
        }

        private static T Label<T>(string field) where T : ppDBLabel, new()
        {
            T label = new T();
            label.Field = field;
            label.SetBounds(0, 0, 100, 13);
            return label;
        }

        private static List<string> Impressas(ppReport report)
        {
            List<string> bandas = new List<string>();
            for (int i = 0; i < report.Pages.Count; i++)
                foreach (ppReport.BandaImpressa banda in report.Pages[i].Bandas)
                    bandas.Add(banda.Banda.Name + ":" + (banda.Itens.Count > 0 ? banda.Itens[0].Texto : ""));
            return bandas;
        }

        [Fact]
        public void OrderSummaryPrintsADetailBandARowAndTheSumInTheFooter()
        {
            // The shape of Fo_PedidoResumo: client in the title, one band an item, and a footer
            // that counts the items and sums their totals.
            ppReport report = new ppReport();
            report.Size = new Size(240, 274);
            ppDBCalc soma = Label<ppDBCalc>("VLTOT");
            soma.TipoCalculo = DcCalc.SOMAR;
            soma.DisplayFormat = "c2";
            ppDBCalc conta = Label<ppDBCalc>("CDPR");
            conta.TipoCalculo = DcCalc.CONTAR;
            Banda<ppBandTitulo>(report, 30, Label<ppDBLabel>("DSRAZ"));
            ppBandDetalhe detalhe = Banda<ppBandDetalhe>(report, 20, Label<ppDBLabel>("DSPR"));
            ppBandRodape rodape = Banda<ppBandRodape>(report, 35, conta, soma);

            DataTable itens = new DataTable();
            itens.Columns.Add("DSRAZ");
            itens.Columns.Add("CDPR");
            itens.Columns.Add("DSPR");
            itens.Columns.Add("VLTOT", typeof(double));
            itens.Rows.Add("CLIENTE MODELO", "1", "CAFE", 10.5);
            itens.Rows.Add("CLIENTE MODELO", "2", "ACUCAR", 4.25);
            report.DataSource = new Ldx_DbDataTable(itens);
            report.ShowReport();

            List<ppReport.BandaImpressa> bandas = report.Pages[0].Bandas;
            Assert.Equal(4, bandas.Count);
            Assert.Equal("CLIENTE MODELO", bandas[0].Itens[0].Texto);
            Assert.Same(detalhe, bandas[1].Banda);
            Assert.Equal("CAFE", bandas[1].Itens[0].Texto);
            Assert.Same(detalhe, bandas[2].Banda);
            Assert.Equal("ACUCAR", bandas[2].Itens[0].Texto);
            Assert.Same(rodape, bandas[3].Banda);
            Assert.Equal("2", bandas[3].Itens[0].Texto);
            Assert.Equal(14.75m.ToString("c2"), bandas[3].Itens[1].Texto);
        }

        [Fact]
        public void GroupBandsPrintWhenTheirFieldChangesAndInnerGroupsFollowTheirOuterGroup()
        {
            // The shape of Fo_RelatorioCotacoes: the client's name, then the column titles
            // (PPGrupo = the client band), before each client's quotes.
            ppReport report = new ppReport();
            report.Size = new Size(240, 500);
            ppBandGrupo cliente = Banda<ppBandGrupo>(report, 15, Label<ppDBLabel>("DSRAZ"));
            cliente.Name = "cliente";
            cliente.Field = "CDCL";
            ppBandGrupo colunas = Banda<ppBandGrupo>(report, 15);
            colunas.Name = "colunas";
            colunas.Field = "CDCL";
            colunas.PPGrupo = cliente;
            // The inner group is laid out first, so only PPGrupo puts it after the client.
            report.Controls.SetChildIndex(colunas, report.Controls.Count - 1);
            Banda<ppBandDetalhe>(report, 20, Label<ppDBLabel>("VLTOT")).Name = "cotacao";

            DataTable cotacoes = new DataTable();
            cotacoes.Columns.Add("CDCL");
            cotacoes.Columns.Add("DSRAZ");
            cotacoes.Columns.Add("VLTOT");
            cotacoes.Rows.Add("1", "ALFA", "10");
            cotacoes.Rows.Add("1", "ALFA", "20");
            cotacoes.Rows.Add("2", "BETA", "30");
            report.DataSource = new Ldx_DbDataTable(cotacoes);
            report.ShowReport();

            Assert.Equal(new[] { "cliente:ALFA", "colunas:", "cotacao:10", "cotacao:20", "cliente:BETA", "colunas:", "cotacao:30" }, Impressas(report));
        }

        [Fact]
        public void ARowThatDoesNotFitStartsANewPageUnderTheRepeatedHeader()
        {
            ppReport report = new ppReport();
            report.Size = new Size(240, 80);
            ppBandCabecalho cabecalho = Banda<ppBandCabecalho>(report, 20);
            cabecalho.Name = "cabecalho";
            cabecalho.ImprimeNovaPagina = true;
            Banda<ppBandDetalhe>(report, 20, Label<ppDBLabel>("DSPR")).Name = "item";

            DataTable itens = new DataTable();
            itens.Columns.Add("DSPR");
            foreach (string item in new[] { "A", "B", "C", "D" })
                itens.Rows.Add(item);
            report.DataSource = new Ldx_DbDataTable(itens);
            report.ShowReport();

            Assert.Equal(2, report.Pages.Count);
            Assert.Equal(new[] { "cabecalho:", "item:A", "item:B", "item:C", "cabecalho:", "item:D" }, Impressas(report));
            report.Pages.Last();
            Assert.Equal(1, report.Pages.Atual);
        }
    }
}
