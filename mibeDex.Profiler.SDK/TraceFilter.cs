/*
 * Represents a filter on one event column within a trace, grouping filter items under a logical
 * operator. The filter wraps one row read through a per-thread table adapter. Its trace and event
 * column are cached in fields, either set through the setters or loaded from the row's keys. Its
 * items form an owned collection, created empty for a new filter or queried by the filter's key
 * otherwise. AddTraceFilterItem creates an item through the current session and adds it to that
 * collection, and DeleteChilds clears the collection before the base deletion runs.
 */
using System;
using System.Data;

using Ixrovia.Business;

using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;

namespace mibeDex.Profiler.SDK
{
    public class TraceFilter : MasterEntity
    {
        /// <summary>
        /// ThreadStatic leaves this null on every new thread, so the TableAdapter getter creates a
        /// separate adapter per thread.
        /// </summary>
        [ThreadStatic]
        private static TraceFiltersTableAdapter tableAdapter;
        private TraceDataSet.TraceFiltersRow row;
        private Trace trace;
        private EventColumn eventColumn;
        private EntityCollection<TraceFilterItem> filterItemsCollection;

        #region Static Methods

        internal static EntityCollection<TraceFilter> GetForTrace(Trace trace)
        {
            return GetDataByTraceId((Guid)trace.Key, trace);
        }
        #endregion

        /// <summary>
        /// Reading FilterItems here makes a stored filter query its items first. The clear
        /// therefore covers items held in the database, not only those added in memory. It runs
        /// before the base class's own child deletion.
        /// </summary>
        protected override void DeleteChilds()
        {
            FilterItems.Clear();
            base.DeleteChilds();
        }

        #region Construction

        protected TraceFilter() : base(PrimaryKey.NewKey())
        {
            row = (TraceDataSet.TraceFiltersRow)SessionManager.GetNewRow(typeof(TraceFilter));
            // The new row takes the generated key as Id, keeping entity and row in agreement
            // before the first save.
            row.Id = (Guid)Key;
        }

        protected TraceFilter(TraceDataSet.TraceFiltersRow traceFiltersRow)
            : base(traceFiltersRow.Id)
        {
            this.row = traceFiltersRow;
        }

        internal static TraceFiltersTableAdapter TableAdapter
        {
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new TraceFiltersTableAdapter();
                }
                return tableAdapter;
            }
        }

        #endregion

        #region Properties

        [Required(true)]
        [Association(AssociationType.External)]
        public Trace Trace
        {
            get
            {
                // A new or deleted filter never queries for its trace. It returns whatever the
                // setter cached, or null.
                if (trace == null && !IsNew && !IsDeleted)
                {
                    trace = CurrentSession.LoadEntity<Trace>((PrimaryKey)row.TraceId);
                }
                return trace;
            }
            set
            {
                if (value == null) throw new ArgumentNullException();
                trace = value;
                // Updating the cache and the foreign key together means the getter will not reload
                // a different trace.
                row.TraceId = (Guid)trace.Key;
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
            set
            {
                if (value == null) throw new ArgumentNullException();
                eventColumn = value;
                row.EventColumnId = (Guid)eventColumn.Key;
            }
        }

        [Association(AssociationType.Aggregation)]
        public EntityCollection<TraceFilterItem> FilterItems
        {
            get 
            {
                // Built once and then reused. A new filter has no stored items, so it starts with
                // an empty collection owned by this filter, and a stored one loads its items by
                // its own key.
                if (filterItemsCollection == null)
                {
                    if (IsNew)
                    {
                        filterItemsCollection = new EntityCollection<TraceFilterItem>(this);
                    }
                    else
                    {
                        filterItemsCollection = TraceFilterItem.GetDataByTraceFilterId((Guid)Key, this);
                    }
                }

                return filterItemsCollection;
            }
        }

        public LogicalOperator LogicalOperator
        {
            // Stored as an int and cast to the enum. C# does not check such casts, so an int with
            // no defined name still comes back as a LogicalOperator value.
            get { return (LogicalOperator)row.LogicalOperator; }
            set { row.LogicalOperator = (int)value; }
        }

        protected override DataRow Row
        {
            get { return row; }
        }
        #endregion

        #region Methods
        public TraceFilterItem AddTraceFilterItem()
        {
            // Going through FilterItems makes sure the collection exists, loaded from storage for
            // a stored filter, before the new item joins it.
            TraceFilterItem item = CurrentSession.CreateChildEntity<TraceFilterItem>(this);
            FilterItems.Add(item);
            return item;
        }

        protected override void DoSave()
        {
            TableAdapter.Update(row);
        }

        protected override void DoLoad(PrimaryKey entityKey)
        {
            // Keeps the first row for the Id. No row means InvalidOperationException.
            TraceDataSet.TraceFiltersDataTable filtersTable = TableAdapter.GetDataById((Guid)entityKey);
            if (filtersTable.Count == 0)
            {
                throw new InvalidOperationException();
            }
            row = filtersTable[0];
        }

        public static bool Exists(PrimaryKey key)
        {
            if (TableAdapter.GetDataById((Guid)key).Count > 0)
                return true;
            else
                return false;
        }

        #endregion

        #region Select Queries

        public static EntityCollection<TraceFilter> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<TraceFilter>(
                TableAdapter.GetData(), null);
        }

        /// <summary>
        /// Backs GetForTrace, where the trace passed in becomes owner of the returned collection.
        /// </summary>
        internal static EntityCollection<TraceFilter> GetDataByTraceId(Guid TRACE_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<TraceFilter>(
                TableAdapter.GetDataByTraceId(TRACE_ID), owner);
        }
        #endregion
    }
}
