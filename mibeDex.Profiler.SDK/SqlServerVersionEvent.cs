using System;
using System.Data;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;

namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// Link row joining one server version to one event; SqlServerVersion creates it when an event
    /// is added and removes it when the event is removed.
    /// </summary>
    internal class SqlServerVersionEvent : ChildEntity
    {
        #region Private Fields
        /// <summary>
        /// One adapter per thread, created on first use there.
        /// </summary>
        [ThreadStatic]
        private static SqlServerVersionEventsTableAdapter tableAdapter;
        private ProfilerDataSet.SqlServerVersionEventsRow row;
        private SqlServerVersion sqlServerVersion;
        private SqlEvent sqlEvent;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an empty instance of this entity.
        /// </summary>
        protected SqlServerVersionEvent()
            : base(PrimaryKey.NewKey())
        {
            row = (ProfilerDataSet.SqlServerVersionEventsRow)SessionManager.GetNewRow(typeof(SqlServerVersionEvent));
            row.Id = (Guid)this.Key;
        }

        /// <summary>
        /// Creates a new instance of SQL_SERVER_VERSION_EVENTS using a existing row from DataSet1.
        /// </summary>
        /// <param name="sqlServerVersionEventsRow">An existing SQL_SERVER_VERSION_EVENTS</param>
        protected SqlServerVersionEvent(ProfilerDataSet.SqlServerVersionEventsRow
            sqlServerVersionEventsRow)
            :
            base(sqlServerVersionEventsRow.Id)
        {
            row = sqlServerVersionEventsRow;
        }

        /// <summary>
        /// Linking constructor: stores both entities and copies their keys into the row, so neither
        /// may be null.
        /// </summary>
        protected SqlServerVersionEvent(SqlServerVersion sqlServerVersionId, SqlEvent sqlEventId)
            : base(PrimaryKey.NewKey())
        {
            row = (ProfilerDataSet.SqlServerVersionEventsRow)SessionManager.GetNewRow(typeof(SqlServerVersionEvent));
            row.Id = (Guid)this.Key;
            this.sqlServerVersion = sqlServerVersionId;
            this.row.SqlServerVersionId = (Guid)this.sqlServerVersion.Key;
            this.sqlEvent = sqlEventId;
            this.row.SqlEventId = (Guid)this.sqlEvent.Key;
        }
        #endregion

        #region Entity Properties

        /// <summary>
        /// Returns the table adapter used to read and write SQL_SERVER_VERSION_EVENTS.
        /// </summary>
        internal static SqlServerVersionEventsTableAdapter TableAdapter
        {
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new SqlServerVersionEventsTableAdapter();
                }
                return tableAdapter;
            }
        }

        [Association(AssociationType.OneToMany)]
        [Required(true)]
        public SqlServerVersion SqlServerVersion
        {
            get
            {
                // New or deleted links never load; loaded links fetch the version by stored Id
                // once.
                if (this.sqlServerVersion == null &&
                    !this.IsNew &&
                    !this.IsDeleted)
                {
                    this.sqlServerVersion = CurrentSession.LoadEntity<SqlServerVersion>(row.SqlServerVersionId);
                }

                return this.sqlServerVersion;
            }
        }

        [Association(AssociationType.OneToMany)]
        [Required(true)]
        public SqlEvent SqlEvent
        {
            get
            {
                // Same lazy load as SqlServerVersion, for the event.
                if (this.sqlEvent == null &&
                    !this.IsNew &&
                    !this.IsDeleted)
                {
                    this.sqlEvent = CurrentSession.LoadEntity<SqlEvent>(row.SqlEventId);
                }
                return this.sqlEvent;
            }
        }

        protected override DataRow Row
        {
            get { return this.row; }
        }
        #endregion

        #region Data Methods

        /// <summary>
        /// Used to persist changes to the underlying database.
        /// </summary>
        protected override void DoSave()
        {
            // Persists only this link row.
            TableAdapter.Update(this.row);
        }

        /// <summary>
        /// Loads an existing SQL_SERVER_VERSION_EVENTS entity with a given primary key
        /// </summary>
        /// <param name="entityKey">A valid primary key</param>
        protected override void DoLoad(PrimaryKey entityKey)
        {
            ProfilerDataSet.SqlServerVersionEventsDataTable data = TableAdapter.GetDataById((Guid)entityKey);
            // A key with no stored row throws.
            if (data.Count == 0)
            {
                throw (new InvalidOperationException());
            }
            this.row = data[0];
        }

        /// <summary>
        /// Used to determine if an entity's physical existence is persisted in the database. 
        /// </summary>
        /// <param name="key">PrimaryKey representing the value in the database.</param>
        /// <returns>A bool indicating whether the key represents a persisted value.</returns>
        public static Boolean Exists(PrimaryKey key)
        {
            return (TableAdapter.GetDataById((Guid)key).Count > 0);
        }

        /// <summary>
        /// Returns all rows from DataSet1.SQL_SERVER_VERSION_EVENTS as a list of SQL_SERVER_VERSION_EVENTS.
        /// </summary>
        /// <returns>EntityCollection(of SqlServerVersionEvent) containing all rows in DataSet1.SQL_SERVER_VERSION_EVENTS</returns>
        public static EntityCollection<SqlServerVersionEvent> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<SqlServerVersionEvent>(TableAdapter.GetData(), null);
        }

        /// <summary>
        /// Returns all SQL_SERVER_VERSION_EVENTS where SQL_SERVER_VERSION_ID = @SQL_SERVER_VERSION_ID
        /// </summary>
        /// <param name="SQL_SERVER_VERSION_ID">Value of SQL_SERVER_VERSION_ID</param>
        /// <returns>EntityCollection(of SqlServerVersionEvent) containing all SQL_SERVER_VERSION_EVENTS </returns>
        internal static EntityCollection<SqlServerVersionEvent> GetDataBySqlServerVersionId(System.Guid SQL_SERVER_VERSION_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<SqlServerVersionEvent>(TableAdapter.GetDataBySqlServerVersionId(SQL_SERVER_VERSION_ID), owner);
        }

        /// <summary>
        /// The version is passed as owner of the returned collection.
        /// </summary>
        internal static EntityCollection<SqlServerVersionEvent> GetForVersion(SqlServerVersion sqlServerVersion)
        {
            return GetDataBySqlServerVersionId((Guid)sqlServerVersion.Key, sqlServerVersion);
        }

        #endregion


    }
}
