using System;
using mibeDex.RssReporter.Core;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// A SQL Server that a user monitors, with the databases chosen on it.
    /// </summary>
    public sealed class ServerStorage
    {
        #region Fields

        private int id;
        private int userId;
        private string guid;
        private string serverName;
        private string friendlyName;
        private ConnectionStorage connection;
        private DatabaseStorageCollection databases;

        #endregion

        #region Constructors

        /// <summary>
        /// A server of the given user, with the default connection settings.
        /// </summary>
        public ServerStorage(int userId)
        {
            this.userId = userId;
            this.guid = string.Empty;
            this.serverName = string.Empty;
            this.friendlyName = string.Empty;
            this.connection = new ConnectionStorage();
            this.databases = new DatabaseStorageCollection();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The server's id; set by Storage.InsertServer.
        /// </summary>
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// The id of the user who monitors the server.
        /// </summary>
        public int UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }

        /// <summary>
        /// The server's public key in feed URLs.
        /// </summary>
        public string Guid
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

        /// <summary>
        /// The server as connected to (the data source).
        /// </summary>
        public string ServerName
        {
            get { return this.serverName; }
            set { this.serverName = value; }
        }

        /// <summary>
        /// The name shown in feeds; empty for the server name.
        /// </summary>
        public string FriendlyName
        {
            get { return this.friendlyName; }
            set { this.friendlyName = value; }
        }

        /// <summary>
        /// How the server is connected to.
        /// </summary>
        public ConnectionStorage Connection
        {
            get { return this.connection; }
        }

        /// <summary>
        /// The databases chosen on the server.
        /// </summary>
        public DatabaseStorageCollection Databases
        {
            get { return this.databases; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The server for the feed library, connected to master.
        /// </summary>
        public SqlServer CreateSqlServer()
        {
            return this.CreateSqlServer(string.Empty);
        }

        /// <summary>
        /// The server for the feed library, connected to the given database (master when empty).
        /// </summary>
        internal SqlServer CreateSqlServer(string database)
        {
            SqlServerConnection sqlConnection = new SqlServerConnection(this.serverName, this.connection.GetConnectionString(this.serverName, database));
            SqlServer server = new SqlServer(this.serverName, sqlConnection);
            server.DisplayName = this.friendlyName;
            return server;
        }

        #endregion
    }
}
