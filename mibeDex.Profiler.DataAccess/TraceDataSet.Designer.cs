using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel.Design;

namespace mibeDex.Profiler.DataAccess {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TraceDataSet : DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public partial class RawTraceDataDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnId;
            private DataColumn columnTraceId;
            private DataColumn columnSqlServerId;
            private DataColumn columnTextData;
            private DataColumn columnBinaryData;
            private DataColumn columnDatabaseID;
            private DataColumn columnTransactionID;
            private DataColumn columnLineNumber;
            private DataColumn columnNTUserName;
            private DataColumn columnNTDomainName;
            private DataColumn columnHostName;
            private DataColumn columnClientProcessID;
            private DataColumn columnApplicationName;
            private DataColumn columnLoginName;
            private DataColumn columnSPID;
            private DataColumn columnDuration;
            private DataColumn columnStartTime;
            private DataColumn columnEndTime;
            private DataColumn columnReads;
            private DataColumn columnWrites;
            private DataColumn columnCPU;
            private DataColumn columnPermissions;
            private DataColumn columnSeverity;
            private DataColumn columnEventSubClass;
            private DataColumn columnObjectID;
            private DataColumn columnSuccess;
            private DataColumn columnIndexID;
            private DataColumn columnIntegerData;
            private DataColumn columnServerName;
            private DataColumn columnEventClass;
            private DataColumn columnObjectType;
            private DataColumn columnNestLevel;
            private DataColumn columnState;
            private DataColumn columnError;
            private DataColumn columnMode;
            private DataColumn columnHandle;
            private DataColumn columnObjectName;
            private DataColumn columnDatabaseName;
            private DataColumn columnFileName;
            private DataColumn columnOwnerName;
            private DataColumn columnRoleName;
            private DataColumn columnTargetUserName;
            private DataColumn columnDBUserName;
            private DataColumn columnLoginSid;
            private DataColumn columnTargetLoginName;
            private DataColumn columnTargetLoginSid;
            private DataColumn columnColumnPermissions;
            private DataColumn columnLinkedServerName;
            private DataColumn columnProviderName;
            private DataColumn columnMethodName;
            private DataColumn columnRowCounts;
            private DataColumn columnRequestID;
            private DataColumn columnXactSequence;
            private DataColumn columnEventSequence;
            private DataColumn columnBigintData1;
            private DataColumn columnBigintData2;
            private DataColumn columnGUID;
            private DataColumn columnIntegerData2;
            private DataColumn columnObjectID2;
            private DataColumn columnType;
            private DataColumn columnOwnerID;
            private DataColumn columnParentName;
            private DataColumn columnIsSystem;
            private DataColumn columnOffset;
            private DataColumn columnSourceDatabaseID;
            private DataColumn columnSqlHandle;
            private DataColumn columnSessionLoginName;
            private DataColumn columnPlanHandle;
            private DataColumn columnEventName;
            private DataColumn columnProfilerEventId;

            [DebuggerNonUserCode()]
            public RawTraceDataDataTable() {
                this.TableName = "RawTraceData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [DebuggerNonUserCode()]
            internal RawTraceDataDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [DebuggerNonUserCode()]
            protected RawTraceDataDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [DebuggerNonUserCode()]
            public DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn TraceIdColumn {
                get {
                    return this.columnTraceId;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn SqlServerIdColumn {
                get {
                    return this.columnSqlServerId;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn TextDataColumn {
                get {
                    return this.columnTextData;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn BinaryDataColumn {
                get {
                    return this.columnBinaryData;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn DatabaseIDColumn {
                get {
                    return this.columnDatabaseID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn TransactionIDColumn {
                get {
                    return this.columnTransactionID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn LineNumberColumn {
                get {
                    return this.columnLineNumber;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn NTUserNameColumn {
                get {
                    return this.columnNTUserName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn NTDomainNameColumn {
                get {
                    return this.columnNTDomainName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn HostNameColumn {
                get {
                    return this.columnHostName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ClientProcessIDColumn {
                get {
                    return this.columnClientProcessID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ApplicationNameColumn {
                get {
                    return this.columnApplicationName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn LoginNameColumn {
                get {
                    return this.columnLoginName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn SPIDColumn {
                get {
                    return this.columnSPID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn DurationColumn {
                get {
                    return this.columnDuration;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn StartTimeColumn {
                get {
                    return this.columnStartTime;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn EndTimeColumn {
                get {
                    return this.columnEndTime;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ReadsColumn {
                get {
                    return this.columnReads;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn WritesColumn {
                get {
                    return this.columnWrites;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn CPUColumn {
                get {
                    return this.columnCPU;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn PermissionsColumn {
                get {
                    return this.columnPermissions;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn SeverityColumn {
                get {
                    return this.columnSeverity;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn EventSubClassColumn {
                get {
                    return this.columnEventSubClass;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ObjectIDColumn {
                get {
                    return this.columnObjectID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn SuccessColumn {
                get {
                    return this.columnSuccess;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn IndexIDColumn {
                get {
                    return this.columnIndexID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn IntegerDataColumn {
                get {
                    return this.columnIntegerData;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ServerNameColumn {
                get {
                    return this.columnServerName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn EventClassColumn {
                get {
                    return this.columnEventClass;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ObjectTypeColumn {
                get {
                    return this.columnObjectType;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn NestLevelColumn {
                get {
                    return this.columnNestLevel;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn StateColumn {
                get {
                    return this.columnState;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ErrorColumn {
                get {
                    return this.columnError;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ModeColumn {
                get {
                    return this.columnMode;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn HandleColumn {
                get {
                    return this.columnHandle;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ObjectNameColumn {
                get {
                    return this.columnObjectName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn DatabaseNameColumn {
                get {
                    return this.columnDatabaseName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn FileNameColumn {
                get {
                    return this.columnFileName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn OwnerNameColumn {
                get {
                    return this.columnOwnerName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn RoleNameColumn {
                get {
                    return this.columnRoleName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn TargetUserNameColumn {
                get {
                    return this.columnTargetUserName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn DBUserNameColumn {
                get {
                    return this.columnDBUserName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn LoginSidColumn {
                get {
                    return this.columnLoginSid;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn TargetLoginNameColumn {
                get {
                    return this.columnTargetLoginName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn TargetLoginSidColumn {
                get {
                    return this.columnTargetLoginSid;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ColumnPermissionsColumn {
                get {
                    return this.columnColumnPermissions;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn LinkedServerNameColumn {
                get {
                    return this.columnLinkedServerName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ProviderNameColumn {
                get {
                    return this.columnProviderName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn MethodNameColumn {
                get {
                    return this.columnMethodName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn RowCountsColumn {
                get {
                    return this.columnRowCounts;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn RequestIDColumn {
                get {
                    return this.columnRequestID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn XactSequenceColumn {
                get {
                    return this.columnXactSequence;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn EventSequenceColumn {
                get {
                    return this.columnEventSequence;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn BigintData1Column {
                get {
                    return this.columnBigintData1;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn BigintData2Column {
                get {
                    return this.columnBigintData2;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn GUIDColumn {
                get {
                    return this.columnGUID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn IntegerData2Column {
                get {
                    return this.columnIntegerData2;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ObjectID2Column {
                get {
                    return this.columnObjectID2;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn TypeColumn {
                get {
                    return this.columnType;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn OwnerIDColumn {
                get {
                    return this.columnOwnerID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ParentNameColumn {
                get {
                    return this.columnParentName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn IsSystemColumn {
                get {
                    return this.columnIsSystem;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn OffsetColumn {
                get {
                    return this.columnOffset;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn SourceDatabaseIDColumn {
                get {
                    return this.columnSourceDatabaseID;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn SqlHandleColumn {
                get {
                    return this.columnSqlHandle;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn SessionLoginNameColumn {
                get {
                    return this.columnSessionLoginName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn PlanHandleColumn {
                get {
                    return this.columnPlanHandle;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn EventNameColumn {
                get {
                    return this.columnEventName;
                }
            }
            
            [DebuggerNonUserCode()]
            public DataColumn ProfilerEventIdColumn {
                get {
                    return this.columnProfilerEventId;
                }
            }
            
            [DebuggerNonUserCode()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [DebuggerNonUserCode()]
            public RawTraceDataRow this[int index] {
                get {
                    return ((RawTraceDataRow)(this.Rows[index]));
                }
            }
            
            public event RawTraceDataRowChangeEventHandler RawTraceDataRowChanging;
            
            public event RawTraceDataRowChangeEventHandler RawTraceDataRowChanged;
            
            public event RawTraceDataRowChangeEventHandler RawTraceDataRowDeleting;
            
            public event RawTraceDataRowChangeEventHandler RawTraceDataRowDeleted;
            
            [DebuggerNonUserCode()]
            public void AddRawTraceDataRow(RawTraceDataRow row) {
                this.Rows.Add(row);
            }
            
            [DebuggerNonUserCode()]
            public RawTraceDataRow AddRawTraceDataRow(System.Guid Id, TracesRow parentTracesRowByFK_RawTraceData_TRACES, System.Guid SqlServerId, string TextData, byte[] BinaryData, int DatabaseID, long TransactionID, int LineNumber, string NTUserName, string NTDomainName, string HostName, int ClientProcessID, string ApplicationName, string LoginName, int SPID, long Duration, System.DateTime StartTime, System.DateTime EndTime, long Reads, long Writes, int CPU, long Permissions, int Severity, int EventSubClass, int ObjectID, int Success, int IndexID, int IntegerData, string ServerName, int EventClass, int ObjectType, int NestLevel, int State, int Error, int Mode, int Handle, string ObjectName, string DatabaseName, string FileName, string OwnerName, string RoleName, string TargetUserName, string DBUserName, byte[] LoginSid, string TargetLoginName, byte[] TargetLoginSid, int ColumnPermissions, string LinkedServerName, string ProviderName, string MethodName, long RowCounts, int RequestID, long XactSequence, int EventSequence, long BigintData1, long BigintData2, System.Guid GUID, int IntegerData2, long ObjectID2, int Type, int OwnerID, string ParentName, int IsSystem, int Offset, int SourceDatabaseID, byte[] SqlHandle, string SessionLoginName, byte[] PlanHandle, string EventName, System.Guid ProfilerEventId) {
                RawTraceDataRow rowRawTraceDataRow = ((RawTraceDataRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Id,
                        null,
                        SqlServerId,
                        TextData,
                        BinaryData,
                        DatabaseID,
                        TransactionID,
                        LineNumber,
                        NTUserName,
                        NTDomainName,
                        HostName,
                        ClientProcessID,
                        ApplicationName,
                        LoginName,
                        SPID,
                        Duration,
                        StartTime,
                        EndTime,
                        Reads,
                        Writes,
                        CPU,
                        Permissions,
                        Severity,
                        EventSubClass,
                        ObjectID,
                        Success,
                        IndexID,
                        IntegerData,
                        ServerName,
                        EventClass,
                        ObjectType,
                        NestLevel,
                        State,
                        Error,
                        Mode,
                        Handle,
                        ObjectName,
                        DatabaseName,
                        FileName,
                        OwnerName,
                        RoleName,
                        TargetUserName,
                        DBUserName,
                        LoginSid,
                        TargetLoginName,
                        TargetLoginSid,
                        ColumnPermissions,
                        LinkedServerName,
                        ProviderName,
                        MethodName,
                        RowCounts,
                        RequestID,
                        XactSequence,
                        EventSequence,
                        BigintData1,
                        BigintData2,
                        GUID,
                        IntegerData2,
                        ObjectID2,
                        Type,
                        OwnerID,
                        ParentName,
                        IsSystem,
                        Offset,
                        SourceDatabaseID,
                        SqlHandle,
                        SessionLoginName,
                        PlanHandle,
                        EventName,
                        ProfilerEventId};
                if ((parentTracesRowByFK_RawTraceData_TRACES != null)) {
                    columnValuesArray[1] = parentTracesRowByFK_RawTraceData_TRACES[0];
                }
                rowRawTraceDataRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRawTraceDataRow);
                return rowRawTraceDataRow;
            }
            
            [DebuggerNonUserCode()]
            public RawTraceDataRow FindById(System.Guid Id) {
                return ((RawTraceDataRow)(this.Rows.Find(new object[] {
                            Id})));
            }
            
            [DebuggerNonUserCode()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [DebuggerNonUserCode()]
            public override DataTable Clone() {
                RawTraceDataDataTable cln = ((RawTraceDataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [DebuggerNonUserCode()]
            protected override DataTable CreateInstance() {
                return new RawTraceDataDataTable();
            }
            
            [DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnTraceId = base.Columns["TraceId"];
                this.columnSqlServerId = base.Columns["SqlServerId"];
                this.columnTextData = base.Columns["TextData"];
                this.columnBinaryData = base.Columns["BinaryData"];
                this.columnDatabaseID = base.Columns["DatabaseID"];
                this.columnTransactionID = base.Columns["TransactionID"];
                this.columnLineNumber = base.Columns["LineNumber"];
                this.columnNTUserName = base.Columns["NTUserName"];
                this.columnNTDomainName = base.Columns["NTDomainName"];
                this.columnHostName = base.Columns["HostName"];
                this.columnClientProcessID = base.Columns["ClientProcessID"];
                this.columnApplicationName = base.Columns["ApplicationName"];
                this.columnLoginName = base.Columns["LoginName"];
                this.columnSPID = base.Columns["SPID"];
                this.columnDuration = base.Columns["Duration"];
                this.columnStartTime = base.Columns["StartTime"];
                this.columnEndTime = base.Columns["EndTime"];
                this.columnReads = base.Columns["Reads"];
                this.columnWrites = base.Columns["Writes"];
                this.columnCPU = base.Columns["CPU"];
                this.columnPermissions = base.Columns["Permissions"];
                this.columnSeverity = base.Columns["Severity"];
                this.columnEventSubClass = base.Columns["EventSubClass"];
                this.columnObjectID = base.Columns["ObjectID"];
                this.columnSuccess = base.Columns["Success"];
                this.columnIndexID = base.Columns["IndexID"];
                this.columnIntegerData = base.Columns["IntegerData"];
                this.columnServerName = base.Columns["ServerName"];
                this.columnEventClass = base.Columns["EventClass"];
                this.columnObjectType = base.Columns["ObjectType"];
                this.columnNestLevel = base.Columns["NestLevel"];
                this.columnState = base.Columns["State"];
                this.columnError = base.Columns["Error"];
                this.columnMode = base.Columns["Mode"];
                this.columnHandle = base.Columns["Handle"];
                this.columnObjectName = base.Columns["ObjectName"];
                this.columnDatabaseName = base.Columns["DatabaseName"];
                this.columnFileName = base.Columns["FileName"];
                this.columnOwnerName = base.Columns["OwnerName"];
                this.columnRoleName = base.Columns["RoleName"];
                this.columnTargetUserName = base.Columns["TargetUserName"];
                this.columnDBUserName = base.Columns["DBUserName"];
                this.columnLoginSid = base.Columns["LoginSid"];
                this.columnTargetLoginName = base.Columns["TargetLoginName"];
                this.columnTargetLoginSid = base.Columns["TargetLoginSid"];
                this.columnColumnPermissions = base.Columns["ColumnPermissions"];
                this.columnLinkedServerName = base.Columns["LinkedServerName"];
                this.columnProviderName = base.Columns["ProviderName"];
                this.columnMethodName = base.Columns["MethodName"];
                this.columnRowCounts = base.Columns["RowCounts"];
                this.columnRequestID = base.Columns["RequestID"];
                this.columnXactSequence = base.Columns["XactSequence"];
                this.columnEventSequence = base.Columns["EventSequence"];
                this.columnBigintData1 = base.Columns["BigintData1"];
                this.columnBigintData2 = base.Columns["BigintData2"];
                this.columnGUID = base.Columns["GUID"];
                this.columnIntegerData2 = base.Columns["IntegerData2"];
                this.columnObjectID2 = base.Columns["ObjectID2"];
                this.columnType = base.Columns["Type"];
                this.columnOwnerID = base.Columns["OwnerID"];
                this.columnParentName = base.Columns["ParentName"];
                this.columnIsSystem = base.Columns["IsSystem"];
                this.columnOffset = base.Columns["Offset"];
                this.columnSourceDatabaseID = base.Columns["SourceDatabaseID"];
                this.columnSqlHandle = base.Columns["SqlHandle"];
                this.columnSessionLoginName = base.Columns["SessionLoginName"];
                this.columnPlanHandle = base.Columns["PlanHandle"];
                this.columnEventName = base.Columns["EventName"];
                this.columnProfilerEventId = base.Columns["ProfilerEventId"];
            }
        }
    }
}

#pragma warning restore 1591
