namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A data file of a filegroup; sizes in KB, a MaxSize of -1 means unlimited, Growth is KB or a
    /// percentage as GrowthType says.
    /// </summary>
    public sealed class SqlDataFile : EntityBase
    {
        #region Class Members

        private SqlFileGroup fileGroup;
        private string physicalName;
        private bool isPrimaryFile;
        private bool isReadOnly;
        private bool isSparse;
        private bool isMediaReadOnly;
        private FileGrowthEnum growthType;
        private double growth;
        private double size;
        private double maxSize;
        private double spaceUsed;

        #endregion

        #region Constructors

        /// <summary>
        /// A data file of the id and name in the filegroup.
        /// </summary>
        public SqlDataFile(int id, string name, SqlFileGroup fileGroup) : base(id.ToString(), name)
        {
            this.fileGroup = fileGroup;
            this.physicalName = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The file's filegroup.
        /// </summary>
        public SqlFileGroup FileGroup
        {
            get { return this.fileGroup; }
        }

        /// <summary>
        /// The file's path on the server.
        /// </summary>
        public string PhysicalName
        {
            get { return this.physicalName; }
            set { this.physicalName = value; }
        }

        /// <summary>
        /// True for the database's primary file.
        /// </summary>
        public bool IsPrimaryFile
        {
            get { return this.isPrimaryFile; }
            set { this.isPrimaryFile = value; }
        }

        /// <summary>
        /// True for a read-only file.
        /// </summary>
        public bool IsReadOnly
        {
            get { return this.isReadOnly; }
            set { this.isReadOnly = value; }
        }

        /// <summary>
        /// True for a sparse file.
        /// </summary>
        public bool IsSparse
        {
            get { return this.isSparse; }
            set { this.isSparse = value; }
        }

        /// <summary>
        /// True when the file's medium is read-only.
        /// </summary>
        public bool IsMediaReadOnly
        {
            get { return this.isMediaReadOnly; }
            set { this.isMediaReadOnly = value; }
        }

        /// <summary>
        /// Whether Growth is KB or a percentage.
        /// </summary>
        public FileGrowthEnum GrowthType
        {
            get { return this.growthType; }
            set { this.growthType = value; }
        }

        /// <summary>
        /// The growth step, in KB or percent.
        /// </summary>
        public double Growth
        {
            get { return this.growth; }
            set { this.growth = value; }
        }

        /// <summary>
        /// The file's size in KB.
        /// </summary>
        public double Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        /// <summary>
        /// The largest size in KB; -1 means unlimited.
        /// </summary>
        public double MaxSize
        {
            get { return this.maxSize; }
            set { this.maxSize = value; }
        }

        /// <summary>
        /// The space used in KB.
        /// </summary>
        public double SpaceUsed
        {
            get { return this.spaceUsed; }
            set { this.spaceUsed = value; }
        }

        #endregion
    }
}
