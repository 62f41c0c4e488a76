using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using SqlServerStandIn;
using Xunit;

namespace mibeDex.Tests.SqlServerStandIn
{
    public class StandInServerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;

        public StandInServerTests()
        {
            server = new StandInServer(0, folder);
            server.Start();
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
            Directory.Delete(folder, true);
        }

        private SqlConnection Open(string database)
        {
            SqlConnection c = new SqlConnection("Data Source=127.0.0.1," + server.Port + ";Initial Catalog=" + database + ";User ID=sa;Password=x;Connect Timeout=3");
            c.Open();
            return c;
        }

        [Fact]
        public void CreatesInsertsWithParametersAndReadsTypedValues()
        {
            using (SqlConnection master = Open("master"))
                new SqlCommand("CREATE DATABASE Shop", master).ExecuteNonQuery();
            using (SqlConnection c = Open("Shop"))
            {
                new SqlCommand("CREATE TABLE dbo.Item (Id int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(50), Price decimal(18,2), " +
                    "Made datetime, Code uniqueidentifier, Big bigint, Ok bit, Data varbinary(max))", c).ExecuteNonQuery();
                Guid code = Guid.NewGuid();
                SqlCommand insert = new SqlCommand("INSERT INTO [dbo].[Item] (Name, Price, Made, Code, Big, Ok, Data) VALUES (@n, @p, @m, @c, @b, @o, @d); SELECT SCOPE_IDENTITY()", c);
                insert.Parameters.AddWithValue("@n", "Tea");
                insert.Parameters.AddWithValue("@p", 12.5m);
                insert.Parameters.AddWithValue("@m", new DateTime(2020, 5, 6, 7, 8, 9));
                insert.Parameters.AddWithValue("@c", code);
                insert.Parameters.AddWithValue("@b", 5000000000L);
                insert.Parameters.AddWithValue("@o", true);
                insert.Parameters.AddWithValue("@d", new byte[] { 1, 2, 3 });
                Assert.Equal(1m, insert.ExecuteScalar());
                using (SqlDataReader r = new SqlCommand("SELECT TOP 1 Id, Name, Price, Made, Code, Big, Ok, Data FROM Shop.dbo.Item WITH (NOLOCK) WHERE Name = 'TEA'", c).ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(1, r.GetInt32(0));
                    Assert.Equal("Tea", r.GetString(1));
                    Assert.Equal(12.5m, r.GetDecimal(2));
                    Assert.Equal(new DateTime(2020, 5, 6, 7, 8, 9), r.GetDateTime(3));
                    Assert.Equal(code, r.GetGuid(4));
                    Assert.Equal(5000000000L, r.GetInt64(5));
                    Assert.True(r.GetBoolean(6));
                    Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])r[7]);
                }
                Assert.Equal(1, new SqlCommand("UPDATE Item SET Price = Price + 1", c).ExecuteNonQuery());
            }
        }

        [Fact]
        public void AnswersWhatItCannotRunWithSqlException()
        {
            using (SqlConnection c = Open("master"))
            {
                SqlException e = Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM NoSuchTable", c).ExecuteReader().Dispose());
                Assert.Equal(208, e.Number);
                Assert.Equal(ConnectionState.Open, c.State);
            }
        }
    }
}
