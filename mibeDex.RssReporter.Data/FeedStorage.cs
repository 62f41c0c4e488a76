using System;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// A feed of a user: what it reports, on which server and database, and how.
    /// </summary>
    public sealed class FeedStorage
    {
        #region Fields

        private int id;
        private int serverId;
        private int databaseId;
        private FeedCategoryEnum category;
        private string guid;
        private string name;
        private string description;
        private string alternateUrl;
        private string url;
        private bool isDisabled;
        private string titleFields;
        private string titleTemplate;
        private string fieldLabels;
        private string query;
        private string itemUrlField;
        private int maxRecords;
        private bool includeFieldName;
        private bool showUnsupportedFields;
        private bool generateSorting;
        private bool generateFiltering;
        private ServerStorage server;
        private DatabaseStorage database;

        #endregion

        #region Constructors

        /// <summary>
        /// A new feed, not stored yet.
        /// </summary>
        public FeedStorage() : this(0)
        {
        }

        /// <summary>
        /// The feed stored under the given id.
        /// </summary>
        public FeedStorage(int id)
        {
            this.id = id;
            this.category = FeedCategoryEnum.None;
            this.guid = string.Empty;
            this.name = string.Empty;
            this.description = string.Empty;
            this.alternateUrl = string.Empty;
            this.url = string.Empty;
            this.titleFields = string.Empty;
            this.titleTemplate = string.Empty;
            this.fieldLabels = string.Empty;
            this.query = string.Empty;
            this.itemUrlField = string.Empty;
            this.maxRecords = -1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The feed's id; set by Storage.InsertFeed.
        /// </summary>
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// The id of the monitored server the feed reads.
        /// </summary>
        public int ServerId
        {
            get { return this.serverId; }
            set { this.serverId = value; }
        }

        /// <summary>
        /// The id of the database the feed reads; 0 for a server feed.
        /// </summary>
        public int DatabaseId
        {
            get { return this.databaseId; }
            set { this.databaseId = value; }
        }

        /// <summary>
        /// What the feed reports.
        /// </summary>
        public FeedCategoryEnum Category
        {
            get { return this.category; }
            set { this.category = value; }
        }

        /// <summary>
        /// The feed's key in its URL (a job's id for the feeds of one job).
        /// </summary>
        public string Guid
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

        /// <summary>
        /// The feed's name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// The feed's description.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// The feed's own (custom) URL, routed to the feed page; empty for none.
        /// </summary>
        public string AlternateUrl
        {
            get { return this.alternateUrl; }
            set { this.alternateUrl = value; }
        }

        /// <summary>
        /// The URL the sites show for the feed (not stored).
        /// </summary>
        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        /// <summary>
        /// A disabled feed is written as suspended.
        /// </summary>
        public bool IsDisabled
        {
            get { return this.isDisabled; }
            set { this.isDisabled = value; }
        }

        /// <summary>
        /// Query feeds: the fields of the item titles.
        /// </summary>
        public string TitleFields
        {
            get { return this.titleFields; }
            set { this.titleFields = value; }
        }

        /// <summary>
        /// Query feeds: the item title template.
        /// </summary>
        public string TitleTemplate
        {
            get { return this.titleTemplate; }
            set { this.titleTemplate = value; }
        }

        /// <summary>
        /// Query feeds: the field labels ("name=label,...").
        /// </summary>
        public string FieldLabels
        {
            get { return this.fieldLabels; }
            set { this.fieldLabels = value; }
        }

        /// <summary>
        /// Query feeds: the query; empty in a feed that carries only the common fields.
        /// </summary>
        public string Query
        {
            get { return this.query; }
            set { this.query = value; }
        }

        /// <summary>
        /// Query feeds: the field that gives each item's link.
        /// </summary>
        public string ItemUrlField
        {
            get { return this.itemUrlField; }
            set { this.itemUrlField = value; }
        }

        /// <summary>
        /// Query feeds: the most items; -1 for the public setting.
        /// </summary>
        public int MaxRecords
        {
            get { return this.maxRecords; }
            set { this.maxRecords = value; }
        }

        /// <summary>
        /// Query feeds: whether the field names are shown.
        /// </summary>
        public bool IncludeFieldName
        {
            get { return this.includeFieldName; }
            set { this.includeFieldName = value; }
        }

        /// <summary>
        /// Query feeds: whether unsupported fields are named.
        /// </summary>
        public bool ShowUnsupportedFields
        {
            get { return this.showUnsupportedFields; }
            set { this.showUnsupportedFields = value; }
        }

        /// <summary>
        /// Query feeds: whether sorting fields are written.
        /// </summary>
        public bool GenerateSorting
        {
            get { return this.generateSorting; }
            set { this.generateSorting = value; }
        }

        /// <summary>
        /// Query feeds: whether filtering fields are written.
        /// </summary>
        public bool GenerateFiltering
        {
            get { return this.generateFiltering; }
            set { this.generateFiltering = value; }
        }

        /// <summary>
        /// The feed's server, when read from storage.
        /// </summary>
        public ServerStorage Server
        {
            get { return this.server; }
            set { this.server = value; }
        }

        /// <summary>
        /// The feed's database, when read from storage; null for a server feed.
        /// </summary>
        public DatabaseStorage Database
        {
            get { return this.database; }
            set { this.database = value; }
        }

        #endregion
    }
}
