using System;
using System.Data;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;

namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// Link row joining one server version to one event category; SqlServerVersion adds and removes
    /// it as the owner's category list changes.
    /// </summary>
    internal class SqlServerVersionEventCategory : ChildEntity
    {
        #region Private Fields
        /// <summary>
        /// Each thread builds and keeps its own adapter.
        /// </summary>
        [ThreadStatic]
        private static SqlServerVersionEventCategoriesTableAdapter tableAdapter;
        private ProfilerDataSet.SqlServerVersionEventCategoriesRow row;
        private SqlServerVersion sqlServerVersion;
        private SqlEventCategory sqlEventCategory;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an empty instance of this entity.
        /// </summary>
        protected SqlServerVersionEventCategory()
            : base(PrimaryKey.NewKey())
        {
            // New row takes the new key as its Id so both match.
            row = (ProfilerDataSet.SqlServerVersionEventCategoriesRow)SessionManager.GetNewRow(typeof(SqlServerVersionEventCategory));
            row.Id = (Guid)this.Key;
        }

        /// <summary>
        /// Creates a new instance of SQL_SERVER_VERSION_EVENT_CATEGORIES using a existing row from DataSet1.
        /// </summary>
        /// <param name="sqlServerVersionEventCategoriesRow">An existing SQL_SERVER_VERSION_EVENT_CATEGORIES</param>
        protected SqlServerVersionEventCategory(ProfilerDataSet.SqlServerVersionEventCategoriesRow
            sqlServerVersionEventCategoriesRow)
            :
            base(sqlServerVersionEventCategoriesRow.Id)
        {
            row = sqlServerVersionEventCategoriesRow;
        }

        /// <summary>
        /// Used when linking: both foreign keys are set at once from the given entities, so neither
        /// argument may be null.
        /// </summary>
        protected SqlServerVersionEventCategory(SqlServerVersion sqlServerVersionId, SqlEventCategory sqlEventCategoryId)
            : base(PrimaryKey.NewKey())
        {
            row = (ProfilerDataSet.SqlServerVersionEventCategoriesRow)SessionManager.GetNewRow(typeof(SqlServerVersionEventCategory));
            row.Id = (Guid)this.Key;
            this.sqlServerVersion = sqlServerVersionId;
            this.row.SqlServerVersionId = (Guid)this.sqlServerVersion.Key;
            this.sqlEventCategory = sqlEventCategoryId;
            this.row.SqlEventCategoryId = (Guid)this.sqlEventCategory.Key;
            
        }
        #endregion

        #region Entity Properties

        /// <summary>
        /// Returns the table adapter used to read and write SQL_SERVER_VERSION_EVENT_CATEGORIES.
        /// </summary>
        internal static SqlServerVersionEventCategoriesTableAdapter TableAdapter
        {
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new SqlServerVersionEventCategoriesTableAdapter();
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
                // For a new link the lookup is skipped; the entity given to the constructor is
                // returned, or null if there was none.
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
        public SqlEventCategory SqlEventCategory
        {
            get
            {
                // Loaded links fetch the category by stored Id the first time it is read, then
                // keep it.
                if (this.sqlEventCategory == null &&
                    !this.IsNew &&
                    !this.IsDeleted)
                {
                    this.sqlEventCategory = CurrentSession.LoadEntity<SqlEventCategory>(row.SqlEventCategoryId);
                }
                return this.sqlEventCategory;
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
        /// Loads an existing SQL_SERVER_VERSION_EVENT_CATEGORIES entity with a given primary key
        /// </summary>
        /// <param name="entityKey">A valid primary key</param>
        protected override void DoLoad(PrimaryKey entityKey)
        {
            ProfilerDataSet.SqlServerVersionEventCategoriesDataTable data = TableAdapter.GetDataById((Guid)entityKey);
            // A missing row throws rather than leaving the entity empty.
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
        /// Returns all rows from DataSet1.SQL_SERVER_VERSION_EVENT_CATEGORIES as a list of SQL_SERVER_VERSION_EVENT_CATEGORIES.
        /// </summary>
        /// <returns>EntityCollection(of SqlServerVersionEventCategory) containing all rows in DataSet1.SQL_SERVER_VERSION_EVENT_CATEGORIES</returns>
        public static EntityCollection<SqlServerVersionEventCategory> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<SqlServerVersionEventCategory>(TableAdapter.GetData(), null);
        }

        /// <summary>
        /// Returns all SQL_SERVER_VERSION_EVENT_CATEGORIES where SQL_SERVER_VERSION_ID = @SQL_SERVER_VERSION_ID
        /// </summary>
        /// <param name="SQL_SERVER_VERSION_ID">Value of SQL_SERVER_VERSION_ID</param>
        /// <returns>EntityCollection(of SqlServerVersionEventCategory) containing all SQL_SERVER_VERSION_EVENT_CATEGORIES </returns>
        internal static EntityCollection<SqlServerVersionEventCategory> GetDataBySqlServerVersionId(System.Guid SQL_SERVER_VERSION_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<SqlServerVersionEventCategory>(TableAdapter.GetDataBySqlServerVersionId(SQL_SERVER_VERSION_ID), owner);
        }

        /// <summary>
        /// The version is passed as owner of the returned collection.
        /// </summary>
        internal static EntityCollection<SqlServerVersionEventCategory> GetForVersion(SqlServerVersion sqlServerVersion)
        {
            return GetDataBySqlServerVersionId((Guid)sqlServerVersion.Key, sqlServerVersion);
        }

        #endregion
    }
}
