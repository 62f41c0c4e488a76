// TableAdapters of ProfilerDataSet: the queries the profiler SDK calls, on the profiler database.
#pragma warning disable 1591

namespace mibeDex.Profiler.DataAccess.ProfilerDataSetTableAdapters {
    
    using mibeDex.Profiler.DataAccess;
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ApplicationSettingsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ApplicationSettingsTableAdapter() : 
                base("APPLICATION_SETTINGS", "Id", new string[] {
                        "Id:Guid",
                        "MaximumFileSize:int",
                        "MaximumFileCount:int",
                        "LoadInterval:int",
                        "AutomaticallyDeleteTraceFiles:bool"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.ApplicationSettingsDataTable GetData() {
            ProfilerDataSet.ApplicationSettingsDataTable dataTable = new ProfilerDataSet.ApplicationSettingsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.ApplicationSettingsDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.ApplicationSettingsDataTable dataTable = new ProfilerDataSet.ApplicationSettingsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.ApplicationSettingsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProfilerTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerTableAdapter() : 
                base("PROFILER", "Id", new string[] {
                        "Id:Guid",
                        "Version:string",
                        "Name:string"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.ProfilerDataTable GetData() {
            ProfilerDataSet.ProfilerDataTable dataTable = new ProfilerDataSet.ProfilerDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.ProfilerDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.ProfilerDataTable dataTable = new ProfilerDataSet.ProfilerDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.ProfilerDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UsersTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public UsersTableAdapter() : 
                base("USERS", "Id", new string[] {
                        "Id:Guid",
                        "Username:string",
                        "Password:string",
                        "FullName:string",
                        "GroupId:Guid",
                        "ProfilerId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.UsersDataTable GetData() {
            ProfilerDataSet.UsersDataTable dataTable = new ProfilerDataSet.UsersDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.UsersDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.UsersDataTable dataTable = new ProfilerDataSet.UsersDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.UsersDataTable GetDataByProfilerId(global::System.Guid ProfilerId) {
            ProfilerDataSet.UsersDataTable dataTable = new ProfilerDataSet.UsersDataTable();
            this.Fill(dataTable, "ProfilerId = @ProfilerId", "@ProfilerId", ProfilerId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.UsersDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GroupsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GroupsTableAdapter() : 
                base("GROUPS", "Id", new string[] {
                        "Id:Guid",
                        "Name:string"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.GroupsDataTable GetData() {
            ProfilerDataSet.GroupsDataTable dataTable = new ProfilerDataSet.GroupsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.GroupsDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.GroupsDataTable dataTable = new ProfilerDataSet.GroupsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.GroupsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlServersTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServersTableAdapter() : 
                base("SQL_SERVERS", "Id", new string[] {
                        "Id:Guid",
                        "SqlVersionId:Guid",
                        "Name:string",
                        "ServerName:string",
                        "UseWindowsAuthentication:bool",
                        "Username:string",
                        "Password:string",
                        "CreatedBy:Guid",
                        "TracePath:string",
                        "LoadDataTracePath:string",
                        "DefaultLoadIntervalInSeconds:int"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServersDataTable GetData() {
            ProfilerDataSet.SqlServersDataTable dataTable = new ProfilerDataSet.SqlServersDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServersDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.SqlServersDataTable dataTable = new ProfilerDataSet.SqlServersDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServersDataTable GetDataByUserId(global::System.Guid UserId) {
            ProfilerDataSet.SqlServersDataTable dataTable = new ProfilerDataSet.SqlServersDataTable();
            this.Fill(dataTable, "CreatedBy = @UserId", "@UserId", UserId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.SqlServersDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DatabasesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DatabasesTableAdapter() : 
                base("DATABASES", "Id", new string[] {
                        "Id:Guid",
                        "SqlServerId:Guid",
                        "Name:string"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.DatabasesDataTable GetData() {
            ProfilerDataSet.DatabasesDataTable dataTable = new ProfilerDataSet.DatabasesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.DatabasesDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.DatabasesDataTable dataTable = new ProfilerDataSet.DatabasesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.DatabasesDataTable GetDataByServerId(global::System.Guid ServerId) {
            ProfilerDataSet.DatabasesDataTable dataTable = new ProfilerDataSet.DatabasesDataTable();
            this.Fill(dataTable, "SqlServerId = @ServerId", "@ServerId", ServerId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.DatabasesDataTable GetDataBySqlServerIdAndName(global::System.Guid SqlServerId, string Name) {
            ProfilerDataSet.DatabasesDataTable dataTable = new ProfilerDataSet.DatabasesDataTable();
            this.Fill(dataTable, "SqlServerId = @SqlServerId AND Name = @Name", "@SqlServerId", SqlServerId, "@Name", Name);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.DatabasesDataTable GetDataByTraceId(global::System.Guid TraceId) {
            ProfilerDataSet.DatabasesDataTable dataTable = new ProfilerDataSet.DatabasesDataTable();
            this.Fill(dataTable, "Id IN (SELECT DatabaseId FROM TRACE_DATABASES WHERE TraceId = @TraceId)", "@TraceId", TraceId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.DatabasesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlServerVersionsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionsTableAdapter() : 
                base("SQL_SERVER_VERSIONS", "Id", new string[] {
                        "Id:Guid",
                        "ProfilerId:Guid",
                        "Name:string",
                        "Version:string"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionsDataTable GetData() {
            ProfilerDataSet.SqlServerVersionsDataTable dataTable = new ProfilerDataSet.SqlServerVersionsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionsDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.SqlServerVersionsDataTable dataTable = new ProfilerDataSet.SqlServerVersionsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionsDataTable GetDataByProfilerId(global::System.Guid ProfilerId) {
            ProfilerDataSet.SqlServerVersionsDataTable dataTable = new ProfilerDataSet.SqlServerVersionsDataTable();
            this.Fill(dataTable, "ProfilerId = @ProfilerId", "@ProfilerId", ProfilerId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.SqlServerVersionsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProfilerEventCategoriesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ProfilerEventCategoriesTableAdapter() : 
                base("PROFILER_EVENT_CATEGORIES", "Id", new string[] {
                        "Id:Guid",
                        "Name:string",
                        "ProfilerId:Guid",
                        "Description:string"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.ProfilerEventCategoriesDataTable GetData() {
            ProfilerDataSet.ProfilerEventCategoriesDataTable dataTable = new ProfilerDataSet.ProfilerEventCategoriesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.ProfilerEventCategoriesDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.ProfilerEventCategoriesDataTable dataTable = new ProfilerDataSet.ProfilerEventCategoriesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.ProfilerEventCategoriesDataTable GetDataByProfilerId(global::System.Guid ProfilerId) {
            ProfilerDataSet.ProfilerEventCategoriesDataTable dataTable = new ProfilerDataSet.ProfilerEventCategoriesDataTable();
            this.Fill(dataTable, "ProfilerId = @ProfilerId", "@ProfilerId", ProfilerId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.ProfilerEventCategoriesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlServerVersionColumnsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionColumnsTableAdapter() : 
                base("SQL_SERVER_VERSION_COLUMNS", "Id", new string[] {
                        "Id:Guid",
                        "SqlServerVersionId:Guid",
                        "EventColumnId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionColumnsDataTable GetData() {
            ProfilerDataSet.SqlServerVersionColumnsDataTable dataTable = new ProfilerDataSet.SqlServerVersionColumnsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionColumnsDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.SqlServerVersionColumnsDataTable dataTable = new ProfilerDataSet.SqlServerVersionColumnsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionColumnsDataTable GetDataBySqlServerVersionId(global::System.Guid SqlServerVersionId) {
            ProfilerDataSet.SqlServerVersionColumnsDataTable dataTable = new ProfilerDataSet.SqlServerVersionColumnsDataTable();
            this.Fill(dataTable, "SqlServerVersionId = @SqlServerVersionId", "@SqlServerVersionId", SqlServerVersionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.SqlServerVersionColumnsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlServerVersionEventCategoriesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionEventCategoriesTableAdapter() : 
                base("SQL_SERVER_VERSION_EVENT_CATEGORIES", "Id", new string[] {
                        "Id:Guid",
                        "SqlServerVersionId:Guid",
                        "SqlEventCategoryId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionEventCategoriesDataTable GetData() {
            ProfilerDataSet.SqlServerVersionEventCategoriesDataTable dataTable = new ProfilerDataSet.SqlServerVersionEventCategoriesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionEventCategoriesDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.SqlServerVersionEventCategoriesDataTable dataTable = new ProfilerDataSet.SqlServerVersionEventCategoriesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionEventCategoriesDataTable GetDataBySqlServerVersionId(global::System.Guid SqlServerVersionId) {
            ProfilerDataSet.SqlServerVersionEventCategoriesDataTable dataTable = new ProfilerDataSet.SqlServerVersionEventCategoriesDataTable();
            this.Fill(dataTable, "SqlServerVersionId = @SqlServerVersionId", "@SqlServerVersionId", SqlServerVersionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.SqlServerVersionEventCategoriesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlServerVersionEventsTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionEventsTableAdapter() : 
                base("SQL_SERVER_VERSION_EVENTS", "Id", new string[] {
                        "Id:Guid",
                        "SqlServerVersionId:Guid",
                        "SqlEventId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionEventsDataTable GetData() {
            ProfilerDataSet.SqlServerVersionEventsDataTable dataTable = new ProfilerDataSet.SqlServerVersionEventsDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionEventsDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.SqlServerVersionEventsDataTable dataTable = new ProfilerDataSet.SqlServerVersionEventsDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionEventsDataTable GetDataBySqlServerVersionId(global::System.Guid SqlServerVersionId) {
            ProfilerDataSet.SqlServerVersionEventsDataTable dataTable = new ProfilerDataSet.SqlServerVersionEventsDataTable();
            this.Fill(dataTable, "SqlServerVersionId = @SqlServerVersionId", "@SqlServerVersionId", SqlServerVersionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.SqlServerVersionEventsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
    
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SqlServerVersionObjectTypesTableAdapter : TableAdapterBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SqlServerVersionObjectTypesTableAdapter() : 
                base("SQL_SERVER_VERSION_OBJECT_TYPES", "Id", new string[] {
                        "Id:Guid",
                        "SqlServerVersionId:Guid",
                        "ObjectTypeId:Guid"}, false) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionObjectTypesDataTable GetData() {
            ProfilerDataSet.SqlServerVersionObjectTypesDataTable dataTable = new ProfilerDataSet.SqlServerVersionObjectTypesDataTable();
            this.Fill(dataTable, "");
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionObjectTypesDataTable GetDataById(global::System.Guid Id) {
            ProfilerDataSet.SqlServerVersionObjectTypesDataTable dataTable = new ProfilerDataSet.SqlServerVersionObjectTypesDataTable();
            this.Fill(dataTable, "Id = @Id", "@Id", Id);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual ProfilerDataSet.SqlServerVersionObjectTypesDataTable GetDataBySqlServerVersionId(global::System.Guid SqlServerVersionId) {
            ProfilerDataSet.SqlServerVersionObjectTypesDataTable dataTable = new ProfilerDataSet.SqlServerVersionObjectTypesDataTable();
            this.Fill(dataTable, "SqlServerVersionId = @SqlServerVersionId", "@SqlServerVersionId", SqlServerVersionId);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual int Update(ProfilerDataSet.SqlServerVersionObjectTypesDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
    }
}

#pragma warning restore 1591
