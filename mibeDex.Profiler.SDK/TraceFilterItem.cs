/*
 * Represents one value test inside a TraceFilter: a comparison operator and a value, stored as a
 * row of the trace filter items table and owned by the filter. Properties read and write the row;
 * the operator is kept as an int and exposed as the ComparisonOperator enum. The owning filter is
 * resolved lazily, and EventColumnName reads the column name through it. Clone builds a separate
 * filter in a new session, copies the column and logical operator, and returns a new item that
 * carries this item's operator and value.
 */
using TraceDataSetTableAdapters = mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;
using System;
using System.Data;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.SDK.Resources;

namespace mibeDex.Profiler.SDK
{
    public class TraceFilterItem : ChildEntity
    {
        [ThreadStatic]
        private static TraceDataSetTableAdapters.TraceFilterItemsTableAdapter tableAdapter;
        private TraceDataSet.TraceFilterItemsRow row;
        private TraceFilter traceFilter;
        #region Constructors

        /// <summary>
        /// Creates a new instance of TraceFilterItem.
        /// </summary>
        protected TraceFilterItem()
            : base(PrimaryKey.NewKey())
        {
            row = (TraceDataSet.TraceFilterItemsRow)SessionManager.GetNewRow(typeof(TraceFilterItem));
            row.Id = (Guid)Key;
        }

        /// <summary>
        /// Creates a new instance of TraceFilterItem.
        /// </summary>
        /// <param name="traceFilterId">The owner TraceFilter.</param>
        protected TraceFilterItem(TraceFilter traceFilterId)
            : base(PrimaryKey.NewKey())
        {
            row = (TraceDataSet.TraceFilterItemsRow)SessionManager.GetNewRow(typeof(TraceFilterItem));
            row.Id = (Guid)Key;
            traceFilter = traceFilterId;
            // Copying the filter's key into TraceFilterId ties the row to its owner before any
            // save.
            row.TraceFilterId = (Guid)traceFilter.Key;
        }

        /// <summary>
        /// Wraps an existing data row.
        /// </summary>
        /// <param name="traceFilterItemsRow">The data row to wrap.</param>
        protected TraceFilterItem(TraceDataSet.TraceFilterItemsRow traceFilterItemsRow)
            : base(traceFilterItemsRow.Id)
        {
            row = traceFilterItemsRow;
        }
        #endregion

        #region ADO.NET
        internal static TraceDataSetTableAdapters.TraceFilterItemsTableAdapter TableAdapter
        {
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.TraceFilterItemsTableAdapter();
                }
                return tableAdapter;
            }
        }
        #endregion

        #region Properties

        [MaxLength(250)]
        [Required(true)]
        public string Value
        {
            get
            {
                return row.Value;
            }
            set
            {
                // Null throws; the length limit is not checked here.
                if (value == null)
                    throw new ArgumentNullException();
                row.Value = value;
            }
        }
        [Association(AssociationType.Many2One), Required(true)]
        public TraceFilter TraceFilter
        {
            get
            {
                // Only stored, undeleted items load the filter, and the result is cached for later
                // calls.
                if ((traceFilter == null) && !IsNew && !IsDeleted)
                    traceFilter = CurrentSession.LoadEntity<TraceFilter>((PrimaryKey)row.TraceFilterId);
                return traceFilter;
            }
        }
        public ComparisonOperator ComparisonOperator
        {
            get
            {
                // The int is cast without a range check, so a stored number outside the enum comes
                // back as an unnamed enum value.
                return (ComparisonOperator)row.ComparisonOperator;
            }
            set
            {
                row.ComparisonOperator = (int)value;
            }
        }
        #endregion

        #region Public methods

        protected override DataRow Row
        {
            get { return row; }
        }

        protected override void DoSave()
        {
            TableAdapter.Update(row);
        }
        protected override void DoLoad(PrimaryKey entityKey)
        {
            TraceDataSet.TraceFilterItemsDataTable table = TableAdapter.GetDataById((Guid)entityKey);
            if (table.Count == 0)
                throw new InvalidOperationException();
            row = table[0];
        }
        #endregion

        #region Static methods

        public static bool Exists(PrimaryKey key)
        {
            if (TableAdapter.GetDataById((Guid)key).Count > 0)
                return true;
            else
                return false;
        }

        public static EntityCollection<TraceFilterItem> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<TraceFilterItem>(TableAdapter.GetData());
        }

        internal static EntityCollection<TraceFilterItem> GetDataByTraceFilterId(System.Guid TRACE_FILTER_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<TraceFilterItem>(TableAdapter.GetDataByTraceFilterId(TRACE_FILTER_ID), owner);
        }

        internal static EntityCollection<TraceFilterItem> GetForFilter(TraceFilter traceFilter)
        {
            // The filter's key drives the query, and the filter becomes the owner of the returned
            // collection.
            return GetDataByTraceFilterId((Guid)traceFilter.Key, traceFilter);
        }
        #endregion

        public string EventColumnName
        {
            get
            {
                // This goes through the TraceFilter property, so it can trigger the filter load.
                // If that property returns null, as it does for a new item built without an owner,
                // this line throws.
                return TraceFilter.EventColumn.Name;
            }
        }

        public TraceFilterItem Clone()
        {
            // The copy's filter is created in a new SessionManager, not in CurrentSession, and
            // nothing here saves it.
            SessionManager cs = new SessionManager();
            TraceFilter cloneFilter = cs.CreateEntity<TraceFilter>();
            cloneFilter.EventColumn = TraceFilter.EventColumn;
            cloneFilter.LogicalOperator = TraceFilter.LogicalOperator;
            // Only this item's operator and value are copied onto the item from
            // AddTraceFilterItem; the source filter's other items are not copied.
            TraceFilterItem cloneitem = cloneFilter.AddTraceFilterItem();
            cloneitem.ComparisonOperator = ComparisonOperator;
            cloneitem.Value = Value;
            return cloneitem;
        }
    }
}
