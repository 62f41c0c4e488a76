/*
 * Represents one link row between a SQL event and an event column as a child entity keyed by Guid.
 * A per-thread table adapter supplies rows, either all of them or those for one event column, and
 * the session manager turns them into collections. DoLoad and DoSave read and write the single
 * wrapped row. Both linked entities are cached in fields, filled either by the two-argument
 * constructor or lazily by the getters from the keys in the row. With no setters, the links are
 * fixed at construction.
 */
using System;
using System.Data;

using Ixrovia.Business;

using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters;

namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// Mirrors the EventColumns table in the Sql server Trace catalog table.
    /// </summary>
    internal class SqlEventColumn : ChildEntity
    {
        /// <summary>
        /// ThreadStatic means each thread starts with null here and gets its own adapter from the
        /// TableAdapter getter.
        /// </summary>
        [ThreadStatic]
        private static SqlEventColumnsTableAdapter tableAdapter;

        private EventDefinitionDataSet.SqlEventColumnsRow row;
        private SqlEvent sqlEvent;
        private EventColumn eventColumn;
        #region Static Methods

        internal static EntityCollection<SqlEventColumn> GetForEventColumn(EventColumn eventColumn)
        {
            // Unboxes the column's key for the adapter query and makes the column the owner of the
            // returned collection.
            return GetDataByEventColumnId((Guid)eventColumn.Key,
                eventColumn);
        }

        #endregion

        #region Construction

        protected SqlEventColumn() : base(PrimaryKey.NewKey())
        {
            row = (EventDefinitionDataSet.SqlEventColumnsRow)SessionManager.GetNewRow(
                typeof(SqlEventColumn));
            // Gives the fresh row the generated key, so entity and row share one Id.
            row.Id = (Guid)Key;
        }

        protected SqlEventColumn(SqlEvent sqlEventId, EventColumn eventColumnId)
            : base(PrimaryKey.NewKey())
        {
            row = (EventDefinitionDataSet.SqlEventColumnsRow)SessionManager.GetNewRow(
                typeof(SqlEventColumn));
            row.Id = (Guid)Key;
            // Caching both entities lets the getters answer for the new link before it is stored.
            // The row records their keys for Update.
            sqlEvent = sqlEventId;
            row.SqlEventId = (Guid)sqlEvent.Key;
            eventColumn = eventColumnId;
            row.EventColumnId = (Guid)eventColumn.Key;
        }

        protected SqlEventColumn(
            EventDefinitionDataSet.SqlEventColumnsRow sqlEventColumnsRow)
            : base(sqlEventColumnsRow.Id)
        {
            // For rows already read from the database; the linked entities load on first access.
            this.row = sqlEventColumnsRow;
        }

        internal static SqlEventColumnsTableAdapter TableAdapter
        {
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new SqlEventColumnsTableAdapter();
                }
                return tableAdapter;
            }
        }

        #endregion

        #region Properties

        [Association(AssociationType.External)]
        [Required(true)]
        public SqlEvent SqlEvent
        {
            get
            {
                // Skipped for new or deleted entries, which return the cached reference as it
                // stands, possibly null.
                if (sqlEvent == null && !IsNew && !IsDeleted)
                {
                    sqlEvent = CurrentSession.LoadEntity<SqlEvent>((PrimaryKey)row.SqlEventId);
                }
                return sqlEvent;
            }
        }

        [Required(true)]
        [Association(AssociationType.External)]
        public EventColumn EventColumn
        {
            get
            {
                if (eventColumn == null && !IsNew && !IsDeleted)
                {
                    eventColumn = CurrentSession.LoadEntity<EventColumn>((PrimaryKey)row.EventColumnId);
                }
                return eventColumn;
            }
        }

        protected override DataRow Row
        {
            get { return row; }
        }
        #endregion

        #region Methods

        protected override void DoSave()
        {
            TableAdapter.Update(row);
        }

        protected override void DoLoad(PrimaryKey entityKey)
        {
            // Keeps the first row for the Id. An empty result throws InvalidOperationException.
            EventDefinitionDataSet.SqlEventColumnsDataTable columnsTable = TableAdapter.GetDataById((Guid)entityKey);
            if (columnsTable.Count == 0)
            {
                throw new InvalidOperationException();
            }
            row = columnsTable[0];
        }

        public static bool Exists(PrimaryKey key)
        {
            // Runs the DoLoad query only to learn whether at least one row matches.
            if (TableAdapter.GetDataById((Guid)key).Count > 0)
                return true;
            else
                return false;
        }

        #endregion

        #region Select Queries

        public static EntityCollection<SqlEventColumn> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<SqlEventColumn>(
                TableAdapter.GetData(), null);
        }

        internal static EntityCollection<SqlEventColumn> GetDataByEventColumnId(Guid EVENT_COLUMN_ID,
            BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<SqlEventColumn>(
                TableAdapter.GetDataByEventColumnId(EVENT_COLUMN_ID), owner);
        }
        #endregion
    }
}
