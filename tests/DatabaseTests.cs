using System.Data.SQLite;
using afv;
using Xunit;

namespace afv.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void GroupConcatSepJoinsWithItsSeparator()
        {
            SQLiteFunction.RegisterFunction(typeof(FunctionsSQLite.GROUP_CONCAT_SEP));
            using (var c = new SQLiteConnection("Data Source=:memory:"))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = "CREATE TABLE T(N TEXT); INSERT INTO T VALUES('a'); INSERT INTO T VALUES('b'); INSERT INTO T VALUES('c');";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT GROUP_CONCAT_SEP(N, ';') FROM T";
                Assert.Equal("a;b;c", cmd.ExecuteScalar());
            }
        }
    }
}
