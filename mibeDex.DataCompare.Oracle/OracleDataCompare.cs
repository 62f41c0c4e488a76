using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Globalization;
using System.IO;
using System.Text;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Core.DB;
using mibeDex.DataCompare.Core.Schema;
using mibeDex.DataCompare.Core.Results;
using mibeDex.DataCompare.Oracle.DataTypes;

namespace mibeDex.DataCompare.Oracle
{
    /// <summary>
    /// Compares the data of a left and a right Oracle schema: reads both schemas, pairs their tables
    /// and views, matches rows by key, and writes or runs the script that makes one side equal to
    /// the other.
    /// </summary>
    public class OracleDataCompare : IDisposable
    {
        private const string TERMINATOR = ";";
        private const string COMMIT = "COMMIT";

        private readonly PairedTableCollection pairedTables = new PairedTableCollection();
        private readonly PairedViewCollection pairedViews = new PairedViewCollection();
        private readonly PairedObjectCollection manuallyPairedObjects = new PairedObjectCollection();
        private readonly OracleDatabase leftDatabase;
        private readonly OracleDatabase rightDatabase;
        private readonly string leftSchema;
        private readonly string rightSchema;
        private DataCompareOptions options;
        private DataCompareSession session = new DataCompareSession();
        private OracleMappingRule tableMappingRule;
        private OracleMappingRule viewMappingRule;

        /// <summary>
        /// A comparer of the two schemas under the options (null: the defaults). An empty schema is
        /// the database's default one, the schema its user logs on to.
        /// </summary>
        public OracleDataCompare(OracleDatabase leftDatabase, string leftSchema, OracleDatabase rightDatabase, string rightSchema, OracleDataCompareOptions options)
        {
            this.leftDatabase = leftDatabase;
            this.leftSchema = string.IsNullOrEmpty(leftSchema) ? leftDatabase.DefaultSchema : leftSchema;
            this.rightDatabase = rightDatabase;
            this.rightSchema = string.IsNullOrEmpty(rightSchema) ? rightDatabase.DefaultSchema : rightSchema;
            this.options = options ?? OracleDataCompareOptions.DefaultOptions;
        }

        #region events

        /// <summary>Raised with each message of an operation.</summary>
        public event EventHandler<DataOperationEventArgs> DataOperationReported;

        /// <summary>Raised with the progress of a comparison or synchronization; a handler may cancel.</summary>
        public event EventHandler<DataProgressChangedEventArgs> DataProgressChanged;

        /// <summary>Raised for a table pair that cannot be compared.</summary>
        public event EventHandler<UnsupportedTableEventArgs> TableNotSupported;

        /// <summary>Raised for a view pair that cannot be compared.</summary>
        public event EventHandler<UnsupportedViewEventArgs> ViewNotSupported;

        /// <summary>Raised for a column whose type the engine does not compare.</summary>
        public event EventHandler<UnsupportedColumnEventArgs> ColumnNotSupported;

        /// <summary>Raised when a progress handler cancelled the comparison or synchronization.</summary>
        public event EventHandler OperationInterrupted;

        #endregion

        #region properties

        /// <summary>The left database.</summary>
        public OracleDatabase LeftDatabase
        {
            get { return this.leftDatabase; }
        }

        /// <summary>The right database.</summary>
        public OracleDatabase RightDatabase
        {
            get { return this.rightDatabase; }
        }

        /// <summary>The left compared schema.</summary>
        public string LeftSchema
        {
            get { return this.leftSchema; }
        }

        /// <summary>The right compared schema.</summary>
        public string RightSchema
        {
            get { return this.rightSchema; }
        }

        /// <summary>How rows are compared and scripts written.</summary>
        public DataCompareOptions Options
        {
            get { return this.options; }
            set { this.options = value; }
        }

        /// <summary>The times of the current session.</summary>
        public DataCompareSession Session
        {
            get { return this.session; }
        }

        /// <summary>The table pairs PairEntities found.</summary>
        public PairedTableCollection PairedTables
        {
            get { return this.pairedTables; }
        }

        /// <summary>The view pairs PairEntities found.</summary>
        public PairedViewCollection PairedViews
        {
            get { return this.pairedViews; }
        }

        /// <summary>Pairs the user made by hand; PairEntities pairs them first.</summary>
        public PairedObjectCollection ManuallyPairedObjects
        {
            get { return this.manuallyPairedObjects; }
        }

        /// <summary>The rule tables are paired by; null pairs equal names of the compared schemas.</summary>
        public OracleMappingRule TableMappingRule
        {
            get { return this.tableMappingRule; }
            set { this.tableMappingRule = value; }
        }

        /// <summary>The rule views are paired by; null pairs equal names of the compared schemas.</summary>
        public OracleMappingRule ViewMappingRule
        {
            get { return this.viewMappingRule; }
            set { this.viewMappingRule = value; }
        }

        #endregion

        #region public methods

        /// <summary>Starts a session with no times set.</summary>
        public void StartNewSession()
        {
            this.session = new DataCompareSession();
        }

        /// <summary>
        /// Reads the two compared schemas; every schema of both databases when a mapping rule pairs
        /// other schemas (MappedSchemas).
        /// </summary>
        public void CollectSchema()
        {
            bool allSchemas = MapsSchemas(this.TableMappingRule) || MapsSchemas(this.ViewMappingRule);
            this.Report(string.Format("Reading schema {0} of {1}.", this.LeftSchema, this.LeftDatabase.Name), OperationMessageTypeEnum.Information);
            this.LeftDatabase.PreferredSchema = this.LeftSchema;
            this.LeftDatabase.CollectSchema(allSchemas ? string.Empty : this.LeftSchema);
            this.Report(string.Format("Reading schema {0} of {1}.", this.RightSchema, this.RightDatabase.Name), OperationMessageTypeEnum.Information);
            this.RightDatabase.PreferredSchema = this.RightSchema;
            this.RightDatabase.CollectSchema(allSchemas ? string.Empty : this.RightSchema);
        }

        private static bool MapsSchemas(OracleMappingRule rule)
        {
            return rule != null && rule.SchemaMapping != null && rule.SchemaMapping.MappingRule == SchemaMappingRuleEnum.MappedSchemas;
        }

        /// <summary>
        /// Pairs the tables and views of the two schemas (manual pairs first, then the mapping
        /// rules), and their columns by name. A pair whose objects share no comparable column, or
        /// that has no key on either side, is not valid.
        /// </summary>
        public void PairEntities()
        {
            this.pairedTables.Clear();
            this.pairedViews.Clear();
            if (this.Options.CompareTables)
            {
                foreach (KeyValuePair<Table, Table> pair in this.CreatePairer<Table>(this.TableMappingRule)
                    .Pair(this.LeftDatabase.Tables, this.RightDatabase.Tables, this.manuallyPairedObjects, true))
                {
                    PairedTable paired = new PairedTable(pair.Key, pair.Value);
                    if (this.PairColumns(paired))
                    {
                        this.pairedTables.Add(paired);
                    }
                    else if (this.TableNotSupported != null)
                    {
                        this.TableNotSupported(this, new UnsupportedTableEventArgs(pair.Key, paired.Reason));
                    }
                }
            }
            if (this.Options.CompareViews)
            {
                foreach (KeyValuePair<View, View> pair in this.CreatePairer<View>(this.ViewMappingRule)
                    .Pair(this.LeftDatabase.Views, this.RightDatabase.Views, this.manuallyPairedObjects, false))
                {
                    PairedView paired = new PairedView(pair.Key, pair.Value);
                    if (this.PairColumns(paired))
                    {
                        this.pairedViews.Add(paired);
                    }
                    else if (this.ViewNotSupported != null)
                    {
                        this.ViewNotSupported(this, new UnsupportedViewEventArgs(pair.Key, paired.Reason));
                    }
                }
            }
            this.Report(string.Format("{0} table pairs and {1} view pairs found.", this.pairedTables.Count, this.pairedViews.Count), OperationMessageTypeEnum.Information);
        }

        /// <summary>
        /// Reads the rows of every included, valid pair and sorts them into rows only on the left,
        /// only on the right, different and equal. A progress handler may cancel; the pairs compared
        /// so far keep their results.
        /// </summary>
        public void CompareData()
        {
            this.Session.ComparisonStartTime = DateTime.Now;
            List<object> pairs = new List<object>();
            foreach (PairedTable pair in this.pairedTables)
            {
                pair.ClearResults();
                pairs.Add(pair);
            }
            foreach (PairedView pair in this.pairedViews)
            {
                pair.ClearResults();
                pairs.Add(pair);
            }
            for (int i = 0; i < pairs.Count; i++)
            {
                if (!this.OnProgress(i * 100 / pairs.Count))
                {
                    return;
                }
                PairedTable table = pairs[i] as PairedTable;
                try
                {
                    if (table != null)
                    {
                        this.ComparePair(table);
                    }
                    else
                    {
                        this.ComparePair((PairedView)pairs[i]);
                    }
                }
                catch (OperationException ex)
                {
                    // The pair stays not compared; the others go on.
                    ErrorRepository.Instance.Add(ex.ToString());
                    this.Report(ex.Message, OperationMessageTypeEnum.Error);
                }
            }
            this.OnProgress(100);
        }

        /// <summary>True when every compared pair holds equal data.</summary>
        public bool IsDataEqual()
        {
            foreach (PairedTable pair in this.pairedTables)
            {
                if (pair.Compared && !pair.IsDataEqual)
                {
                    return false;
                }
            }
            foreach (PairedView pair in this.pairedViews)
            {
                if (pair.Compared && !pair.IsDataEqual)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The script that makes the left schema's data equal to the right's.</summary>
        public ScriptContainer GetLeftScript()
        {
            return this.GetScript(true);
        }

        /// <summary>The script that makes the right schema's data equal to the left's.</summary>
        public ScriptContainer GetRightScript()
        {
            return this.GetScript(false);
        }

        /// <summary>Runs the left target's script on the left database.</summary>
        public void SynchronizeLeftDatabase()
        {
            this.Synchronize(true);
        }

        /// <summary>Runs the right target's script on the right database.</summary>
        public void SynchronizeRightDatabase()
        {
            this.Synchronize(false);
        }

        /// <summary>Drops the rows read; the pairs keep their settings (a session saved on closing reads them).</summary>
        public void Dispose()
        {
            foreach (PairedTable pair in this.pairedTables)
            {
                pair.ClearResults();
            }
            foreach (PairedView pair in this.pairedViews)
            {
                pair.ClearResults();
            }
        }

        #endregion

        #region pairing

        private EntityPairer<T> CreatePairer<T>(OracleMappingRule rule) where T : TableViewBase
        {
            return new EntityPairer<T>(this.LeftSchema, this.RightSchema,
                rule == null ? null : rule.SchemaMapping, rule == null ? null : rule.NameMapping);
        }

        private bool PairColumns<T>(PairedTableViewBase<T> pair) where T : TableViewBase
        {
            foreach (Column column in pair.LeftEntity.Columns)
            {
                Column right = pair.RightEntity.Columns[column.Name];
                if (right == null)
                {
                    continue;
                }
                if (pair.LeftEntity.ExcludedColumns.Contains(column) || pair.RightEntity.ExcludedColumns.Contains(right))
                {
                    Column unsupported = pair.LeftEntity.ExcludedColumns.Contains(column) ? column : right;
                    if (this.ColumnNotSupported != null)
                    {
                        this.ColumnNotSupported(this, new UnsupportedColumnEventArgs(unsupported,
                            string.Format("data type {0} is not supported", unsupported.PlatformDataType.GetCondensedName())));
                    }
                    continue;
                }
                pair.PairedColumns.Add(new PairedColumn(column, right));
            }
            if (pair.PairedColumns.Count == 0)
            {
                pair.Reason = "the objects have no comparable column in common";
                return false;
            }
            this.CheckKeys(pair);
            return true;
        }

        /// <summary>A pair is valid when both keys have the same number of columns, all of them among the included paired columns.</summary>
        private void CheckKeys<T>(PairedTableViewBase<T> pair) where T : TableViewBase
        {
            pair.Valid = false;
            DataIndex left = pair.LeftIndex;
            DataIndex right = pair.RightIndex;
            if (left == null || right == null || !new OracleIndexSelector().CompatibleIndexes(left, right))
            {
                pair.Reason = "no matching key on both sides";
                return;
            }
            List<Column> leftColumns, rightColumns;
            GetMappedColumns(pair, out leftColumns, out rightColumns);
            if (KeyPositions(left, leftColumns) == null || KeyPositions(right, rightColumns) == null)
            {
                pair.Reason = "a key column is not among the compared columns";
                return;
            }
            pair.Valid = true;
            pair.Reason = string.Empty;
        }

        private static void GetMappedColumns<T>(PairedTableViewBase<T> pair, out List<Column> left, out List<Column> right) where T : TableViewBase
        {
            left = new List<Column>();
            right = new List<Column>();
            foreach (PairedColumn column in pair.PairedColumns)
            {
                if (column.Included)
                {
                    left.Add(column.LeftEntity);
                    right.Add(column.RightEntity);
                }
            }
        }

        /// <summary>The positions of the key's columns among the columns, or null when one is missing.</summary>
        private static int[] KeyPositions(DataIndex index, List<Column> columns)
        {
            int[] positions = new int[index.Columns.Count];
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] = -1;
                for (int j = 0; j < columns.Count; j++)
                {
                    if (StringHelper.Compare(columns[j].Name, index.Columns[i].Name) == 0)
                    {
                        positions[i] = j;
                        break;
                    }
                }
                if (positions[i] < 0)
                {
                    return null;
                }
            }
            return positions;
        }

        #endregion

        #region comparison

        private void ComparePair<T>(PairedTableViewBase<T> pair) where T : TableViewBase
        {
            this.CheckKeys(pair);
            if (!pair.Included || !pair.Valid)
            {
                return;
            }
            this.Report(string.Format("Comparing {0} with {1}.", pair.LeftEntity.FullNameDelimited, pair.RightEntity.FullNameDelimited), OperationMessageTypeEnum.Information);

            List<Column> leftColumns, rightColumns;
            GetMappedColumns(pair, out leftColumns, out rightColumns);
            SetMappedColumns(pair.LeftEntity, leftColumns);
            SetMappedColumns(pair.RightEntity, rightColumns);
            int[] leftKey = KeyPositions(pair.LeftIndex, leftColumns);
            int[] rightKey = KeyPositions(pair.RightIndex, rightColumns);
            bool[] approximate = new bool[leftColumns.Count];
            for (int i = 0; i < approximate.Length; i++)
            {
                approximate[i] = ((OracleDataType)leftColumns[i].PlatformDataType).Approximate || ((OracleDataType)rightColumns[i].PlatformDataType).Approximate;
            }

            List<object[]> leftRows = this.ReadRows(this.LeftDatabase, pair.LeftEntity, leftColumns);
            List<object[]> rightRows = this.ReadRows(this.RightDatabase, pair.RightEntity, rightColumns);
            new RowMatcher(this.Options).Match(pair, leftRows, rightRows, leftKey, rightKey, approximate);
            this.Report(string.Format("{0}: {1} equal, {2} different, {3} only left, {4} only right.", pair.LeftEntity.FullNameDelimited,
                pair.EqualRowCount, pair.DifferentRowCount, pair.LeftRowCount, pair.RightRowCount), OperationMessageTypeEnum.Other);
        }

        private static void SetMappedColumns(TableViewBase entity, List<Column> columns)
        {
            entity.MappedColumns.Clear();
            foreach (Column column in columns)
            {
                entity.MappedColumns.Add(column);
            }
        }

        private List<object[]> ReadRows(OracleDatabase database, TableViewBase entity, List<Column> columns)
        {
            List<object[]> rows = new List<object[]>();
            StringBuilder sql = new StringBuilder("SELECT ");
            for (int i = 0; i < columns.Count; i++)
            {
                sql.Append(i == 0 ? string.Empty : ", ").Append(columns[i].FullNameDelimited);
            }
            sql.Append(" FROM ").Append(entity.FullNameDelimited);
            if (!string.IsNullOrEmpty(entity.WhereClause))
            {
                sql.Append(" WHERE (").Append(entity.WhereClause).Append(")");
            }
            using (OracleConnection connection = database.OpenConnection())
            {
                try
                {
                    using (OracleCommand command = database.CreateCommand(connection, sql.ToString()))
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            object[] values = new object[columns.Count];
                            for (int i = 0; i < values.Length; i++)
                            {
                                values[i] = reader.GetValue(i);
                            }
                            rows.Add(values);
                        }
                    }
                }
                catch (OracleException ex)
                {
                    throw database.CreateError(string.Format("reading the rows of {0}", entity.FullNameDelimited), ex);
                }
            }
            return rows;
        }

        #endregion

        #region scripts

        /// <summary>The statements of one target table (or view).</summary>
        private sealed class TableScript
        {
            private readonly TableViewBase target;
            private readonly List<string> deletes = new List<string>();
            private readonly List<string> updates = new List<string>();
            private readonly List<string> inserts = new List<string>();

            public TableScript(TableViewBase target)
            {
                this.target = target;
            }

            public TableViewBase Target
            {
                get { return this.target; }
            }

            public List<string> Deletes
            {
                get { return this.deletes; }
            }

            public List<string> Updates
            {
                get { return this.updates; }
            }

            public List<string> Inserts
            {
                get { return this.inserts; }
            }
        }

        /// <summary>
        /// Deletes come first, then updates, then inserts. With dependency analysis, tables are
        /// ordered by their foreign keys: inserts into a referenced table before its referencing
        /// tables, deletes the other way round.
        /// </summary>
        private ScriptContainer GetScript(bool leftTarget)
        {
            List<TableScript> tables = new List<TableScript>();
            StringBuilder log = new StringBuilder();
            StatementBuilder builder = new StatementBuilder(new LiteralHandler(Literal), TERMINATOR);
            foreach (PairedTable pair in this.pairedTables)
            {
                this.ScriptPair(pair, leftTarget, builder, tables, log);
            }
            foreach (PairedView pair in this.pairedViews)
            {
                this.ScriptPair(pair, leftTarget, builder, tables, log);
            }
            List<ForeignKey> keys = (this.Options.ForeignKeyAction != ForeignKeyDataActionEnum.None || this.Options.PerformDependencyAnalysis)
                ? ReadForeignKeys(leftTarget ? this.LeftDatabase : this.RightDatabase, leftTarget ? this.LeftSchema : this.RightSchema)
                : new List<ForeignKey>();
            if (this.Options.PerformDependencyAnalysis)
            {
                tables = OrderByDependency(tables, keys);
            }

            List<string> statements = new List<string>();
            int size = this.Options.GenerateTransactionalScript ? Math.Max(1, this.Options.TransactionSize) : int.MaxValue;
            int inTransaction = 0, deletes = 0, updates = 0, inserts = 0;
            List<string> ordered = new List<string>();
            for (int i = tables.Count - 1; i >= 0; i--)
            {
                ordered.AddRange(tables[i].Deletes);
                deletes += tables[i].Deletes.Count;
            }
            foreach (TableScript table in tables)
            {
                ordered.AddRange(table.Updates);
                updates += table.Updates.Count;
            }
            foreach (TableScript table in tables)
            {
                ordered.AddRange(table.Inserts);
                inserts += table.Inserts.Count;
            }
            foreach (string statement in ordered)
            {
                statements.Add(statement);
                if (++inTransaction == size)
                {
                    statements.Add(COMMIT + TERMINATOR);
                    inTransaction = 0;
                }
            }
            if (inTransaction > 0)
            {
                statements.Add(COMMIT + TERMINATOR);
            }

            ScriptContainer script = new ScriptContainer(statements);
            if (this.Options.DisableTriggers || this.Options.ForeignKeyAction != ForeignKeyDataActionEnum.None)
            {
                StringBuilder foreignKeys = new StringBuilder();
                StringBuilder triggers = new StringBuilder();
                StringBuilder post = new StringBuilder();
                if (this.Options.ForeignKeyAction != ForeignKeyDataActionEnum.None)
                {
                    foreach (ForeignKey key in keys)
                    {
                        if (this.Options.ForeignKeyAction == ForeignKeyDataActionEnum.DropCreate)
                        {
                            foreignKeys.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1}{2}", key.Table, key.Name, TERMINATOR).AppendLine();
                            post.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2}) REFERENCES {3} ({4}){5}{6}", key.Table, key.Name,
                                key.Columns, key.ReferencedTable, key.ReferencedColumns, key.DeleteRule == "NO ACTION" ? string.Empty : " ON DELETE " + key.DeleteRule, TERMINATOR).AppendLine();
                        }
                        else
                        {
                            foreignKeys.AppendFormat("ALTER TABLE {0} DISABLE CONSTRAINT {1}{2}", key.Table, key.Name, TERMINATOR).AppendLine();
                            post.AppendFormat("ALTER TABLE {0} ENABLE CONSTRAINT {1}{2}", key.Table, key.Name, TERMINATOR).AppendLine();
                        }
                    }
                }
                if (this.Options.DisableTriggers)
                {
                    List<string> triggerTables = ReadTriggerTables(leftTarget ? this.LeftDatabase : this.RightDatabase, leftTarget ? this.LeftSchema : this.RightSchema);
                    foreach (TableScript table in tables)
                    {
                        if (table.Target is Table && triggerTables.Contains(table.Target.FullNameDelimited))
                        {
                            triggers.AppendFormat("ALTER TABLE {0} DISABLE ALL TRIGGERS{1}", table.Target.FullNameDelimited, TERMINATOR).AppendLine();
                            post.AppendFormat("ALTER TABLE {0} ENABLE ALL TRIGGERS{1}", table.Target.FullNameDelimited, TERMINATOR).AppendLine();
                        }
                    }
                }
                script.PreDataScripts.Add(foreignKeys.ToString());
                script.PreDataScripts.Add(triggers.ToString());
                script.PostDataScripts.Add(post.ToString());
            }
            script.AddLog(string.Format("Synchronization script for {0} ({1}), {2:yyyy-MM-dd HH:mm:ss}",
                leftTarget ? this.LeftDatabase.Name : this.RightDatabase.Name, leftTarget ? this.LeftSchema : this.RightSchema, DateTime.Now));
            script.AddLog(log.ToString().TrimEnd());
            script.AddLog(string.Format("{0} deletes, {1} updates, {2} inserts.", deletes, updates, inserts));
            return script;
        }

        /// <summary>A foreign key of the target schema, its names delimited as a script writes them.</summary>
        private sealed class ForeignKey
        {
            private readonly string table;
            private readonly string name;
            private readonly string deleteRule;
            private readonly string referencedTable;
            private string columns;
            private string referencedColumns;

            public ForeignKey(string table, string name, string deleteRule, string referencedTable)
            {
                this.table = table;
                this.name = name;
                this.deleteRule = deleteRule;
                this.referencedTable = referencedTable;
            }

            public string Table
            {
                get { return this.table; }
            }

            public string Name
            {
                get { return this.name; }
            }

            public string DeleteRule
            {
                get { return this.deleteRule; }
            }

            public string ReferencedTable
            {
                get { return this.referencedTable; }
            }

            /// <summary>The key's columns, delimited and comma-separated.</summary>
            public string Columns
            {
                get { return this.columns; }
            }

            /// <summary>The referenced columns, delimited and comma-separated.</summary>
            public string ReferencedColumns
            {
                get { return this.referencedColumns; }
            }

            /// <summary>Adds a column and the column it references.</summary>
            public void AddColumn(string column, string referencedColumn)
            {
                this.columns = (this.columns == null ? string.Empty : this.columns + ", ") + column;
                this.referencedColumns = (this.referencedColumns == null ? string.Empty : this.referencedColumns + ", ") + referencedColumn;
            }
        }

        /// <summary>Orders positions of tables by their dependency depth, then by position.</summary>
        private sealed class DepthComparer : IComparer<int>
        {
            private readonly List<int> depths;

            public DepthComparer(List<int> depths)
            {
                this.depths = depths;
            }

            public int Compare(int x, int y)
            {
                if (this.depths[x] != this.depths[y])
                {
                    return this.depths[x].CompareTo(this.depths[y]);
                }
                return x.CompareTo(y);
            }
        }

        /// <summary>The foreign keys of the schema; none when the database's options read none.</summary>
        private static List<ForeignKey> ReadForeignKeys(OracleDatabase database, string schema)
        {
            List<ForeignKey> keys = new List<ForeignKey>();
            if (!database.Options.CollectForeignKeys)
            {
                return keys;
            }
            using (OracleConnection connection = database.OpenConnection())
            {
                try
                {
                    using (OracleCommand command = database.CreateCommand(connection,
                        "SELECT C.OWNER, C.TABLE_NAME, C.CONSTRAINT_NAME, C.DELETE_RULE, K.COLUMN_NAME, R.OWNER, R.TABLE_NAME, RK.COLUMN_NAME " +
                        "FROM ALL_CONSTRAINTS C JOIN ALL_CONS_COLUMNS K ON K.OWNER = C.OWNER AND K.CONSTRAINT_NAME = C.CONSTRAINT_NAME AND K.TABLE_NAME = C.TABLE_NAME " +
                        "JOIN ALL_CONSTRAINTS R ON R.OWNER = C.R_OWNER AND R.CONSTRAINT_NAME = C.R_CONSTRAINT_NAME " +
                        "JOIN ALL_CONS_COLUMNS RK ON RK.OWNER = R.OWNER AND RK.CONSTRAINT_NAME = R.CONSTRAINT_NAME AND RK.TABLE_NAME = R.TABLE_NAME AND RK.POSITION = K.POSITION " +
                        "WHERE C.CONSTRAINT_TYPE = 'R' AND C.OWNER = :OWNER ORDER BY C.TABLE_NAME, C.CONSTRAINT_NAME, K.POSITION"))
                    {
                        command.Parameters.AddWithValue("OWNER", schema);
                        using (OracleDataReader reader = command.ExecuteReader())
                        {
                            ForeignKey key = null;
                            while (reader.Read())
                            {
                                string table = EntityBase.Delimit(reader.GetString(0)) + "." + EntityBase.Delimit(reader.GetString(1));
                                string name = EntityBase.Delimit(reader.GetString(2));
                                if (key == null || key.Table != table || key.Name != name)
                                {
                                    key = new ForeignKey(table, name, reader.GetString(3), EntityBase.Delimit(reader.GetString(5)) + "." + EntityBase.Delimit(reader.GetString(6)));
                                    keys.Add(key);
                                }
                                key.AddColumn(EntityBase.Delimit(reader.GetString(4)), EntityBase.Delimit(reader.GetString(7)));
                            }
                        }
                    }
                }
                catch (OracleException ex)
                {
                    throw database.CreateError("reading the foreign keys", ex);
                }
            }
            return keys;
        }

        /// <summary>The tables of the schema that have triggers, delimited; none when the database's options read no triggers.</summary>
        private static List<string> ReadTriggerTables(OracleDatabase database, string schema)
        {
            List<string> tables = new List<string>();
            if (!database.Options.CollectTriggers)
            {
                return tables;
            }
            using (OracleConnection connection = database.OpenConnection())
            {
                try
                {
                    using (OracleCommand command = database.CreateCommand(connection,
                        "SELECT DISTINCT TABLE_OWNER, TABLE_NAME FROM ALL_TRIGGERS WHERE TABLE_OWNER = :OWNER ORDER BY TABLE_NAME"))
                    {
                        command.Parameters.AddWithValue("OWNER", schema);
                        using (OracleDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tables.Add(EntityBase.Delimit(reader.GetString(0)) + "." + EntityBase.Delimit(reader.GetString(1)));
                            }
                        }
                    }
                }
                catch (OracleException ex)
                {
                    throw database.CreateError("reading the triggers", ex);
                }
            }
            return tables;
        }

        private void ScriptPair<T>(PairedTableViewBase<T> pair, bool leftTarget, StatementBuilder builder, List<TableScript> tables, StringBuilder log) where T : TableViewBase
        {
            if (!pair.Included || !pair.Valid || !pair.Compared || pair.IsDataEqual)
            {
                return;
            }
            TableScript script = new TableScript(leftTarget ? (TableViewBase)pair.LeftEntity : pair.RightEntity);
            List<Column> leftColumns, rightColumns;
            GetMappedColumns(pair, out leftColumns, out rightColumns);
            List<Column> columns = leftTarget ? leftColumns : rightColumns;
            int[] key = KeyPositions(leftTarget ? pair.LeftIndex : pair.RightIndex, columns);

            // Rows only on the target side are deleted, rows only on the source side inserted.
            RowCollection targetOnly = leftTarget ? pair.LeftRows : pair.RightRows;
            RowCollection sourceOnly = leftTarget ? pair.RightRows : pair.LeftRows;
            if (this.Options.SynchronizeRightRows)
            {
                foreach (Row row in targetOnly)
                {
                    if (row.Included)
                    {
                        script.Deletes.Add(builder.Delete(script.Target, columns, key, row.Values));
                    }
                }
            }
            if (this.Options.SynchronizeDifferentRows)
            {
                foreach (DifferentRow row in pair.DifferentRows)
                {
                    if (row.Included)
                    {
                        string update = builder.Update(script.Target, columns, leftTarget ? row.RightValues : row.Values, key, leftTarget ? row.Values : row.RightValues);
                        if (update != null)
                        {
                            script.Updates.Add(update);
                        }
                    }
                }
            }
            if (this.Options.SynchronizeLeftRows)
            {
                foreach (Row row in sourceOnly)
                {
                    if (row.Included)
                    {
                        script.Inserts.Add(builder.Insert(script.Target, columns, row.Values));
                    }
                }
            }
            int count = script.Deletes.Count + script.Updates.Count + script.Inserts.Count;
            if (count > 0)
            {
                tables.Add(script);
                log.AppendFormat("{0}: {1} statements", script.Target.FullNameDelimited, count).AppendLine();
            }
        }

        /// <summary>Referenced tables before the tables that reference them (a cycle keeps its tables' order).</summary>
        private static List<TableScript> OrderByDependency(List<TableScript> tables, List<ForeignKey> keys)
        {
            Dictionary<string, int> depth = new Dictionary<string, int>();
            List<TableScript> ordered = new List<TableScript>(tables);
            List<int> depths = new List<int>();
            foreach (TableScript table in tables)
            {
                depths.Add(Depth(table.Target.FullNameDelimited, keys, depth, new HashSet<string>()));
            }
            int[] positions = new int[tables.Count];
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] = i;
            }
            Array.Sort(positions, new DepthComparer(depths));
            for (int i = 0; i < positions.Length; i++)
            {
                ordered[i] = tables[positions[i]];
            }
            return ordered;
        }

        private static int Depth(string table, List<ForeignKey> keys, Dictionary<string, int> known, HashSet<string> visiting)
        {
            int result;
            if (known.TryGetValue(table, out result))
            {
                return result;
            }
            if (!visiting.Add(table))
            {
                return 0;
            }
            result = 0;
            foreach (ForeignKey key in keys)
            {
                if (key.Table == table && key.ReferencedTable != table)
                {
                    result = Math.Max(result, Depth(key.ReferencedTable, keys, known, visiting) + 1);
                }
            }
            visiting.Remove(table);
            known[table] = result;
            return result;
        }

        /// <summary>The Oracle literal of a value.</summary>
        private static string Literal(object value, Column column)
        {
            if (value == null || value is DBNull)
            {
                return "NULL";
            }
            if (value is DateTime)
            {
                return string.Format("TO_DATE('{0:yyyy-MM-dd HH:mm:ss}', 'YYYY-MM-DD HH24:MI:SS')", (DateTime)value);
            }
            byte[] bytes = value as byte[];
            if (bytes != null)
            {
                // Pieces of BlobInlineDataSize bytes, joined into one hexadecimal string.
                StringBuilder hex = new StringBuilder();
                int blobPiece = Math.Max(1, OracleInternalSettings.BlobInlineDataSize);
                for (int i = 0; i < bytes.Length; i++)
                {
                    if (i > 0 && i % blobPiece == 0)
                    {
                        hex.Append("' || '");
                    }
                    hex.Append(bytes[i].ToString("X2"));
                }
                return "HEXTORAW('" + hex + "')";
            }
            string text = value as string;
            if (text == null)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            OracleDataType type = (OracleDataType)column.PlatformDataType;
            bool lob = type.DataType == OracleDataTypeEnum.Clob || type.DataType == OracleDataTypeEnum.NClob;
            int piece = type.DataType == OracleDataTypeEnum.NClob ? OracleInternalSettings.NClobInlineDataSize : OracleInternalSettings.ClobInlineDataSize;
            if (OracleInternalSettings.SANITIZE_UNICODE_DATA)
            {
                StringBuilder clean = new StringBuilder(text.Length);
                foreach (char c in text)
                {
                    if (!char.IsControl(c) || c == '\t' || c == '\r' || c == '\n')
                    {
                        clean.Append(c);
                    }
                }
                text = clean.ToString();
            }
            List<string> parts = new List<string>();
            StringBuilder current = new StringBuilder();
            foreach (char c in text)
            {
                if (OracleInternalSettings.PARSE_LINE_BREAKS && (c == '\r' || c == '\n'))
                {
                    if (current.Length > 0)
                    {
                        parts.Add(Quote(current.ToString(), lob));
                        current.Length = 0;
                    }
                    parts.Add(c == '\r' ? "CHR(13)" : "CHR(10)");
                    continue;
                }
                current.Append(c);
                if (lob && current.Length >= piece)
                {
                    parts.Add(Quote(current.ToString(), true));
                    current.Length = 0;
                }
            }
            if (current.Length > 0 || parts.Count == 0)
            {
                parts.Add(Quote(current.ToString(), lob));
            }
            return string.Join(" || ", parts.ToArray());
        }

        private static string Quote(string text, bool lob)
        {
            string literal = "'" + text.Replace("'", "''") + "'";
            return lob ? "TO_CLOB(" + literal + ")" : literal;
        }

        #endregion

        #region synchronization

        /// <summary>
        /// Runs the script on the target in transactions (committed where the script commits); a
        /// failed statement rolls back the open transaction and ends the run with OperationException.
        /// With LogScriptExecution, every statement run goes to the log file (with its row count when
        /// the log is detailed).
        /// </summary>
        private void Synchronize(bool leftTarget)
        {
            OracleDatabase database = leftTarget ? this.LeftDatabase : this.RightDatabase;
            this.Session.SynchronizationStartTime = DateTime.Now;
            List<string> statements = new List<string>();
            using (ScriptContainer script = this.GetScript(leftTarget))
            {
                foreach (string pre in script.PreDataScripts)
                {
                    statements.AddRange(pre.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                }
                statements.AddRange(script.Statements);
                foreach (string post in script.PostDataScripts)
                {
                    statements.AddRange(post.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            StringBuilder log = new StringBuilder();
            log.AppendFormat("{0:yyyy-MM-dd HH:mm:ss} Synchronizing {1} ({2}): {3} statements.", DateTime.Now, database.Name, database.PreferredSchema, statements.Count).AppendLine();
            try
            {
                using (OracleConnection connection = database.OpenConnection())
                {
                    try
                    {
                        this.RunStatements(database, connection, statements, log);
                    }
                    catch (OracleException ex)
                    {
                        throw database.CreateError("running the synchronization script", ex);
                    }
                }
                log.AppendFormat("{0:yyyy-MM-dd HH:mm:ss} Synchronization finished.", DateTime.Now).AppendLine();
            }
            catch (Exception ex)
            {
                log.AppendFormat("{0:yyyy-MM-dd HH:mm:ss} Synchronization failed: {1}", DateTime.Now, ex.Message).AppendLine();
                throw;
            }
            finally
            {
                this.Session.SynchronizationEndTime = DateTime.Now;
                this.WriteExecutionLog(log.ToString());
            }
        }

        /// <summary>
        /// Runs the statements in one transaction after another, committing where the script commits;
        /// a progress handler may cancel, which rolls the open transaction back.
        /// </summary>
        private void RunStatements(OracleDatabase database, OracleConnection connection, List<string> statements, StringBuilder log)
        {
            OracleTransaction transaction = connection.BeginTransaction();
            try
            {
                for (int i = 0; i < statements.Count; i++)
                {
                    if (!this.OnProgress(i * 100 / Math.Max(1, statements.Count)))
                    {
                        transaction.Rollback();
                        transaction = null;
                        log.AppendLine("Interrupted; the open transaction was rolled back.");
                        return;
                    }
                    string sql = statements[i].Trim();
                    if (sql.EndsWith(TERMINATOR))
                    {
                        sql = sql.Substring(0, sql.Length - TERMINATOR.Length);
                    }
                    if (string.Equals(sql, COMMIT, StringComparison.OrdinalIgnoreCase))
                    {
                        transaction.Commit();
                        transaction = connection.BeginTransaction();
                        continue;
                    }
                    log.AppendLine(sql);
                    using (OracleCommand command = database.CreateCommand(connection, sql))
                    {
                        command.Transaction = transaction;
                        int rows = command.ExecuteNonQuery();
                        if (this.Options.GenerateDetailedLog)
                        {
                            log.AppendFormat("  {0} row(s) affected.", rows).AppendLine();
                        }
                    }
                }
                transaction.Commit();
                transaction = null;
                this.OnProgress(100);
            }
            finally
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
            }
        }

        private void WriteExecutionLog(string text)
        {
            if (!this.Options.LogScriptExecution || string.IsNullOrEmpty(this.Options.ScriptExecutionLogFile))
            {
                return;
            }
            try
            {
                File.AppendAllText(this.Options.ScriptExecutionLogFile, text);
            }
            catch (Exception ex)
            {
                this.Report(string.Format("The execution log {0} could not be written: {1}", this.Options.ScriptExecutionLogFile, ex.Message), OperationMessageTypeEnum.Warning);
            }
        }

        #endregion

        #region event raising

        private void Report(string text, OperationMessageTypeEnum type)
        {
            if (this.DataOperationReported != null)
            {
                this.DataOperationReported(this, new DataOperationEventArgs(new OperationMessage(text, type)));
            }
        }

        /// <summary>Reports progress; false when a handler cancelled (OperationInterrupted is then raised).</summary>
        private bool OnProgress(int percentage)
        {
            if (this.DataProgressChanged == null)
            {
                return true;
            }
            DataProgressChangedEventArgs e = new DataProgressChangedEventArgs(percentage);
            this.DataProgressChanged(this, e);
            if (e.Cancel)
            {
                if (this.OperationInterrupted != null)
                {
                    this.OperationInterrupted(this, EventArgs.Empty);
                }
                return false;
            }
            return true;
        }

        #endregion
    }
}
