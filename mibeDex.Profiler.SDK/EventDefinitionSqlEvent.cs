namespace mibeDex.Profiler.SDK
{
	using System;
	using System.Data;
	using Ixrovia.Business;
	
	using mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters;
	using mibeDex.Profiler.DataAccess;
	
	
	/// <summary>
	/// Represents an EventDefinitionSqlEvent Entity
	/// </summary>
	internal class EventDefinitionSqlEvent : ChildEntity
	{
		/// <summary>
		/// One adapter per thread; the lazy getter creates it on first use in each thread.
		/// </summary>
		[ThreadStatic()]
		private static ProfilerEventDefinitionSqlEventsTableAdapter tableAdapter;
		
		private EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsRow row;
		
		private EventDefinition eventDefinition;
		
		private SqlEvent sqlEvent;
		
		/// <summary>
		/// Initializes a new instance of an EventDefinitionSqlEvent
		/// </summary>
		protected EventDefinitionSqlEvent() : 
				base(PrimaryKey.NewKey())
		{
			// A key-only link with both parent ids unset; the parent constructor below fills them
			// in.
			this.row = ((EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsRow)(SessionManager.GetNewRow(typeof(EventDefinitionSqlEvent))));
			this.row.Id = ((System.Guid)(base.Key));
		}
		
		/// <summary>
		/// Initializes a new instance of an EventDefinitionSqlEvent with the specified parameters
		/// </summary>
		protected EventDefinitionSqlEvent(EventDefinition profilerEventDefinitionId, SqlEvent sqlEventId) : 
				base(PrimaryKey.NewKey())
		{
			// Both parent objects are cached and their keys are copied into the row, so a new link
			// resolves its parents without loading them.
			this.row = ((EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsRow)(SessionManager.GetNewRow(typeof(EventDefinitionSqlEvent))));
			this.row.Id = ((System.Guid)(base.Key));
			this.eventDefinition = profilerEventDefinitionId;
			// The eventDefinition parameter must not be null, because its Key is read at once.
			this.row.ProfilerEventDefinitionId = ((System.Guid)(this.eventDefinition.Key));
			this.sqlEvent = sqlEventId;
			this.row.SqlEventId = ((System.Guid)(this.sqlEvent.Key));
		}
		
		/// <summary>
		/// Initializes a new instance of an EventDefinitionSqlEvent with the specified row
		/// </summary>
		protected EventDefinitionSqlEvent(EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsRow profilerEventDefinitionSqlEventsRow) : 
				base(((PrimaryKey)(profilerEventDefinitionSqlEventsRow.Id)))
		{
			this.row = profilerEventDefinitionSqlEventsRow;
		}
		
		/// <summary>
		/// Gets the table adapter to use with this business object type
		/// </summary>
		internal static ProfilerEventDefinitionSqlEventsTableAdapter TableAdapter
		{
			get
			{
				if ((tableAdapter == null))
				{
					tableAdapter = new ProfilerEventDefinitionSqlEventsTableAdapter();
				}
				return tableAdapter;
			}
		}
		
		#region Properties
		
		#region Relationship Properties
		
		/// <summary>
		/// Gets the EventDefinition for this EventDefinitionSqlEvent
		/// </summary>
		[RequiredAttribute(true)]
		[AssociationAttribute(AssociationType.Parent)]
		public EventDefinition EventDefinition
		{
			get
			{
				// Lazy loading happens only for saved, undeleted links; a new link relies on the
				// parent given to its constructor.
				if (((this.eventDefinition == null) 
							&& ((this.IsNew == false) 
							&& (this.IsDeleted == false))))
				{
					this.eventDefinition = base.CurrentSession.LoadEntity<EventDefinition>(((PrimaryKey)(this.row.ProfilerEventDefinitionId)));
				}
				return this.eventDefinition;
			}
		}
		
		/// <summary>
		/// Gets the SqlEvent for this EventDefinitionSqlEvent
		/// </summary>
		[RequiredAttribute(true)]
		[AssociationAttribute(AssociationType.Parent)]
		public SqlEvent SqlEvent
		{
			get
			{
				// Same rule as EventDefinition: a new link built with the key-only constructor
				// returns null here.
				if (((this.sqlEvent == null) 
							&& ((this.IsNew == false) 
							&& (this.IsDeleted == false))))
				{
					this.sqlEvent = base.CurrentSession.LoadEntity<SqlEvent>(((PrimaryKey)(this.row.SqlEventId)));
				}
				return this.sqlEvent;
			}
		}
		
		#endregion
		#endregion
		
		#region Internal and Overriden Properties
		
		/// <summary>
		/// Gets the DataRow associated with this EventDefinitionSqlEvent
		/// </summary>
		protected override DataRow Row
		{
			get
			{
				return this.row;
			}
		}
		
		#endregion
		
		#region Data Methods
		
		/// <summary>
		/// Saves the EventDefinitionSqlEvent to the database
		/// </summary>
		protected override void DoSave()
		{
			// Updates only this join row; the parents are saved separately.
			TableAdapter.Update(this.row);
		}
		
		/// <summary>
		/// Loads the EventDefinitionSqlEvent from the database
		/// </summary>
		protected override void DoLoad(PrimaryKey entityKey)
		{
			EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable table = TableAdapter.GetDataById(((System.Guid)(entityKey)));
			// A missing row throws, so callers must be sure the key exists.
			if ((table.Count == 0))
			{
				throw new InvalidOperationException();
			}
			this.row = table[0];
		}
		
		/// <summary>
		/// Verifies if the EventDefinitionSqlEvent exists in the database
		/// </summary>
		public static bool Exists(PrimaryKey key)
		{
			if ((TableAdapter.GetDataById(((System.Guid)(key))).Count > 0))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Gets all EventDefinitionSqlEvent
		/// </summary>
		public static EntityCollection<EventDefinitionSqlEvent> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<EventDefinitionSqlEvent>(TableAdapter.GetData(), null);
		}
		
		/// <summary>
		/// Gets EventDefinitionSqlEvent by PROFILER_EVENT_DEFINITION_ID
		/// </summary>
		internal static EntityCollection<EventDefinitionSqlEvent> GetDataByEventDefinitionId(System.Guid PROFILER_EVENT_DEFINITION_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<EventDefinitionSqlEvent>(TableAdapter.GetDataByEventDefinitionId(PROFILER_EVENT_DEFINITION_ID), owner);
		}
		
		#endregion

		/// <summary>
		/// Gets all EventDefinitionSqlEvent objects within an EventDefinition
		/// </summary>
		internal static EntityCollection<EventDefinitionSqlEvent> GetForEventDefinition(EventDefinition eventDefinition)
		{
			// The definition is passed as the owner of the returned collection.
			return EventDefinitionSqlEvent.GetDataByEventDefinitionId(((System.Guid)(eventDefinition.Key)), eventDefinition);
		}
	}
}
