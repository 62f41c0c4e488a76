// Typed DataSet EventDefinitionDataSet: the tables, rows and columns the profiler SDK uses, written as plain code
// in the form of the generated *.Designer.cs fragments beside it (no .xsd designer runs here).
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess {
    
    
    public partial class EventDefinitionDataSet : global::System.Data.DataSet {
        
        private EventColumnsDataTable tableEventColumns;
        
        private EventColumnSupportedOperatorsDataTable tableEventColumnSupportedOperators;
        
        private SqlEventColumnsDataTable tableSqlEventColumns;
        
        private SqlEventsDataTable tableSqlEvents;
        
        private SqlEventCategoriesDataTable tableSqlEventCategories;
        
        private ObjectTypesDataTable tableObjectTypes;
        
        private ProfilerEventDefinitionsDataTable tableProfilerEventDefinitions;
        
        private ProfilerEventDefinitionColumnsDataTable tableProfilerEventDefinitionColumns;
        
        private ProfilerEventDefinitionSqlEventsDataTable tableProfilerEventDefinitionSqlEvents;
        
        private ProfilerEventDefinitionSupportedObjectTypesDataTable tableProfilerEventDefinitionSupportedObjectTypes;
        
        private ProfilerEventDefinitionFiltersDataTable tableProfilerEventDefinitionFilters;
        
        private ProfilerEventDefinitionFilterItemsDataTable tableProfilerEventDefinitionFilterItems;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EventDefinitionDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EventColumnsDataTable EventColumns {
            get {
                return this.tableEventColumns;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EventColumnSupportedOperatorsDataTable EventColumnSupportedOperators {
            get {
                return this.tableEventColumnSupportedOperators;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlEventColumnsDataTable SqlEventColumns {
            get {
                return this.tableSqlEventColumns;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlEventsDataTable SqlEvents {
            get {
                return this.tableSqlEvents;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlEventCategoriesDataTable SqlEventCategories {
            get {
                return this.tableSqlEventCategories;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ObjectTypesDataTable ObjectTypes {
            get {
                return this.tableObjectTypes;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionsDataTable ProfilerEventDefinitions {
            get {
                return this.tableProfilerEventDefinitions;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionColumnsDataTable ProfilerEventDefinitionColumns {
            get {
                return this.tableProfilerEventDefinitionColumns;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionSqlEventsDataTable ProfilerEventDefinitionSqlEvents {
            get {
                return this.tableProfilerEventDefinitionSqlEvents;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionSupportedObjectTypesDataTable ProfilerEventDefinitionSupportedObjectTypes {
            get {
                return this.tableProfilerEventDefinitionSupportedObjectTypes;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionFiltersDataTable ProfilerEventDefinitionFilters {
            get {
                return this.tableProfilerEventDefinitionFilters;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionFilterItemsDataTable ProfilerEventDefinitionFilterItems {
            get {
                return this.tableProfilerEventDefinitionFilterItems;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "EventDefinitionDataSet";
            this.Namespace = "http://tempuri.org/EventDefinitionDataSet.xsd";
            this.tableEventColumns = new EventColumnsDataTable();
            base.Tables.Add(this.tableEventColumns);
            this.tableEventColumnSupportedOperators = new EventColumnSupportedOperatorsDataTable();
            base.Tables.Add(this.tableEventColumnSupportedOperators);
            this.tableSqlEventColumns = new SqlEventColumnsDataTable();
            base.Tables.Add(this.tableSqlEventColumns);
            this.tableSqlEvents = new SqlEventsDataTable();
            base.Tables.Add(this.tableSqlEvents);
            this.tableSqlEventCategories = new SqlEventCategoriesDataTable();
            base.Tables.Add(this.tableSqlEventCategories);
            this.tableObjectTypes = new ObjectTypesDataTable();
            base.Tables.Add(this.tableObjectTypes);
            this.tableProfilerEventDefinitions = new ProfilerEventDefinitionsDataTable();
            base.Tables.Add(this.tableProfilerEventDefinitions);
            this.tableProfilerEventDefinitionColumns = new ProfilerEventDefinitionColumnsDataTable();
            base.Tables.Add(this.tableProfilerEventDefinitionColumns);
            this.tableProfilerEventDefinitionSqlEvents = new ProfilerEventDefinitionSqlEventsDataTable();
            base.Tables.Add(this.tableProfilerEventDefinitionSqlEvents);
            this.tableProfilerEventDefinitionSupportedObjectTypes = new ProfilerEventDefinitionSupportedObjectTypesDataTable();
            base.Tables.Add(this.tableProfilerEventDefinitionSupportedObjectTypes);
            this.tableProfilerEventDefinitionFilters = new ProfilerEventDefinitionFiltersDataTable();
            base.Tables.Add(this.tableProfilerEventDefinitionFilters);
            this.tableProfilerEventDefinitionFilterItems = new ProfilerEventDefinitionFilterItemsDataTable();
            base.Tables.Add(this.tableProfilerEventDefinitionFilterItems);
        }
        
        [global::System.Serializable()]
        public partial class EventColumnsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private global::System.Data.DataColumn columnDescription;
            private global::System.Data.DataColumn columnDataTypeName;
            private global::System.Data.DataColumn columnCommon;
            private global::System.Data.DataColumn columnPriority;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventColumnsDataTable() {
                this.TableName = "EventColumns";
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
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataTypeNameColumn {
                get {
                    return this.columnDataTypeName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommonColumn {
                get {
                    return this.columnCommon;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PriorityColumn {
                get {
                    return this.columnPriority;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventColumnsRow this[int index] {
                get {
                    return ((EventColumnsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                EventColumnsDataTable cln = ((EventColumnsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EventColumnsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
                this.columnDescription = base.Columns["Description"];
                this.columnDataTypeName = base.Columns["DataTypeName"];
                this.columnCommon = base.Columns["Common"];
                this.columnPriority = base.Columns["Priority"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnDataTypeName = new global::System.Data.DataColumn("DataTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataTypeName);
                this.columnCommon = new global::System.Data.DataColumn("Common", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommon);
                this.columnPriority = new global::System.Data.DataColumn("Priority", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriority);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnValue.AllowDBNull = false;
                this.columnCommon.AllowDBNull = false;
                this.columnPriority.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EventColumnsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(EventColumnsRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class EventColumnSupportedOperatorsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnEventColumnId;
            private global::System.Data.DataColumn columnSqlServerVersionId;
            private global::System.Data.DataColumn columnSqlComparisonOperator;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventColumnSupportedOperatorsDataTable() {
                this.TableName = "EventColumnSupportedOperators";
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
            public global::System.Data.DataColumn EventColumnIdColumn {
                get {
                    return this.columnEventColumnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlServerVersionIdColumn {
                get {
                    return this.columnSqlServerVersionId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlComparisonOperatorColumn {
                get {
                    return this.columnSqlComparisonOperator;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventColumnSupportedOperatorsRow this[int index] {
                get {
                    return ((EventColumnSupportedOperatorsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                EventColumnSupportedOperatorsDataTable cln = ((EventColumnSupportedOperatorsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EventColumnSupportedOperatorsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnEventColumnId = base.Columns["EventColumnId"];
                this.columnSqlServerVersionId = base.Columns["SqlServerVersionId"];
                this.columnSqlComparisonOperator = base.Columns["SqlComparisonOperator"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnEventColumnId = new global::System.Data.DataColumn("EventColumnId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventColumnId);
                this.columnSqlServerVersionId = new global::System.Data.DataColumn("SqlServerVersionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlServerVersionId);
                this.columnSqlComparisonOperator = new global::System.Data.DataColumn("SqlComparisonOperator", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlComparisonOperator);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnEventColumnId.AllowDBNull = false;
                this.columnSqlServerVersionId.AllowDBNull = false;
                this.columnSqlComparisonOperator.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EventColumnSupportedOperatorsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(EventColumnSupportedOperatorsRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlEventColumnsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnEventColumnId;
            private global::System.Data.DataColumn columnSqlEventId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventColumnsDataTable() {
                this.TableName = "SqlEventColumns";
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
            public global::System.Data.DataColumn EventColumnIdColumn {
                get {
                    return this.columnEventColumnId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlEventIdColumn {
                get {
                    return this.columnSqlEventId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventColumnsRow this[int index] {
                get {
                    return ((SqlEventColumnsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlEventColumnsDataTable cln = ((SqlEventColumnsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlEventColumnsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnEventColumnId = base.Columns["EventColumnId"];
                this.columnSqlEventId = base.Columns["SqlEventId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnEventColumnId = new global::System.Data.DataColumn("EventColumnId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventColumnId);
                this.columnSqlEventId = new global::System.Data.DataColumn("SqlEventId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlEventId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnEventColumnId.AllowDBNull = false;
                this.columnSqlEventId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlEventColumnsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlEventColumnsRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlEventsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnSqlEventCategoryId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            private global::System.Data.DataColumn columnDescription;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventsDataTable() {
                this.TableName = "SqlEvents";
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
            public global::System.Data.DataColumn SqlEventCategoryIdColumn {
                get {
                    return this.columnSqlEventCategoryId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventsRow this[int index] {
                get {
                    return ((SqlEventsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlEventsDataTable cln = ((SqlEventsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlEventsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnSqlEventCategoryId = base.Columns["SqlEventCategoryId"];
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
                this.columnDescription = base.Columns["Description"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnSqlEventCategoryId = new global::System.Data.DataColumn("SqlEventCategoryId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlEventCategoryId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnSqlEventCategoryId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnValue.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlEventsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlEventsRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlEventCategoriesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnDescription;
            private global::System.Data.DataColumn columnValue;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventCategoriesDataTable() {
                this.TableName = "SqlEventCategories";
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
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventCategoriesRow this[int index] {
                get {
                    return ((SqlEventCategoriesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlEventCategoriesDataTable cln = ((SqlEventCategoriesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlEventCategoriesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlEventCategoriesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlEventCategoriesRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class ObjectTypesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnValue;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnEventColumnId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ObjectTypesDataTable() {
                this.TableName = "ObjectTypes";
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
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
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
            public ObjectTypesRow this[int index] {
                get {
                    return ((ObjectTypesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ObjectTypesDataTable cln = ((ObjectTypesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ObjectTypesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnValue = base.Columns["Value"];
                this.columnName = base.Columns["Name"];
                this.columnEventColumnId = base.Columns["EventColumnId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnEventColumnId = new global::System.Data.DataColumn("EventColumnId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventColumnId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnValue.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnEventColumnId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ObjectTypesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ObjectTypesRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class ProfilerEventDefinitionsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnDescription;
            private global::System.Data.DataColumn columnProfilerEventCategoryId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionsDataTable() {
                this.TableName = "ProfilerEventDefinitions";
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
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProfilerEventCategoryIdColumn {
                get {
                    return this.columnProfilerEventCategoryId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionsRow this[int index] {
                get {
                    return ((ProfilerEventDefinitionsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ProfilerEventDefinitionsDataTable cln = ((ProfilerEventDefinitionsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProfilerEventDefinitionsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnProfilerEventCategoryId = base.Columns["ProfilerEventCategoryId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnProfilerEventCategoryId = new global::System.Data.DataColumn("ProfilerEventCategoryId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerEventCategoryId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnProfilerEventCategoryId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProfilerEventDefinitionsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProfilerEventDefinitionsRow);
            }
        }
        public partial class ProfilerEventDefinitionsRow : global::System.Data.DataRow {
            private ProfilerEventDefinitionsDataTable tableProfilerEventDefinitions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProfilerEventDefinitionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProfilerEventDefinitions = ((ProfilerEventDefinitionsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitions.IdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitions.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableProfilerEventDefinitions.NameColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitions.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableProfilerEventDefinitions.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'ProfilerEventDefinitions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableProfilerEventDefinitions.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableProfilerEventDefinitions.DescriptionColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableProfilerEventDefinitions.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ProfilerEventCategoryId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitions.ProfilerEventCategoryIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitions.ProfilerEventCategoryIdColumn] = value;
                }
            }
        }
        
        [global::System.Serializable()]
        public partial class ProfilerEventDefinitionColumnsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnProfilerEventDefinitionId;
            private global::System.Data.DataColumn columnEventColumnId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionColumnsDataTable() {
                this.TableName = "ProfilerEventDefinitionColumns";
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
            public global::System.Data.DataColumn ProfilerEventDefinitionIdColumn {
                get {
                    return this.columnProfilerEventDefinitionId;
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
            public ProfilerEventDefinitionColumnsRow this[int index] {
                get {
                    return ((ProfilerEventDefinitionColumnsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ProfilerEventDefinitionColumnsDataTable cln = ((ProfilerEventDefinitionColumnsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProfilerEventDefinitionColumnsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProfilerEventDefinitionId = base.Columns["ProfilerEventDefinitionId"];
                this.columnEventColumnId = base.Columns["EventColumnId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnProfilerEventDefinitionId = new global::System.Data.DataColumn("ProfilerEventDefinitionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerEventDefinitionId);
                this.columnEventColumnId = new global::System.Data.DataColumn("EventColumnId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventColumnId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnProfilerEventDefinitionId.AllowDBNull = false;
                this.columnEventColumnId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProfilerEventDefinitionColumnsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProfilerEventDefinitionColumnsRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class ProfilerEventDefinitionSqlEventsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnProfilerEventDefinitionId;
            private global::System.Data.DataColumn columnSqlEventId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionSqlEventsDataTable() {
                this.TableName = "ProfilerEventDefinitionSqlEvents";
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
            public global::System.Data.DataColumn ProfilerEventDefinitionIdColumn {
                get {
                    return this.columnProfilerEventDefinitionId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlEventIdColumn {
                get {
                    return this.columnSqlEventId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionSqlEventsRow this[int index] {
                get {
                    return ((ProfilerEventDefinitionSqlEventsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ProfilerEventDefinitionSqlEventsDataTable cln = ((ProfilerEventDefinitionSqlEventsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProfilerEventDefinitionSqlEventsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProfilerEventDefinitionId = base.Columns["ProfilerEventDefinitionId"];
                this.columnSqlEventId = base.Columns["SqlEventId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnProfilerEventDefinitionId = new global::System.Data.DataColumn("ProfilerEventDefinitionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerEventDefinitionId);
                this.columnSqlEventId = new global::System.Data.DataColumn("SqlEventId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlEventId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnProfilerEventDefinitionId.AllowDBNull = false;
                this.columnSqlEventId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProfilerEventDefinitionSqlEventsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProfilerEventDefinitionSqlEventsRow);
            }
        }
        public partial class ProfilerEventDefinitionSqlEventsRow : global::System.Data.DataRow {
            private ProfilerEventDefinitionSqlEventsDataTable tableProfilerEventDefinitionSqlEvents;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProfilerEventDefinitionSqlEventsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProfilerEventDefinitionSqlEvents = ((ProfilerEventDefinitionSqlEventsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionSqlEvents.IdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionSqlEvents.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ProfilerEventDefinitionId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionSqlEvents.ProfilerEventDefinitionIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionSqlEvents.ProfilerEventDefinitionIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SqlEventId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionSqlEvents.SqlEventIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionSqlEvents.SqlEventIdColumn] = value;
                }
            }
        }
        
        [global::System.Serializable()]
        public partial class ProfilerEventDefinitionSupportedObjectTypesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnProfilerEventDefinitionId;
            private global::System.Data.DataColumn columnObjectTypeId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionSupportedObjectTypesDataTable() {
                this.TableName = "ProfilerEventDefinitionSupportedObjectTypes";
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
            public global::System.Data.DataColumn ProfilerEventDefinitionIdColumn {
                get {
                    return this.columnProfilerEventDefinitionId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ObjectTypeIdColumn {
                get {
                    return this.columnObjectTypeId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionSupportedObjectTypesRow this[int index] {
                get {
                    return ((ProfilerEventDefinitionSupportedObjectTypesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ProfilerEventDefinitionSupportedObjectTypesDataTable cln = ((ProfilerEventDefinitionSupportedObjectTypesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProfilerEventDefinitionSupportedObjectTypesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProfilerEventDefinitionId = base.Columns["ProfilerEventDefinitionId"];
                this.columnObjectTypeId = base.Columns["ObjectTypeId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnProfilerEventDefinitionId = new global::System.Data.DataColumn("ProfilerEventDefinitionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerEventDefinitionId);
                this.columnObjectTypeId = new global::System.Data.DataColumn("ObjectTypeId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnObjectTypeId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnProfilerEventDefinitionId.AllowDBNull = false;
                this.columnObjectTypeId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProfilerEventDefinitionSupportedObjectTypesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProfilerEventDefinitionSupportedObjectTypesRow);
            }
        }
        public partial class ProfilerEventDefinitionSupportedObjectTypesRow : global::System.Data.DataRow {
            private ProfilerEventDefinitionSupportedObjectTypesDataTable tableProfilerEventDefinitionSupportedObjectTypes;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProfilerEventDefinitionSupportedObjectTypesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProfilerEventDefinitionSupportedObjectTypes = ((ProfilerEventDefinitionSupportedObjectTypesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionSupportedObjectTypes.IdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionSupportedObjectTypes.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ProfilerEventDefinitionId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionSupportedObjectTypes.ProfilerEventDefinitionIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionSupportedObjectTypes.ProfilerEventDefinitionIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ObjectTypeId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionSupportedObjectTypes.ObjectTypeIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionSupportedObjectTypes.ObjectTypeIdColumn] = value;
                }
            }
        }
        
        [global::System.Serializable()]
        public partial class ProfilerEventDefinitionFiltersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnProfilerEventDefinitionId;
            private global::System.Data.DataColumn columnLogicalOperator;
            private global::System.Data.DataColumn columnEventColumnId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionFiltersDataTable() {
                this.TableName = "ProfilerEventDefinitionFilters";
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
            public global::System.Data.DataColumn ProfilerEventDefinitionIdColumn {
                get {
                    return this.columnProfilerEventDefinitionId;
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
            public ProfilerEventDefinitionFiltersRow this[int index] {
                get {
                    return ((ProfilerEventDefinitionFiltersRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ProfilerEventDefinitionFiltersDataTable cln = ((ProfilerEventDefinitionFiltersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProfilerEventDefinitionFiltersDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProfilerEventDefinitionId = base.Columns["ProfilerEventDefinitionId"];
                this.columnLogicalOperator = base.Columns["LogicalOperator"];
                this.columnEventColumnId = base.Columns["EventColumnId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnProfilerEventDefinitionId = new global::System.Data.DataColumn("ProfilerEventDefinitionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerEventDefinitionId);
                this.columnLogicalOperator = new global::System.Data.DataColumn("LogicalOperator", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLogicalOperator);
                this.columnEventColumnId = new global::System.Data.DataColumn("EventColumnId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventColumnId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnProfilerEventDefinitionId.AllowDBNull = false;
                this.columnLogicalOperator.AllowDBNull = false;
                this.columnEventColumnId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProfilerEventDefinitionFiltersRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProfilerEventDefinitionFiltersRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class ProfilerEventDefinitionFilterItemsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnProfilerEventDefinitionFilterId;
            private global::System.Data.DataColumn columnValue;
            private global::System.Data.DataColumn columnComparisonOperator;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionFilterItemsDataTable() {
                this.TableName = "ProfilerEventDefinitionFilterItems";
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
            public global::System.Data.DataColumn ProfilerEventDefinitionFilterIdColumn {
                get {
                    return this.columnProfilerEventDefinitionFilterId;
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
            public ProfilerEventDefinitionFilterItemsRow this[int index] {
                get {
                    return ((ProfilerEventDefinitionFilterItemsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ProfilerEventDefinitionFilterItemsDataTable cln = ((ProfilerEventDefinitionFilterItemsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProfilerEventDefinitionFilterItemsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProfilerEventDefinitionFilterId = base.Columns["ProfilerEventDefinitionFilterId"];
                this.columnValue = base.Columns["Value"];
                this.columnComparisonOperator = base.Columns["ComparisonOperator"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnProfilerEventDefinitionFilterId = new global::System.Data.DataColumn("ProfilerEventDefinitionFilterId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerEventDefinitionFilterId);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.columnComparisonOperator = new global::System.Data.DataColumn("ComparisonOperator", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComparisonOperator);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnProfilerEventDefinitionFilterId.AllowDBNull = false;
                this.columnValue.AllowDBNull = false;
                this.columnComparisonOperator.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProfilerEventDefinitionFilterItemsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProfilerEventDefinitionFilterItemsRow);
            }
        }
        public partial class ProfilerEventDefinitionFilterItemsRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComparisonOperator {
                get {
                    return ((int)(this[this.tableProfilerEventDefinitionFilterItems.ComparisonOperatorColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionFilterItems.ComparisonOperatorColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
