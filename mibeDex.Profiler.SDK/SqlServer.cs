/*
 * Wraps one row of the SqlServers table in a master entity that describes a monitored SQL Server:
 * its address, credentials, trace paths, version and creator. Scalar properties read and write the
 * typed row directly and map null to database null for optional columns. Version and CreatedBy
 * cache parent entities that are loaded through the session on first access. Databases exposes the
 * child collection, which is loaded once by server id and extended by AddDatabase.
 * GetSqlServerVersion connects to the real server to classify its version, and SupportColumn
 * consults that version's supported event columns.
 */
using System;
using System.Linq;
using Ixrovia.Business;
using ProfilerDataSetTableAdapters = mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;
using System.Data;
using System.Data.SqlClient;
using mibeDex.Profiler.DataAccess;

namespace mibeDex.Profiler.SDK
{
    public class SqlServer : MasterEntity
    {
        /// <summary>
        /// Per-thread adapter that TableAdapter creates lazily, because a ThreadStatic field starts
        /// null on each thread.
        /// </summary>
        [ThreadStatic]
        private static ProfilerDataSetTableAdapters.SqlServersTableAdapter _tableAdapter;

        private ProfilerDataSet.SqlServersRow _row;
        private SqlServerVersion _version = null;
        private User _createdBy = null;
        private EntityCollection<Database> _databasesCollection;

        protected SqlServer()
            : base(PrimaryKey.NewKey())
        {
            _row = (ProfilerDataSet.SqlServersRow)Ixrovia.Business.SessionManager.GetNewRow(
                typeof(SqlServer));

            // The row Id mirrors the new entity key, so the saved row can later be reloaded by the
            // same key.
            _row.Id = (Guid)this.Key;
        }

        protected SqlServer(ProfilerDataSet.SqlServersRow sqlServersRow)
            : base((PrimaryKey)sqlServersRow.Id)
        {
            _row = sqlServersRow;
        }

        internal static ProfilerDataSetTableAdapters.SqlServersTableAdapter TableAdapter
        {
            get
            {
                if (_tableAdapter == null)
                    _tableAdapter = new ProfilerDataSetTableAdapters.SqlServersTableAdapter();

                return _tableAdapter;
            }
        }

        [MaxLength(50)]
        [Required]
        public string Name
        {
            get { return _row.Name; }
            set
            {
                // Required string setters reject null with ArgumentNullException but accept an
                // empty string.
                if (value == null)
                    throw new ArgumentNullException();

                _row.Name = value;
            }
        }

        [MaxLength(250)]
        [Required]
        public string ServerName
        {
            get { return _row.ServerName; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                _row.ServerName = value;
            }
        }

        [Required]
        public bool UseWindowsAuthentication
        {
            get { return _row.UseWindowsAuthentication; }
            set
            {
                _row.UseWindowsAuthentication = value;
            }
        }

        [MaxLength(250)]
        public string Username
        {
            get 
            {
                // Optional columns are checked with IsUsernameNull first because the typed row
                // getter throws on a database null; assigning null calls SetUsernameNull instead
                // of storing null.
                if (_row.IsUsernameNull())
                    return null;

                return _row.Username;
            }
            set 
            {
                if (value == null)
                {
                    _row.SetUsernameNull();
                    return;
                }

                _row.Username = value;
            }
        }

        [MaxLength(250)]
        public string LoadDataTracePath
        {
            get { return _row.IsLoadDataTracePathNull() ? null : _row.LoadDataTracePath; }
            set
            {
                if (value == null)
                {
                    _row.SetLoadDataTracePathNull();
                }
                else
                {
                    _row.LoadDataTracePath = value;
                }
            }
        }

        public int? DefaultLoadIntervalInSeconds
        {
            // The nullable int maps both ways: a database null reads as null, setting 30 stores
            // 30, and setting null stores a database null.
            get { return _row.IsDefaultLoadIntervalInSecondsNull() ? (int?)null : _row.DefaultLoadIntervalInSeconds; }
            set
            {
                if (value.HasValue)
                {
                    _row.DefaultLoadIntervalInSeconds = value.Value;
                }
                else
                {
                    _row.SetDefaultLoadIntervalInSecondsNull();
                }
            }
        }

        [MaxLength(250)]
        public string Password
        {
            get 
            {
                if (_row.IsPasswordNull())
                    return null;

                return _row.Password;
            }
            set 
            {
                if (value == null)
                {
                    _row.SetPasswordNull();
                    return;
                }

                _row.Password = value;
            }
        }

        [MaxLength(250)]
        [Required]
        public string TracePath
        {
            get { return _row.TracePath; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                _row.TracePath = value;
            }
        }

        [Required]
        [Association(AssociationType.Parent)]
        public SqlServerVersion Version
        {
            get 
            {
                // For a saved entity, the first read loads the version by SqlVersionId and caches
                // it; a new or deleted entity returns only what the setter cached, which can be
                // null.
                if (_version == null && !this.IsNew && !this.IsDeleted)
                {
                    _version = this.CurrentSession.LoadEntity<SqlServerVersion>(
                        (PrimaryKey)_row.SqlVersionId);
                }

                return _version; 
            }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException();

                // The field and the foreign key change together, so later reads and DoSave agree
                // on the same version.
                _version = value;
                _row.SqlVersionId = (Guid)_version.Key;
            }
        }

        [Required]
        [Association(AssociationType.Parent)]
        public User CreatedBy
        {
            get 
            {
                if (_createdBy == null && !this.IsNew && !this.IsDeleted)
                {
                    _createdBy = this.CurrentSession.LoadEntity<User>(
                        (PrimaryKey)_row.CreatedBy);
                }

                return _createdBy; 
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                _createdBy = value;
                _row.CreatedBy = (Guid)_createdBy.Key;
            }

        }

        [Association(AssociationType.Child)]
        public EntityCollection<Database> Databases
        {
            get
            {
                if (_databasesCollection == null)
                {
                    // A new server has no stored children, so it starts with an empty collection
                    // owned by this entity. Otherwise the children are queried by server Id once
                    // and then cached, and rows saved elsewhere afterwards are not picked up.
                    if (this.IsNew)
                        _databasesCollection = 
                            new EntityCollection<Database>(this);
                    else
                        _databasesCollection = Database.GetDataByServerId(
                           _row.Id, this);
                }

                return _databasesCollection;
            }
        }

        protected override System.Data.DataRow Row
        {
            get { return _row; }
        }

        public Database AddDatabase()
        {
            // The child is created through the session with this server as its parent and then
            // appended to Databases, which may first trigger the one-time load of existing
            // children.
            Database database = this.CurrentSession.CreateChildEntity<Database>(this);
            Databases.Add(database);

            return database;
        }

        protected override void DoSave()
        {
            TableAdapter.Update(_row);
        }

        protected override void DoLoad(PrimaryKey entityKey)
        {
            ProfilerDataSet.SqlServersDataTable dataTable = TableAdapter.GetDataById((Guid)entityKey);
            // An Id with no matching row raises InvalidOperationException; otherwise the first row
            // replaces the wrapped row.
            if (dataTable.Count == 0)
                throw new InvalidOperationException();

            _row = dataTable[0];
        }

        public static bool Exists(PrimaryKey key)
        {
            if (TableAdapter.GetDataById((Guid)key).Count > 0)
                return true;

            return false;
        }

        public static EntityCollection<SqlServer> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<SqlServer>(TableAdapter.GetData());
        }

        internal static EntityCollection<SqlServer> GetDataByUserId(Guid CREATED_BY, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<SqlServer>(TableAdapter.GetDataByUserId(CREATED_BY), owner);
        }

        public static EntityCollection<SqlServer> GetForUser(User user)
        {
            return GetDataByUserId((Guid)user.Key, user);
        }

        /// <summary>
        /// Opens a live connection to ask the server for its version. It throws if the server
        /// cannot be reached. A null Username or Password from the entity is left unset on the
        /// builder.
        /// </summary>
        public static SqlServerVersion GetSqlServerVersion(SqlServer server)
        {
            SqlConnectionStringBuilder connectionStringBuilder =
                new SqlConnectionStringBuilder();
            connectionStringBuilder.DataSource = server.ServerName;
            connectionStringBuilder.IntegratedSecurity = server.UseWindowsAuthentication;
            if (server.Password != null)
                connectionStringBuilder.Password = server.Password;
            if (server.Username != null)
                connectionStringBuilder.UserID = server.Username;

            SqlConnection connection = new SqlConnection();
            connection.ConnectionString = connectionStringBuilder.ConnectionString;

            connection.Open();
            String serverVersion = connection.ServerVersion;
            connection.Close();

            // ServerVersion has the form major.minor.build, so only the text before the first dot
            // is kept: for 9.00.1399 that is 9, which maps to SqlServer2005. A string without a
            // dot makes IndexOf return -1 and Substring throw, and a non-numeric prefix makes
            // Convert.ToInt16 throw.
            serverVersion = serverVersion.Substring(0, serverVersion.IndexOf("."));

            // Major versions 8, 9 and 10 map to their enum values; any other number, such as 11,
            // falls through to the default below.
            if (Convert.ToInt16(serverVersion) == 8)
                return SqlServerVersion.SqlServer2000;
            if (Convert.ToInt16(serverVersion) == 9)
                return SqlServerVersion.SqlServer2005;
            if (Convert.ToInt16(serverVersion) == 10)
                return SqlServerVersion.SqlServer2008;

            // default to latest
            return SqlServerVersion.SqlServer2008;
        }

        public Database GetDatabaseByName(String databaseName)
        {
            // Delegates to Database, which returns the first database of this server with that
            // name, or null.
            return Database.GetForSqlServerAndName(this, databaseName);
        }

        public bool SupportColumn(EventColumn eventColumn)
        {
            // Reading Version may trigger a session load; for a new server with no version set it
            // is null, and this call throws NullReferenceException.
            return Version.SupportedEventColumns.Contains(eventColumn);
        }
    }
}
