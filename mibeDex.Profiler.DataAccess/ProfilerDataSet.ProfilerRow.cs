/*
 * Defines typed row classes for the profiler dataset: profilers, users, SQL servers, databases,
 * SQL Server versions, event categories, and the version-to-column and version-to-category link
 * rows. Each row caches its owning typed table when it is built, and its properties read and write
 * cells through that table's column objects, unboxing the stored object to the column's CLR type.
 * Parent and child rows are reached by looking up named DataRelations on the table: parent
 * accessors go through ParentRelations, and child-array methods go through ChildRelations and
 * return an empty array if the relation is not registered. Columns that may hold DBNull have
 * getters that turn the failed cast into StrongTypingException, plus IsXNull and SetXNull methods
 * so callers can test or clear the value first.
 */
namespace mibeDex.Profiler.DataAccess {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    public partial class ProfilerDataSet {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ProfilerRow : DataRow {
            
            /// <summary>
            /// The typed table is kept so the column properties can reach IdColumn, VersionColumn
            /// and NameColumn directly. Without it, every access would need to cast Table again.
            /// </summary>
            private ProfilerDataTable tableProfiler;
            
            /// <summary>
            /// The constructor is internal and takes a DataRowBuilder, so rows come from the
            /// table's row-creation path rather than from callers. The cast of Table to
            /// ProfilerDataTable here fixes the table type for the row's lifetime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProfilerRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableProfiler = ((ProfilerDataTable)(this.Table));
            }
            
            /// <summary>
            /// The stored object is unboxed to Guid with no DBNull check. A DBNull cell makes this
            /// getter throw InvalidCastException unwrapped, unlike the guarded getters further
            /// down.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((System.Guid)(this[this.tableProfiler.IdColumn]));
                }
                set {
                    this[this.tableProfiler.IdColumn] = value;
                }
            }
            
            /// <summary>
            /// Version is kept as a string and returned as stored, with no parsing or comparison.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Version {
                get {
                    return ((string)(this[this.tableProfiler.VersionColumn]));
                }
                set {
                    this[this.tableProfiler.VersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableProfiler.NameColumn]));
                }
                set {
                    this[this.tableProfiler.NameColumn] = value;
                }
            }

            /// <summary>
            /// The relation is looked up by name on every call. If FK_USERS_PROFILER is not
            /// registered on the table, the name lookup yields null, and an empty array is returned
            /// instead of calling GetChildRows with no relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UsersRow[] GetUsersRows() {
                if ((this.Table.ChildRelations["FK_USERS_PROFILER"] == null)) {
                    return new UsersRow[0];
                }
                else {
                    return ((UsersRow[])(base.GetChildRows(this.Table.ChildRelations["FK_USERS_PROFILER"])));
                }
            }
            
            /// <summary>
            /// This follows the same pattern as GetUsersRows but uses
            /// FK_SQL_SERVER_VERSIONS_PROFILER. An unregistered relation yields an empty array.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionsRow[] GetSqlServerVersionsRows() {
                if ((this.Table.ChildRelations["FK_SQL_SERVER_VERSIONS_PROFILER"] == null)) {
                    return new SqlServerVersionsRow[0];
                }
                else {
                    return ((SqlServerVersionsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_SERVER_VERSIONS_PROFILER"])));
                }
            }
            
            /// <summary>
            /// This uses the same lookup and empty-array fallback, here for
            /// FK_PROFILER_EVENT_CATEGORIES_PROFILER.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerEventCategoriesRow[] GetProfilerEventCategoriesRows() {
                if ((this.Table.ChildRelations["FK_PROFILER_EVENT_CATEGORIES_PROFILER"] == null)) {
                    return new ProfilerEventCategoriesRow[0];
                }
                else {
                    return ((ProfilerEventCategoriesRow[])(base.GetChildRows(this.Table.ChildRelations["FK_PROFILER_EVENT_CATEGORIES_PROFILER"])));
                }
            }
        }
        
        /// <summary>
        /// One user row. It sits under a profiler and a group through two parent relations and owns
        /// SQL server rows through FK_SQL_SERVERS_USERS.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UsersRow : DataRow {
            
            /// <summary>
            /// This is the cached typed table whose column objects every UsersRow property indexes
            /// by.
            /// </summary>
            private UsersDataTable tableUsers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UsersRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableUsers = ((UsersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((System.Guid)(this[this.tableUsers.IdColumn]));
                }
                set {
                    this[this.tableUsers.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Username {
                get {
                    return ((string)(this[this.tableUsers.UsernameColumn]));
                }
                set {
                    this[this.tableUsers.UsernameColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter returns whatever string is stored in the cell. No transformation happens
            /// here, and DBNull is not guarded against.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    return ((string)(this[this.tableUsers.PasswordColumn]));
                }
                set {
                    this[this.tableUsers.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullName {
                get {
                    return ((string)(this[this.tableUsers.FullNameColumn]));
                }
                set {
                    this[this.tableUsers.FullNameColumn] = value;
                }
            }
            
            /// <summary>
            /// GroupId is unboxed to Guid directly, so a DBNull cell throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid GroupId {
                get {
                    return ((System.Guid)(this[this.tableUsers.GroupIdColumn]));
                }
                set {
                    this[this.tableUsers.GroupIdColumn] = value;
                }
            }
            
            /// <summary>
            /// ProfilerId is read and written as a plain Guid cell. Changing it goes through the
            /// ordinary indexer setter, so any constraints on the table's relations apply to the
            /// new value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfilerId {
                get {
                    return ((System.Guid)(this[this.tableUsers.ProfilerIdColumn]));
                }
                set {
                    this[this.tableUsers.ProfilerIdColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter asks for the parent through FK_USERS_PROFILER and casts the result. When
            /// no profiler row matches, GetParentRow returns null and so does this property. The
            /// setter hands the relation to SetParentRow, which copies the parent's key values into
            /// this row's child columns for that relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerRow PROFILERRow {
                get {
                    return ((ProfilerRow)(this.GetParentRow(this.Table.ParentRelations["FK_USERS_PROFILER"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_USERS_PROFILER"]);
                }
            }
            
            /// <summary>
            /// This works like PROFILERRow but follows FK_USERS_GROUPS. The property and the
            /// relation share the name GroupsRow, which is a type in the dataset.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GroupsRow GroupsRow {
                get {
                    return ((GroupsRow)(this.GetParentRow(this.Table.ParentRelations["FK_USERS_GROUPS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_USERS_GROUPS"]);
                }
            }
            
            /// <summary>
            /// This returns the SQL server rows linked to this user through FK_SQL_SERVERS_USERS.
            /// It falls back to an empty array when that relation is not registered.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServersRow[] GetSqlServersRows() {
                if ((this.Table.ChildRelations["FK_SQL_SERVERS_USERS"] == null)) {
                    return new SqlServersRow[0];
                }
                else {
                    return ((SqlServersRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_SERVERS_USERS"])));
                }
            }
        }
        
        /// <summary>
        /// One SQL Server connection row, with a name, server name, authentication flag, trace
        /// paths and a load interval. Four of its columns accept DBNull and get guarded getters
        /// with matching Is/Set null methods. Its parents are a user and a SQL Server version, and
        /// it owns database rows.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SqlServersRow : DataRow {
            
            /// <summary>
            /// This cached typed table gives access to all ten column objects used below.
            /// </summary>
            private SqlServersDataTable tableSqlServers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlServersRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlServers = ((SqlServersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((System.Guid)(this[this.tableSqlServers.IdColumn]));
                }
                set {
                    this[this.tableSqlServers.IdColumn] = value;
                }
            }
            
            /// <summary>
            /// SqlVersionId is an unguarded Guid cell, so DBNull throws InvalidCastException on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SqlVersionId {
                get {
                    return ((System.Guid)(this[this.tableSqlServers.SqlVersionIdColumn]));
                }
                set {
                    this[this.tableSqlServers.SqlVersionIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableSqlServers.NameColumn]));
                }
                set {
                    this[this.tableSqlServers.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ServerName {
                get {
                    return ((string)(this[this.tableSqlServers.ServerNameColumn]));
                }
                set {
                    this[this.tableSqlServers.ServerNameColumn] = value;
                }
            }
            
            /// <summary>
            /// The stored object is unboxed to bool. There is no null guard and no IsNull helper
            /// for this column, so a DBNull cell makes the getter throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseWindowsAuthentication {
                get {
                    return ((bool)(this[this.tableSqlServers.UseWindowsAuthenticationColumn]));
                }
                set {
                    this[this.tableSqlServers.UseWindowsAuthenticationColumn] = value;
                }
            }
            
            /// <summary>
            /// Username may be DBNull. Casting DBNull to string throws InvalidCastException, which
            /// is rethrown as StrongTypingException with the original exception as its inner
            /// exception. Callers should test IsUsernameNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Username {
                get {
                    try {
                        return ((string)(this[this.tableSqlServers.UsernameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Username\' in table \'SqlServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlServers.UsernameColumn] = value;
                }
            }
            
            /// <summary>
            /// This has the same guard as Username: a DBNull cell surfaces as
            /// StrongTypingException. IsPasswordNull tests for it, and SetPasswordNull produces it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tableSqlServers.PasswordColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Password\' in table \'SqlServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlServers.PasswordColumn] = value;
                }
            }
            
            /// <summary>
            /// CreatedBy is unboxed to Guid with no guard, even though its content relates to a
            /// user.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedBy {
                get {
                    return ((System.Guid)(this[this.tableSqlServers.CreatedByColumn]));
                }
                set {
                    this[this.tableSqlServers.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            /// TracePath has no DBNull guard, unlike LoadDataTracePath. A DBNull cell here throws a
            /// bare InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TracePath {
                get {
                    return ((string)(this[this.tableSqlServers.TracePathColumn]));
                }
                set {
                    this[this.tableSqlServers.TracePathColumn] = value;
                }
            }
            
            /// <summary>
            /// This is a guarded string column. DBNull becomes StrongTypingException, so check
            /// IsLoadDataTracePathNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LoadDataTracePath {
                get {
                    try {
                        return ((string)(this[this.tableSqlServers.LoadDataTracePathColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'LoadDataTracePath\' in table \'SqlServers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSqlServers.LoadDataTracePathColumn] = value;
                }
            }
            
            /// <summary>
            /// The value is unboxed to int. A stored 30 returns 30, while a DBNull cell fails the
            /// cast and is rethrown as StrongTypingException. The setter accepts any int; no range
            /// is enforced in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultLoadIntervalInSeconds {
                get {
                    try {
                        return ((int)(this[this.tableSqlServers.DefaultLoadIntervalInSecondsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DefaultLoadIntervalInSeconds\' in table \'SqlServers\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableSqlServers.DefaultLoadIntervalInSecondsColumn] = value;
                }
            }
            
            /// <summary>
            /// This is the parent user reached through FK_SQL_SERVERS_USERS. The getter returns
            /// null when no user row matches, and the setter rewrites the relation's child columns
            /// from the given user row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UsersRow USERSRow {
                get {
                    return ((UsersRow)(this.GetParentRow(this.Table.ParentRelations["FK_SQL_SERVERS_USERS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SQL_SERVERS_USERS"]);
                }
            }
            
            /// <summary>
            /// This is the parent version reached through FK_SQL_SERVERS_SQL_SERVER_VERSIONS. The
            /// same relation is read from the other side by GetSQL_SERVERSRows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionsRow SqlServerVersionsRow {
                get {
                    return ((SqlServerVersionsRow)(this.GetParentRow(this.Table.ParentRelations["FK_SQL_SERVERS_SQL_SERVER_VERSIONS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SQL_SERVERS_SQL_SERVER_VERSIONS"]);
                }
            }
            
            /// <summary>
            /// IsNull is checked against the column object, so it returns true only for DBNull. It
            /// does not return true for an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsernameNull() {
                return this.IsNull(this.tableSqlServers.UsernameColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is DBNull.Value. After this call, IsUsernameNull returns true and the
            /// Username getter throws StrongTypingException until a string is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUsernameNull() {
                this[this.tableSqlServers.UsernameColumn] = System.Convert.DBNull;
            }
            
            /// <summary>
            /// This tests Password for DBNull without going through the throwing getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPasswordNull() {
                return this.IsNull(this.tableSqlServers.PasswordColumn);
            }
            
            /// <summary>
            /// This clears Password to DBNull, after which the Password getter throws until it is
            /// set again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPasswordNull() {
                this[this.tableSqlServers.PasswordColumn] = System.Convert.DBNull;
            }
            
            /// <summary>
            /// This tests LoadDataTracePath for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoadDataTracePathNull() {
                return this.IsNull(this.tableSqlServers.LoadDataTracePathColumn);
            }
            
            /// <summary>
            /// This stores DBNull in LoadDataTracePath.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoadDataTracePathNull() {
                this[this.tableSqlServers.LoadDataTracePathColumn] = System.Convert.DBNull;
            }
            
            /// <summary>
            /// This tests the load interval for DBNull before the int getter is used.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultLoadIntervalInSecondsNull() {
                return this.IsNull(this.tableSqlServers.DefaultLoadIntervalInSecondsColumn);
            }
            
            /// <summary>
            /// This stores DBNull in the load interval, which is the only way to mark it unset,
            /// because the int setter cannot express null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultLoadIntervalInSecondsNull() {
                this[this.tableSqlServers.DefaultLoadIntervalInSecondsColumn] = System.Convert.DBNull;
            }
            
            /// <summary>
            /// This returns the database rows under this server through FK_DATABASES_SQL_SERVERS,
            /// or an empty array if that relation is not registered.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DatabasesRow[] GetDatabasesRows() {
                if ((this.Table.ChildRelations["FK_DATABASES_SQL_SERVERS"] == null)) {
                    return new DatabasesRow[0];
                }
                else {
                    return ((DatabasesRow[])(base.GetChildRows(this.Table.ChildRelations["FK_DATABASES_SQL_SERVERS"])));
                }
            }
        }
        
        /// <summary>
        /// One database row that belongs to a single SQL server through FK_DATABASES_SQL_SERVERS.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DatabasesRow : DataRow {
            
            private DatabasesDataTable tableDatabases;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DatabasesRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableDatabases = ((DatabasesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((System.Guid)(this[this.tableDatabases.IdColumn]));
                }
                set {
                    this[this.tableDatabases.IdColumn] = value;
                }
            }
            
            /// <summary>
            /// SqlServerId is an unguarded Guid cell, so DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SqlServerId {
                get {
                    return ((System.Guid)(this[this.tableDatabases.SqlServerIdColumn]));
                }
                set {
                    this[this.tableDatabases.SqlServerIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableDatabases.NameColumn]));
                }
                set {
                    this[this.tableDatabases.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter returns the owning server, or null when none matches. The setter relinks
            /// this database to another server through SetParentRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServersRow SQL_SERVERSRow {
                get {
                    return ((SqlServersRow)(this.GetParentRow(this.Table.ParentRelations["FK_DATABASES_SQL_SERVERS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_DATABASES_SQL_SERVERS"]);
                }
            }
        }
        
        /// <summary>
        /// One SQL Server version row. Its parent is a profiler through
        /// FK_SQL_SERVER_VERSIONS_PROFILER, and it is the parent end of five relations: servers,
        /// version columns, event categories, events and object types.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SqlServerVersionsRow : DataRow {
            
            private SqlServerVersionsDataTable tableSqlServerVersions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlServerVersionsRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlServerVersions = ((SqlServerVersionsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((System.Guid)(this[this.tableSqlServerVersions.IdColumn]));
                }
                set {
                    this[this.tableSqlServerVersions.IdColumn] = value;
                }
            }
            
            /// <summary>
            /// ProfilerId is an unguarded Guid, so DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfilerId {
                get {
                    return ((System.Guid)(this[this.tableSqlServerVersions.ProfilerIdColumn]));
                }
                set {
                    this[this.tableSqlServerVersions.ProfilerIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableSqlServerVersions.NameColumn]));
                }
                set {
                    this[this.tableSqlServerVersions.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Version {
                get {
                    return ((string)(this[this.tableSqlServerVersions.VersionColumn]));
                }
                set {
                    this[this.tableSqlServerVersions.VersionColumn] = value;
                }
            }

            /// <summary>
            /// This is the owning profiler, the inverse of ProfilerRow.GetSqlServerVersionsRows. It
            /// returns null when no parent matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerRow PROFILERRow {
                get {
                    return ((ProfilerRow)(this.GetParentRow(this.Table.ParentRelations["FK_SQL_SERVER_VERSIONS_PROFILER"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SQL_SERVER_VERSIONS_PROFILER"]);
                }
            }
            
            /// <summary>
            /// This returns the servers that point at this version through
            /// FK_SQL_SERVERS_SQL_SERVER_VERSIONS, the inverse of
            /// SqlServersRow.SqlServerVersionsRow. It returns an empty array if the relation is not
            /// registered.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServersRow[] GetSQL_SERVERSRows() {
                if ((this.Table.ChildRelations["FK_SQL_SERVERS_SQL_SERVER_VERSIONS"] == null)) {
                    return new SqlServersRow[0];
                }
                else {
                    return ((SqlServersRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_SERVERS_SQL_SERVER_VERSIONS"])));
                }
            }
            
            /// <summary>
            /// This returns the version-column link rows. The empty-array fallback covers an
            /// unregistered relation name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionColumnsRow[] GetSqlServerVersionColumnsRows() {
                if ((this.Table.ChildRelations["FK_SQL_SERVER_VERSION_COLUMNS_SQL_SERVER_VERSIONS"] == null)) {
                    return new SqlServerVersionColumnsRow[0];
                }
                else {
                    return ((SqlServerVersionColumnsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_SERVER_VERSION_COLUMNS_SQL_SERVER_VERSIONS"])));
                }
            }
            
            /// <summary>
            /// This returns the event category link rows for this version, using the same name
            /// lookup and fallback.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionEventCategoriesRow[] GetSqlServerVersionEventCategoriesRows() {
                if ((this.Table.ChildRelations["FK_SQL_SERVER_VERSION_EVENT_CATEGORIES_SQL_SERVER_VERSIONS"] == null)) {
                    return new SqlServerVersionEventCategoriesRow[0];
                }
                else {
                    return ((SqlServerVersionEventCategoriesRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_SERVER_VERSION_EVENT_CATEGORIES_SQL_SERVER_VERSIONS"])));
                }
            }
            
            /// <summary>
            /// This returns event rows through FK_SQL_SERVER_VERSION_EVENTS_SQL_SERVER_VERSIONS, or
            /// an empty array if that relation is absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionEventsRow[] GetSqlServerVersionEventsRows() {
                if ((this.Table.ChildRelations["FK_SQL_SERVER_VERSION_EVENTS_SQL_SERVER_VERSIONS"] == null)) {
                    return new SqlServerVersionEventsRow[0];
                }
                else {
                    return ((SqlServerVersionEventsRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_SERVER_VERSION_EVENTS_SQL_SERVER_VERSIONS"])));
                }
            }
            
            /// <summary>
            /// This returns object type rows through
            /// FK_SQL_SERVER_VERSION_OBJECT_TYPES_SQL_SERVER_VERSIONS, or an empty array if that
            /// relation is absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionObjectTypesRow[] GetSqlServerVersionObjectTypesRows() {
                if ((this.Table.ChildRelations["FK_SQL_SERVER_VERSION_OBJECT_TYPES_SQL_SERVER_VERSIONS"] == null)) {
                    return new SqlServerVersionObjectTypesRow[0];
                }
                else {
                    return ((SqlServerVersionObjectTypesRow[])(base.GetChildRows(this.Table.ChildRelations["FK_SQL_SERVER_VERSION_OBJECT_TYPES_SQL_SERVER_VERSIONS"])));
                }
            }
        }
        
        /// <summary>
        /// One event category owned by a profiler. Only its Description column is guarded against
        /// DBNull.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ProfilerEventCategoriesRow : DataRow {
            
            private ProfilerEventCategoriesDataTable tableProfilerEventCategories;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProfilerEventCategoriesRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableProfilerEventCategories = ((ProfilerEventCategoriesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((System.Guid)(this[this.tableProfilerEventCategories.IdColumn]));
                }
                set {
                    this[this.tableProfilerEventCategories.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableProfilerEventCategories.NameColumn]));
                }
                set {
                    this[this.tableProfilerEventCategories.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfilerId {
                get {
                    return ((System.Guid)(this[this.tableProfilerEventCategories.ProfilerIdColumn]));
                }
                set {
                    this[this.tableProfilerEventCategories.ProfilerIdColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull Description fails the string cast and is rethrown as StrongTypingException.
            /// Use IsDescriptionNull to avoid the exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableProfilerEventCategories.DescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Description\' in table \'ProfilerEventCategories\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableProfilerEventCategories.DescriptionColumn] = value;
                }
            }
            
            /// <summary>
            /// This is the owning profiler through FK_PROFILER_EVENT_CATEGORIES_PROFILER. It
            /// returns null when none matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProfilerRow PROFILERRow {
                get {
                    return ((ProfilerRow)(this.GetParentRow(this.Table.ParentRelations["FK_PROFILER_EVENT_CATEGORIES_PROFILER"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_PROFILER_EVENT_CATEGORIES_PROFILER"]);
                }
            }

            /// <summary>
            /// This returns true only when Description holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableProfilerEventCategories.DescriptionColumn);
            }
            
            /// <summary>
            /// This stores DBNull in Description, after which its getter throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableProfilerEventCategories.DescriptionColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        /// A link row that pairs a SQL Server version with an event column by Guid. Its only
        /// navigable parent is the version.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SqlServerVersionColumnsRow : DataRow {
            
            private SqlServerVersionColumnsDataTable tableSqlServerVersionColumns;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlServerVersionColumnsRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlServerVersionColumns = ((SqlServerVersionColumnsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((System.Guid)(this[this.tableSqlServerVersionColumns.IdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionColumns.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SqlServerVersionId {
                get {
                    return ((System.Guid)(this[this.tableSqlServerVersionColumns.SqlServerVersionIdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionColumns.SqlServerVersionIdColumn] = value;
                }
            }
            
            /// <summary>
            /// EventColumnId is an unguarded Guid. No relation accessor for it is defined in this
            /// class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EventColumnId {
                get {
                    return ((System.Guid)(this[this.tableSqlServerVersionColumns.EventColumnIdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionColumns.EventColumnIdColumn] = value;
                }
            }
            
            /// <summary>
            /// This returns the parent version through
            /// FK_SQL_SERVER_VERSION_COLUMNS_SQL_SERVER_VERSIONS, or null when none matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionsRow SQL_SERVER_VERSIONSRow {
                get {
                    return ((SqlServerVersionsRow)(this.GetParentRow(this.Table.ParentRelations["FK_SQL_SERVER_VERSION_COLUMNS_SQL_SERVER_VERSIONS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SQL_SERVER_VERSION_COLUMNS_SQL_SERVER_VERSIONS"]);
                }
            }
        }
        
        /// <summary>
        /// A link row that pairs a SQL Server version with an event category by Guid, navigable
        /// only up to the version.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SqlServerVersionEventCategoriesRow : DataRow {
            
            private SqlServerVersionEventCategoriesDataTable tableSqlServerVersionEventCategories;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SqlServerVersionEventCategoriesRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableSqlServerVersionEventCategories = ((SqlServerVersionEventCategoriesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Id {
                get {
                    return ((System.Guid)(this[this.tableSqlServerVersionEventCategories.IdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionEventCategories.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SqlServerVersionId {
                get {
                    return ((System.Guid)(this[this.tableSqlServerVersionEventCategories.SqlServerVersionIdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionEventCategories.SqlServerVersionIdColumn] = value;
                }
            }
            
            /// <summary>
            /// SqlEventCategoryId is read and written as a raw Guid. No parent accessor for it
            /// exists in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SqlEventCategoryId {
                get {
                    return ((System.Guid)(this[this.tableSqlServerVersionEventCategories.SqlEventCategoryIdColumn]));
                }
                set {
                    this[this.tableSqlServerVersionEventCategories.SqlEventCategoryIdColumn] = value;
                }
            }
            
            /// <summary>
            /// This returns the parent version through
            /// FK_SQL_SERVER_VERSION_EVENT_CATEGORIES_SQL_SERVER_VERSIONS. The setter relinks this
            /// row to another version through SetParentRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SqlServerVersionsRow SQL_SERVER_VERSIONSRow {
                get {
                    return ((SqlServerVersionsRow)(this.GetParentRow(this.Table.ParentRelations["FK_SQL_SERVER_VERSION_EVENT_CATEGORIES_SQL_SERVER_VERSIONS"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_SQL_SERVER_VERSION_EVENT_CATEGORIES_SQL_SERVER_VERSIONS"]);
                }
            }
        }
    }
}
