using System;
using System.Data;

namespace mibeDex.DataCompare.UI.Workspace.DataSets {
	/// <summary>
	/// One session file: the two sides' connections, servers and databases, mapping rules, keys,
	/// customized pairs and manual pairs. Written by hand in place of the generated typed DataSet;
	/// SessionDataSet.Designer.cs holds its row change delegates.
	/// </summary>
	public partial class SessionDataSet {
		public SessionDataSet() {
			this.DataSetName = "SessionDataSet";
			this.Tables.Add(this.Servers = new ServersDataTable());
			this.Tables.Add(this.Connections = new ConnectionsDataTable());
			this.Tables.Add(this.ConnectionProperties = new ConnectionPropertiesDataTable());
			this.Tables.Add(this.Databases = new DatabasesDataTable());
			this.Tables.Add(this.Entities = new EntitiesDataTable());
			this.Tables.Add(this.Keys = new KeysDataTable());
			this.Tables.Add(this.KeyColumns = new KeyColumnsDataTable());
			this.Tables.Add(this.ManualPairs = new ManualPairsDataTable());
			this.Tables.Add(this.MappingRules = new MappingRulesDataTable());
			this.Tables.Add(this.NameMappings = new NameMappingsDataTable());
			this.Tables.Add(this.SchemaMappings = new SchemaMappingsDataTable());
			this.Tables.Add(this.PairedEntities = new PairedEntitiesDataTable());
			this.Tables.Add(this.PairedColumns = new PairedColumnsDataTable());
		}

		public ServersDataTable Servers { get; private set; }
		public ConnectionsDataTable Connections { get; private set; }
		public ConnectionPropertiesDataTable ConnectionProperties { get; private set; }
		public DatabasesDataTable Databases { get; private set; }
		public EntitiesDataTable Entities { get; private set; }
		public KeysDataTable Keys { get; private set; }
		public KeyColumnsDataTable KeyColumns { get; private set; }
		public ManualPairsDataTable ManualPairs { get; private set; }
		public MappingRulesDataTable MappingRules { get; private set; }
		public NameMappingsDataTable NameMappings { get; private set; }
		public SchemaMappingsDataTable SchemaMappings { get; private set; }
		public PairedEntitiesDataTable PairedEntities { get; private set; }
		public PairedColumnsDataTable PairedColumns { get; private set; }

		public sealed class ServersRow : ServersRowBase { internal ServersRow(DataRowBuilder b) : base(b) { } }
		public sealed class ServersDataTable : TypedDataTable<ServersRow> {
			public ServersDataTable() : base("Servers", ServersRowBase.COLUMNS) { }
			public ServersRow NewServersRow() { return NewTypedRow(); }
			public void AddServersRow(ServersRow row) { AddTypedRow(row); }
		}
		public class ServersRowChangeEvent : EventArgs {
			public ServersRowChangeEvent(ServersRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public ServersRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class ConnectionsRow : ConnectionsRowBase { internal ConnectionsRow(DataRowBuilder b) : base(b) { } }
		public sealed class ConnectionsDataTable : TypedDataTable<ConnectionsRow> {
			public ConnectionsDataTable() : base("Connections", ConnectionsRowBase.COLUMNS) { }
			public ConnectionsRow NewConnectionsRow() { return NewTypedRow(); }
			public void AddConnectionsRow(ConnectionsRow row) { AddTypedRow(row); }
		}
		public class ConnectionsRowChangeEvent : EventArgs {
			public ConnectionsRowChangeEvent(ConnectionsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public ConnectionsRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class ConnectionPropertiesRow : ConnectionPropertiesRowBase { internal ConnectionPropertiesRow(DataRowBuilder b) : base(b) { } }
		public sealed class ConnectionPropertiesDataTable : TypedDataTable<ConnectionPropertiesRow> {
			public ConnectionPropertiesDataTable() : base("ConnectionProperties", ConnectionPropertiesRowBase.COLUMNS) { }
			public ConnectionPropertiesRow NewConnectionPropertiesRow() { return NewTypedRow(); }
			public void AddConnectionPropertiesRow(ConnectionPropertiesRow row) { AddTypedRow(row); }
		}
		public class ConnectionPropertiesRowChangeEvent : EventArgs {
			public ConnectionPropertiesRowChangeEvent(ConnectionPropertiesRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public ConnectionPropertiesRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class DatabasesRow : DatabasesRowBase { internal DatabasesRow(DataRowBuilder b) : base(b) { } }
		public sealed class DatabasesDataTable : TypedDataTable<DatabasesRow> {
			public DatabasesDataTable() : base("Databases", DatabasesRowBase.COLUMNS) { }
			public DatabasesRow NewDatabasesRow() { return NewTypedRow(); }
			public void AddDatabasesRow(DatabasesRow row) { AddTypedRow(row); }
		}
		public class DatabasesRowChangeEvent : EventArgs {
			public DatabasesRowChangeEvent(DatabasesRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public DatabasesRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class EntitiesRow : TypedDataRow {
			internal EntitiesRow(DataRowBuilder b) : base(b) { }

			public int Entity_ID { get => Get<int>("Entity_ID"); set => Set("Entity_ID", value); }
			public string Schema { get => Get<string>("Schema"); set => Set("Schema", value); }
			public string Name { get => Get<string>("Name"); set => Set("Name", value); }
			public string WhereClause { get => Get<string>("WhereClause"); set => Set("WhereClause", value); }
			public int Key_ID { get => Get<int>("Key_ID"); set => Set("Key_ID", value); }
			public bool IsWhereClauseNull() { return IsNull("WhereClause"); }
			public bool IsKey_IDNull() { return IsNull("Key_ID"); }
		}
		public sealed class EntitiesDataTable : TypedDataTable<EntitiesRow> {
			public EntitiesDataTable() : base("Entities", "Entity_ID", typeof(int), "Schema", typeof(string), "Name", typeof(string), "WhereClause", typeof(string), "Key_ID", typeof(int)) { }
			public EntitiesRow NewEntitiesRow() { return NewTypedRow(); }
			public void AddEntitiesRow(EntitiesRow row) { AddTypedRow(row); }
		}
		public class EntitiesRowChangeEvent : EventArgs {
			public EntitiesRowChangeEvent(EntitiesRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public EntitiesRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class KeysRow : TypedDataRow {
			internal KeysRow(DataRowBuilder b) : base(b) { }

			public int Key_ID { get => Get<int>("Key_ID"); set => Set("Key_ID", value); }
			public string Name { get => Get<string>("Name"); set => Set("Name", value); }
			public byte Type { get => Get<byte>("Type"); set => Set("Type", value); }
			public bool IsNameNull() { return IsNull("Name"); }
		}
		public sealed class KeysDataTable : TypedDataTable<KeysRow> {
			public KeysDataTable() : base("Keys", "Key_ID", typeof(int), "Name", typeof(string), "Type", typeof(byte)) { }
			public KeysRow NewKeysRow() { return NewTypedRow(); }
			public void AddKeysRow(KeysRow row) { AddTypedRow(row); }
		}
		public class KeysRowChangeEvent : EventArgs {
			public KeysRowChangeEvent(KeysRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public KeysRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class KeyColumnsRow : TypedDataRow {
			internal KeyColumnsRow(DataRowBuilder b) : base(b) { }

			public int Column_ID { get => Get<int>("Column_ID"); set => Set("Column_ID", value); }
			public int Key_ID { get => Get<int>("Key_ID"); set => Set("Key_ID", value); }
			public string Column_Name { get => Get<string>("Column_Name"); set => Set("Column_Name", value); }
			public byte Sort_Order { get => Get<byte>("Sort_Order"); set => Set("Sort_Order", value); }
		}
		public sealed class KeyColumnsDataTable : TypedDataTable<KeyColumnsRow> {
			public KeyColumnsDataTable() : base("KeyColumns", "Column_ID", typeof(int), "Key_ID", typeof(int), "Column_Name", typeof(string), "Sort_Order", typeof(byte)) { }
			public KeyColumnsRow NewKeyColumnsRow() { return NewTypedRow(); }
			public void AddKeyColumnsRow(KeyColumnsRow row) { AddTypedRow(row); }
		}
		public class KeyColumnsRowChangeEvent : EventArgs {
			public KeyColumnsRowChangeEvent(KeyColumnsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public KeyColumnsRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class ManualPairsRow : TypedDataRow {
			internal ManualPairsRow(DataRowBuilder b) : base(b) { }

			public int Pair_ID { get => Get<int>("Pair_ID"); set => Set("Pair_ID", value); }
			public string Left_Schema { get => Get<string>("Left_Schema"); set => Set("Left_Schema", value); }
			public string Left_Name { get => Get<string>("Left_Name"); set => Set("Left_Name", value); }
			public string Right_Schema { get => Get<string>("Right_Schema"); set => Set("Right_Schema", value); }
			public string Right_Name { get => Get<string>("Right_Name"); set => Set("Right_Name", value); }
			public bool Table_YN { get => Get<bool>("Table_YN"); set => Set("Table_YN", value); }
			public bool IsLeft_SchemaNull() { return IsNull("Left_Schema"); }
			public bool IsLeft_NameNull() { return IsNull("Left_Name"); }
			public bool IsRight_SchemaNull() { return IsNull("Right_Schema"); }
			public bool IsRight_NameNull() { return IsNull("Right_Name"); }
		}
		public partial class ManualPairsRowChangeEvent {
			private ManualPairsRow eventRow;
			private DataRowAction eventAction;
		}
		public sealed class ManualPairsDataTable : TypedDataTable<ManualPairsRow> {
			public ManualPairsDataTable() : base("ManualPairs", "Pair_ID", typeof(int), "Left_Schema", typeof(string), "Left_Name", typeof(string), "Right_Schema", typeof(string), "Right_Name", typeof(string), "Table_YN", typeof(bool)) { }
			public ManualPairsRow NewManualPairsRow() { return NewTypedRow(); }
			public void AddManualPairsRow(ManualPairsRow row) { AddTypedRow(row); }
		}

		public sealed class MappingRulesRow : TypedDataRow {
			internal MappingRulesRow(DataRowBuilder b) : base(b) { }

			public int MappingRule_ID { get => Get<int>("MappingRule_ID"); set => Set("MappingRule_ID", value); }
			public byte SchemaMappingType { get => Get<byte>("SchemaMappingType"); set => Set("SchemaMappingType", value); }
			public byte NameMappingType { get => Get<byte>("NameMappingType"); set => Set("NameMappingType", value); }
			public byte DataMappingType { get => Get<byte>("DataMappingType"); set => Set("DataMappingType", value); }
			public bool TableMapping_YN { get => Get<bool>("TableMapping_YN"); set => Set("TableMapping_YN", value); }
		}
		public sealed class MappingRulesDataTable : TypedDataTable<MappingRulesRow> {
			public MappingRulesDataTable() : base("MappingRules", "MappingRule_ID", typeof(int), "SchemaMappingType", typeof(byte), "NameMappingType", typeof(byte), "DataMappingType", typeof(byte), "TableMapping_YN", typeof(bool)) { }
			public MappingRulesRow NewMappingRulesRow() { return NewTypedRow(); }
			public void AddMappingRulesRow(MappingRulesRow row) { AddTypedRow(row); }
		}
		public class MappingRulesRowChangeEvent : EventArgs {
			public MappingRulesRowChangeEvent(MappingRulesRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public MappingRulesRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class NameMappingsRow : TypedDataRow {
			internal NameMappingsRow(DataRowBuilder b) : base(b) { }

			public int NameMapping_ID { get => Get<int>("NameMapping_ID"); set => Set("NameMapping_ID", value); }
			public int MappingRule_ID { get => Get<int>("MappingRule_ID"); set => Set("MappingRule_ID", value); }
			public string Left_Data { get => Get<string>("Left_Data"); set => Set("Left_Data", value); }
			public string Right_Data { get => Get<string>("Right_Data"); set => Set("Right_Data", value); }
		}
		public sealed class NameMappingsDataTable : TypedDataTable<NameMappingsRow> {
			public NameMappingsDataTable() : base("NameMappings", "NameMapping_ID", typeof(int), "MappingRule_ID", typeof(int), "Left_Data", typeof(string), "Right_Data", typeof(string)) { }
			public NameMappingsRow NewNameMappingsRow() { return NewTypedRow(); }
			public void AddNameMappingsRow(NameMappingsRow row) { AddTypedRow(row); }
		}
		public class NameMappingsRowChangeEvent : EventArgs {
			public NameMappingsRowChangeEvent(NameMappingsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public NameMappingsRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class SchemaMappingsRow : TypedDataRow {
			internal SchemaMappingsRow(DataRowBuilder b) : base(b) { }

			public int SchemaMapping_ID { get => Get<int>("SchemaMapping_ID"); set => Set("SchemaMapping_ID", value); }
			public int MappingRule_ID { get => Get<int>("MappingRule_ID"); set => Set("MappingRule_ID", value); }
			public string Left_Schema { get => Get<string>("Left_Schema"); set => Set("Left_Schema", value); }
			public string Right_Schema { get => Get<string>("Right_Schema"); set => Set("Right_Schema", value); }
		}
		public sealed class SchemaMappingsDataTable : TypedDataTable<SchemaMappingsRow> {
			public SchemaMappingsDataTable() : base("SchemaMappings", "SchemaMapping_ID", typeof(int), "MappingRule_ID", typeof(int), "Left_Schema", typeof(string), "Right_Schema", typeof(string)) { }
			public SchemaMappingsRow NewSchemaMappingsRow() { return NewTypedRow(); }
			public void AddSchemaMappingsRow(SchemaMappingsRow row) { AddTypedRow(row); }
		}
		public class SchemaMappingsRowChangeEvent : EventArgs {
			public SchemaMappingsRowChangeEvent(SchemaMappingsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public SchemaMappingsRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class PairedEntitiesRow : TypedDataRow {
			internal PairedEntitiesRow(DataRowBuilder b) : base(b) { }

			public int PairedEntity_ID { get => Get<int>("PairedEntity_ID"); set => Set("PairedEntity_ID", value); }
			public int Left_Entity_ID { get => Get<int>("Left_Entity_ID"); set => Set("Left_Entity_ID", value); }
			public int Right_Entity_ID { get => Get<int>("Right_Entity_ID"); set => Set("Right_Entity_ID", value); }
			public bool Table_YN { get => Get<bool>("Table_YN"); set => Set("Table_YN", value); }
			public bool Included { get => Get<bool>("Included"); set => Set("Included", value); }
		}
		public sealed class PairedEntitiesDataTable : TypedDataTable<PairedEntitiesRow> {
			public PairedEntitiesDataTable() : base("PairedEntities", "PairedEntity_ID", typeof(int), "Left_Entity_ID", typeof(int), "Right_Entity_ID", typeof(int), "Table_YN", typeof(bool), "Included", typeof(bool)) { }
			public PairedEntitiesRow NewPairedEntitiesRow() { return NewTypedRow(); }
			public void AddPairedEntitiesRow(PairedEntitiesRow row) { AddTypedRow(row); }
		}
		public class PairedEntitiesRowChangeEvent : EventArgs {
			public PairedEntitiesRowChangeEvent(PairedEntitiesRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public PairedEntitiesRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

		public sealed class PairedColumnsRow : TypedDataRow {
			internal PairedColumnsRow(DataRowBuilder b) : base(b) { }

			public int PairedColumn_ID { get => Get<int>("PairedColumn_ID"); set => Set("PairedColumn_ID", value); }
			public int PairedEntity_ID { get => Get<int>("PairedEntity_ID"); set => Set("PairedEntity_ID", value); }
			public string Left_Column { get => Get<string>("Left_Column"); set => Set("Left_Column", value); }
			public string Right_Column { get => Get<string>("Right_Column"); set => Set("Right_Column", value); }
			public bool Included { get => Get<bool>("Included"); set => Set("Included", value); }
		}
		public sealed class PairedColumnsDataTable : TypedDataTable<PairedColumnsRow> {
			public PairedColumnsDataTable() : base("PairedColumns", "PairedColumn_ID", typeof(int), "PairedEntity_ID", typeof(int), "Left_Column", typeof(string), "Right_Column", typeof(string), "Included", typeof(bool)) { }
			public PairedColumnsRow NewPairedColumnsRow() { return NewTypedRow(); }
			public void AddPairedColumnsRow(PairedColumnsRow row) { AddTypedRow(row); }
		}
		public class PairedColumnsRowChangeEvent : EventArgs {
			public PairedColumnsRowChangeEvent(PairedColumnsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
			public PairedColumnsRow Row { get; private set; }
			public DataRowAction Action { get; private set; }
		}

	}
}
