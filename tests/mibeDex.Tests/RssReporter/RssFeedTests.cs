using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using mibeDex.RssReporter.Core;
using SqlServerStandIn;
using Xunit;

namespace mibeDex.Tests.RssReporter
{
    /// <summary>The SQL Server stand-in with msdb's job tables filled by this script; a database's file views are the
    /// stand-in's own (one data file, no log file).</summary>
    public sealed class RssServerFixture : IDisposable
    {
        public const string JobA = "6a0c1f3e-1b2c-4d5e-8f90-a1b2c3d4e5f6";
        public const string JobB = "7b1d2e4f-2c3d-4e5f-9a01-b2c3d4e5f607";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rssfeeds-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;

        public RssServerFixture()
        {
            server = new StandInServer(0, folder);
            server.Start();
            Run("master", "CREATE DATABASE msdb; CREATE DATABASE Sales");
            Run("msdb", @"
CREATE TABLE dbo.sysjobs (job_id uniqueidentifier, name sysname, description nvarchar(512), owner_sid varbinary(85), enabled tinyint,
  originating_server_id int, start_step_id int, category_id int, notify_level_eventlog int, notify_level_email int,
  notify_level_netsend int, notify_level_page int, notify_email_operator_id int, notify_netsend_operator_id int,
  notify_page_operator_id int, delete_level int, date_created datetime, date_modified datetime);
CREATE TABLE dbo.systargetservers (server_id int, server_name sysname);
CREATE TABLE dbo.syscategories (category_id int, name sysname);
CREATE TABLE dbo.sysoperators (id int, name sysname);
CREATE TABLE dbo.sysjobsteps (job_id uniqueidentifier, step_id int, step_uid uniqueidentifier, step_name sysname, subsystem nvarchar(40),
  command nvarchar(max), cmdexec_success_code int, on_success_action tinyint, on_success_step_id int, on_fail_action tinyint,
  on_fail_step_id int, database_name sysname, database_user_name sysname, retry_attempts int, retry_interval int,
  output_file_name nvarchar(200), last_run_outcome int, last_run_retries int, last_run_date int, last_run_time int, last_run_duration int);
CREATE TABLE dbo.sysjobhistory (instance_id int, job_id uniqueidentifier, step_id int, step_name sysname, message nvarchar(4000),
  sql_severity int, run_status int, run_date int, run_time int, run_duration int, operator_id_emailed int, operator_id_netsent int,
  operator_id_paged int, retries_attempted int, server sysname);
INSERT INTO dbo.syscategories VALUES (3, 'Database Maintenance');
INSERT INTO dbo.sysoperators VALUES (1, 'DBA team');
INSERT INTO dbo.sysjobs VALUES ('" + JobA + @"', 'Nightly backup', 'Backs up Sales', 0x01, 1, 0, 1, 3, 0, 2, 0, 0, 1, 0, 0, 0,
  '2024-01-02 03:04:05', '2024-02-03 04:05:06');
INSERT INTO dbo.sysjobs VALUES ('" + JobB + @"', 'Index rebuild', '', 0x01, 0, 0, 1, 3, 0, 0, 0, 0, 0, 0, 0, 0,
  '2024-01-02 03:04:05', '2024-01-02 03:04:05');
INSERT INTO dbo.sysjobsteps VALUES ('" + JobA + @"', 1, '11111111-2222-3333-4444-555555555555', 'Back up', 'TSQL', 'BACKUP DATABASE Sales', 0,
  3, 0, 2, 0, 'Sales', '', 0, 0, '', 1, 0, 20240301, 10000, 105);
INSERT INTO dbo.sysjobsteps VALUES ('" + JobA + @"', 2, '21111111-2222-3333-4444-555555555555', 'Verify', 'TSQL', 'RESTORE VERIFYONLY', 0,
  1, 0, 2, 0, 'master', '', 0, 0, '', 0, 0, 20240301, 10145, 20);
INSERT INTO dbo.sysjobhistory VALUES (1, '" + JobA + @"', 1, 'Back up', 'Step 1 ok', 0, 1, 20240229, 10000, 100, 0, 0, 0, 0, 'SRV');
INSERT INTO dbo.sysjobhistory VALUES (2, '" + JobA + @"', 2, 'Verify', 'Step 2 ok', 0, 1, 20240229, 10140, 10, 0, 0, 0, 0, 'SRV');
INSERT INTO dbo.sysjobhistory VALUES (3, '" + JobA + @"', 0, '(Job outcome)', 'The job succeeded.', 0, 1, 20240229, 10000, 150, 1, 0, 0, 0, 'SRV');
INSERT INTO dbo.sysjobhistory VALUES (4, '" + JobA + @"', 1, 'Back up', 'Step 1 ok', 0, 1, 20240301, 10000, 105, 0, 0, 0, 0, 'SRV');
INSERT INTO dbo.sysjobhistory VALUES (5, '" + JobA + @"', 2, 'Verify', 'Media is damaged', 16, 0, 20240301, 10145, 20, 0, 0, 0, 1, 'SRV');
INSERT INTO dbo.sysjobhistory VALUES (6, '" + JobA + @"', 0, '(Job outcome)', 'The job failed.', 0, 0, 20240301, 10000, 205, 1, 0, 0, 0, 'SRV');");
            Run("Sales", @"
CREATE TABLE dbo.Orders (Id int, Customer nvarchar(50), Amount decimal(10,2), Placed datetime, Photo varbinary(max));
INSERT INTO dbo.Orders VALUES (1, 'Smith & Sons', 12.50, '2024-03-01 10:00:00', 0x01);
INSERT INTO dbo.Orders VALUES (2, 'Jones', 99.00, '2024-03-02 11:00:00', NULL);");
        }

        public string ConnectionString
        {
            get { return "Data Source=127.0.0.1," + server.Port + ";User ID=sa;Password=x;Connect Timeout=3"; }
        }

        public SqlServer CreateServer()
        {
            // SQL login with the PublicSettings defaults (TCP/IP without a network library).
            return new SqlServer("SRV", new SqlServerConnection("127.0.0.1," + server.Port, "sa", "x"));
        }

        private void Run(string database, string script)
        {
            using (SqlConnection c = new SqlConnection(ConnectionString + ";Initial Catalog=" + database))
            {
                c.Open();
                new SqlCommand(script, c).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
            Directory.Delete(folder, true);
        }
    }

    public class RssFeedTests : IClassFixture<RssServerFixture>
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private readonly RssServerFixture fixture;

        public RssFeedTests(RssServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Writes the feed as RSS 2.0 and as Atom 1.0 and returns the item titles and bodies of each (title|body, spaces as
        /// spaces), checking that both hold the same items and that the suspended form holds one "Suspended" item.</summary>
        private static string[][] Write(Feed feed)
        {
            feed.HeaderLink = "http://localhost/feed";
            string[][] result = new string[2][];
            for (int i = 0; i < 2; i++)
            {
                feed.GenerateAtomFeed = i == 1;
                XDocument doc = XDocument.Parse(feed.CreateFeed());
                result[i] = i == 0
                    ? doc.Descendants("item").Select(e => e.Element("title").Value + "|" + e.Elements().Last(x => x.Name.LocalName == "encoded").Value.Replace("&nbsp;", " ")).ToArray()
                    : doc.Descendants(Atom + "entry").Select(e => e.Element(Atom + "title").Value + "|" + e.Element(Atom + "content").Value.Replace("&nbsp;", " ")).ToArray();
                XDocument suspended = XDocument.Parse(feed.CreateSuspendedFeed());
                Assert.Equal("Suspended", suspended.Descendants(i == 0 ? (XName)"item" : Atom + "entry").Single().Elements().First(x => x.Name.LocalName == "title").Value);
            }
            Assert.Equal(result[0], result[1]);
            return result;
        }

        [Fact]
        public void QueryFeedWritesOneItemPerRowAndNamesUnsupportedColumns()
        {
            SqlServer server = fixture.CreateServer();
            // Built as ReadDatabase builds it: GetDatabase also reads the file sizes, which the stand-in cannot (see below).
            QueryFeed feed = new QueryFeed("Orders", new SqlDatabase("Sales", server));
            feed.Query = "select Id, Customer, Amount, Placed, Photo from dbo.Orders order by Id";
            feed.ShowUnsupportedFields = true;
            feed.TitleFields = "Customer";
            feed.ReadDefinition();
            string[] items = Write(feed)[0];
            Assert.Equal(new[] { "Unsupported Fields", "Smith & Sons", "Jones" }, items.Select(s => s.Split('|')[0]));
            Assert.Contains("<b>Photo</b>", items[0]);
            Assert.Contains("12.50", items[1]);
            Assert.DoesNotContain("Customer", items[1]);
        }

        [Fact]
        public void ServerListsItsUserDatabases()
        {
            SqlServer server = fixture.CreateServer();
            server.CollectDatabases(false);
            Assert.Equal(new[] { "Sales" }, server.SqlDatabases.Select(d => d.Name));
        }

        /// <summary>The stand-in cannot run msdb's job query (RIGHT(), SUSER_SNAME(sid)): the jobs are not read, and only
        /// the suspended summaries, which read nothing, are written.</summary>
        [Fact]
        public void JobFeedsTakeTheErrorPathWhenMsdbCannotBeRead()
        {
            SqlServer server = fixture.CreateServer();
            RssException e = Assert.Throws<RssException>(() => server.CollectJobs(RssServerFixture.JobA, JobInquiryLevelEnum.LastExecution));
            Assert.StartsWith("Failed to get SQL Jobs", e.FullMessage);
            Assert.IsType<SqlException>(e.InnerException.InnerException);
            Assert.Empty(server.SqlJobs);
            foreach (Feed feed in new Feed[] { new JobLastExecutionSummaryFeed(server, "Status"), new JobDefinitionSummaryFeed(server, "Owner") })
            {
                Assert.Empty(Write(feed)[0]);
            }
        }

        /// <summary>The stand-in's file views do not hold what the size queries read (bit flags, FILEPROPERTY(), log files,
        /// allocation units) and it has no table variables: a database's sizes and the all-databases summary are not read.</summary>
        [Fact]
        public void SizeFeedsTakeTheErrorPathWhenFileSizesCannotBeRead()
        {
            SqlServer server = fixture.CreateServer();
            RssException e = Assert.Throws<RssException>(() => server.GetDatabase("Sales"));
            Assert.Equal("Failed to read SQL Database Server properties for 'Sales'.", e.Message);
            Assert.NotNull(e.InnerException);
            e = Assert.Throws<RssException>(() => server.CollectDatabases(true));
            Assert.Equal("Failed to get SQL databases for 'SRV'.", e.Message);
            Assert.Empty(Write(new DatabaseSizeSummaryFeed(server, "DatabaseSize"))[0]);
        }

        /// <summary>The feeds the stand-in cannot fill, from entities as SqlQueryHelper makes them (the jobs as of the script's
        /// msdb rows).</summary>
        [Fact]
        public void JobAndSizeFeedsWriteTheirItems()
        {
            SqlServer server = fixture.CreateServer();
            SqlJob job = new SqlJob(RssServerFixture.JobA, "Nightly backup", server) { EmailNotificationLevel = JobActionEnum.Failure, EmailOperator = "DBA team" };
            SqlJobStep step = new SqlJobStep(1, "Back up", job) { StepUid = Guid.NewGuid().ToString(), Command = "BACKUP DATABASE Sales", OnSuccessAction = JobStepCompletionActionEnum.GoToNextStep };
            job.Steps.Add(step);
            job.Steps.Add(new SqlJobStep(2, "Verify", job) { StepUid = Guid.NewGuid().ToString() });
            SqlHistorySession run = new SqlHistorySession(6);
            run.History.Add(new SqlHistory(6, 0, job) { RunDate = new DateTime(2024, 3, 1, 1, 0, 0), RunDuration = new TimeSpan(0, 2, 5), RunStatus = JobStatusEnum.Failed, Message = "The job failed." });
            run.History.Add(new SqlHistory(4, 1, job) { RunDate = new DateTime(2024, 3, 1, 1, 0, 0), RunStatus = JobStatusEnum.Succeeded, Message = "Step 1 ok", Step = step });
            job.HistorySessions.Add(run);
            job.LastHistory = run.History[0];
            server.SqlJobs.Add(job);
            server.SqlJobs.Add(new SqlJob(RssServerFixture.JobB, "Index rebuild", server));

            string[] items = Write(new JobLastExecutionSummaryFeed(server, "Duration, Status, Message"))[0];
            Assert.Equal(2, items.Length);
            Assert.Contains("00:02:05", items[0]);
            Assert.Contains("color: Red", items[0]);
            Assert.Equal("Index rebuild|There is no history for this job.", items[1]);
            items = Write(new JobHistorySummaryFeed(job, "Status, Message"))[0];
            Assert.Contains("The job failed.", items.Single());
            items = Write(new JobHistoryFeed(job, 6, "Status, Message"))[0];
            Assert.Equal(new[] { "Step 1: Back up", "Step 2: Verify" }, items.Select(s => s.Split('|')[0]));
            Assert.Contains("Step 1 ok", items[0]);
            Assert.EndsWith("|There is no history for this step.", items[1]);
            items = Write(new JobDefinitionSummaryFeed(server, "EmailEvent, EmailOperator, StartingStep"))[0];
            Assert.Contains("When the job fails", items[0]);
            Assert.Contains("DBA team", items[0]);
            items = Write(new JobDefinitionFeed(job, "Command, OnSuccessAction, LastRunStatus"))[0];
            Assert.Contains("BACKUP DATABASE Sales", items[0]);
            Assert.Contains("Go to the next step", items[0]);
            Assert.Contains("Unknown", items[1]);

            SqlDatabase db = new SqlDatabase(5, "Sales", server) { DataFilesSize = 10240, LogFilesSize = 2048, DatabaseSize = 12288, Reserved = 6400 };
            SqlFileGroup fg = new SqlFileGroup(1, "PRIMARY", db);
            fg.SqlDataFiles.Add(new SqlDataFile(1, "Sales_data", fg) { Size = 10240, MaxSize = -1, GrowthType = FileGrowthEnum.Percentage, Growth = 10 });
            db.SqlFileGroups.Add(fg);
            db.SqlLogFiles.Add(new SqlLogFile(2, "Sales_log", db) { Size = 2048, MaxSize = 20480, GrowthType = FileGrowthEnum.KB, Growth = 1024 });
            items = Write(new DatabaseSizeFeed(db))[0];
            Assert.Equal(new[] { "[SRV].[Sales]", "Filegroup: [PRIMARY]", "Data File: [PRIMARY].[Sales_data]", "Log File: [Sales_log]" }, items.Select(s => s.Split('|')[0]));
            Assert.Contains("12.00 MB", items[0]);
            Assert.Contains("Yes, by 10%", items[2]);
            Assert.Contains("Limited to 20.00 MB", items[3]);
            server.SqlDatabases.Add(db);
            Assert.Contains("6.25 MB", Write(new DatabaseSizeSummaryFeed(server, "ReservedSpace"))[0].Single());
        }
    }
}
