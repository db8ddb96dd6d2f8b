using System;
using System.IO;
using System.Landix;
using Xunit;

namespace afv.Tests
{
    [Collection("GlobalVars")]
    public class DomainTests : BancoTemporario
    {
        public DomainTests() : base("afvdomain")
        {
        }

        private static int NaoVendas(Equipe equipe)
        {
            // As Class_Fo_LivroRota.AtualizaEstatisticaGeral counts NVEN[...].
            Ldx_DbDataTable dt = equipe.SelecionaClientes();
            int n = Convert.ToInt32(dt.Compute("COUNT(CDCL)", "IDVAL = 'M'"));
            dt.Dispose();
            return n;
        }

        [Fact]
        public void NoSaleReasonCountsInTheRouteBookAndTheDayClosingExportsAndClearsIt()
        {
            // Tables and rows a load brings.
            Executa("CREATE TABLE TMVOCLI (CDCL TEXT, DSRAZ TEXT, DSFAN TEXT, DSCGCP TEXT, IDBLQ TEXT, IDTITV TEXT, DTREN INTEGER, VLCRED REAL, CDTPVD TEXT, CDCNPG TEXT, DSTLPR TEXT, IDIAE TEXT, DSCP01 TEXT, DSCP02 TEXT, DSCP03 TEXT, DSCP04 TEXT)");
            Executa("CREATE TABLE TMVOVDCL (CDEQP TEXT, CDCL TEXT, IDIAE TEXT)");
            Executa("CREATE TABLE TMVOMOTNVENDA (CDMOT TEXT, DSMOT TEXT)");
            Executa("CREATE TABLE TMVSPESQ (CDCL TEXT, CDPESQ TEXT, CDGRPE TEXT, CDSGPE TEXT, CDPERG TEXT, CDITTP TEXT, CDTIPR TEXT, VLNUM REAL, VLALF TEXT, DTPESQ INTEGER)");
            Executa("CREATE TABLE TMVOCTT (CDCL TEXT, DSCTT TEXT, NRTCTT TEXT, IDIAE TEXT)");
            Executa("INSERT INTO TMVOCLI (CDCL, DSRAZ, IDIAE) VALUES ('1', 'MERCADO UM', ' '), ('2', 'MERCADO DOIS', ' ')");
            Executa("INSERT INTO TMVOVDCL (CDEQP, CDCL, IDIAE) VALUES ('10', '1', ' '), ('10', '2', ' ')");
            Executa("INSERT INTO TMVOMOTNVENDA (CDMOT, DSMOT) VALUES ('3', 'LOJA FECHADA')");

            Equipe equipe = new Equipe("10");
            Cliente cliente = equipe.GetCliente("2");
            Assert.False(cliente.PossuiMotivoNaoVenda());
            Assert.Equal(0, NaoVendas(equipe));

            // Class_Fo_MotivoNVenda.Gravar for one client.
            MotivoNVenda motivo = cliente.GetMotivoNaoVenda(equipe);
            Assert.True(motivo.IsEmpty);
            motivo.Motivo = new Motivo("3");
            Assert.True(motivo.Incluir());

            Assert.True(cliente.PossuiMotivoNaoVenda());
            Assert.Equal("3", cliente.GetMotivoNaoVenda(equipe).Motivo.Codigo);
            Assert.Equal(1, NaoVendas(equipe));
            Assert.True(DescargaDiaria.ExisteRegistro());

            // The day closing writes the table into the upload and then clears it.
            string pacote = Path.Combine(_dir, "87654321.zfx");
            Assert.True(ralraro.DBSQL.ExpCriar(pacote));
            Assert.True(MotivoNVenda.Descarregar());
            ralraro.DBSQL.ExpFechar();
            Assert.True(DescargaDiaria.RemoveFechamentoDia());

            Assert.False(MotivoNVenda.ExisteDescarga());
            Assert.False(cliente.PossuiMotivoNaoVenda());
            Assert.Equal(0, NaoVendas(equipe));

            // What the server reads from the upload.
            Ldx_DbConnection servidor = new Ldx_SQLiteConnection("Data Source=" + Path.Combine(_dir, "srv.db3"), Path.Combine(_dir, "srv.db3"));
            Assert.True(servidor.Open());
            Assert.True(servidor.ExtractZFX(pacote, false, false));
            Ldx_DbDataReader dr = servidor.SelectReader("SELECT CDCL, CDEQP, CDMOT FROM TMVSMNVCL");
            Assert.False(dr.IsEmpty);
            Assert.Equal("2", dr.FieldByName("CDCL").AsString);
            Assert.Equal("10", dr.FieldByName("CDEQP").AsString);
            Assert.Equal("3", dr.FieldByName("CDMOT").AsString);
            Assert.False(dr.Next());
            dr.Dispose();
            servidor.Close();
        }

        [Fact]
        public void ASurveyThatReachedItsMaximumOfClientsRefusesAnother()
        {
            Executa("CREATE TABLE TMVOCLI (CDCL TEXT, DSRAZ TEXT, DSFAN TEXT, DSCGCP TEXT, IDBLQ TEXT, DTREN INTEGER, VLCRED REAL, CDTPVD TEXT, CDCNPG TEXT, DSTLPR TEXT, IDIAE TEXT)");
            Executa("CREATE TABLE TMVSPQDES (CDPESQ TEXT, DSPESQ TEXT, DATINI INTEGER, DATFIM INTEGER, QTMICL INTEGER, QTMAX INTEGER)");
            Executa("CREATE TABLE TMVSPESQ (CDCL TEXT, CDPESQ TEXT, CDGRPE TEXT, CDSGPE TEXT, CDPERG TEXT, CDITTP TEXT, CDTIPR TEXT, VLNUM REAL, VLALF TEXT, DTPESQ INTEGER)");
            Executa("INSERT INTO TMVOCLI (CDCL, DSRAZ, IDIAE) VALUES ('1', 'MERCADO UM', ' '), ('2', 'MERCADO DOIS', ' ')");
            Executa("INSERT INTO TMVSPQDES (CDPESQ, DSPESQ, DATINI, DATFIM, QTMICL, QTMAX) VALUES ('5', 'GONDOLA', 0, 4102444800, 1, 1)");
            // Client 1 already answered two questions of the survey.
            Executa("INSERT INTO TMVSPESQ (CDCL, CDPESQ, CDGRPE, CDSGPE, CDPERG, VLNUM) VALUES ('1', '5', '1', '1', '1', 2), ('1', '5', '1', '1', '2', 3)");

            Equipe equipe = new Equipe("10");
            Pesquisa pesquisa = new Pesquisa("5", equipe);
            Assert.Equal(1, pesquisa.MaximoCliente);

            // The check of Class_Fo_Pesquisa.IniciaPesquisa: client 2 is refused, client 1 goes on.
            Assert.True(pesquisa.MaximoCliente <= pesquisa.NumeroClientePesquisados(equipe.GetCliente("2")));
            Assert.False(pesquisa.MaximoCliente <= pesquisa.NumeroClientePesquisados(equipe.GetCliente("1")));
        }
    }
}
