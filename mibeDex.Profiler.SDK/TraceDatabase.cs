/*
 * Links a Trace to a Database through one row of the trace databases table; the type is internal
 * to the SDK. The owner constructor stores both objects and writes their keys into the row's
 * TraceId and DatabaseId. Loaded instances keep only the row and resolve each side on first
 * access. Saving, loading and lookups go through a per-thread table adapter, and GetForTrace
 * returns the links of one trace with that trace as owner.
 */
using TraceDataSetTableAdapters = mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ixrovia.Business;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.SDK.Resources;
using mibeDex.Profiler.SDK.Properties;

namespace mibeDex.Profiler.SDK
{
	internal class TraceDatabase : ChildEntity
	{
        [ThreadStatic]
        private static TraceDataSetTableAdapters.TraceDatabasesTableAdapter tableAdapter;
		private TraceDataSet.TraceDatabasesRow row;
		private Trace trace;
		private Database database;

        #region Constructors

		/// <summary>
		/// Creates a new instance of TraceDatabase.
		/// </summary>
		protected TraceDatabase()
			: base(PrimaryKey.NewKey())
		{
			row = (TraceDataSet.TraceDatabasesRow)SessionManager.GetNewRow(typeof(TraceDatabase));
			row.Id = (Guid)Key;
		}

		/// <summary>
		/// Creates a new instance of TraceDatabase.
		/// </summary>
		/// <param name="traceId">The owner Trace.</param>
		/// <param name="databaseId">The owner Database.</param>
		protected TraceDatabase(Trace traceId, Database databaseId)
			: base(PrimaryKey.NewKey())
		{
			row = (TraceDataSet.TraceDatabasesRow)SessionManager.GetNewRow(typeof(TraceDatabase));
			row.Id = (Guid)Key;
			trace = traceId;
			row.TraceId = (Guid)trace.Key;
			database = databaseId;
			// Each owner's Key is read at once, so passing null for either argument throws here.
			row.DatabaseId = (Guid)database.Key;
		}

		/// <summary>
		/// Wraps an existing data row.
		/// </summary>
		/// <param name="traceDatabasesRow">The data row to wrap.</param>
		protected TraceDatabase(TraceDataSet.TraceDatabasesRow traceDatabasesRow)
			: base(traceDatabasesRow.Id)
		{
			row = traceDatabasesRow;
		}
		#endregion

        #region ADO.NET
		internal static TraceDataSetTableAdapters.TraceDatabasesTableAdapter TableAdapter
		{
			get
			{
				if (tableAdapter == null)
				{
					tableAdapter = new mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.TraceDatabasesTableAdapter();
				}
				return tableAdapter;
			}
		}
		#endregion

        #region Properties

		[Association(AssociationType.Many2One), Required(true)]
		public Trace Trace
		{
			get
			{
				// New or deleted links never load the trace; a stored one loads it once and caches
				// it.
				if ((trace == null) && !IsNew && !IsDeleted)
					trace = CurrentSession.LoadEntity<Trace>((PrimaryKey)row.TraceId);
				return trace;
			}
		}
		[Association(AssociationType.Many2One)]
		[Required(true)]
		public Database Database
		{
			get
			{
				// Unlike Trace, the database side is loaded with LoadChildEntity, keyed by the
				// row's DatabaseId.
				if ((database == null) && !IsNew && !IsDeleted)
					database = CurrentSession.LoadChildEntity<Database>((PrimaryKey)row.DatabaseId);
				return database;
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
			TraceDataSet.TraceDatabasesDataTable table = TableAdapter.GetDataById((Guid)entityKey);
			// A missing Id throws; otherwise the first matching row replaces the wrapped one.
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

		public static EntityCollection<TraceDatabase> GetData()
		{
			return SessionManager.GetEntityListFromDataTable<TraceDatabase>(TableAdapter.GetData());
		}

		internal static EntityCollection<TraceDatabase> GetDataByTraceId(System.Guid TRACE_ID, BaseEntity owner)
		{
			return SessionManager.GetEntityListFromDataTable<TraceDatabase>(TableAdapter.GetDataByTraceId(TRACE_ID), owner);
		}

		internal static EntityCollection<TraceDatabase> GetForTrace(Trace trace)
		{
			// The trace's own key drives the query, and the trace itself becomes the owner of the
			// returned collection.
			return GetDataByTraceId((Guid)trace.Key, trace);
		}
        #endregion
	}
}
