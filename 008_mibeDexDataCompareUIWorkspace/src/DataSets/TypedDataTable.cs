using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace mibeDex.DataCompare.UI.Workspace.DataSets {
	/// <summary>
	/// Base of the typed tables of WorkspaceDataSet and SessionDataSet, written by hand in place of
	/// the generated code (their .xsd files are missing). Columns are given as name/type pairs.
	/// </summary>
	public abstract class TypedDataTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow {
		protected TypedDataTable(string tableName, params object[] columns) : base(tableName) {
			for (int i = 0; i < columns.Length; i += 2)
				this.Columns.Add((string)columns[i], (Type)columns[i + 1]);
		}

		protected override Type GetRowType() {
			return typeof(TRow);
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
			return (DataRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
				null, new object[] { builder }, null);
		}

		protected TRow NewTypedRow() {
			return (TRow)this.NewRow();
		}

		protected void AddTypedRow(TRow row) {
			this.Rows.Add(row);
		}

		public int Count {
			get { return this.Rows.Count; }
		}

		public TRow this[int index] {
			get { return (TRow)this.Rows[index]; }
		}

		public IEnumerator<TRow> GetEnumerator() {
			foreach (DataRow row in this.Rows)
				yield return (TRow)row;
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}
	}

	/// <summary>
	/// Base of the typed rows: a null written to a column is stored as DBNull.
	/// </summary>
	public abstract class TypedDataRow : DataRow {
		protected TypedDataRow(DataRowBuilder builder) : base(builder) {
		}

		protected T Get<T>(string column) {
			return (T)this[column];
		}

		protected void Set(string column, object value) {
			this[column] = value ?? DBNull.Value;
		}

		protected void SetNull(string column) {
			this[column] = DBNull.Value;
		}
	}

	/// <summary>
	/// Rows of the four tables the workspace file and the session files share.
	/// </summary>
	public abstract class ServersRowBase : TypedDataRow {
		internal static readonly object[] COLUMNS = { "Server_ID", typeof(string), "NativeName", typeof(string), "FriendlyName", typeof(string), "Connection_ID", typeof(string) };

		protected ServersRowBase(DataRowBuilder builder) : base(builder) { }

		public string Server_ID { get => Get<string>("Server_ID"); set => Set("Server_ID", value); }
		public string NativeName { get => Get<string>("NativeName"); set => Set("NativeName", value); }
		public string FriendlyName { get => Get<string>("FriendlyName"); set => Set("FriendlyName", value); }
		public string Connection_ID { get => Get<string>("Connection_ID"); set => Set("Connection_ID", value); }
		public bool IsFriendlyNameNull() { return IsNull("FriendlyName"); }
		public bool IsConnection_IDNull() { return IsNull("Connection_ID"); }
	}

	public abstract class ConnectionsRowBase : TypedDataRow {
		internal static readonly object[] COLUMNS = { "Connection_ID", typeof(string), "Trusted_YN", typeof(bool), "Username", typeof(string), "Password", typeof(string) };

		protected ConnectionsRowBase(DataRowBuilder builder) : base(builder) { }

		public string Connection_ID { get => Get<string>("Connection_ID"); set => Set("Connection_ID", value); }
		public bool Trusted_YN { get => Get<bool>("Trusted_YN"); set => Set("Trusted_YN", value); }
		public string Username { get => Get<string>("Username"); set => Set("Username", value); }
		public string Password { get => Get<string>("Password"); set => Set("Password", value); }
		public bool IsUsernameNull() { return IsNull("Username"); }
		public bool IsPasswordNull() { return IsNull("Password"); }
	}

	public abstract class ConnectionPropertiesRowBase : TypedDataRow {
		internal static readonly object[] COLUMNS = { "Property_ID", typeof(int), "Connection_ID", typeof(string), "Name", typeof(string), "Value", typeof(string) };

		protected ConnectionPropertiesRowBase(DataRowBuilder builder) : base(builder) { }

		public int Property_ID { get => Get<int>("Property_ID"); set => Set("Property_ID", value); }
		public string Connection_ID { get => Get<string>("Connection_ID"); set => Set("Connection_ID", value); }
		public string Name { get => Get<string>("Name"); set => Set("Name", value); }
		public string Value { get => Get<string>("Value"); set => Set("Value", value); }
	}

	public abstract class DatabasesRowBase : TypedDataRow {
		internal static readonly object[] COLUMNS = { "Database_ID", typeof(string), "Server_ID", typeof(string), "Name", typeof(string), "Connection_ID", typeof(string) };

		protected DatabasesRowBase(DataRowBuilder builder) : base(builder) { }

		public string Database_ID { get => Get<string>("Database_ID"); set => Set("Database_ID", value); }
		public string Server_ID { get => Get<string>("Server_ID"); set => Set("Server_ID", value); }
		public string Name { get => Get<string>("Name"); set => Set("Name", value); }
		public string Connection_ID { get => Get<string>("Connection_ID"); set => Set("Connection_ID", value); }
		public bool IsConnection_IDNull() { return IsNull("Connection_ID"); }
	}
}
