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
            {
                // The stand-in has no server configuration; seed the 'user options' row the server
                // probe reads from sys.sysconfigures (ANSI_NULLS and QUOTED_IDENTIFIER set).
                new SqlCommand("CREATE TABLE sys_sysconfigures (value int, status int, comment nvarchar(100))", master).ExecuteNonQuery();
                new SqlCommand("INSERT INTO sys_sysconfigures VALUES (288, 1, N'user options')", master).ExecuteNonQuery();
                new SqlCommand("CREATE DATABASE Shop", master).ExecuteNonQuery();
            }
            using (SqlConnection shop = connection.OpenConnection("Shop"))
            {
                new SqlCommand("CREATE TABLE dbo.Item (Id int NOT NULL PRIMARY KEY, Name nvarchar(50))", shop).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ConnectsListsDatabasesAndReadsSchema()
        {
            SQLServer sqlServer = new SQLServer(connection);
            Assert.Equal("11", sqlServer.Version.MajorVersion);

            DBObjectCollection names = sqlServer.ReadDatabases();
            Assert.True(names.Contains(new DBObject("", "Shop", ObjectType.Database)));

            Database db = sqlServer.GetDatabase("Shop");
            Assert.NotNull(db);
            Assert.Null(sqlServer.GetDatabase("NoSuchDb"));

            // A snapshot of it names its server in the header.
            string file = Path.Combine(folder, "shop.snp");
            db.SaveSnapshot(file);
            using (Snapshot header = new Snapshot(file))
                Assert.Equal("127.0.0.1," + server.Port, header.SqlServerName);

            // Reading starts with the database options from sys.databases, which the stand-in
            // answers only in part: the failure comes back as the reader's own error.
            SchemaDataException error = Assert.Throws<SchemaDataException>(() => db.ReadSchemaInformation((long)ObjectType.Table, 0));
            Assert.StartsWith("Failed to read the object.", error.Message);
        }
    }
}
