using System;
using System.IO;
using System.Landix;
using Xunit;

namespace afv.Tests
{
    using File = System.IO.File;

    public class DataTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "afvdata" + Guid.NewGuid().ToString("N"));

        public DataTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private Ldx_DbConnection Abre(string nome)
        {
            string arquivo = Path.Combine(_dir, nome);
            Ldx_DbConnection c = new Ldx_SQLiteConnection("Data Source=" + arquivo, arquivo);
            Assert.True(c.Open());
            return c;
        }

        [Fact]
        public void StartUpCreatesAndSeedsTheTables()
        {
            // The program's database is dados\pckdb.db3 beside afv.dll; the test starts it empty.
            string db = GlobalVars.PathDados.Replace('\\', Path.DirectorySeparatorChar) + "pckdb.db3";
            if (File.Exists(db))
                File.Delete(db);
            try
            {
                Assert.True(InitSistema.InicializaVendas());
                foreach (string t in new string[] { "TMVSPARAMGL", "TMVSUSU", "TMVSPERFIL", "TMVSMOD", "TMVSBOTOES", "TMVSBOTOESEXIB",
                    "TMVSEQP", "TMVSEQPCARGA", "TMVSDIR", "TMVSMSG", "TMVSASSMSGARQ", "TMVSASSMSGMOD", "TMVSASSMSGCLI", "TMVSASSMSGUSU",
                    "TMVSLOG", "TMVSGENERATOR", "TMVSPARAM", "TMVSCONEXAO", "TMVSLMMC", "TMVSLMMCCFG", "TMVSCAB", "TMVSITE",
                    "TMVSDESCARGA", "TMVSSTSRETORNO", "TMVSCBPEDRETORNOFIX", "TMVSITPEDRETORNOFIX" })
                    Assert.True(GlobalVars.Conexao.ExistTable(t), t);
                Assert.False(GlobalVars.SistemaCarregado());
                using (Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader("SELECT NUVERS, NUDRPD, QTCOTA, " + GlobalVars.Conexao.DateTimeUnixToDateTime("DTHRVC") + " AS DTHRVC FROM TMVSPARAMGL"))
                {
                    Assert.Equal("01.01.00", dr.FieldByName("NUVERS").AsString);
                    Assert.Equal(30, dr.FieldByName("NUDRPD").AsInteger);
                    Assert.Equal(5120000m, dr.FieldByName("QTCOTA").AsDecimal);
                    Assert.Equal(DateTime.Now.Date.AddDays(7), dr.FieldByName("DTHRVC").AsDateTime.Date);
                    Assert.False(dr.Next());
                }
                Assert.True(GlobalVars.Conexao.Select("SELECT * FROM TMVSCONEXAO WHERE CDCNX = 1 AND DSCNX = 'LMMC'"));
                Assert.True(GlobalVars.Conexao.Select("SELECT * FROM TMVSLMMCCFG WHERE CDCNX = 1"));
                // A second start finds everything in place and seeds nothing twice.
                Assert.True(InitSistema.InicializaVendas());
                using (Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader("SELECT COUNT(*) AS N FROM TMVSPARAMGL"))
                    Assert.Equal(1, dr.FieldByName("N").AsInteger);
            }
            finally
            {
                GlobalVars.Conexao.Close();
                File.Delete(db);
            }
        }

        [Fact]
        public void SentMessagesListTheirRecipientsJoinedBySemicolon()
        {
            string db = GlobalVars.PathDados.Replace('\\', Path.DirectorySeparatorChar) + "pckdb.db3";
            if (File.Exists(db))
                File.Delete(db);
            try
            {
                // The start-up registers GROUP_CONCAT_SEP before it opens the database.
                Assert.True(InitSistema.InicializaVendas());
                Ldx_DbConnection c = GlobalVars.Conexao;
                c.Execute("INSERT INTO TMVSUSU (CDUSU, DSNOME) VALUES ('1', 'JOAO')");
                c.Execute("INSERT INTO TMVSUSU (CDUSU, DSNOME) VALUES ('2', 'ANA')");
                c.Execute("INSERT INTO TMVSUSU (CDUSU, DSNOME) VALUES ('3', 'BETO')");
                c.Execute("INSERT INTO TMVSMSG (CDMSG, CDUSU, DSASST, DSMSG, DTMSG, DTVIGE) VALUES ('10', '1', 'Visita', 'Texto', " + c.DateNowDataBase() + ", " + c.DateNowDataBase(5) + ")");
                c.Execute("INSERT INTO TMVSASSMSGUSU (CDMSG, CDUSU) VALUES ('10', '2')");
                c.Execute("INSERT INTO TMVSASSMSGUSU (CDMSG, CDUSU) VALUES ('10', '3')");

                Ldx_DbDataTable t = new Usuario("1").SelecionaMensagens(null, null, FTCAIXA.SAIDA);
                Assert.Equal(1, t.RecordCount);
                Assert.Equal("ANA;BETO", t.FieldByName("PARA").AsString);
            }
            finally
            {
                GlobalVars.Conexao.Close();
                File.Delete(db);
            }
        }

        [Fact]
        public void OpenUpgradeTableAddsAColumnAndKeepsDataAndExtraColumns()
        {
            Ldx_DbConnection c = Abre("u.db3");
            Ldx_EngineTable t = new Ldx_EngineTable(c, "TMVSPARAM");
            t.AddField(new Ldx_Field("CDPRFL", Ldx_Enum.DataTypes.STRING, 25, 0, true, "", true, false));
            Assert.True(t.OpenUpgradeTable());
            t.Dispose();
            // A load adds a column of its own and a row.
            Assert.True(c.Execute("ALTER TABLE TMVSPARAM ADD COLUMN NRDINA INTEGER") >= 0);
            Assert.Equal(1, c.Execute("INSERT INTO TMVSPARAM (CDPRFL, NRDINA) VALUES (?, ?)", "VEND", 5));

            t = new Ldx_EngineTable(c, "TMVSPARAM");
            t.AddField(new Ldx_Field("CDPRFL", Ldx_Enum.DataTypes.STRING, 25, 0, true, "", true, false));
            t.AddField(new Ldx_Field("IDPERF", Ldx_Enum.DataTypes.STRING, 1, 0, false, "1", false, false));
            Assert.True(t.OpenUpgradeTable());
            t.Dispose();

            Ldx_DbDataReader dr = c.SelectReader("SELECT CDPRFL, NRDINA, IDPERF FROM TMVSPARAM");
            Assert.False(dr.IsEmpty);
            Assert.Equal("VEND", dr.FieldByName("CDPRFL").AsString);
            Assert.Equal(5, dr.FieldByName("NRDINA").AsInteger);
            Assert.Equal("1", dr.FieldByName("IDPERF").AsString);
            Assert.False(dr.Next());
            dr.Dispose();
            c.Close();
        }

        [Fact]
        public void PackageWrittenByPckEdAndExtractedGivesTheSameRows()
        {
            Ldx_DbConnection origem = Abre("o.db3");
            Ldx_EngineTable t = new Ldx_EngineTable(origem, "TMVSCAB");
            t.AddField(new Ldx_Field("CDPED", Ldx_Enum.DataTypes.String, 25, 0, true, "0", true, false));
            t.AddField(new Ldx_Field("DSOBS", Ldx_Enum.DataTypes.String, 127, 0, false, "", false, false));
            t.AddField(new Ldx_Field("DTCRIA", Ldx_Enum.DataTypes.DateTime, 10, 0, false, "0", false, false));
            t.AddField(new Ldx_Field("VLPED", Ldx_Enum.DataTypes.Decimal, 15, 4, false, "0", false, false));
            t.AddField(new Ldx_Field("IDSTS", Ldx_Enum.DataTypes.String, 1, 0, false, "0", false, false));
            Assert.True(t.OpenUpgradeTable());
            DateTime criacao = new DateTime(2026, 12, 13, 10, 30, 15);
            origem.Execute("INSERT INTO TMVSCAB (CDPED, DSOBS, DTCRIA, VLPED, IDSTS) VALUES (?, ?, " + origem.DateTimeToDateTimeUnix(criacao) + ", " + origem.DecimalToPadrao(1234.5678m) + ", '1')", "1", "O'Brien\nentregar cedo");
            origem.Execute("INSERT INTO TMVSCAB (CDPED, DSOBS, DTCRIA, VLPED, IDSTS) VALUES ('2', NULL, 0, 10, '4')");
            origem.Execute("INSERT INTO TMVSCAB (CDPED, DSOBS, DTCRIA, VLPED, IDSTS) VALUES ('3', 'não vai', 0, 1, '1')");

            string pacote = Path.Combine(_dir, "87654321.zfx");
            Assert.True(ralraro.DBSQL.ExpCriar(pacote));
            Assert.True(new Ldx_PckEd(origem).ExpAnexarTabela("TMVSCAB", " WHERE CDPED <> '3'"));
            ralraro.DBSQL.ExpFechar();

            // The other side has the table with fewer columns and an older copy of order 1.
            Ldx_DbConnection destino = Abre("d.db3");
            destino.Execute("CREATE TABLE TMVSCAB (CDPED VARCHAR(25) NOT NULL DEFAULT '0', IDSTS VARCHAR(1), PRIMARY KEY (CDPED))");
            destino.Execute("INSERT INTO TMVSCAB (CDPED, IDSTS) VALUES ('1', '0')");
            Assert.True(destino.ExtractZFX(pacote, false, false));

            string sql = "SELECT CDPED, DSOBS, " + destino.DateTimeUnixToDateTime("DTCRIA") + " AS DTCRIA, VLPED, IDSTS FROM TMVSCAB ORDER BY CDPED";
            Ldx_DbDataTable a = origem.SelectTable(sql + "", "A");
            a.Filter("CDPED <> '3'");
            Ldx_DbDataTable b = destino.SelectTable(sql, "B");
            Assert.Equal(2, b.RecordCount);
            Assert.Equal(a.RecordCount, b.RecordCount);
            a.First();
            b.First();
            do
            {
                foreach (string col in new string[] { "CDPED", "DSOBS", "IDSTS" })
                    Assert.Equal(a.FieldByName(col).AsString, b.FieldByName(col).AsString);
                Assert.Equal(a.FieldByName("DTCRIA").AsDateTime, b.FieldByName("DTCRIA").AsDateTime);
                Assert.Equal(a.FieldByName("VLPED").AsDecimal, b.FieldByName("VLPED").AsDecimal);
                b.Next();
            } while (a.Next());
            b.First();
            Assert.Equal("O'Brien\nentregar cedo", b.FieldByName("DSOBS").AsString);
            Assert.Equal(criacao, b.FieldByName("DTCRIA").AsDateTime);
            origem.Close();
            destino.Close();
        }
    }
}
