using System;
using System.Data.SqlClient;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters;

namespace mibeDex.Profiler.SDK
{
	/// <summary>
	/// Allow the user to apply some filters to the profiler trace and
	/// have control over the trace events and data columns that will
	/// be recorded by the trace server. Configures the available
	/// columns and allowed operators to perform filter operations
	/// against an event column.
	/// </summary>
	/// <remarks>
	/// More information about trace events and columns can be find in
	/// sql server books online
	/// </remarks>
	public class EventColumn : MasterEntity
	{
		#region Class Constructors

		/// <summary>
		/// Only for internal framework use.
		/// </summary>
		[ThreadStatic()]
		private static EventColumnsTableAdapter
			tableAdapter;

		private EventDefinitionDataSet.EventColumnsRow row;
		private EntityCollection<EventColumnOperator> supportedOperatorsCollection;
		private EntityCollection<SqlEvent> sqlEventsCollection;
		private EntityCollection<SqlEventColumn> sqlEventColumnCollection;

		/// <summary>
		/// Initializes an instance of the class
		/// </summary>
		protected EventColumn() : base(PrimaryKey.NewKey())
		{
			row = (EventDefinitionDataSet.EventColumnsRow)
				SessionManager.GetNewRow(typeof(EventColumn));
			// The row id is set from the freshly generated entity key. This keeps the saved row
			// and the entity under the same Guid.
			this.row.Id = (Guid)this.Key;
		}

		/// <summary>
		/// Initializes an instance of the class with an existing row
		/// </summary>
		/// <param name="eventColumnsRow">Existing column data</param>
		protected EventColumn(EventDefinitionDataSet.EventColumnsRow eventColumnsRow)
			: base(eventColumnsRow.Id)
		{
			// Wraps a row that already exists. The key comes from the row's own Id, so the two
			// always agree.
			this.row = eventColumnsRow;
		}

		#endregion Class Constructors

		#region Class Methods

		/// <summary>
		/// Returns all the columns available for the where filter of an event definition
		/// </summary>
		internal static EntityCollection<EventColumn> GetForEventDefinition(
			EventDefinition eventDefinition)
		{
			return EventColumn.GetDataByEventDefinitionId(
				(Guid)eventDefinition.Key,
				eventDefinition);
		}

		/// <summary>
		/// Returns all the columns available for filtering a sql server version
		/// </summary>
		internal static EntityCollection<EventColumn> GetForVersion(
			SqlServerVersion sqlServerVersion)
		{
			return EventColumn.GetDataBySqlServerVersionId(
				(Guid)sqlServerVersion.Key,
				sqlServerVersion);
		}

		/// <summary>
		/// Returns all the columns for a trace event
		/// </summary>
		internal static EntityCollection<EventColumn> GetForTraceEvent(
			TraceEvent traceEvent)
		{
			return EventColumn.GetDataByTraceProfilerEventId(
				(Guid)traceEvent.Key,
				traceEvent);
		}

		/// <summary>
		/// Returns all the columns for a sql event
		/// </summary>
		public static EntityCollection<EventColumn> GetForSqlEvent(
			SqlEvent sqlEvent)
		{
			return EventColumn.GetDataBySqlEventId(
				(Guid)sqlEvent.Key,
				sqlEvent);

		}

		public static EventColumn GetEventColumnByColumnValue(int columnValue)
		{
			// No owner is passed, so the returned entities belong to no parent.
			EntityCollection<EventColumn> eventColumns = GetDataByColumnValue(columnValue, null);

			// Several columns may share a value. Only the first one returned is used, and null
			// means no match.
			if (eventColumns.Count > 0)
			{
				return eventColumns[0];
			}
			// Event column not found
			return null;
		}

		#endregion Class Methods

		#region Instance Members

		/// <summary>
		/// Only for internal framework use.
		/// </summary>
		internal static EventColumnsTableAdapter TableAdapter
		{
			get
			{
				// The adapter field is ThreadStatic, so each thread sees its own copy and starts
				// with null. A field initializer would run only once, on one thread, so the
				// adapter has to be created lazily here for every thread that uses it.
				if (EventColumn.tableAdapter == null)
				{
					EventColumn.tableAdapter = new EventColumnsTableAdapter();
				}
				return EventColumn.tableAdapter;
			}
		}

		/// <summary>
		/// Allow get or set the name of the column
		/// </summary>
		[Ixrovia.Business.Required(true)]
		[Ixrovia.Business.MaxLength(250)]
		public string Name
		{
			get
			{
				return this.row.Name;
			}
			set
			{
				// Name is required, so null is rejected here, while Description and DataTypeName
				// map null to a database null.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				this.row.Name = value;
			}
		}

		/// <summary>
		/// Allow get or set the value of the column.
		/// </summary>
		[Ixrovia.Business.Required(true)]
		public Int32 Value
		{
			get
			{
				return this.row.Value;
			}
			set
			{
				this.row.Value = value;
			}
		}

		/// <summary>
		/// Allow get or set the column description.
		/// This descriptions are used in the event column filtering of each sql event.
		/// </summary>
		[Ixrovia.Business.MaxLength(500)]
		public string Description
		{
			get
			{
				// Reading a null column straight from a typed row throws, so the null check has to
				// come first.
				if (this.row.IsDescriptionNull())
					return null;
				else
					return this.row.Description;
			}
			set
			{
				// A null assignment is stored as a database null rather than as an empty string.
				if (value == null)
				{
					this.row.SetDescriptionNull();
				}
				else
				{
					this.row.Description = value;
				}
			}
		}

		/// <summary>
		/// Allow get or set the data type SQL name of the columns
		/// </summary>
		[Ixrovia.Business.MaxLength(50)]
		public string DataTypeName
		{
			get
			{
				if (this.row.IsDataTypeNameNull())
					return null;
				else
					return this.row.DataTypeName;
			}
			set
			{
				if (value == null)
				{
					this.row.SetDataTypeNameNull();
				}
				else
				{
					this.row.DataTypeName = value;
				}
			}
		}

		/// <summary>
		/// Indicates when a column has common usage or not
		/// </summary>
		[Ixrovia.Business.Required(true)]
		public Boolean Common
		{
			get
			{
				return this.row.Common;
			}
			set
			{
				this.row.Common = value;
			}
		}

		/// <summary>
		/// Defines the priority of the column when displayed in list component with list completition.
		/// </summary>
		[Ixrovia.Business.Required(true)]
		public Int32 Priority
		{
			get
			{
				return this.row.Priority;
			}
			set
			{
				this.row.Priority = value;
			}
		}

		/// <summary>
		/// Returns the collection of supported operators supported by the column
		/// </summary>
		[Association(AssociationType.Aggregation)]
		public EntityCollection<EventColumnOperator> SupportedOperators
		{
			get
			{
				if (this.supportedOperatorsCollection == null)
				{
					// A new column has no saved rows, so an empty collection is created instead of
					// querying the database with a key that is not stored yet.
					if (this.IsNew)
					{
						this.supportedOperatorsCollection = new EntityCollection<EventColumnOperator>(this);
					}
					else
					{
						this.supportedOperatorsCollection = EventColumnOperator.GetDataByEventColumnId((Guid)this.Key, this);
					}
				}
				return this.supportedOperatorsCollection;
			}
		}

		/// <summary>
		/// Returns all the sql events than share this event column
		/// </summary>
		[Association(AssociationType.ManyToMany)]
		public EntityCollection<SqlEvent> SqlEvents
		{
			get
			{
				if (this.sqlEventsCollection == null)
				{
					if (this.IsNew)
					{
						this.sqlEventsCollection = new EntityCollection<SqlEvent>(this, true);
						// The link collection is created at the same time as sqlEventsCollection.
						// The add and remove handlers use it, and they can only fire after this
						// getter has run, so it is never null inside them.
						this.sqlEventColumnCollection = new EntityCollection<SqlEventColumn>(this);
					}
					else
					{
						this.sqlEventsCollection = SqlEvent.GetDataByEventColumnId((Guid)this.Key, this);
						// Existing links are loaded alongside the events. This lets a later
						// removal find the SqlEventColumn row that joins this column to the
						// removed event.
						this.sqlEventColumnCollection = SqlEventColumn.GetDataByEventColumnId((Guid)this.Key, this);
					}
					// The handlers are attached only after the collection has been filled. Events
					// already read from the database therefore never raise EntityAdded, and no
					// duplicate link entities are created for them.
					this.sqlEventsCollection.EntityAdded
						+= new EventHandler<EntityEventArgs>(sqlEventsCollection_EntityAdded);
					this.sqlEventsCollection.EntityRemoved
						+= new EventHandler<EntityEventArgs>(sqlEventsCollection_EntityRemoved);
				}
				return this.sqlEventsCollection;
			}
		}

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		protected override System.Data.DataRow Row
		{
			get
			{
				return this.row;
			}
		}

		/// <summary>
		/// Add a sql event to the many to many collection of available events
		/// </summary>
		private void sqlEventsCollection_EntityAdded(object sender, EntityEventArgs e)
		{
			// Each event added to the many-to-many collection gets a matching link entity, created
			// in the current session. The link is saved with this column.
			SqlEventColumn associateEntity = this.CurrentSession.CreateChildEntity<SqlEventColumn>(this, (SqlEvent)e.Entity);
			this.sqlEventColumnCollection.Add(associateEntity);
		}

		/// <summary>
		/// Remove a sql event from the many to many collection of available events
		/// </summary>
		private void sqlEventsCollection_EntityRemoved(object sender, EntityEventArgs e)
		{
			// The link is matched on both keys. If no link matches, associateEntity is still null
			// when Remove is called.
			SqlEventColumn associateEntity = null;
			for (int i = 0; i < this.sqlEventColumnCollection.Count; i++)
			{
				if (this.sqlEventColumnCollection[i].EventColumn.Key == this.Key &&
						this.sqlEventColumnCollection[i].SqlEvent.Key == ((SqlEvent)e.Entity).Key)
				{
					associateEntity = this.sqlEventColumnCollection[i];
					break;
				}
			}
			this.sqlEventColumnCollection.Remove(associateEntity);
		}

		/// <summary>
		/// Create a new event column operator, it is only an aggregation construct with
		/// no external references
		/// </summary>
		public EventColumnOperator AddEventColumnOperator()
		{
			EventColumnOperator eventColumnOperator = this.CurrentSession.CreateChildEntity<EventColumnOperator>(this);
			// The operator is added through the property so the collection is loaded or created
			// first. The new operator is then saved as part of this column.
			this.SupportedOperators.Add(eventColumnOperator);
			// Return the created object
			return (eventColumnOperator);
		}

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		protected override void DoSave()
		{
			// A DataAdapter Update on a single row sends an insert, update or delete depending on
			// that row's state.
			EventColumn.TableAdapter.Update(row);
		}

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		protected override void DoLoad(PrimaryKey entityKey)
		{
			EventDefinitionDataSet.EventColumnsDataTable table
				= TableAdapter.GetDataById((Guid)entityKey);
			// A key with no stored row is an error here and is not treated as an empty entity.
			if (table.Count == 0)
				throw new InvalidOperationException();
			// Only the first row is used. The lookup is by primary key, so at most one row is
			// expected.
			this.row = table[0];
		}

		#endregion Instance Members

		#region Static Methods

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		public static Boolean Exists(PrimaryKey key)
		{
			EventDefinitionDataSet.EventColumnsDataTable table
				= TableAdapter.GetDataById((Guid)key);
			// The whole row is fetched only to test whether it is there.
			if (table.Count > 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		public static EntityCollection<EventColumn> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<EventColumn>
				(TableAdapter.GetData(), null);
		}

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		internal static EntityCollection<EventColumn> GetDataByColumnValue(System.Int32 VALUE, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<EventColumn>
				(TableAdapter.GetDataByColumnValue(VALUE), owner);
		}

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		internal static EntityCollection<EventColumn> GetDataByEventDefinitionId(System.Guid EVENT_DEFINITION_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<EventColumn>
				(TableAdapter.GetDataByEventDefinitionId(EVENT_DEFINITION_ID), owner, true);
		}

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		internal static EntityCollection<EventColumn> GetDataBySqlEventId(System.Guid sql_event_id, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<EventColumn>
				(TableAdapter.GetDataBySqlEventId(sql_event_id), owner);
		}

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		internal static EntityCollection<EventColumn> GetDataBySqlServerVersionId(System.Guid SQL_SERVER_VERSION_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<EventColumn>
				(TableAdapter.GetDataBySqlServerVersionId(SQL_SERVER_VERSION_ID), owner, true);
		}

		/// <summary>
		/// Only for internal framework use
		/// </summary>
		internal static EntityCollection<EventColumn> GetDataByTraceProfilerEventId(System.Guid TRACE_PROFILER_EVENT_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<EventColumn>
				(TableAdapter.GetDataByTraceProfilerEventId(TRACE_PROFILER_EVENT_ID), owner, true);
		}

		#endregion Static Methods
	}
}
