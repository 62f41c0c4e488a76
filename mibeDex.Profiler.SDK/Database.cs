/*
 * Wraps one row of the Databases table in a child entity whose parent is a SqlServer. Constructors
 * either create a fresh row under a new PrimaryKey or wrap a row that was already read. DoLoad and
 * DoSave move that row through a per-thread DatabasesTableAdapter. Static queries turn adapter
 * result tables into EntityCollections through SessionManager, optionally tied to an owning
 * entity. GetDatabaseIdByName goes past the profiler's own store and queries the live server
 * described by the parent SqlServer.
 */
using System;
using System.Linq;
using Ixrovia.Business;
using System.Data;
using ProfilerDataSetTableAdapters = mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;
using System.Data.SqlClient;
using mibeDex.Profiler.DataAccess;

namespace mibeDex.Profiler.SDK
{
    public class Database : ChildEntity
    {
        /// <summary>
        /// ThreadStatic gives each thread its own adapter, and such a field starts null on every
        /// thread, so TableAdapter creates it lazily instead of using an initializer.
        /// </summary>
        [ThreadStatic]
        private static ProfilerDataSetTableAdapters.DatabasesTableAdapter _tableAdapter;

        private ProfilerDataSet.DatabasesRow _row;
        private SqlServer _sqlServer;

        protected Database()
            : base(PrimaryKey.NewKey())
        {
            _row = (ProfilerDataSet.DatabasesRow)Ixrovia.Business.SessionManager.GetNewRow(
                typeof(Database));

            // Copying the new key into the row keeps the entity key and the stored Id identical,
            // which is what lets the row be reloaded later by this key.
            _row.Id = (Guid)this.Key;
        }

        protected Database(SqlServer sqlServerId)
            : base(PrimaryKey.NewKey())
        {
            _row = (ProfilerDataSet.DatabasesRow)Ixrovia.Business.SessionManager.GetNewRow(
                typeof(Database));

            _row.Id = (Guid)this.Key;
            _sqlServer = sqlServerId;
            // The cached parent and the SqlServerId column are set together, so the SqlServer
            // getter returns this instance without a session load.
            _row.SqlServerId = (Guid)_sqlServer.Key;
        }

        protected Database(ProfilerDataSet.DatabasesRow databasesRow)
            : base((PrimaryKey)databasesRow.Id)
        {
            _row = databasesRow;
        }

        internal static ProfilerDataSetTableAdapters.DatabasesTableAdapter TableAdapter
        {
            get
            {
                if (_tableAdapter == null)
                    _tableAdapter = new mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.DatabasesTableAdapter();

                return _tableAdapter;
            }
        }

        [MaxLength(250)]
        [Required]
        public string Name
        {
            get { return _row.Name; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                _row.Name = value;
            }
        }

        [Required]
        [Association(AssociationType.Parent)]
        public SqlServer SqlServer
        {
            get 
            {
                // A new or deleted entity never loads its parent and returns only what a
                // constructor cached, which stays null when no parent was passed; once loaded, the
                // parent is cached and SqlServerId is not read again.
                if (_sqlServer == null && !this.IsNew && !this.IsDeleted)
                {
                    _sqlServer = this.CurrentSession.LoadEntity<SqlServer>(
                        (PrimaryKey)_row.SqlServerId);
                }

                return _sqlServer;
            }
        }

        protected override System.Data.DataRow Row
        {
            get { return _row; }
        }

        protected override void DoSave()
        {
            // Updating with a single row writes only that row, inserting, updating or deleting it
            // according to its RowState.
            TableAdapter.Update(_row);
        }

        protected override void DoLoad(PrimaryKey entityKey)
        {
            ProfilerDataSet.DatabasesDataTable dataTable = TableAdapter.GetDataById((Guid)entityKey);
            // An Id with no stored row raises InvalidOperationException; otherwise the first row
            // of the result replaces the wrapped row.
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

        public static EntityCollection<Database> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<Database>(TableAdapter.GetData());
        }

        internal static EntityCollection<Database> GetDataByServerId(Guid SERVER_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<Database>(TableAdapter.GetDataByServerId(SERVER_ID), owner);
        }

        internal static EntityCollection<Database> GetDataBySqlServerIdAndName(Guid SQL_SERVER_ID, String DATABASE_NAME, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<Database>(TableAdapter.GetDataBySqlServerIdAndName(SQL_SERVER_ID, DATABASE_NAME), owner);
        }

        internal static EntityCollection<Database> GetDataByTraceId(Guid TRACE_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<Database>(TableAdapter.GetDataByTraceId(TRACE_ID), owner, true);
        }

        public static EntityCollection<Database> GetForTrace(Trace trace)
        {
            return GetDataByTraceId((Guid)trace.Key, trace);
        }

        public int GetDatabaseIdByName()
        {
            SqlCommand cmd = new SqlCommand();
            // The name is passed as a parameter and looked up in the server's master catalog; when
            // no row matches, dbid stays 0.
            cmd.CommandText = "select dbid from master.dbo.sysdatabases where name = @name";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@name", Name);

            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();
            // These lines run before the try, so a null parent SqlServer throws here instead of
            // returning 0; null Username and Password become empty strings, and the one-second
            // ConnectTimeout bounds the wait for an unreachable server.
            connectionStringBuilder.DataSource = this.SqlServer.ServerName;
            connectionStringBuilder.IntegratedSecurity = this.SqlServer.UseWindowsAuthentication;
            connectionStringBuilder.Password = this.SqlServer.Password ?? string.Empty;
            connectionStringBuilder.UserID = this.SqlServer.Username ?? string.Empty;
            connectionStringBuilder.ConnectTimeout = 1;

            cmd.Connection = new SqlConnection();
            cmd.Connection.ConnectionString = connectionStringBuilder.ConnectionString;

            int dbid = 0;

            // Every exception while opening or reading is caught and discarded, so a missing
            // database and a failed connection both yield 0; the finally closes the connection on
            // every path.
            try
            {
                cmd.Connection.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    dbid = Convert.ToInt32(reader["dbid"]);
                }
                reader.Close();
            }
            catch
            {
            }
            finally
            {
                cmd.Connection.Close();
            }

            return dbid;
        }

        internal static EntityCollection<Database> GetForSqlServer(SqlServer sqlServer)
        {
            return GetDataByServerId((Guid)sqlServer.Key, sqlServer);
        }

        internal static Database GetForSqlServerAndName(SqlServer server, String databaseName)
        {
            // When several rows share the server id and name, only the first is returned; an empty
            // result gives null.
            EntityCollection<Database> collection =
                GetDataBySqlServerIdAndName((Guid)server.Key, databaseName, server);

            if (collection.Count > 0)
                return collection[0];

            return null;
        }
    }
}
