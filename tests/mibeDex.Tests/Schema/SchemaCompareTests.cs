using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using mibeDex.ObjectSchema;
using mibeDex.SchemaCompare;
using mibeDex.telneLio;
using SqlServerStandIn;
using Xunit;

namespace mibeDex.Tests.Schema
{
    /// <summary>
    /// Schema compare on two databases of the SQL Server stand-in: A and B differ by a table on A only, a table on
    /// B only, a column's length, a table's column, key, default, check and index, a view and a procedure.
    /// </summary>
    public class SchemaCompareTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "schema-cmp-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;
        private readonly Connection connection;

        private static readonly string[] Left =
        {
            "CREATE TABLE dbo.Customer (Id int NOT NULL CONSTRAINT PK_Customer PRIMARY KEY, Name nvarchar(50) NOT NULL, City nvarchar(40) NULL)",
            "INSERT INTO dbo.Customer (Id, Name, City) VALUES (1, N'Ann', N'Oslo')",
            "CREATE TABLE dbo.Orders (Id int NOT NULL CONSTRAINT PK_Orders PRIMARY KEY, CustomerId int NOT NULL CONSTRAINT FK_Orders_Customer REFERENCES dbo.Customer (Id))",
            "CREATE TABLE dbo.Product (Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Product PRIMARY KEY, Code varchar(10) NOT NULL CONSTRAINT UQ_Product_Code UNIQUE, " +
                "Price decimal(10, 2) NOT NULL CONSTRAINT DF_Product_Price DEFAULT 0 CONSTRAINT CK_Product_Price CHECK (Price >= 0))",
            "CREATE INDEX IX_Product_Price ON dbo.Product (Price)",
            "INSERT INTO dbo.Product (Code, Price) VALUES ('p1', 2.5)",
            "CREATE VIEW dbo.CustomerNames AS SELECT Id, Name FROM dbo.Customer",
            "CREATE PROCEDURE dbo.GetCustomer @Id int AS SELECT Name FROM dbo.Customer WHERE Id = @Id"
        };

        private static readonly string[] Right =
        {
            "CREATE TABLE dbo.Customer (Id int NOT NULL CONSTRAINT PK_Customer PRIMARY KEY, Name nvarchar(100) NOT NULL, City nvarchar(40) NULL)",
            "CREATE TABLE dbo.Region (Code char(2) NOT NULL CONSTRAINT PK_Region PRIMARY KEY, Name nvarchar(30) NULL)",
            "CREATE TABLE dbo.Product (Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Product PRIMARY KEY, Code varchar(20) NOT NULL CONSTRAINT UQ_Product_Code UNIQUE, " +
                "Price decimal(10, 2) NOT NULL CONSTRAINT DF_Product_Price DEFAULT 1 CONSTRAINT CK_Product_Price CHECK (Price >= 1), Qty int NULL)",
            "CREATE INDEX IX_Product_Code ON dbo.Product (Code DESC)",
            "CREATE VIEW dbo.CustomerNames AS SELECT Id, Name, City FROM dbo.Customer",
            "CREATE PROCEDURE dbo.GetCustomer @Id int AS SELECT Name, City FROM dbo.Customer WHERE Id = @Id"
        };

        public SchemaCompareTests()
        {
            server = new StandInServer(0, folder);
            server.Start();
            connection = new Connection("127.0.0.1," + server.Port, "master", "sa", "x", false, 3, 30);
            Create("A", Left);
            Create("B", Right);
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
            Directory.Delete(folder, true);
        }

        private void Create(string name, IEnumerable<string> script)
        {
            using (SqlConnection master = connection.OpenConnection())
                new SqlCommand("CREATE DATABASE " + name, master).ExecuteNonQuery();
            Run(name, script.ToArray());
        }

        private void Run(string database, params string[] script)
        {
            using (SqlConnection db = connection.OpenConnection(database))
                foreach (string sql in script)
                    new SqlCommand(sql, db).ExecuteNonQuery();
        }

        private const long Options = (long)SchemaCompareOption.DefaultOptions;

        private SchemaCompare.SchemaCompare Compared(Database left, Database right, long options = Options)
        {
            SchemaCompare.SchemaCompare compare = new SchemaCompare.SchemaCompare(left, right);
            compare.SchemaObjects = (long)ObjectType.DefaultObjects;
            compare.SchemaOptions = options;
            compare.ReadSchema();
            compare.PairObjects();
            compare.CompareSchema();
            return compare;
        }

        private SchemaCompare.SchemaCompare Compared(string left, string right, long options = Options)
        {
            SQLServer sqlServer = new SQLServer(connection);
            return Compared(sqlServer.GetDatabase(left), sqlServer.GetDatabase(right), options);
        }

        /// <summary>Each pair as "kind name relation", left name first.</summary>
        private static List<string> Relations(SchemaCompare.SchemaCompare c)
        {
            List<string> list = new List<string>();
            foreach (TablePair p in c.TablePairs) list.Add("table " + p.ToString() + " " + p.ObjectRelation);
            foreach (ViewPair p in c.ViewPairs) list.Add("view " + p.ToString() + " " + p.ObjectRelation);
            foreach (ProcedurePair p in c.ProcedurePairs) list.Add("procedure " + p.ToString() + " " + p.ObjectRelation);
            return list;
        }

        [Fact]
        public void PairsAndComparesTwoDatabasesWithTheirDifferences()
        {
            SQLServer sqlServer = new SQLServer(connection);
            SchemaCompare.SchemaCompare compare = new SchemaCompare.SchemaCompare(sqlServer.GetDatabase("A"), sqlServer.GetDatabase("B"));
            compare.SchemaObjects = (long)ObjectType.DefaultObjects;
            compare.SchemaOptions = Options;
            List<string> events = new List<string>();
            compare.SchemaCompareEvent += (sender, e) => events.Add(e.Message);
            compare.ReadSchema();
            compare.PairObjects();
            compare.CompareSchema();

            Assert.Contains("Comparing tables.", events);
            Assert.Equal(new[]
            {
                "table dbo.Customer,dbo.Customer Different", "table dbo.Orders OnLeftDBOnly", "table dbo.Product,dbo.Product Different",
                "table dbo.Region OnRightDBOnly",
                "view dbo.CustomerNames,dbo.CustomerNames Different", "procedure dbo.GetCustomer,dbo.GetCustomer Different"
            }, Relations(compare));
        }

        [Fact]
        public void SyncScriptExecutedOnTheLeftMakesItEqualToTheRight()
        {
            SchemaCompare.SchemaCompare compare = Compared("A", "B");
            compare.SynchronizeSchema();
            SchemaScript script = compare.LeftAsRightSchemaScript;
            Assert.False(script.IsEmpty);
            Assert.Contains("DROP TABLE [dbo].[Orders]", script.GetScript());
            Assert.Contains("Drop", script.GetLog());
            // the keys and indexes are put back inside the script's transaction, ahead of its error exit
            string text = script.GetScript();
            Assert.InRange(text.IndexOf("ADD CONSTRAINT [PK_Customer]"), 0, text.IndexOf("QuitWithErrors:"));

            script.ExecuteScript();

            Assert.All(Relations(Compared("A", "B")), r => Assert.EndsWith(" Equal", r));
            using (SqlConnection db = connection.OpenConnection("A"))
            {
                Assert.Equal("Ann", new SqlCommand("SELECT Name FROM dbo.Customer WHERE Id = 1", db).ExecuteScalar());
                Assert.Equal("p1", new SqlCommand("SELECT Code FROM dbo.Product WHERE Id = 1", db).ExecuteScalar());
            }
        }

        [Fact]
        public void AddedObjectsGoOnTheTranslatedFileGroup()
        {
            Database right = new SQLServer(connection).GetDatabase("B");
            SchemaCompare.SchemaCompare compare = new SchemaCompare.SchemaCompare(new SQLServer(connection).GetDatabase("A"), right);
            compare.SchemaObjects = (long)(ObjectType.DefaultObjects | ObjectType.FileGroup);
            compare.SchemaOptions = Options | (long)SchemaCompareOption.PerformFileGroupTranslation;
            compare.ReadSchema();
            // B's new table, its key and index on DATA2, which A lacks: they go on PRIMARY, which PK_Product maps it to
            right.FileGroups.Add(new FileGroup("DATA2"));
            Table region = right.Tables.GetItem("dbo", "Region"), product = right.Tables.GetItem("dbo", "Product");
            region.TableFileGroup = region.PrimaryKey.FileGroup = product.PrimaryKey.FileGroup = product.Indexes.GetItem("IX_Product_Code").FileGroup = "DATA2";
            compare.PairObjects();
            compare.CompareSchema();
            compare.SynchronizeSchema();
            string script = compare.LeftAsRightSchemaScript.GetScript();

            Assert.Contains("CREATE TABLE [dbo].[Region] (", script);
            Assert.Contains("CREATE NONCLUSTERED INDEX [IX_Product_Code] ON [dbo].[Product] ([Code] DESC) ON [PRIMARY]", script);
            compare.LeftAsRightSchemaScript.ExecuteScript(); // the stand-in has no DATA2
            Assert.All(Relations(Compared("A", "B")), r => Assert.EndsWith(" Equal", r));
        }

        [Fact]
        public void StatementTheServerRefusesComesBackAsScriptExecutionException()
        {
            SchemaCompare.SchemaCompare compare = Compared("A", "B");
            compare.SynchronizeSchema();
            Run("A", "DROP TABLE dbo.Orders");

            ScriptExecutionException e = Assert.Throws<ScriptExecutionException>(() => compare.LeftAsRightSchemaScript.ExecuteScript());

            Assert.Equal("127.0.0.1," + server.Port + ".A", e.Database);
            ScriptError error = e.ScriptErrors.Cast<ScriptError>().Single();
            Assert.Contains("Orders", error.Message);
            // the first statement on the dropped table: its foreign key goes before the key it references
            Assert.Contains("ALTER TABLE [dbo].[Orders] DROP CONSTRAINT [FK_Orders_Customer]", error.ErrorScript);
        }

        [Fact]
        public void SnapshotAgainstLiveDatabaseGivesTheSameDifferences()
        {
            SQLServer sqlServer = new SQLServer(connection);
            Database left = sqlServer.GetDatabase("A");
            left.ReadSchemaInformation((long)ObjectType.DefaultObjects, Options);
            string file = Path.Combine(folder, "A.snp");
            left.SaveSnapshot(file);

            Assert.Equal(Relations(Compared("A", "B")), Relations(Compared(Database.LoadSnapshot(file), sqlServer.GetDatabase("B"))));
            // an index read back from the snapshot is an index: the sync log names it so
            SchemaCompare.SchemaCompare fromSnapshot = Compared(Database.LoadSnapshot(file), sqlServer.GetDatabase("B"));
            fromSnapshot.SynchronizeSchema();
            Assert.Contains("Drop index [IX_Product_Price]", fromSnapshot.LeftAsRightSchemaScript.GetLog());

            // the snapshot is not read again from its server: against its own database it differs only by what changed since
            Run("A", "DROP VIEW dbo.CustomerNames");
            Assert.Equal(new[]
            {
                "table dbo.Customer,dbo.Customer Equal", "table dbo.Orders,dbo.Orders Equal", "table dbo.Product,dbo.Product Equal",
                "view dbo.CustomerNames OnLeftDBOnly", "procedure dbo.GetCustomer,dbo.GetCustomer Equal"
            }, Relations(Compared(Database.LoadSnapshot(file), sqlServer.GetDatabase("A"))));
        }

        [Fact]
        public void ScriptOfOneDatabaseCreatesItAgain()
        {
            List<string> before = Relations(Compared("A", "B"));
            SchemaScript script = new ObjectScriptHelper().ScriptObject(new SQLServer(connection).GetDatabase("A"), (long)ObjectType.DefaultObjects, Options);
            Run("master", "DROP DATABASE A");

            script.ExecuteScript(connection, "master");

            Assert.Equal(before, Relations(Compared("A", "B")));
        }

        [Fact]
        public void OnlyFlaggedPairsAreSynchronized()
        {
            SchemaCompare.SchemaCompare compare = Compared("A", "B");
            DBObjectCollection included = new DBObjectCollection();
            included.Add(new DBObject("dbo", "Region", ObjectType.Table));
            compare.FlagObjects(included);
            compare.SynchronizeSchema();

            string script = compare.LeftAsRightSchemaScript.GetScript();

            Assert.Contains("CREATE TABLE [dbo].[Region]", script);
            Assert.DoesNotContain("Orders", script);
            Assert.DoesNotContain("CustomerNames", script);
        }

        [Fact]
        public void BindingsOnEitherSideOnlyArePairedAndFlagged()
        {
            SQLServer sqlServer = new SQLServer(connection);
            Database left = sqlServer.GetDatabase("A"), right = sqlServer.GetDatabase("B");
            SchemaCompare.SchemaCompare compare = new SchemaCompare.SchemaCompare(left, right);
            compare.SchemaObjects = (long)ObjectType.DefaultObjects;
            compare.SchemaOptions = Options;
            compare.ReadSchema();
            // the stand-in holds no Service Broker objects: the bindings are given as read
            right.RemoteServiceBindings.Add(new RemoteServiceBinding("dbo", "Billing"));
            left.RemoteServiceBindings.Add(new RemoteServiceBinding("dbo", "Shipping"));
            right.RemoteServiceBindings.Add(new RemoteServiceBinding("dbo", "Stock"));
            compare.PairObjects();

            foreach (string name in new[] { "Billing", "Shipping", "Stock" })
                Assert.NotNull(compare.RemoteServiceBindingPairs.GetItem("dbo", name));

            DBObjectCollection included = new DBObjectCollection();
            included.Add(new DBObject("dbo", "Billing", ObjectType.RemoteServiceBinding));
            compare.FlagObjects(included);

            Assert.True(compare.RemoteServiceBindingPairs.GetItem("dbo", "Billing").IncludeInSynchronization);
            Assert.False(compare.RemoteServiceBindingPairs.GetItem("dbo", "Shipping").IncludeInSynchronization);
        }

        [Fact]
        public void ViewWithBrokenDependenciesIsPairedOnlyWhenAsked()
        {
            Run("A", "ALTER TABLE dbo.Customer DROP COLUMN Name");

            Assert.Empty(Compared("A", "B").ViewPairs.Cast<ViewPair>());
            ViewPair pair = Compared("A", "B", Options | (long)SchemaCompareOption.IncludeInvalidDependenies).ViewPairs.Cast<ViewPair>().Single();
            Assert.True(pair.LeftEntity.DependencyInvalid);
        }
    }
}
