/*
 * Runs two checks on the data layer. One builds a fresh database and checks that a user's sent
 * messages list their recipients' names joined by semicolons; the other checks that RC4StrCrypt
 * applied twice with the same key gives back the original text.
 */
using System;
using System.IO;
using System.Landix;
using Xunit;

namespace afv.Tests
{
    using File = System.IO.File;

    public class DataTests
    {
        [Fact]
        public void SentMessagesListTheirRecipientsJoinedBySemicolon()
        {
            // Turns backslashes into the platform's separator, then deletes any leftover file so
            // the start-up creates a new, empty database.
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
                c.Execute("INSERT INTO TMVSMSG (CDMSG, CDUSU, DSASST, DSMSG, DTMSG, DTVIGE) VALUES ('10', '1', 'Visita', 'Texto', ?, ?)", c.DateNowDataBase(), c.DateNowDataBase(5));
                // Users 2 and 3 receive message 10, so the sender's one row should read
                // "ANA;BETO".
                c.Execute("INSERT INTO TMVSASSMSGUSU (CDMSG, CDUSU) VALUES ('10', '2')");
                c.Execute("INSERT INTO TMVSASSMSGUSU (CDMSG, CDUSU) VALUES ('10', '3')");

                // Reads user 1's outbox with both filters null.
                Ldx_DbDataTable t = new Usuario("1").SelecionaMensagens(null, null, FTCAIXA.SAIDA);
                Assert.Equal(1, t.RecordCount);
                Assert.Equal("ANA;BETO", t.FieldByName("PARA").AsString);
            }
            finally
            {
                // Closes the connection before deleting, so the database file is no longer held
                // open.
                GlobalVars.Conexao.Close();
                File.Delete(db);
            }
        }

        [Fact]
        public void TextEncryptedWithAKeyDecryptsBackWithIt()
        {
            string cifrado = ralraro.Utils.RC4StrCrypt("chave", "Pedido 1001: ação");
            Assert.NotEqual("Pedido 1001: ação", cifrado);
            // RC4 with the same key is its own inverse.
            Assert.Equal("Pedido 1001: ação", ralraro.Utils.RC4StrCrypt("chave", cifrado));
        }
    }
}
