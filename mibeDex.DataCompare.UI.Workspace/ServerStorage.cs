using System;
using System.Collections.Generic;

using mibeDex.DataCompare.UI.Workspace.DataSets;

namespace mibeDex.DataCompare.UI.Workspace {
	/// <summary>
	/// A server (an Oracle connection entry) of the workspace: its name, its connection and the
	/// databases read through it. The native name is stored encrypted, like the database names.
	/// </summary>
	public sealed class ServerStorage : EntityStorageBase {
		string nativeName, friendlyName;
		ConnectionStorage connection;
		DatabaseStorageCollection databases;

		protected override void Init() {
			base.Init();
			this.guid = System.Guid.NewGuid().ToString();
			this.nativeName = string.Empty;
			this.friendlyName = string.Empty;
			this.databases = new DatabaseStorageCollection();
		}

		void Init(ServersRowBase dataRow, ConnectionStorageCollection connections) {
			this.guid = dataRow.Server_ID;
			this.nativeName = Encryptor.Instance.Decrypt(dataRow.NativeName);
			this.friendlyName = dataRow.IsFriendlyNameNull() ? string.Empty : dataRow.FriendlyName;
			if (!dataRow.IsConnection_IDNull())
			{
				this.connection = connections[dataRow.Connection_ID];
			}
		}

		void InsertInternal(ServersRowBase dataRow) {
			dataRow.Server_ID = this.guid;
			dataRow.NativeName = Encryptor.Instance.Encrypt(this.nativeName);
			dataRow.FriendlyName = this.friendlyName;
			if (this.connection != null)
			{
				dataRow.Connection_ID = this.connection.Guid;
			}
		}

		/// <summary>
		/// The name given is both the native and the friendly name.
		/// </summary>
		public ServerStorage(string name, ConnectionStorage connection) {
			this.nativeName = name;
			this.friendlyName = name;
			this.connection = connection;
		}

		public ServerStorage(WorkspaceDataSet.ServersRow dataRow, ConnectionStorageCollection connections) {
			this.Init(dataRow, connections);
		}

		public ServerStorage(SessionDataSet.ServersRow dataRow, ConnectionStorageCollection connections) {
			this.Init(dataRow, connections);
		}

		public string NativeName {
			get { return this.nativeName; }
			set { this.nativeName = value; }
		}

		public string FriendlyName {
			get { return this.friendlyName; }
			set { this.friendlyName = value; }
		}

		/// <summary>
		/// The friendly name when set, else the native name.
		/// </summary>
		public string DisplayName {
			get { return string.IsNullOrEmpty(this.friendlyName) ? this.nativeName : this.friendlyName; }
		}

		public ConnectionStorage Connection {
			get { return this.connection; }
			set { this.connection = value; }
		}

		public DatabaseStorageCollection Databases {
			get { return this.databases; }
		}

		public void Save(WorkspaceDataSet.ServersDataTable dataTable) {
			WorkspaceDataSet.ServersRow dataRow = dataTable.NewServersRow();
			this.InsertInternal(dataRow);
			dataTable.AddServersRow(dataRow);
		}

		public void Save(SessionDataSet.ServersDataTable dataTable) {
			SessionDataSet.ServersRow dataRow = dataTable.NewServersRow();
			this.InsertInternal(dataRow);
			dataTable.AddServersRow(dataRow);
		}

		public override string ToString() {
			return this.DisplayName;
		}
	}

	/// <summary>
	/// Orders servers by display name, ignoring case.
	/// </summary>
	public sealed class ServerStorageComparer : IComparer<ServerStorage> {
		public int Compare(ServerStorage x, ServerStorage y) {
			if (x == null && y == null)
			{
				return 0;
			}
			if (x == null)
			{
				return -1;
			}
			if (y == null)
			{
				return 1;
			}

			return string.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);
		}
	}

	public sealed class DatabaseStorageCollection : CollectionBase<DatabaseStorage> {
	}

	public sealed class ConnectionPropertyStorageCollection : CollectionBase<ConnectionPropertyStorage> {
	}

	public enum KeyTypeEnum : byte {
		PrimaryKey,
		UniqueKey,
		Index,
		Other
	}

	public enum KeyColumnSortOrderEnum : byte {
		Asc,
		Desc
	}

	/// <summary>
	/// Order of the session history: see Workspace.SetSessionSorting. Numbered from 1, in the order
	/// the settings dialog lists them.
	/// </summary>
	public enum SessionHistorySortOrderEnum : byte {
		Oldest = 1,
		MostRecent,
		LeftServer,
		RightServer
	}

	/// <summary>
	/// Hands out the numeric ids of session items, one counter per kind. Ids read from a file
	/// move the counter past them, so new items never take a loaded id.
	/// </summary>
	public sealed class IdentityRegister {
		public static readonly IdentityRegister Instance = new IdentityRegister();

		readonly Dictionary<string, int> lastIds = new Dictionary<string, int>();

		int Next(string kind) {
			lock (this.lastIds) {
				int id;
				this.lastIds.TryGetValue(kind, out id);
				this.lastIds[kind] = ++id;
				return id;
			}
		}

		void Adjust(string kind, int id) {
			lock (this.lastIds) {
				int last;
				if (!this.lastIds.TryGetValue(kind, out last) || last < id)
				{
					this.lastIds[kind] = id;
				}
			}
		}

		public int GetEntityId() { return Next("Entity"); }
		public void AdjustEntityId(int id) { Adjust("Entity", id); }
		public int GetKeyId() { return Next("Key"); }
		public void AdjustKeyId(int id) { Adjust("Key", id); }
		public int GetKeyColumnId() { return Next("KeyColumn"); }
		public void AdjustKeyColumnId(int id) { Adjust("KeyColumn", id); }
		public int GetManualPairId() { return Next("ManualPair"); }
		public void AdjustManualPairId(int id) { Adjust("ManualPair", id); }
		public int GetMappingId() { return Next("Mapping"); }
		public void AdjustMappingId(int id) { Adjust("Mapping", id); }
		public int GetMappingItemId() { return Next("MappingItem"); }
		public void AdjustMappingItemId(int id) { Adjust("MappingItem", id); }
		public int GetPairId() { return Next("Pair"); }
		public void AdjustPairId(int id) { Adjust("Pair", id); }
		public int GetPairColumnId() { return Next("PairColumn"); }
	}
}
