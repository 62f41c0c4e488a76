#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TraceDataSet : global::System.Data.DataSet {
        public partial class RawTraceDataRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsXactSequenceNull() {
                return this.IsNull(this.tableRawTraceData.XactSequenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetXactSequenceNull() {
                this[this.tableRawTraceData.XactSequenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEventSequenceNull() {
                return this.IsNull(this.tableRawTraceData.EventSequenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEventSequenceNull() {
                this[this.tableRawTraceData.EventSequenceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBigintData1Null() {
                return this.IsNull(this.tableRawTraceData.BigintData1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBigintData1Null() {
                this[this.tableRawTraceData.BigintData1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBigintData2Null() {
                return this.IsNull(this.tableRawTraceData.BigintData2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBigintData2Null() {
                this[this.tableRawTraceData.BigintData2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGUIDNull() {
                return this.IsNull(this.tableRawTraceData.GUIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGUIDNull() {
                this[this.tableRawTraceData.GUIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegerData2Null() {
                return this.IsNull(this.tableRawTraceData.IntegerData2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegerData2Null() {
                this[this.tableRawTraceData.IntegerData2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsObjectID2Null() {
                return this.IsNull(this.tableRawTraceData.ObjectID2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetObjectID2Null() {
                this[this.tableRawTraceData.ObjectID2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNull() {
                return this.IsNull(this.tableRawTraceData.TypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypeNull() {
                this[this.tableRawTraceData.TypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnerIDNull() {
                return this.IsNull(this.tableRawTraceData.OwnerIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwnerIDNull() {
                this[this.tableRawTraceData.OwnerIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentNameNull() {
                return this.IsNull(this.tableRawTraceData.ParentNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentNameNull() {
                this[this.tableRawTraceData.ParentNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsSystemNull() {
                return this.IsNull(this.tableRawTraceData.IsSystemColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsSystemNull() {
                this[this.tableRawTraceData.IsSystemColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOffsetNull() {
                return this.IsNull(this.tableRawTraceData.OffsetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOffsetNull() {
                this[this.tableRawTraceData.OffsetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSourceDatabaseIDNull() {
                return this.IsNull(this.tableRawTraceData.SourceDatabaseIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSourceDatabaseIDNull() {
                this[this.tableRawTraceData.SourceDatabaseIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSqlHandleNull() {
                return this.IsNull(this.tableRawTraceData.SqlHandleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSqlHandleNull() {
                this[this.tableRawTraceData.SqlHandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSessionLoginNameNull() {
                return this.IsNull(this.tableRawTraceData.SessionLoginNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSessionLoginNameNull() {
                this[this.tableRawTraceData.SessionLoginNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlanHandleNull() {
                return this.IsNull(this.tableRawTraceData.PlanHandleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlanHandleNull() {
                this[this.tableRawTraceData.PlanHandleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEventNameNull() {
                return this.IsNull(this.tableRawTraceData.EventNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEventNameNull() {
                this[this.tableRawTraceData.EventNameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TraceDatabasesRow : global::System.Data.DataRow {
            
            private TraceDatabasesDataTable tableTraceDatabases;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TraceDatabasesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTraceDatabases = ((TraceDatabasesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableTraceDatabases.IdColumn]));
                }
                set {
                    this[this.tableTraceDatabases.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TraceId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceDatabases.TraceIdColumn]));
                }
                set {
                    this[this.tableTraceDatabases.TraceIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid DatabaseId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceDatabases.DatabaseIdColumn]));
                }
                set {
                    this[this.tableTraceDatabases.DatabaseIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TracesRow TracesRow {
                get {
                    return ((TracesRow)(this.GetParentRow(this.Table.ParentRelations["FK_TRACE_DATABASES_TRACES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TRACE_DATABASES_TRACES"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TraceFilterItemsRow : global::System.Data.DataRow {
            
            private TraceFilterItemsDataTable tableTraceFilterItems;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TraceFilterItemsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTraceFilterItems = ((TraceFilterItemsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableTraceFilterItems.IdColumn]));
                }
                set {
                    this[this.tableTraceFilterItems.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TraceFilterId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceFilterItems.TraceFilterIdColumn]));
                }
                set {
                    this[this.tableTraceFilterItems.TraceFilterIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    return ((string)(this[this.tableTraceFilterItems.ValueColumn]));
                }
                set {
                    this[this.tableTraceFilterItems.ValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComparisonOperator {
                get {
                    return ((int)(this[this.tableTraceFilterItems.ComparisonOperatorColumn]));
                }
                set {
                    this[this.tableTraceFilterItems.ComparisonOperatorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceFiltersRow TraceFiltersRow {
                get {
                    return ((TraceFiltersRow)(this.GetParentRow(this.Table.ParentRelations["FK_TRACE_FILTER_ITEMS_TRACE_FILTERS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TRACE_FILTER_ITEMS_TRACE_FILTERS"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TraceFiltersRow : global::System.Data.DataRow {
            
            private TraceFiltersDataTable tableTraceFilters;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TraceFiltersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTraceFilters = ((TraceFiltersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableTraceFilters.IdColumn]));
                }
                set {
                    this[this.tableTraceFilters.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TraceId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceFilters.TraceIdColumn]));
                }
                set {
                    this[this.tableTraceFilters.TraceIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LogicalOperator {
                get {
                    return ((int)(this[this.tableTraceFilters.LogicalOperatorColumn]));
                }
                set {
                    this[this.tableTraceFilters.LogicalOperatorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid EventColumnId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceFilters.EventColumnIdColumn]));
                }
                set {
                    this[this.tableTraceFilters.EventColumnIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TracesRow TracesRow {
                get {
                    return ((TracesRow)(this.GetParentRow(this.Table.ParentRelations["FK_TRACE_FILTERS_TRACES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TRACE_FILTERS_TRACES"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceFilterItemsRow[] GetTraceFilterItemsRows() {
                if ((this.Table.ChildRelations["FK_TRACE_FILTER_ITEMS_TRACE_FILTERS"] == null)) {
                    return new TraceFilterItemsRow[0];
                }
                else {
                    return ((TraceFilterItemsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TRACE_FILTER_ITEMS_TRACE_FILTERS"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TraceProfilerEventsRow : global::System.Data.DataRow {
            
            private TraceProfilerEventsDataTable tableTraceProfilerEvents;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TraceProfilerEventsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTraceProfilerEvents = ((TraceProfilerEventsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableTraceProfilerEvents.IdColumn]));
                }
                set {
                    this[this.tableTraceProfilerEvents.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TraceId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceProfilerEvents.TraceIdColumn]));
                }
                set {
                    this[this.tableTraceProfilerEvents.TraceIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ProfilerEventDefinitionId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceProfilerEvents.ProfilerEventDefinitionIdColumn]));
                }
                set {
                    this[this.tableTraceProfilerEvents.ProfilerEventDefinitionIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TracesRow TracesRow {
                get {
                    return ((TracesRow)(this.GetParentRow(this.Table.ParentRelations["FK_TRACE_PROFILER_EVENTS_TRACES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TRACE_PROFILER_EVENTS_TRACES"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceProfilerEventColumnsRow[] GetTraceProfilerEventColumnsRows() {
                if ((this.Table.ChildRelations["FK_TRACE_PROFILER_EVENT_COLUMNS_TRACE_PROFILER_EVENTS"] == null)) {
                    return new TraceProfilerEventColumnsRow[0];
                }
                else {
                    return ((TraceProfilerEventColumnsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_TRACE_PROFILER_EVENT_COLUMNS_TRACE_PROFILER_EVENTS"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TraceSchedulesRow : global::System.Data.DataRow {
            
            private TraceSchedulesDataTable tableTraceSchedules;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TraceSchedulesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTraceSchedules = ((TraceSchedulesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableTraceSchedules.IdColumn]));
                }
                set {
                    this[this.tableTraceSchedules.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TraceId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceSchedules.TraceIdColumn]));
                }
                set {
                    this[this.tableTraceSchedules.TraceIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Active {
                get {
                    return ((bool)(this[this.tableTraceSchedules.ActiveColumn]));
                }
                set {
                    this[this.tableTraceSchedules.ActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime FromTime {
                get {
                    return ((global::System.DateTime)(this[this.tableTraceSchedules.FromTimeColumn]));
                }
                set {
                    this[this.tableTraceSchedules.FromTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ToTime {
                get {
                    return ((global::System.DateTime)(this[this.tableTraceSchedules.ToTimeColumn]));
                }
                set {
                    this[this.tableTraceSchedules.ToTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime StartDate {
                get {
                    return ((global::System.DateTime)(this[this.tableTraceSchedules.StartDateColumn]));
                }
                set {
                    this[this.tableTraceSchedules.StartDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime EndDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTraceSchedules.EndDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EndDate\' in table \'TraceSchedules\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceSchedules.EndDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RepeatPeriod {
                get {
                    return ((int)(this[this.tableTraceSchedules.RepeatPeriodColumn]));
                }
                set {
                    this[this.tableTraceSchedules.RepeatPeriodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RepeatMask {
                get {
                    return ((int)(this[this.tableTraceSchedules.RepeatMaskColumn]));
                }
                set {
                    this[this.tableTraceSchedules.RepeatMaskColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ScheduleInterval {
                get {
                    return ((int)(this[this.tableTraceSchedules.ScheduleIntervalColumn]));
                }
                set {
                    this[this.tableTraceSchedules.ScheduleIntervalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TracesRow TracesRow {
                get {
                    return ((TracesRow)(this.GetParentRow(this.Table.ParentRelations["FK_TRACE_SCHEDULES_TRACES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TRACE_SCHEDULES_TRACES"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEndDateNull() {
                return this.IsNull(this.tableTraceSchedules.EndDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEndDateNull() {
                this[this.tableTraceSchedules.EndDateColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TraceSqlServersRow : global::System.Data.DataRow {
            
            private TraceSqlServersDataTable tableTraceSqlServers;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TraceSqlServersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTraceSqlServers = ((TraceSqlServersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableTraceSqlServers.IDColumn]));
                }
                set {
                    this[this.tableTraceSqlServers.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TraceId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceSqlServers.TraceIdColumn]));
                }
                set {
                    this[this.tableTraceSqlServers.TraceIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SqlServerId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceSqlServers.SqlServerIdColumn]));
                }
                set {
                    this[this.tableTraceSqlServers.SqlServerIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Status {
                get {
                    return ((int)(this[this.tableTraceSqlServers.StatusColumn]));
                }
                set {
                    this[this.tableTraceSqlServers.StatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastRun {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTraceSqlServers.LastRunColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastRun\' in table \'TraceSqlServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceSqlServers.LastRunColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LoadIntervalInSeconds {
                get {
                    try {
                        return ((int)(this[this.tableTraceSqlServers.LoadIntervalInSecondsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoadIntervalInSeconds\' in table \'TraceSqlServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceSqlServers.LoadIntervalInSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastLoadDataTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTraceSqlServers.LastLoadDataTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastLoadDataTime\' in table \'TraceSqlServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraceSqlServers.LastLoadDataTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TracesRow TracesRow {
                get {
                    return ((TracesRow)(this.GetParentRow(this.Table.ParentRelations["FK_TRACE_SQL_SERVERS_TRACES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TRACE_SQL_SERVERS_TRACES"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastRunNull() {
                return this.IsNull(this.tableTraceSqlServers.LastRunColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastRunNull() {
                this[this.tableTraceSqlServers.LastRunColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoadIntervalInSecondsNull() {
                return this.IsNull(this.tableTraceSqlServers.LoadIntervalInSecondsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoadIntervalInSecondsNull() {
                this[this.tableTraceSqlServers.LoadIntervalInSecondsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastLoadDataTimeNull() {
                return this.IsNull(this.tableTraceSqlServers.LastLoadDataTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastLoadDataTimeNull() {
                this[this.tableTraceSqlServers.LastLoadDataTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlTracesRow[] GetSqlTracesRows() {
                if ((this.Table.ChildRelations["FK_SQL_TRACES_TRACE_SQL_SERVERS"] == null)) {
                    return new SqlTracesRow[0];
                }
                else {
                    return ((SqlTracesRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_TRACES_TRACE_SQL_SERVERS"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TracesRow : global::System.Data.DataRow {
            
            private TracesDataTable tableTraces;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TracesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTraces = ((TracesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableTraces.IdColumn]));
                }
                set {
                    this[this.tableTraces.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableTraces.NameColumn]));
                }
                set {
                    this[this.tableTraces.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedBy {
                get {
                    return ((global::System.Guid)(this[this.tableTraces.CreatedByColumn]));
                }
                set {
                    this[this.tableTraces.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    return ((global::System.DateTime)(this[this.tableTraces.DateCreatedColumn]));
                }
                set {
                    this[this.tableTraces.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Active {
                get {
                    return ((bool)(this[this.tableTraces.ActiveColumn]));
                }
                set {
                    this[this.tableTraces.ActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Status {
                get {
                    return ((int)(this[this.tableTraces.StatusColumn]));
                }
                set {
                    this[this.tableTraces.StatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxFileSize {
                get {
                    return ((int)(this[this.tableTraces.MaxFileSizeColumn]));
                }
                set {
                    this[this.tableTraces.MaxFileSizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxFileCount {
                get {
                    return ((int)(this[this.tableTraces.MaxFileCountColumn]));
                }
                set {
                    this[this.tableTraces.MaxFileCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LoadInterval {
                get {
                    return ((int)(this[this.tableTraces.LoadIntervalColumn]));
                }
                set {
                    this[this.tableTraces.LoadIntervalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastRun {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTraces.LastRunColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastRun\' in table \'Traces\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraces.LastRunColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastLoadedData {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTraces.LastLoadedDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastLoadedData\' in table \'Traces\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTraces.LastLoadedDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool StartedFromSchedule {
                get {
                    return ((bool)(this[this.tableTraces.StartedFromScheduleColumn]));
                }
                set {
                    this[this.tableTraces.StartedFromScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IncludeNullDatabaseName {
                get {
                    return ((bool)(this[this.tableTraces.IncludeNullDatabaseNameColumn]));
                }
                set {
                    this[this.tableTraces.IncludeNullDatabaseNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutomaticallyDeleteTraceFiles {
                get {
                    return ((bool)(this[this.tableTraces.AutomaticallyDeleteTraceFilesColumn]));
                }
                set {
                    this[this.tableTraces.AutomaticallyDeleteTraceFilesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TotalRowsFromDb {
                get {
                    return ((int)(this[this.tableTraces.TotalRowsFromDbColumn]));
                }
                set {
                    this[this.tableTraces.TotalRowsFromDbColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServerLevelTrace {
                get {
                    return ((bool)(this[this.tableTraces.IsServerLevelTraceColumn]));
                }
                set {
                    this[this.tableTraces.IsServerLevelTraceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool LoadTraceFilesDirectlyToProfilerDb {
                get {
                    return ((bool)(this[this.tableTraces.LoadTraceFilesDirectlyToProfilerDbColumn]));
                }
                set {
                    this[this.tableTraces.LoadTraceFilesDirectlyToProfilerDbColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastRunNull() {
                return this.IsNull(this.tableTraces.LastRunColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastRunNull() {
                this[this.tableTraces.LastRunColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastLoadedDataNull() {
                return this.IsNull(this.tableTraces.LastLoadedDataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastLoadedDataNull() {
                this[this.tableTraces.LastLoadedDataColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
