/*
 * Flat, serializable record for one captured trace event: a key, optional links to trace, server
 * and event definition DTOs, and a column for each trace field. Numeric and time columns are
 * nullable, so a field the event did not carry stays null instead of reading as zero. Every member
 * is a plain get and set except TraceName, which prefers the linked trace's name over its own
 * stored value. TraceRawDataReadOnlyAssembler fills the columns, the Id and the name strings from
 * a read-only entity and leaves the DTO links unset.
 */
using System;
using Ixrovia.Business;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// Marked serializable so that instances can be passed by value, for example through the .NET
    /// Remoting channels the service configures at start.
    /// </summary>
    [Serializable()]
    public class RawTraceDataDto : IRawTraceDataDto
    {
        /// <summary>
        /// No constructor assigns this field, so it stays Guid.Empty until the Id setter runs. The
        /// assembler copies the entity key into it.
        /// </summary>
        private Guid id;
        /// <summary>
        /// These are optional links to related DTOs. The read-only assembler leaves them null.
        /// </summary>
        private ITraceDto trace;
        private ISqlServerDto sqlServer;
        private string textData;
        private int? databaseId;
        private long? transactionId;
        private int? lineNumber;
        private string ntUsername;
        private string ntDomainName;
        private string hostName;
        private int? clientProcessId;
        private string applicationName;
        private string loginName;
        private int? spid;
        /// <summary>
        /// Duration, Reads, Writes and Permissions are long?, so a value such as 3,000,000,000 fits
        /// here, where an int? would overflow above 2,147,483,647.
        /// </summary>
        private long? duration;
        /// <summary>
        /// Start and end times are DateTime?, so an event without an end time leaves EndTime null
        /// rather than DateTime.MinValue.
        /// </summary>
        private DateTime? startTime;
        private DateTime? endTime;
        private long? reads;
        private long? writes;
        /// <summary>
        /// CPU is int? while Reads and Writes are long?, so CPU holds at most 2,147,483,647.
        /// </summary>
        private int? cpu;
        private long? permissions;
        private int? severity;
        private int? eventSubClass;
        private int? objectid;
        private int? success;
        private int? indexId;
        private int? integerData;
        private string serverName;
        private int? eventClass;
        private int? objectType;
        private int? nestLevel;
        private int? state;
        private int? error;
        private int? mode;
        private int? handle;
        private string objectName;
        private string databaseName;
        private string fileName;
        private string ownerName;
        private string roleName;
        private string targetUserName;
        private string dBUserName;
        private string targetLoginName;
        private int? columnPermissions;

        /// <summary>
        /// These and the following columns have no initializers, so each one is null until it is
        /// set.
        /// </summary>
        private string linkedServerName;
        private string providerName;
        private string methodName;
        private long? rowCounts;
        private int? requestID;
        private long? xactSequence;
        private int? eventSequence;

        /// <summary>
        /// Two 64-bit data slots and one more 32-bit slot, copied from the entity's BigintData1,
        /// BigintData2 and IntegerData2.
        /// </summary>
        private long? bigintData1;
        private long? bigintData2;
        private int? integerData2;
        private long? objectID2;
        private int? type;
        private int? ownerID;
        private string parentName;
        private int? isSystem;
        private int? offset;
        private int? sourceDatabaseID;
        private string sessionLoginName;
        /// <summary>
        /// Category, event and trace names are stored as text copied from the entity, for example
        /// SqlCategoryName into categoryName, instead of being looked up through dataEvent.
        /// </summary>
        private string categoryName;
        private string eventName;
        /// <summary>
        /// Fallback name, which TraceName returns only while the trace link is null.
        /// </summary>
        private string traceName;
        /// <summary>
        /// Link to the event definition DTO. TraceRawDataReadOnlyAssembler does not fill it.
        /// </summary>
        private IEventDefinitionDto dataEvent;

        #region Properties

        public Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Setting this changes what TraceName returns, even when traceName already holds text.
        /// </summary>
        public ITraceDto TraceDto
        {
            get { return this.trace; }
            set { this.trace = value; }
        }

        public ISqlServerDto SqlServerDto
        {
            get { return this.sqlServer; }
            set { this.sqlServer = value; }
        }

        public string TextData
        {
            get { return this.textData; }
            set { this.textData = value; }
        }

        /// <summary>
        /// DatabaseID holds only the number. DatabaseName carries the name separately, and the two
        /// are copied independently.
        /// </summary>
        public int? DatabaseID
        {
            get { return this.databaseId; }
            set { this.databaseId = value; }
        }

        public long? TransactionID
        {
            get { return this.transactionId; }
            set { this.transactionId = value; }
        }

        public int? LineNumber
        {
            get { return this.lineNumber; }
            set { this.lineNumber = value; }
        }

        public string NTUserName
        {
            get { return this.ntUsername; }
            set { this.ntUsername = value; }
        }

        public string NTDomainName
        {
            get { return this.ntDomainName; }
            set { this.ntDomainName = value; }
        }

        public string HostName
        {
            get { return this.hostName; }
            set { this.hostName = value; }
        }

        public int? ClientProcessID
        {
            get { return this.clientProcessId; }
            set { this.clientProcessId = value; }
        }

        public string ApplicationName
        {
            get { return this.applicationName; }
            set { this.applicationName = value; }
        }

        public string LoginName
        {
            get { return this.loginName; }
            set { this.loginName = value; }
        }

        public int? SPID
        {
            get { return this.spid; }
            set { this.spid = value; }
        }

        public long? Duration
        {
            get { return this.duration; }
            set { this.duration = value; }
        }

        public DateTime? StartTime
        {
            get { return this.startTime; }
            set { this.startTime = value; }
        }

        public DateTime? EndTime
        {
            get { return this.endTime; }
            set { this.endTime = value; }
        }

        public long? Reads
        {
            get { return this.reads; }
            set { this.reads = value; }
        }

        public long? Writes
        {
            get { return this.writes; }
            set { this.writes = value; }
        }

        public int? CPU
        {
            get { return this.cpu; }
            set { this.cpu = value; }
        }

        public long? Permissions
        {
            get { return this.permissions; }
            set { this.permissions = value; }
        }

        public int? Severity
        {
            get { return this.severity; }
            set { this.severity = value; }
        }

        public int? EventSubClass
        {
            get { return this.eventSubClass; }
            set { this.eventSubClass = value; }
        }

        public int? ObjectID
        {
            get { return this.objectid; }
            set { this.objectid = value; }
        }

        public int? Success
        {
            get { return this.success; }
            set { this.success = value; }
        }

        public int? IndexID
        {
            get { return this.indexId; }
            set { this.indexId = value; }
        }

        public int? IntegerData
        {
            get { return this.integerData; }
            set { this.integerData = value; }
        }

        public string ServerName
        {
            get { return this.serverName; }
            set { this.serverName = value; }
        }

        public int? EventClass
        {
            get { return this.eventClass; }
            set { this.eventClass = value; }
        }

        public int? ObjectType
        {
            get { return this.objectType; }
            set { this.objectType = value; }
        }

        public int? NestLevel
        {
            get { return this.nestLevel; }
            set { this.nestLevel = value; }
        }

        public int? State
        {
            get { return this.state; }
            set { this.state = value; }
        }

        public int? Error
        {
            get { return this.error; }
            set { this.error = value; }
        }

        public int? Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        public int? Handle
        {
            get { return this.handle; }
            set { this.handle = value; }
        }

        public string ObjectName
        {
            get { return this.objectName; }
            set { this.objectName = value; }
        }

        public string DatabaseName
        {
            get { return this.databaseName; }
            set { this.databaseName = value; }
        }

        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        public string OwnerName
        {
            get { return this.ownerName; }
            set { this.ownerName = value; }
        }

        public string RoleName
        {
            get { return this.roleName; }
            set { this.roleName = value; }
        }

        public string TargetUserName
        {
            get { return this.targetUserName; }
            set { this.targetUserName = value; }
        }

        public string DBUserName
        {
            get { return this.dBUserName; }
            set { this.dBUserName = value; }
        }

        public string TargetLoginName
        {
            get { return this.targetLoginName; }
            set { this.targetLoginName = value; }
        }

        public int? ColumnPermissions
        {
            get { return this.columnPermissions; }
            set { this.columnPermissions = value; }
        }
        
        public string LinkedServerName
        {
            get { return this.linkedServerName; }
            set { this.linkedServerName = value; }
        }

        public string ProviderName
        {
            get { return this.providerName; }
            set { this.providerName = value; }
        }

        public string MethodName
        {
            get { return this.methodName; }
            set { this.methodName = value; }
        }

        public long? RowCounts
        {
            get { return this.rowCounts; }
            set { this.rowCounts = value; }
        }

        public int? RequestID
        {
            get { return this.requestID; }
            set { this.requestID = value; }
        }

        public long? XactSequence
        {
            get { return this.xactSequence; }
            set { this.xactSequence = value; }
        }

        public int? EventSequence
        {
            get { return this.eventSequence; }
            set { this.eventSequence = value; }
        }
        
        public long? BigintData1
        {
            get { return this.bigintData1; }
            set { this.bigintData1 = value; }
        }

        public long? BigintData2
        {
            get { return this.bigintData2; }
            set { this.bigintData2 = value; }
        }

        public int? IntegerData2
        {
            get { return this.integerData2; }
            set { this.integerData2 = value; }
        }

        /// <summary>
        /// ObjectID2 is long? while ObjectID is int?, so a value above 2,147,483,647 fits only in
        /// ObjectID2.
        /// </summary>
        public long? ObjectID2
        {
            get { return this.objectID2; }
            set { this.objectID2 = value; }
        }

        public int? Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public int? OwnerID
        {
            get { return this.ownerID; }
            set { this.ownerID = value; }
        }

        public string ParentName
        {
            get { return this.parentName; }
            set { this.parentName = value; }
        }

        /// <summary>
        /// IsSystem is a nullable integer, not a bool, and is stored exactly as given.
        /// </summary>
        public int? IsSystem
        {
            get { return this.isSystem; }
            set { this.isSystem = value; }
        }

        public int? Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        public int? SourceDatabaseID
        {
            get { return this.sourceDatabaseID; }
            set { this.sourceDatabaseID = value; }
        }

        public string SessionLoginName
        {
            get { return this.sessionLoginName; }
            set { this.sessionLoginName = value; }
        }
        
        /// <summary>
        /// Filled from the entity's SqlEventName, not derived from DataEvent.
        /// </summary>
        public string EventName
        {
            get { return this.eventName; }
            set { this.eventName = value; }
        }

        /// <summary>
        /// DTOs built by TraceRawDataReadOnlyAssembler return null here unless a caller assigns a
        /// value.
        /// </summary>
        public IEventDefinitionDto DataEvent
        {
            get { return this.dataEvent; }
            set { this.dataEvent = value; }
        }

        public string CategoryName
        {
            get { return this.categoryName; }
            set { this.categoryName = value; }
        }

        public string TraceName
        {
            get {
                // When the trace link is set, its Name wins. After TraceName = "A" and a TraceDto
                // whose Name is "B", the getter returns "B", and clearing TraceDto makes it return
                // "A" again. The setter always writes the fallback field.
                if (this.trace != null)
                    return this.trace.Name;
                
                return this.traceName; 
            }
            set { this.traceName = value; }
        }
        #endregion //Properties
    }
}
