// Typed DataSet ProfilerDataSet: the tables, rows and columns the profiler SDK uses, written as plain code
// in the form of the generated *.Designer.cs fragments beside it (no .xsd designer runs here).
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess {
    
    
    public partial class ProfilerDataSet : global::System.Data.DataSet {
        
        private ApplicationSettingsDataTable tableApplicationSettings;
        
        private ProfilerDataTable tableProfiler;
        
        private UsersDataTable tableUsers;
        
        private GroupsDataTable tableGroups;
        
        private SqlServersDataTable tableSqlServers;
        
        private DatabasesDataTable tableDatabases;
        
        private SqlServerVersionsDataTable tableSqlServerVersions;
        
        private ProfilerEventCategoriesDataTable tableProfilerEventCategories;
        
        private SqlServerVersionColumnsDataTable tableSqlServerVersionColumns;
        
        private SqlServerVersionEventCategoriesDataTable tableSqlServerVersionEventCategories;
        
        private SqlServerVersionEventsDataTable tableSqlServerVersionEvents;
        
        private SqlServerVersionObjectTypesDataTable tableSqlServerVersionObjectTypes;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ApplicationSettingsDataTable ApplicationSettings {
            get {
                return this.tableApplicationSettings;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerDataTable Profiler {
            get {
                return this.tableProfiler;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public UsersDataTable Users {
            get {
                return this.tableUsers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GroupsDataTable Groups {
            get {
                return this.tableGroups;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServersDataTable SqlServers {
            get {
                return this.tableSqlServers;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DatabasesDataTable Databases {
            get {
                return this.tableDatabases;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionsDataTable SqlServerVersions {
            get {
                return this.tableSqlServerVersions;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventCategoriesDataTable ProfilerEventCategories {
            get {
                return this.tableProfilerEventCategories;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionColumnsDataTable SqlServerVersionColumns {
            get {
                return this.tableSqlServerVersionColumns;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionEventCategoriesDataTable SqlServerVersionEventCategories {
            get {
                return this.tableSqlServerVersionEventCategories;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionEventsDataTable SqlServerVersionEvents {
            get {
                return this.tableSqlServerVersionEvents;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionObjectTypesDataTable SqlServerVersionObjectTypes {
            get {
                return this.tableSqlServerVersionObjectTypes;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "ProfilerDataSet";
            this.Namespace = "http://tempuri.org/ProfilerDataSet.xsd";
            this.tableApplicationSettings = new ApplicationSettingsDataTable();
            base.Tables.Add(this.tableApplicationSettings);
            this.tableProfiler = new ProfilerDataTable();
            base.Tables.Add(this.tableProfiler);
            this.tableUsers = new UsersDataTable();
            base.Tables.Add(this.tableUsers);
            this.tableGroups = new GroupsDataTable();
            base.Tables.Add(this.tableGroups);
            this.tableSqlServers = new SqlServersDataTable();
            base.Tables.Add(this.tableSqlServers);
            this.tableDatabases = new DatabasesDataTable();
            base.Tables.Add(this.tableDatabases);
            this.tableSqlServerVersions = new SqlServerVersionsDataTable();
            base.Tables.Add(this.tableSqlServerVersions);
            this.tableProfilerEventCategories = new ProfilerEventCategoriesDataTable();
            base.Tables.Add(this.tableProfilerEventCategories);
            this.tableSqlServerVersionColumns = new SqlServerVersionColumnsDataTable();
            base.Tables.Add(this.tableSqlServerVersionColumns);
            this.tableSqlServerVersionEventCategories = new SqlServerVersionEventCategoriesDataTable();
            base.Tables.Add(this.tableSqlServerVersionEventCategories);
            this.tableSqlServerVersionEvents = new SqlServerVersionEventsDataTable();
            base.Tables.Add(this.tableSqlServerVersionEvents);
            this.tableSqlServerVersionObjectTypes = new SqlServerVersionObjectTypesDataTable();
            base.Tables.Add(this.tableSqlServerVersionObjectTypes);
        }
        
        public partial class ApplicationSettingsDataTable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnMaximumFileSize;
            private global::System.Data.DataColumn columnMaximumFileCount;
            private global::System.Data.DataColumn columnLoadInterval;
            private global::System.Data.DataColumn columnAutomaticallyDeleteTraceFiles;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsDataTable() {
                this.TableName = "ApplicationSettings";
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
            public global::System.Data.DataColumn MaximumFileSizeColumn {
                get {
                    return this.columnMaximumFileSize;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaximumFileCountColumn {
                get {
                    return this.columnMaximumFileCount;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoadIntervalColumn {
                get {
                    return this.columnLoadInterval;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AutomaticallyDeleteTraceFilesColumn {
                get {
                    return this.columnAutomaticallyDeleteTraceFiles;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsRow this[int index] {
                get {
                    return ((ApplicationSettingsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ApplicationSettingsDataTable cln = ((ApplicationSettingsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ApplicationSettingsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnMaximumFileSize = base.Columns["MaximumFileSize"];
                this.columnMaximumFileCount = base.Columns["MaximumFileCount"];
                this.columnLoadInterval = base.Columns["LoadInterval"];
                this.columnAutomaticallyDeleteTraceFiles = base.Columns["AutomaticallyDeleteTraceFiles"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnMaximumFileSize = new global::System.Data.DataColumn("MaximumFileSize", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumFileSize);
                this.columnMaximumFileCount = new global::System.Data.DataColumn("MaximumFileCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumFileCount);
                this.columnLoadInterval = new global::System.Data.DataColumn("LoadInterval", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoadInterval);
                this.columnAutomaticallyDeleteTraceFiles = new global::System.Data.DataColumn("AutomaticallyDeleteTraceFiles", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAutomaticallyDeleteTraceFiles);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnMaximumFileSize.AllowDBNull = false;
                this.columnMaximumFileCount.AllowDBNull = false;
                this.columnLoadInterval.AllowDBNull = false;
                this.columnAutomaticallyDeleteTraceFiles.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ApplicationSettingsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ApplicationSettingsRow);
            }
            public event ApplicationSettingsRowChangeEventHandler ApplicationSettingsRowDeleting;
        }

        public delegate void ApplicationSettingsRowChangeEventHandler(object sender, ApplicationSettingsRowChangeEvent e);
        
        public class ApplicationSettingsRowChangeEvent : global::System.EventArgs {
            private ApplicationSettingsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsRowChangeEvent(ApplicationSettingsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsRow Row {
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
        public partial class ApplicationSettingsRow : global::System.Data.DataRow {
            private ApplicationSettingsDataTable tableApplicationSettings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ApplicationSettingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableApplicationSettings = ((ApplicationSettingsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableApplicationSettings.IdColumn]));
                }
                set {
                    this[this.tableApplicationSettings.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaximumFileSize {
                get {
                    return ((int)(this[this.tableApplicationSettings.MaximumFileSizeColumn]));
                }
                set {
                    this[this.tableApplicationSettings.MaximumFileSizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaximumFileCount {
                get {
                    return ((int)(this[this.tableApplicationSettings.MaximumFileCountColumn]));
                }
                set {
                    this[this.tableApplicationSettings.MaximumFileCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LoadInterval {
                get {
                    return ((int)(this[this.tableApplicationSettings.LoadIntervalColumn]));
                }
                set {
                    this[this.tableApplicationSettings.LoadIntervalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutomaticallyDeleteTraceFiles {
                get {
                    return ((bool)(this[this.tableApplicationSettings.AutomaticallyDeleteTraceFilesColumn]));
                }
                set {
                    this[this.tableApplicationSettings.AutomaticallyDeleteTraceFilesColumn] = value;
                }
            }
        }
        
        [global::System.Serializable()]
        public partial class ProfilerDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnVersion;
            private global::System.Data.DataColumn columnName;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerDataTable() {
                this.TableName = "Profiler";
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
            public global::System.Data.DataColumn VersionColumn {
                get {
                    return this.columnVersion;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerRow this[int index] {
                get {
                    return ((ProfilerRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ProfilerDataTable cln = ((ProfilerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProfilerDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnVersion = base.Columns["Version"];
                this.columnName = base.Columns["Name"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnVersion.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProfilerRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProfilerRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class UsersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnUsername;
            private global::System.Data.DataColumn columnPassword;
            private global::System.Data.DataColumn columnFullName;
            private global::System.Data.DataColumn columnGroupId;
            private global::System.Data.DataColumn columnProfilerId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UsersDataTable() {
                this.TableName = "Users";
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
            public global::System.Data.DataColumn UsernameColumn {
                get {
                    return this.columnUsername;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PasswordColumn {
                get {
                    return this.columnPassword;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FullNameColumn {
                get {
                    return this.columnFullName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupIdColumn {
                get {
                    return this.columnGroupId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProfilerIdColumn {
                get {
                    return this.columnProfilerId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UsersRow this[int index] {
                get {
                    return ((UsersRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                UsersDataTable cln = ((UsersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new UsersDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnUsername = base.Columns["Username"];
                this.columnPassword = base.Columns["Password"];
                this.columnFullName = base.Columns["FullName"];
                this.columnGroupId = base.Columns["GroupId"];
                this.columnProfilerId = base.Columns["ProfilerId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnUsername = new global::System.Data.DataColumn("Username", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUsername);
                this.columnPassword = new global::System.Data.DataColumn("Password", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPassword);
                this.columnFullName = new global::System.Data.DataColumn("FullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullName);
                this.columnGroupId = new global::System.Data.DataColumn("GroupId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupId);
                this.columnProfilerId = new global::System.Data.DataColumn("ProfilerId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnUsername.AllowDBNull = false;
                this.columnPassword.AllowDBNull = false;
                this.columnFullName.AllowDBNull = false;
                this.columnGroupId.AllowDBNull = false;
                this.columnProfilerId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new UsersRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(UsersRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class GroupsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnName;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GroupsDataTable() {
                this.TableName = "Groups";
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
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GroupsRow this[int index] {
                get {
                    return ((GroupsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                GroupsDataTable cln = ((GroupsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new GroupsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GroupsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(GroupsRow);
            }
        }
        public partial class GroupsRow : global::System.Data.DataRow {
            private GroupsDataTable tableGroups;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GroupsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGroups = ((GroupsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableGroups.IdColumn]));
                }
                set {
                    this[this.tableGroups.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableGroups.NameColumn]));
                }
                set {
                    this[this.tableGroups.NameColumn] = value;
                }
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlServersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnSqlVersionId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnServerName;
            private global::System.Data.DataColumn columnUseWindowsAuthentication;
            private global::System.Data.DataColumn columnUsername;
            private global::System.Data.DataColumn columnPassword;
            private global::System.Data.DataColumn columnCreatedBy;
            private global::System.Data.DataColumn columnTracePath;
            private global::System.Data.DataColumn columnLoadDataTracePath;
            private global::System.Data.DataColumn columnDefaultLoadIntervalInSeconds;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServersDataTable() {
                this.TableName = "SqlServers";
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
            public global::System.Data.DataColumn SqlVersionIdColumn {
                get {
                    return this.columnSqlVersionId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ServerNameColumn {
                get {
                    return this.columnServerName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UseWindowsAuthenticationColumn {
                get {
                    return this.columnUseWindowsAuthentication;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UsernameColumn {
                get {
                    return this.columnUsername;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PasswordColumn {
                get {
                    return this.columnPassword;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TracePathColumn {
                get {
                    return this.columnTracePath;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LoadDataTracePathColumn {
                get {
                    return this.columnLoadDataTracePath;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DefaultLoadIntervalInSecondsColumn {
                get {
                    return this.columnDefaultLoadIntervalInSeconds;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServersRow this[int index] {
                get {
                    return ((SqlServersRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlServersDataTable cln = ((SqlServersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlServersDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnSqlVersionId = base.Columns["SqlVersionId"];
                this.columnName = base.Columns["Name"];
                this.columnServerName = base.Columns["ServerName"];
                this.columnUseWindowsAuthentication = base.Columns["UseWindowsAuthentication"];
                this.columnUsername = base.Columns["Username"];
                this.columnPassword = base.Columns["Password"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnTracePath = base.Columns["TracePath"];
                this.columnLoadDataTracePath = base.Columns["LoadDataTracePath"];
                this.columnDefaultLoadIntervalInSeconds = base.Columns["DefaultLoadIntervalInSeconds"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnSqlVersionId = new global::System.Data.DataColumn("SqlVersionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlVersionId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnServerName = new global::System.Data.DataColumn("ServerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerName);
                this.columnUseWindowsAuthentication = new global::System.Data.DataColumn("UseWindowsAuthentication", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseWindowsAuthentication);
                this.columnUsername = new global::System.Data.DataColumn("Username", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUsername);
                this.columnPassword = new global::System.Data.DataColumn("Password", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPassword);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnTracePath = new global::System.Data.DataColumn("TracePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTracePath);
                this.columnLoadDataTracePath = new global::System.Data.DataColumn("LoadDataTracePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoadDataTracePath);
                this.columnDefaultLoadIntervalInSeconds = new global::System.Data.DataColumn("DefaultLoadIntervalInSeconds", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefaultLoadIntervalInSeconds);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnSqlVersionId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnServerName.AllowDBNull = false;
                this.columnUseWindowsAuthentication.AllowDBNull = false;
                this.columnCreatedBy.AllowDBNull = false;
                this.columnTracePath.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlServersRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlServersRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class DatabasesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnSqlServerId;
            private global::System.Data.DataColumn columnName;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DatabasesDataTable() {
                this.TableName = "Databases";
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
            public global::System.Data.DataColumn SqlServerIdColumn {
                get {
                    return this.columnSqlServerId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DatabasesRow this[int index] {
                get {
                    return ((DatabasesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDatabasesRow(DatabasesRow row) {
                this.Rows.Add(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DatabasesRow NewDatabasesRow() {
                return ((DatabasesRow)(this.NewRow()));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                DatabasesDataTable cln = ((DatabasesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DatabasesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnSqlServerId = base.Columns["SqlServerId"];
                this.columnName = base.Columns["Name"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnSqlServerId = new global::System.Data.DataColumn("SqlServerId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlServerId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnSqlServerId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DatabasesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DatabasesRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlServerVersionsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnProfilerId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnVersion;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionsDataTable() {
                this.TableName = "SqlServerVersions";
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
            public global::System.Data.DataColumn ProfilerIdColumn {
                get {
                    return this.columnProfilerId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VersionColumn {
                get {
                    return this.columnVersion;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionsRow this[int index] {
                get {
                    return ((SqlServerVersionsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlServerVersionsDataTable cln = ((SqlServerVersionsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlServerVersionsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnProfilerId = base.Columns["ProfilerId"];
                this.columnName = base.Columns["Name"];
                this.columnVersion = base.Columns["Version"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnProfilerId = new global::System.Data.DataColumn("ProfilerId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnProfilerId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnVersion.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlServerVersionsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlServerVersionsRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class ProfilerEventCategoriesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnProfilerId;
            private global::System.Data.DataColumn columnDescription;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventCategoriesDataTable() {
                this.TableName = "ProfilerEventCategories";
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
            public global::System.Data.DataColumn ProfilerIdColumn {
                get {
                    return this.columnProfilerId;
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
            public ProfilerEventCategoriesRow this[int index] {
                get {
                    return ((ProfilerEventCategoriesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ProfilerEventCategoriesDataTable cln = ((ProfilerEventCategoriesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProfilerEventCategoriesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnName = base.Columns["Name"];
                this.columnProfilerId = base.Columns["ProfilerId"];
                this.columnDescription = base.Columns["Description"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnProfilerId = new global::System.Data.DataColumn("ProfilerId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfilerId);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnName.AllowDBNull = false;
                this.columnProfilerId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProfilerEventCategoriesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProfilerEventCategoriesRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlServerVersionColumnsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnSqlServerVersionId;
            private global::System.Data.DataColumn columnEventColumnId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionColumnsDataTable() {
                this.TableName = "SqlServerVersionColumns";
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
            public global::System.Data.DataColumn SqlServerVersionIdColumn {
                get {
                    return this.columnSqlServerVersionId;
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
            public SqlServerVersionColumnsRow this[int index] {
                get {
                    return ((SqlServerVersionColumnsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlServerVersionColumnsDataTable cln = ((SqlServerVersionColumnsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlServerVersionColumnsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnSqlServerVersionId = base.Columns["SqlServerVersionId"];
                this.columnEventColumnId = base.Columns["EventColumnId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnSqlServerVersionId = new global::System.Data.DataColumn("SqlServerVersionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlServerVersionId);
                this.columnEventColumnId = new global::System.Data.DataColumn("EventColumnId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEventColumnId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnSqlServerVersionId.AllowDBNull = false;
                this.columnEventColumnId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlServerVersionColumnsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlServerVersionColumnsRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlServerVersionEventCategoriesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnSqlServerVersionId;
            private global::System.Data.DataColumn columnSqlEventCategoryId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionEventCategoriesDataTable() {
                this.TableName = "SqlServerVersionEventCategories";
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
            public global::System.Data.DataColumn SqlServerVersionIdColumn {
                get {
                    return this.columnSqlServerVersionId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SqlEventCategoryIdColumn {
                get {
                    return this.columnSqlEventCategoryId;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionEventCategoriesRow this[int index] {
                get {
                    return ((SqlServerVersionEventCategoriesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlServerVersionEventCategoriesDataTable cln = ((SqlServerVersionEventCategoriesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlServerVersionEventCategoriesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnSqlServerVersionId = base.Columns["SqlServerVersionId"];
                this.columnSqlEventCategoryId = base.Columns["SqlEventCategoryId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnSqlServerVersionId = new global::System.Data.DataColumn("SqlServerVersionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlServerVersionId);
                this.columnSqlEventCategoryId = new global::System.Data.DataColumn("SqlEventCategoryId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlEventCategoryId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnSqlServerVersionId.AllowDBNull = false;
                this.columnSqlEventCategoryId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlServerVersionEventCategoriesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlServerVersionEventCategoriesRow);
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlServerVersionEventsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnSqlServerVersionId;
            private global::System.Data.DataColumn columnSqlEventId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionEventsDataTable() {
                this.TableName = "SqlServerVersionEvents";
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
            public global::System.Data.DataColumn SqlServerVersionIdColumn {
                get {
                    return this.columnSqlServerVersionId;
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
            public SqlServerVersionEventsRow this[int index] {
                get {
                    return ((SqlServerVersionEventsRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlServerVersionEventsDataTable cln = ((SqlServerVersionEventsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlServerVersionEventsDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnSqlServerVersionId = base.Columns["SqlServerVersionId"];
                this.columnSqlEventId = base.Columns["SqlEventId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnSqlServerVersionId = new global::System.Data.DataColumn("SqlServerVersionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlServerVersionId);
                this.columnSqlEventId = new global::System.Data.DataColumn("SqlEventId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlEventId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnSqlServerVersionId.AllowDBNull = false;
                this.columnSqlEventId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlServerVersionEventsRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlServerVersionEventsRow);
            }
        }
        public partial class SqlServerVersionEventsRow : global::System.Data.DataRow {
            private SqlServerVersionEventsDataTable tableSqlServerVersionEvents;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlServerVersionEventsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlServerVersionEvents = ((SqlServerVersionEventsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableSqlServerVersionEvents.IdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionEvents.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SqlServerVersionId {
                get {
                    return ((global::System.Guid)(this[this.tableSqlServerVersionEvents.SqlServerVersionIdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionEvents.SqlServerVersionIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SqlEventId {
                get {
                    return ((global::System.Guid)(this[this.tableSqlServerVersionEvents.SqlEventIdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionEvents.SqlEventIdColumn] = value;
                }
            }
        }
        
        [global::System.Serializable()]
        public partial class SqlServerVersionObjectTypesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnId;
            private global::System.Data.DataColumn columnSqlServerVersionId;
            private global::System.Data.DataColumn columnObjectTypeId;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionObjectTypesDataTable() {
                this.TableName = "SqlServerVersionObjectTypes";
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
            public global::System.Data.DataColumn SqlServerVersionIdColumn {
                get {
                    return this.columnSqlServerVersionId;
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
            public SqlServerVersionObjectTypesRow this[int index] {
                get {
                    return ((SqlServerVersionObjectTypesRow)(this.Rows[index]));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SqlServerVersionObjectTypesDataTable cln = ((SqlServerVersionObjectTypesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SqlServerVersionObjectTypesDataTable();
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnSqlServerVersionId = base.Columns["SqlServerVersionId"];
                this.columnObjectTypeId = base.Columns["ObjectTypeId"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnSqlServerVersionId = new global::System.Data.DataColumn("SqlServerVersionId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSqlServerVersionId);
                this.columnObjectTypeId = new global::System.Data.DataColumn("ObjectTypeId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnObjectTypeId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnSqlServerVersionId.AllowDBNull = false;
                this.columnObjectTypeId.AllowDBNull = false;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SqlServerVersionObjectTypesRow(builder);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SqlServerVersionObjectTypesRow);
            }
        }
        public partial class SqlServerVersionObjectTypesRow : global::System.Data.DataRow {
            private SqlServerVersionObjectTypesDataTable tableSqlServerVersionObjectTypes;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlServerVersionObjectTypesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlServerVersionObjectTypes = ((SqlServerVersionObjectTypesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableSqlServerVersionObjectTypes.IdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionObjectTypes.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SqlServerVersionId {
                get {
                    return ((global::System.Guid)(this[this.tableSqlServerVersionObjectTypes.SqlServerVersionIdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionObjectTypes.SqlServerVersionIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ObjectTypeId {
                get {
                    return ((global::System.Guid)(this[this.tableSqlServerVersionObjectTypes.ObjectTypeIdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionObjectTypes.ObjectTypeIdColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
