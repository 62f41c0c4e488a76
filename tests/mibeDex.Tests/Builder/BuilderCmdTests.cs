using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using mibeDex.ObjectSchema;
using SqlServerStandIn;
using Xunit;

namespace mibeDex.Tests.Builder
{
    /// <summary>
    /// Runs mibeDex.Builder.Cmd.exe as a user would, with its own licence store (XDG_CONFIG_HOME) and temp
    /// folder (TMPDIR, where Builder.log goes), against the SQL Server stand-in.
    /// </summary>
    public class BuilderCmdTests : IDisposable
    {
        internal static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(BuilderCmdTests).Assembly.CodeBase).LocalPath);
        private readonly string folder = Path.Combine(Path.GetTempPath(), "builder-cmd-" + Guid.NewGuid().ToString("N"));
        private StandInServer server;

        public BuilderCmdTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            if (server != null) server.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>Runs a program under mono in the folder; its console output.</summary>
        internal static string Run(string folder, string exe, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.WorkingDirectory = folder;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(folder, "config");
            start.EnvironmentVariables["TMPDIR"] = folder + "/";
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private string Cmd(params string[] args)
        {
            return Run(folder, Path.Combine(Bin, "mibeDex.Builder.Cmd.exe"), args);
        }

        private void ExpireTrial()
        {
            string store = Path.Combine(folder, "config", "mibeDex Software", "mibeDex Builder", "License");
            Directory.CreateDirectory(store);
            File.WriteAllText(Path.Combine(store, "licenses.300.xml"), string.Format(
                "<LicenseStore product=\"300\"><Trial start=\"{0:yyyy-MM-ddTHH:mm:ssZ}\" /></LicenseStore>", DateTime.UtcNow.AddDays(-15)));
        }

        /// <summary>A source database made by a script, and a config that packages it.</summary>
        internal static string SourceAndConfig(StandInServer server, string folder, string destinationXml)
        {
            using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1," + server.Port + ";Initial Catalog=master;User ID=sa;Password=x;Pooling=false"))
            {
                c.Open();
                new SqlCommand("CREATE DATABASE Shop", c).ExecuteNonQuery();
                c.ChangeDatabase("Shop");
                new SqlCommand("CREATE TABLE dbo.Customer (Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Customer PRIMARY KEY, Name nvarchar(100) NOT NULL)", c).ExecuteNonQuery();
                new SqlCommand("CREATE TABLE dbo.Orders (Id int NOT NULL CONSTRAINT PK_Orders PRIMARY KEY, " +
                    "CustomerId int NOT NULL CONSTRAINT FK_Orders_Customer REFERENCES dbo.Customer (Id), Total decimal(18, 2) NOT NULL CONSTRAINT DF_Orders_Total DEFAULT 0)", c).ExecuteNonQuery();
            }
            string login = string.Format("name='127.0.0.1,{0}' authentication='SqlServer' username='sa' password='x' connectionTimeout='5' pooled='false'", server.Port);
            string config = Path.Combine(folder, "config.xml");
            File.WriteAllText(config, "<BuilderConfiguration><SourceServer " + login.Replace("'x'", "'source-secret'") + "><Database name='Shop'/></SourceServer>" +
                "<DestinationServer " + login + ">" + destinationXml + "</DestinationServer>" +
                "<Logs><Log type='Operation' name='" + Path.Combine(folder, "op.log") + "'/><Log type='Sync' name='" + Path.Combine(folder, "sync.log") + "'/></Logs>" +
                "<Preferences outputName='" + Path.Combine(folder, "out", "ShopPackage.exe") + "'/></BuilderConfiguration>");
            return config;
        }

        [Fact]
        public void UsagePrintsTheLicenceState()
        {
            string usage = Cmd();
            Assert.StartsWith("mibeDex.Builder.Cmd, trial, version ", usage);
            Assert.Contains("mibeDex.Builder.Cmd <config.xml> [/q /quiet] [/? /help]", usage);
            Assert.Equal(usage, Cmd("c.xml", "/HELP"));

            ExpireTrial();
            Assert.StartsWith("mibeDex.Builder.Cmd, expired, version ", Cmd("/?"));
        }

        [Fact]
        public void MissingOrWrongConfigPathIsAnswered()
        {
            Assert.Equal("The xml config file could not be found.", Cmd("missing.xml").Trim());
            // An unknown switch is taken for the config path.
            Assert.Equal("The xml config file could not be found.", Cmd("/x").Trim());
            Assert.Equal("", Cmd("/q", "missing.xml"));
            Assert.Equal("", Cmd("/quiet"));

            File.WriteAllText(Path.Combine(folder, "other.xml"), "<configuration/>");
            Assert.Contains("is not a mibeDex Builder configuration", Cmd("other.xml"));
            Assert.Contains("BuilderSerializationException", File.ReadAllText(Path.Combine(folder, "Builder.log")));
        }

        [Fact]
        public void BuildWritesThePackageWithTheSourceSnapshot()
        {
            server = new StandInServer(0, Path.Combine(folder, "data"));
            server.Start();
            string config = SourceAndConfig(server, folder, "<Database name='ShopCopy' action='DestinationCreateBlank'/>");

            string output = Cmd(config);

            string package = Path.Combine(folder, "out", "ShopPackage.exe");
            Assert.Contains("The executable has been successfully generated and saved as: " + Environment.NewLine + " " + package + ".", output);
            Assert.Contains("Reading tables.", File.ReadAllText(Path.Combine(folder, "Builder.log")));
            Assert.Contains("Building the dependency tree.", output);
            Assert.True(File.Exists(Path.Combine(folder, "out", "mibeDex.Builder.Core.dll")));
            // The source's password stays behind; the destination's travels with the package.
            string bytes = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(package));
            Assert.DoesNotContain("source-secret", bytes);
            string snapshot = Path.Combine(folder, "shop.snp");
            using (Stream resource = Assembly.LoadFile(package).GetManifestResourceStream("Package.snapshot"))
            using (FileStream file = File.Create(snapshot))
                resource.CopyTo(file);
            Database shop = Database.LoadSnapshot(snapshot);
            Assert.Equal("Shop", shop.Name);
            Assert.Equal(new[] { "Customer", "Orders" }, shop.Tables.Cast<Table>().Select(t => t.Name).OrderBy(n => n));
        }

        [Fact]
        public void BuildIsRefusedOnceTheTrialHasExpiredAndQuietPrintsNothing()
        {
            ExpireTrial();
            string config = Path.Combine(folder, "config.xml");
            File.WriteAllText(config, "<BuilderConfiguration><Preferences outputName='" + Path.Combine(folder, "p.exe") + "'/></BuilderConfiguration>");

            Assert.Contains("trial period has expired", Cmd(config));
            Assert.Equal("", Cmd(config, "/q"));
            Assert.Contains("BuilderValidationException", File.ReadAllText(Path.Combine(folder, "Builder.log")));
            Assert.False(File.Exists(Path.Combine(folder, "p.exe")));
        }
    }
}
