namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A log file of a database; sizes in KB, a MaxSize of -1 means unlimited.
    /// </summary>
    public sealed class SqlLogFile : EntityBase
    {
        #region Class Members

        private string physicalName;
        private bool isPercentageGrowth;
        private FileGrowthEnum growthType;
        private double growth;
        private double size;
        private double maxSize;
        private double spaceUsed;

        #endregion

        #region Constructors

        /// <summary>
        /// A log file of the id and name.
        /// </summary>
        public SqlLogFile(int id, string name, SqlDatabase database) : base(id.ToString(), name)
        {
            this.physicalName = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The file's path on the server.
        /// </summary>
        public string PhysicalName
        {
            get { return this.physicalName; }
            set { this.physicalName = value; }
        }

        /// <summary>
        /// True when Growth is a percentage.
        /// </summary>
        public bool IsPercentageGrowth
        {
            get { return this.isPercentageGrowth; }
            set { this.isPercentageGrowth = value; }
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
