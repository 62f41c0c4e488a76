using System;
using System.Data;

namespace mibeDex.DataCompare.UI.Workspace.DataSets {
	/// <summary>
	/// One session file: the two sides' connections, servers and databases, mapping rules, keys,
	/// customized pairs and manual pairs. Written by hand in place of the generated typed DataSet;
	/// SessionDataSet.Designer.cs holds its row change delegates.
	/// </summary>
	public partial class SessionDataSet {
		private ServersDataTable tableServers;

		private ConnectionsDataTable tableConnections;

		private ConnectionPropertiesDataTable tableConnectionProperties;

		private DatabasesDataTable tableDatabases;

		private EntitiesDataTable tableEntities;

		private KeysDataTable tableKeys;

		private KeyColumnsDataTable tableKeyColumns;

		private ManualPairsDataTable tableManualPairs;

		private MappingRulesDataTable tableMappingRules;

		private NameMappingsDataTable tableNameMappings;

		private SchemaMappingsDataTable tableSchemaMappings;

		private PairedEntitiesDataTable tablePairedEntities;

		private PairedColumnsDataTable tablePairedColumns;

		public SessionDataSet() {
			this.DataSetName = "SessionDataSet";
			this.tableServers = new ServersDataTable();
			this.Tables.Add(this.tableServers);
			this.tableConnections = new ConnectionsDataTable();
			this.Tables.Add(this.tableConnections);
			this.tableConnectionProperties = new ConnectionPropertiesDataTable();
			this.Tables.Add(this.tableConnectionProperties);
			this.tableDatabases = new DatabasesDataTable();
			this.Tables.Add(this.tableDatabases);
			this.tableEntities = new EntitiesDataTable();
			this.Tables.Add(this.tableEntities);
			this.tableKeys = new KeysDataTable();
			this.Tables.Add(this.tableKeys);
			this.tableKeyColumns = new KeyColumnsDataTable();
			this.Tables.Add(this.tableKeyColumns);
			this.tableManualPairs = new ManualPairsDataTable();
			this.Tables.Add(this.tableManualPairs);
			this.tableMappingRules = new MappingRulesDataTable();
			this.Tables.Add(this.tableMappingRules);
			this.tableNameMappings = new NameMappingsDataTable();
			this.Tables.Add(this.tableNameMappings);
			this.tableSchemaMappings = new SchemaMappingsDataTable();
			this.Tables.Add(this.tableSchemaMappings);
			this.tablePairedEntities = new PairedEntitiesDataTable();
			this.Tables.Add(this.tablePairedEntities);
			this.tablePairedColumns = new PairedColumnsDataTable();
			this.Tables.Add(this.tablePairedColumns);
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

		public EntitiesDataTable Entities {
			get {
				return this.tableEntities;
			}
		}

		public KeysDataTable Keys {
			get {
				return this.tableKeys;
			}
		}

		public KeyColumnsDataTable KeyColumns {
			get {
				return this.tableKeyColumns;
			}
		}

		public ManualPairsDataTable ManualPairs {
			get {
				return this.tableManualPairs;
			}
		}

		public MappingRulesDataTable MappingRules {
			get {
				return this.tableMappingRules;
			}
		}

		public NameMappingsDataTable NameMappings {
			get {
				return this.tableNameMappings;
			}
		}

		public SchemaMappingsDataTable SchemaMappings {
			get {
				return this.tableSchemaMappings;
			}
		}

		public PairedEntitiesDataTable PairedEntities {
			get {
				return this.tablePairedEntities;
			}
		}

		public PairedColumnsDataTable PairedColumns {
			get {
				return this.tablePairedColumns;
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

		public class ServersRowChangeEvent : EventArgs {
			private ServersRow eventRow;

			private DataRowAction eventAction;

			public ServersRowChangeEvent(ServersRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public ServersRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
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

		public class ConnectionsRowChangeEvent : EventArgs {
			private ConnectionsRow eventRow;

			private DataRowAction eventAction;

			public ConnectionsRowChangeEvent(ConnectionsRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public ConnectionsRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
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

		public class ConnectionPropertiesRowChangeEvent : EventArgs {
			private ConnectionPropertiesRow eventRow;

			private DataRowAction eventAction;

			public ConnectionPropertiesRowChangeEvent(ConnectionPropertiesRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public ConnectionPropertiesRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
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

		public class DatabasesRowChangeEvent : EventArgs {
			private DatabasesRow eventRow;

			private DataRowAction eventAction;

			public DatabasesRowChangeEvent(DatabasesRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public DatabasesRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}

		public sealed class EntitiesRow : TypedDataRow {
			internal EntitiesRow(DataRowBuilder builder) : base(builder) {
			}

			public int Entity_ID {
				get {
					return this.Get<int>("Entity_ID");
				}
				set {
					this.Set("Entity_ID", value);
				}
			}

			public string Schema {
				get {
					return this.Get<string>("Schema");
				}
				set {
					this.Set("Schema", value);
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

			public string WhereClause {
				get {
					return this.Get<string>("WhereClause");
				}
				set {
					this.Set("WhereClause", value);
				}
			}

			public int Key_ID {
				get {
					return this.Get<int>("Key_ID");
				}
				set {
					this.Set("Key_ID", value);
				}
			}

			public bool IsWhereClauseNull() {
				return this.IsNull("WhereClause");
			}

			public bool IsKey_IDNull() {
				return this.IsNull("Key_ID");
			}
		}

		public sealed class EntitiesDataTable : TypedDataTable<EntitiesRow> {
			public EntitiesDataTable() : base("Entities", "Entity_ID", typeof(int), "Schema", typeof(string), "Name", typeof(string), "WhereClause", typeof(string), "Key_ID", typeof(int)) {
			}

			public EntitiesRow NewEntitiesRow() {
				return this.NewTypedRow();
			}

			public void AddEntitiesRow(EntitiesRow row) {
				this.AddTypedRow(row);
			}
		}

		public class EntitiesRowChangeEvent : EventArgs {
			private EntitiesRow eventRow;

			private DataRowAction eventAction;

			public EntitiesRowChangeEvent(EntitiesRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public EntitiesRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}

		public sealed class KeysRow : TypedDataRow {
			internal KeysRow(DataRowBuilder builder) : base(builder) {
			}

			public int Key_ID {
				get {
					return this.Get<int>("Key_ID");
				}
				set {
					this.Set("Key_ID", value);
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

			public byte Type {
				get {
					return this.Get<byte>("Type");
				}
				set {
					this.Set("Type", value);
				}
			}

			public bool IsNameNull() {
				return this.IsNull("Name");
			}
		}

		public sealed class KeysDataTable : TypedDataTable<KeysRow> {
			public KeysDataTable() : base("Keys", "Key_ID", typeof(int), "Name", typeof(string), "Type", typeof(byte)) {
			}

			public KeysRow NewKeysRow() {
				return this.NewTypedRow();
			}

			public void AddKeysRow(KeysRow row) {
				this.AddTypedRow(row);
			}
		}

		public class KeysRowChangeEvent : EventArgs {
			private KeysRow eventRow;

			private DataRowAction eventAction;

			public KeysRowChangeEvent(KeysRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public KeysRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}

		public sealed class KeyColumnsRow : TypedDataRow {
			internal KeyColumnsRow(DataRowBuilder builder) : base(builder) {
			}

			public int Column_ID {
				get {
					return this.Get<int>("Column_ID");
				}
				set {
					this.Set("Column_ID", value);
				}
			}

			public int Key_ID {
				get {
					return this.Get<int>("Key_ID");
				}
				set {
					this.Set("Key_ID", value);
				}
			}

			public string Column_Name {
				get {
					return this.Get<string>("Column_Name");
				}
				set {
					this.Set("Column_Name", value);
				}
			}

			public byte Sort_Order {
				get {
					return this.Get<byte>("Sort_Order");
				}
				set {
					this.Set("Sort_Order", value);
				}
			}
		}

		public sealed class KeyColumnsDataTable : TypedDataTable<KeyColumnsRow> {
			public KeyColumnsDataTable() : base("KeyColumns", "Column_ID", typeof(int), "Key_ID", typeof(int), "Column_Name", typeof(string), "Sort_Order", typeof(byte)) {
			}

			public KeyColumnsRow NewKeyColumnsRow() {
				return this.NewTypedRow();
			}

			public void AddKeyColumnsRow(KeyColumnsRow row) {
				this.AddTypedRow(row);
			}
		}

		public class KeyColumnsRowChangeEvent : EventArgs {
			private KeyColumnsRow eventRow;

			private DataRowAction eventAction;

			public KeyColumnsRowChangeEvent(KeyColumnsRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public KeyColumnsRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}

		public sealed class ManualPairsRow : TypedDataRow {
			internal ManualPairsRow(DataRowBuilder builder) : base(builder) {
			}

			public int Pair_ID {
				get {
					return this.Get<int>("Pair_ID");
				}
				set {
					this.Set("Pair_ID", value);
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

			public string Left_Name {
				get {
					return this.Get<string>("Left_Name");
				}
				set {
					this.Set("Left_Name", value);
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

			public string Right_Name {
				get {
					return this.Get<string>("Right_Name");
				}
				set {
					this.Set("Right_Name", value);
				}
			}

			public bool Table_YN {
				get {
					return this.Get<bool>("Table_YN");
				}
				set {
					this.Set("Table_YN", value);
				}
			}

			public bool IsLeft_SchemaNull() {
				return this.IsNull("Left_Schema");
			}

			public bool IsLeft_NameNull() {
				return this.IsNull("Left_Name");
			}

			public bool IsRight_SchemaNull() {
				return this.IsNull("Right_Schema");
			}

			public bool IsRight_NameNull() {
				return this.IsNull("Right_Name");
			}
		}

		public partial class ManualPairsRowChangeEvent {
			private ManualPairsRow eventRow;

			private DataRowAction eventAction;
		}

		public sealed class ManualPairsDataTable : TypedDataTable<ManualPairsRow> {
			public ManualPairsDataTable() : base("ManualPairs", "Pair_ID", typeof(int), "Left_Schema", typeof(string), "Left_Name", typeof(string), "Right_Schema", typeof(string), "Right_Name", typeof(string), "Table_YN", typeof(bool)) {
			}

			public ManualPairsRow NewManualPairsRow() {
				return this.NewTypedRow();
			}

			public void AddManualPairsRow(ManualPairsRow row) {
				this.AddTypedRow(row);
			}
		}

		public sealed class MappingRulesRow : TypedDataRow {
			internal MappingRulesRow(DataRowBuilder builder) : base(builder) {
			}

			public int MappingRule_ID {
				get {
					return this.Get<int>("MappingRule_ID");
				}
				set {
					this.Set("MappingRule_ID", value);
				}
			}

			public byte SchemaMappingType {
				get {
					return this.Get<byte>("SchemaMappingType");
				}
				set {
					this.Set("SchemaMappingType", value);
				}
			}

			public byte NameMappingType {
				get {
					return this.Get<byte>("NameMappingType");
				}
				set {
					this.Set("NameMappingType", value);
				}
			}

			public byte DataMappingType {
				get {
					return this.Get<byte>("DataMappingType");
				}
				set {
					this.Set("DataMappingType", value);
				}
			}

			public bool TableMapping_YN {
				get {
					return this.Get<bool>("TableMapping_YN");
				}
				set {
					this.Set("TableMapping_YN", value);
				}
			}
		}

		public sealed class MappingRulesDataTable : TypedDataTable<MappingRulesRow> {
			public MappingRulesDataTable() : base("MappingRules", "MappingRule_ID", typeof(int), "SchemaMappingType", typeof(byte), "NameMappingType", typeof(byte), "DataMappingType", typeof(byte), "TableMapping_YN", typeof(bool)) {
			}

			public MappingRulesRow NewMappingRulesRow() {
				return this.NewTypedRow();
			}

			public void AddMappingRulesRow(MappingRulesRow row) {
				this.AddTypedRow(row);
			}
		}

		public class MappingRulesRowChangeEvent : EventArgs {
			private MappingRulesRow eventRow;

			private DataRowAction eventAction;

			public MappingRulesRowChangeEvent(MappingRulesRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public MappingRulesRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}

		public sealed class NameMappingsRow : TypedDataRow {
			internal NameMappingsRow(DataRowBuilder builder) : base(builder) {
			}

			public int NameMapping_ID {
				get {
					return this.Get<int>("NameMapping_ID");
				}
				set {
					this.Set("NameMapping_ID", value);
				}
			}

			public int MappingRule_ID {
				get {
					return this.Get<int>("MappingRule_ID");
				}
				set {
					this.Set("MappingRule_ID", value);
				}
			}

			public string Left_Data {
				get {
					return this.Get<string>("Left_Data");
				}
				set {
					this.Set("Left_Data", value);
				}
			}

			public string Right_Data {
				get {
					return this.Get<string>("Right_Data");
				}
				set {
					this.Set("Right_Data", value);
				}
			}
		}

		public sealed class NameMappingsDataTable : TypedDataTable<NameMappingsRow> {
			public NameMappingsDataTable() : base("NameMappings", "NameMapping_ID", typeof(int), "MappingRule_ID", typeof(int), "Left_Data", typeof(string), "Right_Data", typeof(string)) {
			}

			public NameMappingsRow NewNameMappingsRow() {
				return this.NewTypedRow();
			}

			public void AddNameMappingsRow(NameMappingsRow row) {
				this.AddTypedRow(row);
			}
		}

		public class NameMappingsRowChangeEvent : EventArgs {
			private NameMappingsRow eventRow;

			private DataRowAction eventAction;

			public NameMappingsRowChangeEvent(NameMappingsRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public NameMappingsRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}

		public sealed class SchemaMappingsRow : TypedDataRow {
			internal SchemaMappingsRow(DataRowBuilder builder) : base(builder) {
			}

			public int SchemaMapping_ID {
				get {
					return this.Get<int>("SchemaMapping_ID");
				}
				set {
					this.Set("SchemaMapping_ID", value);
				}
			}

			public int MappingRule_ID {
				get {
					return this.Get<int>("MappingRule_ID");
				}
				set {
					this.Set("MappingRule_ID", value);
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

			public string Right_Schema {
				get {
					return this.Get<string>("Right_Schema");
				}
				set {
					this.Set("Right_Schema", value);
				}
			}
		}

		public sealed class SchemaMappingsDataTable : TypedDataTable<SchemaMappingsRow> {
			public SchemaMappingsDataTable() : base("SchemaMappings", "SchemaMapping_ID", typeof(int), "MappingRule_ID", typeof(int), "Left_Schema", typeof(string), "Right_Schema", typeof(string)) {
			}

			public SchemaMappingsRow NewSchemaMappingsRow() {
				return this.NewTypedRow();
			}

			public void AddSchemaMappingsRow(SchemaMappingsRow row) {
				this.AddTypedRow(row);
			}
		}

		public class SchemaMappingsRowChangeEvent : EventArgs {
			private SchemaMappingsRow eventRow;

			private DataRowAction eventAction;

			public SchemaMappingsRowChangeEvent(SchemaMappingsRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public SchemaMappingsRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}

		public sealed class PairedEntitiesRow : TypedDataRow {
			internal PairedEntitiesRow(DataRowBuilder builder) : base(builder) {
			}

			public int PairedEntity_ID {
				get {
					return this.Get<int>("PairedEntity_ID");
				}
				set {
					this.Set("PairedEntity_ID", value);
				}
			}

			public int Left_Entity_ID {
				get {
					return this.Get<int>("Left_Entity_ID");
				}
				set {
					this.Set("Left_Entity_ID", value);
				}
			}

			public int Right_Entity_ID {
				get {
					return this.Get<int>("Right_Entity_ID");
				}
				set {
					this.Set("Right_Entity_ID", value);
				}
			}

			public bool Table_YN {
				get {
					return this.Get<bool>("Table_YN");
				}
				set {
					this.Set("Table_YN", value);
				}
			}

			public bool Included {
				get {
					return this.Get<bool>("Included");
				}
				set {
					this.Set("Included", value);
				}
			}
		}

		public sealed class PairedEntitiesDataTable : TypedDataTable<PairedEntitiesRow> {
			public PairedEntitiesDataTable() : base("PairedEntities", "PairedEntity_ID", typeof(int), "Left_Entity_ID", typeof(int), "Right_Entity_ID", typeof(int), "Table_YN", typeof(bool), "Included", typeof(bool)) {
			}

			public PairedEntitiesRow NewPairedEntitiesRow() {
				return this.NewTypedRow();
			}

			public void AddPairedEntitiesRow(PairedEntitiesRow row) {
				this.AddTypedRow(row);
			}
		}

		public class PairedEntitiesRowChangeEvent : EventArgs {
			private PairedEntitiesRow eventRow;

			private DataRowAction eventAction;

			public PairedEntitiesRowChangeEvent(PairedEntitiesRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public PairedEntitiesRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}

		public sealed class PairedColumnsRow : TypedDataRow {
			internal PairedColumnsRow(DataRowBuilder builder) : base(builder) {
			}

			public int PairedColumn_ID {
				get {
					return this.Get<int>("PairedColumn_ID");
				}
				set {
					this.Set("PairedColumn_ID", value);
				}
			}

			public int PairedEntity_ID {
				get {
					return this.Get<int>("PairedEntity_ID");
				}
				set {
					this.Set("PairedEntity_ID", value);
				}
			}

			public string Left_Column {
				get {
					return this.Get<string>("Left_Column");
				}
				set {
					this.Set("Left_Column", value);
				}
			}

			public string Right_Column {
				get {
					return this.Get<string>("Right_Column");
				}
				set {
					this.Set("Right_Column", value);
				}
			}

			public bool Included {
				get {
					return this.Get<bool>("Included");
				}
				set {
					this.Set("Included", value);
				}
			}
		}

		public sealed class PairedColumnsDataTable : TypedDataTable<PairedColumnsRow> {
			public PairedColumnsDataTable() : base("PairedColumns", "PairedColumn_ID", typeof(int), "PairedEntity_ID", typeof(int), "Left_Column", typeof(string), "Right_Column", typeof(string), "Included", typeof(bool)) {
			}

			public PairedColumnsRow NewPairedColumnsRow() {
				return this.NewTypedRow();
			}

			public void AddPairedColumnsRow(PairedColumnsRow row) {
				this.AddTypedRow(row);
			}
		}

		public class PairedColumnsRowChangeEvent : EventArgs {
			private PairedColumnsRow eventRow;

			private DataRowAction eventAction;

			public PairedColumnsRowChangeEvent(PairedColumnsRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}

			public PairedColumnsRow Row {
				get {
					return this.eventRow;
				}
			}

			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}
	}
}
