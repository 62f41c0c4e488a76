namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A data file of a filegroup; sizes in KB, a MaxSize of -1 means unlimited, Growth is KB or a
    /// percentage as GrowthType says.
    /// </summary>
    public sealed class SqlDataFile : EntityBase
    {
        private SqlFileGroup fileGroup;

        public SqlDataFile(int id, string name, SqlFileGroup fileGroup) : base(id.ToString(), name)
        {
            this.fileGroup = fileGroup;
            this.PhysicalName = string.Empty;
        }

        public SqlFileGroup FileGroup
        {
            get { return this.fileGroup; }
        }

        public string PhysicalName { get; set; }

        public bool IsPrimaryFile { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsSparse { get; set; }

        public bool IsMediaReadOnly { get; set; }

        public FileGrowthEnum GrowthType { get; set; }

        public double Growth { get; set; }

        public double Size { get; set; }

        public double MaxSize { get; set; }

        public double SpaceUsed { get; set; }
    }
}
