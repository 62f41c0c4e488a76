// Typed DataSet TraceRawDataDataset: the tables, rows and columns the profiler SDK uses, written as plain code
// in the form of the generated *.Designer.cs fragments beside it (no .xsd designer runs here).
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess {
    
    
    public partial class TraceRawDataDataset : global::System.Data.DataSet {
        
        private TraceRawDataDataTable tableTraceRawData;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceRawDataDataset() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceRawDataDataTable TraceRawData {
            get {
                return this.tableTraceRawData;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "TraceRawDataDataset";
            this.Namespace = "http://tempuri.org/TraceRawDataDataset.xsd";
            this.tableTraceRawData = new TraceRawDataDataTable();
            base.Tables.Add(this.tableTraceRawData);
        }
        
        [global::System.Serializable()]
        public partial class TraceRawDataDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnID;
            private global::System.Data.DataColumn columnTRACEID;
            private global::System.Data.DataColumn columnSQLSERVERID;
            private global::System.Data.DataColumn columnTextData;
            private global::System.Data.DataColumn columnBinaryData;
            private global::System.Data.DataColumn columnDatabaseID;
            private global::System.Data.DataColumn columnTransactionID;
            private global::System.Data.DataColumn columnLineNumber;
            private global::System.Data.DataColumn columnNTUserName;
            private global::System.Data.DataColumn columnNTDomainName;
            private global::System.Data.DataColumn columnHostName;
            private global::System.Data.DataColumn columnClientProcessID;
            private global::System.Data.DataColumn columnApplicationName;
            private global::System.Data.DataColumn columnLoginName;
            private global::System.Data.DataColumn columnSPID;
            private global::System.Data.DataColumn columnDuration;
            private global::System.Data.DataColumn columnStartTime;
            private global::System.Data.DataColumn columnEndTime;
            private global::System.Data.DataColumn columnReads;
            private global::System.Data.DataColumn columnWrites;
            private global::System.Data.DataColumn columnCPU;
            private global::System.Data.DataColumn columnPermissions;
            private global::System.Data.DataColumn columnSeverity;
            private global::System.Data.DataColumn columnEventSubClass;
            private global::System.Data.DataColumn columnObjectID;
            private global::System.Data.DataColumn columnSuccess;
            private global::System.Data.DataColumn columnIndexID;
            private global::System.Data.DataColumn columnIntegerData;
            private global::System.Data.DataColumn columnServerName;
            private global::System.Data.DataColumn columnEventClass;
            private global::System.Data.DataColumn columnObjectType;
            private global::System.Data.DataColumn columnNestLevel;
            private global::System.Data.DataColumn columnState;
            private global::System.Data.DataColumn columnError;
            private global::System.Data.DataColumn columnMode;
            private global::System.Data.DataColumn columnHandle;
            private global::System.Data.DataColumn columnObjectName;
            private global::System.Data.DataColumn columnDatabaseName;
            private global::System.Data.DataColumn columnFileName;
            private global::System.Data.DataColumn columnOwnerName;
            private global::System.Data.DataColumn columnRoleName;
            private global::System.Data.DataColumn columnTargetUserName;
            private global::System.Data.DataColumn columnDBUserName;
            private global::System.Data.DataColumn columnLoginSid;
            private global::System.Data.DataColumn columnTargetLoginName;
            private global::System.Data.DataColumn columnTargetLoginSid;
            private global::System.Data.DataColumn columnColumnPermissions;
            private global::System.Data.DataColumn columnLinkedServerName;
            private global::System.Data.DataColumn columnProviderName;
            private global::System.Data.DataColumn columnMethodName;
            private global::System.Data.DataColumn columnRowCounts;
            private global::System.Data.DataColumn columnRequestID;
            private global::System.Data.DataColumn columnXactSequence;
            private global::System.Data.DataColumn columnEventSequence;
            private global::System.Data.DataColumn columnBigintData1;
            private global::System.Data.DataColumn columnBigintData2;
            private global::System.Data.DataColumn columnGUID;
            private global::System.Data.DataColumn columnIntegerData2;
            private global::System.Data.DataColumn columnObjectID2;
            private global::System.Data.DataColumn columnType;
            private global::System.Data.DataColumn columnOwnerID;
            private global::System.Data.DataColumn columnParentName;
            private global::System.Data.DataColumn columnIsSystem;
            private global::System.Data.DataColumn columnOffset;
            private global::System.Data.DataColumn columnSourceDatabaseID;
            private global::System.Data.DataColumn columnSqlHandle;
            private global::System.Data.DataColumn columnSessionLoginName;
            private global::System.Data.DataColumn columnPlanHandle;
            private global::System.Data.DataColumn columnSqlEventName;
            private global::System.Data.DataColumn columnTraceName;
            private global::System.Data.DataColumn columnSqlCategoryName;
            private global::System.Data.DataColumn columnPROFILER_EVENT_ID;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceRawDataDataTable() {
                this.TableName = "TraceRawData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TRACEIDColumn {
                get {
                    return this.columnTRACEID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQLSERVERIDColumn {
                get {
                    return this.columnSQLSERVERID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TextDataColumn {
                get {
                    return this.columnTextData;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BinaryDataColumn {
                get {
                    return this.columnBinaryData;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DatabaseIDColumn {
                get {
                    return this.columnDatabaseID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TransactionIDColumn {
                get {
                    return this.columnTransactionID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LineNumberColumn {
                get {
                    return this.columnLineNumber;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NTUserNameColumn {
                get {
                    return this.columnNTUserName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NTDomainNameColumn {
                get {
                    return this.columnNTDomainName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HostNameColumn {
                get {
                    return this.columnHostName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientProcessIDColumn {
                get {
                    return this.columnClientProcessID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApplicationNameColumn {
                get {
                    return this.columnApplicationName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoginNameColumn {
                get {
                    return this.columnLoginName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SPIDColumn {
                get {
                    return this.columnSPID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DurationColumn {
                get {
                    return this.columnDuration;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StartTimeColumn {
                get {
                    return this.columnStartTime;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EndTimeColumn {
                get {
                    return this.columnEndTime;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ReadsColumn {
                get {
                    return this.columnReads;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WritesColumn {
                get {
                    return this.columnWrites;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CPUColumn {
                get {
                    return this.columnCPU;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PermissionsColumn {
                get {
                    return this.columnPermissions;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SeverityColumn {
                get {
                    return this.columnSeverity;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EventSubClassColumn {
                get {
                    return this.columnEventSubClass;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ObjectIDColumn {
                get {
                    return this.columnObjectID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuccessColumn {
                get {
                    return this.columnSuccess;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IndexIDColumn {
                get {
                    return this.columnIndexID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegerDataColumn {
                get {
                    return this.columnIntegerData;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ServerNameColumn {
                get {
                    return this.columnServerName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EventClassColumn {
                get {
                    return this.columnEventClass;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ObjectTypeColumn {
                get {
                    return this.columnObjectType;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NestLevelColumn {
                get {
                    return this.columnNestLevel;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateColumn {
                get {
                    return this.columnState;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ErrorColumn {
                get {
                    return this.columnError;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModeColumn {
                get {
                    return this.columnMode;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HandleColumn {
                get {
                    return this.columnHandle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ObjectNameColumn {
                get {
                    return this.columnObjectName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DatabaseNameColumn {
                get {
                    return this.columnDatabaseName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileNameColumn {
                get {
                    return this.columnFileName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OwnerNameColumn {
                get {
                    return this.columnOwnerName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RoleNameColumn {
                get {
                    return this.columnRoleName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TargetUserNameColumn {
                get {
                    return this.columnTargetUserName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DBUserNameColumn {
                get {
                    return this.columnDBUserName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoginSidColumn {
                get {
                    return this.columnLoginSid;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TargetLoginNameColumn {
                get {
                    return this.columnTargetLoginName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TargetLoginSidColumn {
                get {
                    return this.columnTargetLoginSid;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColumnPermissionsColumn {
                get {
                    return this.columnColumnPermissions;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LinkedServerNameColumn {
                get {
                    return this.columnLinkedServerName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProviderNameColumn {
                get {
                    return this.columnProviderName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MethodNameColumn {
                get {
                    return this.columnMethodName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RowCountsColumn {
                get {
                    return this.columnRowCounts;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RequestIDColumn {
                get {
                    return this.columnRequestID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn XactSequenceColumn {
                get {
                    return this.columnXactSequence;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EventSequenceColumn {
                get {
                    return this.columnEventSequence;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BigintData1Column {
                get {
                    return this.columnBigintData1;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BigintData2Column {
                get {
                    return this.columnBigintData2;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GUIDColumn {
                get {
                    return this.columnGUID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegerData2Column {
                get {
                    return this.columnIntegerData2;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ObjectID2Column {
                get {
                    return this.columnObjectID2;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TypeColumn {
                get {
                    return this.columnType;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OwnerIDColumn {
                get {
                    return this.columnOwnerID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentNameColumn {
                get {
                    return this.columnParentName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsSystemColumn {
                get {
                    return this.columnIsSystem;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OffsetColumn {
                get {
                    return this.columnOffset;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SourceDatabaseIDColumn {
                get {
                    return this.columnSourceDatabaseID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlHandleColumn {
                get {
                    return this.columnSqlHandle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SessionLoginNameColumn {
                get {
                    return this.columnSessionLoginName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PlanHandleColumn {
                get {
                    return this.columnPlanHandle;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlEventNameColumn {
                get {
                    return this.columnSqlEventName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TraceNameColumn {
                get {
                    return this.columnTraceName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlCategoryNameColumn {
                get {
                    return this.columnSqlCategoryName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PROFILER_EVENT_IDColumn {
                get {
                    return this.columnPROFILER_EVENT_ID;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceRawDataRow this[int index] {
                get {
                    return ((TraceRawDataRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TraceRawDataDataTable cln = ((TraceRawDataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TraceRawDataDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnTRACEID = base.Columns["TRACEID"];
                this.columnSQLSERVERID = base.Columns["SQLSERVERID"];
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
                this.columnSqlEventName = base.Columns["SqlEventName"];
                this.columnTraceName = base.Columns["TraceName"];
                this.columnSqlCategoryName = base.Columns["SqlCategoryName"];
                this.columnPROFILER_EVENT_ID = base.Columns["PROFILER_EVENT_ID"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnTRACEID = new global::System.Data.DataColumn("TRACEID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRACEID);
                this.columnSQLSERVERID = new global::System.Data.DataColumn("SQLSERVERID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSQLSERVERID);
                this.columnTextData = new global::System.Data.DataColumn("TextData", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTextData);
                this.columnBinaryData = new global::System.Data.DataColumn("BinaryData", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBinaryData);
                this.columnDatabaseID = new global::System.Data.DataColumn("DatabaseID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatabaseID);
                this.columnTransactionID = new global::System.Data.DataColumn("TransactionID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransactionID);
                this.columnLineNumber = new global::System.Data.DataColumn("LineNumber", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLineNumber);
                this.columnNTUserName = new global::System.Data.DataColumn("NTUserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNTUserName);
                this.columnNTDomainName = new global::System.Data.DataColumn("NTDomainName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNTDomainName);
                this.columnHostName = new global::System.Data.DataColumn("HostName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHostName);
                this.columnClientProcessID = new global::System.Data.DataColumn("ClientProcessID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientProcessID);
                this.columnApplicationName = new global::System.Data.DataColumn("ApplicationName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationName);
                this.columnLoginName = new global::System.Data.DataColumn("LoginName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoginName);
                this.columnSPID = new global::System.Data.DataColumn("SPID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPID);
                this.columnDuration = new global::System.Data.DataColumn("Duration", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDuration);
                this.columnStartTime = new global::System.Data.DataColumn("StartTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStartTime);
                this.columnEndTime = new global::System.Data.DataColumn("EndTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEndTime);
                this.columnReads = new global::System.Data.DataColumn("Reads", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReads);
                this.columnWrites = new global::System.Data.DataColumn("Writes", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWrites);
                this.columnCPU = new global::System.Data.DataColumn("CPU", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCPU);
                this.columnPermissions = new global::System.Data.DataColumn("Permissions", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPermissions);
                this.columnSeverity = new global::System.Data.DataColumn("Severity", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSeverity);
                this.columnEventSubClass = new global::System.Data.DataColumn("EventSubClass", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventSubClass);
                this.columnObjectID = new global::System.Data.DataColumn("ObjectID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnObjectID);
                this.columnSuccess = new global::System.Data.DataColumn("Success", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuccess);
                this.columnIndexID = new global::System.Data.DataColumn("IndexID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndexID);
                this.columnIntegerData = new global::System.Data.DataColumn("IntegerData", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegerData);
                this.columnServerName = new global::System.Data.DataColumn("ServerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerName);
                this.columnEventClass = new global::System.Data.DataColumn("EventClass", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventClass);
                this.columnObjectType = new global::System.Data.DataColumn("ObjectType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnObjectType);
                this.columnNestLevel = new global::System.Data.DataColumn("NestLevel", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNestLevel);
                this.columnState = new global::System.Data.DataColumn("State", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnState);
                this.columnError = new global::System.Data.DataColumn("Error", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnError);
                this.columnMode = new global::System.Data.DataColumn("Mode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMode);
                this.columnHandle = new global::System.Data.DataColumn("Handle", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandle);
                this.columnObjectName = new global::System.Data.DataColumn("ObjectName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnObjectName);
                this.columnDatabaseName = new global::System.Data.DataColumn("DatabaseName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatabaseName);
                this.columnFileName = new global::System.Data.DataColumn("FileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileName);
                this.columnOwnerName = new global::System.Data.DataColumn("OwnerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOwnerName);
                this.columnRoleName = new global::System.Data.DataColumn("RoleName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRoleName);
                this.columnTargetUserName = new global::System.Data.DataColumn("TargetUserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTargetUserName);
                this.columnDBUserName = new global::System.Data.DataColumn("DBUserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDBUserName);
                this.columnLoginSid = new global::System.Data.DataColumn("LoginSid", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoginSid);
                this.columnTargetLoginName = new global::System.Data.DataColumn("TargetLoginName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTargetLoginName);
                this.columnTargetLoginSid = new global::System.Data.DataColumn("TargetLoginSid", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTargetLoginSid);
                this.columnColumnPermissions = new global::System.Data.DataColumn("ColumnPermissions", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColumnPermissions);
                this.columnLinkedServerName = new global::System.Data.DataColumn("LinkedServerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinkedServerName);
                this.columnProviderName = new global::System.Data.DataColumn("ProviderName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProviderName);
                this.columnMethodName = new global::System.Data.DataColumn("MethodName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMethodName);
                this.columnRowCounts = new global::System.Data.DataColumn("RowCounts", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRowCounts);
                this.columnRequestID = new global::System.Data.DataColumn("RequestID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRequestID);
                this.columnXactSequence = new global::System.Data.DataColumn("XactSequence", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXactSequence);
                this.columnEventSequence = new global::System.Data.DataColumn("EventSequence", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventSequence);
                this.columnBigintData1 = new global::System.Data.DataColumn("BigintData1", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBigintData1);
                this.columnBigintData2 = new global::System.Data.DataColumn("BigintData2", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBigintData2);
                this.columnGUID = new global::System.Data.DataColumn("GUID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGUID);
                this.columnIntegerData2 = new global::System.Data.DataColumn("IntegerData2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegerData2);
                this.columnObjectID2 = new global::System.Data.DataColumn("ObjectID2", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnObjectID2);
                this.columnType = new global::System.Data.DataColumn("Type", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnType);
                this.columnOwnerID = new global::System.Data.DataColumn("OwnerID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOwnerID);
                this.columnParentName = new global::System.Data.DataColumn("ParentName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentName);
                this.columnIsSystem = new global::System.Data.DataColumn("IsSystem", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsSystem);
                this.columnOffset = new global::System.Data.DataColumn("Offset", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOffset);
                this.columnSourceDatabaseID = new global::System.Data.DataColumn("SourceDatabaseID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSourceDatabaseID);
                this.columnSqlHandle = new global::System.Data.DataColumn("SqlHandle", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlHandle);
                this.columnSessionLoginName = new global::System.Data.DataColumn("SessionLoginName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSessionLoginName);
                this.columnPlanHandle = new global::System.Data.DataColumn("PlanHandle", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlanHandle);
                this.columnSqlEventName = new global::System.Data.DataColumn("SqlEventName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlEventName);
                this.columnTraceName = new global::System.Data.DataColumn("TraceName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceName);
                this.columnSqlCategoryName = new global::System.Data.DataColumn("SqlCategoryName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlCategoryName);
                this.columnPROFILER_EVENT_ID = new global::System.Data.DataColumn("PROFILER_EVENT_ID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROFILER_EVENT_ID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AllowDBNull = false;
                this.columnTRACEID.AllowDBNull = false;
                this.columnSQLSERVERID.AllowDBNull = false;
                this.columnTraceName.AllowDBNull = false;
                this.columnPROFILER_EVENT_ID.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TraceRawDataRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TraceRawDataRow);
            }
        }
        public partial class TraceRawDataRow : global::System.Data.DataRow {
            private TraceRawDataDataTable tableTraceRawData;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TraceRawDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTraceRawData = ((TraceRawDataDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableTraceRawData.IDColumn]));
                }
                set {
                    this[this.tableTraceRawData.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TRACEID {
                get {
                    return ((global::System.Guid)(this[this.tableTraceRawData.TRACEIDColumn]));
                }
                set {
                    this[this.tableTraceRawData.TRACEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SQLSERVERID {
                get {
                    return ((global::System.Guid)(this[this.tableTraceRawData.SQLSERVERIDColumn]));
                }
                set {
                    this[this.tableTraceRawData.SQLSERVERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TextData {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.TextDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TextData\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.TextDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTextDataNull() {
                return this.IsNull(this.tableTraceRawData.TextDataColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTextDataNull() {
                this[this.tableTraceRawData.TextDataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] BinaryData {
                get {
                    try {
                        return ((byte[])(this[this.tableTraceRawData.BinaryDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BinaryData\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.BinaryDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBinaryDataNull() {
                return this.IsNull(this.tableTraceRawData.BinaryDataColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBinaryDataNull() {
                this[this.tableTraceRawData.BinaryDataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DatabaseID {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.DatabaseIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DatabaseID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.DatabaseIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDatabaseIDNull() {
                return this.IsNull(this.tableTraceRawData.DatabaseIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDatabaseIDNull() {
                this[this.tableTraceRawData.DatabaseIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long TransactionID {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.TransactionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TransactionID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.TransactionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTransactionIDNull() {
                return this.IsNull(this.tableTraceRawData.TransactionIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTransactionIDNull() {
                this[this.tableTraceRawData.TransactionIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LineNumber {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.LineNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LineNumber\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.LineNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLineNumberNull() {
                return this.IsNull(this.tableTraceRawData.LineNumberColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLineNumberNull() {
                this[this.tableTraceRawData.LineNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NTUserName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.NTUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NTUserName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.NTUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNTUserNameNull() {
                return this.IsNull(this.tableTraceRawData.NTUserNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNTUserNameNull() {
                this[this.tableTraceRawData.NTUserNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NTDomainName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.NTDomainNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NTDomainName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.NTDomainNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNTDomainNameNull() {
                return this.IsNull(this.tableTraceRawData.NTDomainNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNTDomainNameNull() {
                this[this.tableTraceRawData.NTDomainNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HostName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.HostNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HostName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.HostNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHostNameNull() {
                return this.IsNull(this.tableTraceRawData.HostNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHostNameNull() {
                this[this.tableTraceRawData.HostNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ClientProcessID {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.ClientProcessIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientProcessID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ClientProcessIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientProcessIDNull() {
                return this.IsNull(this.tableTraceRawData.ClientProcessIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientProcessIDNull() {
                this[this.tableTraceRawData.ClientProcessIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApplicationName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.ApplicationNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ApplicationName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ApplicationNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApplicationNameNull() {
                return this.IsNull(this.tableTraceRawData.ApplicationNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApplicationNameNull() {
                this[this.tableTraceRawData.ApplicationNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LoginName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.LoginNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoginName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.LoginNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoginNameNull() {
                return this.IsNull(this.tableTraceRawData.LoginNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoginNameNull() {
                this[this.tableTraceRawData.LoginNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SPID {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.SPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.SPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPIDNull() {
                return this.IsNull(this.tableTraceRawData.SPIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPIDNull() {
                this[this.tableTraceRawData.SPIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Duration {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.DurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Duration\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.DurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDurationNull() {
                return this.IsNull(this.tableTraceRawData.DurationColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDurationNull() {
                this[this.tableTraceRawData.DurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime StartTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTraceRawData.StartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StartTime\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.StartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStartTimeNull() {
                return this.IsNull(this.tableTraceRawData.StartTimeColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStartTimeNull() {
                this[this.tableTraceRawData.StartTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime EndTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTraceRawData.EndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EndTime\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.EndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEndTimeNull() {
                return this.IsNull(this.tableTraceRawData.EndTimeColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEndTimeNull() {
                this[this.tableTraceRawData.EndTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Reads {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.ReadsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Reads\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ReadsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReadsNull() {
                return this.IsNull(this.tableTraceRawData.ReadsColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReadsNull() {
                this[this.tableTraceRawData.ReadsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Writes {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.WritesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Writes\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.WritesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWritesNull() {
                return this.IsNull(this.tableTraceRawData.WritesColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWritesNull() {
                this[this.tableTraceRawData.WritesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CPU {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.CPUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CPU\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.CPUColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCPUNull() {
                return this.IsNull(this.tableTraceRawData.CPUColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCPUNull() {
                this[this.tableTraceRawData.CPUColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Permissions {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.PermissionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Permissions\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.PermissionsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPermissionsNull() {
                return this.IsNull(this.tableTraceRawData.PermissionsColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPermissionsNull() {
                this[this.tableTraceRawData.PermissionsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Severity {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.SeverityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Severity\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.SeverityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSeverityNull() {
                return this.IsNull(this.tableTraceRawData.SeverityColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSeverityNull() {
                this[this.tableTraceRawData.SeverityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventSubClass {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.EventSubClassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventSubClass\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.EventSubClassColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEventSubClassNull() {
                return this.IsNull(this.tableTraceRawData.EventSubClassColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEventSubClassNull() {
                this[this.tableTraceRawData.EventSubClassColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ObjectID {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.ObjectIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ObjectID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ObjectIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsObjectIDNull() {
                return this.IsNull(this.tableTraceRawData.ObjectIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetObjectIDNull() {
                this[this.tableTraceRawData.ObjectIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Success {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.SuccessColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Success\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.SuccessColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSuccessNull() {
                return this.IsNull(this.tableTraceRawData.SuccessColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSuccessNull() {
                this[this.tableTraceRawData.SuccessColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IndexID {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.IndexIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IndexID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.IndexIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIndexIDNull() {
                return this.IsNull(this.tableTraceRawData.IndexIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIndexIDNull() {
                this[this.tableTraceRawData.IndexIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IntegerData {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.IntegerDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegerData\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.IntegerDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegerDataNull() {
                return this.IsNull(this.tableTraceRawData.IntegerDataColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegerDataNull() {
                this[this.tableTraceRawData.IntegerDataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ServerName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.ServerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ServerName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ServerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServerNameNull() {
                return this.IsNull(this.tableTraceRawData.ServerNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetServerNameNull() {
                this[this.tableTraceRawData.ServerNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventClass {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.EventClassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventClass\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.EventClassColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEventClassNull() {
                return this.IsNull(this.tableTraceRawData.EventClassColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEventClassNull() {
                this[this.tableTraceRawData.EventClassColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ObjectType {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.ObjectTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ObjectType\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ObjectTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsObjectTypeNull() {
                return this.IsNull(this.tableTraceRawData.ObjectTypeColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetObjectTypeNull() {
                this[this.tableTraceRawData.ObjectTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NestLevel {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.NestLevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NestLevel\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.NestLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNestLevelNull() {
                return this.IsNull(this.tableTraceRawData.NestLevelColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNestLevelNull() {
                this[this.tableTraceRawData.NestLevelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int State {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableTraceRawData.StateColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableTraceRawData.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Error {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.ErrorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Error\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ErrorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsErrorNull() {
                return this.IsNull(this.tableTraceRawData.ErrorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetErrorNull() {
                this[this.tableTraceRawData.ErrorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Mode {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.ModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Mode\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModeNull() {
                return this.IsNull(this.tableTraceRawData.ModeColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModeNull() {
                this[this.tableTraceRawData.ModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Handle {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.HandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Handle\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.HandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHandleNull() {
                return this.IsNull(this.tableTraceRawData.HandleColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHandleNull() {
                this[this.tableTraceRawData.HandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ObjectName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.ObjectNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ObjectName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ObjectNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsObjectNameNull() {
                return this.IsNull(this.tableTraceRawData.ObjectNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetObjectNameNull() {
                this[this.tableTraceRawData.ObjectNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DatabaseName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.DatabaseNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DatabaseName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.DatabaseNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDatabaseNameNull() {
                return this.IsNull(this.tableTraceRawData.DatabaseNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDatabaseNameNull() {
                this[this.tableTraceRawData.DatabaseNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.FileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.FileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFileNameNull() {
                return this.IsNull(this.tableTraceRawData.FileNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFileNameNull() {
                this[this.tableTraceRawData.FileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OwnerName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.OwnerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwnerName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.OwnerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnerNameNull() {
                return this.IsNull(this.tableTraceRawData.OwnerNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwnerNameNull() {
                this[this.tableTraceRawData.OwnerNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RoleName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.RoleNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RoleName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.RoleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRoleNameNull() {
                return this.IsNull(this.tableTraceRawData.RoleNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRoleNameNull() {
                this[this.tableTraceRawData.RoleNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TargetUserName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.TargetUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetUserName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.TargetUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTargetUserNameNull() {
                return this.IsNull(this.tableTraceRawData.TargetUserNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTargetUserNameNull() {
                this[this.tableTraceRawData.TargetUserNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DBUserName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.DBUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DBUserName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.DBUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDBUserNameNull() {
                return this.IsNull(this.tableTraceRawData.DBUserNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDBUserNameNull() {
                this[this.tableTraceRawData.DBUserNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] LoginSid {
                get {
                    try {
                        return ((byte[])(this[this.tableTraceRawData.LoginSidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoginSid\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.LoginSidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoginSidNull() {
                return this.IsNull(this.tableTraceRawData.LoginSidColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoginSidNull() {
                this[this.tableTraceRawData.LoginSidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TargetLoginName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.TargetLoginNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetLoginName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.TargetLoginNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTargetLoginNameNull() {
                return this.IsNull(this.tableTraceRawData.TargetLoginNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTargetLoginNameNull() {
                this[this.tableTraceRawData.TargetLoginNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] TargetLoginSid {
                get {
                    try {
                        return ((byte[])(this[this.tableTraceRawData.TargetLoginSidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetLoginSid\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.TargetLoginSidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTargetLoginSidNull() {
                return this.IsNull(this.tableTraceRawData.TargetLoginSidColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTargetLoginSidNull() {
                this[this.tableTraceRawData.TargetLoginSidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ColumnPermissions {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.ColumnPermissionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ColumnPermissions\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ColumnPermissionsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsColumnPermissionsNull() {
                return this.IsNull(this.tableTraceRawData.ColumnPermissionsColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetColumnPermissionsNull() {
                this[this.tableTraceRawData.ColumnPermissionsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkedServerName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.LinkedServerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkedServerName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.LinkedServerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLinkedServerNameNull() {
                return this.IsNull(this.tableTraceRawData.LinkedServerNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLinkedServerNameNull() {
                this[this.tableTraceRawData.LinkedServerNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProviderName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.ProviderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProviderName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ProviderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProviderNameNull() {
                return this.IsNull(this.tableTraceRawData.ProviderNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProviderNameNull() {
                this[this.tableTraceRawData.ProviderNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MethodName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.MethodNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MethodName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.MethodNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMethodNameNull() {
                return this.IsNull(this.tableTraceRawData.MethodNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMethodNameNull() {
                this[this.tableTraceRawData.MethodNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long RowCounts {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.RowCountsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RowCounts\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.RowCountsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRowCountsNull() {
                return this.IsNull(this.tableTraceRawData.RowCountsColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRowCountsNull() {
                this[this.tableTraceRawData.RowCountsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RequestID {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.RequestIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RequestID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.RequestIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRequestIDNull() {
                return this.IsNull(this.tableTraceRawData.RequestIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRequestIDNull() {
                this[this.tableTraceRawData.RequestIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long XactSequence {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.XactSequenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'XactSequence\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.XactSequenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsXactSequenceNull() {
                return this.IsNull(this.tableTraceRawData.XactSequenceColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetXactSequenceNull() {
                this[this.tableTraceRawData.XactSequenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventSequence {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.EventSequenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventSequence\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.EventSequenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEventSequenceNull() {
                return this.IsNull(this.tableTraceRawData.EventSequenceColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEventSequenceNull() {
                this[this.tableTraceRawData.EventSequenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long BigintData1 {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.BigintData1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BigintData1\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.BigintData1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBigintData1Null() {
                return this.IsNull(this.tableTraceRawData.BigintData1Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBigintData1Null() {
                this[this.tableTraceRawData.BigintData1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long BigintData2 {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.BigintData2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BigintData2\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.BigintData2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBigintData2Null() {
                return this.IsNull(this.tableTraceRawData.BigintData2Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBigintData2Null() {
                this[this.tableTraceRawData.BigintData2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid GUID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableTraceRawData.GUIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GUID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.GUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGUIDNull() {
                return this.IsNull(this.tableTraceRawData.GUIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGUIDNull() {
                this[this.tableTraceRawData.GUIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IntegerData2 {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.IntegerData2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegerData2\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.IntegerData2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegerData2Null() {
                return this.IsNull(this.tableTraceRawData.IntegerData2Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegerData2Null() {
                this[this.tableTraceRawData.IntegerData2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ObjectID2 {
                get {
                    try {
                        return ((long)(this[this.tableTraceRawData.ObjectID2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ObjectID2\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ObjectID2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsObjectID2Null() {
                return this.IsNull(this.tableTraceRawData.ObjectID2Column);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetObjectID2Null() {
                this[this.tableTraceRawData.ObjectID2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Type {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.TypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Type\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.TypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNull() {
                return this.IsNull(this.tableTraceRawData.TypeColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypeNull() {
                this[this.tableTraceRawData.TypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OwnerID {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.OwnerIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwnerID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.OwnerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnerIDNull() {
                return this.IsNull(this.tableTraceRawData.OwnerIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwnerIDNull() {
                this[this.tableTraceRawData.OwnerIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.ParentNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.ParentNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentNameNull() {
                return this.IsNull(this.tableTraceRawData.ParentNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentNameNull() {
                this[this.tableTraceRawData.ParentNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsSystem {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.IsSystemColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsSystem\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.IsSystemColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsSystemNull() {
                return this.IsNull(this.tableTraceRawData.IsSystemColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsSystemNull() {
                this[this.tableTraceRawData.IsSystemColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Offset {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.OffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Offset\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.OffsetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOffsetNull() {
                return this.IsNull(this.tableTraceRawData.OffsetColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOffsetNull() {
                this[this.tableTraceRawData.OffsetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SourceDatabaseID {
                get {
                    try {
                        return ((int)(this[this.tableTraceRawData.SourceDatabaseIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SourceDatabaseID\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.SourceDatabaseIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSourceDatabaseIDNull() {
                return this.IsNull(this.tableTraceRawData.SourceDatabaseIDColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSourceDatabaseIDNull() {
                this[this.tableTraceRawData.SourceDatabaseIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] SqlHandle {
                get {
                    try {
                        return ((byte[])(this[this.tableTraceRawData.SqlHandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SqlHandle\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.SqlHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSqlHandleNull() {
                return this.IsNull(this.tableTraceRawData.SqlHandleColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSqlHandleNull() {
                this[this.tableTraceRawData.SqlHandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SessionLoginName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.SessionLoginNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SessionLoginName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.SessionLoginNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSessionLoginNameNull() {
                return this.IsNull(this.tableTraceRawData.SessionLoginNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSessionLoginNameNull() {
                this[this.tableTraceRawData.SessionLoginNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] PlanHandle {
                get {
                    try {
                        return ((byte[])(this[this.tableTraceRawData.PlanHandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlanHandle\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.PlanHandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlanHandleNull() {
                return this.IsNull(this.tableTraceRawData.PlanHandleColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlanHandleNull() {
                this[this.tableTraceRawData.PlanHandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SqlEventName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.SqlEventNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SqlEventName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.SqlEventNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSqlEventNameNull() {
                return this.IsNull(this.tableTraceRawData.SqlEventNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSqlEventNameNull() {
                this[this.tableTraceRawData.SqlEventNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TraceName {
                get {
                    return ((string)(this[this.tableTraceRawData.TraceNameColumn]));
                }
                set {
                    this[this.tableTraceRawData.TraceNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SqlCategoryName {
                get {
                    try {
                        return ((string)(this[this.tableTraceRawData.SqlCategoryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SqlCategoryName\' in table \'TraceRawData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceRawData.SqlCategoryNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSqlCategoryNameNull() {
                return this.IsNull(this.tableTraceRawData.SqlCategoryNameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSqlCategoryNameNull() {
                this[this.tableTraceRawData.SqlCategoryNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid PROFILER_EVENT_ID {
                get {
                    return ((global::System.Guid)(this[this.tableTraceRawData.PROFILER_EVENT_IDColumn]));
                }
                set {
                    this[this.tableTraceRawData.PROFILER_EVENT_IDColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
