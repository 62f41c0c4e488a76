using System.Xml;
using mibeDex.Utils;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// A SQL Server and its login, as the package configuration keeps them.
    /// </summary>
    public abstract class ServerSettings
    {
        #region Fields

        private string name;
        private SqlAuthenticationTypeEnum sqlAuthenticationType;
        private string username;
        private string password;
        private int connectionTimeout;
        private int executionTimeout;
        private bool pooled;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// A server with the default timeouts (60 seconds to connect, 1200 to run a statement), pooled.
        /// </summary>
        protected ServerSettings(string name, SqlAuthenticationTypeEnum sqlAuthenticationType, string username, string password)
        {
            this.name = name == null ? string.Empty : name;
            this.sqlAuthenticationType = sqlAuthenticationType;
            this.username = username == null ? string.Empty : username;
            this.password = password == null ? string.Empty : password;
            this.connectionTimeout = 60;
            this.executionTimeout = 1200;
            this.pooled = true;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The server name (host[\instance] or host,port).
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// How the login reaches the server.
        /// </summary>
        public SqlAuthenticationTypeEnum SqlAuthenticationType
        {
            get { return this.sqlAuthenticationType; }
            set { this.sqlAuthenticationType = value; }
        }

        /// <summary>
        /// The login name; empty for Windows logins.
        /// </summary>
        public string Username
        {
            get { return this.username; }
            set { this.username = value; }
        }

        /// <summary>
        /// The login's password.
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// Seconds to wait for a connection.
        /// </summary>
        public int ConnectionTimeout
        {
            get { return this.connectionTimeout; }
            set { this.connectionTimeout = value; }
        }

        /// <summary>
        /// Seconds to wait for a statement.
        /// </summary>
        public int ExecutionTimeout
        {
            get { return this.executionTimeout; }
            set { this.executionTimeout = value; }
        }

        /// <summary>
        /// Whether connections are pooled.
        /// </summary>
        public bool Pooled
        {
            get { return this.pooled; }
            set { this.pooled = value; }
        }

        #endregion Properties

        #region Methods

        internal void WriteAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("name", this.name);
            writer.WriteAttributeString("authentication", this.sqlAuthenticationType.ToString());
            writer.WriteAttributeString("username", this.username);
            writer.WriteAttributeString("password", this.password);
            XmlSettings.WriteInt(writer, "connectionTimeout", this.connectionTimeout);
            XmlSettings.WriteInt(writer, "executionTimeout", this.executionTimeout);
            XmlSettings.WriteBool(writer, "pooled", this.pooled);
        }

        internal void ReadAttributes(XmlElement element)
        {
            this.name = XmlSettings.GetString(element, "name", string.Empty);
            this.sqlAuthenticationType = (SqlAuthenticationTypeEnum)XmlSettings.GetEnum(element, "authentication", typeof(SqlAuthenticationTypeEnum), SqlAuthenticationTypeEnum.Windows);
            this.username = XmlSettings.GetString(element, "username", string.Empty);
            this.password = XmlSettings.GetString(element, "password", string.Empty);
            this.connectionTimeout = XmlSettings.GetInt(element, "connectionTimeout", this.connectionTimeout);
            this.executionTimeout = XmlSettings.GetInt(element, "executionTimeout", this.executionTimeout);
            this.pooled = XmlSettings.GetBool(element, "pooled", this.pooled);
        }

        #endregion Methods
    }

    /// <summary>
    /// The server the package's schema is read from.
    /// </summary>
    public class SourceServer : ServerSettings
    {
        #region Fields

        private SourceDatabase database;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The source server and its database.
        /// </summary>
        public SourceServer(string name, SqlAuthenticationTypeEnum sqlAuthenticationType, string username, string password, SourceDatabase database)
            : base(name, sqlAuthenticationType, username, password)
        {
            this.database = database == null ? new SourceDatabase(string.Empty) : database;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The database whose schema the package carries.
        /// </summary>
        public SourceDatabase Database
        {
            get { return this.database; }
            set { this.database = value; }
        }

        #endregion Properties

        #region Methods

        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("SourceServer");
            this.WriteAttributes(writer);
            writer.WriteStartElement("Database");
            writer.WriteAttributeString("name", this.database.Name);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        internal static SourceServer ReadXml(XmlElement element)
        {
            SourceServer server = new SourceServer(string.Empty, SqlAuthenticationTypeEnum.Windows, string.Empty, string.Empty, null);
            if (element != null)
            {
                server.ReadAttributes(element);
                server.database = new SourceDatabase(XmlSettings.GetString(XmlSettings.GetChild(element, "Database"), "name", string.Empty));
            }
            return server;
        }

        #endregion Methods
    }

    /// <summary>
    /// The server the package synchronizes, on the target.
    /// </summary>
    public class DestinationServer : ServerSettings
    {
        #region Fields

        private DestinationDatabase database;
        private bool reachable;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The destination server and its database; it counts as reachable from the build.
        /// </summary>
        public DestinationServer(string name, SqlAuthenticationTypeEnum sqlAuthenticationType, string username, string password, DestinationDatabase database)
            : base(name, sqlAuthenticationType, username, password)
        {
            this.database = database == null ? new DestinationDatabase(string.Empty) : database;
            this.reachable = true;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The database the package creates or synchronizes.
        /// </summary>
        public DestinationDatabase Database
        {
            get { return this.database; }
            set { this.database = value; }
        }

        /// <summary>
        /// False when the target server cannot be reached from where the package is built.
        /// </summary>
        public bool Reachable
        {
            get { return this.reachable; }
            set { this.reachable = value; }
        }

        #endregion Properties

        #region Methods

        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("DestinationServer");
            this.WriteAttributes(writer);
            XmlSettings.WriteBool(writer, "reachable", this.reachable);
            this.database.WriteXml(writer);
            writer.WriteEndElement();
        }

        internal static DestinationServer ReadXml(XmlElement element)
        {
            DestinationServer server = new DestinationServer(string.Empty, SqlAuthenticationTypeEnum.Windows, string.Empty, string.Empty, null);
            if (element != null)
            {
                server.ReadAttributes(element);
                server.reachable = XmlSettings.GetBool(element, "reachable", true);
                server.database = DestinationDatabase.ReadXml(XmlSettings.GetChild(element, "Database"));
            }
            return server;
        }

        #endregion Methods
    }
}
