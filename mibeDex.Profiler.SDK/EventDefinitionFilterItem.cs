namespace mibeDex.Profiler.SDK
{
	using System;
	using System.Data;
	using Ixrovia.Business;
	
	using mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters;
	using mibeDex.Profiler.DataAccess;
	
	
	/// <summary>
	/// Represents an EventDefinitionFilterItem Entity
	/// </summary>
	public class EventDefinitionFilterItem : ChildEntity
	{
		/// <summary>
		/// Adapter per thread; created lazily on first access in each thread.
		/// </summary>
		[ThreadStatic()]
		private static ProfilerEventDefinitionFilterItemsTableAdapter tableAdapter;
		
		private EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsRow row;
		
		private EventDefinitionFilter eventDefinitionFilter;
		
		/// <summary>
		/// Initializes a new instance of an EventDefinitionFilterItem
		/// </summary>
		protected EventDefinitionFilterItem() : 
				base(PrimaryKey.NewKey())
		{
			// A key-only item whose filter id is left unset until a parent is assigned.
			this.row = ((EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsRow)(SessionManager.GetNewRow(typeof(EventDefinitionFilterItem))));
			this.row.Id = ((System.Guid)(base.Key));
		}
		
		/// <summary>
		/// Initializes a new instance of an EventDefinitionFilterItem with the specified parameters
		/// </summary>
		protected EventDefinitionFilterItem(EventDefinitionFilter profilerEventDefinitionFilterId) : 
				base(PrimaryKey.NewKey())
		{
			this.row = ((EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsRow)(SessionManager.GetNewRow(typeof(EventDefinitionFilterItem))));
			this.row.Id = ((System.Guid)(base.Key));
			// The parent is cached and its key copied into the row, so the pair stays consistent
			// from the start.
			this.eventDefinitionFilter = profilerEventDefinitionFilterId;
			this.row.ProfilerEventDefinitionFilterId = ((System.Guid)(this.eventDefinitionFilter.Key));
		}
		
		/// <summary>
		/// Initializes a new instance of an EventDefinitionFilterItem with the specified row
		/// </summary>
		protected EventDefinitionFilterItem(EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsRow profilerEventDefinitionFilterItemsRow) : 
				base(((PrimaryKey)(profilerEventDefinitionFilterItemsRow.Id)))
		{
			this.row = profilerEventDefinitionFilterItemsRow;
		}
		
		/// <summary>
		/// Gets the table adapter to use with this business object type
		/// </summary>
		internal static ProfilerEventDefinitionFilterItemsTableAdapter TableAdapter
		{
			get
			{
				if ((tableAdapter == null))
				{
					tableAdapter = new ProfilerEventDefinitionFilterItemsTableAdapter();
				}
				return tableAdapter;
			}
		}
		
		#region Properties
		
		#region Normal Properties
		
		/// <summary>
		/// Gets or sets the Value for this EventDefinitionFilterItem
		/// </summary>
		[MaxLengthAttribute(250)]
		[RequiredAttribute(true)]
		public string Value
		{
			get
			{
				return this.row.Value;
			}
			set
			{
				// Value is required, so null is rejected here rather than being stored as a
				// database null.
				if ((value == null))
				{
					throw new ArgumentNullException();
				}
				this.row.Value = value;
			}
		}
		#endregion
		
		#region Relationship Properties
		
		/// <summary>
		/// Gets the EventDefinitionFilter for this EventDefinitionFilterItem
		/// </summary>
		[RequiredAttribute(true)]
		[AssociationAttribute(AssociationType.Parent)]
		public EventDefinitionFilter EventDefinitionFilter
		{
			get
			{
				// Only saved, undeleted items load the filter from the row; a new item depends on
				// its constructor.
				if (((this.eventDefinitionFilter == null) 
							&& ((this.IsNew == false) 
							&& (this.IsDeleted == false))))
				{
					this.eventDefinitionFilter = base.CurrentSession.LoadEntity<EventDefinitionFilter>(((PrimaryKey)(this.row.ProfilerEventDefinitionFilterId)));
				}
				return this.eventDefinitionFilter;
			}
		}
		#endregion
		
		
		/// <summary>
		/// Gets or sets the ComparisonOperator for this EventDefinitionFilterItem
		/// </summary>
		public ComparisonOperator ComparisonOperator
		{
			get
			{
				// The int column is cast straight to the enum with no range check, so unknown
				// stored numbers come back as undefined enum values.
				return ((ComparisonOperator)(this.row.ComparisonOperator));
			}
			set
			{
				this.row.ComparisonOperator = ((int)(value));
			}
		}
		#endregion
		
		#region Internal and Overriden Properties
		
		/// <summary>
		/// Gets the DataRow associated with this EventDefinitionFilterItem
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
		/// Saves the EventDefinitionFilterItem to the database
		/// </summary>
		protected override void DoSave()
		{
			TableAdapter.Update(this.row);
		}
		
		/// <summary>
		/// Loads the EventDefinitionFilterItem from the database
		/// </summary>
		protected override void DoLoad(PrimaryKey entityKey)
		{
			// An item missing from the database is an error, not an empty result.
			EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable table = TableAdapter.GetDataById(((System.Guid)(entityKey)));
			if ((table.Count == 0))
			{
				throw new InvalidOperationException();
			}
			this.row = table[0];
		}
		
		/// <summary>
		/// Verifies if the EventDefinitionFilterItem exists in the database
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
		/// Gets all EventDefinitionFilterItem
		/// </summary>
		public static EntityCollection<EventDefinitionFilterItem> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<EventDefinitionFilterItem>(TableAdapter.GetData(), null);
		}
		
		/// <summary>
		/// Gets EventDefinitionFilterItem by ProfilerEventDefinitionId
		/// </summary>
		internal static EntityCollection<EventDefinitionFilterItem> GetDataByEventDefinitionFilterId(System.Guid ProfilerEventDefinitionId, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<EventDefinitionFilterItem>(TableAdapter.GetDataByEventDefinitionFilterId(ProfilerEventDefinitionId), owner);
		}
		#endregion
		
		#region Convenience Methods
		
		/// <summary>
		/// Gets all items for a given EventDefinitionFilter
		/// </summary>
		internal static EntityCollection<EventDefinitionFilterItem> GetForFilter(EventDefinitionFilter eventDefinitionFilter)
		{
			// The filter becomes the owner of the returned collection.
			return GetDataByEventDefinitionFilterId(((System.Guid)(eventDefinitionFilter.Key)), eventDefinitionFilter);
		}
		
		#endregion
	}
}
