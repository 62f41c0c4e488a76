using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.SDK;
using SqlServerStandIn;
using Xunit;

namespace mibeDex.Tests.Profiler
{
    /// <summary>
    /// One SQL Server stand-in holding the profiler database (made by its own schema and catalogue
    /// scripts) for all profiler tests: the SDK keeps its table adapters, and their connections, per thread.
    /// </summary>
    public class ProfilerDatabaseFixture : IDisposable
    {
        public static readonly Guid UserId = new Guid("6f1a0000-0000-0000-0000-0000000000a1");
        public readonly StandInServer Server;
        private readonly string folder;

        public ProfilerDatabaseFixture()
        {
            folder = Path.Combine(Path.GetTempPath(), "profiler-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Server = new StandInServer(0, folder);
            Server.Start();
            using (SqlConnection master = new SqlConnection(ConnectionString("master")))
            {
                master.Open();
                new SqlCommand("CREATE DATABASE Profiler", master).ExecuteNonQuery();
                new SqlCommand("CREATE DATABASE tempdb", master).ExecuteNonQuery();
            }

            Type settings = typeof(DbHelper).Assembly.GetType("mibeDex.Profiler.DataAccess.Properties.Settings");
            ApplicationSettingsBase profilerSettings = (ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null, null);
            profilerSettings["ProfilerConnectionString"] = ConnectionString("Profiler");

            RunScript("ProfilerDatabase.sql");
            RunScript("ProfilerCatalogue.sql");
            SessionManager.Initialize(new SessionManagerProvider(), null, new TransactionProvider());
        }

        public string ConnectionString(string database)
        {
            return string.Format("Data Source=127.0.0.1,{0};Initial Catalog={1};User ID=sa;Password=x;Connect Timeout=5", Server.Port, database);
        }

        private static void RunScript(string name)
        {
            string script;
            using (Stream stream = typeof(DbHelper).Assembly.GetManifestResourceStream("mibeDex.Profiler.DataAccess.Database." + name))
            using (StreamReader reader = new StreamReader(stream))
            {
                script = reader.ReadToEnd();
            }
            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline))
            {
                if (batch.Trim().Length > 0)
                {
                    new DbHelper().RunScript(batch);
                }
            }
        }

        public void Dispose()
        {
            Server.Dispose();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("Profiler database")]
    public class ProfilerDatabaseCollection : ICollectionFixture<ProfilerDatabaseFixture>
    {
    }

    /// <summary>
    /// The profiler's own data, through the SDK (as the service's assemblers call it) against the stand-in.
    /// </summary>
    [Collection("Profiler database")]
    public class ProfilerDataTests
    {
        private readonly ProfilerDatabaseFixture fixture;

        public ProfilerDataTests(ProfilerDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CleanUpRemovesDataOfDeletedTraces()
        {
            using (SqlConnection connection = new SqlConnection(fixture.ConnectionString("Profiler")))
            {
                connection.Open();
                SqlCommand insert = new SqlCommand("INSERT INTO RAW_TRACE_DATA (Id, TraceId, SqlServerId, ProfilerEventId, LoginName) VALUES (@Id, @TraceId, @TraceId, @TraceId, 'orphan')", connection);
                insert.Parameters.AddWithValue("@Id", Guid.NewGuid());
                insert.Parameters.AddWithValue("@TraceId", Guid.NewGuid());
                insert.ExecuteNonQuery();

                mibeDex.Profiler.SDK.Profiler.CleanUpDatabase();

                Assert.Equal(0, Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM RAW_TRACE_DATA WHERE LoginName = 'orphan'", connection).ExecuteScalar()));
            }
        }
    }
}
