using System;
using System.Data.SqlTypes;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;

namespace mibeDex.Profiler.SDK
{
	public class EventDefinitionFilter : Ixrovia.Business.MasterEntity
	{
		
		[ThreadStatic]
		private static mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.ProfilerEventDefinitionFiltersTableAdapter tableAdapter;

		private mibeDex.Profiler.DataAccess.EventDefinitionDataSet.ProfilerEventDefinitionFiltersRow row;
		
		private EventDefinition eventDefinition;
		
		private EventColumn eventColumn;
		
		private EntityCollection<EventDefinitionFilterItem> eventDefinitionFilterItemsCollection;

		internal static EntityCollection<EventDefinitionFilter> GetForEventDefinition(EventDefinition eventDefinition)
		{
			return GetDataByEventDefinitionId((System.Guid)(eventDefinition.Key), eventDefinition);
		}

		protected override void DeleteChilds()
		{
			this.EventDefinitionFilterItems.Clear();
			base.DeleteChilds();
		}

		protected EventDefinitionFilter() : 
				base(PrimaryKey.NewKey())
		{
			this.row = ((mibeDex.Profiler.DataAccess.EventDefinitionDataSet.ProfilerEventDefinitionFiltersRow)(SessionManager.GetNewRow(typeof(EventDefinitionFilter))));
			this.row.Id = ((System.Guid)(this.Key));
		}

		protected EventDefinitionFilter(mibeDex.Profiler.DataAccess.EventDefinitionDataSet.ProfilerEventDefinitionFiltersRow profilerEventDefinitionFiltersRow) : 
				base(profilerEventDefinitionFiltersRow.Id)
		{
			this.row = profilerEventDefinitionFiltersRow;
		}

		internal static mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.ProfilerEventDefinitionFiltersTableAdapter TableAdapter
		{
			get
			{
			    if (tableAdapter == null)
				    tableAdapter = new mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.ProfilerEventDefinitionFiltersTableAdapter();

				return tableAdapter;
			}
		}

		[RequiredAttribute(true)]
		[Ixrovia.Business.AssociationAttribute(AssociationType.Association)]
		public EventDefinition EventDefinition
		{
			get
			{
				if ((this.eventDefinition == null) && (!this.IsNew && !this.IsDeleted))
				    eventDefinition = CurrentSession.LoadEntity<EventDefinition>(row.ProfilerEventDefinitionId);

				return eventDefinition;
			}
			set
			{
				if (value == null)
				    throw new ArgumentNullException();
				this.eventDefinition = value;
				this.row.ProfilerEventDefinitionId = ((System.Guid)(eventDefinition.Key));
			}
		}
		
		[RequiredAttribute(true)]
		[Ixrovia.Business.AssociationAttribute(AssociationType.Association)]
		public EventColumn EventColumn
		{
			get
			{
				if ((this.eventColumn == null) && (!this.IsNew && !this.IsDeleted))
				    eventColumn = CurrentSession.LoadEntity<EventColumn>(row.EventColumnId);

				return eventColumn;
			}
			set
			{
				if (value == null)
				    throw new ArgumentNullException();
				this.eventColumn = value;
				this.row.EventColumnId = ((System.Guid)(eventColumn.Key));
			}
		}
		
		[Ixrovia.Business.AssociationAttribute(AssociationType.Composition)]
		public EntityCollection<EventDefinitionFilterItem> EventDefinitionFilterItems
		{
			get
			{
				if ((this.eventDefinitionFilterItemsCollection == null))
				{
					if (this.IsNew)
					    eventDefinitionFilterItemsCollection = new EntityCollection<EventDefinitionFilterItem>(this);
				    else
						this.eventDefinitionFilterItemsCollection = EventDefinitionFilterItem.GetDataByEventDefinitionFilterId(((System.Guid)(this.Key)), this);
				}

				return eventDefinitionFilterItemsCollection;
			}
		}

		public LogicalOperator LogicalOperator
		{
			get
			{
				return ((LogicalOperator)(row.LogicalOperator));
			}
			set
			{
			    row.LogicalOperator = (int)value;
			}
		}

		protected override System.Data.DataRow Row
		{
			get
			{
				return this.row;
			}
		}
		
		public EventDefinitionFilterItem AddEventDefinitionFilterItem()
		{
			EventDefinitionFilterItem newEventDefinitionFilterItem = base.CurrentSession.CreateChildEntity<EventDefinitionFilterItem>(this);
			EventDefinitionFilterItems.Add(newEventDefinitionFilterItem);
			return newEventDefinitionFilterItem;
		}

		protected override void DoSave()
		{
			TableAdapter.Update((System.Data.DataRow)this.row);
		}

		protected override void DoLoad(PrimaryKey entityKey)
		{
			mibeDex.Profiler.DataAccess.EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable EventDefinitionFiltersTable = TableAdapter.GetDataById((System.Guid)(entityKey));
			if (EventDefinitionFiltersTable.Count == 0)
				throw new System.InvalidOperationException();
			this.row = EventDefinitionFiltersTable[0];
		}
		
		public static bool Exists(PrimaryKey key)
		{
			if (TableAdapter.GetDataById((System.Guid)(key)).Count > 0)
				return true;

			return false;
		}
		
		public static EntityCollection<EventDefinitionFilter> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<EventDefinitionFilter>(TableAdapter.GetData(), null);
		}
		
		internal static EntityCollection<EventDefinitionFilter> GetDataByEventDefinitionId(System.Guid PROFILER_EVENT_DEFINITION_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<EventDefinitionFilter>(TableAdapter.GetDataByEventDefinitionId(PROFILER_EVENT_DEFINITION_ID), owner);
		}
	}
}
