namespace mibeDex.Profiler.DataAccess {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class EventDefinitionDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ProfilerEventDefinitionSqlEventsRow : global::System.Data.DataRow {
            #region SqlEventsRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventsRow SqlEventsRow {
                get {
                    return ((SqlEventsRow)(this.GetParentRow(this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_SQL_EVENTS_SQL_EVENTS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_SQL_EVENTS_SQL_EVENTS"]);
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ProfilerEventDefinitionColumnsRow : global::System.Data.DataRow {
            #region Local
            private ProfilerEventDefinitionColumnsDataTable tableProfilerEventDefinitionColumns;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProfilerEventDefinitionColumnsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProfilerEventDefinitionColumns = ((ProfilerEventDefinitionColumnsDataTable)(this.Table));
            }
            #endregion

            #region Id
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionColumns.IdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionColumns.IdColumn] = value;
                }
            }
            #endregion

            #region ProfilerEventDefinitionId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfilerEventDefinitionId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionColumns.ProfilerEventDefinitionIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionColumns.ProfilerEventDefinitionIdColumn] = value;
                }
            }
            #endregion

            #region EventColumnId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EventColumnId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionColumns.EventColumnIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionColumns.EventColumnIdColumn] = value;
                }
            }
            #endregion

            #region PROFILER_EVENT_DEFINITIONSRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionsRow PROFILER_EVENT_DEFINITIONSRow {
                get {
                    return ((ProfilerEventDefinitionsRow)(this.GetParentRow(this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_COLUMNS_PROFILER_EVENT_DEFINITIONS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_COLUMNS_PROFILER_EVENT_DEFINITIONS"]);
                }
            }
            #endregion

            #region EventColumnsRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventColumnsRow EventColumnsRow {
                get {
                    return ((EventColumnsRow)(this.GetParentRow(this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_COLUMNS_EVENT_COLUMNS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_COLUMNS_EVENT_COLUMNS"]);
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EventColumnsRow : global::System.Data.DataRow {
            #region Local
            private EventColumnsDataTable tableEventColumns;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EventColumnsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEventColumns = ((EventColumnsDataTable)(this.Table));
            }
            #endregion

            #region Id
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableEventColumns.IdColumn]));
                }
                set {
                    this[this.tableEventColumns.IdColumn] = value;
                }
            }
            #endregion

            #region Name
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableEventColumns.NameColumn]));
                }
                set {
                    this[this.tableEventColumns.NameColumn] = value;
                }
            }
            #endregion

            #region Value
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Value {
                get {
                    return ((int)(this[this.tableEventColumns.ValueColumn]));
                }
                set {
                    this[this.tableEventColumns.ValueColumn] = value;
                }
            }
            #endregion

            #region Description
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableEventColumns.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'EventColumns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEventColumns.DescriptionColumn] = value;
                }
            }
            #endregion

            #region DataTypeName
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataTypeName {
                get {
                    try {
                        return ((string)(this[this.tableEventColumns.DataTypeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataTypeName\' in table \'EventColumns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEventColumns.DataTypeNameColumn] = value;
                }
            }
            #endregion

            #region Common
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Common {
                get {
                    return ((bool)(this[this.tableEventColumns.CommonColumn]));
                }
                set {
                    this[this.tableEventColumns.CommonColumn] = value;
                }
            }
            #endregion

            #region Priority
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tableEventColumns.PriorityColumn]));
                }
                set {
                    this[this.tableEventColumns.PriorityColumn] = value;
                }
            }
            #endregion

            #region IsDescriptionNull
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableEventColumns.DescriptionColumn);
            }
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableEventColumns.DescriptionColumn] = global::System.Convert.DBNull;
            }
            #endregion

            #region IsDataTypeNameNull
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataTypeNameNull() {
                return this.IsNull(this.tableEventColumns.DataTypeNameColumn);
            }
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataTypeNameNull() {
                this[this.tableEventColumns.DataTypeNameColumn] = global::System.Convert.DBNull;
            }
            #endregion

            #region GetPROFILER_EVENT_DEFINITION_COLUMNSRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionColumnsRow[] GetPROFILER_EVENT_DEFINITION_COLUMNSRows() {
                if ((this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_COLUMNS_EVENT_COLUMNS"] == null)) {
                    return new ProfilerEventDefinitionColumnsRow[0];
                }
                else {
                    return ((ProfilerEventDefinitionColumnsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_COLUMNS_EVENT_COLUMNS"])));
                }
            }
            #endregion

            #region GetEventColumnSupportedOperatorsRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventColumnSupportedOperatorsRow[] GetEventColumnSupportedOperatorsRows() {
                if ((this.Table.ChildRelations["FK_EVENT_COLUMN_SUPPORTED_OPERATORS_EVENT_COLUMNS"] == null)) {
                    return new EventColumnSupportedOperatorsRow[0];
                }
                else {
                    return ((EventColumnSupportedOperatorsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_EVENT_COLUMN_SUPPORTED_OPERATORS_EVENT_COLUMNS"])));
                }
            }
            #endregion

            #region GetSqlEventColumnsRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventColumnsRow[] GetSqlEventColumnsRows() {
                if ((this.Table.ChildRelations["FK_SQL_EVENT_COLUMNS_EVENT_COLUMNS"] == null)) {
                    return new SqlEventColumnsRow[0];
                }
                else {
                    return ((SqlEventColumnsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_EVENT_COLUMNS_EVENT_COLUMNS"])));
                }
            }
            #endregion

            #region GetObjectTypesRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ObjectTypesRow[] GetObjectTypesRows() {
                if ((this.Table.ChildRelations["FK_OBJECT_TYPES_EVENT_COLUMNS"] == null)) {
                    return new ObjectTypesRow[0];
                }
                else {
                    return ((ObjectTypesRow[])(base.GetChildRows(this.Table.ChildRelations["FK_OBJECT_TYPES_EVENT_COLUMNS"])));
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EventColumnSupportedOperatorsRow : global::System.Data.DataRow {
            #region Local
            private EventColumnSupportedOperatorsDataTable tableEventColumnSupportedOperators;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EventColumnSupportedOperatorsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEventColumnSupportedOperators = ((EventColumnSupportedOperatorsDataTable)(this.Table));
            }
            #endregion

            #region Id
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableEventColumnSupportedOperators.IdColumn]));
                }
                set {
                    this[this.tableEventColumnSupportedOperators.IdColumn] = value;
                }
            }
            #endregion

            #region EventColumnId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EventColumnId {
                get {
                    return ((global::System.Guid)(this[this.tableEventColumnSupportedOperators.EventColumnIdColumn]));
                }
                set {
                    this[this.tableEventColumnSupportedOperators.EventColumnIdColumn] = value;
                }
            }
            #endregion

            #region SqlServerVersionId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SqlServerVersionId {
                get {
                    return ((global::System.Guid)(this[this.tableEventColumnSupportedOperators.SqlServerVersionIdColumn]));
                }
                set {
                    this[this.tableEventColumnSupportedOperators.SqlServerVersionIdColumn] = value;
                }
            }
            #endregion

            #region SqlComparisonOperator
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SqlComparisonOperator {
                get {
                    return ((int)(this[this.tableEventColumnSupportedOperators.SqlComparisonOperatorColumn]));
                }
                set {
                    this[this.tableEventColumnSupportedOperators.SqlComparisonOperatorColumn] = value;
                }
            }
            #endregion

            #region EVENT_COLUMNSRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventColumnsRow EVENT_COLUMNSRow {
                get {
                    return ((EventColumnsRow)(this.GetParentRow(this.Table.ParentRelations["FK_EVENT_COLUMN_SUPPORTED_OPERATORS_EVENT_COLUMNS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_EVENT_COLUMN_SUPPORTED_OPERATORS_EVENT_COLUMNS"]);
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SqlEventColumnsRow : global::System.Data.DataRow {
            #region Local
            private SqlEventColumnsDataTable tableSqlEventColumns;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlEventColumnsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlEventColumns = ((SqlEventColumnsDataTable)(this.Table));
            }
            #endregion

            #region Id
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableSqlEventColumns.IdColumn]));
                }
                set {
                    this[this.tableSqlEventColumns.IdColumn] = value;
                }
            }
            #endregion

            #region EventColumnId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EventColumnId {
                get {
                    return ((global::System.Guid)(this[this.tableSqlEventColumns.EventColumnIdColumn]));
                }
                set {
                    this[this.tableSqlEventColumns.EventColumnIdColumn] = value;
                }
            }
            #endregion

            #region SqlEventId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SqlEventId {
                get {
                    return ((global::System.Guid)(this[this.tableSqlEventColumns.SqlEventIdColumn]));
                }
                set {
                    this[this.tableSqlEventColumns.SqlEventIdColumn] = value;
                }
            }
            #endregion

            #region EVENT_COLUMNSRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventColumnsRow EVENT_COLUMNSRow {
                get {
                    return ((EventColumnsRow)(this.GetParentRow(this.Table.ParentRelations["FK_SQL_EVENT_COLUMNS_EVENT_COLUMNS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SQL_EVENT_COLUMNS_EVENT_COLUMNS"]);
                }
            }
            #endregion

            #region SqlEventsRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventsRow SqlEventsRow {
                get {
                    return ((SqlEventsRow)(this.GetParentRow(this.Table.ParentRelations["FK_SQL_EVENT_COLUMNS_SQL_EVENTS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SQL_EVENT_COLUMNS_SQL_EVENTS"]);
                }
            }
            #endregion

            #region GetProfilerEventDefinitionFiltersRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionFiltersRow[] GetProfilerEventDefinitionFiltersRows() {
                if ((this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_FILTERS_SQL_EVENT_COLUMNS"] == null)) {
                    return new ProfilerEventDefinitionFiltersRow[0];
                }
                else {
                    return ((ProfilerEventDefinitionFiltersRow[])(base.GetChildRows(this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_FILTERS_SQL_EVENT_COLUMNS"])));
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SqlEventsRow : global::System.Data.DataRow {
            #region Local
            private SqlEventsDataTable tableSqlEvents;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlEventsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlEvents = ((SqlEventsDataTable)(this.Table));
            }
            #endregion

            #region Id
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableSqlEvents.IdColumn]));
                }
                set {
                    this[this.tableSqlEvents.IdColumn] = value;
                }
            }
            #endregion

            #region SqlEventCategoryId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SqlEventCategoryId {
                get {
                    return ((global::System.Guid)(this[this.tableSqlEvents.SqlEventCategoryIdColumn]));
                }
                set {
                    this[this.tableSqlEvents.SqlEventCategoryIdColumn] = value;
                }
            }
            #endregion

            #region Name
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableSqlEvents.NameColumn]));
                }
                set {
                    this[this.tableSqlEvents.NameColumn] = value;
                }
            }
            #endregion

            #region Value
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Value {
                get {
                    return ((int)(this[this.tableSqlEvents.ValueColumn]));
                }
                set {
                    this[this.tableSqlEvents.ValueColumn] = value;
                }
            }
            #endregion

            #region Description
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableSqlEvents.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'SqlEvents\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlEvents.DescriptionColumn] = value;
                }
            }
            #endregion

            #region SqlEventCategoriesRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventCategoriesRow SqlEventCategoriesRow {
                get {
                    return ((SqlEventCategoriesRow)(this.GetParentRow(this.Table.ParentRelations["FK_SQL_EVENTS_SQL_EVENT_CATEGORIES"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SQL_EVENTS_SQL_EVENT_CATEGORIES"]);
                }
            }
            #endregion

            #region IsDescriptionNull
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableSqlEvents.DescriptionColumn);
            }
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableSqlEvents.DescriptionColumn] = global::System.Convert.DBNull;
            }
            #endregion

            #region GetPROFILER_EVENT_DEFINITION_SQL_EVENTSRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionSqlEventsRow[] GetPROFILER_EVENT_DEFINITION_SQL_EVENTSRows() {
                if ((this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_SQL_EVENTS_SQL_EVENTS"] == null)) {
                    return new ProfilerEventDefinitionSqlEventsRow[0];
                }
                else {
                    return ((ProfilerEventDefinitionSqlEventsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_SQL_EVENTS_SQL_EVENTS"])));
                }
            }
            #endregion

            #region GetSQL_EVENT_COLUMNSRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventColumnsRow[] GetSQL_EVENT_COLUMNSRows() {
                if ((this.Table.ChildRelations["FK_SQL_EVENT_COLUMNS_SQL_EVENTS"] == null)) {
                    return new SqlEventColumnsRow[0];
                }
                else {
                    return ((SqlEventColumnsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_EVENT_COLUMNS_SQL_EVENTS"])));
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SqlEventCategoriesRow : global::System.Data.DataRow {
            #region Local
            private SqlEventCategoriesDataTable tableSqlEventCategories;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlEventCategoriesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlEventCategories = ((SqlEventCategoriesDataTable)(this.Table));
            }
            #endregion

            #region Id
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableSqlEventCategories.IdColumn]));
                }
                set {
                    this[this.tableSqlEventCategories.IdColumn] = value;
                }
            }
            #endregion

            #region Name
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableSqlEventCategories.NameColumn]));
                }
                set {
                    this[this.tableSqlEventCategories.NameColumn] = value;
                }
            }
            #endregion

            #region Description
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableSqlEventCategories.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'SqlEventCategories\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlEventCategories.DescriptionColumn] = value;
                }
            }
            #endregion

            #region Value
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Value {
                get {
                    try {
                        return ((int)(this[this.tableSqlEventCategories.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'SqlEventCategories\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlEventCategories.ValueColumn] = value;
                }
            }
            #endregion

            #region IsDescriptionNull
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableSqlEventCategories.DescriptionColumn);
            }
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableSqlEventCategories.DescriptionColumn] = global::System.Convert.DBNull;
            }
            #endregion

            #region IsValueNull
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableSqlEventCategories.ValueColumn);
            }
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableSqlEventCategories.ValueColumn] = global::System.Convert.DBNull;
            }
            #endregion

            #region GetSQL_EVENTSRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventsRow[] GetSQL_EVENTSRows() {
                if ((this.Table.ChildRelations["FK_SQL_EVENTS_SQL_EVENT_CATEGORIES"] == null)) {
                    return new SqlEventsRow[0];
                }
                else {
                    return ((SqlEventsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_EVENTS_SQL_EVENT_CATEGORIES"])));
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ObjectTypesRow : global::System.Data.DataRow {
            #region Local
            private ObjectTypesDataTable tableObjectTypes;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ObjectTypesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableObjectTypes = ((ObjectTypesDataTable)(this.Table));
            }
            #endregion

            #region Id
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableObjectTypes.IdColumn]));
                }
                set {
                    this[this.tableObjectTypes.IdColumn] = value;
                }
            }
            #endregion

            #region Value
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Value {
                get {
                    return ((int)(this[this.tableObjectTypes.ValueColumn]));
                }
                set {
                    this[this.tableObjectTypes.ValueColumn] = value;
                }
            }
            #endregion

            #region Name
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableObjectTypes.NameColumn]));
                }
                set {
                    this[this.tableObjectTypes.NameColumn] = value;
                }
            }
            #endregion

            #region EventColumnId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EventColumnId {
                get {
                    return ((global::System.Guid)(this[this.tableObjectTypes.EventColumnIdColumn]));
                }
                set {
                    this[this.tableObjectTypes.EventColumnIdColumn] = value;
                }
            }
            #endregion

            #region EventColumnsRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EventColumnsRow EventColumnsRow {
                get {
                    return ((EventColumnsRow)(this.GetParentRow(this.Table.ParentRelations["FK_OBJECT_TYPES_EVENT_COLUMNS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_OBJECT_TYPES_EVENT_COLUMNS"]);
                }
            }
            #endregion

            #region GetProfilerEventDefinitionSupportedObjectTypesRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionSupportedObjectTypesRow[] GetProfilerEventDefinitionSupportedObjectTypesRows() {
                if ((this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_SUPPORTED_OBJECT_TYPES_OBJECT_TYPES1"] == null)) {
                    return new ProfilerEventDefinitionSupportedObjectTypesRow[0];
                }
                else {
                    return ((ProfilerEventDefinitionSupportedObjectTypesRow[])(base.GetChildRows(this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_SUPPORTED_OBJECT_TYPES_OBJECT_TYPES1"])));
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ProfilerEventDefinitionFiltersRow : global::System.Data.DataRow {
            #region Local
            private ProfilerEventDefinitionFiltersDataTable tableProfilerEventDefinitionFilters;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProfilerEventDefinitionFiltersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProfilerEventDefinitionFilters = ((ProfilerEventDefinitionFiltersDataTable)(this.Table));
            }
            #endregion

            #region Id
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionFilters.IdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionFilters.IdColumn] = value;
                }
            }
            #endregion

            #region ProfilerEventDefinitionId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfilerEventDefinitionId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionFilters.ProfilerEventDefinitionIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionFilters.ProfilerEventDefinitionIdColumn] = value;
                }
            }
            #endregion

            #region LogicalOperator
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LogicalOperator {
                get {
                    return ((int)(this[this.tableProfilerEventDefinitionFilters.LogicalOperatorColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionFilters.LogicalOperatorColumn] = value;
                }
            }
            #endregion

            #region EventColumnId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EventColumnId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionFilters.EventColumnIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionFilters.EventColumnIdColumn] = value;
                }
            }
            #endregion

            #region ProfilerEventDefinitionsRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionsRow ProfilerEventDefinitionsRow {
                get {
                    return ((ProfilerEventDefinitionsRow)(this.GetParentRow(this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_FILTERS_PROFILER_EVENT_DEFINITIONS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_FILTERS_PROFILER_EVENT_DEFINITIONS"]);
                }
            }
            #endregion

            #region SqlEventColumnsRow
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlEventColumnsRow SqlEventColumnsRow {
                get {
                    return ((SqlEventColumnsRow)(this.GetParentRow(this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_FILTERS_SQL_EVENT_COLUMNS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PROFILER_EVENT_DEFINITION_FILTERS_SQL_EVENT_COLUMNS"]);
                }
            }
            #endregion

            #region GetProfilerEventDefinitionFilterItemsRows
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventDefinitionFilterItemsRow[] GetProfilerEventDefinitionFilterItemsRows() {
                if ((this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_FILTER_ITEMS_PROFILER_EVENT_DEFINITION_FILTERS"] == null)) {
                    return new ProfilerEventDefinitionFilterItemsRow[0];
                }
                else {
                    return ((ProfilerEventDefinitionFilterItemsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_PROFILER_EVENT_DEFINITION_FILTER_ITEMS_PROFILER_EVENT_DEFINITION_FILTERS"])));
                }
            }
            #endregion
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ProfilerEventDefinitionFilterItemsRow : global::System.Data.DataRow {
            #region Local
            private ProfilerEventDefinitionFilterItemsDataTable tableProfilerEventDefinitionFilterItems;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProfilerEventDefinitionFilterItemsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProfilerEventDefinitionFilterItems = ((ProfilerEventDefinitionFilterItemsDataTable)(this.Table));
            }
            #endregion

            #region Id
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionFilterItems.IdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionFilterItems.IdColumn] = value;
                }
            }
            #endregion

            #region ProfilerEventDefinitionFilterId
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfilerEventDefinitionFilterId {
                get {
                    return ((global::System.Guid)(this[this.tableProfilerEventDefinitionFilterItems.ProfilerEventDefinitionFilterIdColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionFilterItems.ProfilerEventDefinitionFilterIdColumn] = value;
                }
            }
            #endregion

            #region Value
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    return ((string)(this[this.tableProfilerEventDefinitionFilterItems.ValueColumn]));
                }
                set {
                    this[this.tableProfilerEventDefinitionFilterItems.ValueColumn] = value;
                }
            }
            #endregion
        }
    }
}

#pragma warning restore 1591
