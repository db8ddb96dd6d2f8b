using System;
using System.Collections.Generic;
using System.IO;
using ralraro;
using Xunit;

namespace afv.Tests
{
    using File = System.IO.File;
    public class NativeTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "afvnative" + Guid.NewGuid().ToString("N"));

        public NativeTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void EnvelopeReadsBackHeaderSlotsInOrderAndObjectsByBareName()
        {
            // The program hands Windows paths to the native library.
            string dir = _dir.Replace('/', '\\') + "\\";
            System.IO.File.WriteAllText(Path.Combine(_dir, "$2$corpo.txt"), "Olá\nmundo");
            System.IO.File.WriteAllBytes(Path.Combine(_dir, "anexo.bin"), new byte[] { 0, 1, 2, 255 });
            DateTime criacao = new DateTime(2026, 12, 13, 8, 5, 9);
            DateTime ttl = new DateTime(2027, 1, 2, 23, 59, 0);

            int h = 0;
            Assert.True(LME.lme_rewrite(ref h, dir + "000000001000002.lme"));
            LME.lme_set_create_date(ref h, criacao);
            LME.lme_set_ttl_date(ref h, ttl);
            LME.lme_set_from(ref h, "joao");
            LME.lme_set_to(ref h, "maria");
            LME.lme_set_subject(ref h, "Visita ao cliente ação");
            LME.lme_set_slot(ref h, "TYPE", "1");
            LME.lme_set_slot(ref h, "CLIT", "10");
            LME.lme_set_slot(ref h, "TO", "2");
            LME.lme_set_slot(ref h, "CLIT", "20");
            LME.lme_obj_add(ref h, dir + "$2$corpo.txt", "txt/plain");
            LME.lme_obj_add(ref h, dir + "anexo.bin", "Arquivo");
            LME.lme_close(ref h);

            string file = dir + "000000001000002.lme";
            Assert.True(LME.lme_islme(file));
            Assert.False(LME.lme_islme(dir + "anexo.bin"));
            h = 0;
            Assert.True(LME.lme_reset(ref h, file));
            Assert.Equal(criacao, LME.lme_get_create_date(ref h));
            Assert.Equal(ttl, LME.lme_get_ttl_date(ref h));
            Assert.Equal("joao", LME.lme_get_from(ref h));
            Assert.Equal("maria", LME.lme_get_to(ref h));
            Assert.Equal("Visita ao cliente ação", LME.lme_get_subject(ref h));
            List<string> slots = new List<string>();
            for (int i = 1; i <= LME.lme_slot_get_count(ref h); i++)
                slots.Add(LME.lme_slot_get_key_bynum(ref h, i) + "=" + LME.lme_slot_get_value_bynum(ref h, i));
            Assert.Equal(new[] { "TYPE=1", "CLIT=10", "TO=2", "CLIT=20" }, slots.ToArray());
            Assert.Equal(2, LME.lme_obj_count(ref h));
            Assert.Equal("$2$corpo.txt", LME.lme_obj_get_filename(ref h, 1));
            Assert.Equal("txt/plain", LME.lme_obj_get_mimetype(ref h, 1));
            Assert.Equal("anexo.bin", LME.lme_obj_get_filename(ref h, 2));
            Assert.Equal(4, LME.lme_obj_get_size(ref h, 2));

            string um = Path.Combine(_dir, "um"), todos = Path.Combine(_dir, "todos");
            Directory.CreateDirectory(um);
            Directory.CreateDirectory(todos);
            Assert.True(LME.lme_obj_extract(ref h, 2, um.Replace('/', '\\') + "\\"));
            Assert.True(LME.lme_obj_extract_all(ref h, todos.Replace('/', '\\') + "\\"));
            LME.lme_close(ref h);
            Assert.Equal(new string[] { Path.Combine(um, "anexo.bin") }, Directory.GetFiles(um));
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, System.IO.File.ReadAllBytes(Path.Combine(todos, "anexo.bin")));
            Assert.Equal("Olá\nmundo", System.IO.File.ReadAllText(Path.Combine(todos, "$2$corpo.txt")));
        }

        [Fact]
        public void PasswdcmpAcceptsThePasswordPasswdcryptHashedAndRefusesAnother()
        {
            string hash = Utils.passwdcrypt("senha123");
            Assert.NotEqual("", hash);
            Assert.NotEqual(hash, Utils.passwdcrypt("senha123"));
            Assert.True(Utils.passwdcmp("senha123", hash));
            Assert.False(Utils.passwdcmp("senha124", hash));
        }

        [Fact]
        public void ZfxWrittenLineByLineReadsBackTheSameLines()
        {
            string[] linhas = { "CREATE TABLE IF NOT EXISTS T (A TEXT);", "", "INSERT OR REPLACE INTO T VALUES ('ação € 𝄞');" };
            string file = Path.Combine(_dir, "p1.zfx");

            IntPtr w = ZFX.rewrite(file);
            Assert.True(ZFX.isopen(w));
            foreach (string l in linhas)
                ZFX.writeln(w, l);
            ZFX.close(w);

            List<string> lidas = new List<string>();
            IntPtr r = ZFX.reset(file);
            Assert.True(ZFX.isopen(r));
            while (!ZFX.eof(r))
                lidas.Add(ZFX.readln(r));
            ZFX.close(r);

            Assert.Equal(linhas, lidas.ToArray());
            byte[] b = System.IO.File.ReadAllBytes(file);
            Assert.True(b[0] == 0x1f && b[1] == 0x8b, "not a gzip stream");
        }
    }
}
