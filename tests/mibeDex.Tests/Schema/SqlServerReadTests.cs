using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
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
                foreach (string sql in new[]
                {
                    "CREATE TABLE dbo.Category (Id int IDENTITY(1,1) NOT NULL, Name nvarchar(50) NOT NULL, " +
                        "CONSTRAINT PK_Category PRIMARY KEY CLUSTERED (Id ASC), CONSTRAINT UQ_Category_Name UNIQUE (Name))",
                    "CREATE TABLE dbo.Item (Id int NOT NULL CONSTRAINT PK_Item PRIMARY KEY, " +
                        "CategoryId int NOT NULL CONSTRAINT FK_Item_Category REFERENCES dbo.Category (Id) ON DELETE CASCADE, Note nvarchar(max) NULL, " +
                        "Price decimal(18, 2) NOT NULL CONSTRAINT DF_Item_Price DEFAULT 0 CONSTRAINT CK_Item_Price CHECK (Price >= 0))",
                    "CREATE INDEX IX_Item_Category ON dbo.Item (CategoryId, Price DESC)",
                    "CREATE VIEW dbo.ItemPrices AS SELECT Id, Price FROM dbo.Item",
                    "CREATE PROCEDURE dbo.GetItem @Id int AS SELECT Price FROM dbo.Item WHERE Id = @Id"
                })
                    new SqlCommand(sql, shop).ExecuteNonQuery();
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

            db.ReadSchemaInformation((long)ObjectType.AllObjects, 0);
            Assert.Equal("dbo", db.Schemas[0].Name);
            Assert.Equal(2, db.Tables.Count);

            Table category = db.Tables.GetItem("dbo", "Category");
            Assert.True(category.Columns.GetItem("Id").IsIdentity);
            Assert.Equal("PK_Category", category.PrimaryKey.Name);
            Assert.Equal("UQ_Category_Name", category.UniqueConstraints[0].Name);

            Table item = db.Tables.GetItem("dbo", "Item");
            Assert.Equal(new[] { "Id", "CategoryId", "Note", "Price" }, item.Columns.Cast<Column>().Select(c => c.Name));
            Assert.Equal("nvarchar(max)", item.Columns.GetItem("Note").DataType.Name);
            Assert.Equal(2, item.Columns.GetItem("Price").DataType.NumericScale);
            // The native type names map to the data type enum that the helper's rules are written for.
            Assert.True(item.Columns.GetItem("Price").DataType.IsPrecisionScaleRequired);
            Assert.True(category.Columns.GetItem("Name").DataType.IsLengthRequired);
            Assert.False(item.Columns.GetItem("Id").DataType.IsLengthRequired);
            Assert.False(item.Columns.GetItem("Price").AllowNull);
            Assert.Equal("Id", item.PrimaryKey.KeyColumns[0].Name);
            ForeignKey fk = item.ForeignKeys[0];
            Assert.Equal(new object[] { "FK_Item_Category", "Category", "CategoryId", "Id", ForeignKeyActionType.Cascade },
                new object[] { fk.Name, fk.ReferencedTableName, fk.KeyColumns[0], fk.ReferencedColumns[0], fk.DeleteAction });
            Assert.Equal("DF_Item_Price", item.Columns.GetItem("Price").ColumnDefault.Name);
            Assert.Equal("(Price >= 0)", item.CheckConstraints[0].Text);
            Index index = item.Indexes.GetItem("IX_Item_Category");
            Assert.Equal(SortOrderType.DESC, index.IndexColumns[1].SortOrder);

            Assert.StartsWith("CREATE VIEW [ItemPrices] AS SELECT Id , Price", db.Views.GetItem("dbo", "ItemPrices").Text);
            Assert.StartsWith("CREATE PROCEDURE [dbo].[GetItem] @id int AS", ((NumberedProcedureText)db.StoredProcedures.GetItem("dbo", "GetItem").NumberedProcedureText[0]).Text);
        }
    }
}
