namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Version and edition of a SQL Server instance, as read by SqlQueryHelper.ReadSqlVersion.
    /// </summary>
    public sealed class SqlVersion
    {
        #region Class Members

        private string edition;
        private string fullVersion;
        private int majorVersion;
        private int minorVersion;
        private int revision;
        private int buildNumber;

        #endregion

        #region Constructors

        /// <summary>
        /// A version with empty texts and zero numbers.
        /// </summary>
        public SqlVersion()
        {
            this.edition = string.Empty;
            this.fullVersion = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The edition, e.g. Express Edition.
        /// </summary>
        public string Edition
        {
            get { return this.edition; }
            set { this.edition = value; }
        }

        /// <summary>
        /// The version as the server gives it, e.g. 10.50.1600.1.
        /// </summary>
        public string FullVersion
        {
            get { return this.fullVersion; }
            set { this.fullVersion = value; }
        }

        /// <summary>
        /// The major version number.
        /// </summary>
        public int MajorVersion
        {
            get { return this.majorVersion; }
            set { this.majorVersion = value; }
        }

        /// <summary>
        /// The minor version number.
        /// </summary>
        public int MinorVersion
        {
            get { return this.minorVersion; }
            set { this.minorVersion = value; }
        }

        /// <summary>
        /// The revision number.
        /// </summary>
        public int Revision
        {
            get { return this.revision; }
            set { this.revision = value; }
        }

        /// <summary>
        /// The build number.
        /// </summary>
        public int BuildNumber
        {
            get { return this.buildNumber; }
            set { this.buildNumber = value; }
        }

        #endregion
    }
}
