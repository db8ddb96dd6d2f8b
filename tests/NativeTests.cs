using System;
using System.Collections.Generic;
using System.IO;
using ralraro;
using Xunit;

namespace afv.Tests
{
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
            byte[] b = File.ReadAllBytes(file);
            Assert.True(b[0] == 0x1f && b[1] == 0x8b, "not a gzip stream");
        }
    }
}
