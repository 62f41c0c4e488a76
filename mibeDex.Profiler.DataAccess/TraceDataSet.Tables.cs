// Typed DataSet TraceDataSet: the tables, rows and columns the profiler SDK uses, written as plain code
// in the form of the generated *.Designer.cs fragments beside it (no .xsd designer runs here).
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess {
    
    
    public partial class TraceDataSet : global::System.Data.DataSet {
        
        private TracesDataTable tableTraces;
        
        private TraceDatabasesDataTable tableTraceDatabases;
        
        private TraceFiltersDataTable tableTraceFilters;
        
        private TraceProfilerEventsDataTable tableTraceProfilerEvents;
        
        private TraceSchedulesDataTable tableTraceSchedules;
        
        private TraceSqlServersDataTable tableTraceSqlServers;
        
        private TraceFilterItemsDataTable tableTraceFilterItems;
        
        private TraceProfilerEventColumnsDataTable tableTraceProfilerEventColumns;
        
        private SqlTracesDataTable tableSqlTraces;
        
        private RawTraceDataDataTable tableRawTraceData;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TracesDataTable Traces {
            get {
                return this.tableTraces;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceDatabasesDataTable TraceDatabases {
            get {
                return this.tableTraceDatabases;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceFiltersDataTable TraceFilters {
            get {
                return this.tableTraceFilters;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceProfilerEventsDataTable TraceProfilerEvents {
            get {
                return this.tableTraceProfilerEvents;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceSchedulesDataTable TraceSchedules {
            get {
                return this.tableTraceSchedules;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceSqlServersDataTable TraceSqlServers {
            get {
                return this.tableTraceSqlServers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceFilterItemsDataTable TraceFilterItems {
            get {
                return this.tableTraceFilterItems;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TraceProfilerEventColumnsDataTable TraceProfilerEventColumns {
            get {
                return this.tableTraceProfilerEventColumns;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlTracesDataTable SqlTraces {
            get {
                return this.tableSqlTraces;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RawTraceDataDataTable RawTraceData {
            get {
                return this.tableRawTraceData;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "TraceDataSet";
            this.Namespace = "http://tempuri.org/TraceDataSet.xsd";
            this.tableTraces = new TracesDataTable();
            base.Tables.Add(this.tableTraces);
            this.tableTraceDatabases = new TraceDatabasesDataTable();
            base.Tables.Add(this.tableTraceDatabases);
            this.tableTraceFilters = new TraceFiltersDataTable();
            base.Tables.Add(this.tableTraceFilters);
            this.tableTraceProfilerEvents = new TraceProfilerEventsDataTable();
            base.Tables.Add(this.tableTraceProfilerEvents);
            this.tableTraceSchedules = new TraceSchedulesDataTable();
            base.Tables.Add(this.tableTraceSchedules);
            this.tableTraceSqlServers = new TraceSqlServersDataTable();
            base.Tables.Add(this.tableTraceSqlServers);
            this.tableTraceFilterItems = new TraceFilterItemsDataTable();
            base.Tables.Add(this.tableTraceFilterItems);
            this.tableTraceProfilerEventColumns = new TraceProfilerEventColumnsDataTable();
            base.Tables.Add(this.tableTraceProfilerEventColumns);
            this.tableSqlTraces = new SqlTracesDataTable();
            base.Tables.Add(this.tableSqlTraces);
            this.tableRawTraceData = new RawTraceDataDataTable();
            base.Tables.Add(this.tableRawTraceData);
        }
        
        [global::System.Serializable()]
        public partial class TracesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnCreatedBy;
            private global::System.Data.DataColumn columnDateCreated;
            private global::System.Data.DataColumn columnActive;
            private global::System.Data.DataColumn columnStatus;
            private global::System.Data.DataColumn columnMaxFileSize;
            private global::System.Data.DataColumn columnMaxFileCount;
            private global::System.Data.DataColumn columnLoadInterval;
            private global::System.Data.DataColumn columnLastRun;
            private global::System.Data.DataColumn columnLastLoadedData;
            private global::System.Data.DataColumn columnStartedFromSchedule;
            private global::System.Data.DataColumn columnIncludeNullDatabaseName;
            private global::System.Data.DataColumn columnAutomaticallyDeleteTraceFiles;
            private global::System.Data.DataColumn columnTotalRowsFromDb;
            private global::System.Data.DataColumn columnIsServerLevelTrace;
            private global::System.Data.DataColumn columnLoadTraceFilesDirectlyToProfilerDb;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TracesDataTable() {
                this.TableName = "Traces";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateCreatedColumn {
                get {
                    return this.columnDateCreated;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ActiveColumn {
                get {
                    return this.columnActive;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StatusColumn {
                get {
                    return this.columnStatus;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxFileSizeColumn {
                get {
                    return this.columnMaxFileSize;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxFileCountColumn {
                get {
                    return this.columnMaxFileCount;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoadIntervalColumn {
                get {
                    return this.columnLoadInterval;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastRunColumn {
                get {
                    return this.columnLastRun;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastLoadedDataColumn {
                get {
                    return this.columnLastLoadedData;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StartedFromScheduleColumn {
                get {
                    return this.columnStartedFromSchedule;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IncludeNullDatabaseNameColumn {
                get {
                    return this.columnIncludeNullDatabaseName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutomaticallyDeleteTraceFilesColumn {
                get {
                    return this.columnAutomaticallyDeleteTraceFiles;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalRowsFromDbColumn {
                get {
                    return this.columnTotalRowsFromDb;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsServerLevelTraceColumn {
                get {
                    return this.columnIsServerLevelTrace;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoadTraceFilesDirectlyToProfilerDbColumn {
                get {
                    return this.columnLoadTraceFilesDirectlyToProfilerDb;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TracesRow this[int index] {
                get {
                    return ((TracesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TracesDataTable cln = ((TracesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TracesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnDateCreated = base.Columns["DateCreated"];
                this.columnActive = base.Columns["Active"];
                this.columnStatus = base.Columns["Status"];
                this.columnMaxFileSize = base.Columns["MaxFileSize"];
                this.columnMaxFileCount = base.Columns["MaxFileCount"];
                this.columnLoadInterval = base.Columns["LoadInterval"];
                this.columnLastRun = base.Columns["LastRun"];
                this.columnLastLoadedData = base.Columns["LastLoadedData"];
                this.columnStartedFromSchedule = base.Columns["StartedFromSchedule"];
                this.columnIncludeNullDatabaseName = base.Columns["IncludeNullDatabaseName"];
                this.columnAutomaticallyDeleteTraceFiles = base.Columns["AutomaticallyDeleteTraceFiles"];
                this.columnTotalRowsFromDb = base.Columns["TotalRowsFromDb"];
                this.columnIsServerLevelTrace = base.Columns["IsServerLevelTrace"];
                this.columnLoadTraceFilesDirectlyToProfilerDb = base.Columns["LoadTraceFilesDirectlyToProfilerDb"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnDateCreated = new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateCreated);
                this.columnActive = new global::System.Data.DataColumn("Active", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActive);
                this.columnStatus = new global::System.Data.DataColumn("Status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatus);
                this.columnMaxFileSize = new global::System.Data.DataColumn("MaxFileSize", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxFileSize);
                this.columnMaxFileCount = new global::System.Data.DataColumn("MaxFileCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxFileCount);
                this.columnLoadInterval = new global::System.Data.DataColumn("LoadInterval", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoadInterval);
                this.columnLastRun = new global::System.Data.DataColumn("LastRun", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastRun);
                this.columnLastLoadedData = new global::System.Data.DataColumn("LastLoadedData", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastLoadedData);
                this.columnStartedFromSchedule = new global::System.Data.DataColumn("StartedFromSchedule", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStartedFromSchedule);
                this.columnIncludeNullDatabaseName = new global::System.Data.DataColumn("IncludeNullDatabaseName", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIncludeNullDatabaseName);
                this.columnAutomaticallyDeleteTraceFiles = new global::System.Data.DataColumn("AutomaticallyDeleteTraceFiles", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutomaticallyDeleteTraceFiles);
                this.columnTotalRowsFromDb = new global::System.Data.DataColumn("TotalRowsFromDb", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalRowsFromDb);
                this.columnIsServerLevelTrace = new global::System.Data.DataColumn("IsServerLevelTrace", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsServerLevelTrace);
                this.columnLoadTraceFilesDirectlyToProfilerDb = new global::System.Data.DataColumn("LoadTraceFilesDirectlyToProfilerDb", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoadTraceFilesDirectlyToProfilerDb);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnCreatedBy.AllowDBNull = false;
                this.columnDateCreated.AllowDBNull = false;
                this.columnActive.AllowDBNull = false;
                this.columnStatus.AllowDBNull = false;
                this.columnMaxFileSize.AllowDBNull = false;
                this.columnMaxFileCount.AllowDBNull = false;
                this.columnLoadInterval.AllowDBNull = false;
                this.columnStartedFromSchedule.AllowDBNull = false;
                this.columnIncludeNullDatabaseName.AllowDBNull = false;
                this.columnAutomaticallyDeleteTraceFiles.AllowDBNull = false;
                this.columnTotalRowsFromDb.AllowDBNull = false;
                this.columnIsServerLevelTrace.AllowDBNull = false;
                this.columnLoadTraceFilesDirectlyToProfilerDb.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TracesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TracesRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class TraceDatabasesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnTraceId;
            private global::System.Data.DataColumn columnDatabaseId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceDatabasesDataTable() {
                this.TableName = "TraceDatabases";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TraceIdColumn {
                get {
                    return this.columnTraceId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DatabaseIdColumn {
                get {
                    return this.columnDatabaseId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceDatabasesRow this[int index] {
                get {
                    return ((TraceDatabasesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TraceDatabasesDataTable cln = ((TraceDatabasesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TraceDatabasesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnTraceId = base.Columns["TraceId"];
                this.columnDatabaseId = base.Columns["DatabaseId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnTraceId = new global::System.Data.DataColumn("TraceId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceId);
                this.columnDatabaseId = new global::System.Data.DataColumn("DatabaseId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatabaseId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnTraceId.AllowDBNull = false;
                this.columnDatabaseId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TraceDatabasesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TraceDatabasesRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class TraceFiltersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnTraceId;
            private global::System.Data.DataColumn columnLogicalOperator;
            private global::System.Data.DataColumn columnEventColumnId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceFiltersDataTable() {
                this.TableName = "TraceFilters";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TraceIdColumn {
                get {
                    return this.columnTraceId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LogicalOperatorColumn {
                get {
                    return this.columnLogicalOperator;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EventColumnIdColumn {
                get {
                    return this.columnEventColumnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceFiltersRow this[int index] {
                get {
                    return ((TraceFiltersRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TraceFiltersDataTable cln = ((TraceFiltersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TraceFiltersDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnTraceId = base.Columns["TraceId"];
                this.columnLogicalOperator = base.Columns["LogicalOperator"];
                this.columnEventColumnId = base.Columns["EventColumnId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnTraceId = new global::System.Data.DataColumn("TraceId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceId);
                this.columnLogicalOperator = new global::System.Data.DataColumn("LogicalOperator", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLogicalOperator);
                this.columnEventColumnId = new global::System.Data.DataColumn("EventColumnId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventColumnId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnTraceId.AllowDBNull = false;
                this.columnLogicalOperator.AllowDBNull = false;
                this.columnEventColumnId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TraceFiltersRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TraceFiltersRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class TraceProfilerEventsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnTraceId;
            private global::System.Data.DataColumn columnProfilerEventDefinitionId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceProfilerEventsDataTable() {
                this.TableName = "TraceProfilerEvents";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TraceIdColumn {
                get {
                    return this.columnTraceId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProfilerEventDefinitionIdColumn {
                get {
                    return this.columnProfilerEventDefinitionId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceProfilerEventsRow this[int index] {
                get {
                    return ((TraceProfilerEventsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TraceProfilerEventsDataTable cln = ((TraceProfilerEventsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TraceProfilerEventsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnTraceId = base.Columns["TraceId"];
                this.columnProfilerEventDefinitionId = base.Columns["ProfilerEventDefinitionId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnTraceId = new global::System.Data.DataColumn("TraceId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceId);
                this.columnProfilerEventDefinitionId = new global::System.Data.DataColumn("ProfilerEventDefinitionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerEventDefinitionId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnTraceId.AllowDBNull = false;
                this.columnProfilerEventDefinitionId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TraceProfilerEventsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TraceProfilerEventsRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class TraceSchedulesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnTraceId;
            private global::System.Data.DataColumn columnActive;
            private global::System.Data.DataColumn columnFromTime;
            private global::System.Data.DataColumn columnToTime;
            private global::System.Data.DataColumn columnStartDate;
            private global::System.Data.DataColumn columnEndDate;
            private global::System.Data.DataColumn columnRepeatPeriod;
            private global::System.Data.DataColumn columnRepeatMask;
            private global::System.Data.DataColumn columnScheduleInterval;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceSchedulesDataTable() {
                this.TableName = "TraceSchedules";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TraceIdColumn {
                get {
                    return this.columnTraceId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ActiveColumn {
                get {
                    return this.columnActive;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FromTimeColumn {
                get {
                    return this.columnFromTime;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ToTimeColumn {
                get {
                    return this.columnToTime;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StartDateColumn {
                get {
                    return this.columnStartDate;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EndDateColumn {
                get {
                    return this.columnEndDate;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RepeatPeriodColumn {
                get {
                    return this.columnRepeatPeriod;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RepeatMaskColumn {
                get {
                    return this.columnRepeatMask;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ScheduleIntervalColumn {
                get {
                    return this.columnScheduleInterval;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceSchedulesRow this[int index] {
                get {
                    return ((TraceSchedulesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TraceSchedulesDataTable cln = ((TraceSchedulesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TraceSchedulesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnTraceId = base.Columns["TraceId"];
                this.columnActive = base.Columns["Active"];
                this.columnFromTime = base.Columns["FromTime"];
                this.columnToTime = base.Columns["ToTime"];
                this.columnStartDate = base.Columns["StartDate"];
                this.columnEndDate = base.Columns["EndDate"];
                this.columnRepeatPeriod = base.Columns["RepeatPeriod"];
                this.columnRepeatMask = base.Columns["RepeatMask"];
                this.columnScheduleInterval = base.Columns["ScheduleInterval"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnTraceId = new global::System.Data.DataColumn("TraceId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceId);
                this.columnActive = new global::System.Data.DataColumn("Active", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActive);
                this.columnFromTime = new global::System.Data.DataColumn("FromTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFromTime);
                this.columnToTime = new global::System.Data.DataColumn("ToTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnToTime);
                this.columnStartDate = new global::System.Data.DataColumn("StartDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStartDate);
                this.columnEndDate = new global::System.Data.DataColumn("EndDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEndDate);
                this.columnRepeatPeriod = new global::System.Data.DataColumn("RepeatPeriod", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRepeatPeriod);
                this.columnRepeatMask = new global::System.Data.DataColumn("RepeatMask", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRepeatMask);
                this.columnScheduleInterval = new global::System.Data.DataColumn("ScheduleInterval", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnScheduleInterval);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnTraceId.AllowDBNull = false;
                this.columnActive.AllowDBNull = false;
                this.columnFromTime.AllowDBNull = false;
                this.columnToTime.AllowDBNull = false;
                this.columnStartDate.AllowDBNull = false;
                this.columnRepeatPeriod.AllowDBNull = false;
                this.columnRepeatMask.AllowDBNull = false;
                this.columnScheduleInterval.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TraceSchedulesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TraceSchedulesRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class TraceSqlServersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnID;
            private global::System.Data.DataColumn columnTraceId;
            private global::System.Data.DataColumn columnSqlServerId;
            private global::System.Data.DataColumn columnStatus;
            private global::System.Data.DataColumn columnLastRun;
            private global::System.Data.DataColumn columnLoadIntervalInSeconds;
            private global::System.Data.DataColumn columnLastLoadDataTime;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceSqlServersDataTable() {
                this.TableName = "TraceSqlServers";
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
            public global::System.Data.DataColumn TraceIdColumn {
                get {
                    return this.columnTraceId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlServerIdColumn {
                get {
                    return this.columnSqlServerId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StatusColumn {
                get {
                    return this.columnStatus;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastRunColumn {
                get {
                    return this.columnLastRun;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoadIntervalInSecondsColumn {
                get {
                    return this.columnLoadIntervalInSeconds;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastLoadDataTimeColumn {
                get {
                    return this.columnLastLoadDataTime;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceSqlServersRow this[int index] {
                get {
                    return ((TraceSqlServersRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TraceSqlServersDataTable cln = ((TraceSqlServersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TraceSqlServersDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnTraceId = base.Columns["TraceId"];
                this.columnSqlServerId = base.Columns["SqlServerId"];
                this.columnStatus = base.Columns["Status"];
                this.columnLastRun = base.Columns["LastRun"];
                this.columnLoadIntervalInSeconds = base.Columns["LoadIntervalInSeconds"];
                this.columnLastLoadDataTime = base.Columns["LastLoadDataTime"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnTraceId = new global::System.Data.DataColumn("TraceId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceId);
                this.columnSqlServerId = new global::System.Data.DataColumn("SqlServerId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlServerId);
                this.columnStatus = new global::System.Data.DataColumn("Status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatus);
                this.columnLastRun = new global::System.Data.DataColumn("LastRun", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastRun);
                this.columnLoadIntervalInSeconds = new global::System.Data.DataColumn("LoadIntervalInSeconds", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoadIntervalInSeconds);
                this.columnLastLoadDataTime = new global::System.Data.DataColumn("LastLoadDataTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastLoadDataTime);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AllowDBNull = false;
                this.columnTraceId.AllowDBNull = false;
                this.columnSqlServerId.AllowDBNull = false;
                this.columnStatus.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TraceSqlServersRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TraceSqlServersRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class TraceFilterItemsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnTraceFilterId;
            private global::System.Data.DataColumn columnValue;
            private global::System.Data.DataColumn columnComparisonOperator;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceFilterItemsDataTable() {
                this.TableName = "TraceFilterItems";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TraceFilterIdColumn {
                get {
                    return this.columnTraceFilterId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ComparisonOperatorColumn {
                get {
                    return this.columnComparisonOperator;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceFilterItemsRow this[int index] {
                get {
                    return ((TraceFilterItemsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TraceFilterItemsDataTable cln = ((TraceFilterItemsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TraceFilterItemsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnTraceFilterId = base.Columns["TraceFilterId"];
                this.columnValue = base.Columns["Value"];
                this.columnComparisonOperator = base.Columns["ComparisonOperator"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnTraceFilterId = new global::System.Data.DataColumn("TraceFilterId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceFilterId);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.columnComparisonOperator = new global::System.Data.DataColumn("ComparisonOperator", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComparisonOperator);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnTraceFilterId.AllowDBNull = false;
                this.columnValue.AllowDBNull = false;
                this.columnComparisonOperator.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TraceFilterItemsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TraceFilterItemsRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class TraceProfilerEventColumnsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnTraceProfilerEventId;
            private global::System.Data.DataColumn columnEventColumnId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceProfilerEventColumnsDataTable() {
                this.TableName = "TraceProfilerEventColumns";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TraceProfilerEventIdColumn {
                get {
                    return this.columnTraceProfilerEventId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EventColumnIdColumn {
                get {
                    return this.columnEventColumnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TraceProfilerEventColumnsRow this[int index] {
                get {
                    return ((TraceProfilerEventColumnsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TraceProfilerEventColumnsDataTable cln = ((TraceProfilerEventColumnsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TraceProfilerEventColumnsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnTraceProfilerEventId = base.Columns["TraceProfilerEventId"];
                this.columnEventColumnId = base.Columns["EventColumnId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnTraceProfilerEventId = new global::System.Data.DataColumn("TraceProfilerEventId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceProfilerEventId);
                this.columnEventColumnId = new global::System.Data.DataColumn("EventColumnId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventColumnId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnTraceProfilerEventId.AllowDBNull = false;
                this.columnEventColumnId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TraceProfilerEventColumnsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TraceProfilerEventColumnsRow);
            }
        }
        public partial class TraceProfilerEventColumnsRow : global::System.Data.DataRow {
            private TraceProfilerEventColumnsDataTable tableTraceProfilerEventColumns;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TraceProfilerEventColumnsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTraceProfilerEventColumns = ((TraceProfilerEventColumnsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableTraceProfilerEventColumns.IdColumn]));
                }
                set {
                    this[this.tableTraceProfilerEventColumns.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TraceProfilerEventId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceProfilerEventColumns.TraceProfilerEventIdColumn]));
                }
                set {
                    this[this.tableTraceProfilerEventColumns.TraceProfilerEventIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid EventColumnId {
                get {
                    return ((global::System.Guid)(this[this.tableTraceProfilerEventColumns.EventColumnIdColumn]));
                }
                set {
                    this[this.tableTraceProfilerEventColumns.EventColumnIdColumn] = value;
                }
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlTracesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnTraceSqlServerId;
            private global::System.Data.DataColumn columnSqlTraceId;
            private global::System.Data.DataColumn columnTraceDataPath;
            private global::System.Data.DataColumn columnStartScript;
            private global::System.Data.DataColumn columnStopScript;
            private global::System.Data.DataColumn columnProfilerEventId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlTracesDataTable() {
                this.TableName = "SqlTraces";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdColumn {
                get {
                    return this.columnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TraceSqlServerIdColumn {
                get {
                    return this.columnTraceSqlServerId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlTraceIdColumn {
                get {
                    return this.columnSqlTraceId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TraceDataPathColumn {
                get {
                    return this.columnTraceDataPath;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StartScriptColumn {
                get {
                    return this.columnStartScript;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StopScriptColumn {
                get {
                    return this.columnStopScript;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProfilerEventIdColumn {
                get {
                    return this.columnProfilerEventId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlTracesRow this[int index] {
                get {
                    return ((SqlTracesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlTracesDataTable cln = ((SqlTracesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlTracesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnTraceSqlServerId = base.Columns["TraceSqlServerId"];
                this.columnSqlTraceId = base.Columns["SqlTraceId"];
                this.columnTraceDataPath = base.Columns["TraceDataPath"];
                this.columnStartScript = base.Columns["StartScript"];
                this.columnStopScript = base.Columns["StopScript"];
                this.columnProfilerEventId = base.Columns["ProfilerEventId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnTraceSqlServerId = new global::System.Data.DataColumn("TraceSqlServerId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceSqlServerId);
                this.columnSqlTraceId = new global::System.Data.DataColumn("SqlTraceId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlTraceId);
                this.columnTraceDataPath = new global::System.Data.DataColumn("TraceDataPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceDataPath);
                this.columnStartScript = new global::System.Data.DataColumn("StartScript", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStartScript);
                this.columnStopScript = new global::System.Data.DataColumn("StopScript", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStopScript);
                this.columnProfilerEventId = new global::System.Data.DataColumn("ProfilerEventId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerEventId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnTraceSqlServerId.AllowDBNull = false;
                this.columnProfilerEventId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlTracesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlTracesRow);
            }
        }
        public partial class SqlTracesRow : global::System.Data.DataRow {
            private SqlTracesDataTable tableSqlTraces;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlTracesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlTraces = ((SqlTracesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableSqlTraces.IdColumn]));
                }
                set {
                    this[this.tableSqlTraces.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TraceSqlServerId {
                get {
                    return ((global::System.Guid)(this[this.tableSqlTraces.TraceSqlServerIdColumn]));
                }
                set {
                    this[this.tableSqlTraces.TraceSqlServerIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SqlTraceId {
                get {
                    try {
                        return ((int)(this[this.tableSqlTraces.SqlTraceIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SqlTraceId\' in table \'SqlTraces\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlTraces.SqlTraceIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSqlTraceIdNull() {
                return this.IsNull(this.tableSqlTraces.SqlTraceIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSqlTraceIdNull() {
                this[this.tableSqlTraces.SqlTraceIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TraceDataPath {
                get {
                    try {
                        return ((string)(this[this.tableSqlTraces.TraceDataPathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TraceDataPath\' in table \'SqlTraces\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlTraces.TraceDataPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTraceDataPathNull() {
                return this.IsNull(this.tableSqlTraces.TraceDataPathColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTraceDataPathNull() {
                this[this.tableSqlTraces.TraceDataPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StartScript {
                get {
                    try {
                        return ((string)(this[this.tableSqlTraces.StartScriptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StartScript\' in table \'SqlTraces\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlTraces.StartScriptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStartScriptNull() {
                return this.IsNull(this.tableSqlTraces.StartScriptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStartScriptNull() {
                this[this.tableSqlTraces.StartScriptColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StopScript {
                get {
                    try {
                        return ((string)(this[this.tableSqlTraces.StopScriptColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StopScript\' in table \'SqlTraces\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlTraces.StopScriptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStopScriptNull() {
                return this.IsNull(this.tableSqlTraces.StopScriptColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStopScriptNull() {
                this[this.tableSqlTraces.StopScriptColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ProfilerEventId {
                get {
                    return ((global::System.Guid)(this[this.tableSqlTraces.ProfilerEventIdColumn]));
                }
                set {
                    this[this.tableSqlTraces.ProfilerEventIdColumn] = value;
                }
            }
        }
        
        public partial class RawTraceDataDataTable {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RawTraceDataRow NewRawTraceDataRow() {
                return ((RawTraceDataRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnTraceId = new global::System.Data.DataColumn("TraceId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTraceId);
                this.columnSqlServerId = new global::System.Data.DataColumn("SqlServerId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlServerId);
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
                this.columnEventName = new global::System.Data.DataColumn("EventName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventName);
                this.columnProfilerEventId = new global::System.Data.DataColumn("ProfilerEventId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerEventId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnTraceId.AllowDBNull = false;
                this.columnSqlServerId.AllowDBNull = false;
                this.columnProfilerEventId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RawTraceDataRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(RawTraceDataRow);
            }
        }

        public delegate void RawTraceDataRowChangeEventHandler(object sender, RawTraceDataRowChangeEvent e);
        
        public class RawTraceDataRowChangeEvent : global::System.EventArgs {
            private RawTraceDataRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RawTraceDataRowChangeEvent(RawTraceDataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RawTraceDataRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        public partial class RawTraceDataRow : global::System.Data.DataRow {
            private RawTraceDataDataTable tableRawTraceData;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RawTraceDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRawTraceData = ((RawTraceDataDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableRawTraceData.IdColumn]));
                }
                set {
                    this[this.tableRawTraceData.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TraceId {
                get {
                    return ((global::System.Guid)(this[this.tableRawTraceData.TraceIdColumn]));
                }
                set {
                    this[this.tableRawTraceData.TraceIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SqlServerId {
                get {
                    return ((global::System.Guid)(this[this.tableRawTraceData.SqlServerIdColumn]));
                }
                set {
                    this[this.tableRawTraceData.SqlServerIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TextData {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.TextDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TextData\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.TextDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] BinaryData {
                get {
                    try {
                        return ((byte[])(this[this.tableRawTraceData.BinaryDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BinaryData\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.BinaryDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DatabaseID {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.DatabaseIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DatabaseID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.DatabaseIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long TransactionID {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.TransactionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TransactionID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.TransactionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LineNumber {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.LineNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LineNumber\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.LineNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NTUserName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.NTUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NTUserName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.NTUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NTDomainName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.NTDomainNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NTDomainName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.NTDomainNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HostName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.HostNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HostName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.HostNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ClientProcessID {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.ClientProcessIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientProcessID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ClientProcessIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApplicationName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.ApplicationNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ApplicationName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ApplicationNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LoginName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.LoginNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoginName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.LoginNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SPID {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.SPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.SPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Duration {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.DurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Duration\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.DurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime StartTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRawTraceData.StartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StartTime\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.StartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime EndTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRawTraceData.EndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EndTime\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.EndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Reads {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.ReadsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Reads\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ReadsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Writes {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.WritesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Writes\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.WritesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CPU {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.CPUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CPU\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.CPUColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Permissions {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.PermissionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Permissions\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.PermissionsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Severity {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.SeverityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Severity\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.SeverityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventSubClass {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.EventSubClassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventSubClass\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.EventSubClassColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ObjectID {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.ObjectIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ObjectID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ObjectIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Success {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.SuccessColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Success\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.SuccessColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IndexID {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.IndexIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IndexID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.IndexIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IntegerData {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.IntegerDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegerData\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.IntegerDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ServerName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.ServerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ServerName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ServerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventClass {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.EventClassColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventClass\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.EventClassColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ObjectType {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.ObjectTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ObjectType\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ObjectTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NestLevel {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.NestLevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NestLevel\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.NestLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int State {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Error {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.ErrorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Error\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ErrorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Mode {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.ModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Mode\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ModeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Handle {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.HandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Handle\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.HandleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ObjectName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.ObjectNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ObjectName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ObjectNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DatabaseName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.DatabaseNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DatabaseName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.DatabaseNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.FileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.FileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OwnerName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.OwnerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwnerName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.OwnerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RoleName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.RoleNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RoleName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.RoleNameColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
