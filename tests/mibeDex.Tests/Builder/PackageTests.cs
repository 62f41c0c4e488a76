using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using mibeDex.Builder.Core;
using mibeDex.Licensing.SqlServer;
using mibeDex.Utils;
using SqlServerStandIn;
using Xunit;

namespace mibeDex.Tests.Builder
{
    /// <summary>
    /// Packages built from a source database on the SQL Server stand-in, then run under mono as a user
    /// would on a target (the same stand-in).
    /// </summary>
    public class PackageTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "builder-pkg-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;

        public PackageTests()
        {
            server = new StandInServer(0, Path.Combine(folder, "data"));
            server.Start();
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), Path.Combine(folder, "license"));
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
            Directory.Delete(folder, true);
        }

        private object[][] Query(string database, string sql)
        {
            using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1," + server.Port + ";Initial Catalog=" + database + ";User ID=sa;Password=x;Pooling=false"))
            {
                c.Open();
                List<object[]> rows = new List<object[]>();
                using (SqlDataReader r = new SqlCommand(sql, c).ExecuteReader())
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
                return rows.ToArray();
            }
        }

        private string Columns(string database)
        {
            return string.Join(" ", Query(database, "SELECT t.name + '.' + c.name FROM sys.tables t JOIN sys.columns c ON c.object_id = t.object_id ORDER BY t.name, c.column_id")
                .Select(r => (string)r[0]));
        }

        /// <summary>Builds the package of the config (as the command line and the wizard do) and runs it; its console output.</summary>
        private string BuildAndRun(string destinationXml)
        {
            BuilderContext context = BuilderContext.CreateFromXml(BuilderCmdTests.SourceAndConfig(server, folder, destinationXml));
            new SnapshotBuilder(context).Build();
            return RunPackage();
        }

        private string RunPackage()
        {
            return BuilderCmdTests.Run(folder, Path.Combine(folder, "out", "ShopPackage.exe"));
        }

        [Fact]
        public void PackageCreatesTheTablesOnAnEmptyDestinationAndBringsAChangedOneBackInLine()
        {
            Query("master", "CREATE DATABASE ShopCopy");
            string backup = Path.Combine(folder, "before.bak");

            string output = BuildAndRun("<Database name='ShopCopy' backupExistingDatabase='true'><Backup fileName='" + backup + "' overwrite='false'/></Database>");

            Assert.Contains("is in line with the package.", output);
            string source = Columns("Shop");
            Assert.Equal("Customer.Id Customer.Name Orders.Id Orders.CustomerId Orders.Total", source);
            Assert.Equal(source, Columns("ShopCopy"));
            // The new tables got their keys, default and foreign key: the next run finds nothing to change.
            Assert.Contains("The destination's schema is already in line with the source.", RunPackage());

            Query("ShopCopy", "ALTER TABLE dbo.Orders DROP CONSTRAINT DF_Orders_Total");
            Query("ShopCopy", "ALTER TABLE dbo.Orders DROP COLUMN Total");
            Query("ShopCopy", "ALTER TABLE dbo.Customer ADD Phone nvarchar(20) NULL");
            Query("ShopCopy", "CREATE TABLE dbo.Extra (Id int NOT NULL)");
            Query("ShopCopy", "INSERT INTO dbo.Customer (Name) VALUES ('Ann')");

            Assert.Contains("is in line with the package.", RunPackage());
            Assert.Equal(source, Columns("ShopCopy"));
            Assert.Equal("Ann", Query("ShopCopy", "SELECT Name FROM dbo.Customer WHERE Id = 1")[0][0]);
            Assert.Contains("DROP TABLE [dbo].[Extra]", File.ReadAllText(Path.Combine(folder, "sync.log")));
            Assert.Contains("Backing up the database ShopCopy", File.ReadAllText(Path.Combine(folder, "op.log")));
            // Each run appended a full backup set, as the wizard reads them back.
            List<BackupHeaderItem> sets = new DatabaseCreaterUtil().GetBackupHeader("127.0.0.1," + server.Port, SqlAuthenticationTypeEnum.SqlServer, "sa", "x", backup);
            Assert.Equal(new[] { 1, 2, 3 }, sets.Select(s => s.Position));
            Assert.Equal("ShopCopy", sets[2].Database);
            Assert.Equal("Database", sets[2].BackupTypeDescription);
        }

        [Fact]
        public void NewDatabaseComesFromTheEmbeddedBackupAndScriptsRunInTheirOrder()
        {
            string scripts = Path.Combine(folder, "post");
            Directory.CreateDirectory(scripts);
            File.WriteAllText(Path.Combine(scripts, "2-fill.sql"), "INSERT INTO dbo.Mark (Step) VALUES ('second')");
            File.WriteAllText(Path.Combine(scripts, "1-make.sql"), "CREATE TABLE dbo.Mark (Step nvarchar(20))\r\nGO\r\nINSERT INTO dbo.Mark (Step) VALUES ('first')");
            string backup = Path.Combine(folder, "shop.bak");
            BuilderCmdTests.SourceAndConfig(server, folder, "");
            Query("master", "BACKUP DATABASE Shop TO DISK = '" + backup + "' WITH INIT");
            Query("Shop", "INSERT INTO dbo.Customer (Name) VALUES ('Bo')");
            Query("master", "BACKUP DATABASE Shop TO DISK = '" + backup + "' WITH DIFFERENTIAL");
            BuilderContext context = BuilderContext.CreateFromXml(Path.Combine(folder, "config.xml"));
            context.DestinationServer.Database = new DestinationDatabase("ShopNew", Path.Combine(folder, "files"), backup, "1,2", true);
            context.CustomScripts.Scripts.Add(new CustomScriptItem(ScriptExecutionType.PostSync, ScriptSourceType.Folder, scripts, true, true));
            new SnapshotBuilder(context).Build();
            File.Delete(backup);
            Directory.Delete(scripts, true);

            string output = RunPackage();

            Assert.Contains("Restoring backup set 2", output);
            Assert.Contains("Restoring backup set 1", output);
            Assert.Contains("is in line with the package.", output);
            Assert.Equal("Bo", Query("ShopNew", "SELECT Name FROM dbo.Customer")[0][0]);
            Assert.Equal(new object[] { "first", "second" }, Query("ShopNew", "SELECT Step FROM dbo.Mark").Select(r => r[0]));
        }

        [Fact]
        public void FailingTransactionalScriptIsRolledBackAndStopsThePackage()
        {
            Query("master", "CREATE DATABASE ShopCopy");
            string pre = Path.Combine(folder, "pre.sql");
            File.WriteAllText(pre, "CREATE TABLE dbo.Mark (Id int)\nGO\nINSERT INTO dbo.NoSuchTable VALUES (1)");
            BuilderContext context = BuilderContext.CreateFromXml(BuilderCmdTests.SourceAndConfig(server, folder, "<Database name='ShopCopy'/>"));
            context.CustomScripts.Scripts.Add(new CustomScriptItem(ScriptExecutionType.PreSync, ScriptSourceType.File, pre, false, true));
            context.LogSettings.Logs.Add(new LogItem(Path.Combine(folder, "error.log"), LogType.Error));
            new SnapshotBuilder(context).Build();

            string output = RunPackage();

            Assert.Contains("The package failed: ", output);
            Assert.Equal("", Columns("ShopCopy"));
            Assert.Contains("NoSuchTable", File.ReadAllText(Path.Combine(folder, "error.log")));

            // A script that is not embedded is read on the target: without it the package stops too.
            File.Delete(pre);
            Assert.Contains("The script " + pre + " was not found.", RunPackage());
        }

        [Fact]
        public void BuildRulesAndErrors()
        {
            BuilderContext context = BuilderContext.CreateFromXml(BuilderCmdTests.SourceAndConfig(server, folder, "<Database name='ShopCopy'/>"));

            context.SourceServer.Database.Name = "NoSuchDb";
            Assert.Contains("NoSuchDb was not found", Assert.Throws<BuilderOperationException>(() => new SnapshotBuilder(context).Build()).Message);
            context.SourceServer.Database.Name = "Shop";
            context.SourceServer.SqlAuthenticationType = SqlAuthenticationTypeEnum.ActiveDirectoryPassword;
            Assert.Contains("adalsql.dll", Assert.Throws<BuilderAdalException>(() => new SnapshotBuilder(context).Build()).Message);
            context.SourceServer.SqlAuthenticationType = SqlAuthenticationTypeEnum.SqlServer;
            context.Preferences.OutputName = "";
            Assert.Throws<BuilderValidationException>(() => new SnapshotBuilder(context).Build());

            // The output folder is emptied first when asked; the key file must exist.
            string output = Path.Combine(folder, "out");
            Directory.CreateDirectory(output);
            File.WriteAllText(Path.Combine(output, "old.txt"), "old");
            context.Preferences.OutputName = Path.Combine(output, "ShopPackage.exe");
            context.Preferences.DeleteFilesOutputFolder = true;
            BuilderSettings.StrongNameFile = Path.Combine(folder, "none.snk");
            try
            {
                Assert.Contains("none.snk was not found", Assert.Throws<BuilderOperationException>(() => new SnapshotBuilder(context).Build()).Message);
                Assert.False(File.Exists(Path.Combine(output, "old.txt")));

                // A key pair (.snk is the RSA key's CSP blob) signs the package.
                File.WriteAllBytes(BuilderSettings.StrongNameFile, new System.Security.Cryptography.RSACryptoServiceProvider(1024).ExportCspBlob(true));
                new SnapshotBuilder(context).Build();
                Assert.Equal(8, System.Reflection.AssemblyName.GetAssemblyName(context.Preferences.OutputName).GetPublicKeyToken().Length);
            }
            finally
            {
                BuilderSettings.StrongNameFile = "";
            }
        }
    }
}
