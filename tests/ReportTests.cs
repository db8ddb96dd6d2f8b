/*
 * Builds the order summary, the survey summary and the survey chart over a temporary database
 * filled by hand, without a loaded route. The constructor creates the tables these screens read.
 * Each test inserts rows, opens the form as the program does and checks what the report printed
 * through Impressas, which flattens each printed band into its name followed by its data label
 * texts. Two tests also check that, once laid out, no band is printed below the report's visible
 * area.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Landix;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    [Collection("GlobalVars")]
    public class ReportTests : BancoTemporario
    {
        public ReportTests() : base("afvreport")
        {
            GlobalVars.Usuario = new Usuario();
            // Tables the load brings (TMVSPESQ too, in the dictionary), with the columns these screens read.
            Executa("CREATE TABLE TMVOCLI (CDCL TEXT, DSRAZ TEXT, DSFAN TEXT, DSCGCP TEXT, IDBLQ TEXT, DTREN INTEGER, VLCRED REAL, CDTPVD TEXT, CDCNPG TEXT, DSTLPR TEXT, IDIAE TEXT)");
            Executa("CREATE TABLE TMVOPROD (CDPROD TEXT, DSITEM TEXT)");
            Executa("CREATE TABLE TMVOGRADE (CDPROD TEXT, CDGRAD TEXT, DSGRAD TEXT)");
            Executa("CREATE TABLE TMVOCNDPGTO (CDCNPG TEXT, DSCNPG TEXT)");
            Executa("CREATE TABLE IF NOT EXISTS TMVSPESQ (CDCL TEXT, CDPESQ TEXT, CDGRPE TEXT, CDSGPE TEXT, CDPERG TEXT, CDITTP TEXT, CDTIPR TEXT, VLNUM REAL, VLALF TEXT, DTPESQ INTEGER)");
            Executa("CREATE TABLE TMVSPQDES (CDPESQ TEXT, DSPESQ TEXT, DATINI INTEGER, DATFIM INTEGER, QTMICL INTEGER, QTMAX INTEGER)");
            Executa("CREATE TABLE TMVSGRPERPES (CDPESQ TEXT, CDGRPE TEXT, DSGRPE TEXT)");
            Executa("CREATE TABLE TMVSSUBPERPES (CDGRPE TEXT, CDSGPE TEXT, DSSGPE TEXT)");
            Executa("CREATE TABLE TMVSPERG (CDPERG TEXT, CDGRPE TEXT, DSPERP TEXT, CDTIPR TEXT, NUCASA INTEGER, NUVLRD TEXT, NUORDE INTEGER, IDOBRG TEXT)");
            Executa("CREATE TABLE TMVSITTPRESP (CDTIPR TEXT, CDITTP TEXT, DSITTP TEXT)");
            // Client 10 owns the order and the survey answers in every test.
            Executa("INSERT INTO TMVOCLI (CDCL, DSRAZ) VALUES ('10', 'CLIENTE MODELO')");
        }


        private static Cliente NovoCliente()
        {
            // With nonPublic true, the parameterless constructor may be non-public; only the code
            // and name are set afterwards.
            Cliente cliente = (Cliente)Activator.CreateInstance(typeof(Cliente), true);
            cliente.Codigo = "10";
            cliente.RazaoSocial = "CLIENTE MODELO";
            return cliente;
        }

        /// <summary>
        /// Every band the report printed, page after page, with the texts of its data labels.
        /// </summary>
        private static List<string> Impressas(ppReport report)
        {
            List<string> bandas = new List<string>();
            // Pages are walked in order, so index 0 is the first band printed and the last index
            // is the last band of the last page.
            for (int i = 0; i < report.Pages.Count; i++)
                foreach (ppReport.BandaImpressa banda in report.Pages[i].Bandas)
                {
                    string textos = banda.Banda.Name;
                    foreach (ppReport.ItemImpresso item in banda.Itens)
                        if (item.Label is ppDBLabel)
                            textos += "|" + item.Texto;
                    bandas.Add(textos);
                }
            return bandas;
        }

        [Fact]
        public void OrderSummaryShowsTheClientEachItemAndTheTotal()
        {
            Executa("INSERT INTO TMVOCNDPGTO VALUES ('1', '30 DIAS')");
            Executa("INSERT INTO TMVOPROD VALUES ('P1', 'CAFE')");
            Executa("INSERT INTO TMVOPROD VALUES ('P2', 'ACUCAR')");
            Executa("INSERT INTO TMVSCAB (CDPED, CDCL, CDCNPG, DTCRIA, DTENT, IDSTS) VALUES ('1', '10', '1', 0, 0, '8')");
            // The total uses VLVEND, not VLTAB: CAFE counts 2 × 5 = 10, not 2 × 5.5.
            Executa("INSERT INTO TMVSITE (CDPED, CDPROD, CDGRAD, QTDVND, VLTAB, VLVEND, PCDSAC) VALUES ('1', 'P1', '0', 2, 5.5, 5, 0)");
            Executa("INSERT INTO TMVSITE (CDPED, CDPROD, CDGRAD, QTDVND, VLTAB, VLVEND, PCDSAC) VALUES ('1', 'P2', '0', 3, 1.25, 1.25, 0)");

            // As Class_Fo_Pedido.Resumo opens the summary.
            Class_Fo_PedidoResumo.Form = new Fo_PedidoResumo();
            Class_Fo_PedidoResumo.IniciaForm(new Pedido(1));

            // The pages are read straight after IniciaForm, before the form is shown.
            List<string> bandas = Impressas(Class_Fo_PedidoResumo.Form.pprresumo);
            Assert.Contains("CLIENTE MODELO", bandas[0]);
            List<string> itens = bandas.FindAll(b => b.StartsWith("ppBandDetalhe1|"));
            Assert.Equal(2, itens.Count);
            // ACUCAR's line comes first, and its first data label is the line total 3 × 1.25 =
            // 3.75 in the current culture's currency.
            Assert.StartsWith("ppBandDetalhe1|" + 3.75.ToString("c2"), itens[0]);
            Assert.EndsWith("|ACUCAR", itens[0]);
            Assert.EndsWith("|CAFE", itens[1]);
            // The foot band is printed last, with 2 items and 10 + 3.75 = 13.75.
            Assert.Equal("ppBandRodape1|2|" + 13.75m.ToString("c2"), bandas[bandas.Count - 1]);

            // Shown, no page lies under the form's bars and no band is printed below the report's foot.
            List<string> ocultas = new List<string>();
            using (Operador operador = new Operador())
            {
                operador.Na<Fo_PedidoResumo>(f =>
                {
                    ppReport report = f.pprresumo;
                    foreach (Control c in f.Controls)
                        if (c != report && c.Bounds.IntersectsWith(report.Bounds))
                            ocultas.Add(c.Name);
                    for (int i = 0; i < report.Pages.Count; i++)
                        foreach (ppReport.BandaImpressa banda in report.Pages[i].Bandas)
                            if (banda.Top + banda.Altura > report.ClientSize.Height)
                                ocultas.Add(banda.Banda.Name);
                    f.DialogResult = DialogResult.Cancel;
                });
                // The form is shown modally so its layout applies, and the queued step closes it
                // with Cancel.
                Ldx_Dialogs.ShowDialog(Class_Fo_PedidoResumo.Form, null);
            }
            Assert.Empty(ocultas);
        }

        [Fact]
        public void SurveySummaryPrintsAGroupAgainWhenTheGroupAroundItChanges()
        {
            Executa("INSERT INTO TMVSPQDES (CDPESQ, DSPESQ, QTMICL, QTMAX) VALUES ('P1', 'SATISFACAO', 1, 10)");
            Executa("INSERT INTO TMVSGRPERPES VALUES ('P1', 'G1', 'ATENDIMENTO')");
            Executa("INSERT INTO TMVSGRPERPES VALUES ('P1', 'G2', 'PRODUTOS')");
            // The same brand code under both groups.
            Executa("INSERT INTO TMVSSUBPERPES VALUES ('G1', 'S1', 'MARCA A')");
            // S1 under G2 belongs to a new group, so MARCA A prints again under PRODUTOS instead
            // of being merged with the one under ATENDIMENTO.
            Executa("INSERT INTO TMVSSUBPERPES VALUES ('G2', 'S1', 'MARCA A')");
            Executa("INSERT INTO TMVSPERG (CDPERG, CDGRPE, DSPERP, CDTIPR, NUORDE) VALUES ('Q1', 'G1', 'NOTA', 'I', 1)");
            Executa("INSERT INTO TMVSPERG (CDPERG, CDGRPE, DSPERP, CDTIPR, NUORDE) VALUES ('Q2', 'G2', 'PREFERIDO', 'S', 1)");
            Executa("INSERT INTO TMVSPERG (CDPERG, CDGRPE, DSPERP, CDTIPR, NUORDE) VALUES ('Q3', 'G2', 'ULTIMA VISITA', 'D', 2)");
            Executa("INSERT INTO TMVSPESQ (CDCL, CDPESQ, CDGRPE, CDSGPE, CDPERG, VLNUM) VALUES ('10', 'P1', 'G1', 'S1', 'Q1', 8)");
            Executa("INSERT INTO TMVSPESQ (CDCL, CDPESQ, CDGRPE, CDSGPE, CDPERG, VLALF) VALUES ('10', 'P1', 'G2', 'S1', 'Q2', 'CAFE')");
            // A date answer is kept as text, as Class_Fo_PesquisaItem saves it.
            Executa("INSERT INTO TMVSPESQ (CDCL, CDPESQ, CDGRPE, CDSGPE, CDPERG, CDTIPR, VLALF) VALUES ('10', 'P1', 'G2', 'S1', 'Q3', 'D', '13/12/2026 10:00:00')");

            // As Class_Fo_Pesquisa.ResumoPesquisa opens it.
            Class_Fo_ResumoPesquisa.Form = new Fo_ResumoPesquisa();
            Class_Fo_ResumoPesquisa.IniciaForm(NovoCliente());

            // Q3 shares its group and subgroup with Q2, so only its question band repeats, and the
            // date text prints as stored.
            Assert.Equal(new[] {
                "ppBandTitulo1|CLIENTE MODELO",
                "ppBandGrupo1|1|10|1|SATISFACAO",
                "ppBandGrupo2|ATENDIMENTO",
                "ppBandGrupo3|MARCA A",
                "ppBandGrupo4|NOTA",
                "ppBandDetalhe1|8",
                "ppBandGrupo2|PRODUTOS",
                "ppBandGrupo3|MARCA A",
                "ppBandGrupo4|PREFERIDO",
                "ppBandDetalhe1|CAFE",
                "ppBandGrupo4|ULTIMA VISITA",
                "ppBandDetalhe1|13/12/2026 10:00:00" }, Impressas(Class_Fo_ResumoPesquisa.Form.ppReport1));
            // Shown, the form docks the report under its bars; no band is printed below its foot.
            ppReport report = Class_Fo_ResumoPesquisa.Form.ppReport1;
            // Layout is forced so that the docking under the bars applies before the band bounds
            // are compared, without showing the form.
            Class_Fo_ResumoPesquisa.Form.PerformLayout();
            for (int i = 0; i < report.Pages.Count; i++)
                foreach (ppReport.BandaImpressa banda in report.Pages[i].Bandas)
                    Assert.True(banda.Top + banda.Altura <= report.ClientSize.Height, banda.Banda.Name);
        }

        [Fact]
        public void SurveyChartHoldsTheUnansweredAndAnsweredCounts()
        {
            Executa("INSERT INTO TMVSGRPERPES VALUES ('P1', 'G1', 'ATENDIMENTO')");
            Executa("INSERT INTO TMVSSUBPERPES VALUES ('G1', 'S1', 'MARCA A')");
            Executa("INSERT INTO TMVSPERG (CDPERG, CDGRPE, DSPERP, CDTIPR, NUORDE) VALUES ('Q1', 'G1', 'NOTA', 'I', 1)");
            Executa("INSERT INTO TMVSPERG (CDPERG, CDGRPE, DSPERP, CDTIPR, NUORDE) VALUES ('Q2', 'G1', 'PRAZO', 'I', 2)");
            Executa("INSERT INTO TMVSPERG (CDPERG, CDGRPE, DSPERP, CDTIPR, NUORDE) VALUES ('Q3', 'G1', 'PRECO', 'I', 3)");
            Executa("INSERT INTO TMVSPESQ (CDCL, CDPESQ, CDGRPE, CDSGPE, CDPERG, VLNUM) VALUES ('10', 'P1', 'G1', 'S1', 'Q1', 8)");
            // Three questions in G1 and two answers from client 10, to Q1 and Q3.
            Executa("INSERT INTO TMVSPESQ (CDCL, CDPESQ, CDGRPE, CDSGPE, CDPERG, VLNUM) VALUES ('10', 'P1', 'G1', 'S1', 'Q3', 5)");

            // As Class_Fo_Pesquisa.GeraGraficoPesquisa opens it.
            Class_Fo_PesquisaGraf.Form = new Fo_PesquisaGraf();
            Class_Fo_PesquisaGraf.IniciaForm(NovoCliente());

            ChartControl.Grafico chart = Class_Fo_PesquisaGraf.Form.cht_pesq.Chart;
            Assert.Equal("CLIENTE MODELO", chart.Titles.Text);
            ChartSerie serie = Assert.Single(chart.Series.Items);
            // There are two slices, unanswered first: 3 questions less 2 answers leaves 1.
            Assert.Equal(2, serie.Items.Count);
            Assert.Equal("Não Respondidas", serie.Items[0].Label);
            Assert.Equal(1f, serie.Items[0].Value);
            Assert.Equal("Respondidas", serie.Items[1].Label);
            Assert.Equal(2f, serie.Items[1].Value);
        }
    }
}
