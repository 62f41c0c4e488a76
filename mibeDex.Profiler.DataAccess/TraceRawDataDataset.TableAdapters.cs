// TableAdapters of TraceRawDataDataset: the queries the profiler SDK calls, on the profiler database.
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess.TraceRawDataDatasetTableAdapters {
    
    using mibeDex.Profiler.DataAccess;
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TraceRawDataTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceRawDataTableAdapter() : 
                base("TRACE_RAW_DATA", "ID", new string[] {
                        "ID:Guid",
                        "TRACEID:Guid",
                        "SQLSERVERID:Guid",
                        "TextData:text",
                        "BinaryData:byte[]",
                        "DatabaseID:int",
                        "TransactionID:long",
                        "LineNumber:int",
                        "NTUserName:string",
                        "NTDomainName:string",
                        "HostName:string",
                        "ClientProcessID:int",
                        "ApplicationName:string",
                        "LoginName:string",
                        "SPID:int",
                        "Duration:long",
                        "StartTime:DateTime",
                        "EndTime:DateTime",
                        "Reads:long",
                        "Writes:long",
                        "CPU:int",
                        "Permissions:long",
                        "Severity:int",
                        "EventSubClass:int",
                        "ObjectID:int",
                        "Success:int",
                        "IndexID:int",
                        "IntegerData:int",
                        "ServerName:string",
                        "EventClass:int",
                        "ObjectType:int",
                        "NestLevel:int",
                        "State:int",
                        "Error:int",
                        "Mode:int",
                        "Handle:int",
                        "ObjectName:string",
                        "DatabaseName:string",
                        "FileName:string",
                        "OwnerName:string",
                        "RoleName:string",
                        "TargetUserName:string",
                        "DBUserName:string",
                        "LoginSid:byte[]",
                        "TargetLoginName:string",
                        "TargetLoginSid:byte[]",
                        "ColumnPermissions:int",
                        "LinkedServerName:string",
                        "ProviderName:string",
                        "MethodName:string",
                        "RowCounts:long",
                        "RequestID:int",
                        "XactSequence:long",
                        "EventSequence:int",
                        "BigintData1:long",
                        "BigintData2:long",
                        "GUID:Guid",
                        "IntegerData2:int",
                        "ObjectID2:long",
                        "Type:int",
                        "OwnerID:int",
                        "ParentName:string",
                        "IsSystem:int",
                        "Offset:int",
                        "SourceDatabaseID:int",
                        "SqlHandle:byte[]",
                        "SessionLoginName:string",
                        "PlanHandle:byte[]",
                        "SqlEventName:string",
                        "TraceName:string",
                        "SqlCategoryName:string",
                        "PROFILER_EVENT_ID:Guid"}, true) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceRawDataDataset.TraceRawDataDataTable GetData() {
            TraceRawDataDataset.TraceRawDataDataTable dataTable = new TraceRawDataDataset.TraceRawDataDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceRawDataDataset.TraceRawDataDataTable GetDataById(global::System.Guid Id) {
            TraceRawDataDataset.TraceRawDataDataTable dataTable = new TraceRawDataDataset.TraceRawDataDataTable();
            this.Fill(dataTable, "ID = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceRawDataDataset.TraceRawDataDataTable GetDataByTraceId(global::System.Guid TraceId) {
            TraceRawDataDataset.TraceRawDataDataTable dataTable = new TraceRawDataDataset.TraceRawDataDataTable();
            this.Fill(dataTable, "TRACEID = @TraceId", "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceRawDataDataset.TraceRawDataDataTable GetDataByCustomQuery() {
            TraceRawDataDataset.TraceRawDataDataTable dataTable = new TraceRawDataDataset.TraceRawDataDataTable();
            this.Fill(dataTable, "1 = 1");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceRawDataDataset.TraceRawDataDataTable GetFilteredTraceData(string ServerName, global::System.Nullable<global::System.DateTime> StartTime, global::System.Nullable<global::System.DateTime> EndTime, string LoginName, string TextData, int DatabaseId, global::System.Nullable<global::System.Guid> TraceId, global::System.Nullable<global::System.Guid> ProfilerEventId) {
            TraceRawDataDataset.TraceRawDataDataTable dataTable = new TraceRawDataDataset.TraceRawDataDataTable();
            this.Fill(dataTable, "(@ServerName IS NULL OR ServerName = @ServerName) AND (@StartTime IS NULL OR StartTime >= @StartTime) AND (@EndTime IS NULL OR StartTime <= @EndTime) AND (@LoginName IS NULL OR LoginName LIKE @LoginName) AND (@TextData IS NULL OR TextData LIKE @TextData) AND (@DatabaseId = 0 OR DatabaseID = @DatabaseId) AND (@TraceId IS NULL OR TRACEID = @TraceId) AND (@ProfilerEventId IS NULL OR @ProfilerEventId = '00000000-0000-0000-0000-000000000000' OR PROFILER_EVENT_ID = @ProfilerEventId)", "@ServerName", ServerName, "@StartTime", StartTime, "@EndTime", EndTime, "@LoginName", LoginName, "@TextData", TextData, "@DatabaseId", DatabaseId, "@TraceId", TraceId, "@ProfilerEventId", ProfilerEventId);
            return dataTable;
        }
    }
}

#pragma warning restore 1591
