namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A database of a SQL Server instance, with its files and space indicators (in KB).
    /// </summary>
    public sealed class SqlDatabase : EntityBase
    {
        #region Class Members

        private SqlServer sqlServer;
        private SqlServerConnection connection;
        private SqlFileGroupCollection sqlFileGroups;
        private SqlLogFileCollection sqlLogFiles;
        private double dataFilesSize;
        private double logFilesSize;
        private double databaseSize;
        private double reserved;
        private double unallocated;
        private double totalUsed;
        private double dataUsed;
        private double indexesUsed;
        private double unused;

        #endregion

        #region Constructors

        /// <summary>
        /// A database of the id and name on the server.
        /// </summary>
        public SqlDatabase(int id, string name, SqlServer sqlServer) : base(id.ToString(), name)
        {
            this.Init(sqlServer, null);
        }

        /// <summary>
        /// A database of the name on the server.
        /// </summary>
        public SqlDatabase(string name, SqlServer sqlServer) : base(name)
        {
            this.Init(sqlServer, null);
        }

        /// <summary>
        /// A database reached through its own connection instead of the server's.
        /// </summary>
        public SqlDatabase(string name, SqlServer sqlServer, SqlServerConnection connection) : base(name)
        {
            this.Init(sqlServer, connection);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The database's server.
        /// </summary>
        public SqlServer SqlServer
        {
            get { return this.sqlServer; }
        }

        /// <summary>
        /// [server].[database].
        /// </summary>
        public string FullyQualifiedNameDelimited
        {
            get { return string.Format("[{0}].[{1}]", this.sqlServer.Name, this.name); }
        }

        /// <summary>
        /// The database's filegroups.
        /// </summary>
        public SqlFileGroupCollection SqlFileGroups
        {
            get { return this.sqlFileGroups; }
        }

        /// <summary>
        /// The database's log files.
        /// </summary>
        public SqlLogFileCollection SqlLogFiles
        {
            get { return this.sqlLogFiles; }
        }

        /// <summary>
        /// The size of the data files, in KB.
        /// </summary>
        public double DataFilesSize
        {
            get { return this.dataFilesSize; }
            set { this.dataFilesSize = value; }
        }

        /// <summary>
        /// The size of the log files, in KB.
        /// </summary>
        public double LogFilesSize
        {
            get { return this.logFilesSize; }
            set { this.logFilesSize = value; }
        }

        /// <summary>
        /// Data and log files together, in KB.
        /// </summary>
        public double DatabaseSize
        {
            get { return this.databaseSize; }
            set { this.databaseSize = value; }
        }

        /// <summary>
        /// The space reserved by objects, in KB.
        /// </summary>
        public double Reserved
        {
            get { return this.reserved; }
            set { this.reserved = value; }
        }

        /// <summary>
        /// The data files' space no object reserved, in KB.
        /// </summary>
        public double Unallocated
        {
            get { return this.unallocated; }
            set { this.unallocated = value; }
        }

        /// <summary>
        /// The space used by objects, in KB.
        /// </summary>
        public double TotalUsed
        {
            get { return this.totalUsed; }
            set { this.totalUsed = value; }
        }

        /// <summary>
        /// The space used by data, in KB.
        /// </summary>
        public double DataUsed
        {
            get { return this.dataUsed; }
            set { this.dataUsed = value; }
        }

        /// <summary>
        /// The space used by indexes, in KB.
        /// </summary>
        public double IndexesUsed
        {
            get { return this.indexesUsed; }
            set { this.indexesUsed = value; }
        }

        /// <summary>
        /// The space reserved but not used, in KB.
        /// </summary>
        public double Unused
        {
            get { return this.unused; }
            set { this.unused = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The database's own connection, or else the server's.
        /// </summary>
        public SqlServerConnection GetConnection()
        {
            return this.connection != null ? this.connection : this.sqlServer.Connection;
        }

        private void Init(SqlServer sqlServer, SqlServerConnection connection)
        {
            this.sqlServer = sqlServer;
            this.connection = connection;
            this.sqlFileGroups = new SqlFileGroupCollection();
            this.sqlLogFiles = new SqlLogFileCollection();
        }

        #endregion
    }
}
