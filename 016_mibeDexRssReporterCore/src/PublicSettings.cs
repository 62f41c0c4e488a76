using mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Settings shared by every feed in the process; the web sites change some of them per request
    /// from the feed owner's profile.
    /// </summary>
    public sealed class PublicSettings
    {
        public static readonly PublicSettings Instance = new PublicSettings();

        private PublicSettings()
        {
            this.AtomFeed = false;
            this.DefaultPooling = true;
            this.IncludeSysDatabases = false;
            this.IncludeJobsWithoutHistory = true;
            this.IncludeStepsWithoutHistory = true;
            this.DefaultConnectionTimeout = 15;
            this.DefaultCommandTimeout = 30;
            this.DefaultPacketSize = 4096;
            this.DefaultProtocol = SqlConnectionProtocolEnum.Default;
            this.MaxJobs = 100;
            this.MaxHistoryRecords = 100;
            this.MaxTableRecords = 100;
            this.FeedCopyright = string.Empty;
            this.FeedLanguage = "en-us";
            this.FeedGenerator = InternalSettings.CONNECTION_APP_NAME;
            this.FeedGeneratorUrl = string.Empty;
            this.FeedImage = null;
            // Empty: the licence store opens the product's own folder.
            this.LicenseSubFolder = string.Empty;
        }

        public bool AtomFeed { get; set; }

        public bool DefaultPooling { get; set; }

        public bool IncludeSysDatabases { get; set; }

        public bool IncludeJobsWithoutHistory { get; set; }

        public bool IncludeStepsWithoutHistory { get; set; }

        public int DefaultConnectionTimeout { get; set; }

        public int DefaultCommandTimeout { get; set; }

        public int DefaultPacketSize { get; set; }

        public SqlConnectionProtocolEnum DefaultProtocol { get; set; }

        /// <summary>
        /// Used when a feed sets no limit of its own; a negative value means no limit.
        /// </summary>
        public int MaxJobs { get; set; }

        public int MaxHistoryRecords { get; set; }

        public int MaxTableRecords { get; set; }

        public string FeedCopyright { get; set; }

        public string FeedLanguage { get; set; }

        public string FeedGenerator { get; set; }

        public string FeedGeneratorUrl { get; set; }

        public FeedImage FeedImage { get; set; }

        public string LicenseSubFolder { get; set; }
    }
}
