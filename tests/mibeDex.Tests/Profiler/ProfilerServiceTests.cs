using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using mibeDex.Profiler.Interfaces;
using SqlServerStandIn;
using Xunit;

namespace mibeDex.Tests.Profiler
{
    /// <summary>
    /// The profiler service as the README starts it: mono-service on a copy of its bin folder, its config pointed at
    /// the profiler database's stand-in and at a free Remoting port. Started by the first test that needs it.
    /// </summary>
    public class ProfilerServiceProcess : IDisposable
    {
        public string Folder;
        public string Url;
        private int pid;
        private static bool channelRegistered;

        public void Start(ProfilerDatabaseFixture database)
        {
            if (Url != null)
            {
                return;
            }
            Folder = Path.Combine(Path.GetTempPath(), "profiler-service-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "traces"));
            string bin = Path.GetDirectoryName(new Uri(typeof(ProfilerServiceProcess).Assembly.CodeBase).LocalPath);
            foreach (string file in Directory.GetFiles(bin))
            {
                string name = Path.GetFileName(file);
                if (name.StartsWith("mibeDex.Profiler.") || name.StartsWith("Ixrovia."))
                {
                    File.Copy(file, Path.Combine(Folder, name));
                }
            }
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string config = Path.Combine(Folder, "mibeDex.Profiler.Service.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1,14330", "127.0.0.1," + database.Server.Port).Replace("port=\"8092\"", "port=\"" + port + "\""));

            string exe = Path.Combine(Folder, "mibeDex.Profiler.Service.exe");
            Process.Start(new ProcessStartInfo("mono-service", "-l:" + Path.Combine(Folder, "service.lock") + " -d:" + Folder + " -m:mibeDexProfilerService " + exe) { UseShellExecute = false }).WaitForExit();
            WaitFor(() => Log.Contains("Service started successfully."), 30);
            pid = int.Parse(File.ReadAllText(Path.Combine(Folder, "service.lock")).Trim());
            if (!channelRegistered)
            {
                BinaryClientFormatterSinkProvider formatter = new BinaryClientFormatterSinkProvider();
                // the UI's own sink: Mono's HTTP client channel never closes a reply, which keeps its connection
                formatter.Next = new mibeDex.Profiler.UI.ReadToEndSinkProvider(null, null);
                ChannelServices.RegisterChannel(new HttpClientChannel(new Hashtable(), formatter), false);
                channelRegistered = true;
            }
            Url = "http://127.0.0.1:" + port + "/ProfilerFactory.rem";
        }

        /// <summary>The service's log file so far.</summary>
        public string Log
        {
            get
            {
                string file = Path.Combine(Folder, "mibeDex.Profiler.Service.log");
                if (!File.Exists(file))
                {
                    return "";
                }
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public static void WaitFor(Func<bool> done, int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                {
                    throw new TimeoutException("Waited " + seconds + " s in vain.");
                }
                Thread.Sleep(500);
            }
        }

        public void Dispose()
        {
            if (pid != 0)
            {
                try { Process.GetProcessById(pid).Kill(); } catch (ArgumentException) { }
            }
            if (Folder != null)
            {
                try { Directory.Delete(Folder, true); } catch (IOException) { }
            }
        }
    }

    /// <summary>
    /// The profiler service's jobs through ProfilerFactory over Remoting, against the running service: each test
    /// traces a SQL Server stand-in of its own.
    /// </summary>
    [Collection("Profiler database")]
    public class ProfilerServiceTests : IClassFixture<ProfilerServiceProcess>, IDisposable
    {
        private readonly ProfilerDatabaseFixture database;
        private readonly ProfilerServiceProcess service;
        private readonly IProfilerFactory factory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "profiler-traced-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer traced;
        private readonly string serverName;

        public ProfilerServiceTests(ProfilerDatabaseFixture database, ProfilerServiceProcess service)
        {
            service.Start(database);
            this.database = database;
            this.service = service;
            factory = (IProfilerFactory)Activator.GetObject(typeof(IProfilerFactory), service.Url);
            traced = new StandInServer(0, folder);
            traced.Start();
            serverName = "127.0.0.1," + traced.Port;
            Run("sa", "master", "CREATE DATABASE Orders");
            Run("sa", "Orders", "CREATE TABLE Customers (Id int PRIMARY KEY, Name nvarchar(50))");
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            traced.Dispose();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        private void Run(string login, string database, string sql)
        {
            using (SqlConnection connection = new SqlConnection("Data Source=" + serverName + ";Initial Catalog=" + database + ";User ID=" + login + ";Password=x;Connect Timeout=5"))
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        /// <summary>The traced stand-in with its database Orders, added as the UI's Add Sql Server dialog does.</summary>
        private ISqlServerDto AddServer()
        {
            ISqlServerDto server = factory.CreateSqlServer();
            server.Name = "Traced " + traced.Port;
            server.ServerName = serverName;
            server.Username = "sa";
            server.Password = "x";
            server.TracePath = service.Folder + "/traces/";
            Assert.True(factory.AddSqlServer(server));
            IDatabaseDto database = factory.CreateDatabase();
            database.Name = "Orders";
            factory.AddDatabaseTo(server, database);
            return factory.GetServerDtoByName(serverName);
        }

        /// <summary>A trace of SQL:BatchCompleted (TextData, LoginName, DatabaseName, Duration) on Orders, for logins LIKE 'ali%'.</summary>
        private ITraceDto SaveTrace(string name, int loadIntervalInSeconds)
        {
            return SaveTrace(name, loadIntervalInSeconds, "ali%");
        }

        /// <summary>The same trace, for logins LIKE loginPattern and, given textPatterns, TextData matching one of
        /// them (regular expressions), with a second event, RPC:Completed, whose definition keeps only TextData "^none$".</summary>
        private ITraceDto SaveTrace(string name, int loadIntervalInSeconds, string loginPattern, params string[] textPatterns)
        {
            IEventCategoryDto category = factory.CreateEventCategory();
            category.Name = name + " category";
            factory.SaveEventCategory(category);
            category = factory.GetAllEventCategories().Single(c => c.Name == category.Name);
            List<ISqlEventDto> batchCompleted = factory.GetAllSqlEvents().Where(e => e.Value == 12).ToList();
            IEventDefinitionDto definition = factory.CreateEventDefition();
            definition.Name = name + " batches";
            definition.Category = category;
            definition.SqlEvents = batchCompleted;
            definition.EventColumnDtos = factory.GetSqlEventColumns(batchCompleted);
            factory.SaveEventDefinition(definition);
            definition = factory.GetAllEventDefitions().Single(d => d.Name == definition.Name);

            ISqlServerDto server = AddServer();
            ITraceDto trace = factory.CreateTrace();
            trace.Name = name;
            trace.Active = true;
            trace.DateCreated = DateTime.Now;
            trace.LoadInterval = 10000;
            trace.MaxFileSize = 5;
            trace.MaxFileCount = 10;
            ITraceEventDto traceEvent = factory.CreateTraceEvent();
            traceEvent.EventDefinitionDto = definition;
            traceEvent.EventColumnDtos = definition.EventColumnDtos.Where(c => new[] { "TextData", "LoginName", "DatabaseName", "Duration" }.Contains(c.Name)).ToList();
            trace.TraceEventDtos.Add(traceEvent);
            ITraceSqlServerDto traceServer = factory.CreateTraceSqlServer();
            traceServer.SqlServerDto = server;
            traceServer.LoadIntervalInSeconds = loadIntervalInSeconds;
            trace.TraceSqlServerDtos.Add(traceServer);
            trace.DatabaseDtos.Add(server.Databases.Single());
            ITraceFilterDto filter = factory.CreateTraceFilter();
            filter.LogicalOperator = 0;
            filter.EventColumn = definition.EventColumnDtos.Single(c => c.Name == "LoginName");
            ITraceFilterItemDto item = factory.CreateTraceFilterItem();
            item.ComparisonOperator = 6;
            item.Value = loginPattern;
            filter.TraceFilterItems = new List<ITraceFilterItemDto> { item };
            trace.TraceFilterDtos.Add(filter);
            if (textPatterns.Length > 0)
            {
                ITraceFilterDto regex = factory.CreateTraceFilter();
                regex.LogicalOperator = 1;
                regex.EventColumn = definition.EventColumnDtos.Single(c => c.Name == "TextData");
                regex.TraceFilterItems = textPatterns.Select(p => { ITraceFilterItemDto i = factory.CreateTraceFilterItem(); i.ComparisonOperator = 8; i.Value = p; return i; }).ToList();
                trace.TraceFilterDtos.Add(regex);
                IEventDefinitionDto rpc = factory.CreateEventDefition();
                rpc.Name = name + " calls";
                rpc.Category = category;
                rpc.SqlEvents = factory.GetAllSqlEvents().Where(e => e.Value == 10).ToList();
                rpc.EventColumnDtos = factory.GetSqlEventColumns(rpc.SqlEvents);
                IEventDefinitionFilterDto none = factory.CreateEventDefinitionFilter();
                none.EventColumn = rpc.EventColumnDtos.Single(c => c.Name == "TextData");
                IEventDefinitionFilterItemDto noneItem = factory.CreateEventDefinitionFilterItem();
                noneItem.ComparisonOperator = 8;
                noneItem.Value = "^none$";
                none.EventDefinitionFilterItems = new List<IEventDefinitionFilterItemDto> { noneItem };
                rpc.EventFilters.Add(none);
                factory.SaveEventDefinition(rpc);
                ITraceEventDto rpcEvent = factory.CreateTraceEvent();
                rpcEvent.EventDefinitionDto = factory.GetAllEventDefitions().Single(d => d.Name == rpc.Name);
                rpcEvent.EventColumnDtos = rpcEvent.EventDefinitionDto.EventColumnDtos.Where(c => c.Name == "TextData").ToList();
                trace.TraceEventDtos.Add(rpcEvent);
            }
            factory.SaveTraceDefinition(trace);
            // the traces of this test's server (GetAllTraces maps every trace, those that other tests left too)
            return factory.GetTracesForThisServer(server).Single(t => t.Name == name);
        }

        private ITraceDto SetStatus(ITraceDto trace, int status, bool active)
        {
            trace.Status = status;
            trace.Active = active;
            return factory.SetTraceStatus(trace);
        }

        [Fact]
        public void SavedTraceIsReadBackWithItsEventFilterServerAndDatabase()
        {
            ITraceDto trace = factory.GetTraceById(SaveTrace("Saved " + traced.Port, 30).Id);

            Assert.Equal("Stopped", trace.StatusName);
            ITraceEventDto traceEvent = Assert.Single(factory.GetTraceEvents(trace));
            Assert.Equal(new[] { "DatabaseName", "Duration", "LoginName", "TextData" }, traceEvent.EventColumnDtos.Select(c => c.Name).OrderBy(n => n));
            ITraceFilterItemDto item = Assert.Single(Assert.Single(factory.GetTraceFilters(trace)).TraceFilterItems);
            Assert.Equal("ali%", item.Value);
            Assert.Equal(6, item.ComparisonOperator);
            ITraceSqlServerDto traceServer = Assert.Single(factory.GetTraceSqlServers(trace));
            Assert.Equal(serverName, traceServer.SqlServerDto.ServerName);
            Assert.Equal(30, traceServer.LoadIntervalInSeconds);
            Assert.Equal("Orders", Assert.Single(factory.GetTraceDatabases(trace)).Name);
            factory.DeleteTrace(trace);
        }

        [Fact]
        public void StartedTraceRecordsStatementsThatTheLoadTimerBringsBackFiltered()
        {
            ITraceDto trace = SetStatus(SaveTrace("Recorded " + traced.Port, 1, "ali%", "^INSERT", "COUNT"), 1, true);
            Assert.Equal("Started", trace.StatusName);

            Run("alice", "Orders", "SELECT Name FROM Customers");
            Run("alice", "Orders", "INSERT INTO Customers (Id, Name) VALUES (1, 'Alice''s shop')");
            Run("bob", "Orders", "INSERT INTO Customers (Id, Name) VALUES (2, 'Bob''s shop')");
            Run("alice", "Orders", "SELECT COUNT(*) FROM Customers");
            ProfilerServiceProcess.WaitFor(() => factory.GetTraceRawData(trace, 100).Count == 2, 60);

            List<IRawTraceDataDto> rows = factory.GetTraceRawData(trace, 100);
            Assert.All(rows, r => Assert.Equal("alice|Orders|SQL:BatchCompleted", r.LoginName + "|" + r.DatabaseName + "|" + r.EventName));
            Assert.Contains(rows, r => r.TextData == "SELECT COUNT(*) FROM Customers");
            IRawTraceDataDto filtered = Assert.Single(factory.FilterTraceData(null, null, "alice", null, null, "%INSERT%", null, trace));
            Assert.Equal("INSERT INTO Customers (Id, Name) VALUES (1, 'Alice''s shop')", filtered.TextData);

            trace = SetStatus(factory.GetTraceById(trace.Id), 0, true);
            Assert.Equal("Stopped", trace.StatusName);
            Assert.Null(trace.TraceErrors.FirstOrDefault());
            factory.DeleteTrace(trace);
        }

        [Fact]
        public void TraceFilteredOnAValueWithBracesStarts()
        {
            ITraceDto trace = SetStatus(SaveTrace("Braces " + traced.Port, 30, "{ali}%"), 1, true);

            Assert.Equal("Started", trace.StatusName);
            SetStatus(factory.GetTraceById(trace.Id), 0, false);
            factory.DeleteTrace(trace);
        }

        [Fact]
        public void StoppedTraceIsDisabledEnabledAndDeleted()
        {
            ITraceDto trace = SaveTrace("Switched " + traced.Port, 30);

            Assert.Equal("Disabled", SetStatus(trace, 0, false).ActiveStatusName);
            trace.Active = true;
            factory.EnableTrace(trace);
            Assert.Equal("Enabled", factory.GetTraceById(trace.Id).ActiveStatusName);
            factory.DeleteTrace(trace);
            Assert.DoesNotContain(factory.GetTracesForThisServer(factory.GetServerDtoByName(serverName)), t => t.Id == trace.Id);
        }

        [Fact]
        public void ScheduleDueNowStartsItsTraceFromTheScheduleTimer()
        {
            ITraceDto trace = SaveTrace("Scheduled " + traced.Port, 30);
            ITraceScheduleDto schedule = factory.CreateTraceSchedule();
            schedule.Active = true;
            schedule.ScheduleInterval = 0;
            schedule.RepeatPeriod = 1;
            schedule.StartDate = DateTime.Today;
            schedule.EndDate = DateTime.Today.AddDays(1);
            schedule.FromTime = DateTime.Today;
            schedule.ToTime = DateTime.Today.AddDays(1).AddSeconds(-1);
            trace.TraceSchedulesDtos.Add(schedule);
            factory.SaveTraceDefinition(trace);

            ProfilerServiceProcess.WaitFor(() => factory.GetTraceById(trace.Id).Status == 1, 75);
            Assert.True(factory.GetTraceById(trace.Id).StartedFromSchedule);
            SetStatus(factory.GetTraceById(trace.Id), 0, false);
            factory.DeleteTrace(trace);
        }

        [Fact]
        public void ScheduleWithoutEndDateIsReadAndKeptOpenWhenTheTraceIsSaved()
        {
            ITraceDto trace = SaveTrace("Open-ended " + traced.Port, 30);
            ITraceScheduleDto schedule = factory.CreateTraceSchedule();
            schedule.ScheduleInterval = 0;
            schedule.RepeatPeriod = 1;
            schedule.StartDate = DateTime.Today;
            schedule.EndDate = DateTime.Today.AddDays(1);
            schedule.FromTime = DateTime.Today;
            schedule.ToTime = DateTime.Today.AddSeconds(1);
            trace.TraceSchedulesDtos.Add(schedule);
            factory.SaveTraceDefinition(trace);
            // an open-ended schedule: stored without an end date
            using (SqlConnection connection = new SqlConnection(database.ConnectionString("Profiler")))
            {
                connection.Open();
                SqlCommand update = new SqlCommand("UPDATE TRACE_SCHEDULES SET EndDate = NULL WHERE TraceId = @TraceId", connection);
                update.Parameters.AddWithValue("@TraceId", trace.Id);
                Assert.Equal(1, update.ExecuteNonQuery());
            }

            trace = factory.GetTraceById(trace.Id);
            Assert.Equal(DateTime.Today, Assert.Single(factory.GetTraceSchedules(trace)).StartDate);
            factory.SaveTraceDefinition(trace);
            using (SqlConnection connection = new SqlConnection(database.ConnectionString("Profiler")))
            {
                connection.Open();
                SqlCommand query = new SqlCommand("SELECT EndDate FROM TRACE_SCHEDULES WHERE TraceId = @TraceId", connection);
                query.Parameters.AddWithValue("@TraceId", trace.Id);
                Assert.Equal(DBNull.Value, query.ExecuteScalar());
            }
            factory.DeleteTrace(trace);
        }

        [Fact]
        public void UnreachableServerIsLoggedWhileTheServiceGoesOn()
        {
            ITraceDto trace = SetStatus(SaveTrace("Unreachable " + traced.Port, 1), 1, true);
            traced.Dispose();

            ProfilerServiceProcess.WaitFor(() => service.Log.Contains("Error while loading trace data for trace " + trace.Id), 60);
            Assert.Equal("Started", factory.GetTraceById(trace.Id).StatusName);
            factory.DeleteTrace(trace);
        }

        [Fact]
        public void SqlTraceClosedOnTheServerIsReportedWhenStopped()
        {
            ITraceDto trace = SetStatus(SaveTrace("Closed " + traced.Port, 3600), 1, true);
            ProfilerServiceProcess.WaitFor(() => factory.GetTraceSqlServers(trace)[0].LastLoadDataTime != null, 60);
            // the load timer has restarted the SQL trace once; the interval keeps it from doing so again
            int sqlTraceId;
            using (SqlConnection connection = new SqlConnection(database.ConnectionString("Profiler")))
            {
                connection.Open();
                SqlCommand query = new SqlCommand("SELECT st.SqlTraceId FROM SQL_TRACES st JOIN TRACE_SQL_SERVERS ts ON st.TraceSqlServerId = ts.ID WHERE ts.TraceId = @TraceId", connection);
                query.Parameters.AddWithValue("@TraceId", trace.Id);
                sqlTraceId = Convert.ToInt32(query.ExecuteScalar());
            }
            Run("sa", "master", "exec sp_trace_setstatus " + sqlTraceId + ", 0; exec sp_trace_setstatus " + sqlTraceId + ", 2");

            trace = SetStatus(factory.GetTraceById(trace.Id), 0, true);
            Assert.Equal("Stopped", trace.StatusName);
            Assert.True(Assert.Single(trace.TraceSqlServerDtos).IncorrectSqlTraceStatus);
            factory.DeleteTrace(trace);
        }

        [Fact]
        public void FailedChangeReachesTheClientAsProfilerException()
        {
            ISqlServerDto notStored = factory.CreateSqlServer();
            notStored.ServerName = serverName + "9";
            IDatabaseDto database = factory.CreateDatabase();
            database.Name = "Nowhere";

            ProfilerException error = Assert.Throws<ProfilerException>(() => factory.AddDatabaseTo(notStored, database));
            Assert.Equal("Failed to add database:Nowhere", error.Message);
        }
    }
}
