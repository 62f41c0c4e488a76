using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using mibeDex.DataCompare.UI.Workspace.DataSets;
using mibeDex.DataCompare.UI.Workspace.Resources;

namespace mibeDex.DataCompare.UI.Workspace {
	/// <summary>
	/// The saved workspace: servers with their connections and databases, and the history of
	/// comparison sessions. It is kept in one XML file (GetWorkspaceFile) and each session in a file
	/// of its own (GetSessionFile). Products derive from it and name the files.
	/// </summary>
	public abstract class Workspace {
		ServerStorageCollection servers = new ServerStorageCollection();
		SessionHeaderStorageCollection sessions = new SessionHeaderStorageCollection();
		SessionHistorySortOrderEnum sessionSorting = SessionHistorySortOrderEnum.MostRecent;
		int maxSessionHistory = 25;
		bool modified;

		public event EventHandler Creating;
		public event EventHandler Created;
		public event EventHandler Loading;
		public event EventHandler Loaded;
		public event EventHandler Saving;
		public event EventHandler Saved;
		public event EventHandler Updating;
		public event EventHandler<ServerStorageEventArgs> ServerAdded;
		public event EventHandler<ServerStorageEventArgs> ServerUpdated;
		public event EventHandler<ServerStorageEventArgs> ServerRemoved;
		public event EventHandler<DatabaseStorageEventArgs> DatabaseRemoved;
		public event EventHandler<SessionStorageEventArgs> SessionSaved;
		public event EventHandler<SessionHeaderStorageEventArgs> SessionDeleted;

		protected abstract string GetWorkspaceFile();
		public abstract string GetSessionFile(string sessionGuid);
		protected abstract void FinalizeLoad();
		protected abstract void PrepareSave();

		public ServerStorageCollection Servers {
			get { return this.servers; }
		}

		/// <summary>
		/// Session headers in the order SetSessionSorting chose.
		/// </summary>
		public SessionHeaderStorageCollection Sessions {
			get { return this.sessions; }
		}

		/// <summary>
		/// The number of sessions kept; ApplySessionRules deletes the oldest past it. 0 keeps all.
		/// </summary>
		public int MaxSessionHistory {
			get { return this.maxSessionHistory; }
			set { this.maxSessionHistory = value; }
		}

		public void FlagWorkspaceAsModified() {
			this.modified = true;
		}

		/// <summary>
		/// Every database of every server, for resolving the databases a session names.
		/// </summary>
		public DatabaseStorageCollection Databases {
			get {
				DatabaseStorageCollection databases = new DatabaseStorageCollection();
				foreach (ServerStorage server in this.servers)
					foreach (DatabaseStorage database in server.Databases)
						databases.Add(database);
				return databases;
			}
		}

		#region Create, load, save

		/// <summary>
		/// Starts an empty workspace and writes it; the old session files are deleted.
		/// </summary>
		public void Create() {
			Raise(this.Creating);
			try {
				foreach (SessionHeaderStorage session in this.sessions)
					session.DeleteFile();
				this.servers.Clear();
				this.sessions.Clear();
				this.SaveInternal();
			} catch (Exception exception) {
				throw new WorkspaceException(TextResource.WORKSPACE_CREATE_FAILED, exception);
			}
			Raise(this.Created);
		}

		/// <summary>
		/// Reads the workspace file; a workspace without a file is created.
		/// </summary>
		public void Load() {
			if (!File.Exists(this.GetWorkspaceFile())) {
				this.Create();
				return;
			}

			Raise(this.Loading);
			try {
				WorkspaceDataSet storage = new WorkspaceDataSet();
				storage.ReadXml(this.GetWorkspaceFile(), XmlReadMode.IgnoreSchema);

				ConnectionStorageCollection connections = new ConnectionStorageCollection();
				foreach (WorkspaceDataSet.ConnectionsRow row in storage.Connections)
					connections.Add(new ConnectionStorage(row));
				foreach (WorkspaceDataSet.ConnectionPropertiesRow row in storage.ConnectionProperties) {
					ConnectionPropertyStorage property = new ConnectionPropertyStorage(row, connections);
					if (property.Connection != null)
					{
						property.Connection.Properties.Add(property);
					}
				}

				this.servers.Clear();
				foreach (WorkspaceDataSet.ServersRow row in storage.Servers)
					this.servers.Add(new ServerStorage(row, connections));
				foreach (WorkspaceDataSet.DatabasesRow row in storage.Databases) {
					DatabaseStorage database = new DatabaseStorage(row, this.servers, connections);
					if (database.Server != null)
					{
						database.Server.Databases.Add(database);
					}
				}
				this.servers.Sort();

				this.sessions.Clear();
				foreach (WorkspaceDataSet.SessionsRow row in storage.Sessions)
					this.sessions.Add(new SessionHeaderStorage(row, this));
				this.SortSessions();

				this.FinalizeLoad();
				this.modified = false;
			} catch (Exception exception) {
				throw new WorkspaceException(TextResource.WORKSPACE_LOAD_FAILED, exception);
			}
			Raise(this.Loaded);
		}

		/// <summary>
		/// Writes the workspace when it has changes not yet written (or has no file yet).
		/// </summary>
		public void Save() {
			if (!this.modified && File.Exists(this.GetWorkspaceFile()))
			{
				return;
			}

			Raise(this.Saving);
			try {
				this.SaveInternal();
			} catch (Exception exception) {
				throw new WorkspaceException(TextResource.WORKSPACE_SAVE_FAILED, exception);
			}
			Raise(this.Saved);
		}

		void SaveInternal() {
			this.PrepareSave();

			WorkspaceDataSet storage = new WorkspaceDataSet();
			foreach (ServerStorage server in this.servers) {
				// A connection shared by several servers is written once.
				if (server.Connection != null && !ContainsConnection(storage, server.Connection.Guid))
				{
					server.Connection.Save(storage.Connections, storage.ConnectionProperties);
				}
				server.Save(storage.Servers);
				foreach (DatabaseStorage database in server.Databases)
					database.Save(storage.Databases);
			}
			foreach (SessionHeaderStorage session in this.sessions)
				session.Save(storage.Sessions);
			storage.AcceptChanges();

			string file = this.GetWorkspaceFile();
			// The product names its folders with backslashes; on other systems they are separators too.
			Directory.CreateDirectory(Path.GetDirectoryName(file.Replace('\\', Path.DirectorySeparatorChar)));
			storage.WriteXml(file, XmlWriteMode.IgnoreSchema);
			this.modified = false;
		}

		static bool ContainsConnection(WorkspaceDataSet storage, string guid) {
			foreach (WorkspaceDataSet.ConnectionsRow row in storage.Connections)
				if (row.Connection_ID == guid)
				{
					return true;
				}
			return false;
		}

		#endregion

		#region Servers

		/// <summary>
		/// Adds the server, or replaces the one with its guid; the workspace is then saved.
		/// </summary>
		public void UpdateServer(ServerStorage server) {
			Raise(this.Updating);

			ServerStorage existing = this.servers[server.Guid];
			if (existing == null) {
				this.servers.Add(server);
			} else {
				this.servers[this.servers.IndexOf(existing)] = server;
			}
			this.servers.Sort();
			this.modified = true;
			this.Save();

			EventHandler<ServerStorageEventArgs> handler = (existing == null) ? this.ServerAdded : this.ServerUpdated;
			if (handler != null)
			{
				handler(this, new ServerStorageEventArgs(server));
			}
		}

		public void RemoveServer(ServerStorage server) {
			Raise(this.Updating);

			ServerStorage existing = this.servers[server.Guid];
			if (existing == null)
			{
				return;
			}

			this.servers.Remove(existing);
			this.modified = true;
			this.Save();

			if (this.DatabaseRemoved != null) {
				foreach (DatabaseStorage database in existing.Databases)
					this.DatabaseRemoved(this, new DatabaseStorageEventArgs(database));
			}
			if (this.ServerRemoved != null)
			{
				this.ServerRemoved(this, new ServerStorageEventArgs(existing));
			}
		}

		#endregion

		#region Sessions

		/// <summary>
		/// Finds the session of these two sides, or starts one, and fills its header. The session
		/// is written by SaveSession.
		/// </summary>
		protected SessionStorage RegisterSessionInternal(string name, string description,
			DatabaseStorage leftDatabase, string leftSchema, DatabaseStorage rightDatabase, string rightSchema, string options) {
			SessionHeaderStorage header = this.sessions[leftDatabase, leftSchema, rightDatabase, rightSchema];
			if (header == null) {
				header = new SessionHeaderStorage(this);
				this.sessions.Add(header);
			}

			header.Name = name;
			header.Description = description;
			header.ComparisonOptions = options;
			header.DateCreated = DateTime.Now;
			header.LeftDatabaseId = leftDatabase.Guid;
			header.LeftServerNativeName = leftDatabase.Server.NativeName;
			header.LeftServerFriendlyName = leftDatabase.Server.FriendlyName;
			header.LeftDatabase = leftDatabase.Name;
			header.LeftSchema = leftSchema;
			header.RightDatabaseId = rightDatabase.Guid;
			header.RightServerNativeName = rightDatabase.Server.NativeName;
			header.RightServerFriendlyName = rightDatabase.Server.FriendlyName;
			header.RightDatabase = rightDatabase.Name;
			header.RightSchema = rightSchema;

			return new SessionStorage(header, leftDatabase, rightDatabase);
		}

		/// <summary>
		/// Writes the session file, applies the history rules and saves the workspace.
		/// </summary>
		public void SaveSession(SessionStorage session) {
			session.Save();
			this.ApplySessionRules();
			this.modified = true;
			this.Save();

			if (this.SessionSaved != null)
			{
				this.SessionSaved(this, new SessionStorageEventArgs(session));
			}
		}

		public SessionStorage LoadSession(SessionHeaderStorage sessionHeader) {
			SessionStorage session = new SessionStorage(sessionHeader);
			session.Load(this.Databases);
			return session;
		}

		public void DeleteSession(SessionHeaderStorage sessionHeader) {
			sessionHeader.DeleteFile();
			this.sessions.Remove(sessionHeader.Guid);
			this.modified = true;
			this.Save();

			if (this.SessionDeleted != null)
			{
				this.SessionDeleted(this, new SessionHeaderStorageEventArgs(sessionHeader));
			}
		}

		public void SetSessionSorting(SessionHistorySortOrderEnum sorting) {
			this.sessionSorting = sorting;
			this.SortSessions();
		}

		/// <summary>
		/// Keeps the newest MaxSessionHistory sessions (deleting the files of the others) and sorts
		/// the history.
		/// </summary>
		public void ApplySessionRules() {
			if (this.maxSessionHistory > 0 && this.sessions.Count > this.maxSessionHistory) {
				this.sessions.Sort(new SessionDescDateComparer());
				while (this.sessions.Count > this.maxSessionHistory) {
					SessionHeaderStorage oldest = this.sessions[this.sessions.Count - 1];
					oldest.DeleteFile();
					this.sessions.RemoveAt(this.sessions.Count - 1);
				}
				this.modified = true;
			}
			this.SortSessions();
		}

		void SortSessions() {
			switch (this.sessionSorting) {
				case SessionHistorySortOrderEnum.Oldest:
					this.sessions.Sort(new SessionAscDateComparer());
					break;
				case SessionHistorySortOrderEnum.LeftServer:
					this.sessions.Sort(new SessionLeftServerComparer());
					break;
				case SessionHistorySortOrderEnum.RightServer:
					this.sessions.Sort(new SessionRightServerComparer());
					break;
				default:
					this.sessions.Sort(new SessionDescDateComparer());
					break;
			}
		}

		/// <summary>
		/// Orders session headers by right server, then by right database.
		/// </summary>
		sealed class SessionRightServerComparer : IComparer<SessionHeaderStorage> {
			public int Compare(SessionHeaderStorage x, SessionHeaderStorage y) {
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

				int result = x.RightServer.CompareTo(y.RightServer);
				return (result != 0) ? result : x.RightDatabase.CompareTo(y.RightDatabase);
			}
		}

		#endregion

		void Raise(EventHandler handler) {
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
