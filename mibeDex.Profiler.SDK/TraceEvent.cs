/*
 * Models one event chosen for a trace, backed by a TraceProfilerEvents row that holds foreign keys
 * to its Trace and its EventDefinition. The Columns collection exposes EventColumn entities, and a
 * parallel collection of TraceEventColumn link entities is kept in step through that collection's
 * EntityAdded and EntityRemoved events. Both collections are built together on the first read of
 * Columns: empty for a new event, or loaded by this event's key otherwise. Persistence and queries
 * use a per-thread table adapter that is created lazily.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;

using Ixrovia.Business;
using Ixrovia.Common;

using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;

#endregion

namespace mibeDex.Profiler.SDK
{
	public class TraceEvent : MasterEntity
	{
		/// <summary>
		/// ThreadStatic gives each thread its own adapter, so a thread that finds null here gets a
		/// new adapter from the getter below.
		/// </summary>
		[ThreadStatic]
		private static TraceProfilerEventsTableAdapter tableAdapter;
		private TraceDataSet.TraceProfilerEventsRow row;
		private Trace trace;
		private EventDefinition eventDefinition;
		
		protected TraceEvent()
			: base(PrimaryKey.NewKey())
		{
			this.row = (TraceDataSet.TraceProfilerEventsRow)SessionManager.GetNewRow(typeof(TraceEvent));
			// The row Id is set to the entity key, so the saved row carries the same Guid.
			this.row.Id = (Guid)base.Key;
		}
		
		protected TraceEvent(mibeDex.Profiler.DataAccess.TraceDataSet.TraceProfilerEventsRow traceProfilerEventsRow)
			: base((PrimaryKey)traceProfilerEventsRow.Id)
		{
			this.row = traceProfilerEventsRow;
		}
		
		internal static EntityCollection<TraceEvent> GetForTrace(Trace trace) {
			return GetDataByTraceId((System.Guid)trace.Key, trace);
		}
		
		internal static EntityCollection<TraceEvent> GetAllTraceEvents()
		{
			EntityCollection<TraceEvent> traceEvents = GetData();
			
			return traceEvents;
		}
		
		#region Partial management code
		
		protected override void DeleteChilds()
		{
			// Reading Columns first builds the collections if they are not yet built, so for a
			// saved event, emptying them may first query the database.
			this.Columns.Clear();
			
			base.DeleteChilds();
		}
		
		#endregion
		
		#region TableAdapter
		
		internal static TraceProfilerEventsTableAdapter TableAdapter
		{
			get
			{
				if (tableAdapter == null)
				{	
					tableAdapter = new mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.TraceProfilerEventsTableAdapter();
				}
				return tableAdapter;
			}
		}
		
		#endregion
		
		#region Members
		#region Trace
        [Association(AssociationType.Composite)]
        [Required(true)]
		public Trace Trace
		{
			get {
				if (this.trace == null) {
					if (!this.IsNew && !this.IsDeleted) {
						// Only an event that is saved and not deleted is lazily loaded; otherwise
						// this returns the cached value, which may be null.
						this.trace = this.CurrentSession.LoadEntity<Trace>((PrimaryKey)this.row.TraceId);
					}
				}
				return this.trace;
			}
			set
			{
				// The setter refuses null and writes the foreign key to the row at once, so a new
				// event gets its TraceId only through this setter.
				if (value == null) {
					throw new ArgumentNullException();
				}
				this.trace = value;
				this.row.TraceId = (Guid)this.trace.Key;
			}
		}
		#endregion
		

		#region Event
        [Association(AssociationType.Composite)]
        [Required(true)]
		public EventDefinition EventDefinition
		{
			get {
				if (this.eventDefinition == null) {
					if (!this.IsNew && !this.IsDeleted) {
						this.eventDefinition = this.CurrentSession.LoadEntity<EventDefinition>((PrimaryKey)this.row.ProfilerEventDefinitionId);
					}
				}
				return this.eventDefinition;
			}
			set
			{
				if (value == null) {
					throw new ArgumentNullException();
				}
				this.eventDefinition = value;
				this.row.ProfilerEventDefinitionId = (Guid)this.eventDefinition.Key;
			}
		}
		#endregion
		

		#region Columns
		/// <summary>
		/// Callers work with columnsCollection, while traceEventColumnCollection holds the link
		/// rows. Both are assigned only inside the Columns getter, and the handlers depend on that
		/// getter having run.
		/// </summary>
		private EntityCollection<EventColumn> columnsCollection = null;
		private EntityCollection<TraceEventColumn> traceEventColumnCollection = null;
		
        [Association(AssociationType.Aggregation)]
		public EntityCollection<EventColumn> Columns
		{		
			get {
				if (this.columnsCollection == null) {
					if (base.IsNew) {
						this.columnsCollection = new EntityCollection<EventColumn>(this, true);
						this.traceEventColumnCollection = new EntityCollection<TraceEventColumn>(this);
					} else {
						// For a saved event, the columns and the link entities are fetched
						// separately by this event's key, each with this event as owner.
						this.columnsCollection = EventColumn.GetDataByTraceProfilerEventId((System.Guid)this.Key, this);
						this.traceEventColumnCollection = TraceEventColumn.GetDataByTraceProfilerEventId((System.Guid)this.Key, this);
					}
						
					// The null check above means the handlers are subscribed only once per
					// instance.
					this.columnsCollection.EntityAdded += new EventHandler<EntityEventArgs>(this.columnsCollection_EntityAdded);
					this.columnsCollection.EntityRemoved += new EventHandler<EntityEventArgs>(this.columnsCollection_EntityRemoved);
				}
				return this.columnsCollection;
			}
		}
		
		#region management code
		
		/// <summary>
		/// run from the entity collection event handler when an entity is added
		/// </summary>
		private void columnsCollection_EntityAdded(object sender, EntityEventArgs e)
		{
            // Each column added to Columns gets a new child link entity from the session, built
            // with this event and the added column, and that link joins the link collection.
            TraceEventColumn traceEventColumn = this.CurrentSession.CreateChildEntity<TraceEventColumn>(this, (EventColumn)e.Entity);
			this.traceEventColumnCollection.Add(traceEventColumn);
		}
		
		private void columnsCollection_EntityRemoved(object sender, EntityEventArgs e)
		{
			TraceEventColumn delete = null;
			// This is a linear scan for the first link whose TraceEvent key and EventColumn key,
			// compared with ==, equal this event's key and the removed column's key. It stops at
			// the first match, so any later duplicate stays.
			for (int i = 0; i < this.traceEventColumnCollection.Count; i++)
			{
				if (this.traceEventColumnCollection[i].TraceEvent.Key == this.Key && this.traceEventColumnCollection[i].EventColumn.Key == ((EventColumn)e.Entity).Key)
				{
					delete = this.traceEventColumnCollection[i];
					break;
				}
			}
			// When no entry matched, delete is still null and is passed to Remove as is.
			this.traceEventColumnCollection.Remove(delete);
		}
		
		public TraceEventColumn AddTraceEventColumn()
		{
			// The new link is created through the session with this event as parent, but it is
			// added to neither collection here.
			TraceEventColumn traceEventColumn = this.CurrentSession.CreateChildEntity<TraceEventColumn>(this);
			return traceEventColumn;
		}
		
		#endregion
		
		#endregion

		#endregion
		
		#region Public methods

		protected override System.Data.DataRow Row
		{
			get
			{
				return row;
			}
		}

		protected override void DoSave()
		{			
			TraceEvent.TableAdapter.Update(this.row);
		}
		
		protected override void DoLoad(PrimaryKey entityKey)
		{
			TraceDataSet.TraceProfilerEventsDataTable traceProfilerEventsDataTable
				= TraceEvent.TableAdapter.GetDataById((Guid)entityKey);
				
			// A missing key raises an exception with no message; otherwise the first row returned
			// replaces the current row.
			if (traceProfilerEventsDataTable.Count == 0) {
				throw new InvalidOperationException();
			}
			
			this.row = traceProfilerEventsDataTable[0];
		}
		
		// get exits object: --------------------------------------------------- 
		public static bool Exists(PrimaryKey key)
		{
			bool returnValue = false;
			// Existence is tested by fetching the rows for the key and checking that the count is
			// above zero.
			if (TraceEvent.TableAdapter.GetDataById((Guid)key).Count > 0) {
				returnValue = true;
			}
			return returnValue;
		}
		
		// GetData and GetDataBy* wrappers ------------------------------------- 
		public static EntityCollection<TraceEvent> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<TraceEvent>(TraceEvent.TableAdapter.GetData(), null);
		}
		
		internal static EntityCollection<TraceEvent> GetDataByTraceId(System.Guid TRACE_ID, BaseEntity owner) {
			// The owner becomes the parent of the returned collection, which GetForTrace sets to
			// the trace.
			return SessionManager.GetEntityListFromDataTable<TraceEvent>(TraceEvent.TableAdapter.GetDataByTraceId(TRACE_ID), owner);
		}

		#endregion
	}
}
