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
			for (int i = 0; i < columns.Length; i += 2) {
				this.Columns.Add((string)columns[i], (Type)columns[i + 1]);
			}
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

		/// <summary>
		/// The number of rows.
		/// </summary>
		public int Count {
			get { return this.Rows.Count; }
		}

		/// <summary>
		/// The row at the index.
		/// </summary>
		public TRow this[int index] {
			get { return (TRow)this.Rows[index]; }
		}

		/// <summary>
		/// The rows in order.
		/// </summary>
		public IEnumerator<TRow> GetEnumerator() {
			foreach (DataRow row in this.Rows) {
				yield return (TRow)row;
			}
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

		protected ServersRowBase(DataRowBuilder builder) : base(builder) {
		}

		public string Server_ID {
			get {
				return this.Get<string>("Server_ID");
			}
			set {
				this.Set("Server_ID", value);
			}
		}

		public string NativeName {
			get {
				return this.Get<string>("NativeName");
			}
			set {
				this.Set("NativeName", value);
			}
		}

		public string FriendlyName {
			get {
				return this.Get<string>("FriendlyName");
			}
			set {
				this.Set("FriendlyName", value);
			}
		}

		public string Connection_ID {
			get {
				return this.Get<string>("Connection_ID");
			}
			set {
				this.Set("Connection_ID", value);
			}
		}

		public bool IsFriendlyNameNull() {
			return this.IsNull("FriendlyName");
		}

		public bool IsConnection_IDNull() {
			return this.IsNull("Connection_ID");
		}
	}

	/// <summary>
	/// Columns of a connection of the workspace file and the session files.
	/// </summary>
	public abstract class ConnectionsRowBase : TypedDataRow {
		internal static readonly object[] COLUMNS = { "Connection_ID", typeof(string), "Trusted_YN", typeof(bool), "Username", typeof(string), "Password", typeof(string) };

		protected ConnectionsRowBase(DataRowBuilder builder) : base(builder) {
		}

		public string Connection_ID {
			get {
				return this.Get<string>("Connection_ID");
			}
			set {
				this.Set("Connection_ID", value);
			}
		}

		public bool Trusted_YN {
			get {
				return this.Get<bool>("Trusted_YN");
			}
			set {
				this.Set("Trusted_YN", value);
			}
		}

		public string Username {
			get {
				return this.Get<string>("Username");
			}
			set {
				this.Set("Username", value);
			}
		}

		public string Password {
			get {
				return this.Get<string>("Password");
			}
			set {
				this.Set("Password", value);
			}
		}

		public bool IsUsernameNull() {
			return this.IsNull("Username");
		}

		public bool IsPasswordNull() {
			return this.IsNull("Password");
		}
	}

	/// <summary>
	/// Columns of a connection property.
	/// </summary>
	public abstract class ConnectionPropertiesRowBase : TypedDataRow {
		internal static readonly object[] COLUMNS = { "Property_ID", typeof(int), "Connection_ID", typeof(string), "Name", typeof(string), "Value", typeof(string) };

		protected ConnectionPropertiesRowBase(DataRowBuilder builder) : base(builder) {
		}

		public int Property_ID {
			get {
				return this.Get<int>("Property_ID");
			}
			set {
				this.Set("Property_ID", value);
			}
		}

		public string Connection_ID {
			get {
				return this.Get<string>("Connection_ID");
			}
			set {
				this.Set("Connection_ID", value);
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

		public string Value {
			get {
				return this.Get<string>("Value");
			}
			set {
				this.Set("Value", value);
			}
		}
	}

	/// <summary>
	/// Columns of a database.
	/// </summary>
	public abstract class DatabasesRowBase : TypedDataRow {
		internal static readonly object[] COLUMNS = { "Database_ID", typeof(string), "Server_ID", typeof(string), "Name", typeof(string), "Connection_ID", typeof(string) };

		protected DatabasesRowBase(DataRowBuilder builder) : base(builder) {
		}

		public string Database_ID {
			get {
				return this.Get<string>("Database_ID");
			}
			set {
				this.Set("Database_ID", value);
			}
		}

		public string Server_ID {
			get {
				return this.Get<string>("Server_ID");
			}
			set {
				this.Set("Server_ID", value);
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

		public string Connection_ID {
			get {
				return this.Get<string>("Connection_ID");
			}
			set {
				this.Set("Connection_ID", value);
			}
		}

		public bool IsConnection_IDNull() {
			return this.IsNull("Connection_ID");
		}
	}
}
