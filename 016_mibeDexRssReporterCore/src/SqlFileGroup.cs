namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A filegroup of a database; its space indicators (KB) are the sums over its data files.
    /// </summary>
    public sealed class SqlFileGroup : EntityBase
    {
        private SqlDataFileCollection sqlDataFiles;

        public SqlFileGroup(int id, string name, SqlDatabase database) : base(id.ToString(), name)
        {
            this.sqlDataFiles = new SqlDataFileCollection();
        }

        public SqlDataFileCollection SqlDataFiles
        {
            get { return this.sqlDataFiles; }
        }

        public bool IsFileStream { get; set; }

        public bool IsMemoryOptimized { get; set; }

        public bool IsDefault { get; set; }

        public bool IsReadOnly { get; set; }

        public double SpaceReserved { get; set; }

        public double SpaceUsed { get; set; }
    }
}
