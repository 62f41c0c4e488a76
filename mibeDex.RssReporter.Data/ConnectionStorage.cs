using System;
using mibeDex.RssReporter.Core;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// The connection settings of a monitored server; a new one has the public defaults.
    /// </summary>
    public sealed class ConnectionStorage
    {
        #region Fields

        private bool isTrusted;
        private string username;
        private string password;
        private string advancedSettings;
        private int connectionTimeout;
        private int commandTimeout;
        private int packetSize;
        private SqlConnectionProtocolEnum protocol;

        #endregion

        #region Constructors

        /// <summary>
        /// SQL authentication with the default timeouts, packet size and protocol.
        /// </summary>
        public ConnectionStorage()
        {
            this.username = string.Empty;
            this.password = string.Empty;
            this.advancedSettings = string.Empty;
            this.connectionTimeout = PublicSettings.Instance.DefaultConnectionTimeout;
            this.commandTimeout = PublicSettings.Instance.DefaultCommandTimeout;
            this.packetSize = PublicSettings.Instance.DefaultPacketSize;
            this.protocol = PublicSettings.Instance.DefaultProtocol;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Windows authentication when set, else the login below.
        /// </summary>
        public bool IsTrusted
        {
            get { return this.isTrusted; }
            set { this.isTrusted = value; }
        }

        /// <summary>
        /// The SQL login.
        /// </summary>
        public string Username
        {
            get { return this.username; }
            set { this.username = value; }
        }

        /// <summary>
        /// The SQL login's password.
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// Further connection string settings ("key=value;..."), added as they are.
        /// </summary>
        public string AdvancedSettings
        {
            get { return this.advancedSettings; }
            set { this.advancedSettings = value; }
        }

        /// <summary>
        /// Seconds to wait for the connection.
        /// </summary>
        public int ConnectionTimeout
        {
            get { return this.connectionTimeout; }
            set { this.connectionTimeout = value; }
        }

        /// <summary>
        /// Seconds to wait for a command.
        /// </summary>
        public int CommandTimeout
        {
            get { return this.commandTimeout; }
            set { this.commandTimeout = value; }
        }

        /// <summary>
        /// The network packet size in bytes.
        /// </summary>
        public int PacketSize
        {
            get { return this.packetSize; }
            set { this.packetSize = value; }
        }

        /// <summary>
        /// The network protocol.
        /// </summary>
        public SqlConnectionProtocolEnum Protocol
        {
            get { return this.protocol; }
            set { this.protocol = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The connection string to the given database of the server (master when empty).
        /// </summary>
        internal string GetConnectionString(string serverName, string database)
        {
            string connectionString = SqlServerConnection.GetConnectionString(serverName, database, this.isTrusted, this.username, this.password,
                this.connectionTimeout, this.packetSize, PublicSettings.Instance.DefaultPooling, this.protocol);

            if (this.advancedSettings != string.Empty)
            {
                connectionString = connectionString + ";" + this.advancedSettings;
            }

            return connectionString;
        }

        #endregion
    }
}
