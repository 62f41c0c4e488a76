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
using Trace = mibeDex.Profiler.SDK.Trace;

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

        private SqlServer NewServer(SessionManager session, string name)
        {
            SqlServer server = session.CreateEntity<SqlServer>();
            server.Name = name;
            server.ServerName = "127.0.0.1," + fixture.Server.Port;
            server.Username = "sa";
            server.Password = "x";
            server.TracePath = "/tmp/";
            server.UseWindowsAuthentication = false;
            server.CreatedBy = session.LoadEntity<User>(ProfilerDatabaseFixture.UserId);
            server.Version = SqlServer.GetSqlServerVersion(server);
            return server;
        }

        private static EventDefinition NewEventDefinition(SessionManager session, string name)
        {
            EventCategory category = session.CreateEntity<EventCategory>();
            category.Name = name + " category";
            category.Profiler = mibeDex.Profiler.SDK.Profiler.Current;
            EventDefinition definition = session.CreateEntity<EventDefinition>();
            definition.Name = name;
            definition.Category = category;
            definition.SqlEvents.Add(SqlEvent.GetByValue(12));
            definition.EventColumns.Add(EventColumn.GetEventColumnByColumnValue(1));
            return definition;
        }

        /// <summary>
        /// A new trace with every value the service's TraceAssembler.CreateNewEntity sets.
        /// </summary>
        private static Trace NewTrace(SessionManager session, string name)
        {
            Trace trace = session.CreateEntity<Trace>();
            trace.Name = name;
            trace.Active = true;
            trace.CreatedBy = session.LoadEntity<User>(ProfilerDatabaseFixture.UserId);
            trace.DateCreated = DateTime.Now;
            trace.LoadInterval = 60000;
            trace.MaxFileCount = 10;
            trace.MaxFileSize = 5;
            trace.IncludeNullDatabaseName = false;
            trace.TraceStatus = TraceStatus.Stopped;
            trace.StartedFromSchedule = false;
            trace.AutomaticallyDeleteTraceFiles = true;
            trace.LoadTraceFilesDirectlyToProfilerDb = false;
            trace.IsServerLevelTrace = false;
            trace.TotalRowsFromDb = 0;
            return trace;
        }

        private static TraceSqlServer AddServer(SessionManager session, Trace trace, SqlServer server)
        {
            TraceSqlServer traceServer = session.CreateEntity<TraceSqlServer>();
            traceServer.Trace = trace;
            traceServer.SqlServer = server;
            traceServer.TraceSqlServerStatus = TraceSqlServerStatus.OK;
            traceServer.LoadIntervalInSeconds = 30;
            trace.TraceSqlServers.Add(traceServer);
            return traceServer;
        }

        [Fact]
        public void TraceWithEventsFilterAndScheduleIsSavedAndReadBack()
        {
            SessionManager session = new SessionManager();
            SqlServer server = NewServer(session, "Orders server");
            Database database = session.CreateChildEntity<Database>(server);
            database.Name = "Orders";
            server.Databases.Add(database);
            EventDefinition definition = NewEventDefinition(session, "Batches");

            Trace trace = NewTrace(session, "Slow batches");
            TraceEvent traceEvent = session.CreateEntity<TraceEvent>();
            traceEvent.Trace = trace;
            traceEvent.EventDefinition = definition;
            traceEvent.Columns.Add(EventColumn.GetEventColumnByColumnValue(13));
            trace.Events.Add(traceEvent);
            TraceSchedule schedule = trace.AddTraceSchedule();
            schedule.Active = true;
            schedule.RepeatPeriod = 1;
            schedule.Interval = ScheduleInterval.Weekly;
            schedule.RepeatMask = 2 | 8;
            // Starts far ahead, so that the service the other tests of this database run never finds it due.
            schedule.StartDate = new DateTime(2100, 1, 4);
            schedule.FromTime = new DateTime(2100, 1, 4, 8, 0, 0);
            schedule.ToTime = new DateTime(2100, 1, 4, 18, 0, 0);
            TraceFilter filter = session.CreateEntity<TraceFilter>();
            filter.LogicalOperator = mibeDex.Profiler.SDK.LogicalOperator.And;
            filter.EventColumn = EventColumn.GetEventColumnByColumnValue(13);
            filter.Trace = trace;
            TraceFilterItem item = filter.AddTraceFilterItem();
            item.ComparisonOperator = ComparisonOperator.GreaterThanOrEqual;
            item.Value = "1000";
            trace.Filters.Add(filter);
            trace.Databases.Add(database);
            AddServer(session, trace, server);
            Assert.True(session.Commit());

            Trace saved = new SessionManager().LoadEntity<Trace>(trace.Key);
            Assert.Equal("Slow batches", saved.Name);
            Assert.Equal(TraceStatus.Stopped, saved.TraceStatus);
            Assert.Equal("Batches", Assert.Single(saved.Events).EventDefinition.Name);
            Assert.Equal("Duration", Assert.Single(Assert.Single(saved.Events).Columns).Name);
            Assert.Equal("SQL:BatchCompleted", Assert.Single(Assert.Single(saved.Events).EventDefinition.SqlEvents).Name);
            TraceFilterItem savedItem = Assert.Single(Assert.Single(saved.Filters).FilterItems);
            Assert.Equal(ComparisonOperator.GreaterThanOrEqual, savedItem.ComparisonOperator);
            Assert.Equal("1000", savedItem.Value);
            TraceSchedule savedSchedule = Assert.Single(saved.Schedules);
            Assert.Equal(ScheduleInterval.Weekly, savedSchedule.Interval);
            Assert.Equal(10, savedSchedule.RepeatMask);
            Assert.Equal("Orders", Assert.Single(saved.Databases).Name);
            TraceSqlServer savedServer = Assert.Single(saved.TraceSqlServers);
            Assert.Equal("Orders server", savedServer.SqlServer.Name);
            Assert.Equal(30, savedServer.LoadIntervalInSeconds);
            Assert.Equal(SqlServerVersion.SqlServer2008.Name, savedServer.SqlServer.Version.Name);
            Assert.Contains(Trace.GetTracesByServerId((Guid)server.Key), t => t.Key == trace.Key);
        }

        [Fact]
        public void ServerDatabasesAreListed()
        {
            // The online databases of the server in name order: master and the two the fixture made.
            Assert.Equal(new[] { "master", "Profiler", "tempdb" }, mibeDex.Profiler.SDK.Profiler.GetServerDatabases(fixture.ConnectionString("master")).Cast<string>());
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

        [Fact]
        public void LoadedTraceDataIsStoredAndReadFiltered()
        {
            SessionManager session = new SessionManager();
            SqlServer server = NewServer(session, "Load server");
            EventDefinition definition = NewEventDefinition(session, "Load batches");
            Trace trace = NewTrace(session, "Load trace");
            TraceSqlServer traceServer = AddServer(session, trace, server);
            Assert.True(session.Commit());

            // What fn_trace_gettable left in tempdb on the traced server: two SQL:BatchCompleted events.
            string[] columns = { "TextData ntext", "BinaryData image", "DatabaseID int", "TransactionID bigint", "LineNumber int",
                "NTUserName nvarchar(256)", "NTDomainName nvarchar(256)", "HostName nvarchar(256)", "ClientProcessID int",
                "ApplicationName nvarchar(256)", "LoginName nvarchar(256)", "SPID int", "Duration bigint", "StartTime datetime",
                "EndTime datetime", "Reads bigint", "Writes bigint", "CPU int", "Permissions bigint", "Severity int",
                "EventSubClass int", "ObjectID int", "Success int", "IndexID int", "IntegerData int", "ServerName nvarchar(256)",
                "EventClass int", "ObjectType int", "NestLevel int", "State int", "Error int", "Mode int", "Handle int",
                "ObjectName nvarchar(256)", "DatabaseName nvarchar(256)", "FileName nvarchar(256)", "OwnerName nvarchar(256)",
                "RoleName nvarchar(256)", "TargetUserName nvarchar(256)", "DBUserName nvarchar(256)", "LoginSid image",
                "TargetLoginName nvarchar(256)", "TargetLoginSid image", "ColumnPermissions int", "LinkedServerName nvarchar(256)",
                "ProviderName nvarchar(256)", "MethodName nvarchar(256)", "RowCounts bigint", "RequestID int", "XactSequence bigint",
                "EventSequence int", "BigintData1 bigint", "BigintData2 bigint", "GUID uniqueidentifier", "IntegerData2 int",
                "ObjectID2 bigint", "Type int", "OwnerID int", "ParentName nvarchar(256)", "IsSystem int", "Offset int",
                "SourceDatabaseID int", "SqlHandle image", "SessionLoginName nvarchar(256)", "PlanHandle image" };
            using (SqlConnection connection = new SqlConnection(fixture.ConnectionString("tempdb")))
            {
                connection.Open();
                new SqlCommand("CREATE TABLE TRACEDATAtest1 (" + string.Join(", ", columns) + ")", connection).ExecuteNonQuery();
                new SqlCommand("INSERT INTO TRACEDATAtest1 (TextData, DatabaseID, LoginName, Duration, StartTime, EventClass, DatabaseName) " +
                    "VALUES ('select * from Orders', 5, 'alice', 1500, '2026-01-05 09:00:00', 12, 'Orders')", connection).ExecuteNonQuery();
                new SqlCommand("INSERT INTO TRACEDATAtest1 (TextData, DatabaseID, LoginName, Duration, StartTime, EventClass, DatabaseName) " +
                    "VALUES ('update Stock set Count = 0', 6, 'bob', 20, '2026-01-05 10:00:00', 12, 'Stock')", connection).ExecuteNonQuery();
            }

            traceServer.LoadDataToProfilerDb(session, "test1", (Guid)definition.Key);
            Assert.True(session.Commit());

            Assert.Equal(2, traceServer.TotalRows);
            Assert.Equal(2, new SessionManager().LoadEntity<Trace>(trace.Key).GetTraceData().Count);
            TraceRawDataReadOnly row = Assert.Single(TraceRawDataReadOnly.GetFilteredTraceData(
                trace, null, 0, null, null, "%ali%", null, Guid.Empty, null));
            Assert.Equal("select * from Orders", row.TextData);
            Assert.Equal(1500, row.Duration);
            Assert.Equal("SQL:BatchCompleted", row.SqlEventName);
            Assert.Equal("TSQL", row.SqlCategoryName);
            Assert.Equal("Load trace", row.TraceName);
            Assert.Single(TraceRawDataReadOnly.GetFilteredTraceData(trace, null, 6, null, null, null, null, (Guid)definition.Key, null));
            Assert.Empty(TraceRawDataReadOnly.GetFilteredTraceData(trace, null, 0, new DateTime(2026, 1, 5, 11, 0, 0), null, null, null, Guid.Empty, null));
            Assert.Equal(1, Convert.ToInt32(TraceRawDataReadOnly.GetForCustomQuery(
                "SELECT COUNT(*) FROM TRACE_RAW_DATA WHERE LoginName = 'bob'").Rows[0][0]));
        }
    }
}
