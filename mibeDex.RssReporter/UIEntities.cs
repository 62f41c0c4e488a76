namespace mibeDex.RssReporter
{
    /// <summary>
    /// Connection options for a monitored server, all integers with no defaults set here.
    /// </summary>
    public sealed class UIServerAdvancedSettings
    {
        public int ConnectionTimeout;
        public int CommandTimeout;
        public int PacketSize;
        public int Protocol;
    }

    /// <summary>
    /// Outcome of a UI operation: the error text is meaningful only when HasError is set.
    /// </summary>
    public sealed class UIEntity
    {
        public bool HasError;
        public string Error;
        public string Description;
        public UIEntity()
        {
            HasError = false;
            Error = string.Empty;
            Description = string.Empty;
        }
    }
}

namespace mibeDex.RssReporter
{
    /// <summary>
    /// A stored server for the server dialog, with its databases' check list (checked when chosen).
    /// </summary>
    public sealed class UIServerAndDatabases
    {
        public bool HasError;
        public string Error;
        public Data.ServerStorage Server;
        public string Databases;

        public UIServerAndDatabases() : this(null)
        {
        }

        public UIServerAndDatabases(Data.ServerStorage server)
        {
            this.HasError = false;
            this.Error = string.Empty;
            this.Server = server;
            this.Databases = string.Empty;
        }
    }

    /// <summary>
    /// The feeds of a database: its size feed and its query feeds, as list markup.
    /// </summary>
    public sealed class UIDatabaseFeeds
    {
        public bool HasError;
        public string Error;
        public string DatabaseSizeFeed;
        public string QueryFeeds;

        public UIDatabaseFeeds()
        {
            this.HasError = false;
            this.Error = string.Empty;
            this.DatabaseSizeFeed = string.Empty;
            this.QueryFeeds = string.Empty;
        }
    }
}
