/*
 * Persistable workspace and session entities, the collections that hold them, two date comparers
 * for session headers, and a string encryptor. Every entity derives from EntityStorageBase, and
 * CollectionBase finds entities by their Identity or Guid. Each entity fills itself from a typed
 * DataSet row, usually resolving foreign ids through a collection passed in, and writes itself
 * back as a new row through Save. Database names are encrypted with Encryptor on the way into a
 * row and decrypted on the way out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace mibeDex.DataCompare.UI.Workspace {
	/// <summary>
	/// Lookups and removals scan the items linearly in list order, so each call costs O(n) and only
	/// the first match counts.
	/// </summary>
	public abstract class CollectionBase<TItem> : Collection<TItem> where TItem : EntityStorageBase {
		/// <summary>
		/// Copies the items in their current order into a new array of the same length, so Sort can
		/// work on it.
		/// </summary>
		protected TItem[] ToArray() {
			TItem[] itemArray = new TItem[this.Items.Count];

			for (int i = 0; i < this.Items.Count; i++)
				itemArray[i] = this.Items[i];

			return itemArray;
		}

		/// <summary>
		/// Clears the collection before adding, so the result holds exactly the array's items in
		/// array order.
		/// </summary>
		protected void FromArray(TItem[] itemArray) {
			this.Clear();

			foreach (TItem item in itemArray)
				this.Add(item);
		}

		/// <summary>
		/// Array.Sort is not stable: two sessions with equal DateCreated may come back in either
		/// order. The sorted items replace the old contents through Clear and Add.
		/// </summary>
		protected void Sort(IComparer<TItem> comparer) {
			TItem[] itemArray = this.ToArray();
			Array.Sort<TItem>(itemArray, comparer);
			this.FromArray(itemArray);
		}

		protected CollectionBase() {
		}

		/// <summary>
		/// The Guid match is ordinal and case-sensitive. Returns null when no item matches, because
		/// TItem is constrained to a class.
		/// </summary>
		public TItem this[string guid] {
			get {
				foreach (TItem itemStorage in this.Items) {
					if (itemStorage.Guid == guid)
						return itemStorage;
				}

				return default(TItem);
			}
		}

		/// <summary>
		/// Returns the first item whose Identity equals id, or null if none does. Loaders use this
		/// to resolve stored foreign ids.
		/// </summary>
		public TItem GetItemById(int id) {
			foreach (TItem itemStorage in this.Items) {
				if (itemStorage.Identity == id)
					return itemStorage;
			}

			return default(TItem);
		}

		/// <summary>
		/// The index is advanced before each test, so it holds the position of the first match when
		/// the loop breaks. Only that one item is removed, and a missing id does nothing.
		/// </summary>
		public void Remove(int id) {
			int index = -1;
			bool found = false;

			foreach (TItem itemStorage in this.Items) {
				index++;

				if (itemStorage.Identity == id) {
					found = true;
					break;
				}
			}

			if (found)
				this.RemoveAt(index);
		}

		/// <summary>
		/// Same as Remove(int), but matches by ordinal Guid: the first match is removed and a
		/// missing guid does nothing.
		/// </summary>
		public void Remove(string guid) {
			int index = -1;
			bool found = false;

			foreach (TItem itemStorage in this.Items) {
				index++;

				if (itemStorage.Guid == guid) {
					found = true;
					break;
				}
			}

			if (found)
				this.RemoveAt(index);
		}

		/// <summary>
		/// A linear scan by Identity that stops at the first hit.
		/// </summary>
		public bool Contains(int id) {
			foreach (EntityStorageBase itemStorage in this.Items) {
				if (itemStorage.Identity == id)
					return true;
			}

			return false;
		}

		public bool Contains(string guid) {
			foreach (EntityStorageBase itemStorage in this.Items) {
				if (itemStorage.Guid == guid)
					return true;
			}

			return false;
		}
	}

	public sealed class ExcludedPairedColumnStorageCollection : CollectionBase<PairedColumnStorage> {
	}

	public sealed class SessionHeaderStorageCollection : CollectionBase<SessionHeaderStorage> {
		/// <summary>
		/// Finds the first session whose six server, database and schema names all equal the
		/// arguments, ignoring case. Both databases and their Server must be non-null. Returns null
		/// if nothing matches.
		/// </summary>
		public SessionHeaderStorage this[
					DatabaseStorage leftDatabase, string leftSchema, DatabaseStorage rightDatabase, string rightSchema
				] {
			get {
				foreach (SessionHeaderStorage session in this.Items) {
					if (string.Compare(session.LeftServerNativeName, leftDatabase.Server.NativeName, StringComparison.OrdinalIgnoreCase) == 0 &&
						string.Compare(session.LeftDatabase, leftDatabase.Name, StringComparison.OrdinalIgnoreCase) == 0 &&
						string.Compare(session.LeftSchema, leftSchema, StringComparison.OrdinalIgnoreCase) == 0 &&
						string.Compare(session.RightServerNativeName, rightDatabase.Server.NativeName, StringComparison.OrdinalIgnoreCase) == 0 &&
						string.Compare(session.RightDatabase, rightDatabase.Name, StringComparison.OrdinalIgnoreCase) == 0 &&
						string.Compare(session.RightSchema, rightSchema, StringComparison.OrdinalIgnoreCase) == 0
						)
						return session;
				}

				return null;
			}
		}

		/// <summary>
		/// Makes the protected base Sort callable from outside, for example with
		/// SessionDescDateComparer.
		/// </summary>
		public void Sort(IComparer<SessionHeaderStorage> comparer) {
			base.Sort(comparer);
		}
	}

	public sealed class EntityStorageCollection : CollectionBase<EntityStorage> {
	}

	/// <summary>
	/// Holds one column pairing (left column, right column) under a PairedEntityStorage, together
	/// with an Included flag.
	/// </summary>
	public sealed class PairedColumnStorage : EntityStorageBase {
		PairedEntityStorage pairEntity;
		string leftColumn, rightColumn;
		bool included;

		/// <summary>
		/// Runs from the base constructor before either constructor body. So a row-loaded instance
		/// also draws an id from IdentityRegister, which Init(dataRow) then overwrites.
		/// </summary>
		protected override void Init() {
			base.Init();
			this.id = IdentityRegister.Instance.GetPairColumnId();
			this.included = true;
		}

		/// <summary>
		/// PairedEntity_ID is resolved through pairEntities. If no entity has that id, pairEntity
		/// stays null.
		/// </summary>
		void Init(DataSets.SessionDataSet.PairedColumnsRow dataRow, PairedEntityStorageCollection pairEntities) {
			this.id = dataRow.PairedColumn_ID;
			this.leftColumn = dataRow.Left_Column;
			this.rightColumn = dataRow.Right_Column;
			this.included = dataRow.Included;
			this.pairEntity = pairEntities.GetItemById(dataRow.PairedEntity_ID);
		}

		/// <summary>
		/// Writes pairEntity.Identity, so pairEntity must be non-null here.
		/// </summary>
		void InsertInternal(DataSets.SessionDataSet.PairedColumnsDataTable dataTable) {
			DataSets.SessionDataSet.PairedColumnsRow dataRow = dataTable.NewPairedColumnsRow();

			dataRow.PairedColumn_ID = this.id;
			dataRow.PairedEntity_ID = this.pairEntity.Identity;
			dataRow.Left_Column = this.leftColumn;
			dataRow.Right_Column = this.rightColumn;
			dataRow.Included = this.included;
			
			dataTable.AddPairedColumnsRow(dataRow);
		}

		public PairedColumnStorage(string leftColumn, string rightColumn, bool included, PairedEntityStorage pairEntity) {
			this.leftColumn = leftColumn;
			this.rightColumn = rightColumn;
			this.included = included;
			this.pairEntity = pairEntity;
		}

		public PairedColumnStorage(DataSets.SessionDataSet.PairedColumnsRow dataRow, PairedEntityStorageCollection pairEntities) {
			Init(dataRow, pairEntities);
		}

		public PairedEntityStorage PairEntity {
			get { return this.pairEntity; }
			set { this.pairEntity = value; }
		}
		
		public string LeftColumn {
			get { return this.leftColumn; }
			set { this.leftColumn = value; }
		}
		
		public string RightColumn {
			get { return this.rightColumn; }
			set { this.rightColumn = value; }
		}
		
		public bool Included {
			get { return this.included; }
			set { this.included = value; }
		}

		public void Save(DataSets.SessionDataSet.PairedColumnsDataTable dataTable) {
			this.InsertInternal(dataTable);
		}

		public override string ToString() {
			return string.Format("{0}-{1}", this.leftColumn, this.rightColumn);
		}
	}

	public sealed class SessionStorageEventArgs : EventArgs {
		SessionStorage session;

		public SessionStorageEventArgs(SessionStorage session) {
			this.session = session;
		}

		public SessionStorage Session {
			get { return this.session; }
		}
	}

	public sealed class ManualPairStorageCollection : CollectionBase<ManualPairStorage> {
	}
	
	/// <summary>
	/// Sorts newest first, with nulls at the end. For example, dates 1 Jan and 5 Jan compare as +1,
	/// so 5 Jan sorts first.
	/// </summary>
	public sealed class SessionDescDateComparer : IComparer<SessionHeaderStorage>
	{
		public SessionDescDateComparer() {}
		
		#region IComparer<SessionHeaderStorage> Members

		public int Compare(SessionHeaderStorage x, SessionHeaderStorage y)
		{
			if(x==null && y==null) return 0;
			if(x==null) return 1;
			if(y==null) return -1;
			return -1 * x.DateCreated.CompareTo(y.DateCreated);
		}

		#endregion
	}

	/// <summary>
	/// A database on a server, optionally tied to a connection. The same row logic serves both the
	/// workspace and the session DataSet.
	/// </summary>
	public sealed class DatabaseStorage : EntityStorageBase, IEquatable<DatabaseStorage> {
		string name;
		ServerStorage server;
		ConnectionStorage connection;

		/// <summary>
		/// Gives each newly built instance a fresh Guid. A row-based constructor then replaces it
		/// with the stored Database_ID.
		/// </summary>
		protected override void Init() {
			base.Init();
			this.guid = System.Guid.NewGuid().ToString();
			this.server = null;
			this.connection = null;
			this.name = string.Empty;
		}

		/// <summary>
		/// The name is decrypted on load. The server is looked up by Server_ID, and the connection
		/// only when Connection_ID is not DBNull; otherwise it stays null from Init().
		/// </summary>
		void Init(DataSets.WorkspaceDataSet.DatabasesRow dataRow, ServerStorageCollection servers, ConnectionStorageCollection connections) {
			this.guid = dataRow.Database_ID;
			this.name = Encryptor.Instance.Decrypt(dataRow.Name);
			this.server = servers[dataRow.Server_ID];
			if(!dataRow.IsConnection_IDNull())
				this.connection = connections[dataRow.Connection_ID];
		}

		void Init(DataSets.SessionDataSet.DatabasesRow dataRow, ServerStorageCollection servers, ConnectionStorageCollection connections) {
			this.guid = dataRow.Database_ID;
			this.name = Encryptor.Instance.Decrypt(dataRow.Name);
			this.server = servers[dataRow.Server_ID];
			if(!dataRow.IsConnection_IDNull())
				this.connection = connections[dataRow.Connection_ID];
		}

		/// <summary>
		/// Leaves Connection_ID unset when there is no connection. The server must be non-null
		/// because its Guid is written.
		/// </summary>
		void InsertInternal(DataSets.WorkspaceDataSet.DatabasesDataTable dataTable) {
			DataSets.WorkspaceDataSet.DatabasesRow dataRow = dataTable.NewDatabasesRow();

			dataRow.Database_ID = this.guid;
			dataRow.Server_ID = this.server.Guid;
			dataRow.Name = Encryptor.Instance.Encrypt(this.name);
			if (this.connection != null)
				dataRow.Connection_ID = this.connection.Guid;

			dataTable.AddDatabasesRow(dataRow);
		}

		void InsertInternal(DataSets.SessionDataSet.DatabasesDataTable dataTable) {
			DataSets.SessionDataSet.DatabasesRow dataRow = dataTable.NewDatabasesRow();

			dataRow.Database_ID = this.guid;
			dataRow.Server_ID = this.server.Guid;
			dataRow.Name = Encryptor.Instance.Encrypt(this.name);
			if (this.connection != null)
				dataRow.Connection_ID = this.connection.Guid;

			dataTable.AddDatabasesRow(dataRow);
		}

		public DatabaseStorage(string name, ServerStorage server) {
			this.name = name;
			this.server = server;
		}

		public DatabaseStorage(DataSets.WorkspaceDataSet.DatabasesRow dataRow, ServerStorageCollection servers, ConnectionStorageCollection connections) {
			this.Init(dataRow, servers, connections);
		}

		public DatabaseStorage(DataSets.SessionDataSet.DatabasesRow dataRow, ServerStorageCollection servers, ConnectionStorageCollection connections) {
			this.Init(dataRow, servers, connections);
		}

		public ServerStorage Server {
			get { return this.server; }
			set { this.server = value; }
		}

		public ConnectionStorage Connection {
			get { return this.connection; }
			set { this.connection = value; }
		}

		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}

		internal void Save(DataSets.WorkspaceDataSet.DatabasesDataTable dataTable) {
			this.InsertInternal(dataTable);
		}

		internal void Save(DataSets.SessionDataSet.DatabasesDataTable dataTable) {
			this.InsertInternal(dataTable);
		}

		public override string ToString() {
			return this.name;
		}

		public override bool Equals(object obj) {
			if (obj == null)
				return false;

			DatabaseStorage other = obj as DatabaseStorage;
			return this.Equals(other);
		}

		/// <summary>
		/// Two databases are equal when their names and their servers' NativeName match, ignoring
		/// case. Guid and connection are not compared, and this.server and other.server must be
		/// non-null.
		/// </summary>
		public bool Equals(DatabaseStorage other) {
			if (other == null)
				return false;

			return (string.Compare(this.name, other.Name, StringComparison.OrdinalIgnoreCase) == 0) &&
					(string.Compare(this.server.NativeName, other.server.NativeName, StringComparison.OrdinalIgnoreCase) == 0);
		}
	}

	/// <summary>
	/// One left-to-right mapping pair under a MappingRuleStorage. It can be stored either as a
	/// schema mapping row or as a name mapping row.
	/// </summary>
	public sealed class MappingItemStorage : EntityStorageBase {
		string leftPart, rightPart;
		MappingRuleStorage mappingRule;

		protected override void Init() {
			base.Init();
			this.id = IdentityRegister.Instance.GetMappingItemId();
		}

		/// <summary>
		/// The row's id replaces the one drawn in Init(). It is then passed to
		/// IdentityRegister.AdjustMappingItemId.
		/// </summary>
		void Init(DataSets.SessionDataSet.SchemaMappingsRow dataRow, MappingRuleStorageCollection mappingRules) {
			this.id = dataRow.SchemaMapping_ID;
			this.mappingRule = mappingRules.GetItemById(dataRow.MappingRule_ID);
			this.leftPart = dataRow.Left_Schema;
			this.rightPart = dataRow.Right_Schema;
			IdentityRegister.Instance.AdjustMappingItemId(dataRow.SchemaMapping_ID);
		}

		void Init(DataSets.SessionDataSet.NameMappingsRow dataRow, MappingRuleStorageCollection mappingRules) {
			this.id = dataRow.NameMapping_ID;
			this.mappingRule = mappingRules.GetItemById(dataRow.MappingRule_ID);
			this.leftPart = dataRow.Left_Data;
			this.rightPart = dataRow.Right_Data;
			IdentityRegister.Instance.AdjustMappingItemId(dataRow.NameMapping_ID);
		}

		void InsertInternal(DataSets.SessionDataSet.NameMappingsDataTable dataTable) {
			DataSets.SessionDataSet.NameMappingsRow dataRow = dataTable.NewNameMappingsRow();

			dataRow.NameMapping_ID = this.id;
			dataRow.MappingRule_ID = this.mappingRule.Identity;
			dataRow.Left_Data = this.leftPart;
			dataRow.Right_Data = this.rightPart;

			dataTable.AddNameMappingsRow(dataRow);
		}

		void InsertInternal(DataSets.SessionDataSet.SchemaMappingsDataTable dataTable) {
			DataSets.SessionDataSet.SchemaMappingsRow dataRow = dataTable.NewSchemaMappingsRow();

			dataRow.SchemaMapping_ID = this.id;
			dataRow.MappingRule_ID = this.mappingRule.Identity;
			dataRow.Left_Schema = this.leftPart;
			dataRow.Right_Schema = this.rightPart;

			dataTable.AddSchemaMappingsRow(dataRow);
		}

		public MappingItemStorage(string leftPart, string rightPart, MappingRuleStorage mappingRule) {
			this.leftPart = leftPart;
			this.rightPart = rightPart;
			this.mappingRule = mappingRule;
		}

		public MappingItemStorage(DataSets.SessionDataSet.SchemaMappingsRow dataRow, MappingRuleStorageCollection mappingRules) {
			this.Init(dataRow, mappingRules);
		}

		public MappingItemStorage(DataSets.SessionDataSet.NameMappingsRow dataRow, MappingRuleStorageCollection mappingRules) {
			this.Init(dataRow, mappingRules);
		}

		public string LeftPart {
			get { return this.leftPart; }
			set { this.leftPart = value; }
		}

		public string RightPart {
			get { return this.rightPart; }
			set { this.rightPart = value; }
		}

		public MappingRuleStorage MappingRule {
			get { return this.mappingRule; }
			set { this.mappingRule = value; }
		}

		/// <summary>
		/// Writes to the name mappings table. SaveToSchemaRule writes the same fields to the schema
		/// mappings table instead.
		/// </summary>
		public void SaveToNamingRule(DataSets.SessionDataSet.NameMappingsDataTable dataTable) {
			this.InsertInternal(dataTable);
		}

		public void SaveToSchemaRule(DataSets.SessionDataSet.SchemaMappingsDataTable dataTable) {
			this.InsertInternal(dataTable);
		}
	}

	/// <summary>
	/// Sorts oldest first, with nulls at the start. This is the mirror of SessionDescDateComparer.
	/// </summary>
	public sealed class SessionAscDateComparer : IComparer<SessionHeaderStorage>
	{
		public SessionAscDateComparer() { }

		#region IComparer<SessionHeaderStorage> Members

		public int Compare(SessionHeaderStorage x, SessionHeaderStorage y)
		{
			if(x==null && y==null) return 0;
			if(x==null) return -1;
			if(y==null) return 1;
			return x.DateCreated.CompareTo(y.DateCreated);
		}

		#endregion
	}

	public sealed class KeyColumnStorageCollection : CollectionBase<KeyColumnStorage> {
	}

	/// <summary>
	/// A single shared instance that encrypts with Rijndael (RijndaelManaged) using a 256-bit key,
	/// the library's default CBC mode and 128-bit block, and ISO10126 padding.
	/// </summary>
	internal sealed class Encryptor {
		public static Encryptor Instance =
			// This build's own key and vector (Base64).
			new Encryptor("endYK0RFajJBUHVrYzdjcm84VkNqdz09", "dVhdYA5NTOPfbBp4za8TJtjrA1qXMceDvCCsdvvxoOVgRmpMbiAsGVk0EG1=");

		System.Security.Cryptography.RijndaelManaged cypher;

		/// <summary>
		/// Each argument goes through two decodings: Base64 into UTF-8 text, and that text again
		/// from Base64 into bytes. The first parameter supplies the IV and the second the key.
		/// </summary>
		void InitCypher(string vector, string key) {
			System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
			string strVector = utf8.GetString(Convert.FromBase64String(vector));
			string strKey = utf8.GetString(Convert.FromBase64String(key));

			this.cypher = new System.Security.Cryptography.RijndaelManaged();
			this.cypher.KeySize = 256;
			this.cypher.Padding = System.Security.Cryptography.PaddingMode.ISO10126;
			this.cypher.IV = Convert.FromBase64String(strVector);
			this.cypher.Key = Convert.FromBase64String(strKey);
		}

		/// <summary>
		/// A new transform is made on each call, so no transform state carries over between values.
		/// </summary>
		byte[] Encrypt(byte[] inputData) {
			var transform = this.cypher.CreateEncryptor();

			return transform.TransformFinalBlock(inputData, 0, inputData.Length);
		}

		byte[] Decrypt(byte[] encData) {
			var transform = this.cypher.CreateDecryptor();

			return transform.TransformFinalBlock(encData, 0, encData.Length);
		}

		private Encryptor(string vector, string key) {
			this.InitCypher(vector, key);
		}

		/// <summary>
		/// Null or empty input is returned as is. UTF-8 bytes are encrypted and returned as Base64.
		/// On any exception the plain input is returned unchanged.
		/// </summary>
		public string Encrypt(string inputText) {
			if (string.IsNullOrEmpty(inputText))
				return inputText;

			try {
				byte[] inputData = Encoding.UTF8.GetBytes(inputText);
				byte[] encData = this.Encrypt(inputData);
				return Convert.ToBase64String(encData);
			} catch (Exception) {
				return inputText;
			}
		}

		/// <summary>
		/// Null or empty input, text that is not valid Base64, or data that fails to decrypt is
		/// returned unchanged. This lets a value that was never encrypted load as it is.
		/// </summary>
		public string Decrypt(string encString) {
			if (string.IsNullOrEmpty(encString))
				return encString;

			try {
				byte[] encData = Convert.FromBase64String(encString);
				byte[] originalData = this.Decrypt(encData);
				return Encoding.UTF8.GetString(originalData);
			} catch (Exception) {
				return encString;
			}
		}
    }

	/// <summary>
	/// A schema-qualified table or view with an optional where clause and key. The pairEntity
	/// passed to the constructor is neither loaded from a row nor saved.
	/// </summary>
	public sealed class EntityStorage : EntityStorageBase {
		string schema, name, whereClause;
		KeyStorage key;
		PairedEntityStorage pairEntity;

		protected override void Init() {
			base.Init();
			this.id = IdentityRegister.Instance.GetEntityId();
			this.whereClause = string.Empty;
			this.key = null;
		}

		/// <summary>
		/// A DBNull WhereClause becomes an empty string. Key_ID is resolved through keys only when
		/// it is set, otherwise key stays null.
		/// </summary>
		void Init(DataSets.SessionDataSet.EntitiesRow dataRow, KeyStorageCollection keys) {
			this.id = dataRow.Entity_ID;
			this.schema = dataRow.Schema;
			this.name = dataRow.Name;
			this.whereClause = dataRow.IsWhereClauseNull() ? string.Empty : dataRow.WhereClause;
			if(!dataRow.IsKey_IDNull())
				this.key = keys.GetItemById(dataRow.Key_ID);

			IdentityRegister.Instance.AdjustEntityId(dataRow.Entity_ID);
		}

		void InsertInternal(DataSets.SessionDataSet.EntitiesDataTable dataTable) {
			DataSets.SessionDataSet.EntitiesRow dataRow = dataTable.NewEntitiesRow();

			dataRow.Entity_ID = this.id;
			dataRow.Schema = this.schema;
			dataRow.Name = this.name;
			dataRow.WhereClause = this.whereClause;
			if (this.key != null)
				dataRow.Key_ID = this.key.Identity;

			dataTable.AddEntitiesRow(dataRow);
		}

		public EntityStorage(string schema, string name, PairedEntityStorage pairEntity) {
			this.schema = schema;
			this.name = name;
			this.pairEntity = pairEntity;
		}

		public EntityStorage(DataSets.SessionDataSet.EntitiesRow dataRow, KeyStorageCollection keys) {
			this.Init(dataRow, keys);
		}

		public string Schema {
			get { return this.schema; }
			set { this.schema = value; }
		}

		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}

		public string WhereClause {
			get { return this.whereClause; }
			set { this.whereClause = value; }
		}

		public KeyStorage Key {
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>
		/// The key's rows are added before the entity row that refers to them by Key_ID.
		/// </summary>
		public void Save(DataSets.SessionDataSet dataSet) {
			if (this.key != null)
				this.key.Save(dataSet.Keys, dataSet.KeyColumns);

			this.InsertInternal(dataSet.Entities);
		}

		public override string ToString() {
			return string.Format("{0}.{1}", this.schema, this.name);
		}
	}

	public sealed class SessionStorageCollection : CollectionBase<SessionStorage> {
	}
}
