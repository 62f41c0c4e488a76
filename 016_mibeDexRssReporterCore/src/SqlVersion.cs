namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Version and edition of a SQL Server instance, as read by SqlQueryHelper.ReadSqlVersion.
    /// </summary>
    public sealed class SqlVersion
    {
        public SqlVersion()
        {
            this.Edition = string.Empty;
            this.FullVersion = string.Empty;
        }

        public string Edition { get; set; }

        public string FullVersion { get; set; }

        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        public int Revision { get; set; }

        public int BuildNumber { get; set; }
    }
}
