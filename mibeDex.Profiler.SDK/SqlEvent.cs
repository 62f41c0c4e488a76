/*
 * Maps one row of the SQL events table to a master entity holding a name, an integer value, an
 * optional description and a required category. Static query methods fetch rows through a
 * per-thread table adapter, and the session manager turns them into entity collections. The GetFor
 * helpers only unbox the related entity's key and pass that entity as owner. GetByValue builds on
 * GetDataByValue to return a single event. The category is cached in a field and loaded on demand
 * from the key in the row, while its setter writes both the field and the key.
 */
using System;
using System.Data;

using Ixrovia.Business;

using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters;

namespace mibeDex.Profiler.SDK
{
    public class SqlEvent : MasterEntity
    {
        /// <summary>
        /// Null on each new thread because of ThreadStatic, so TableAdapter creates one adapter
        /// lazily per thread.
        /// </summary>
        [ThreadStatic]
        private static SqlEventsTableAdapter tableAdapter;
        
        private EventDefinitionDataSet.SqlEventsRow row;
        private SqlEventCategory category;

        internal static EntityCollection<SqlEvent> GetForCategory(SqlEventCategory sqlEventCategory)
        {
            return GetDataByEventCategoryId((Guid)sqlEventCategory.Key, sqlEventCategory);
        }

        internal static EntityCollection<SqlEvent> GetForEventDefinition(EventDefinition eventDefinition)
        {
            return GetDataByEventDefinitionId((Guid)eventDefinition.Key, eventDefinition);
        }

        internal static EntityCollection<SqlEvent> GetForEventColumn(EventColumn eventColumn)
        {
            return GetDataByEventColumnId((Guid)eventColumn.Key, eventColumn);
        }

        internal static EntityCollection<SqlEvent> GetForVersion(SqlServerVersion sqlServerVersion)
        {
            return GetDataBySqlServerVersionId((Guid)sqlServerVersion.Key,
                sqlServerVersion);
        }

        /// <summary>
        /// Passes no owner and returns the first matching entity, or null when no event has that
        /// value. With several matches, the one returned follows the order the adapter query
        /// yields.
        /// </summary>
        public static SqlEvent GetByValue(int eventValue)
        {
            EntityCollection<SqlEvent> eventList = GetDataByValue(eventValue, null);

            if (eventList.Count > 0)
                return eventList[0];
            else
                return null;
        }

        #region Construction

        protected SqlEvent() : base(PrimaryKey.NewKey())
        {
            // The new row takes the generated key as its Id, so entity and row share one identity.
            // This constructor itself does not set Name, Value or the category key.
            row = (EventDefinitionDataSet.SqlEventsRow)SessionManager.GetNewRow(
                typeof(SqlEvent));
            row.Id = (Guid)Key;
        }

        /// <summary>
        /// Wraps a row read from the database. The category stays unloaded until the Category
        /// getter needs it.
        /// </summary>
        protected SqlEvent(EventDefinitionDataSet.SqlEventsRow sqlEventsRow)
            : base(sqlEventsRow.Id)
        {
            this.row = sqlEventsRow;
        }

        internal static SqlEventsTableAdapter TableAdapter
        {
            get
            {
                if(tableAdapter == null)
                {
                    tableAdapter = new SqlEventsTableAdapter();
                }
                return tableAdapter;
            }
        }

        #endregion

        #region Properties

        [MaxLength(250)]
        [Required(true)]
        public string Name
        {
            get { return row.Name; }
            set
            {
                // Null is refused for the name, while Description below maps null to a database
                // null instead.
                if (value == null) throw new ArgumentNullException();
                row.Name = value;
            }
        }

        [Required(true)]
        public int Value
        {
            get { return row.Value; }
            set { row.Value = value; }
        }

        [MaxLength(500)]
        public string Description
        {
            get 
            {
                // Checks IsDescriptionNull first because the typed row's Description accessor
                // throws on a database null. The setter likewise stores null as a database null.
                if (row.IsDescriptionNull()) return null;
                else return row.Description;
            }
            set 
            {
                if (value == null) row.SetDescriptionNull();
                else row.Description = value;
            }
        }

        [Required(true)]
        [Association(AssociationType.External)]
        public SqlEventCategory Category
        {
            get
            {
                // Only a stored, non-deleted event loads its category. A new event returns what
                // the setter cached, or null before it is set.
                if (category == null && !IsNew && !IsDeleted)
                {
                    category = CurrentSession.LoadEntity<SqlEventCategory>((PrimaryKey)row.SqlEventCategoryId);
                }
                return category;
            }
            set
            {
                if (value == null) throw new ArgumentNullException();
                category = value;
                // Setting the field and the row key together keeps the cached entity and the saved
                // foreign key in step, so the getter has no reason to reload.
                row.SqlEventCategoryId = (Guid)category.Key;
            }
        }

        protected override System.Data.DataRow Row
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
            // Looks the event up by Id and keeps the first row. If no row comes back, it throws
            // InvalidOperationException.
            EventDefinitionDataSet.SqlEventsDataTable eventsTable = TableAdapter.GetDataById((Guid)entityKey);
            if (eventsTable.Count == 0)
            {
                throw new InvalidOperationException();
            }
            row = eventsTable[0];
        }

        public static bool Exists(PrimaryKey key)
        {
            // Uses the same by-Id query as DoLoad, only to report whether a row exists.
            if (TableAdapter.GetDataById((Guid)key).Count > 0)
                return true;
            else
                return false;
        }

        #endregion

        #region Select Queries

        public static EntityCollection<SqlEvent> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<SqlEvent>(
                TableAdapter.GetData(), null);
        }

        internal static EntityCollection<SqlEvent> GetDataByEventCategoryId(Guid EVENT_CATEGORY_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<SqlEvent>(
                TableAdapter.GetDataByEventCategoryId(EVENT_CATEGORY_ID), owner);
        }

        /// <summary>
        /// Like the definition and version queries that follow, this passes true as a third
        /// argument to the session manager. The category and value queries leave it out.
        /// </summary>
        internal static EntityCollection<SqlEvent> GetDataByEventColumnId(Guid EVENT_COLUMN_ID, BaseEntity owner)
        {
            // lazy load
            return SessionManager.GetEntityListFromDataTable<SqlEvent>(
                TableAdapter.GetDataByEventColumnId(EVENT_COLUMN_ID), owner, true);
        }

        internal static EntityCollection<SqlEvent> GetDataByEventDefinitionId(Guid EVENT_DEFINITION_ID, BaseEntity owner)
        {
            // lazy load
            return SessionManager.GetEntityListFromDataTable<SqlEvent>(
                TableAdapter.GetDataByEventDefinitionId(EVENT_DEFINITION_ID), owner, true);
        }

        internal static EntityCollection<SqlEvent> GetDataBySqlServerVersionId(Guid SQL_SERVER_VERSION_ID, BaseEntity owner)
        {
            // lazy load
            return SessionManager.GetEntityListFromDataTable<SqlEvent>(
                TableAdapter.GetDataBySqlServerVersionId(SQL_SERVER_VERSION_ID), owner, true);
        }

        /// <summary>
        /// Backs GetByValue. Any number of rows, including none, may come back for one value.
        /// </summary>
        internal static EntityCollection<SqlEvent> GetDataByValue(int eventvalue, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<SqlEvent>(
                TableAdapter.GetDataByValue(eventvalue), owner);
        }
        #endregion
    }
}
