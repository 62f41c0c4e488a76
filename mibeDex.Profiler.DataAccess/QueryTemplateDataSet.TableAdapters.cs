// TableAdapters of QueryTemplateDataSet: the queries the profiler SDK calls, on the profiler database.
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess.QueryTemplateDataSetTableAdapters {
    
    using mibeDex.Profiler.DataAccess;
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class QueryTemplatesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public QueryTemplatesTableAdapter() : 
                base("QUERY_TEMPLATES", "Id", new string[] {
                        "Id:Guid",
                        "Description:string",
                        "SqlStatementCLR:text",
                        "SqlStatementTSQL:text"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual QueryTemplateDataSet.QueryTemplatesDataTable GetData() {
            QueryTemplateDataSet.QueryTemplatesDataTable dataTable = new QueryTemplateDataSet.QueryTemplatesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual QueryTemplateDataSet.QueryTemplatesDataTable GetDataById(global::System.Guid Id) {
            QueryTemplateDataSet.QueryTemplatesDataTable dataTable = new QueryTemplateDataSet.QueryTemplatesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual object SupportsCLR() {
            return this.ExecuteScalar("SELECT CAST(value_in_use AS bit) FROM sys.configurations WHERE name = 'clr enabled'");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(QueryTemplateDataSet.QueryTemplatesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TemplateParametersTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TemplateParametersTableAdapter() : 
                base("TEMPLATE_PARAMETERS", "Id", new string[] {
                        "Id:Guid",
                        "QueryTemplateId:Guid",
                        "Name:string",
                        "Description:string",
                        "DataType:string",
                        "Value:string"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual QueryTemplateDataSet.TemplateParametersDataTable GetData() {
            QueryTemplateDataSet.TemplateParametersDataTable dataTable = new QueryTemplateDataSet.TemplateParametersDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual QueryTemplateDataSet.TemplateParametersDataTable GetDataById(global::System.Guid Id) {
            QueryTemplateDataSet.TemplateParametersDataTable dataTable = new QueryTemplateDataSet.TemplateParametersDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual QueryTemplateDataSet.TemplateParametersDataTable GetDataByQueryTemplateId(global::System.Guid QueryTemplateId) {
            QueryTemplateDataSet.TemplateParametersDataTable dataTable = new QueryTemplateDataSet.TemplateParametersDataTable();
            this.Fill(dataTable, "QueryTemplateId = @QueryTemplateId", "@QueryTemplateId", QueryTemplateId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(QueryTemplateDataSet.TemplateParametersDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
}

#pragma warning restore 1591
