namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A filegroup of a database; its space indicators (KB) are the sums over its data files.
    /// </summary>
    public sealed class SqlFileGroup : EntityBase
    {
        #region Class Members

        private SqlDataFileCollection sqlDataFiles;
        private bool isFileStream;
        private bool isMemoryOptimized;
        private bool isDefault;
        private bool isReadOnly;
        private double spaceReserved;
        private double spaceUsed;

        #endregion

        #region Constructors

        /// <summary>
        /// A filegroup of the id and name, with no data files.
        /// </summary>
        public SqlFileGroup(int id, string name, SqlDatabase database) : base(id.ToString(), name)
        {
            this.sqlDataFiles = new SqlDataFileCollection();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The filegroup's data files.
        /// </summary>
        public SqlDataFileCollection SqlDataFiles
        {
            get { return this.sqlDataFiles; }
        }

        /// <summary>
        /// True for a FILESTREAM filegroup.
        /// </summary>
        public bool IsFileStream
        {
            get { return this.isFileStream; }
            set { this.isFileStream = value; }
        }

        /// <summary>
        /// True for a memory-optimized filegroup.
        /// </summary>
        public bool IsMemoryOptimized
        {
            get { return this.isMemoryOptimized; }
            set { this.isMemoryOptimized = value; }
        }

        /// <summary>
        /// True for the database's default filegroup.
        /// </summary>
        public bool IsDefault
        {
            get { return this.isDefault; }
            set { this.isDefault = value; }
        }

        /// <summary>
        /// True for a read-only filegroup.
        /// </summary>
        public bool IsReadOnly
        {
            get { return this.isReadOnly; }
            set { this.isReadOnly = value; }
        }

        /// <summary>
        /// The space reserved by its data files, in KB.
        /// </summary>
        public double SpaceReserved
        {
            get { return this.spaceReserved; }
            set { this.spaceReserved = value; }
        }

        /// <summary>
        /// The space used in its data files, in KB.
        /// </summary>
        public double SpaceUsed
        {
            get { return this.spaceUsed; }
            set { this.spaceUsed = value; }
        }

        #endregion
    }
}
