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
    /// <summary>The SQL Server stand-in with msdb's job tables filled by this script; a database's files and storage are
    /// the stand-in's own (one data file, no log file).</summary>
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
CREATE INDEX IX_Orders_Customer ON dbo.Orders (Customer);
INSERT INTO dbo.Orders VALUES (1, 'Smith & Sons', 12.50, '2024-03-01 10:00:00', 0x01);
INSERT INTO dbo.Orders VALUES (2, 'Jones', 99.00, '2024-03-02 11:00:00', NULL);");
        }

        public string ConnectionString
        {
            get { return "Data Source=127.0.0.1," + server.Port + ";User ID=sa;Password=x;Connect Timeout=3"; }
        }

        public long FileLength(string database)
        {
            return new FileInfo(Path.Combine(folder, database + ".sqlite")).Length;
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
            QueryFeed feed = new QueryFeed("Orders", server.GetDatabase("Sales"));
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

        /// <summary>The job feeds from msdb's rows as CollectJobs reads them (steps and runs, as the program's feeds ask).</summary>
        [Fact]
        public void JobFeedsWriteTheJobsReadFromMsdb()
        {
            SqlServer server = fixture.CreateServer();
            server.CollectJobs(JobInquiryLevelEnum.LastExecution);
            SqlJob job = server.SqlJobs.GetElementById(RssServerFixture.JobA);
            Assert.Equal("sa", job.Owner);

            string[] items = Write(new JobLastExecutionSummaryFeed(server, "Duration, Status, Message"))[0];
            Assert.Equal(2, items.Length);
            Assert.Contains("00:02:05", items[0]);
            Assert.Contains("color: Red", items[0]);
            Assert.Equal("Index rebuild|There is no history for this job.", items[1]);
            items = Write(new JobHistorySummaryFeed(job, "Duration, Status, Message"))[0];
            Assert.Equal(2, items.Length);
            Assert.Contains("The job failed.", items[0]);
            Assert.Contains("00:01:50", items[1]);
            items = Write(new JobHistoryFeed(job, 6, "Status, Message"))[0];
            Assert.Equal(new[] { "Step 1: Back up", "Step 2: Verify" }, items.Select(s => s.Split('|')[0]));
            Assert.Contains("Step 1 ok", items[0]);
            Assert.Contains("Media is damaged", items[1]);
            items = Write(new JobDefinitionSummaryFeed(server, "Owner, EmailEvent, EmailOperator, StartingStep"))[0];
            Assert.Contains("When the job fails", items[0]);
            Assert.Contains("DBA team", items[0]);
            items = Write(new JobDefinitionFeed(job, "Command, OnSuccessAction, LastRunStatus"))[0];
            Assert.Contains("BACKUP DATABASE Sales", items[0]);
            Assert.Contains("Go to the next step", items[0]);
            Assert.Contains("Failed", items[1]);
        }

        /// <summary>A server without msdb: the jobs are not read, and the error names the failure.</summary>
        [Fact]
        public void JobsAreNotReadWithoutMsdb()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rssempty-" + Guid.NewGuid().ToString("N"));
            using (StandInServer empty = new StandInServer(0, folder))
            {
                empty.Start();
                SqlServer server = new SqlServer("SRV", new SqlServerConnection("127.0.0.1," + empty.Port, "sa", "x"));
                RssException e = Assert.Throws<RssException>(() => server.CollectJobs(JobInquiryLevelEnum.LastExecution));
                Assert.StartsWith("Failed to get SQL Jobs for 'SRV'.", e.FullMessage);
                Assert.Empty(server.SqlJobs);
                SqlConnection.ClearAllPools();
            }
            Directory.Delete(folder, true);
        }

        /// <summary>The size feeds from the database's file, partitions and allocation units as the stand-in's SQLite file
        /// holds them (one data file, no log file), the server's list of user databases, and the summary of all databases.</summary>
        [Fact]
        public void SizeFeedsWriteTheFileSizesOfTheDatabase()
        {
            SqlServer server = fixture.CreateServer();
            SqlDatabase db = server.GetDatabase("Sales");
            double kb = Math.Ceiling(fixture.FileLength("Sales") / 8192.0) * 8;
            Assert.Equal(kb, db.DatabaseSize);
            Assert.True(db.DataUsed > 0 && db.IndexesUsed > 0 && db.Reserved == db.DataUsed + db.IndexesUsed + db.Unused && db.Reserved <= kb);
            Assert.Empty(db.SqlLogFiles);
            DatabaseSizeFeed size = new DatabaseSizeFeed(db);
            string[] items = Write(size)[0];
            Assert.Equal(new[] { "[SRV].[Sales]", "Filegroup: [PRIMARY]", "Data File: [PRIMARY].[Sales]" }, items.Select(s => s.Split('|')[0]));
            Assert.Equal(3, XDocument.Parse(size.CreateFeed()).Descendants(Atom + "entry").Select(e => e.Element(Atom + "id").Value).Distinct().Count());
            Assert.Contains(string.Format("{0:N} KB", kb), items[0]);

            // The server's user databases, listed without sizes (as the workspace lists them) and with them.
            server.CollectDatabases(false);
            Assert.Equal(new[] { "Sales" }, server.SqlDatabases.Select(d => d.Name));
            server.CollectDatabases(true);
            SqlDatabase all = server.SqlDatabases.Single();
            Assert.Equal(new object[] { "Sales", db.DatabaseSize, db.Reserved, db.DataUsed, db.IndexesUsed }, new object[] { all.Name, all.DatabaseSize, all.Reserved, all.DataUsed, all.IndexesUsed });
            string summary = Write(new DatabaseSizeSummaryFeed(server, "DatabaseSize, ReservedSpace"))[0].Single();
            Assert.StartsWith("Sales|", summary);
            Assert.Contains(string.Format("{0:N} KB", db.Reserved), summary);
        }
    }
}
