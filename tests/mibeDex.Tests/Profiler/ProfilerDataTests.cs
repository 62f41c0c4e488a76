using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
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

        /// <summary>Stores one batch per text, of a new trace on a new server, and gives back the rows' ids.</summary>
        private Guid[] StoreBatches(params string[] texts)
        {
            Guid owner = Guid.NewGuid();
            Guid[] ids = new Guid[texts.Length];
            using (SqlConnection connection = new SqlConnection(fixture.ConnectionString("Profiler")))
            {
                connection.Open();
                SqlCommand owners = new SqlCommand("INSERT INTO TRACES (Id, Name, CreatedBy, DateCreated, Active, Status, MaxFileSize, MaxFileCount, LoadInterval, StartedFromSchedule, IncludeNullDatabaseName, AutomaticallyDeleteTraceFiles, TotalRowsFromDb, IsServerLevelTrace, LoadTraceFilesDirectlyToProfilerDb) VALUES (@Id, 'Stored', @Id, @Now, 1, 0, 5, 10, 10000, 0, 0, 0, 0, 0, 0); "
                    + "INSERT INTO SQL_SERVERS (Id, SqlVersionId, Name, ServerName, UseWindowsAuthentication, CreatedBy, TracePath) VALUES (@Id, @Id, 'Stored', 'Stored', 0, @Id, '')", connection);
                owners.Parameters.AddWithValue("@Id", owner);
                owners.Parameters.AddWithValue("@Now", DateTime.Now);
                owners.ExecuteNonQuery();
                for (int i = 0; i < texts.Length; i++)
                {
                    ids[i] = Guid.NewGuid();
                    SqlCommand insert = new SqlCommand("INSERT INTO RAW_TRACE_DATA (Id, TraceId, SqlServerId, ProfilerEventId, TextData, Duration) VALUES (@Id, @Owner, @Owner, @Owner, @TextData, 10)", connection);
                    insert.Parameters.AddWithValue("@Id", ids[i]);
                    insert.Parameters.AddWithValue("@Owner", owner);
                    insert.Parameters.AddWithValue("@TextData", texts[i]);
                    insert.ExecuteNonQuery();
                }
            }
            return ids;
        }

        [Fact]
        public void StoredTraceDataIsReloadedByItsId()
        {
            Guid[] ids = StoreBatches("first of the trace", "second of the trace");
            TraceRawDataReadOnly row = TraceRawDataReadOnly.GetData().Single(r => (Guid)r.Key == ids[1]);

            row.Reload();
            Assert.Equal("second of the trace", row.TextData);
        }

        [Fact]
        public void QueryTemplateRunsAgainWithAnotherTopCount()
        {
            StoreBatches("top one", "top two", "top three");
            QueryTemplate template = new SessionManager().LoadEntity<QueryTemplate>(new Guid("6f1a0000-0000-0000-0000-00000000c001"));
            TemplateParameter top = template.Parameters.Single(p => p.Name == "TopStatements");

            top.Value = "1";
            Assert.Equal(1, TraceRawDataReadOnly.GetForQueryTemplate(template, null, null, 0, null, null, null, "top %", Guid.Empty).Rows.Count);
            top.Value = "2";
            Assert.Equal(2, TraceRawDataReadOnly.GetForQueryTemplate(template, null, null, 0, null, null, null, "top %", Guid.Empty).Rows.Count);
        }

        [Fact]
        public void OneTimeScheduleWithoutEndDateIsDueOnceStarted()
        {
            TraceSchedule schedule = new SessionManager().CreateChildEntity<TraceSchedule>();
            schedule.Interval = ScheduleInterval.OneTimeOnly;
            schedule.StartDate = DateTime.Today.AddDays(-1);
            schedule.FromTime = DateTime.Today;
            schedule.ToTime = DateTime.Today;
            schedule.EndDate = null;

            Assert.True(schedule.ConditionsCompleted());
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
