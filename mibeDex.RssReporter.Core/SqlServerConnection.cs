#region Using Directives

using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

#endregion

namespace mibeDex.RssReporter.Core
{
	/// <summary>
    /// A SQL Server database connection.
	/// </summary>
    public sealed class SqlServerConnection
    {
        #region Fields
        /// <summary>
        /// Builder used for connecting to a SQL Server instance.
        /// </summary>
        private SqlConnectionStringBuilder connectionBuilder;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerConnection"/> class.
        /// </summary>
        /// <param name="server">The server name.</param>
        public SqlServerConnection(String server)
        {
            // Set the connection builder

            if (server == null)
            {
                // This constructor uses integrated security with no user id or password.
                throw new ArgumentNullException("server");
            }

            if (server == String.Empty)
            {
                // Only an exact empty string is rejected; a server name made of whitespace passes
                // through.
                throw new ArgumentException(String.Format(TextResources.ARG_EMPTY, "server"));
            }
            
            this.connectionBuilder = GetConnectionBuilder(server,
                                                          String.Empty, true,
                                                          String.Empty, String.Empty,
                                                          PublicSettings.Instance.DefaultConnectionTimeout,
                                                          PublicSettings.Instance.DefaultPacketSize,
                                                          PublicSettings.Instance.DefaultPooling,
                                                          PublicSettings.Instance.DefaultProtocol);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerConnection"/> class.
        /// </summary>
        /// <param name="server">The server name.</param>
        /// <param name="userId">The login id.</param>
        /// <param name="password">The password.</param>
        public SqlServerConnection(String server, String userId, String password)
        {
            // Set the connection builder

            if (server == null)
            {
                // SQL authentication needs a user id; the password may be null or empty.
                throw new ArgumentNullException("server");
            }

            if (server == String.Empty)
            {
                throw new ArgumentException(String.Format(TextResources.ARG_EMPTY, "server"));
            }

			if (userId == null)
			{
                throw new ArgumentNullException("userId");
			}

            if (userId == String.Empty)
            {
                throw new ArgumentException(String.Format(TextResources.ARG_EMPTY, "userId"));
            }

            // trusted is false, so the user id and password go into the builder.
            this.connectionBuilder = GetConnectionBuilder(server,
                                                          String.Empty, false,
                                                          userId, password,
                                                          PublicSettings.Instance.DefaultConnectionTimeout,
                                                          PublicSettings.Instance.DefaultPacketSize,
                                                          PublicSettings.Instance.DefaultPooling,
                                                          PublicSettings.Instance.DefaultProtocol);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerConnection"/> class.
        /// </summary>
        /// <param name="server">The server name.</param>
        /// <param name="connectionString">The connection string.</param>
		public SqlServerConnection(String server, String connectionString)
        {
            // Set the connection builder

            if (server == null)
            {
                throw new ArgumentNullException("server");
            }

            if (server == String.Empty)
            {
                throw new ArgumentException(String.Format(TextResources.ARG_EMPTY, "server"));
            }
            
            if (connectionString == null)
            {
                throw new ArgumentNullException("connectionString");
            }

            if (connectionString == String.Empty)
            {
                throw new ArgumentException(String.Format(TextResources.ARG_EMPTY, "connectionString"));
            }

            // The server argument is checked but never used; the data source comes only from the
            // connection string.
            this.connectionBuilder = GetConnectionBuilder(connectionString);
		}

        #endregion

        #region Public Methods

        /// <summary>
        /// Opens the connection.
        /// </summary>
        /// <param name="targetDatabase">The target database.</param>
        /// <returns>
        /// An open SQL connection.
        /// </returns>
        public SqlConnection OpenConnection(String targetDatabase = "master")
        {
            if (targetDatabase == null)
            {
                throw new ArgumentNullException("targetDatabase");
            }
			
			if (targetDatabase == String.Empty)
			{
                throw new ArgumentException(String.Format(TextResources.ARG_EMPTY, "targetDatabase"));
			}

            // Set the target database

            String orginalUseDatabase;

            // The builder is shared by every call, so the catalog is swapped for the open and then
            // restored; concurrent calls on one instance can race on it.
            orginalUseDatabase = this.connectionBuilder.InitialCatalog;
            
            this.connectionBuilder.InitialCatalog = targetDatabase;

            // Connect to the server

            SqlConnection connection;

            connection = new SqlConnection(this.connectionBuilder.ConnectionString);
            // If Open throws, the line that restores the catalog is skipped and the builder keeps
            // targetDatabase. The caller owns the returned connection and must dispose it.
            connection.Open();

            // Revert back to the original database

            this.connectionBuilder.InitialCatalog = orginalUseDatabase;

			// Return the connection

			return connection;
        }

		#endregion

		#region Internal Methods

		/// <summary>
        /// Builds a SQL Server connection builder.
		/// </summary>
        /// <param name="connectionString">The connection string.</param>
		/// <returns>
        /// A connection builder.
		/// </returns>
        internal static SqlConnectionStringBuilder GetConnectionBuilder(String connectionString)
		{
            // Build the connection string

            SqlConnectionStringBuilder connectionBuilder;

            connectionBuilder = new SqlConnectionStringBuilder(connectionString);
            // The application name overrides any value in the given connection string, so sessions
            // show up under this name on the server.
            connectionBuilder.ApplicationName = "mibeDex RSS Reporter";
            connectionBuilder.PersistSecurityInfo = false;

            return connectionBuilder;
        }

        /// <summary>
        /// Builds a SQL Server connection builder.
        /// </summary>
        /// <param name="server">The server.</param>
        /// <param name="defaultDatabase">The default database.</param>
        /// <param name="trusted">If set to <c>true</c> [trusted].</param>
        /// <param name="userId">The user id.</param>
        /// <param name="password">The password.</param>
        /// <param name="connectionTimeout">The connection timeout.</param>
        /// <param name="packetSize">Size of the packet.</param>
        /// <param name="pooled">If set to <c>true</c> client connections will be pooled.</param>
        /// <param name="protocol">The protocol.</param>
        /// <returns>
        /// A connection builder.
        /// </returns>
        internal static SqlConnectionStringBuilder GetConnectionBuilder(String server,
                                                                        String defaultDatabase, Boolean trusted,
                                                                        String userId, String password,
                                                                        Int32 connectionTimeout, Int32 packetSize, Boolean pooled,
                                                                        SqlConnectionProtocolEnum protocol)
        {
            // Build the connection string

            SqlConnectionStringBuilder connectionBuilder;

            connectionBuilder = new SqlConnectionStringBuilder();
            connectionBuilder.ApplicationName = "mibeDex RSS Reporter";
            connectionBuilder.PersistSecurityInfo = false;

            connectionBuilder.DataSource = server;
            
            // With no default database, master is used, which matches the default of
            // OpenConnection.
            connectionBuilder.InitialCatalog = String.IsNullOrEmpty(defaultDatabase) ? "master" : defaultDatabase;

            connectionBuilder.IntegratedSecurity = trusted;
            if (!trusted)
            {
                connectionBuilder.UserID = userId;
                connectionBuilder.Password = password;
            }

            // A negative timeout leaves the builder default; zero is passed on, which in ADO.NET
            // means wait indefinitely.
            if (connectionTimeout >= 0)
            {
                connectionBuilder.ConnectTimeout = connectionTimeout;
            }

            // Zero or a negative packet size keeps the builder default.
            if (packetSize > 0)
            {
                connectionBuilder.PacketSize = packetSize;
            }

            // Dynamic TCP/IP sets no network library. Any other protocol indexes
            // CONNECTION_PROTOCOLS by its enum value, so that array must follow the enum's order.
            if (protocol != SqlConnectionProtocolEnum.TcpIpDynamic)
            {
                connectionBuilder.NetworkLibrary = InternalSettings.CONNECTION_PROTOCOLS[(Int32)protocol];
            }

            return connectionBuilder;
        }

        /// <summary>
        /// Gets the connection string from parameters.
        /// </summary>
        /// <param name="server">The server.</param>
        /// <param name="defaultDatabase">The default database.</param>
        /// <param name="trusted">If set to <c>true</c> [trusted].</param>
        /// <param name="userId">The user id.</param>
        /// <param name="password">The password.</param>
        /// <param name="connectionTimeout">The connection timeout.</param>
        /// <param name="packetSize">Size of the packet.</param>
        /// <param name="pooled">If set to <c>true</c> client connections will be pooled.</param>
        /// <param name="protocol">The protocol.</param>
        /// <returns>
        /// The connection string.
        /// </returns>
        public static string GetConnectionString(String server,
                                                 String defaultDatabase, Boolean trusted,
                                                 String userId, String password,
                                                 Int32 connectionTimeout, Int32 packetSize, Boolean pooled,
                                                 SqlConnectionProtocolEnum protocol)
        {
            // pooled is passed along, but the builder never sets Pooling, so the pooling setting
            // does not reach the connection string.
            var connectionBuilder = GetConnectionBuilder(server, defaultDatabase, trusted, userId, password, connectionTimeout, packetSize, pooled, protocol);
            
            return connectionBuilder.ConnectionString;
        }

        #endregion
    }
}
