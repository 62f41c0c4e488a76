/*
 * Maps a row of the trace-profiler event-columns table to an entity linking a trace event to an
 * event column. A row is created new, wrapped from an existing row, or loaded by id. The two
 * related entities are loaded lazily through the current session from the row's foreign keys.
 * Saving, loading and the static queries all use a per-thread table adapter.
 */
using System;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;
using mibeDex.Profiler.DataAccess;

namespace mibeDex.Profiler.SDK
{
	public class TraceEventColumn : ChildEntity
	{
		internal static Ixrovia.Business.EntityCollection<TraceEventColumn> GetForTraceEvent(TraceEvent traceEvent)
		{
			// The trace event's key is the filter, and the event itself becomes the owner of the
			// returned collection.
			return GetDataByTraceProfilerEventId((Guid)traceEvent.Key, traceEvent);
		}

		/// <summary>
		/// Each thread gets its own adapter, created on first use by TableAdapter.
		/// </summary>
		[ThreadStatic]
		static TraceProfilerEventColumnsTableAdapter tableAdapter;
		private TraceDataSet.TraceProfilerEventColumnsRow row;

		protected TraceEventColumn()
			: base(PrimaryKey.NewKey())
		{
			this.row = (TraceDataSet.TraceProfilerEventColumnsRow)SessionManager.GetNewRow(typeof(TraceEventColumn));
			this.row.Id = (Guid)this.Key;
		}

		protected TraceEventColumn(TraceEvent traceProfilerEventId, EventColumn eventColumnId)
			: base(PrimaryKey.NewKey())
		{
			this.row = (TraceDataSet.TraceProfilerEventColumnsRow)SessionManager.GetNewRow(typeof(TraceEventColumn));
			this.row.Id = (Guid)this.Key;
			this.traceEvent = traceProfilerEventId;
			// Both foreign keys are copied from the related entities' keys, so neither argument
			// may be null.
			this.row.TraceProfilerEventId = (Guid)traceEvent.Key;

			this.eventColumn = eventColumnId;
			this.row.EventColumnId = (Guid)eventColumn.Key;
		}


        /// <summary>
        /// The entity key is taken from the row's Id, and the related entities are left to load
        /// lazily.
        /// </summary>
        protected TraceEventColumn(TraceDataSet.TraceProfilerEventColumnsRow traceProfilerEventColumnsRow)
			: base(traceProfilerEventColumnsRow.Id)
		{
			this.row = traceProfilerEventColumnsRow;
		}

		internal static TraceProfilerEventColumnsTableAdapter TableAdapter
		{
			get
			{
				if (tableAdapter == null)
				{
					tableAdapter = new TraceProfilerEventColumnsTableAdapter();
				}
				return tableAdapter;
			}
		}

		private TraceEvent traceEvent;
		[Required(true)]
		[Association(AssociationType.Aggregation)]
		public TraceEvent TraceEvent
		{
			get
			{
				if (this.traceEvent == null)
				{
					// New or deleted entities never load from the row, so they return only what a
					// constructor set, which may be null.
					if (!this.IsNew && !this.IsDeleted)
						this.traceEvent = base.CurrentSession.LoadEntity<TraceEvent>(this.row.TraceProfilerEventId);
				}
				return this.traceEvent;
			}
		}

		private EventColumn eventColumn;
		[Association(AssociationType.Aggregation)]
		[Required(true)]
		public EventColumn EventColumn
		{
			get
			{
				if (this.eventColumn == null)
				{
					if (!this.IsNew && !this.IsDeleted)
						this.eventColumn = base.CurrentSession.LoadEntity<EventColumn>(this.row.EventColumnId);
				}
				return this.eventColumn;
			}
		}

		protected override System.Data.DataRow Row
		{
			get { return this.row; }
		}

		protected override void DoSave()
		{
			TableAdapter.Update(this.row);
		}

		protected override void DoLoad(PrimaryKey entityKey)
		{
			// No matching row raises InvalidOperationException; otherwise the first row is used.
			TraceDataSet.TraceProfilerEventColumnsDataTable data = TableAdapter.GetDataById((Guid)entityKey);
			if (data.Count == 0)
			{
				throw new System.InvalidOperationException();
			}
			else
			{
				this.row = data[0];
			}
		}

		public static bool Exists(PrimaryKey key)
        {
            if (TableAdapter.GetDataById((Guid)key).Count > 0)
                return true;
			return false;
        }

     
        public static EntityCollection<TraceEventColumn> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<TraceEventColumn>(TableAdapter.GetData(), null);
		}

		internal static EntityCollection<TraceEventColumn> GetDataByTraceProfilerEventId(Guid TRACE_PROFILER_EVENT_ID, BaseEntity owner)
		{
			// The owner is passed on to the session; GetData passes null instead.
			return SessionManager.GetEntityListFromDataTable<TraceEventColumn>(TableAdapter.GetDataByTraceProfilerEventId(TRACE_PROFILER_EVENT_ID), owner);
		}
    }
}
