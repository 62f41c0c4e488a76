namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A monitored SQL Server instance: its connection, and the databases and jobs read from it.
    /// </summary>
    public sealed class SqlServer : EntityBase
    {
        private string displayName;
        private SqlServerConnection connection;
        private SqlVersion version;
        private SqlDatabaseCollection sqlDatabases;
        private SqlJobCollection sqlJobs;

        /// <summary>
        /// The name is the server as connected to; the display name starts equal to it.
        /// </summary>
        public SqlServer(string name, SqlServerConnection connection) : base(name)
        {
            this.displayName = name;
            this.connection = connection;
            this.version = new SqlVersion();
            this.sqlDatabases = new SqlDatabaseCollection();
            this.sqlJobs = new SqlJobCollection();
        }

        /// <summary>
        /// Name shown in feed titles; an empty value falls back to the server name.
        /// </summary>
        public string DisplayName
        {
            get { return string.IsNullOrEmpty(this.displayName) ? this.name : this.displayName; }
            set { this.displayName = value; }
        }

        public SqlServerConnection Connection
        {
            get { return this.connection; }
        }

        public SqlVersion Version
        {
            get { return this.version; }
        }

        public SqlDatabaseCollection SqlDatabases
        {
            get { return this.sqlDatabases; }
        }

        public SqlJobCollection SqlJobs
        {
            get { return this.sqlJobs; }
        }

        /// <summary>
        /// Reads the databases of the server; with the size, each database also gets its file sizes
        /// and space usage (summary of all databases, system databases left out).
        /// </summary>
        public void CollectDatabases(bool includeSize)
        {
            if (includeSize)
            {
                SqlQueryHelper.ReadDatabasesAndSize(this);
            }
            else
            {
                this.sqlDatabases.Clear();
                SqlQueryHelper.ReadDatabases(this);
            }
        }

        /// <summary>
        /// Reads all the jobs of the server from msdb, with what the inquiry level asks for.
        /// </summary>
        public void CollectJobs(JobInquiryLevelEnum inquiryLevel)
        {
            this.CollectJobs(null, inquiryLevel);
        }

        /// <summary>
        /// Reads one job (all jobs when the id is empty) from msdb.
        /// </summary>
        public void CollectJobs(string jobId, JobInquiryLevelEnum inquiryLevel)
        {
            this.sqlJobs = SqlQueryHelper.ReadJobs(this, jobId, inquiryLevel);
        }

        /// <summary>
        /// Reads a database of the server with its filegroups, files and space usage.
        /// </summary>
        public SqlDatabase GetDatabase(string name)
        {
            return SqlQueryHelper.ReadDatabase(name, true, this, null);
        }
    }
}
