using mibeDex.ObjectSchema;
using mibeDex.Utils;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// Connections of the builder to SQL Server, through the schema library's Connection.
    /// </summary>
    public static class Utils
    {
        #region Methods

        /// <summary>
        /// Connects to a server and reads its properties (version, edition).
        /// </summary>
        public static SQLServer CreateSqlServer(string server, string database, SqlAuthenticationTypeEnum sqlAuthenticationType, string username, string password, int connectionTimeout, bool pooled)
        {
            Connection connection = Utils.CreateConnection(server, database, sqlAuthenticationType, username, password, connectionTimeout, 1200);
            connection.Pooled = pooled;
            return new SQLServer(connection);
        }

        /// <summary>
        /// The connection of a server's settings to one of its databases.
        /// </summary>
        public static Connection CreateConnection(ServerSettings server, string database)
        {
            Connection connection = Utils.CreateConnection(server.Name, database, server.SqlAuthenticationType, server.Username, server.Password, server.ConnectionTimeout, server.ExecutionTimeout);
            connection.Pooled = server.Pooled;
            return connection;
        }

        /// <summary>
        /// A connection with Windows or SQL Server authentication; the Active Directory logins need
        /// adalsql.dll, which the SQL client here cannot use (BuilderAdalException).
        /// </summary>
        public static Connection CreateConnection(string server, string database, SqlAuthenticationTypeEnum sqlAuthenticationType, string username, string password, int connectionTimeout, int executionTimeout)
        {
            if (sqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryPassword
                || sqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryIntegrated)
            {
                throw new BuilderAdalException(string.Format("The Active Directory login to {0} needs the Active Directory Authentication Library for SQL Server (adalsql.dll), which is not available.", server));
            }
            return new Connection(server, database, username, password,
                sqlAuthenticationType == SqlAuthenticationTypeEnum.Windows, connectionTimeout, executionTimeout);
        }

        #endregion Methods
    }
}
