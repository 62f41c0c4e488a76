using System;
using System.Data;

namespace mibeDex.DataCompare.UI.Workspace.DataSets {
	/// <summary>
	/// The workspace file: servers, their connections and databases, and the saved session headers.
	/// Written by hand in place of the generated typed DataSet.
	/// </summary>
	public partial class WorkspaceDataSet : DataSet {
		private ServersDataTable tableServers;

		private ConnectionsDataTable tableConnections;

		private ConnectionPropertiesDataTable tableConnectionProperties;

		private DatabasesDataTable tableDatabases;

		private SessionsDataTable tableSessions;

		public WorkspaceDataSet() {
			this.DataSetName = "WorkspaceDataSet";
			this.tableServers = new ServersDataTable();
			this.Tables.Add(this.tableServers);
			this.tableConnections = new ConnectionsDataTable();
			this.Tables.Add(this.tableConnections);
			this.tableConnectionProperties = new ConnectionPropertiesDataTable();
			this.Tables.Add(this.tableConnectionProperties);
			this.tableDatabases = new DatabasesDataTable();
			this.Tables.Add(this.tableDatabases);
			this.tableSessions = new SessionsDataTable();
			this.Tables.Add(this.tableSessions);
		}

		public ServersDataTable Servers {
			get {
				return this.tableServers;
			}
		}

		public ConnectionsDataTable Connections {
			get {
				return this.tableConnections;
			}
		}

		public ConnectionPropertiesDataTable ConnectionProperties {
			get {
				return this.tableConnectionProperties;
			}
		}

		public DatabasesDataTable Databases {
			get {
				return this.tableDatabases;
			}
		}

		public SessionsDataTable Sessions {
			get {
				return this.tableSessions;
			}
		}

		public sealed class ServersRow : ServersRowBase {
			internal ServersRow(DataRowBuilder builder) : base(builder) {
			}
		}

		public sealed class ServersDataTable : TypedDataTable<ServersRow> {
			public ServersDataTable() : base("Servers", ServersRowBase.COLUMNS) {
			}

			public ServersRow NewServersRow() {
				return this.NewTypedRow();
			}

			public void AddServersRow(ServersRow row) {
				this.AddTypedRow(row);
			}
		}

		public sealed class ConnectionsRow : ConnectionsRowBase {
			internal ConnectionsRow(DataRowBuilder builder) : base(builder) {
			}
		}

		public sealed class ConnectionsDataTable : TypedDataTable<ConnectionsRow> {
			public ConnectionsDataTable() : base("Connections", ConnectionsRowBase.COLUMNS) {
			}

			public ConnectionsRow NewConnectionsRow() {
				return this.NewTypedRow();
			}

			public void AddConnectionsRow(ConnectionsRow row) {
				this.AddTypedRow(row);
			}
		}

		public sealed class ConnectionPropertiesRow : ConnectionPropertiesRowBase {
			internal ConnectionPropertiesRow(DataRowBuilder builder) : base(builder) {
			}
		}

		public sealed class ConnectionPropertiesDataTable : TypedDataTable<ConnectionPropertiesRow> {
			public ConnectionPropertiesDataTable() : base("ConnectionProperties", ConnectionPropertiesRowBase.COLUMNS) {
			}

			public ConnectionPropertiesRow NewConnectionPropertiesRow() {
				return this.NewTypedRow();
			}

			public void AddConnectionPropertiesRow(ConnectionPropertiesRow row) {
				this.AddTypedRow(row);
			}
		}

		public sealed class DatabasesRow : DatabasesRowBase {
			internal DatabasesRow(DataRowBuilder builder) : base(builder) {
			}
		}

		public sealed class DatabasesDataTable : TypedDataTable<DatabasesRow> {
			public DatabasesDataTable() : base("Databases", DatabasesRowBase.COLUMNS) {
			}

			public DatabasesRow NewDatabasesRow() {
				return this.NewTypedRow();
			}

			public void AddDatabasesRow(DatabasesRow row) {
				this.AddTypedRow(row);
			}
		}

		public sealed class SessionsRow : TypedDataRow {
			internal SessionsRow(DataRowBuilder builder) : base(builder) {
			}

			public string Session_ID {
				get {
					return this.Get<string>("Session_ID");
				}
				set {
					this.Set("Session_ID", value);
				}
			}

			public string Name {
				get {
					return this.Get<string>("Name");
				}
				set {
					this.Set("Name", value);
				}
			}

			public string Description {
				get {
					return this.Get<string>("Description");
				}
				set {
					this.Set("Description", value);
				}
			}

			public DateTime Date_Created {
				get {
					return this.Get<DateTime>("Date_Created");
				}
				set {
					this.Set("Date_Created", value);
				}
			}

			public string Comparison_Options {
				get {
					return this.Get<string>("Comparison_Options");
				}
				set {
					this.Set("Comparison_Options", value);
				}
			}

			public string Left_Database_ID {
				get {
					return this.Get<string>("Left_Database_ID");
				}
				set {
					this.Set("Left_Database_ID", value);
				}
			}

			public string Left_Server_NativeName {
				get {
					return this.Get<string>("Left_Server_NativeName");
				}
				set {
					this.Set("Left_Server_NativeName", value);
				}
			}

			public string Left_Server_FriendlyName {
				get {
					return this.Get<string>("Left_Server_FriendlyName");
				}
				set {
					this.Set("Left_Server_FriendlyName", value);
				}
			}

			public string Left_Database {
				get {
					return this.Get<string>("Left_Database");
				}
				set {
					this.Set("Left_Database", value);
				}
			}

			public string Left_Schema {
				get {
					return this.Get<string>("Left_Schema");
				}
				set {
					this.Set("Left_Schema", value);
				}
			}

			public string Right_Database_ID {
				get {
					return this.Get<string>("Right_Database_ID");
				}
				set {
					this.Set("Right_Database_ID", value);
				}
			}

			public string Right_Server_NativeName {
				get {
					return this.Get<string>("Right_Server_NativeName");
				}
				set {
					this.Set("Right_Server_NativeName", value);
				}
			}

			public string Right_Server_FriendlyName {
				get {
					return this.Get<string>("Right_Server_FriendlyName");
				}
				set {
					this.Set("Right_Server_FriendlyName", value);
				}
			}

			public string Right_Database {
				get {
					return this.Get<string>("Right_Database");
				}
				set {
					this.Set("Right_Database", value);
				}
			}

			public string Right_Schema {
				get {
					return this.Get<string>("Right_Schema");
				}
				set {
					this.Set("Right_Schema", value);
				}
			}

			public bool IsNameNull() {
				return this.IsNull("Name");
			}

			public bool IsDescriptionNull() {
				return this.IsNull("Description");
			}

			public bool IsLeft_Server_FriendlyNameNull() {
				return this.IsNull("Left_Server_FriendlyName");
			}

			public bool IsRight_Server_FriendlyNameNull() {
				return this.IsNull("Right_Server_FriendlyName");
			}

			public bool IsLeft_SchemaNull() {
				return this.IsNull("Left_Schema");
			}

			public bool IsRight_SchemaNull() {
				return this.IsNull("Right_Schema");
			}

			public void SetLeft_SchemaNull() {
				this.SetNull("Left_Schema");
			}

			public void SetRight_SchemaNull() {
				this.SetNull("Right_Schema");
			}
		}

		public sealed class SessionsDataTable : TypedDataTable<SessionsRow> {
			public SessionsDataTable() : base("Sessions",
				"Session_ID", typeof(string), "Name", typeof(string), "Description", typeof(string), "Date_Created", typeof(DateTime),
				"Comparison_Options", typeof(string),
				"Left_Database_ID", typeof(string), "Left_Server_NativeName", typeof(string), "Left_Server_FriendlyName", typeof(string),
				"Left_Database", typeof(string), "Left_Schema", typeof(string),
				"Right_Database_ID", typeof(string), "Right_Server_NativeName", typeof(string), "Right_Server_FriendlyName", typeof(string),
				"Right_Database", typeof(string), "Right_Schema", typeof(string)) {
			}

			public SessionsRow NewSessionsRow() {
				return this.NewTypedRow();
			}

			public void AddSessionsRow(SessionsRow row) {
				this.AddTypedRow(row);
			}
		}
	}
}
