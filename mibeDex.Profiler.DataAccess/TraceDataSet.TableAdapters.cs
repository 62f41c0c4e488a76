// TableAdapters of TraceDataSet: the queries the profiler SDK calls, on the profiler database.
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters {
    
    using mibeDex.Profiler.DataAccess;
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TracesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TracesTableAdapter() : 
                base("TRACES", "Id", new string[] {
                        "Id:Guid",
                        "Name:string",
                        "CreatedBy:Guid",
                        "DateCreated:DateTime",
                        "Active:bool",
                        "Status:int",
                        "MaxFileSize:int",
                        "MaxFileCount:int",
                        "LoadInterval:int",
                        "LastRun:DateTime",
                        "LastLoadedData:DateTime",
                        "StartedFromSchedule:bool",
                        "IncludeNullDatabaseName:bool",
                        "AutomaticallyDeleteTraceFiles:bool",
                        "TotalRowsFromDb:int",
                        "IsServerLevelTrace:bool",
                        "LoadTraceFilesDirectlyToProfilerDb:bool"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TracesDataTable GetData() {
            TraceDataSet.TracesDataTable dataTable = new TraceDataSet.TracesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TracesDataTable GetDataById(global::System.Guid Id) {
            TraceDataSet.TracesDataTable dataTable = new TraceDataSet.TracesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TracesDataTable GetDataByDatabaseId(global::System.Guid DatabaseId) {
            TraceDataSet.TracesDataTable dataTable = new TraceDataSet.TracesDataTable();
            this.Fill(dataTable, "Id IN (SELECT TraceId FROM TRACE_DATABASES WHERE DatabaseId = @DatabaseId)", "@DatabaseId", DatabaseId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TracesDataTable GetDataByEventDefinitionId(global::System.Guid EventDefinitionId) {
            TraceDataSet.TracesDataTable dataTable = new TraceDataSet.TracesDataTable();
            this.Fill(dataTable, "Id IN (SELECT TraceId FROM TRACE_PROFILER_EVENTS WHERE ProfilerEventDefinitionId = @EventDefinitionId)", "@EventDefinitionId", EventDefinitionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TracesDataTable GetDataBySqlServer(global::System.Guid SqlServerId) {
            TraceDataSet.TracesDataTable dataTable = new TraceDataSet.TracesDataTable();
            this.Fill(dataTable, "Id IN (SELECT TraceId FROM TRACE_SQL_SERVERS WHERE SqlServerId = @SqlServerId)", "@SqlServerId", SqlServerId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TracesDataTable GetDataByUserId(global::System.Guid UserId) {
            TraceDataSet.TracesDataTable dataTable = new TraceDataSet.TracesDataTable();
            this.Fill(dataTable, "CreatedBy = @UserId", "@UserId", UserId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TracesDataTable GetStartedTraces() {
            TraceDataSet.TracesDataTable dataTable = new TraceDataSet.TracesDataTable();
            this.Fill(dataTable, "Status = 1");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.TracesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TraceDatabasesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceDatabasesTableAdapter() : 
                base("TRACE_DATABASES", "Id", new string[] {
                        "Id:Guid",
                        "TraceId:Guid",
                        "DatabaseId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceDatabasesDataTable GetData() {
            TraceDataSet.TraceDatabasesDataTable dataTable = new TraceDataSet.TraceDatabasesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceDatabasesDataTable GetDataById(global::System.Guid Id) {
            TraceDataSet.TraceDatabasesDataTable dataTable = new TraceDataSet.TraceDatabasesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceDatabasesDataTable GetDataByTraceId(global::System.Guid TraceId) {
            TraceDataSet.TraceDatabasesDataTable dataTable = new TraceDataSet.TraceDatabasesDataTable();
            this.Fill(dataTable, "TraceId = @TraceId", "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.TraceDatabasesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TraceFiltersTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceFiltersTableAdapter() : 
                base("TRACE_FILTERS", "Id", new string[] {
                        "Id:Guid",
                        "TraceId:Guid",
                        "LogicalOperator:int",
                        "EventColumnId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceFiltersDataTable GetData() {
            TraceDataSet.TraceFiltersDataTable dataTable = new TraceDataSet.TraceFiltersDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceFiltersDataTable GetDataById(global::System.Guid Id) {
            TraceDataSet.TraceFiltersDataTable dataTable = new TraceDataSet.TraceFiltersDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceFiltersDataTable GetDataByTraceId(global::System.Guid TraceId) {
            TraceDataSet.TraceFiltersDataTable dataTable = new TraceDataSet.TraceFiltersDataTable();
            this.Fill(dataTable, "TraceId = @TraceId", "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.TraceFiltersDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TraceProfilerEventsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceProfilerEventsTableAdapter() : 
                base("TRACE_PROFILER_EVENTS", "Id", new string[] {
                        "Id:Guid",
                        "TraceId:Guid",
                        "ProfilerEventDefinitionId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceProfilerEventsDataTable GetData() {
            TraceDataSet.TraceProfilerEventsDataTable dataTable = new TraceDataSet.TraceProfilerEventsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceProfilerEventsDataTable GetDataById(global::System.Guid Id) {
            TraceDataSet.TraceProfilerEventsDataTable dataTable = new TraceDataSet.TraceProfilerEventsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceProfilerEventsDataTable GetDataByTraceId(global::System.Guid TraceId) {
            TraceDataSet.TraceProfilerEventsDataTable dataTable = new TraceDataSet.TraceProfilerEventsDataTable();
            this.Fill(dataTable, "TraceId = @TraceId", "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.TraceProfilerEventsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TraceSchedulesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceSchedulesTableAdapter() : 
                base("TRACE_SCHEDULES", "Id", new string[] {
                        "Id:Guid",
                        "TraceId:Guid",
                        "Active:bool",
                        "FromTime:DateTime",
                        "ToTime:DateTime",
                        "StartDate:DateTime",
                        "EndDate:DateTime",
                        "RepeatPeriod:int",
                        "RepeatMask:int",
                        "ScheduleInterval:int"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceSchedulesDataTable GetData() {
            TraceDataSet.TraceSchedulesDataTable dataTable = new TraceDataSet.TraceSchedulesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceSchedulesDataTable GetDataById(global::System.Guid Id) {
            TraceDataSet.TraceSchedulesDataTable dataTable = new TraceDataSet.TraceSchedulesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceSchedulesDataTable GetDataByTraceId(global::System.Guid TraceId) {
            TraceDataSet.TraceSchedulesDataTable dataTable = new TraceDataSet.TraceSchedulesDataTable();
            this.Fill(dataTable, "TraceId = @TraceId", "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.TraceSchedulesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TraceSqlServersTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceSqlServersTableAdapter() : 
                base("TRACE_SQL_SERVERS", "ID", new string[] {
                        "ID:Guid",
                        "TraceId:Guid",
                        "SqlServerId:Guid",
                        "Status:int",
                        "LastRun:DateTime",
                        "LoadIntervalInSeconds:int",
                        "LastLoadDataTime:DateTime"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceSqlServersDataTable GetData() {
            TraceDataSet.TraceSqlServersDataTable dataTable = new TraceDataSet.TraceSqlServersDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceSqlServersDataTable GetDataById(global::System.Guid ID) {
            TraceDataSet.TraceSqlServersDataTable dataTable = new TraceDataSet.TraceSqlServersDataTable();
            this.Fill(dataTable, "ID = @ID", "@ID", ID);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceSqlServersDataTable GetDataByTraceId(global::System.Guid TraceId) {
            TraceDataSet.TraceSqlServersDataTable dataTable = new TraceDataSet.TraceSqlServersDataTable();
            this.Fill(dataTable, "TraceId = @TraceId", "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.TraceSqlServersDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TraceFilterItemsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceFilterItemsTableAdapter() : 
                base("TRACE_FILTER_ITEMS", "Id", new string[] {
                        "Id:Guid",
                        "TraceFilterId:Guid",
                        "Value:string",
                        "ComparisonOperator:int"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceFilterItemsDataTable GetData() {
            TraceDataSet.TraceFilterItemsDataTable dataTable = new TraceDataSet.TraceFilterItemsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceFilterItemsDataTable GetDataById(global::System.Guid Id) {
            TraceDataSet.TraceFilterItemsDataTable dataTable = new TraceDataSet.TraceFilterItemsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceFilterItemsDataTable GetDataByTraceFilterId(global::System.Guid TraceFilterId) {
            TraceDataSet.TraceFilterItemsDataTable dataTable = new TraceDataSet.TraceFilterItemsDataTable();
            this.Fill(dataTable, "TraceFilterId = @TraceFilterId", "@TraceFilterId", TraceFilterId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.TraceFilterItemsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TraceProfilerEventColumnsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceProfilerEventColumnsTableAdapter() : 
                base("TRACE_PROFILER_EVENT_COLUMNS", "Id", new string[] {
                        "Id:Guid",
                        "TraceProfilerEventId:Guid",
                        "EventColumnId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceProfilerEventColumnsDataTable GetData() {
            TraceDataSet.TraceProfilerEventColumnsDataTable dataTable = new TraceDataSet.TraceProfilerEventColumnsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceProfilerEventColumnsDataTable GetDataById(global::System.Guid Id) {
            TraceDataSet.TraceProfilerEventColumnsDataTable dataTable = new TraceDataSet.TraceProfilerEventColumnsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.TraceProfilerEventColumnsDataTable GetDataByTraceProfilerEventId(global::System.Guid TraceProfilerEventId) {
            TraceDataSet.TraceProfilerEventColumnsDataTable dataTable = new TraceDataSet.TraceProfilerEventColumnsDataTable();
            this.Fill(dataTable, "TraceProfilerEventId = @TraceProfilerEventId", "@TraceProfilerEventId", TraceProfilerEventId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.TraceProfilerEventColumnsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlTracesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlTracesTableAdapter() : 
                base("SQL_TRACES", "Id", new string[] {
                        "Id:Guid",
                        "TraceSqlServerId:Guid",
                        "SqlTraceId:int",
                        "TraceDataPath:string",
                        "StartScript:text",
                        "StopScript:text",
                        "ProfilerEventId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.SqlTracesDataTable GetData() {
            TraceDataSet.SqlTracesDataTable dataTable = new TraceDataSet.SqlTracesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.SqlTracesDataTable GetDataById(global::System.Guid Id) {
            TraceDataSet.SqlTracesDataTable dataTable = new TraceDataSet.SqlTracesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.SqlTracesDataTable GetDataByTraceSqlServerId(global::System.Guid TraceSqlServerId) {
            TraceDataSet.SqlTracesDataTable dataTable = new TraceDataSet.SqlTracesDataTable();
            this.Fill(dataTable, "TraceSqlServerId = @TraceSqlServerId", "@TraceSqlServerId", TraceSqlServerId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.SqlTracesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RawTraceDataTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RawTraceDataTableAdapter() : 
                base("RAW_TRACE_DATA", "Id", new string[] {
                        "Id:Guid",
                        "TraceId:Guid",
                        "SqlServerId:Guid",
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
                        "EventName:string",
                        "ProfilerEventId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.RawTraceDataDataTable GetData() {
            TraceDataSet.RawTraceDataDataTable dataTable = new TraceDataSet.RawTraceDataDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.RawTraceDataDataTable GetDataById(global::System.Guid Id) {
            TraceDataSet.RawTraceDataDataTable dataTable = new TraceDataSet.RawTraceDataDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.RawTraceDataDataTable GetDataByTraceId(global::System.Guid TraceId) {
            TraceDataSet.RawTraceDataDataTable dataTable = new TraceDataSet.RawTraceDataDataTable();
            this.Fill(dataTable, "TraceId = @TraceId", "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual TraceDataSet.RawTraceDataDataTable GetFilteredTraceData(string ServerName, global::System.Nullable<global::System.DateTime> StartTime, global::System.Nullable<global::System.DateTime> EndTime, string LoginName, string TextData, string DatabaseName, global::System.Guid TraceId) {
            TraceDataSet.RawTraceDataDataTable dataTable = new TraceDataSet.RawTraceDataDataTable();
            this.Fill(dataTable, "(@ServerName IS NULL OR ServerName = @ServerName) AND (@StartTime IS NULL OR StartTime >= @StartTime) AND (@EndTime IS NULL OR StartTime <= @EndTime) AND (@LoginName IS NULL OR LoginName LIKE @LoginName) AND (@TextData IS NULL OR TextData LIKE @TextData) AND (@DatabaseName IS NULL OR DatabaseName = @DatabaseName) AND TraceId = @TraceId", "@ServerName", ServerName, "@StartTime", StartTime, "@EndTime", EndTime, "@LoginName", LoginName, "@TextData", TextData, "@DatabaseName", DatabaseName, "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int DeleteForTrace(global::System.Guid TraceId) {
            return this.ExecuteNonQuery("DELETE FROM RAW_TRACE_DATA WHERE TraceId = @TraceId", "@TraceId", TraceId);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual object CountForTraceSqlServer(global::System.Guid TraceId, global::System.Guid SqlServerId) {
            return this.ExecuteScalar("SELECT COUNT(*) FROM RAW_TRACE_DATA WHERE TraceId = @TraceId AND SqlServerId = @SqlServerId", "@TraceId", TraceId, "@SqlServerId", SqlServerId);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(TraceDataSet.RawTraceDataDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
}

#pragma warning restore 1591
