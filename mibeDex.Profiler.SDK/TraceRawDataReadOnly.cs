/*
 * Wraps one typed TraceRawData row as a read-only entity and offers static queries over the trace
 * event table. The properties read straight from the current row, and nullable columns turn DBNull
 * into null. The static methods fetch rows through a table adapter that each thread keeps for
 * itself, then wrap the rows as entities through SessionManager, with an optional owner. The
 * row-limited variants set the adapter's MaxRows before the query and reset it in a finally block.
 * The template and custom query methods go through CustomQueryTool and return plain DataTables
 * instead of entities.
 */
namespace mibeDex.Profiler.SDK
{
    using TraceRawDataDatasetTableAdapters = mibeDex.Profiler.DataAccess.TraceRawDataDatasetTableAdapters;
    using System;
    using System.Data;
    using mibeDex.Profiler.DataAccess.TraceRawDataDatasetTableAdapters;
    using Ixrovia.Business;
    using mibeDex.Profiler.DataAccess;
    using System.Diagnostics;
    using System.Collections.Generic;    
    
    /// <summary>
    /// This is a read-only view of one captured trace event row. It has no save path, and all reads
    /// go through the TraceRawData table adapter.
    /// </summary>
    public class TraceRawDataReadOnly : ReadOnlyEntity
    {
        /// <summary>
        /// This name is compared exactly, case-sensitively, with each template parameter name in
        /// GetForQueryTemplate. A matching parameter is written into the statement text instead of
        /// being bound as a SQL parameter.
        /// </summary>
        private const string TOPSTATEMENTS = "TopStatements";
        
        /// <summary>
        /// ThreadStatic gives each thread its own adapter, so adapters are never shared across
        /// threads. A field initializer would run on only one thread, which is why the getter
        /// creates the adapter lazily.
        /// </summary>
        [ThreadStatic]
        private static TraceRawDataTableAdapter tableAdapter;
        
        /// <summary>
        /// Every property getter reads this row, and the base class sees it through Row. DoLoad
        /// swaps in a freshly fetched row, so any getter called after a load reads the new values.
        /// </summary>
        private TraceRawDataDataset.TraceRawDataRow row;
        
        /// <summary>
        /// Create a new instance of the TraceRawDataReadOnly class.
        /// </summary>
        protected TraceRawDataReadOnly() : base(PrimaryKey.NewKey())
        {
            // A fresh row comes from SessionManager, so this entity starts with no loaded data
            // until something fills the row or DoLoad replaces it.
            this.row = (TraceRawDataDataset.TraceRawDataRow) SessionManager.GetNewRow(typeof(TraceRawDataReadOnly));
            // The row ID is set to the new key so that Key, Row and any later DoLoad by key all
            // refer to the same ID.
            this.row.ID = (Guid) this.Key;
        }
        
        /// <summary>
        /// Create a instance of the TraceRawDataReadOnly class from an exising TraceRawData row.
        /// </summary>
        protected TraceRawDataReadOnly(TraceRawDataDataset.TraceRawDataRow traceRawDataRow) : base((PrimaryKey)traceRawDataRow.ID)
        {
            // The row passed in is stored as is. Later changes to that same row object show up
            // through this entity's properties.
            this.row = traceRawDataRow;
        }
        
        /// <summary>
        /// Each static query in this class goes through this property, so every call on a thread
        /// shares one adapter and one MaxRows setting.
        /// </summary>
        internal static TraceRawDataDatasetTableAdapters.TraceRawDataTableAdapter TableAdapter
        {
            get
            {
                // A thread that has not used the adapter yet sees null in its own slot, so each
                // thread builds its adapter the first time it reads this property.
                if (tableAdapter == null)
                {
                    tableAdapter = new TraceRawDataDatasetTableAdapters.TraceRawDataTableAdapter();
                }
                return tableAdapter;
            }
        }
        
        /// <summary>
        /// There is no null check here. A DBNull in this column comes back as the typed row's
        /// exception, not as null.
        /// </summary>
        public Guid TRACEID
        {
            get
            {
                return this.row.TRACEID;
            }
        }
        
        /// <summary>
        /// Like TRACEID, this column is read directly, so every row must hold a value for it.
        /// </summary>
        public Guid SQLSERVERID
        {
            get
            {
                return this.row.SQLSERVERID;
            }
        }

        /// <summary>
        /// A null TextData always means the column is DBNull. An empty string means the row
        /// actually holds an empty text.
        /// </summary>
        public string TextData
        {
            get
            { 
                if (this.row.IsTextDataNull())
                {
                    return null;
                }
                else
                {
                    return this.row.TextData;
                }
            }
        }
        
        /// <summary>
        /// Binary columns follow the same rule as text columns: DBNull becomes a null array, not an
        /// empty one.
        /// </summary>
        public byte[] BinaryData
        {
            get
            {
                if (this.row.IsBinaryDataNull())
                {
                    return null;
                }
                else
                {
                    return this.row.BinaryData;
                }
            }
        }
        
        /// <summary>
        /// A nullable int lets callers tell a missing database ID apart from 0. The filter methods
        /// take databaseId as a plain int.
        /// </summary>
        public Nullable<int> DatabaseID
        {
            get
            {
                if (this.row.IsDatabaseIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.DatabaseID;
                }
            }
        }
        
        /// <summary>
        /// The transaction ID is a long, while most other numeric columns here are int. The return
        /// type follows the typed row's column type.
        /// </summary>
        public Nullable<long> TransactionID
        {
            get
            {
                if (this.row.IsTransactionIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.TransactionID;
                }
            }
        }
        
        public Nullable<int> LineNumber
        {
            get
            {
                if (this.row.IsLineNumberNull())
                {
                    return null;
                }
                else
                {
                    return this.row.LineNumber;
                }
            }
        }
        
        public string NTUserName
        {
            get
            {
                if (this.row.IsNTUserNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.NTUserName;
                }
            }
        }
        
        public string NTDomainName
        {
            get
            {
                if (this.row.IsNTDomainNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.NTDomainName;
                }
            }
        }
        
        public string HostName
        {
            get
            {
                if (this.row.IsHostNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.HostName;
                }
            }
        }
        
        public Nullable<int> ClientProcessID
        {
            get
            {
                if (this.row.IsClientProcessIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.ClientProcessID;
                }
            }
        }
        
        public string ApplicationName
        {
            get
            {
                if (this.row.IsApplicationNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.ApplicationName;
                }
            }
        }
        
        public string LoginName
        {
            get
            {
                if (this.row.IsLoginNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.LoginName;
                }
            }
        }
        
        public Nullable<int> SPID
        {
            get
            {
                if (this.row.IsSPIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.SPID;
                }
            }
        }
        
        /// <summary>
        /// Duration is returned in whatever unit the column stores. This getter does no conversion.
        /// </summary>
        public Nullable<long> Duration
        {
            get
            {
                if (this.row.IsDurationNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Duration;
                }
            }
        }
        
        /// <summary>
        /// The date is returned exactly as the row holds it, with no time zone or precision change.
        /// StartTime and EndTime are read independently, so either one can be null alone.
        /// </summary>
        public Nullable<DateTime> StartTime
        {
            get
            {
                if (this.row.IsStartTimeNull())
                {
                    return null;
                }
                else
                {
                    return this.row.StartTime;
                }
            }
        }
        
        public Nullable<DateTime> EndTime
        {
            get
            {
                if (this.row.IsEndTimeNull())
                {
                    return null;
                }
                else
                {
                    return this.row.EndTime;
                }
            }
        }
        
        /// <summary>
        /// Reads and Writes are exposed as long, but CPU below is int. Keep each getter's type in
        /// step with the typed row when columns change.
        /// </summary>
        public Nullable<long> Reads
        {
            get
            {
                if (this.row.IsReadsNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Reads;
                }
            }
        }
        
        public Nullable<long> Writes
        {
            get
            {
                if (this.row.IsWritesNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Writes;
                }
            }
        }
        
        /// <summary>
        /// CPU is returned as a raw nullable int with no scaling.
        /// </summary>
        public Nullable<int> CPU
        {
            get
            {
                if (this.row.IsCPUNull())
                {
                    return null;
                }
                else
                {
                    return this.row.CPU;
                }
            }
        }
        
        public Nullable<long> Permissions
        {
            get
            {
                if (this.row.IsPermissionsNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Permissions;
                }
            }
        }
        
        public Nullable<int> Severity
        {
            get
            {
                if (this.row.IsSeverityNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Severity;
                }
            }
        }
        
        public Nullable<int> EventSubClass
        {
            get
            {
                if (this.row.IsEventSubClassNull())
                {
                    return null;
                }
                else
                {
                    return this.row.EventSubClass;
                }
            }
        }
        
        public Nullable<int> ObjectID
        {
            get
            {
                if (this.row.IsObjectIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.ObjectID;
                }
            }
        }
        
        public Nullable<int> Success
        {
            get
            {
                if (this.row.IsSuccessNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Success;
                }
            }
        }
        
        public Nullable<int> IndexID
        {
            get
            {
                if (this.row.IsIndexIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.IndexID;
                }
            }
        }
        
        public Nullable<int> IntegerData
        {
            get
            {
                if (this.row.IsIntegerDataNull())
                {
                    return null;
                }
                else
                {
                    return this.row.IntegerData;
                }
            }
        }
        
        public string ServerName
        {
            get
            {
                if (this.row.IsServerNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.ServerName;
                }
            }
        }
        
        public Nullable<int> ObjectType
        {
            get
            {
                if (this.row.IsObjectTypeNull())
                {
                    return null;
                }
                else
                {
                    return this.row.ObjectType;
                }
            }
        }
        
        public Nullable<int> NestLevel
        {
            get
            {
                if (this.row.IsNestLevelNull())
                {
                    return null;
                }
                else
                {
                    return this.row.NestLevel;
                }
            }
        }
        
        public Nullable<int> State
        {
            get
            {
                if (this.row.IsStateNull())
                {
                    return null;
                }
                else
                {
                    return this.row.State;
                }
            }
        }
        
        public Nullable<int> Error
        {
            get
            {
                if (this.row.IsErrorNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Error;
                }
            }
        }
        
        public Nullable<int> Mode
        {
            get
            {
                if (this.row.IsModeNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Mode;
                }
            }
        }
        
        public Nullable<int> Handle
        {
            get
            {
                if (this.row.IsHandleNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Handle;
                }
            }
        }
        
        public string ObjectName
        {
            get
            {
                if (this.row.IsObjectNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.ObjectName;
                }
            }
        }
        
        public string DatabaseName
        {
            get
            {
                if (this.row.IsDatabaseNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.DatabaseName;
                }
            }
        }
        
        public string FileName
        {
            get
            {
                if (this.row.IsFileNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.FileName;
                }
            }
        }
        
        public string OwnerName
        {
            get
            {
                if (this.row.IsOwnerNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.OwnerName;
                }
            }
        }
        
        public string RoleName
        {
            get
            {
                if (this.row.IsRoleNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.RoleName;
                }
            }
        }
        
        public string TargetUserName
        {
            get
            {
                if (this.row.IsTargetUserNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.TargetUserName;
                }
            }
        }
        
        public string DBUserName
        {
            get
            {
                if (this.row.IsDBUserNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.DBUserName;
                }
            }
        }
        
        public byte[] LoginSid
        {
            get
            {
                if (this.row.IsLoginSidNull())
                {
                    return null;
                }
                else
                {
                    return this.row.LoginSid;
                }
            }
        }
        
        public string TargetLoginName
        {
            get
            {
                if (this.row.IsTargetLoginNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.TargetLoginName;
                }
            }
        }
        
        public byte[] TargetLoginSid
        {
            get
            {
                if (this.row.IsTargetLoginSidNull())
                {
                    return null;
                }
                else
                {
                    return this.row.TargetLoginSid;
                }
            }
        }
        
        public Nullable<int> ColumnPermissions
        {
            get
            {
                if (this.row.IsColumnPermissionsNull())
                {
                    return null;
                }
                else
                {
                    return this.row.ColumnPermissions;
                }
            }
        }
        
        public string LinkedServerName
        {
            get
            {
                if (this.row.IsLinkedServerNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.LinkedServerName;
                }
            }
        }
        
        public string ProviderName
        {
            get
            {
                if (this.row.IsProviderNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.ProviderName;
                }
            }
        }
        
        public string MethodName
        {
            get
            {
                if (this.row.IsMethodNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.MethodName;
                }
            }
        }
        
        public Nullable<long> RowCounts
        {
            get
            {
                if (this.row.IsRowCountsNull())
                {
                    return null;
                }
                else
                {
                    return this.row.RowCounts;
                }
            }
        }
        
        public Nullable<int> RequestID
        {
            get
            {
                if (this.row.IsRequestIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.RequestID;
                }
            }
        }
        
        public Nullable<long> XactSequence
        {
            get
            {
                if (this.row.IsXactSequenceNull())
                {
                    return null;
                }
                else
                {
                    return this.row.XactSequence;
                }
            }
        }
        
        public Nullable<int> EventSequence
        {
            get
            {
                if (this.row.IsEventSequenceNull())
                {
                    return null;
                }
                else
                {
                    return this.row.EventSequence;
                }
            }
        }
        
        public Nullable<long> BigintData1
        {
            get
            {
                if (this.row.IsBigintData1Null())
                {
                    return null;
                }
                else
                {
                    return this.row.BigintData1;
                }
            }
        }
        
        public Nullable<long> BigintData2
        {
            get
            {
                if (this.row.IsBigintData2Null())
                {
                    return null;
                }
                else
                {
                    return this.row.BigintData2;
                }
            }
        }
        
        /// <summary>
        /// GUID is an optional column, unlike PROFILER_EVENT_ID, which has no null check and must
        /// always be present.
        /// </summary>
        public Nullable<Guid> GUID
        {
            get
            {
                if (this.row.IsGUIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.GUID;
                }
            }
        }
        
        public Nullable<int> IntegerData2
        {
            get
            {
                if (this.row.IsIntegerData2Null())
                {
                    return null;
                }
                else
                {
                    return this.row.IntegerData2;
                }
            }
        }
        
        public Nullable<long> ObjectID2
        {
            get
            {
                if (this.row.IsObjectID2Null())
                {
                    return null;
                }
                else
                {
                    return this.row.ObjectID2;
                }
            }
        }
        
        public Nullable<int> Type
        {
            get
            {
                if (this.row.IsTypeNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Type;
                }
            }
        }
        
        public Nullable<int> OwnerID
        {
            get
            {
                if (this.row.IsOwnerIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.OwnerID;
                }
            }
        }
        
        public string ParentName
        {
            get
            {
                if (this.row.IsParentNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.ParentName;
                }
            }
        }
        
        /// <summary>
        /// The flag is exposed as a nullable int, not a bool, so callers compare it with numbers
        /// and must also handle null.
        /// </summary>
        public Nullable<int> IsSystem
        {
            get
            {
                if (this.row.IsIsSystemNull())
                {
                    return null;
                }
                else
                {
                    return this.row.IsSystem;
                }
            }
        }
        
        public Nullable<int> Offset
        {
            get
            {
                if (this.row.IsOffsetNull())
                {
                    return null;
                }
                else
                {
                    return this.row.Offset;
                }
            }
        }
        
        public Nullable<int> SourceDatabaseID
        {
            get
            {
                if (this.row.IsSourceDatabaseIDNull())
                {
                    return null;
                }
                else
                {
                    return this.row.SourceDatabaseID;
                }
            }
        }
        
        public byte[] SqlHandle
        {
            get
            {
                if (this.row.IsSqlHandleNull())
                {
                    return null;
                }
                else
                {
                    return this.row.SqlHandle;
                }
            }
        }
        
        public string SessionLoginName
        {
            get
            {
                if (this.row.IsSessionLoginNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.SessionLoginName;
                }
            }
        }
        
        public byte[] PlanHandle
        {
            get
            {
                if (this.row.IsPlanHandleNull())
                {
                    return null;
                }
                else
                {
                    return this.row.PlanHandle;
                }
            }
        }
        
        /// <summary>
        /// Only the numeric event class is returned. Any readable event name comes separately from
        /// SqlEventName, which reads its own column.
        /// </summary>
        public Nullable<int> EventClass
        {
            get
            {
                if (this.row.IsEventClassNull())
                {
                    return null;
                }
                else
                {
                    return this.row.EventClass;
                }
            }
        }
        
        /// <summary>
        /// SqlEventName is read from its own column and is not derived from EventClass here.
        /// </summary>
        public string SqlEventName
        {
            get
            {
                if (this.row.IsSqlEventNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.SqlEventName;
                }
            }
        }
        
        /// <summary>
        /// Unlike the other text columns, this one has no null check, so the row must carry a
        /// TraceName.
        /// </summary>
        public string TraceName
        {
            get
            {
                return this.row.TraceName;
            }
        }
        
        public string SqlCategoryName
        {
            // Every nullable column maps DBNull to null, so callers never see the typed row's
            // exception for a null column.
            get
            {
                if (this.row.IsSqlCategoryNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.SqlCategoryName;
                }
            }
        }
        
        /// <summary>
        /// This is read without a null check, so every row must carry an event ID. The filter
        /// overloads take the same kind of Guid as profilerEventId.
        /// </summary>
        public Guid PROFILER_EVENT_ID
        {
            get
            {
                return this.row.PROFILER_EVENT_ID;
            }
        }
        
        /// <summary>
        /// This gives the base class the current row. After DoLoad it returns the newly loaded row,
        /// not the one from the constructor.
        /// </summary>
        protected override DataRow Row
        {
            get
            {
                return this.row;
            }
        }
        
        protected override void DoLoad(PrimaryKey entityKey)
        {
            // The key is the row ID. It throws if no row has it.
            TraceRawDataDataset.TraceRawDataDataTable traceRawDataDataTable = TableAdapter.GetDataById((Guid)entityKey);
            // An empty result means the ID is unknown.
            if (traceRawDataDataTable.Count == 0)
            {
                // The exception carries no message, and the entity's row is left unchanged.
                throw new System.InvalidOperationException();
            }
            // Only the first returned row is kept. Key is not reassigned here, so it stays the
            // value passed at construction.
            this.row = traceRawDataDataTable[0];
        }
        
        public static bool Exists(PrimaryKey key)
        {            
            // True when a captured event has this row ID.
            if (TraceRawDataReadOnly.TableAdapter.GetDataById((Guid)key).Count > 0)
            {
                // A count of one or more gives true. The rows are fetched in full just to be
                // counted and are then discarded.
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// This loads every row the adapter's GetData query returns, with no owner attached to the
        /// collection.
        /// </summary>
        public static EntityCollection<TraceRawDataReadOnly> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<TraceRawDataReadOnly>(TableAdapter.GetData(), null);
        }

        /// <summary>
        /// The query text belongs to the adapter's GetDataByCustomQuery method. This method adds no
        /// parameters and no owner.
        /// </summary>
        public static EntityCollection<TraceRawDataReadOnly> GetDataByCustomQuery()
        {
            return SessionManager.GetEntityListFromDataTable<TraceRawDataReadOnly>(TableAdapter.GetDataByCustomQuery(), null);
        }

        /// <summary>
        /// Every filter is handed straight to the table adapter, so the stored query decides what a
        /// null or empty filter means. Results are attached to the given owner.
        /// </summary>
        internal static EntityCollection<TraceRawDataReadOnly> GetFilteredTraceData(
            string servername, 
            Nullable<DateTime> starttime, 
            Nullable<DateTime> totime, 
            string user, 
            string textdata, 
            int databaseId, 
            Nullable<Guid> trace_id, 
            Nullable<Guid> profilerEventId, 
            BaseEntity owner)
        {
            // The arguments go to the adapter in the adapter's order. The public overload takes
            // databaseId before the dates and moves it here, after textdata.
            return SessionManager.GetEntityListFromDataTable<TraceRawDataReadOnly>
                (TableAdapter.GetFilteredTraceData(servername, starttime, totime, user, textdata, databaseId, trace_id, profilerEventId), owner);
        }

        /// <summary>
        /// This is the public filter entry point, with the trace given as an entity. It turns the
        /// trace into its key and hands on to the internal overload.
        /// </summary>
        public static EntityCollection<TraceRawDataReadOnly> GetFilteredTraceData(
            Trace trace, string servername, 
            int databaseId, 
            Nullable<DateTime> startTime, 
            Nullable<DateTime> endTime, 
            string user, 
            string textdata, 
            Guid profilerEventId)
        {
            // A null trace leaves the trace filter null. The trace itself is still passed as the
            // owner of the results.
            Nullable<Guid> traceId = null;
            // The trace key is cast to Guid, the same cast used for every other key in this class.
            if (trace != null)
                traceId = (Guid)trace.Key;

            // The non-nullable profilerEventId is widened here, so this overload always filters by
            // event ID. A caller wanting no event filter has only Guid.Empty to pass.
            return GetFilteredTraceData(servername, startTime, endTime, user, textdata, databaseId, traceId, profilerEventId, trace);
        }

        /// <summary>
        /// This is a row-limited form of GetForTrace. The limit sits on this thread's shared
        /// adapter only while the inner call runs.
        /// </summary>
        public static EntityCollection<TraceRawDataReadOnly> GetForTrace(Trace trace, int maxRows)
        {
            // MaxRows is set on the adapter instance, not passed to the query, so any other call
            // on this thread's adapter before the reset would also see the limit.
            TableAdapter.MaxRows = maxRows;
            // The try/finally ensures the limit is cleared even when the query throws. Otherwise
            // later unlimited calls on this thread would inherit it.
            try
            {
                // The call goes through the unlimited overload, which uses GetDataByTraceId. Trace
                // must therefore be non-null here as well.
                return GetForTrace(trace);
            }
            finally
            {
                // This resets MaxRows to 0. Both limiting methods leave the adapter at that value
                // after they return.
                TableAdapter.MaxRows = 0;
            }
        }

        /// <summary>
        /// This is the row-limited form of the public filter overload. The limit is held on this
        /// thread's adapter around a single call.
        /// </summary>
        public static EntityCollection<TraceRawDataReadOnly> GetFilteredTraceData(Trace trace, string servername, int databaseId,
            Nullable<DateTime> startTime, Nullable<DateTime> endTime, string user, string textdata, Guid profilerEventId, int? maxRows)
        {
            // A null maxRows becomes 0, the same value the finally block restores. So passing null
            // runs the query just as the unlimited overload would.
            TableAdapter.MaxRows = maxRows ?? 0;
            // The reset must happen even if the query throws. Without it, later filter calls on
            // this thread would keep this row limit.
            try
            {
                // The arguments are passed in the public overload's order, with databaseId before
                // the dates, and the reordering happens further down.
                return GetFilteredTraceData(trace, servername, databaseId, startTime, endTime, user, textdata, profilerEventId);
            }
            finally
            {
                // The limit is cleared so the next query on this thread's adapter starts from 0
                // again.
                TableAdapter.MaxRows = 0;
            }
        }

        /// <summary>
        /// The result collection has no owner, unlike the filter overloads, which attach the trace
        /// as owner.
        /// </summary>
        public static EntityCollection<TraceRawDataReadOnly> GetForTrace(Trace trace)
        {
            // Trace must not be null, because its key is read without a check.
            return SessionManager.GetEntityListFromDataTable<TraceRawDataReadOnly>
                (TableAdapter.GetDataByTraceId((Guid)trace.Key), null);
        }


        /// <summary>
        /// This method will return all columns that has been declared in component TraceRawDataReadOnly.cs. 
        /// It will exclude columns that are listed in the ExcludingColumns setting.
        /// </summary>
        public static List<string> GetTraceRawDataColumns()
        {
            // An empty typed table is built only to read its column schema, so no database call is
            // made here.
            TraceRawDataDataset.TraceRawDataDataTable dt = new TraceRawDataDataset.TraceRawDataDataTable();
 
            // Column names are collected in the typed table's schema order, which is the order
            // callers get back.
            List <string> columns = new List<string>();
            // The loop covers every column in the typed table, including key and ID columns,
            // unless the settings string excludes them.
            for (int i = 0; i < dt.Columns.Count; ++i)
            {
                // This is a substring test on the raw settings string, not on its comma-separated
                // entries. A column whose name appears inside any excluded name is dropped too.
                // For example, "ID" is dropped whenever "TRACEID" is listed.
                if (mibeDex.Profiler.SDK.Properties.Settings.Default.ExcludingColumns.IndexOf(dt.Columns[i].ColumnName) == -1)
                    columns.Add(dt.Columns[i].ColumnName);
            }
            // If the settings string excludes nothing, this is the full column list of the typed
            // table.
            return columns;
        }

        /// <summary>
        /// This method will retrieve raw data for the supplied query
        /// </summary>
        public static DataTable GetForCustomQuery(string query)
        {
            // Each call creates its own tool instance, so no query state carries over between
            // calls.
            CustomQueryTool queryTool = new CustomQueryTool();

            // The query text goes to the tool unchanged, with no parameters, trace filter or row
            // limit from this class.
            DataTable t = queryTool.QueryRawData(query);

            // The result is a plain DataTable, not an entity collection, so its columns follow
            // whatever the query selects.
            return t;
        }

        /// <summary>
        ///  Returns a datatable with the result for the running the sql statement 
        ///  from argument queryTemplate.
        /// </summary>
        public static DataTable GetForQueryTemplate(
            QueryTemplate queryTemplate,
            Trace trace,
            string servername,
            int databaseId,
            Nullable<DateTime> startTime,
            Nullable<DateTime> endTime,
            string user,
            string textdata,
            Guid profilerEventId)

        {
            // Build the sqlparameters
            List<System.Data.SqlClient.SqlParameter> sqlParameters = new List<System.Data.SqlClient.SqlParameter>();           
            // Strings are immutable, so the replacements below build new strings and leave the
            // template's own statements unchanged.
            string sqlStatementCLR = queryTemplate.SqlStatementCLR;
            // Both statement texts are prepared, because the choice between them is made only
            // after the parameter loop.
            string sqlStatementTSQL = queryTemplate.SqlStatementTSQL;
            // A template with no parameters runs with an empty parameter list and an unreplaced
            // "(~)" marker.
            if (queryTemplate.Parameters != null)
            {
                // A single variable is reused, but a new SqlParameter object is created for each
                // bound template parameter.
                System.Data.SqlClient.SqlParameter sp;
                // Parameters are bound in the template's order, and each one except TopStatements
                // becomes one SqlParameter.
                foreach (TemplateParameter tp in queryTemplate.Parameters)
                {
                    // Handle special parameter TopStatements,
                    // which replaces the "Top x Statements" text in the statement
                    if (tp.Name == TOPSTATEMENTS)
                    {
                        // topCount starts from TryParse's result, so a failed parse gives 0.
                        int topCount;
                        // Convert.ToString turns a null value into an empty string, which does not
                        // parse, so a null TopStatements value also becomes 0.
                        int.TryParse(Convert.ToString(tp.Value), out topCount);
                        // The TopStatements value is written into the "(~)" marker of both
                        // statement texts rather than bound as a parameter, so it never appears in
                        // sqlParameters. A value that does not parse leaves topCount at 0, giving
                        // " 0 ". The replacement is made in copies of the texts, so the QueryTemplate
                        // passed in keeps its marker for the next call.
                        sqlStatementCLR = sqlStatementCLR.Replace("(~)", String.Format(" {0} ", topCount));
                        // Replace changes every "(~)" in the text. For a value of 25, each marker
                        // becomes " 25 ", with spaces on both sides.
                        sqlStatementTSQL = sqlStatementTSQL.Replace("(~)", String.Format(" {0} ", topCount));
                        // Skipping ahead keeps TopStatements out of sqlParameters, so no
                        // "@TopStatements" parameter is ever sent.
                        continue;
                    }

                    // A fresh object per iteration keeps each added parameter separate in the
                    // list.
                    sp = new System.Data.SqlClient.SqlParameter();
                    // The template name gets an "@" prefix. A parameter named "UserName" is bound
                    // as "@UserName".
                    sp.ParameterName = String.Format("@{0}", tp.Name);
                    // Special handling needed for dbnull data types
                    if (tp.Value == null)
                    {
                        // The null check comes before the DataType check, so a null value never
                        // reaches DataType.ToLower().
                        sp.Value = DBNull.Value;
                        // Both Value and SqlValue are set, so the parameter carries DBNull
                        // whichever property the query tool reads.
                        sp.SqlValue = DBNull.Value;
                    }
                    else if (tp.DataType.ToLower() == System.Data.DbType.Int32.ToString().ToLower())
                    {
                        // Both sides of the type comparison are lowercased, so "INT32" and "int32"
                        // both match. A string value of "42" becomes 42, while a value that
                        // Convert.ToInt32 cannot read throws here.
                        sp.Value = Convert.ToInt32(tp.Value);
                        // SqlValue gets the same converted int as Value, so the two never disagree
                        // for Int32 parameters.
                        sp.SqlValue = Convert.ToInt32(tp.Value);
                    }
                    else
                    {
                        // Every other data type passes the value through unconverted, so its
                        // runtime type decides how it is sent.
                        sp.Value = tp.Value;
                        // The same object goes into SqlValue, matching Value.
                        sp.SqlValue = tp.Value;
                    }
                    // Every template parameter is input-only, and nothing is read back from the
                    // parameters after the query.
                    sp.Direction = ParameterDirection.Input;

                    // Only non-TopStatements parameters reach this line, so the list can end up
                    // empty even when the template has parameters.
                    sqlParameters.Add(sp);
                }
            }

            // This mirrors the filter overload: a null trace gives no trace ID, and the tool
            // receives null for it.
            Nullable<Guid> traceId = null;
            if (trace != null)
                traceId = (Guid)trace.Key;

            // A new tool per call, as in GetForCustomQuery, keeps the two query paths independent.
            CustomQueryTool queryTool = new CustomQueryTool();
            // Both branches below overwrite this initial value, so the empty string is never
            // executed.
            string sqlStatement = "";
            // Will we use CLR or TSQL syntax for our Rollup queries?
            if (QueryTemplate.ServerSupportsCLR())
            {
                // The CLR text is used whenever ServerSupportsCLR returns true, which is checked
                // again on each call instead of being cached here.
                sqlStatement = sqlStatementCLR;
            }
            else
            {
                // Otherwise the TSQL text is used. It got the same TopStatements replacement, so
                // both paths share the same row count.
                sqlStatement = sqlStatementTSQL;
            }

            // The template's bound parameters travel together with the standard trace filters. The
            // tool receives both sets, whether or not the statement uses them.
            DataTable t = queryTool.QueryRawData(
                sqlStatement, 
                sqlParameters,
                traceId,
                servername,
                databaseId,
                startTime,
                endTime,
                user,
                textdata,
                profilerEventId);

            // The table is returned as the tool produced it, with no wrapping in entities and no
            // column exclusion applied.
            return t;
        }

        /// <summary>
        /// This split list and GetTraceRawDataColumns can disagree. The column method does a
        /// substring test on the raw string, so "ID" is dropped there when "TRACEID" is listed, yet
        /// "ID" is not an entry in this array.
        /// </summary>
        public static string[] GetExludedColumns()
        {
            // No trimming is done, so a space after a comma stays part of the following name.
            return mibeDex.Profiler.SDK.Properties.Settings.Default.ExcludingColumns.Split(',');
        }

    }
}
