using System;
using System.IO;
using System.Landix;
using System.Reflection;
using Xunit;

namespace afv.Tests
{
    /// <summary>
    /// Each test on a database file of its own, put in the place of the program's connection
    /// (GlobalVars.Conexao) with the fixed tables; the program's connection and user come back
    /// afterwards.
    /// </summary>
    public abstract class BancoTemporario : IDisposable
    {
        private static readonly FieldInfo _dbconex = typeof(GlobalVars).GetField("dbconex", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object _conexao = _dbconex.GetValue(null);
        private readonly Usuario _usuario = GlobalVars.Usuario;
        protected readonly string _dir;

        protected BancoTemporario(string nome)
        {
            _dir = Path.Combine(Path.GetTempPath(), nome + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            Ldx_DbConnection c = new Ldx_SQLiteConnection("Data Source=" + Path.Combine(_dir, "pckdb.db3"), Path.Combine(_dir, "pckdb.db3"));
            _dbconex.SetValue(null, c);
            Assert.True(c.Open());
            Assert.True(InitSistema.Cria_Tables_Fixas());
        }

        public virtual void Dispose()
        {
            GlobalVars.Conexao.Close();
            _dbconex.SetValue(null, _conexao);
            GlobalVars.Usuario = _usuario;
            Directory.Delete(_dir, true);
        }

        protected static void Executa(string sql)
        {
            Assert.True(GlobalVars.Conexao.Execute(sql) >= 0, sql);
        }
    }
}
