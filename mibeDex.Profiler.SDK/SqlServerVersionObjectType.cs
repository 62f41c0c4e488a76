/*
 * Links a SqlServerVersion to an ObjectType through one row of the SqlServerVersionObjectTypes
 * table, held as an internal child entity. A link is built either by the two-parent constructor,
 * which fills both foreign keys and caches both parents, or from a row already read. In the second
 * case each parent is loaded through the session the first time it is read. DoLoad and DoSave move
 * the row through a per-thread adapter, and GetForVersion returns the links stored for a given
 * version.
 */
using System;
using Ixrovia.Business;
using ProfilerDataSetTableAdapters = mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters;
using System.Data;
using mibeDex.Profiler.DataAccess;

namespace mibeDex.Profiler.SDK
{
    internal class SqlServerVersionObjectType : ChildEntity
    {
        /// <summary>
        /// ThreadStatic gives each thread its own adapter, and the getter below creates it on first
        /// use per thread because the field is null on every new thread.
        /// </summary>
        [ThreadStatic]
        private static ProfilerDataSetTableAdapters.SqlServerVersionObjectTypesTableAdapter _tableAdapter;

        private ProfilerDataSet.SqlServerVersionObjectTypesRow _row;
        private SqlServerVersion _sqlServerVersion = null;
        private ObjectType _objectType = null;

        protected SqlServerVersionObjectType()
            : base(PrimaryKey.NewKey())
        {
            _row = (ProfilerDataSet.SqlServerVersionObjectTypesRow)Ixrovia.Business.SessionManager.GetNewRow(
                typeof(SqlServerVersionObjectType));

            _row.Id = (Guid)this.Key;
        }

        protected SqlServerVersionObjectType(SqlServerVersion sqlServerVersionId, ObjectType objectTypeId)
            : base(PrimaryKey.NewKey())
        {
            _row = (ProfilerDataSet.SqlServerVersionObjectTypesRow)Ixrovia.Business.SessionManager.GetNewRow(
                typeof(SqlServerVersionObjectType));

            _row.Id = (Guid)this.Key;
            _sqlServerVersion = sqlServerVersionId;
            // Each parent's key is written to the row as soon as the parent is cached, so the row
            // holds both foreign keys before it is ever saved. The properties expose no setters,
            // so this constructor is the only place in this class that assigns the parents.
            _row.SqlServerVersionId = (Guid)_sqlServerVersion.Key;
            _objectType = objectTypeId;
            _row.ObjectTypeId = (Guid)_objectType.Key;
        }

        protected SqlServerVersionObjectType(ProfilerDataSet.SqlServerVersionObjectTypesRow sqlServerVersionObjectTypesRow)
            : base((PrimaryKey)sqlServerVersionObjectTypesRow.Id)
        {
            _row = sqlServerVersionObjectTypesRow;
        }

        internal static ProfilerDataSetTableAdapters.SqlServerVersionObjectTypesTableAdapter TableAdapter
        {
            get
            {
                if (_tableAdapter == null)
                    _tableAdapter = new mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters.SqlServerVersionObjectTypesTableAdapter();

                return _tableAdapter;
            }
        }

        [Required]
        [Association(AssociationType.Parent)]
        public SqlServerVersion SqlServerVersion
        {
            get 
            {
                // Parents are loaded only for saved, non-deleted links and are then cached; a new
                // link returns what the constructor cached, which is null after the parameterless
                // constructor.
                if (_sqlServerVersion == null && !this.IsNew && !this.IsDeleted)
                {
                    _sqlServerVersion = this.CurrentSession.LoadEntity<SqlServerVersion>(
                        (PrimaryKey)_row.SqlServerVersionId);
                }

                return _sqlServerVersion;
            }
        }

        [Required]
        [Association(AssociationType.Parent)]
        public ObjectType ObjectType
        {
            get
            {
                if (_objectType == null && !this.IsNew && !this.IsDeleted)
                {
                    _objectType = this.CurrentSession.LoadEntity<ObjectType>(
                        (PrimaryKey)_row.ObjectTypeId);
                }

                return _objectType;
            }
        }

        protected override System.Data.DataRow Row
        {
            get { return _row; }
        }

        protected override void DoSave()
        {
            // Writes back only this row, and the adapter chooses insert, update or delete from the
            // row state.
            TableAdapter.Update(_row);
        }

        protected override void DoLoad(PrimaryKey entityKey)
        {
            ProfilerDataSet.SqlServerVersionObjectTypesDataTable dataTable = TableAdapter.GetDataById((Guid)entityKey);
            // A key with no stored row raises InvalidOperationException instead of leaving the
            // entity without a row.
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

        public static EntityCollection<SqlServerVersionObjectType> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<SqlServerVersionObjectType>(TableAdapter.GetData());
        }

        internal static EntityCollection<SqlServerVersionObjectType> GetDataBySqlServerVersionId(Guid SQL_SERVER_VERSION_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<SqlServerVersionObjectType>(TableAdapter.GetDataBySqlServerVersionId(SQL_SERVER_VERSION_ID), owner);
        }

        internal static EntityCollection<SqlServerVersionObjectType> GetForVersion(SqlServerVersion sqlServerVersion)
        {
            return GetDataBySqlServerVersionId((Guid)sqlServerVersion.Key, sqlServerVersion);
        }
    }
}
