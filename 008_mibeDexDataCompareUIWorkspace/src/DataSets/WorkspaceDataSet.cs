using System;
using System.Data;

namespace mibeDex.DataCompare.UI.Workspace.DataSets {
	/// <summary>
	/// The workspace file: servers, their connections and databases, and the saved session headers.
	/// Written by hand in place of the generated typed DataSet.
	/// </summary>
	public partial class WorkspaceDataSet : DataSet {
		public WorkspaceDataSet() {
			this.DataSetName = "WorkspaceDataSet";
			this.Tables.Add(this.Servers = new ServersDataTable());
			this.Tables.Add(this.Connections = new ConnectionsDataTable());
			this.Tables.Add(this.ConnectionProperties = new ConnectionPropertiesDataTable());
			this.Tables.Add(this.Databases = new DatabasesDataTable());
			this.Tables.Add(this.Sessions = new SessionsDataTable());
		}

		public ServersDataTable Servers { get; private set; }
		public ConnectionsDataTable Connections { get; private set; }
		public ConnectionPropertiesDataTable ConnectionProperties { get; private set; }
		public DatabasesDataTable Databases { get; private set; }
		public SessionsDataTable Sessions { get; private set; }

		public sealed class ServersRow : ServersRowBase { internal ServersRow(DataRowBuilder b) : base(b) { } }
		public sealed class ServersDataTable : TypedDataTable<ServersRow> {
			public ServersDataTable() : base("Servers", ServersRowBase.COLUMNS) { }
			public ServersRow NewServersRow() { return NewTypedRow(); }
			public void AddServersRow(ServersRow row) { AddTypedRow(row); }
		}

		public sealed class ConnectionsRow : ConnectionsRowBase { internal ConnectionsRow(DataRowBuilder b) : base(b) { } }
		public sealed class ConnectionsDataTable : TypedDataTable<ConnectionsRow> {
			public ConnectionsDataTable() : base("Connections", ConnectionsRowBase.COLUMNS) { }
			public ConnectionsRow NewConnectionsRow() { return NewTypedRow(); }
			public void AddConnectionsRow(ConnectionsRow row) { AddTypedRow(row); }
		}

		public sealed class ConnectionPropertiesRow : ConnectionPropertiesRowBase { internal ConnectionPropertiesRow(DataRowBuilder b) : base(b) { } }
		public sealed class ConnectionPropertiesDataTable : TypedDataTable<ConnectionPropertiesRow> {
			public ConnectionPropertiesDataTable() : base("ConnectionProperties", ConnectionPropertiesRowBase.COLUMNS) { }
			public ConnectionPropertiesRow NewConnectionPropertiesRow() { return NewTypedRow(); }
			public void AddConnectionPropertiesRow(ConnectionPropertiesRow row) { AddTypedRow(row); }
		}

		public sealed class DatabasesRow : DatabasesRowBase { internal DatabasesRow(DataRowBuilder b) : base(b) { } }
		public sealed class DatabasesDataTable : TypedDataTable<DatabasesRow> {
			public DatabasesDataTable() : base("Databases", DatabasesRowBase.COLUMNS) { }
			public DatabasesRow NewDatabasesRow() { return NewTypedRow(); }
			public void AddDatabasesRow(DatabasesRow row) { AddTypedRow(row); }
		}

		public sealed class SessionsRow : TypedDataRow {
			internal SessionsRow(DataRowBuilder b) : base(b) { }

			public string Session_ID { get => Get<string>("Session_ID"); set => Set("Session_ID", value); }
			public string Name { get => Get<string>("Name"); set => Set("Name", value); }
			public string Description { get => Get<string>("Description"); set => Set("Description", value); }
			public DateTime Date_Created { get => Get<DateTime>("Date_Created"); set => Set("Date_Created", value); }
			public string Comparison_Options { get => Get<string>("Comparison_Options"); set => Set("Comparison_Options", value); }
			public string Left_Database_ID { get => Get<string>("Left_Database_ID"); set => Set("Left_Database_ID", value); }
			public string Left_Server_NativeName { get => Get<string>("Left_Server_NativeName"); set => Set("Left_Server_NativeName", value); }
			public string Left_Server_FriendlyName { get => Get<string>("Left_Server_FriendlyName"); set => Set("Left_Server_FriendlyName", value); }
			public string Left_Database { get => Get<string>("Left_Database"); set => Set("Left_Database", value); }
			public string Left_Schema { get => Get<string>("Left_Schema"); set => Set("Left_Schema", value); }
			public string Right_Database_ID { get => Get<string>("Right_Database_ID"); set => Set("Right_Database_ID", value); }
			public string Right_Server_NativeName { get => Get<string>("Right_Server_NativeName"); set => Set("Right_Server_NativeName", value); }
			public string Right_Server_FriendlyName { get => Get<string>("Right_Server_FriendlyName"); set => Set("Right_Server_FriendlyName", value); }
			public string Right_Database { get => Get<string>("Right_Database"); set => Set("Right_Database", value); }
			public string Right_Schema { get => Get<string>("Right_Schema"); set => Set("Right_Schema", value); }
			public bool IsNameNull() { return IsNull("Name"); }
			public bool IsDescriptionNull() { return IsNull("Description"); }
			public bool IsLeft_Server_FriendlyNameNull() { return IsNull("Left_Server_FriendlyName"); }
			public bool IsRight_Server_FriendlyNameNull() { return IsNull("Right_Server_FriendlyName"); }
			public bool IsLeft_SchemaNull() { return IsNull("Left_Schema"); }
			public bool IsRight_SchemaNull() { return IsNull("Right_Schema"); }
			public void SetLeft_SchemaNull() { SetNull("Left_Schema"); }
			public void SetRight_SchemaNull() { SetNull("Right_Schema"); }
		}

		public sealed class SessionsDataTable : TypedDataTable<SessionsRow> {
			public SessionsDataTable() : base("Sessions",
				"Session_ID", typeof(string), "Name", typeof(string), "Description", typeof(string), "Date_Created", typeof(DateTime),
				"Comparison_Options", typeof(string),
				"Left_Database_ID", typeof(string), "Left_Server_NativeName", typeof(string), "Left_Server_FriendlyName", typeof(string),
				"Left_Database", typeof(string), "Left_Schema", typeof(string),
				"Right_Database_ID", typeof(string), "Right_Server_NativeName", typeof(string), "Right_Server_FriendlyName", typeof(string),
				"Right_Database", typeof(string), "Right_Schema", typeof(string)) { }
			public SessionsRow NewSessionsRow() { return NewTypedRow(); }
			public void AddSessionsRow(SessionsRow row) { AddTypedRow(row); }
		}
	}
}
