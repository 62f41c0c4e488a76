// TableAdapters of EventDefinitionDataSet: the queries the profiler SDK calls, on the profiler database.
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess.EventDefinitionDataSetTableAdapters {
    
    using mibeDex.Profiler.DataAccess;
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EventColumnsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EventColumnsTableAdapter() : 
                base("EVENT_COLUMNS", "Id", new string[] {
                        "Id:Guid",
                        "Name:string",
                        "Value:int",
                        "Description:string",
                        "DataTypeName:string",
                        "Common:bool",
                        "Priority:int"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnsDataTable GetData() {
            EventDefinitionDataSet.EventColumnsDataTable dataTable = new EventDefinitionDataSet.EventColumnsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnsDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.EventColumnsDataTable dataTable = new EventDefinitionDataSet.EventColumnsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnsDataTable GetDataByColumnValue(int Value) {
            EventDefinitionDataSet.EventColumnsDataTable dataTable = new EventDefinitionDataSet.EventColumnsDataTable();
            this.Fill(dataTable, "Value = @Value", "@Value", Value);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnsDataTable GetDataByEventDefinitionId(global::System.Guid EventDefinitionId) {
            EventDefinitionDataSet.EventColumnsDataTable dataTable = new EventDefinitionDataSet.EventColumnsDataTable();
            this.Fill(dataTable, "Id IN (SELECT EventColumnId FROM PROFILER_EVENT_DEFINITION_COLUMNS WHERE ProfilerEventDefinitionId = @EventDefinitionId)", "@EventDefinitionId", EventDefinitionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnsDataTable GetDataBySqlEventId(global::System.Guid SqlEventId) {
            EventDefinitionDataSet.EventColumnsDataTable dataTable = new EventDefinitionDataSet.EventColumnsDataTable();
            this.Fill(dataTable, "Id IN (SELECT EventColumnId FROM SQL_EVENT_COLUMNS WHERE SqlEventId = @SqlEventId)", "@SqlEventId", SqlEventId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnsDataTable GetDataBySqlServerVersionId(global::System.Guid SqlServerVersionId) {
            EventDefinitionDataSet.EventColumnsDataTable dataTable = new EventDefinitionDataSet.EventColumnsDataTable();
            this.Fill(dataTable, "Id IN (SELECT EventColumnId FROM SQL_SERVER_VERSION_COLUMNS WHERE SqlServerVersionId = @SqlServerVersionId)", "@SqlServerVersionId", SqlServerVersionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnsDataTable GetDataByTraceProfilerEventId(global::System.Guid TraceProfilerEventId) {
            EventDefinitionDataSet.EventColumnsDataTable dataTable = new EventDefinitionDataSet.EventColumnsDataTable();
            this.Fill(dataTable, "Id IN (SELECT EventColumnId FROM TRACE_PROFILER_EVENT_COLUMNS WHERE TraceProfilerEventId = @TraceProfilerEventId)", "@TraceProfilerEventId", TraceProfilerEventId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.EventColumnsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EventColumnSupportedOperatorsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EventColumnSupportedOperatorsTableAdapter() : 
                base("EVENT_COLUMN_SUPPORTED_OPERATORS", "Id", new string[] {
                        "Id:Guid",
                        "EventColumnId:Guid",
                        "SqlServerVersionId:Guid",
                        "SqlComparisonOperator:int"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable GetData() {
            EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable dataTable = new EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable dataTable = new EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable GetDataByEventColumnId(global::System.Guid EventColumnId) {
            EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable dataTable = new EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable();
            this.Fill(dataTable, "EventColumnId = @EventColumnId", "@EventColumnId", EventColumnId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.EventColumnSupportedOperatorsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlEventColumnsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlEventColumnsTableAdapter() : 
                base("SQL_EVENT_COLUMNS", "Id", new string[] {
                        "Id:Guid",
                        "EventColumnId:Guid",
                        "SqlEventId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventColumnsDataTable GetData() {
            EventDefinitionDataSet.SqlEventColumnsDataTable dataTable = new EventDefinitionDataSet.SqlEventColumnsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventColumnsDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.SqlEventColumnsDataTable dataTable = new EventDefinitionDataSet.SqlEventColumnsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventColumnsDataTable GetDataByEventColumnId(global::System.Guid EventColumnId) {
            EventDefinitionDataSet.SqlEventColumnsDataTable dataTable = new EventDefinitionDataSet.SqlEventColumnsDataTable();
            this.Fill(dataTable, "EventColumnId = @EventColumnId", "@EventColumnId", EventColumnId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.SqlEventColumnsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlEventsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlEventsTableAdapter() : 
                base("SQL_EVENTS", "Id", new string[] {
                        "Id:Guid",
                        "SqlEventCategoryId:Guid",
                        "Name:string",
                        "Value:int",
                        "Description:string"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventsDataTable GetData() {
            EventDefinitionDataSet.SqlEventsDataTable dataTable = new EventDefinitionDataSet.SqlEventsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventsDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.SqlEventsDataTable dataTable = new EventDefinitionDataSet.SqlEventsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventsDataTable GetDataByEventCategoryId(global::System.Guid EventCategoryId) {
            EventDefinitionDataSet.SqlEventsDataTable dataTable = new EventDefinitionDataSet.SqlEventsDataTable();
            this.Fill(dataTable, "SqlEventCategoryId = @EventCategoryId", "@EventCategoryId", EventCategoryId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventsDataTable GetDataByEventColumnId(global::System.Guid EventColumnId) {
            EventDefinitionDataSet.SqlEventsDataTable dataTable = new EventDefinitionDataSet.SqlEventsDataTable();
            this.Fill(dataTable, "Id IN (SELECT SqlEventId FROM SQL_EVENT_COLUMNS WHERE EventColumnId = @EventColumnId)", "@EventColumnId", EventColumnId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventsDataTable GetDataByEventDefinitionId(global::System.Guid EventDefinitionId) {
            EventDefinitionDataSet.SqlEventsDataTable dataTable = new EventDefinitionDataSet.SqlEventsDataTable();
            this.Fill(dataTable, "Id IN (SELECT SqlEventId FROM PROFILER_EVENT_DEFINITION_SQL_EVENTS WHERE ProfilerEventDefinitionId = @EventDefinitionId)", "@EventDefinitionId", EventDefinitionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventsDataTable GetDataBySqlServerVersionId(global::System.Guid SqlServerVersionId) {
            EventDefinitionDataSet.SqlEventsDataTable dataTable = new EventDefinitionDataSet.SqlEventsDataTable();
            this.Fill(dataTable, "Id IN (SELECT SqlEventId FROM SQL_SERVER_VERSION_EVENTS WHERE SqlServerVersionId = @SqlServerVersionId)", "@SqlServerVersionId", SqlServerVersionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventsDataTable GetDataByValue(int Value) {
            EventDefinitionDataSet.SqlEventsDataTable dataTable = new EventDefinitionDataSet.SqlEventsDataTable();
            this.Fill(dataTable, "Value = @Value", "@Value", Value);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.SqlEventsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlEventCategoriesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlEventCategoriesTableAdapter() : 
                base("SQL_EVENT_CATEGORIES", "Id", new string[] {
                        "Id:Guid",
                        "Name:string",
                        "Description:string",
                        "Value:int"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventCategoriesDataTable GetData() {
            EventDefinitionDataSet.SqlEventCategoriesDataTable dataTable = new EventDefinitionDataSet.SqlEventCategoriesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventCategoriesDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.SqlEventCategoriesDataTable dataTable = new EventDefinitionDataSet.SqlEventCategoriesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.SqlEventCategoriesDataTable GetDataBySqlServerVersionId(global::System.Guid SqlServerVersionId) {
            EventDefinitionDataSet.SqlEventCategoriesDataTable dataTable = new EventDefinitionDataSet.SqlEventCategoriesDataTable();
            this.Fill(dataTable, "Id IN (SELECT SqlEventCategoryId FROM SQL_SERVER_VERSION_EVENT_CATEGORIES WHERE SqlServerVersionId = @SqlServerVersionId)", "@SqlServerVersionId", SqlServerVersionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.SqlEventCategoriesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ObjectTypesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ObjectTypesTableAdapter() : 
                base("OBJECT_TYPES", "Id", new string[] {
                        "Id:Guid",
                        "Value:int",
                        "Name:string",
                        "EventColumnId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ObjectTypesDataTable GetData() {
            EventDefinitionDataSet.ObjectTypesDataTable dataTable = new EventDefinitionDataSet.ObjectTypesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ObjectTypesDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.ObjectTypesDataTable dataTable = new EventDefinitionDataSet.ObjectTypesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ObjectTypesDataTable GetDataByEventDefinitionId(global::System.Guid EventDefinitionId) {
            EventDefinitionDataSet.ObjectTypesDataTable dataTable = new EventDefinitionDataSet.ObjectTypesDataTable();
            this.Fill(dataTable, "Id IN (SELECT ObjectTypeId FROM PROFILER_EVENT_DEFINITION_SUPPORTED_OBJECT_TYPES WHERE ProfilerEventDefinitionId = @EventDefinitionId)", "@EventDefinitionId", EventDefinitionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ObjectTypesDataTable GetDataBySqlServerVersionId(global::System.Guid SqlServerVersionId) {
            EventDefinitionDataSet.ObjectTypesDataTable dataTable = new EventDefinitionDataSet.ObjectTypesDataTable();
            this.Fill(dataTable, "Id IN (SELECT ObjectTypeId FROM SQL_SERVER_VERSION_OBJECT_TYPES WHERE SqlServerVersionId = @SqlServerVersionId)", "@SqlServerVersionId", SqlServerVersionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.ObjectTypesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProfilerEventDefinitionsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionsTableAdapter() : 
                base("PROFILER_EVENT_DEFINITIONS", "Id", new string[] {
                        "Id:Guid",
                        "Name:string",
                        "Description:string",
                        "ProfilerEventCategoryId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionsDataTable GetData() {
            EventDefinitionDataSet.ProfilerEventDefinitionsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionsDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.ProfilerEventDefinitionsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionsDataTable GetDataByEventCategoryId(global::System.Guid EventCategoryId) {
            EventDefinitionDataSet.ProfilerEventDefinitionsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionsDataTable();
            this.Fill(dataTable, "ProfilerEventCategoryId = @EventCategoryId", "@EventCategoryId", EventCategoryId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionsDataTable GetDataByTraceId(global::System.Guid TraceId) {
            EventDefinitionDataSet.ProfilerEventDefinitionsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionsDataTable();
            this.Fill(dataTable, "Id IN (SELECT ProfilerEventDefinitionId FROM TRACE_PROFILER_EVENTS WHERE TraceId = @TraceId)", "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionsDataTable GetDataByTraceSqlEvent(global::System.Guid TraceId, int EventValue) {
            EventDefinitionDataSet.ProfilerEventDefinitionsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionsDataTable();
            this.Fill(dataTable, "Id IN (SELECT ProfilerEventDefinitionId FROM TRACE_PROFILER_EVENTS WHERE TraceId = @TraceId) AND Id IN (SELECT d.ProfilerEventDefinitionId FROM PROFILER_EVENT_DEFINITION_SQL_EVENTS d INNER JOIN SQL_EVENTS e ON e.Id = d.SqlEventId WHERE e.Value = @EventValue)", "@TraceId", TraceId, "@EventValue", EventValue);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.ProfilerEventDefinitionsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProfilerEventDefinitionColumnsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionColumnsTableAdapter() : 
                base("PROFILER_EVENT_DEFINITION_COLUMNS", "Id", new string[] {
                        "Id:Guid",
                        "ProfilerEventDefinitionId:Guid",
                        "EventColumnId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable GetData() {
            EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable GetDataByEventDefinitionId(global::System.Guid EventDefinitionId) {
            EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable();
            this.Fill(dataTable, "ProfilerEventDefinitionId = @EventDefinitionId", "@EventDefinitionId", EventDefinitionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.ProfilerEventDefinitionColumnsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProfilerEventDefinitionSqlEventsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionSqlEventsTableAdapter() : 
                base("PROFILER_EVENT_DEFINITION_SQL_EVENTS", "Id", new string[] {
                        "Id:Guid",
                        "ProfilerEventDefinitionId:Guid",
                        "SqlEventId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable GetData() {
            EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable GetDataByEventDefinitionId(global::System.Guid EventDefinitionId) {
            EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable();
            this.Fill(dataTable, "ProfilerEventDefinitionId = @EventDefinitionId", "@EventDefinitionId", EventDefinitionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.ProfilerEventDefinitionSqlEventsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProfilerEventDefinitionSupportedObjectTypesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionSupportedObjectTypesTableAdapter() : 
                base("PROFILER_EVENT_DEFINITION_SUPPORTED_OBJECT_TYPES", "Id", new string[] {
                        "Id:Guid",
                        "ProfilerEventDefinitionId:Guid",
                        "ObjectTypeId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable GetData() {
            EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable GetDataByEventDefinitionId(global::System.Guid EventDefinitionId) {
            EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable();
            this.Fill(dataTable, "ProfilerEventDefinitionId = @EventDefinitionId", "@EventDefinitionId", EventDefinitionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.ProfilerEventDefinitionSupportedObjectTypesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProfilerEventDefinitionFiltersTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionFiltersTableAdapter() : 
                base("PROFILER_EVENT_DEFINITION_FILTERS", "Id", new string[] {
                        "Id:Guid",
                        "ProfilerEventDefinitionId:Guid",
                        "LogicalOperator:int",
                        "EventColumnId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable GetData() {
            EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable GetDataByEventDefinitionId(global::System.Guid EventDefinitionId) {
            EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable();
            this.Fill(dataTable, "ProfilerEventDefinitionId = @EventDefinitionId", "@EventDefinitionId", EventDefinitionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.ProfilerEventDefinitionFiltersDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProfilerEventDefinitionFilterItemsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventDefinitionFilterItemsTableAdapter() : 
                base("PROFILER_EVENT_DEFINITION_FILTER_ITEMS", "Id", new string[] {
                        "Id:Guid",
                        "ProfilerEventDefinitionFilterId:Guid",
                        "Value:string",
                        "ComparisonOperator:int"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable GetData() {
            EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable GetDataById(global::System.Guid Id) {
            EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable GetDataByEventDefinitionFilterId(global::System.Guid EventDefinitionFilterId) {
            EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable dataTable = new EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable();
            this.Fill(dataTable, "ProfilerEventDefinitionFilterId = @EventDefinitionFilterId", "@EventDefinitionFilterId", EventDefinitionFilterId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(EventDefinitionDataSet.ProfilerEventDefinitionFilterItemsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
}

#pragma warning restore 1591
