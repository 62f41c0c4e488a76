/*
 * Defines the shared base for storage entities: an integer Identity, a string Guid, and an
 * overridable Init that the base constructor calls. SessionHeaderStorage builds on it to hold a
 * session's summary, including its name, creation date and left and right server, database and
 * schema. It loads from and saves to a workspace Sessions row, with server native names and
 * database names encrypted in the row. Through its Workspace it also locates and deletes the
 * session's file.
 */
using System;

namespace mibeDex.DataCompare.UI.Workspace {
	public class EntityStorageBase : IEquatable<EntityStorageBase> {
		protected int id;
		protected string guid;

		/// <summary>
		/// Called from the base constructor, so overrides run before the derived constructor body.
		/// Subclasses call base.Init() first and then set their own defaults.
		/// </summary>
		protected virtual void Init() {
			this.id = 0;
			this.guid = string.Empty;
		}

		protected EntityStorageBase() {
			this.Init();
		}

		public int Identity {
			get { return this.id; }
			set { this.id = value; }
		}

		public string Guid {
			get { return this.guid; }
			set { this.guid = value; }
		}

		public override bool Equals(object obj) {
			EntityStorageBase other = obj as EntityStorageBase;

			if (other == null)
				return false;

			return this.Equals(other);
		}

		/// <summary>
		/// Equal only when both Identity and Guid match, with Guid compared ordinally. other must
		/// be non-null here; the object overload screens out null.
		/// </summary>
		public bool Equals(EntityStorageBase other) {
			return (this.id == other.Identity) && (this.guid == other.Guid);
		}
	}

	public sealed class SessionHeaderStorage : EntityStorageBase {
		Workspace workspace;
		string name, description, comparisonOptions;
		DateTime dateCreated;
		string leftDatabaseId, leftServerNativeName, leftServerFriendlyName, leftDatabase;
		string rightDatabaseId, rightServerNativeName, rightServerFriendlyName, rightDatabase;
		string leftSchema, rightSchema;

		/// <summary>
		/// Starts a new header with a fresh Guid, the local time as creation date, and empty
		/// strings in every text field.
		/// </summary>
		protected override void Init() {
			base.Init();
			this.guid = System.Guid.NewGuid().ToString();
			this.name = string.Empty;
			this.description = string.Empty;
			this.comparisonOptions = string.Empty;
			this.dateCreated = DateTime.Now;
			this.leftDatabaseId = string.Empty;
			this.leftServerNativeName = string.Empty;
			this.leftServerFriendlyName = string.Empty;
			this.leftDatabase = string.Empty;
			this.rightDatabaseId = string.Empty;
			this.rightServerNativeName = string.Empty;
			this.rightServerFriendlyName = string.Empty;
			this.rightDatabase = string.Empty;
			this.leftSchema = string.Empty;
			this.rightSchema = string.Empty;
		}

		/// <summary>
		/// Null Name, Description, friendly names and schemas become empty strings. Server native
		/// names and database names are decrypted on load.
		/// </summary>
		void Init(DataSets.WorkspaceDataSet.SessionsRow dataRow) {
			this.guid = dataRow.Session_ID;
			this.name = dataRow.IsNameNull() ? string.Empty : dataRow.Name;
			this.description = dataRow.IsDescriptionNull() ? string.Empty : dataRow.Description;
			this.dateCreated = dataRow.Date_Created;
			this.comparisonOptions = dataRow.Comparison_Options;
			this.leftDatabaseId = dataRow.Left_Database_ID;
			this.leftServerNativeName = Encryptor.Instance.Decrypt(dataRow.Left_Server_NativeName);
			this.leftServerFriendlyName = dataRow.IsLeft_Server_FriendlyNameNull() ? string.Empty : dataRow.Left_Server_FriendlyName;
			this.leftDatabase = Encryptor.Instance.Decrypt(dataRow.Left_Database);
			this.rightDatabaseId = dataRow.Right_Database_ID;
			this.rightServerNativeName = Encryptor.Instance.Decrypt(dataRow.Right_Server_NativeName);
			this.rightServerFriendlyName = dataRow.IsRight_Server_FriendlyNameNull() ? string.Empty : dataRow.Right_Server_FriendlyName;
			this.rightDatabase = Encryptor.Instance.Decrypt(dataRow.Right_Database);
			this.leftSchema = dataRow.IsLeft_SchemaNull() ? string.Empty : dataRow.Left_Schema;
			this.rightSchema = dataRow.IsRight_SchemaNull() ? string.Empty : dataRow.Right_Schema;
		}

		/// <summary>
		/// A null schema is written as DBNull, but an empty one is written as an empty string.
		/// Because Init() and Init(dataRow) set empty strings, null only comes from the setters.
		/// </summary>
		void InsertInternal(DataSets.WorkspaceDataSet.SessionsDataTable dataTable) {
			DataSets.WorkspaceDataSet.SessionsRow dataRow = dataTable.NewSessionsRow();

			dataRow.Session_ID = this.guid;
			dataRow.Name = this.name;
			dataRow.Description = this.description;
			dataRow.Comparison_Options = this.comparisonOptions;
			dataRow.Date_Created = this.dateCreated;
			dataRow.Left_Database_ID = this.leftDatabaseId;
			dataRow.Left_Server_NativeName = Encryptor.Instance.Encrypt(this.leftServerNativeName);
			dataRow.Left_Server_FriendlyName = string.IsNullOrEmpty(this.leftServerFriendlyName) ? string.Empty : this.leftServerFriendlyName;
			dataRow.Left_Database = Encryptor.Instance.Encrypt(this.leftDatabase);
			dataRow.Right_Database_ID = this.rightDatabaseId;
			dataRow.Right_Server_NativeName = Encryptor.Instance.Encrypt(this.rightServerNativeName);
			dataRow.Right_Server_FriendlyName = string.IsNullOrEmpty(this.rightServerFriendlyName) ? string.Empty : this.rightServerFriendlyName;
			dataRow.Right_Database = Encryptor.Instance.Encrypt(this.rightDatabase);
			if (this.leftSchema == null)
				dataRow.SetLeft_SchemaNull();
			else
				dataRow.Left_Schema = this.leftSchema;
			if (this.rightSchema == null)
				dataRow.SetRight_SchemaNull();
			else
				dataRow.Right_Schema = this.rightSchema;

			dataTable.AddSessionsRow(dataRow);
		}

		public SessionHeaderStorage(Workspace workspace) {
			this.workspace = workspace;
		}

		public SessionHeaderStorage(DataSets.WorkspaceDataSet.SessionsRow dataRow, Workspace workspace) {
			this.workspace = workspace;
			this.Init(dataRow);
		}

		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}
		
		public string Description {
			get { return this.description; }
			set { this.description = value; }
		}

		public string ComparisonOptions {
			get { return this.comparisonOptions; }
			set { this.comparisonOptions = value; }
		}

		public DateTime DateCreated {
			get { return this.dateCreated; }
			set { this.dateCreated = value; }
		}
		
		public string LeftDatabaseId {
			get { return this.leftDatabaseId; }
			set { this.leftDatabaseId = value; }
		}
		
		public string LeftServerNativeName {
			get { return this.leftServerNativeName; }
			set { this.leftServerNativeName = value; }
		}

		public string LeftServerFriendlyName {
			get { return this.leftServerFriendlyName; }
			set { this.leftServerFriendlyName = value; }
		}

		/// <summary>
		/// The friendly name is preferred when it is non-empty. For example, friendly "" and native
		/// "SRV1" gives "SRV1".
		/// </summary>
		public string LeftServer {
			get {
				if (!string.IsNullOrEmpty(this.leftServerFriendlyName))
					return this.leftServerFriendlyName;

				return this.leftServerNativeName;
			}
		}
		
		public string LeftDatabase {
			get { return this.leftDatabase; }
			set { this.leftDatabase = value; }
		}
		
		public string RightDatabaseId {
			get { return this.rightDatabaseId; }
			set { this.rightDatabaseId = value; }
		}
		
		public string RightServerNativeName {
			get { return this.rightServerNativeName; }
			set { this.rightServerNativeName = value; }
		}

		public string RightServerFriendlyName {
			get { return this.rightServerFriendlyName; }
			set { this.rightServerFriendlyName = value; }
		}

		public string RightServer {
			get {
				if (!string.IsNullOrEmpty(this.rightServerFriendlyName))
					return this.rightServerFriendlyName;
				
				return this.rightServerNativeName;
			}
		}
		
		public string RightDatabase {
			get { return this.rightDatabase; }
			set { this.rightDatabase = value; }
		}
		
		public string LeftSchema {
			get { return this.leftSchema; }
			set { this.leftSchema = value; }
		}
		
		public string RightSchema {
			get { return this.rightSchema; }
			set { this.rightSchema = value; }
		}

		/// <summary>
		/// Requires a non-null workspace, which resolves the file path from this header's Guid.
		/// </summary>
		public string GetSessionFile() {
			return workspace.GetSessionFile(this.guid);
		}

		public void Save(DataSets.WorkspaceDataSet.SessionsDataTable dataTable) {
			this.InsertInternal(dataTable);
		}

		/// <summary>
		/// A missing file is not an error.
		/// </summary>
		public void DeleteFile() {
			string path = "";

			try {
				path = this.GetSessionFile();

				if (!System.IO.File.Exists(path))
					return;

				System.IO.File.Delete(path);
			} catch (WorkspaceException) {
				// A WorkspaceException, such as one raised by GetSessionFile, is passed on
				// unchanged. Any other exception is wrapped with the path, which is still empty if
				// the lookup itself failed.
				throw;
			}
			catch (Exception exc) {
				throw new WorkspaceException(string.Format(Resources.TextResource.SESSION_DELETE_FAILED, path), exc);
			}
		}
	}
}
