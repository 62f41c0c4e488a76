using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Globalization;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.DataTypes;

namespace mibeDex.DataCompare.Oracle
{
    /// <summary>
    /// An Oracle database reached through one data source (host:port/service, TNS name or connect
    /// descriptor), with credentials or the operating system's (trusted). Creating it tests the
    /// connection.
    /// </summary>
    public class OracleDatabase : Database
    {
        #region Fields

        private readonly string connectionString;
        private readonly string dataSource;
        private string defaultSchema = string.Empty;
        private string schemaFilter = string.Empty;

        #endregion

        #region Constructors

        /// <summary>A database reached with the operating system's credentials; throws OperationException when the connection fails.</summary>
        public OracleDatabase(string name, string dataSource, OracleDbaPrivilegeEnum dbaPrivilege, int connectionTimeout, bool pooled)
            : this(name, dataSource, null, null, dbaPrivilege, connectionTimeout, pooled)
        {
        }

        /// <summary>A database reached with the user's credentials (null user: the operating system's); throws OperationException when the connection fails.</summary>
        public OracleDatabase(string name, string dataSource, string userId, string password, OracleDbaPrivilegeEnum dbaPrivilege, int connectionTimeout, bool pooled)
            : base(name)
        {
            this.dataSource = dataSource;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendFormat("Data Source=\"{0}\";", dataSource.Replace("\"", "\"\""));
            if (userId == null)
            {
                builder.Append("Integrated Security=yes;");
            }
            else
            {
                builder.AppendFormat("User ID=\"{0}\";Password=\"{1}\";", userId.Replace("\"", "\"\""), (password ?? string.Empty).Replace("\"", "\"\""));
            }
            if (dbaPrivilege != OracleDbaPrivilegeEnum.None)
            {
                builder.AppendFormat("DBA Privilege={0};", dbaPrivilege.ToString().ToUpperInvariant());
            }
            builder.AppendFormat("Connection Timeout={0};Pooling={1}", connectionTimeout, pooled ? "true" : "false");
            this.connectionString = builder.ToString();

            // Test the connection.
            using (OracleConnection connection = this.OpenConnection())
            {
                this.defaultSchema = this.ReadUser(connection);
            }
        }

        #endregion

        #region Properties

        /// <summary>The data source the database is reached through.</summary>
        public string DataSource
        {
            get { return this.dataSource; }
        }

        /// <summary>The schema the user logs on to (the user name).</summary>
        public string DefaultSchema
        {
            get { return this.defaultSchema; }
        }

        /// <summary>The schema CollectSchema reads; empty reads every schema.</summary>
        public string PreferredSchema
        {
            get { return this.schemaFilter; }
            set { this.schemaFilter = value ?? string.Empty; }
        }

        /// <summary>The schema CollectSchema reads, as PreferredSchema sets it.</summary>
        public string SchemaFilter
        {
            get { return this.schemaFilter; }
        }

        #endregion

        #region Public Methods

        /// <summary>Reads the names of the database's schemas into Schemas.</summary>
        public void ReadSchemas()
        {
            this.Schemas.Clear();
            using (OracleConnection connection = this.OpenConnection())
            {
                try
                {
                    using (OracleCommand command = this.CreateCommand(connection, "SELECT USERNAME FROM ALL_USERS ORDER BY USERNAME"))
                    using (OracleDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            this.Schemas.Add(new Schema(reader.GetString(0)));
                        }
                    }
                }
                catch (OracleException ex)
                {
                    throw this.CreateError("reading the schemas", ex);
                }
            }
        }

        /// <summary>Reads the objects of the schema PreferredSchema names, or of every schema when it is empty.</summary>
        public override void CollectSchema()
        {
            this.CollectSchema(this.schemaFilter);
        }

        /// <summary>Reads the objects of one schema, or of every schema when the filter is empty.</summary>
        public void CollectSchema(string schemaFilter)
        {
            this.Tables.Clear();
            this.Views.Clear();
            using (OracleConnection connection = this.OpenConnection())
            {
                try
                {
                    this.ReadEntities(connection, schemaFilter);
                }
                catch (OracleException ex)
                {
                    throw this.CreateError("reading the schema", ex);
                }
            }
        }

        /// <summary>Checks a where clause against an object; throws OperationException when the database refuses it.</summary>
        public override void ValidateWhereClause(TableViewBase entity, string whereClause)
        {
            using (OracleConnection connection = this.OpenConnection())
            {
                try
                {
                    using (OracleCommand command = this.CreateCommand(connection, string.Format("SELECT COUNT(*) FROM {0} WHERE ({1}) AND 1 = 0", entity.FullNameDelimited, whereClause)))
                    {
                        command.ExecuteScalar();
                    }
                }
                catch (OracleException ex)
                {
                    throw this.CreateError(string.Format("checking the where clause of {0}", entity.FullNameDelimited), ex);
                }
            }
        }

        /// <summary>True when no two rows of the object (under its where clause) share a value of the index's columns.</summary>
        public override bool IsIndexUnique(TableViewBase entity, DataIndex index)
        {
            List<string> columns = new List<string>();
            foreach (DataIndexColumn column in index.Columns)
            {
                columns.Add(EntityBase.Delimit(column.Name));
            }
            string list = string.Join(", ", columns.ToArray());
            string sql = string.Format("SELECT COUNT(*) FROM (SELECT {0} FROM {1}{2} GROUP BY {0} HAVING COUNT(*) > 1) D",
                list, entity.FullNameDelimited, string.IsNullOrEmpty(entity.WhereClause) ? string.Empty : " WHERE (" + entity.WhereClause + ")");
            using (OracleConnection connection = this.OpenConnection())
            {
                try
                {
                    using (OracleCommand command = this.CreateCommand(connection, sql))
                    {
                        return Convert.ToDecimal(command.ExecuteScalar(), CultureInfo.InvariantCulture) == 0;
                    }
                }
                catch (OracleException ex)
                {
                    throw this.CreateError(string.Format("checking the uniqueness of {0}", index.Name), ex);
                }
            }
        }

        /// <summary>Opens a connection; a refused one comes back as OperationException.</summary>
        public OracleConnection OpenConnection()
        {
            OracleConnection connection = new OracleConnection(this.connectionString);
            try
            {
                connection.Open();
            }
            catch (Exception ex)
            {
                connection.Dispose();
                throw new OperationException(string.Format("Connection to {0} ({1}) failed: {2}", this.Name, this.DataSource, ex.Message), ex);
            }
            return connection;
        }

        /// <summary>A command of the SQL on the connection, with the engine's command timeout.</summary>
        public OracleCommand CreateCommand(OracleConnection connection, string sql)
        {
            OracleCommand command = new OracleCommand(sql, connection);
            command.CommandTimeout = OracleInternalSettings.DEFAULT_COMMAND_TIMEOUT;
            return command;
        }

        #endregion

        #region Internal Methods

        /// <summary>The OperationException that tells what failed on this database.</summary>
        internal OperationException CreateError(string what, OracleException ex)
        {
            return new OperationException(string.Format("Error {0} on {1}: {2}", what, this.Name, ex.Message), ex);
        }

        #endregion

        #region Private Methods

        private string ReadUser(OracleConnection connection)
        {
            try
            {
                using (OracleCommand command = this.CreateCommand(connection, "SELECT USER FROM DUAL"))
                {
                    return Convert.ToString(command.ExecuteScalar(), CultureInfo.InvariantCulture) ?? string.Empty;
                }
            }
            catch (OracleException ex)
            {
                throw new OperationException(string.Format("Connection to {0} failed: {1}", this.Name, ex.Message), ex);
            }
        }

        /// <summary>The tables, views, columns and keys the options ask for.</summary>
        private void ReadEntities(OracleConnection connection, string schemaFilter)
        {
            Dictionary<string, TableViewBase> entities = new Dictionary<string, TableViewBase>(StringComparer.OrdinalIgnoreCase);
            string owner = " WHERE (:OWNER IS NULL OR OWNER = :OWNER)";
            if (this.Options.CollectTables)
            {
                foreach (object[] values in this.ReadRows(connection, "SELECT OWNER, TABLE_NAME FROM ALL_TABLES" + owner + " ORDER BY OWNER, TABLE_NAME", schemaFilter))
                {
                    Table table = new Table(this, (string)values[0], (string)values[1]);
                    this.Tables.Add(table);
                    entities[table.Schema + "." + table.Name] = table;
                }
            }
            if (this.Options.CollectViews)
            {
                foreach (object[] values in this.ReadRows(connection, "SELECT OWNER, VIEW_NAME FROM ALL_VIEWS" + owner + " ORDER BY OWNER, VIEW_NAME", schemaFilter))
                {
                    View view = new View(this, (string)values[0], (string)values[1]);
                    this.Views.Add(view);
                    entities[view.Schema + "." + view.Name] = view;
                }
            }
            if (this.Options.CollectColumns)
            {
                foreach (object[] values in this.ReadRows(connection, "SELECT OWNER, TABLE_NAME, COLUMN_NAME, DATA_TYPE, DATA_LENGTH, DATA_PRECISION, DATA_SCALE FROM ALL_TAB_COLUMNS"
                    + owner + " ORDER BY OWNER, TABLE_NAME, COLUMN_ID", schemaFilter))
                {
                    TableViewBase entity;
                    if (entities.TryGetValue(values[0] + "." + values[1], out entity))
                    {
                        OracleDataType type = OracleDataType.Create(values[3] as string, ToInt(values[4]), ToInt(values[5]), ToInt(values[6]));
                        OracleColumn column = new OracleColumn(entity, (string)values[2], type);
                        entity.Columns.Add(column);
                        if (!type.Supported)
                        {
                            entity.ExcludedColumns.Add(column);
                        }
                    }
                }
            }
            if (this.Options.CollectIndexes)
            {
                this.ReadIndexes(connection, entities, schemaFilter);
            }
        }

        /// <summary>The rows of the query (null for NULL), its :OWNER parameter the schema filter (NULL when empty).</summary>
        private List<object[]> ReadRows(OracleConnection connection, string sql, string schemaFilter)
        {
            List<object[]> rows = new List<object[]>();
            using (OracleCommand command = this.CreateCommand(connection, sql))
            {
                command.Parameters.AddWithValue("OWNER", string.IsNullOrEmpty(schemaFilter) ? (object)DBNull.Value : schemaFilter);
                using (OracleDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        rows.Add(values);
                    }
                }
            }
            return rows;
        }

        /// <summary>The keys rows can be matched by: primary keys and unique constraints, then unique indexes.</summary>
        private void ReadIndexes(OracleConnection connection, Dictionary<string, TableViewBase> entities, string schemaFilter)
        {
            Dictionary<string, DataIndex> indexes = new Dictionary<string, DataIndex>(StringComparer.OrdinalIgnoreCase);
            List<object[]> constraints = this.ReadRows(connection, "SELECT C.OWNER, C.TABLE_NAME, C.CONSTRAINT_NAME, C.CONSTRAINT_TYPE, K.COLUMN_NAME, K.POSITION " +
                "FROM ALL_CONSTRAINTS C JOIN ALL_CONS_COLUMNS K ON K.OWNER = C.OWNER AND K.CONSTRAINT_NAME = C.CONSTRAINT_NAME AND K.TABLE_NAME = C.TABLE_NAME " +
                "WHERE C.CONSTRAINT_TYPE IN ('P', 'U') AND (:OWNER IS NULL OR C.OWNER = :OWNER) ORDER BY C.OWNER, C.TABLE_NAME, C.CONSTRAINT_NAME, K.POSITION", schemaFilter);
            foreach (object[] values in constraints)
            {
                this.AddIndexColumn(entities, indexes, values, "P".Equals(values[3]) ? DataIndexTypeEnum.PrimaryKey : DataIndexTypeEnum.UniqueConstraint, DataIndexColumnSortOrder.Asc);
            }
            List<object[]> indexColumns = this.ReadRows(connection, "SELECT I.OWNER, I.TABLE_NAME, I.INDEX_NAME, I.UNIQUENESS, C.COLUMN_NAME, C.COLUMN_POSITION, C.DESCEND " +
                "FROM ALL_INDEXES I JOIN ALL_IND_COLUMNS C ON C.INDEX_OWNER = I.OWNER AND C.INDEX_NAME = I.INDEX_NAME AND C.TABLE_NAME = I.TABLE_NAME " +
                "WHERE (:OWNER IS NULL OR I.OWNER = :OWNER) ORDER BY I.OWNER, I.TABLE_NAME, I.INDEX_NAME, C.COLUMN_POSITION", schemaFilter);
            foreach (object[] values in indexColumns)
            {
                string key = values[0] + "." + values[1] + "." + values[2];
                if (!"UNIQUE".Equals(values[3]) || (indexes.ContainsKey(key) && indexes[key].IndexType != DataIndexTypeEnum.Index))
                {
                    // Only unique indexes can match rows; the index that enforces a constraint is listed once, as the constraint.
                    continue;
                }
                this.AddIndexColumn(entities, indexes, values, DataIndexTypeEnum.Index,
                    "DESC".Equals(values[6]) ? DataIndexColumnSortOrder.Desc : DataIndexColumnSortOrder.Asc);
            }
        }

        private void AddIndexColumn(Dictionary<string, TableViewBase> entities, Dictionary<string, DataIndex> indexes, object[] values, DataIndexTypeEnum type, DataIndexColumnSortOrder sortOrder)
        {
            TableViewBase entity;
            if (!entities.TryGetValue(values[0] + "." + values[1], out entity))
            {
                return;
            }
            string key = values[0] + "." + values[1] + "." + values[2];
            DataIndex index;
            if (!indexes.TryGetValue(key, out index))
            {
                index = new DataIndex(entity, (string)values[2], type);
                indexes[key] = index;
                entity.DataIndexes.Add(index);
            }
            index.Columns.Add(new OracleIndexColumn(ToInt(values[5]), (string)values[4], sortOrder));
        }

        private static int ToInt(object value)
        {
            return (value == null || value is DBNull) ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        #endregion
    }

    /// <summary>
    /// A column of an Oracle table or view.
    /// </summary>
    public class OracleColumn : Column
    {
        /// <summary>A column of the object, of the Oracle type.</summary>
        public OracleColumn(TableViewBase parent, string name, OracleDataType dataType)
            : base(parent, name, dataType)
        {
        }
    }

    /// <summary>
    /// A column of an Oracle key.
    /// </summary>
    public class OracleIndexColumn : DataIndexColumn
    {
        /// <summary>The named column at the position of the key, in the direction.</summary>
        public OracleIndexColumn(int position, string name, DataIndexColumnSortOrder sortOrder)
            : base(position, name, sortOrder)
        {
        }
    }

    /// <summary>
    /// Tells whether two keys are the same (same columns in the same order and direction) and
    /// whether a left and a right key can match rows (same number of columns).
    /// </summary>
    public class OracleIndexSelector
    {
        /// <summary>True for two keys of the same columns in the same order and direction, or two nulls.</summary>
        public bool EqualIndexes(DataIndex x, DataIndex y)
        {
            if (x == null || y == null || x.Columns.Count != y.Columns.Count)
            {
                return x == null && y == null;
            }
            for (int i = 0; i < x.Columns.Count; i++)
            {
                if (StringHelper.Compare(x.Columns[i].Name, y.Columns[i].Name) != 0 || x.Columns[i].SortOrder != y.Columns[i].SortOrder)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>True when both keys have columns, as many on each side.</summary>
        public bool CompatibleIndexes(DataIndex left, DataIndex right)
        {
            return left != null && right != null && left.Columns.Count > 0 && left.Columns.Count == right.Columns.Count;
        }
    }
}
