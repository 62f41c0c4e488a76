using mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Settings shared by every feed in the process; the web sites change some of them per request
    /// from the feed owner's profile.
    /// </summary>
    public sealed class PublicSettings
    {
        #region Class Members

        /// <summary>
        /// The settings of the process.
        /// </summary>
        public static readonly PublicSettings Instance = new PublicSettings();

        private bool atomFeed;
        private bool defaultPooling;
        private bool includeSysDatabases;
        private bool includeJobsWithoutHistory;
        private bool includeStepsWithoutHistory;
        private int defaultConnectionTimeout;
        private int defaultCommandTimeout;
        private int defaultPacketSize;
        private SqlConnectionProtocolEnum defaultProtocol;
        private int maxJobs;
        private int maxHistoryRecords;
        private int maxTableRecords;
        private string feedCopyright;
        private string feedLanguage;
        private string feedGenerator;
        private string feedGeneratorUrl;
        private FeedImage feedImage;
        private string licenseSubFolder;

        #endregion

        #region Constructors

        private PublicSettings()
        {
            this.atomFeed = false;
            this.defaultPooling = true;
            this.includeSysDatabases = false;
            this.includeJobsWithoutHistory = true;
            this.includeStepsWithoutHistory = true;
            this.defaultConnectionTimeout = 15;
            this.defaultCommandTimeout = 30;
            this.defaultPacketSize = 4096;
            this.defaultProtocol = SqlConnectionProtocolEnum.Default;
            this.maxJobs = 100;
            this.maxHistoryRecords = 100;
            this.maxTableRecords = 100;
            this.feedCopyright = string.Empty;
            this.feedLanguage = "en-us";
            this.feedGenerator = InternalSettings.CONNECTION_APP_NAME;
            this.feedGeneratorUrl = string.Empty;
            this.feedImage = null;
            this.licenseSubFolder = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Feeds are written as Atom 1.0 instead of RSS 2.0.
        /// </summary>
        public bool AtomFeed
        {
            get { return this.atomFeed; }
            set { this.atomFeed = value; }
        }

        /// <summary>
        /// Connections to the monitored servers are pooled.
        /// </summary>
        public bool DefaultPooling
        {
            get { return this.defaultPooling; }
            set { this.defaultPooling = value; }
        }

        /// <summary>
        /// The system databases are listed too.
        /// </summary>
        public bool IncludeSysDatabases
        {
            get { return this.includeSysDatabases; }
            set { this.includeSysDatabases = value; }
        }

        /// <summary>
        /// Jobs that never ran are listed too.
        /// </summary>
        public bool IncludeJobsWithoutHistory
        {
            get { return this.includeJobsWithoutHistory; }
            set { this.includeJobsWithoutHistory = value; }
        }

        /// <summary>
        /// Job steps that never ran are listed too.
        /// </summary>
        public bool IncludeStepsWithoutHistory
        {
            get { return this.includeStepsWithoutHistory; }
            set { this.includeStepsWithoutHistory = value; }
        }

        /// <summary>
        /// Seconds a connection to a monitored server may take to open.
        /// </summary>
        public int DefaultConnectionTimeout
        {
            get { return this.defaultConnectionTimeout; }
            set { this.defaultConnectionTimeout = value; }
        }

        /// <summary>
        /// Seconds a query may run.
        /// </summary>
        public int DefaultCommandTimeout
        {
            get { return this.defaultCommandTimeout; }
            set { this.defaultCommandTimeout = value; }
        }

        /// <summary>
        /// The network packet size of the connections.
        /// </summary>
        public int DefaultPacketSize
        {
            get { return this.defaultPacketSize; }
            set { this.defaultPacketSize = value; }
        }

        /// <summary>
        /// The network protocol of the connections.
        /// </summary>
        public SqlConnectionProtocolEnum DefaultProtocol
        {
            get { return this.defaultProtocol; }
            set { this.defaultProtocol = value; }
        }

        /// <summary>
        /// Used when a feed sets no limit of its own; a negative value means no limit.
        /// </summary>
        public int MaxJobs
        {
            get { return this.maxJobs; }
            set { this.maxJobs = value; }
        }

        /// <summary>
        /// History records a feed shows when it sets no limit of its own.
        /// </summary>
        public int MaxHistoryRecords
        {
            get { return this.maxHistoryRecords; }
            set { this.maxHistoryRecords = value; }
        }

        /// <summary>
        /// Rows a feed shows when it sets no limit of its own.
        /// </summary>
        public int MaxTableRecords
        {
            get { return this.maxTableRecords; }
            set { this.maxTableRecords = value; }
        }

        /// <summary>
        /// The copyright text of the feeds.
        /// </summary>
        public string FeedCopyright
        {
            get { return this.feedCopyright; }
            set { this.feedCopyright = value; }
        }

        /// <summary>
        /// The language of the feeds.
        /// </summary>
        public string FeedLanguage
        {
            get { return this.feedLanguage; }
            set { this.feedLanguage = value; }
        }

        /// <summary>
        /// The generator the feeds name.
        /// </summary>
        public string FeedGenerator
        {
            get { return this.feedGenerator; }
            set { this.feedGenerator = value; }
        }

        /// <summary>
        /// The generator's address.
        /// </summary>
        public string FeedGeneratorUrl
        {
            get { return this.feedGeneratorUrl; }
            set { this.feedGeneratorUrl = value; }
        }

        /// <summary>
        /// The image of the feeds, or null.
        /// </summary>
        public FeedImage FeedImage
        {
            get { return this.feedImage; }
            set { this.feedImage = value; }
        }

        /// <summary>
        /// The licence store's folder; empty: the licence store opens the product's own folder.
        /// </summary>
        public string LicenseSubFolder
        {
            get { return this.licenseSubFolder; }
            set { this.licenseSubFolder = value; }
        }

        #endregion
    }
}
