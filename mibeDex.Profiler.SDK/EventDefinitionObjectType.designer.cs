using System;
using System.Data.SqlTypes;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;

namespace mibeDex.Profiler.SDK
{
	internal class EventDefinitionObjectType : Ixrovia.Business.ChildEntity
	{
		[ThreadStatic]
		private static mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.ProfilerEventDefinitionSupportedObjectTypesTableAdapter tableAdapter;

		private mibeDex.Profiler.DataAccess.EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesRow row;
		
		private EventDefinition eventDefinition;
		
		private ObjectType objectType;

		internal static EntityCollection<EventDefinitionObjectType> GetForEventDefinition(EventDefinition eventDefinition)
		{
			return GetDataByEventDefinitionId((System.Guid)(eventDefinition.Key), eventDefinition);
		}

		protected EventDefinitionObjectType() : 
				base(PrimaryKey.NewKey())
		{
			this.row = ((mibeDex.Profiler.DataAccess.EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesRow)(SessionManager.GetNewRow(typeof(EventDefinitionObjectType))));
			this.row.Id = ((System.Guid)(this.Key));
		}

		protected EventDefinitionObjectType(EventDefinition profilerEventDefinitionId, ObjectType objectTypeId) : 
				base(PrimaryKey.NewKey())
		{
			this.row = ((mibeDex.Profiler.DataAccess.EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesRow)(SessionManager.GetNewRow(typeof(EventDefinitionObjectType))));
			this.row.Id = ((System.Guid)(this.Key));
			this.eventDefinition = profilerEventDefinitionId;
			this.row.ProfilerEventDefinitionId = ((System.Guid)(eventDefinition.Key));
			this.objectType = objectTypeId;
			this.row.ObjectTypeId = ((System.Guid)(objectType.Key));
		}

		protected EventDefinitionObjectType(mibeDex.Profiler.DataAccess.EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesRow profilerEventDefinitionSupportedObjectTypesRow) : 
				base(profilerEventDefinitionSupportedObjectTypesRow.Id)
		{
			this.row = profilerEventDefinitionSupportedObjectTypesRow;
		}

		internal static mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.ProfilerEventDefinitionSupportedObjectTypesTableAdapter TableAdapter
		{
			get
			{
			    if (tableAdapter == null)
					tableAdapter = new mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters.ProfilerEventDefinitionSupportedObjectTypesTableAdapter();

				return tableAdapter;
			}
		}

		[Ixrovia.Business.AssociationAttribute(AssociationType.Association)]
		[RequiredAttribute(true)]
		public EventDefinition EventDefinition
		{
			get
			{
				if ((this.eventDefinition == null) && (!this.IsNew && !this.IsDeleted))
				    eventDefinition = CurrentSession.LoadEntity<EventDefinition>(row.ProfilerEventDefinitionId);

				return eventDefinition;
			}
		}

		[Ixrovia.Business.AssociationAttribute(AssociationType.Association)]
		[RequiredAttribute(true)]
		public ObjectType ObjectType
		{
			get
			{
				if ((this.objectType == null) && (!this.IsNew && !this.IsDeleted))
				    objectType = CurrentSession.LoadEntity<ObjectType>(row.ObjectTypeId);

				return objectType;
			}
		}

		protected override System.Data.DataRow Row
		{
			get
			{
				return this.row;
			}
		}

		protected override void DoSave()
		{
			TableAdapter.Update((System.Data.DataRow)this.row);
		}

		protected override void DoLoad(PrimaryKey entityKey)
		{
			mibeDex.Profiler.DataAccess.EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable ProfilerEventDefinitionSupportedObjectTypesTable = TableAdapter.GetDataById((System.Guid)(entityKey));
			if (ProfilerEventDefinitionSupportedObjectTypesTable.Count == 0)
				throw new System.InvalidOperationException();
			this.row = ProfilerEventDefinitionSupportedObjectTypesTable[0];
		}
		
		public static bool Exists(PrimaryKey key)
		{
			if (TableAdapter.GetDataById((System.Guid)(key)).Count > 0)
				return true;

			return false;
		}
		
		public static EntityCollection<EventDefinitionObjectType> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<EventDefinitionObjectType>(TableAdapter.GetData(), null);
		}
		
		internal static EntityCollection<EventDefinitionObjectType> GetDataByEventDefinitionId(System.Guid PROFILER_EVENT_DEFINITION_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<EventDefinitionObjectType>(TableAdapter.GetDataByEventDefinitionId(PROFILER_EVENT_DEFINITION_ID), owner);
		}
	}
}
