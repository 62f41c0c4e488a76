using System;
using System.Data.SqlClient;
using System.IO;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using SqlServerStandIn;
using Xunit;

namespace mibeDex.Tests.Schema
{
    public class SqlServerReadTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "schema-sql-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;
        private readonly Connection connection;

        public SqlServerReadTests()
        {
            server = new StandInServer(0, folder);
            server.Start();
            connection = new Connection("127.0.0.1," + server.Port, "master", "sa", "x", false, 3, 30);
            using (SqlConnection master = connection.OpenConnection())
                new SqlCommand("CREATE DATABASE Shop", master).ExecuteNonQuery();
            using (SqlConnection shop = connection.OpenConnection("Shop"))
                new SqlCommand("CREATE TABLE dbo.Item (Id int NOT NULL CONSTRAINT PK_Item PRIMARY KEY, Note nvarchar(max) NULL)", shop).ExecuteNonQuery();
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MaxLengthColumnsReadAsMax()
        {
            Database db = new SQLServer(connection).GetDatabase("Shop");
            db.ReadSchemaInformation((long)ObjectType.AllObjects, 0);

            Assert.Equal("nvarchar(max)", db.Tables.GetItem("dbo", "Item").Columns.GetItem("Note").DataType.Name);
            Assert.Equal(-1, db.Tables.GetItem("dbo", "Item").PrimaryKey.KeyColumns.IndexOf("Note"));
        }

        [Fact]
        public void LoginWhosePasswordHoldsSeparatorsReadsTheDatabase()
        {
            server.Logins["reader"] = "a;b=c";
            Database db = new SQLServer(new Connection("127.0.0.1," + server.Port, "master", "reader", "a;b=c", false, 3, 30)).GetDatabase("Shop");
            db.ReadSchemaInformation((long)ObjectType.AllObjects, 0);

            Assert.NotNull(db.Tables.GetItem("dbo", "Item"));
        }
    }
}
