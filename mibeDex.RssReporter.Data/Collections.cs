using System;
using System.Collections.ObjectModel;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// Users, in name order.
    /// </summary>
    public sealed class UserStorageCollection : Collection<UserStorage>
    {
    }

    /// <summary>
    /// Monitored servers.
    /// </summary>
    public sealed class ServerStorageCollection : Collection<ServerStorage>
    {
    }

    /// <summary>
    /// Feeds.
    /// </summary>
    public sealed class FeedStorageCollection : Collection<FeedStorage>
    {
    }

    /// <summary>
    /// The databases chosen on a server.
    /// </summary>
    public sealed class DatabaseStorageCollection : Collection<DatabaseStorage>
    {
        /// <summary>
        /// The database of that name (case-insensitive), or null.
        /// </summary>
        public DatabaseStorage this[string name]
        {
            get
            {
                foreach (DatabaseStorage database in this.Items)
                {
                    if (string.Equals(database.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return database;
                    }
                }

                return null;
            }
        }
    }
}
