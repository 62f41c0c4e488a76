namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A log file of a database; sizes in KB, a MaxSize of -1 means unlimited.
    /// </summary>
    public sealed class SqlLogFile : EntityBase
    {

        public SqlLogFile(int id, string name, SqlDatabase database) : base(id.ToString(), name)
        {
            this.PhysicalName = string.Empty;
        }

        public string PhysicalName { get; set; }

        public bool IsPercentageGrowth { get; set; }

        public FileGrowthEnum GrowthType { get; set; }

        public double Growth { get; set; }

        public double Size { get; set; }

        public double MaxSize { get; set; }

        public double SpaceUsed { get; set; }
    }
}
