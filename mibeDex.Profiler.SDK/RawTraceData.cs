/*
 * Wraps one row of captured trace event data in a business entity. Each trace column appears as a
 * nullable property that turns a C# null into a database null and back. Static helpers send
 * queries, counts and deletes through a table adapter that each thread creates for itself. They
 * turn result tables into entity collections through the session manager, optionally tied to an
 * owning entity. An entity is either built fresh, with a new key written into a new row, or
 * wrapped around a row that already exists, and DoLoad can later replace that row by key. Trace
 * and SqlServer are kept in the row as key values and loaded lazily from the current session.
 */
using System;
using mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;

namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// Overrides the base's Row, DoSave and DoLoad hooks further down. Every column value lives in
    /// the single row field. Besides the row and the thread's adapter, the only state the class
    /// holds itself is the two cached association objects.
    /// </summary>
    public class RawTraceData :
        Ixrovia.Business.MasterEntity
    {
        /// <summary>
        /// GetForTrace
        /// </summary>
        /// <param name="trace"></param>
        /// <returns></returns>
        internal static Ixrovia.Business.EntityCollection<RawTraceData> GetForTrace(Trace trace)
        {
            // The trace is used twice: its key selects the rows and the trace itself becomes the
            // owner of the returned collection. For a trace whose key is K, the call becomes
            // GetDataByTraceId(K, trace).
            return RawTraceData.GetDataByTraceId(trace.Key, trace);
        }
        /// <summary>
        /// Queries the collected trace data for all events that match the various criteria.
        /// </summary>
        /// <param name="trace"></param>
        /// <returns></returns>
        public static Ixrovia.Business.EntityCollection<RawTraceData> GetFilteredTraceData(Trace trace, string servername, string databaseName, DateTime? startTime, DateTime? endTime, string user, string textdata)
        {
            // This call has eight arguments, so it binds to the internal eight-parameter overload
            // near the end of the class, not to this seven-parameter one. The arguments are
            // reordered: for (t, "srv", "db", s, e, "u", "x") the call is ("srv", s, e, "u", "x",
            // "db", t.Key, t). So databaseName moves from second to sixth place, and the key and
            // owner go last. Nothing here checks trace for null, so a null trace fails when t.Key
            // is read.
            return RawTraceData.GetFilteredTraceData(servername, startTime, endTime, user, textdata, databaseName, trace.Key, trace);
        }

        /// <summary>
        /// GetValue
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        internal object GetValue(EventColumn column)
        {
            // Reads through the base-typed Row by column name, so any column can be fetched
            // generically without a matching typed property. A database null comes back as a C#
            // null instead of DBNull.Value. A name that is not in the row's table makes the
            // DataRow lookup throw rather than return null.
            if (this.Row.IsNull(column.Name))
            {
                return null;
            }
            else
            {
                // Returns the boxed value as stored, for example an int for a DatabaseID of 5 or a
                // byte[] for BinaryData. Callers must cast to the column's own type.
                return this.Row[column.Name];
            }
        }
        
        internal static int CountForTraceSqlServer(Guid traceId, Guid sqlServerId)
        {
            // The adapter's scalar result goes through Convert.ToInt32. A boxed value of a wider
            // integer type is narrowed, and one outside the Int32 range throws OverflowException.
            // A null result comes back as 0.
            return Convert.ToInt32(RawTraceData.TableAdapter.CountForTraceSqlServer(traceId, sqlServerId));
        }

        internal static void DeleteForTrace(Trace trace)
        {
            // Deletes by trace key directly through the adapter. Nothing here updates RawTraceData
            // entities already held in memory for that trace; their rows stay as they were.
            RawTraceData.TableAdapter.DeleteForTrace(trace.Key);
        }

        /// <summary>
        /// With ThreadStatic, each thread sees its own copy of this field, starting as null. An
        /// initializer would set it on only one thread, so the adapter is created lazily in the
        /// TableAdapter getter instead.
        /// </summary>
        [ThreadStatic]
        private static mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.RawTraceDataTableAdapter tableAdapter;
        /// <summary>
        /// This row is the only store for column values, and every property reads and writes
        /// through it. DoLoad may replace it with a freshly fetched row.
        /// </summary>
        private mibeDex.Profiler.DataAccess.TraceDataSet.RawTraceDataRow row;
        /// <summary>
        /// Cache for the Trace association, filled by the setter or on first read by the getter.
        /// The persisted link is row.TraceId, not this field.
        /// </summary>
        private Trace trace;

        /// <summary>
        /// Cache for the SqlServer association. It mirrors row.SqlServerId in the same way the
        /// trace field mirrors TraceId.
        /// </summary>
        private SqlServer sqlServer;

        /// <summary>
        /// Builds a new, unsaved entity. The base receives a freshly generated key, and that same
        /// key is then written into the new row's Id, so the entity and its row agree before any
        /// save.
        /// </summary>
        protected RawTraceData()
            :
            base(Ixrovia.Business.PrimaryKey.NewKey())
        {
            // The cast assumes the session manager returns a RawTraceDataRow for this type. Any
            // other row type raises InvalidCastException here, before the Id is set.
            this.row = (mibeDex.Profiler.DataAccess.TraceDataSet.RawTraceDataRow)Ixrovia.Business.SessionManager.GetNewRow(typeof(RawTraceData));
            // Copies the key into the row so that the Id column, which DoSave writes, matches the
            // entity's Key. Without this step the stored row would not carry the entity's
            // identity.
            this.row.Id = (Guid)this.Key;
        }

        /// <summary>
        /// Wraps a row that already exists, such as one from a query result table. The key is taken
        /// from the row's Id, so no new key is generated.
        /// </summary>
        protected RawTraceData(mibeDex.Profiler.DataAccess.TraceDataSet.RawTraceDataRow rawTraceDataRow)
            :
            base(rawTraceDataRow.Id)
        {
            // Keeps a reference to the given row itself, so later property sets change that row in
            // its table.
            this.row = rawTraceDataRow;
        }

        /// <summary>
        /// Shared by every static query and by each entity's DoSave and DoLoad. All calls on one
        /// thread go through a single adapter, while different threads never share one.
        /// </summary>
        internal static mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.RawTraceDataTableAdapter TableAdapter
        {
            get
            {
                // The null check runs against the calling thread's own field. The first call on
                // any thread therefore creates that thread's adapter, and later calls on the same
                // thread reuse it.
                if (tableAdapter == null)
                {
                    tableAdapter = new mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.RawTraceDataTableAdapter();
                }
                return tableAdapter;
            }
        }

        #region Properties

        /// <summary>
        /// TextData
        /// </summary>
        [Ixrovia.Business.MaxLength(1073741823)]
        public string TextData
        {
            // The MaxLength attribute on this property is metadata only; neither accessor checks
            // the length. A longer value reaches the row unless whatever reads the attribute stops
            // it first.
            get
            {
                // The null test comes first because reading a typed DataSet accessor on a null
                // column throws StrongTypingException. Every nullable property below follows the
                // same test-then-read pattern.
                if (this.row.IsTextDataNull())
                {
                    return null;
                }
                else
                {
                    return this.row.TextData;
                }
            }
            set
            {
                // Null maps to SetTextDataNull, which stores DBNull. An empty string is not null,
                // so it is stored as an empty value and read back as "" rather than null.
                if (value == null)
                {
                    this.row.SetTextDataNull();
                }
                else
                {
                    this.row.TextData = value;
                }
            }
        }

        /// <summary>
        /// BinaryData
        /// </summary>
        public byte[] BinaryData
        {
            get
            {
                // A null column yields a null array. An array stored through the setter comes back
                // from the row, including an empty array of length 0, which is distinct from null.
                if (this.row.IsBinaryDataNull())
                {
                    return null;
                }
                else
                {
                    return this.row.BinaryData;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetBinaryDataNull();
                }
                else
                {
                    this.row.BinaryData = value;
                }
            }
        }

        /// <summary>
        /// DatabaseID
        /// </summary>
        public int? DatabaseID
        {
            // From here on, the pattern is the same for value types: the getter returns null for a
            // database null and otherwise returns the stored number, wrapped as int?.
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
            set
            {
                if (value == null)
                {
                    this.row.SetDatabaseIDNull();
                }
                else
                {
                    // The (int) cast only unwraps the nullable; it cannot fail because null was
                    // handled above. Setting 5 stores 5, a later get returns 5, and setting null
                    // makes the get return null.
                    this.row.DatabaseID = (int)value;
                }
            }
        }
        
        /// <summary>
        /// TransactionID
        /// </summary>
        public long? TransactionID
        {
            // Unlike DatabaseID, this column is typed long, so values beyond the Int32 range
            // round-trip without narrowing.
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
            set
            {
                if (value == null)
                {
                    this.row.SetTransactionIDNull();
                }
                else
                {
                    // The (long) cast unwraps the nullable. For example, 3000000000 is stored and
                    // read back unchanged.
                    this.row.TransactionID = (long)value;
                }
            }
        }
        
 

        /// <summary>
        /// LineNumber
        /// </summary>
        public int? LineNumber
        {
            get
            {
                // Returns null for a database null, so a caller can tell an absent line number
                // apart from a stored 0.
                if (this.row.IsLineNumberNull())
                {
                    return null;
                }
                else
                {
                    return this.row.LineNumber;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetLineNumberNull();
                }
                else
                {
                    // Any int is accepted and stored as given, including 0 and negative numbers;
                    // the setter checks only for null.
                    this.row.LineNumber = (int)value;
                }
            }
        }

        /// <summary>
        /// NTUserName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
        public string NTUserName
        {
            get
            {
                // String columns follow the same scheme as numeric ones: DBNull is read as null
                // and null is written as DBNull.
                if (this.row.IsNTUserNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.NTUserName;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetNTUserNameNull();
                }
                else
                {
                    // Stored without trimming or case changes. The MaxLength(256) on this property
                    // is not enforced in this setter.
                    this.row.NTUserName = value;
                }
            }
        }

        /// <summary>
        /// NTDomainName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetNTDomainNameNull();
                }
                else
                {
                    // Like the other string setters, this one writes the value directly, and an
                    // empty string stays non-null.
                    this.row.NTDomainName = value;
                }
            }
        }

        /// <summary>
        /// HostName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetHostNameNull();
                }
                else
                {
                    // Writes straight into the row. Nothing is persisted until DoSave passes the
                    // row to the adapter.
                    this.row.HostName = value;
                }
            }
        }

        /// <summary>
        /// ClientProcessID
        /// </summary>
        public int? ClientProcessID
        {
            get
            {
                if (this.row.IsClientProcessIDNull())
                {
                    return null;
                }
                else
                {
                    // The typed accessor returns int, which is widened implicitly to int? on
                    // return.
                    return this.row.ClientProcessID;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetClientProcessIDNull();
                }
                else
                {
                    this.row.ClientProcessID = (int)value;
                }
            }
        }

        /// <summary>
        /// ApplicationName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetApplicationNameNull();
                }
                else
                {
                    // The only check is for null. Whitespace-only or overlong text is written as
                    // given.
                    this.row.ApplicationName = value;
                }
            }
        }

        /// <summary>
        /// LoginName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetLoginNameNull();
                }
                else
                {
                    // Stores the value directly in the row. A round trip of "x" returns "x", and
                    // null returns null.
                    this.row.LoginName = value;
                }
            }
        }

        /// <summary>
        /// SPID
        /// </summary>
        public int? SPID
        {
            get
            {
                if (this.row.IsSPIDNull())
                {
                    return null;
                }
                else
                {
                    // Typed int here, so the column holds values from -2147483648 to 2147483647.
                    return this.row.SPID;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetSPIDNull();
                }
                else
                {
                    this.row.SPID = (int)value;
                }
            }
        }

        /// <summary>
        /// Duration
        /// </summary>
        public long? Duration
        {
            get
            {
                if (this.row.IsDurationNull())
                {
                    return null;
                }
                else
                {
                    // Typed long rather than int, unlike CPU further down.
                    return this.row.Duration;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetDurationNull();
                }
                else
                {
                    // The (long) cast unwraps the nullable. A value of 1500 stored here is read
                    // back as 1500.
                    this.row.Duration = (long)value;
                }
            }
        }


        /// <summary>
        /// StartTime
        /// </summary>
        public DateTime? StartTime
        {
            get
            {
                if (this.row.IsStartTimeNull())
                {
                    return null;
                }
                else
                {
                    // Returns the DateTime exactly as the row holds it. No time zone or
                    // DateTimeKind conversion happens in this class.
                    return this.row.StartTime;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetStartTimeNull();
                }
                else
                {
                    // Stores the DateTime as given. Nothing here checks that StartTime lies before
                    // EndTime.
                    this.row.StartTime = (DateTime)value;
                }
            }
        }

        /// <summary>
        /// EndTime
        /// </summary>
        public DateTime? EndTime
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
            set
            {
                if (value == null)
                {
                    this.row.SetEndTimeNull();
                }
                else
                {
                    // Written independently of StartTime. The two columns are not related to each
                    // other by any code here.
                    this.row.EndTime = (DateTime)value;
                }
            }
        }

        /// <summary>
        /// Reads
        /// </summary>
        public long? Reads
        {
            get
            {
                if (this.row.IsReadsNull())
                {
                    return null;
                }
                else
                {
                    // The typed accessor returns long, which is widened to long? on return.
                    return this.row.Reads;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetReadsNull();
                }
                else
                {
                    this.row.Reads = (long)value;
                }
            }
        }

        /// <summary>
        /// Writes
        /// </summary>
        public long? Writes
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
            set
            {
                if (value == null)
                {
                    this.row.SetWritesNull();
                }
                else
                {
                    // Same unwrap-and-store step as Reads.
                    this.row.Writes = (long)value;
                }
            }
        }

        /// <summary>
        /// CPU
        /// </summary>
        public int? CPU
        {
            get
            {
                if (this.row.IsCPUNull())
                {
                    return null;
                }
                else
                {
                    // CPU is typed int here, while Duration, Reads and Writes are typed long.
                    return this.row.CPU;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetCPUNull();
                }
                else
                {
                    this.row.CPU = (int)value;
                }
            }
        }

        /// <summary>
        /// Permissions
        /// </summary>
        public long? Permissions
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
            set
            {
                if (value == null)
                {
                    this.row.SetPermissionsNull();
                }
                else
                {
                    // Typed long, so the whole 64-bit range round-trips.
                    this.row.Permissions = (long)value;
                }
            }
        }

        /// <summary>
        /// Severity
        /// </summary>
        public int? Severity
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
            set
            {
                if (value == null)
                {
                    this.row.SetSeverityNull();
                }
                else
                {
                    // Any int is stored as given; there is no range check.
                    this.row.Severity = (int)value;
                }
            }
        }

        /// <summary>
        /// EventSubClass
        /// </summary>
        public int? EventSubClass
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
            set
            {
                if (value == null)
                {
                    this.row.SetEventSubClassNull();
                }
                else
                {
                    // The cast unwraps the nullable, and null was already routed to
                    // SetEventSubClassNull above.
                    this.row.EventSubClass = (int)value;
                }
            }
        }

        /// <summary>
        /// ObjectID
        /// </summary>
        public int? ObjectID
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
            set
            {
                if (value == null)
                {
                    this.row.SetObjectIDNull();
                }
                else
                {
                    // The ObjectID column here is int, while ObjectID2 further down is Int64.
                    this.row.ObjectID = (int)value;
                }
            }
        }

        /// <summary>
        /// Success
        /// </summary>
        public int? Success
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
            set
            {
                if (value == null)
                {
                    this.row.SetSuccessNull();
                }
                else
                {
                    // Success is kept as an int? rather than a bool. Any integer value round-trips
                    // unchanged.
                    this.row.Success = (int)value;
                }
            }
        }

        /// <summary>
        /// IndexID
        /// </summary>
        public int? IndexID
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
            set
            {
                if (value == null)
                {
                    this.row.SetIndexIDNull();
                }
                else
                {
                    this.row.IndexID = (int)value;
                }
            }
        }

        /// <summary>
        /// IntegerData
        /// </summary>
        public int? IntegerData
        {
            get
            {
                if (this.row.IsIntegerDataNull())
                {
                    return null;
                }
                else
                {
                    // IntegerData is int, and IntegerData2 further down is a separate int column
                    // with the same handling.
                    return this.row.IntegerData;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetIntegerDataNull();
                }
                else
                {
                    this.row.IntegerData = (int)value;
                }
            }
        }

        /// <summary>
        /// ServerName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetServerNameNull();
                }
                else
                {
                    // A direct write, like the other string columns. The MaxLength(256) is
                    // metadata only.
                    this.row.ServerName = value;
                }
            }
        }

        /// <summary>
        /// EventClass
        /// </summary>
        public int? EventClass
        {
            get
            {
                if (this.row.IsEventClassNull())
                {
                    return null;
                }
                else
                {
                    // Returns null when the column holds DBNull. Any other stored int comes back
                    // unchanged.
                    return this.row.EventClass;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetEventClassNull();
                }
                else
                {
                    this.row.EventClass = (int)value;
                }
            }
        }

        /// <summary>
        /// ObjectType
        /// </summary>
        public int? ObjectType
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
            set
            {
                if (value == null)
                {
                    this.row.SetObjectTypeNull();
                }
                else
                {
                    this.row.ObjectType = (int)value;
                }
            }
        }

        /// <summary>
        /// NestLevel
        /// </summary>
        public int? NestLevel
        {
            get
            {
                if (this.row.IsNestLevelNull())
                {
                    return null;
                }
                else
                {
                    // Stored as an int; the setter applies no bounds.
                    return this.row.NestLevel;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetNestLevelNull();
                }
                else
                {
                    this.row.NestLevel = (int)value;
                }
            }
        }

        /// <summary>
        /// State
        /// </summary>
        public int? State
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
            set
            {
                if (value == null)
                {
                    this.row.SetStateNull();
                }
                else
                {
                    // Same null-to-DBNull mapping as every other int column.
                    this.row.State = (int)value;
                }
            }
        }

        /// <summary>
        /// Error
        /// </summary>
        public int? Error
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
            set
            {
                if (value == null)
                {
                    this.row.SetErrorNull();
                }
                else
                {
                    // Stores the int as given. Null was handled by SetErrorNull above.
                    this.row.Error = (int)value;
                }
            }
        }

        /// <summary>
        /// Mode
        /// </summary>
        public int? Mode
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
            set
            {
                if (value == null)
                {
                    this.row.SetModeNull();
                }
                else
                {
                    this.row.Mode = (int)value;
                }
            }
        }

        /// <summary>
        /// Handle
        /// </summary>
        public int? Handle
        {
            get
            {
                if (this.row.IsHandleNull())
                {
                    return null;
                }
                else
                {
                    // Returns the stored int or null; no conversion is applied.
                    return this.row.Handle;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetHandleNull();
                }
                else
                {
                    this.row.Handle = (int)value;
                }
            }
        }

        /// <summary>
        /// ObjectName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetObjectNameNull();
                }
                else
                {
                    // Written directly into the row without trimming.
                    this.row.ObjectName = value;
                }
            }
        }

        /// <summary>
        /// DatabaseName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetDatabaseNameNull();
                }
                else
                {
                    // This is the stored column, read back as given. The databaseName argument of
                    // GetFilteredTraceData is sent to the adapter query and does not touch this
                    // property.
                    this.row.DatabaseName = value;
                }
            }
        }

        /// <summary>
        /// FileName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetFileNameNull();
                }
                else
                {
                    // A direct string write into the row; MaxLength(256) is not checked here.
                    this.row.FileName = value;
                }
            }
        }

        /// <summary>
        /// OwnerName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetOwnerNameNull();
                }
                else
                {
                    this.row.OwnerName = value;
                }
            }
        }

        /// <summary>
        /// RoleName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetRoleNameNull();
                }
                else
                {
                    // Same direct write. Null clears the column through SetRoleNameNull.
                    this.row.RoleName = value;
                }
            }
        }

        /// <summary>
        /// TargetUserName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetTargetUserNameNull();
                }
                else
                {
                    this.row.TargetUserName = value;
                }
            }
        }

        /// <summary>
        /// DBUserName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetDBUserNameNull();
                }
                else
                {
                    // Stored directly. An empty string and null remain distinct.
                    this.row.DBUserName = value;
                }
            }
        }

        /// <summary>
        /// LoginSid
        /// </summary>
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
                    // Byte-array columns follow the BinaryData pattern: DBNull is read as null,
                    // and any array, even one of length zero, round-trips as an array.
                    return this.row.LoginSid;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetLoginSidNull();
                }
                else
                {
                    // Stores the array given. Setting an empty array does not clear the column;
                    // only null does.
                    this.row.LoginSid = value;
                }
            }
        }

        /// <summary>
        /// TargetLoginName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetTargetLoginNameNull();
                }
                else
                {
                    this.row.TargetLoginName = value;
                }
            }
        }

        /// <summary>
        /// TargetLoginSid
        /// </summary>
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
            set
            {
                if (value == null)
                {
                    this.row.SetTargetLoginSidNull();
                }
                else
                {
                    // Same handling as LoginSid. Only null maps to SetTargetLoginSidNull.
                    this.row.TargetLoginSid = value;
                }
            }
        }

        /// <summary>
        /// ColumnPermissions
        /// </summary>
        public int? ColumnPermissions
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
            set
            {
                if (value == null)
                {
                    this.row.SetColumnPermissionsNull();
                }
                else
                {
                    // Stored as an int; no conversion or validation takes place.
                    this.row.ColumnPermissions = (int)value;
                }
            }
        }

        /// <summary>
        /// LinkedServerName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetLinkedServerNameNull();
                }
                else
                {
                    this.row.LinkedServerName = value;
                }
            }
        }

        /// <summary>
        /// ProviderName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetProviderNameNull();
                }
                else
                {
                    // A direct write into the row. The MaxLength(256) here is metadata only.
                    this.row.ProviderName = value;
                }
            }
        }

        /// <summary>
        /// MethodName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetMethodNameNull();
                }
                else
                {
                    this.row.MethodName = value;
                }
            }
        }

        /// <summary>
        /// RowCounts
        /// </summary>
        public long? RowCounts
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
            set
            {
                if (value == null)
                {
                    this.row.SetRowCountsNull();
                }
                else
                {
                    // Typed long, so counts above 2147483647 round-trip without loss.
                    this.row.RowCounts = (long)value;
                }
            }
        }

        /// <summary>
        /// RequestID
        /// </summary>
        public int? RequestID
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
            set
            {
                if (value == null)
                {
                    this.row.SetRequestIDNull();
                }
                else
                {
                    this.row.RequestID = (int)value;
                }
            }
        }

        /// <summary>
        /// XactSequence
        /// </summary>
        public long? XactSequence
        {
            get
            {
                if (this.row.IsXactSequenceNull())
                {
                    return null;
                }
                else
                {
                    // XactSequence is long, while EventSequence just below is int.
                    return this.row.XactSequence;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetXactSequenceNull();
                }
                else
                {
                    this.row.XactSequence = (long)value;
                }
            }
        }

        /// <summary>
        /// EventSequence
        /// </summary>
        public int? EventSequence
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
            set
            {
                if (value == null)
                {
                    this.row.SetEventSequenceNull();
                }
                else
                {
                    // The (int) cast unwraps the nullable, and any int value is accepted.
                    this.row.EventSequence = (int)value;
                }
            }
        }

        /// <summary>
        /// BigintData1
        /// </summary>
        public Int64? BigintData1
        {
            get
            {
                if (this.row.IsBigintData1Null())
                {
                    return null;
                }
                else
                {
                    // Int64? is the same type as long?, so this column behaves exactly like the
                    // long columns above.
                    return this.row.BigintData1;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetBigintData1Null();
                }
                else
                {
                    this.row.BigintData1 = (long)value;
                }
            }
        }

        /// <summary>
        /// BigintData2
        /// </summary>
        public Int64? BigintData2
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
            set
            {
                if (value == null)
                {
                    this.row.SetBigintData2Null();
                }
                else
                {
                    // Same unwrap-and-store step as BigintData1.
                    this.row.BigintData2 = (long)value;
                }
            }
        }

        /// <summary>
        /// GUID
        /// </summary>
        public Guid? GUID
        {
            get
            {
                if (this.row.IsGUIDNull())
                {
                    return null;
                }
                else
                {
                    // Returns the stored Guid or null, so Guid.Empty is a real stored value,
                    // distinct from an absent one.
                    return this.row.GUID;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetGUIDNull();
                }
                else
                {
                    // The (Guid) cast unwraps the nullable. Setting Guid.Empty stores it as a
                    // non-null value.
                    this.row.GUID = (Guid)value;
                }
            }
        }

        /// <summary>
        /// IntegerData2
        /// </summary>
        public int? IntegerData2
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
            set
            {
                if (value == null)
                {
                    this.row.SetIntegerData2Null();
                }
                else
                {
                    this.row.IntegerData2 = (int)value;
                }
            }
        }

        /// <summary>
        /// ObjectID2
        /// </summary>
        public Int64? ObjectID2
        {
            get
            {
                if (this.row.IsObjectID2Null())
                {
                    return null;
                }
                else
                {
                    // Int64, unlike the int-typed ObjectID column.
                    return this.row.ObjectID2;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetObjectID2Null();
                }
                else
                {
                    this.row.ObjectID2 = (long)value;
                }
            }
        }

        /// <summary>
        /// Type
        /// </summary>
        public int? Type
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
            set
            {
                if (value == null)
                {
                    this.row.SetTypeNull();
                }
                else
                {
                    // Stored as an int; the setter checks only for null.
                    this.row.Type = (int)value;
                }
            }
        }

        /// <summary>
        /// OwnerID
        /// </summary>
        public int? OwnerID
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
            set
            {
                if (value == null)
                {
                    this.row.SetOwnerIDNull();
                }
                else
                {
                    this.row.OwnerID = (int)value;
                }
            }
        }

        /// <summary>
        /// ParentName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetParentNameNull();
                }
                else
                {
                    // Written directly. Null clears the column.
                    this.row.ParentName = value;
                }
            }
        }

        /// <summary>
        /// IsSystem
        /// </summary>
        public int? IsSystem
        {
            get
            {
                if (this.row.IsIsSystemNull())
                {
                    return null;
                }
                else
                {
                    // IsSystem is an int? rather than a bool. Values other than 0 and 1 are stored
                    // unchanged.
                    return this.row.IsSystem;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetIsSystemNull();
                }
                else
                {
                    this.row.IsSystem = (int)value;
                }
            }
        }

        /// <summary>
        /// Offset
        /// </summary>
        public int? Offset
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
            set
            {
                if (value == null)
                {
                    this.row.SetOffsetNull();
                }
                else
                {
                    // Any int, including a negative one, is stored as given.
                    this.row.Offset = (int)value;
                }
            }
        }

        /// <summary>
        /// SourceDatabaseID
        /// </summary>
        public int? SourceDatabaseID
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
            set
            {
                if (value == null)
                {
                    this.row.SetSourceDatabaseIDNull();
                }
                else
                {
                    this.row.SourceDatabaseID = (int)value;
                }
            }
        }

        /// <summary>
        /// SqlHandle
        /// </summary>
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
            set
            {
                if (value == null)
                {
                    this.row.SetSqlHandleNull();
                }
                else
                {
                    // Same byte-array handling as LoginSid. Null clears the column, and any array
                    // is stored.
                    this.row.SqlHandle = value;
                }
            }
        }

        /// <summary>
        /// SessionLoginName
        /// </summary>
        [Ixrovia.Business.MaxLength(256)]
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
            set
            {
                if (value == null)
                {
                    this.row.SetSessionLoginNameNull();
                }
                else
                {
                    // A direct string write; MaxLength(256) is metadata only.
                    this.row.SessionLoginName = value;
                }
            }
        }

        /// <summary>
        /// PlanHandle
        /// </summary>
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
            set
            {
                if (value == null)
                {
                    this.row.SetPlanHandleNull();
                }
                else
                {
                    // Stores the array as given. Only null maps to SetPlanHandleNull.
                    this.row.PlanHandle = value;
                }
            }
        }

        /// <summary>
        /// EventName
        /// </summary>
        [Ixrovia.Business.MaxLength(250)]
        public string EventName
        {
            // EventName carries MaxLength(250) rather than the 256 used on the other names. Like
            // the others, that limit is not checked in these accessors.
            get
            {
                if (this.row.IsEventNameNull())
                {
                    return null;
                }
                else
                {
                    return this.row.EventName;
                }
            }
            set
            {
                if (value == null)
                {
                    this.row.SetEventNameNull();
                }
                else
                {
                    this.row.EventName = value;
                }
            }
        }

        /// <summary>
        /// ProfilerEventId
        /// </summary>
        [Ixrovia.Business.Required(true)]
        public Guid ProfilerEventId
        {
            get
            {
                // Unlike the nullable columns, there is no null test. The column is expected to
                // hold a value, and nothing here handles a DBNull in it.
                return this.row.ProfilerEventId;
            }
            set
            {
                // Guid is a value type, so null cannot be assigned here. A new entity keeps
                // whatever this column holds until this setter is called.
                this.row.ProfilerEventId = value;
            }
        }

        /// <summary>
        /// Trace
        /// </summary>
        [Ixrovia.Business.Association(Ixrovia.Business.AssociationType.PartOf)]
        [Ixrovia.Business.Required(true)]
        public Trace Trace
        {
            get
            {
                if (this.trace == null)
                {
                    // The load is skipped for a new entity, which has no stored row to resolve,
                    // and for a deleted one. For either of these, an unset trace reads as null.
                    if ( ! this.IsNew && ! this.IsDeleted)
                    {
                        // Resolves the row's TraceId through the current session and caches the
                        // result. Later reads then return the cached object without asking the
                        // session again.
                        this.trace = this.CurrentSession.LoadEntity<Trace>(this.row.TraceId);
                    }
                }
                return this.trace;
            }

            set
            {
                if (value == null)
                {
                    // Null is refused, so once this setter has run the entity always has a trace
                    // and a matching TraceId. The exception is raised without a parameter name.
                    throw new ArgumentNullException();
                }
                this.trace = value;
                // Writes the trace's key into the row as its link, so the cached object and the
                // stored key match. DoSave later persists that key.
                this.row.TraceId = this.trace.Key;
            }
        }

        /// <summary>
        /// SqlServer
        /// </summary>
        [Ixrovia.Business.Required(true)]
        [Ixrovia.Business.Association(Ixrovia.Business.AssociationType.PartOf)]
        public SqlServer SqlServer
        {
            get
            {
                if (this.sqlServer == null)
                {
                    if ( ! this.IsNew && ! this.IsDeleted)
                    {
                        // Same lazy load as Trace, keyed by the row's SqlServerId and cached in
                        // the field.
                        this.sqlServer = this.CurrentSession.LoadEntity<SqlServer>(this.row.SqlServerId);
                    }
                }
                return this.sqlServer;
            }

            set
            {
                if (value == null)
                {
                    // Null is refused here, as in the Trace setter, and the exception carries no
                    // parameter name.
                    throw new ArgumentNullException();
                }
                this.sqlServer = value;
                // The key is cast to Guid before being stored in the row's SqlServerId. The cached
                // server and the row then agree.
                this.row.SqlServerId = (Guid)this.sqlServer.Key;
            }
        }
        #endregion Properties

        /// <summary>
        /// Hands the typed row to the base as a plain DataRow, and GetValue reads through it.
        /// Because DoLoad reassigns the field, this always returns the current row.
        /// </summary>
        protected override System.Data.DataRow Row
        {
            get
            {
                return this.row;
            }
        }

        #region Methods

        protected override void DoSave()
        {
            // Passes just this row to the adapter's Update, which acts on its row state. A row
            // created by the parameterless constructor is inserted, and a changed loaded row is
            // updated. A row that has not changed results in no write.
            RawTraceData.TableAdapter.Update(this.row);
        }

        protected override void DoLoad(Ixrovia.Business.PrimaryKey entityKey)
        {
            // Fetches by key through the thread's adapter. The result is a table that may hold
            // zero or more rows.
            mibeDex.Profiler.DataAccess.TraceDataSet.RawTraceDataDataTable table = RawTraceData.TableAdapter.GetDataById(entityKey);
            if (table.Count == 0)
            {
                // No match raises InvalidOperationException without a message. The entity then
                // keeps its previous row.
                throw new InvalidOperationException();
            }
            // Takes the first row. With one match per key this is that row; if there were several,
            // the rest would be ignored.
            this.row = table[0];
        }


        public static bool Exists(Ixrovia.Business.PrimaryKey key)
        {
            // Runs the same by-key query as DoLoad and only looks at the row count. Zero rows
            // gives false, and one or more gives true.
            mibeDex.Profiler.DataAccess.TraceDataSet.RawTraceDataDataTable table = RawTraceData.TableAdapter.GetDataById(key);
            if (table.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static Ixrovia.Business.EntityCollection<RawTraceData> GetData()
        {
            // Fetches every row of the table and wraps each one with a null owner, so the
            // collection is tied to no parent entity. The cost grows with the size of the whole
            // table.
            return Ixrovia.Business.SessionManager.GetEntityListFromDataTable<RawTraceData>(RawTraceData.TableAdapter.GetData(), null);
        }

        internal static Ixrovia.Business.EntityCollection<RawTraceData> GetDataByTraceId(Guid TRACE_ID, Ixrovia.Business.BaseEntity owner)
        {
            // The key selects the rows, and the owner given here, the trace in GetForTrace, is
            // handed to the session manager along with the table.
            return Ixrovia.Business.SessionManager.GetEntityListFromDataTable<RawTraceData>(RawTraceData.TableAdapter.GetDataByTraceId(TRACE_ID), owner);
        }

        internal static Ixrovia.Business.EntityCollection<RawTraceData> GetFilteredTraceData(string servername, DateTime? starttime, DateTime? totime, string user, string textdata, string databasename, Guid trace_id, Ixrovia.Business.BaseEntity owner)
        {
            // Passes the criteria to the adapter in the same order they arrive, with trace_id
            // last, and keeps the owner for the collection. How null or empty criteria narrow the
            // result is decided by the adapter's query, not here.
            return Ixrovia.Business.SessionManager.GetEntityListFromDataTable<RawTraceData>(RawTraceData.TableAdapter.GetFilteredTraceData(servername, starttime, totime, user, textdata, databasename,
                                 trace_id), owner);
        }

        #endregion Methods

    }
}
