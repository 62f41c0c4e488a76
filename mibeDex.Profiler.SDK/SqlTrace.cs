namespace mibeDex.Profiler.SDK
{
	using System;
	using System.Data;
	using Ixrovia.Business;
	
	using mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;
	using mibeDex.Profiler.DataAccess;
	
	
	/// <summary>
	/// Represents an SqlTrace Entity
	/// </summary>
	public class SqlTrace : ChildEntity
	{
		/// <summary>
		/// Adapter per thread; created lazily on first access in each thread.
		/// </summary>
		[ThreadStatic()]
		private static SqlTracesTableAdapter tableAdapter;
		
		private TraceDataSet.SqlTracesRow row;
		
		private TraceSqlServer traceSqlServer;
		
		/// <summary>
		/// Initializes a new instance of an SqlTrace
		/// </summary>
		protected SqlTrace() : 
				base(PrimaryKey.NewKey())
		{
			this.row = ((TraceDataSet.SqlTracesRow)(SessionManager.GetNewRow(typeof(SqlTrace))));
			this.row.Id = ((System.Guid)(base.Key));
		}
		
		/// <summary>
		/// Initializes a new instance of an SqlTrace with the specified parameters
		/// </summary>
		protected SqlTrace(TraceSqlServer traceSqlServerId) : 
				base(PrimaryKey.NewKey())
		{
			// Links to the server entry and copies its key, so the row's foreign key is set before
			// the first save.
			this.row = ((TraceDataSet.SqlTracesRow)(SessionManager.GetNewRow(typeof(SqlTrace))));
			this.row.Id = ((System.Guid)(base.Key));
			this.traceSqlServer = traceSqlServerId;
			this.row.TraceSqlServerId = ((System.Guid)(this.traceSqlServer.Key));
		}
		
		/// <summary>
		/// Initializes a new instance of an SqlTrace with the specified row
		/// </summary>
		protected SqlTrace(TraceDataSet.SqlTracesRow sqlTracesRow) : 
				base(((PrimaryKey)(sqlTracesRow.Id)))
		{
			this.row = sqlTracesRow;
		}
		
		/// <summary>
		/// Gets the table adapter to use with this business object type
		/// </summary>
		internal static SqlTracesTableAdapter TableAdapter
		{
			get
			{
				if ((tableAdapter == null))
				{
					tableAdapter = new SqlTracesTableAdapter();
				}
				return tableAdapter;
			}
		}
		
		#region Properties
		
		#region Normal Properties
		
		/// <summary>
		/// Gets or sets the SqlTraceId for this SqlTrace
		/// </summary>
		public Nullable<int> SqlTraceId
		{
			get
			{
				// A database null is exposed as an empty Nullable, so the trace id may be unknown
				// until it is assigned.
				if (this.row.IsSqlTraceIdNull())
				{
					return null;
				}
				else
				{
					return this.row.SqlTraceId;
				}
			}
			set
			{
				// Setting an empty Nullable clears the column to a database null instead of
				// storing zero.
				if ((value.HasValue == false))
				{
					this.row.SetSqlTraceIdNull();
				}
				else
				{
					this.row.SqlTraceId = value.Value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the TraceDataPath for this SqlTrace
		/// </summary>
		[MaxLengthAttribute(250)]
		public string TraceDataPath
		{
			get
			{
				if (this.row.IsTraceDataPathNull())
				{
					return null;
				}
				else
				{
					return this.row.TraceDataPath;
				}
			}
			set
			{
				// Null clears the column; an empty string is stored as a value.
				if ((value == null))
				{
					this.row.SetTraceDataPathNull();
				}
				else
				{
					this.row.TraceDataPath = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the StartScript for this SqlTrace
		/// </summary>
		[MaxLengthAttribute(2147483647)]
		public string StartScript
		{
			get
			{
				if (this.row.IsStartScriptNull())
				{
					return null;
				}
				else
				{
					return this.row.StartScript;
				}
			}
			set
			{
				// The start script has no length limit beyond the int maximum; null clears the
				// column.
				if ((value == null))
				{
					this.row.SetStartScriptNull();
				}
				else
				{
					this.row.StartScript = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the StopScript for this SqlTrace
		/// </summary>
		[MaxLengthAttribute(2147483647)]
		public string StopScript
		{
			get
			{
				if (this.row.IsStopScriptNull())
				{
					return null;
				}
				else
				{
					return this.row.StopScript;
				}
			}
			set
			{
				// The stop script follows the same rule: null is stored as a database null.
				if ((value == null))
				{
					this.row.SetStopScriptNull();
				}
				else
				{
					this.row.StopScript = value;
				}
			}
		}
		#endregion
		
		#region NOT NULL Properties
		
		/// <summary>
		/// Gets or sets the ProfilerEventId for this SqlTrace
		/// </summary>
		[RequiredAttribute(true)]
		public Guid ProfilerEventId
		{
			get
			{
				return this.row.ProfilerEventId;
			}
			set
			{
				// A plain Guid with no null check, so Guid.Empty is accepted as a value.
				this.row.ProfilerEventId = value;
			}
		}
		#endregion
		
		#region Relationship Properties
		
		/// <summary>
		/// Gets the TraceSqlServer for this SqlTrace
		/// </summary>
		[RequiredAttribute(true)]
		[AssociationAttribute(AssociationType.Parent)]
		public TraceSqlServer TraceSqlServer
		{
			get
			{
				// Loads the server entry only for saved, undeleted traces; a new trace uses the
				// parent given to its constructor.
				if (((this.traceSqlServer == null) 
							&& ((this.IsNew == false) 
							&& (this.IsDeleted == false))))
				{
					this.traceSqlServer = base.CurrentSession.LoadEntity<TraceSqlServer>(((PrimaryKey)(this.row.TraceSqlServerId)));
				}
				return this.traceSqlServer;
			}
		}
		#endregion
		
		
		#endregion
		
		#region Internal and Overriden Properties
		
		/// <summary>
		/// Gets the DataRow associated with this SqlTrace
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
		/// Saves the SqlTrace to the database
		/// </summary>
		protected override void DoSave()
		{
			// Saves only this row.
			TableAdapter.Update(this.row);
		}
		
		/// <summary>
		/// Loads the SqlTrace from the database
		/// </summary>
		protected override void DoLoad(PrimaryKey entityKey)
		{
			TraceDataSet.SqlTracesDataTable table = TableAdapter.GetDataById(((System.Guid)(entityKey)));
			// An unknown key throws InvalidOperationException.
			if ((table.Count == 0))
			{
				throw new InvalidOperationException();
			}
			this.row = table[0];
		}
		
		/// <summary>
		/// Verifies if the SqlTrace exists in the database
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
		/// Gets all SqlTrace
		/// </summary>
		public static EntityCollection<SqlTrace> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<SqlTrace>(TableAdapter.GetData(), null);
		}
		
		/// <summary>
		/// Gets SqlTrace by TRACE_SQL_SERVER_ID
		/// </summary>
		internal static EntityCollection<SqlTrace> GetDataByTraceSqlServerId(System.Guid TRACE_SQL_SERVER_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<SqlTrace>(TableAdapter.GetDataByTraceSqlServerId(TRACE_SQL_SERVER_ID), owner);
		}
		#endregion
	}
}
