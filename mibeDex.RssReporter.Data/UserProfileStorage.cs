using System;
using mibeDex.RssReporter.Core;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// How a user's feeds are written; a user without a stored profile has the defaults.
    /// </summary>
    [Serializable]
    public sealed class UserProfileStorage
    {
        #region Fields

        private int userId;
        private bool isAtomFeed;
        private bool isFriendlyUrl;
        private bool includeStepCommand;
        private bool includeJobWithoutHistory;
        private bool generateSortingFields;
        private bool generateFilteringFields;
        private bool linkSummaryItemsToFeeds;
        private string feedCopyright;
        private string feedImage;
        private string feedImageUrl;
        private string feedGenerator;
        private string feedGeneratorUrl;
        private int maxJobs;
        private int maxHistoryRecords;

        #endregion

        #region Constructors

        /// <summary>
        /// The default profile of the given user.
        /// </summary>
        public UserProfileStorage(int userId)
        {
            this.userId = userId;
            this.isAtomFeed = PublicSettings.Instance.AtomFeed;
            this.isFriendlyUrl = true;
            this.includeStepCommand = false;
            this.includeJobWithoutHistory = PublicSettings.Instance.IncludeJobsWithoutHistory;
            this.generateSortingFields = true;
            this.generateFilteringFields = true;
            this.linkSummaryItemsToFeeds = true;
            this.feedCopyright = PublicSettings.Instance.FeedCopyright;
            this.feedImage = string.Empty;
            this.feedImageUrl = string.Empty;
            this.feedGenerator = PublicSettings.Instance.FeedGenerator;
            this.feedGeneratorUrl = PublicSettings.Instance.FeedGeneratorUrl;
            this.maxJobs = -1;
            this.maxHistoryRecords = -1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The id of the user the profile belongs to.
        /// </summary>
        public int UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }

        /// <summary>
        /// Feeds are written as Atom 1.0 when set, else as RSS 2.0.
        /// </summary>
        public bool IsAtomFeed
        {
            get { return this.isAtomFeed; }
            set { this.isAtomFeed = value; }
        }

        /// <summary>
        /// Feed links are friendly (routed) URLs when set, else feed.aspx query strings.
        /// </summary>
        public bool IsFriendlyUrl
        {
            get { return this.isFriendlyUrl; }
            set { this.isFriendlyUrl = value; }
        }

        /// <summary>
        /// Whether job step commands are shown.
        /// </summary>
        public bool IncludeStepCommand
        {
            get { return this.includeStepCommand; }
            set { this.includeStepCommand = value; }
        }

        /// <summary>
        /// Whether jobs and steps that never ran are listed.
        /// </summary>
        public bool IncludeJobWithoutHistory
        {
            get { return this.includeJobWithoutHistory; }
            set { this.includeJobWithoutHistory = value; }
        }

        /// <summary>
        /// Whether feeds carry the sorting fields of the list extensions.
        /// </summary>
        public bool GenerateSortingFields
        {
            get { return this.generateSortingFields; }
            set { this.generateSortingFields = value; }
        }

        /// <summary>
        /// Whether feeds carry the filtering fields of the list extensions.
        /// </summary>
        public bool GenerateFilteringFields
        {
            get { return this.generateFilteringFields; }
            set { this.generateFilteringFields = value; }
        }

        /// <summary>
        /// Whether the items of summary feeds link to the detail feeds.
        /// </summary>
        public bool LinkSummaryItemsToFeeds
        {
            get { return this.linkSummaryItemsToFeeds; }
            set { this.linkSummaryItemsToFeeds = value; }
        }

        /// <summary>
        /// The copyright written in the feeds.
        /// </summary>
        public string FeedCopyright
        {
            get { return this.feedCopyright; }
            set { this.feedCopyright = value; }
        }

        /// <summary>
        /// The image URL of the feeds; empty for none.
        /// </summary>
        public string FeedImage
        {
            get { return this.feedImage; }
            set { this.feedImage = value; }
        }

        /// <summary>
        /// The link of the feeds' image.
        /// </summary>
        public string FeedImageUrl
        {
            get { return this.feedImageUrl; }
            set { this.feedImageUrl = value; }
        }

        /// <summary>
        /// The generator named in the feeds.
        /// </summary>
        public string FeedGenerator
        {
            get { return this.feedGenerator; }
            set { this.feedGenerator = value; }
        }

        /// <summary>
        /// The generator's URL.
        /// </summary>
        public string FeedGeneratorUrl
        {
            get { return this.feedGeneratorUrl; }
            set { this.feedGeneratorUrl = value; }
        }

        /// <summary>
        /// The most jobs a summary feed lists; -1 for the public setting.
        /// </summary>
        public int MaxJobs
        {
            get { return this.maxJobs; }
            set { this.maxJobs = value; }
        }

        /// <summary>
        /// The most runs a history feed lists; -1 for the public setting.
        /// </summary>
        public int MaxHistoryRecords
        {
            get { return this.maxHistoryRecords; }
            set { this.maxHistoryRecords = value; }
        }

        #endregion
    }
}
