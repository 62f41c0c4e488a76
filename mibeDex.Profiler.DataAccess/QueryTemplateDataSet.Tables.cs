// Typed DataSet QueryTemplateDataSet: the tables, rows and columns the profiler SDK uses, written as plain code
// in the form of the generated *.Designer.cs fragments beside it (no .xsd designer runs here).
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess {
    
    
    public partial class QueryTemplateDataSet : global::System.Data.DataSet {
        
        private QueryTemplatesDataTable tableQueryTemplates;
        
        private TemplateParametersDataTable tableTemplateParameters;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public QueryTemplateDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public QueryTemplatesDataTable QueryTemplates {
            get {
                return this.tableQueryTemplates;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TemplateParametersDataTable TemplateParameters {
            get {
                return this.tableTemplateParameters;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "QueryTemplateDataSet";
            this.Namespace = "http://tempuri.org/QueryTemplateDataSet.xsd";
            this.tableQueryTemplates = new QueryTemplatesDataTable();
            base.Tables.Add(this.tableQueryTemplates);
            this.tableTemplateParameters = new TemplateParametersDataTable();
            base.Tables.Add(this.tableTemplateParameters);
        }
        
        [global::System.Serializable()]
        public partial class QueryTemplatesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnDescription;
            private global::System.Data.DataColumn columnSqlStatementCLR;
            private global::System.Data.DataColumn columnSqlStatementTSQL;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueryTemplatesDataTable() {
                this.TableName = "QueryTemplates";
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
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlStatementCLRColumn {
                get {
                    return this.columnSqlStatementCLR;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlStatementTSQLColumn {
                get {
                    return this.columnSqlStatementTSQL;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QueryTemplatesRow this[int index] {
                get {
                    return ((QueryTemplatesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                QueryTemplatesDataTable cln = ((QueryTemplatesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new QueryTemplatesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnDescription = base.Columns["Description"];
                this.columnSqlStatementCLR = base.Columns["SqlStatementCLR"];
                this.columnSqlStatementTSQL = base.Columns["SqlStatementTSQL"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnSqlStatementCLR = new global::System.Data.DataColumn("SqlStatementCLR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlStatementCLR);
                this.columnSqlStatementTSQL = new global::System.Data.DataColumn("SqlStatementTSQL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlStatementTSQL);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnDescription.AllowDBNull = false;
                this.columnSqlStatementCLR.AllowDBNull = false;
                this.columnSqlStatementTSQL.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new QueryTemplatesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(QueryTemplatesRow);
            }
        }
        public partial class QueryTemplatesRow : global::System.Data.DataRow {
            private QueryTemplatesDataTable tableQueryTemplates;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal QueryTemplatesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableQueryTemplates = ((QueryTemplatesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableQueryTemplates.IdColumn]));
                }
                set {
                    this[this.tableQueryTemplates.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    return ((string)(this[this.tableQueryTemplates.DescriptionColumn]));
                }
                set {
                    this[this.tableQueryTemplates.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SqlStatementCLR {
                get {
                    return ((string)(this[this.tableQueryTemplates.SqlStatementCLRColumn]));
                }
                set {
                    this[this.tableQueryTemplates.SqlStatementCLRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SqlStatementTSQL {
                get {
                    return ((string)(this[this.tableQueryTemplates.SqlStatementTSQLColumn]));
                }
                set {
                    this[this.tableQueryTemplates.SqlStatementTSQLColumn] = value;
                }
            }
        }
        
        [global::System.Serializable()]
        public partial class TemplateParametersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnQueryTemplateId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnDescription;
            private global::System.Data.DataColumn columnDataType;
            private global::System.Data.DataColumn columnValue;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TemplateParametersDataTable() {
                this.TableName = "TemplateParameters";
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
            public global::System.Data.DataColumn QueryTemplateIdColumn {
                get {
                    return this.columnQueryTemplateId;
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
            public global::System.Data.DataColumn DataTypeColumn {
                get {
                    return this.columnDataType;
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
            public TemplateParametersRow this[int index] {
                get {
                    return ((TemplateParametersRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TemplateParametersDataTable cln = ((TemplateParametersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TemplateParametersDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnQueryTemplateId = base.Columns["QueryTemplateId"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnDataType = base.Columns["DataType"];
                this.columnValue = base.Columns["Value"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnQueryTemplateId = new global::System.Data.DataColumn("QueryTemplateId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQueryTemplateId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnDataType = new global::System.Data.DataColumn("DataType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataType);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnQueryTemplateId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnDescription.AllowDBNull = false;
                this.columnDataType.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TemplateParametersRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TemplateParametersRow);
            }
        }
        public partial class TemplateParametersRow : global::System.Data.DataRow {
            private TemplateParametersDataTable tableTemplateParameters;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TemplateParametersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTemplateParameters = ((TemplateParametersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableTemplateParameters.IdColumn]));
                }
                set {
                    this[this.tableTemplateParameters.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid QueryTemplateId {
                get {
                    return ((global::System.Guid)(this[this.tableTemplateParameters.QueryTemplateIdColumn]));
                }
                set {
                    this[this.tableTemplateParameters.QueryTemplateIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableTemplateParameters.NameColumn]));
                }
                set {
                    this[this.tableTemplateParameters.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    return ((string)(this[this.tableTemplateParameters.DescriptionColumn]));
                }
                set {
                    this[this.tableTemplateParameters.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataType {
                get {
                    return ((string)(this[this.tableTemplateParameters.DataTypeColumn]));
                }
                set {
                    this[this.tableTemplateParameters.DataTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableTemplateParameters.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'TemplateParameters\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTemplateParameters.ValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableTemplateParameters.ValueColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableTemplateParameters.ValueColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
