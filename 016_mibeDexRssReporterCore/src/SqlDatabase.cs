namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A database of a SQL Server instance, with its files and space indicators (in KB).
    /// </summary>
    public sealed class SqlDatabase : EntityBase
    {
        private SqlServer sqlServer;
        private SqlServerConnection connection;
        private SqlFileGroupCollection sqlFileGroups;
        private SqlLogFileCollection sqlLogFiles;

        public SqlDatabase(int id, string name, SqlServer sqlServer) : base(id.ToString(), name)
        {
            Init(sqlServer, null);
        }

        public SqlDatabase(string name, SqlServer sqlServer) : base(name)
        {
            Init(sqlServer, null);
        }

        /// <summary>
        /// A database reached through its own connection instead of the server's.
        /// </summary>
        public SqlDatabase(string name, SqlServer sqlServer, SqlServerConnection connection) : base(name)
        {
            Init(sqlServer, connection);
        }

        private void Init(SqlServer sqlServer, SqlServerConnection connection)
        {
            this.sqlServer = sqlServer;
            this.connection = connection;
            this.sqlFileGroups = new SqlFileGroupCollection();
            this.sqlLogFiles = new SqlLogFileCollection();
        }

        /// <summary>
        /// The database's own connection, or else the server's.
        /// </summary>
        public SqlServerConnection GetConnection()
        {
            return this.connection != null ? this.connection : this.sqlServer.Connection;
        }

        public SqlServer SqlServer
        {
            get { return this.sqlServer; }
        }

        public string FullyQualifiedNameDelimited
        {
            get { return string.Format("[{0}].[{1}]", this.sqlServer.Name, this.name); }
        }

        public SqlFileGroupCollection SqlFileGroups
        {
            get { return this.sqlFileGroups; }
        }

        public SqlLogFileCollection SqlLogFiles
        {
            get { return this.sqlLogFiles; }
        }

        public double DataFilesSize { get; set; }

        public double LogFilesSize { get; set; }

        public double DatabaseSize { get; set; }

        public double Reserved { get; set; }

        public double Unallocated { get; set; }

        public double TotalUsed { get; set; }

        public double DataUsed { get; set; }

        public double IndexesUsed { get; set; }

        public double Unused { get; set; }
    }
}
