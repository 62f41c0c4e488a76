// Stand-in for System.Data.OracleClient.OracleConnection (the .NET Framework Oracle client needs Oracle's
// native client, which cannot be had here). It keeps the client's API for the members the data compare
// engine calls and hands the work to SQLite: the data source names a folder, each "<SCHEMA>.db" file in it
// is one schema (attached under its name), and the data dictionary views the engine reads are SQLite views.
namespace System.Data.OracleClient
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.IO;
    using System.Text;
    using Mono.Data.Sqlite;

    public sealed class OracleConnection : IDisposable
    {
        /// <summary>Environment variable naming the folder under which each data source has its folder.</summary>
        public const string ROOT_VARIABLE = "ORACLE_STANDIN_ROOT";

        private readonly string connectionString;
        private SqliteConnection sqlite;
        private readonly List<string> schemas = new List<string>();

        public OracleConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>The schema the user logged on to (empty for a trusted logon with no schema of the OS user's name).</summary>
        internal string UserSchema { get; private set; }

        internal SqliteConnection Sqlite
        {
            get { return this.sqlite; }
        }

        public void Open()
        {
            if (this.sqlite != null) {
                throw new InvalidOperationException("The connection is already open.");
            }

            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = this.connectionString ?? string.Empty;
            string dataSource = Get(builder, "Data Source");
            string userId = Get(builder, "User ID");
            bool trusted = Get(builder, "Integrated Security").Equals("yes", StringComparison.OrdinalIgnoreCase)
                || Get(builder, "Integrated Security").Equals("true", StringComparison.OrdinalIgnoreCase);

            string folder = ResolveFolder(dataSource);
            if (folder == null || !Directory.Exists(folder)) {
                throw new OracleException(12154, "TNS:could not resolve the connect identifier specified");
            }

            List<string> files = new List<string>(Directory.GetFiles(folder, "*.db"));
            files.Sort(StringComparer.Ordinal);
            string user = trusted ? Environment.UserName.ToUpperInvariant() : userId.ToUpperInvariant();
            string userFile = files.Find(f => Path.GetFileNameWithoutExtension(f).ToUpperInvariant() == user);
            if (userFile == null && !trusted) {
                throw new OracleException(1017, "invalid username/password; logon denied");
            }
            this.UserSchema = (userFile == null) ? string.Empty : Path.GetFileNameWithoutExtension(userFile).ToUpperInvariant();

            OracleFunctions.Register();
            SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            try {
                // The user's own schema is attached first, so unqualified names resolve to it.
                if (userFile != null) {
                    Attach(connection, userFile);
                }
                foreach (string file in files) {
                    if (file != userFile) {
                        Attach(connection, file);
                    }
                }
                this.CreateDictionaryViews(connection);
                // Foreign keys are enforced, as Oracle does.
                using (SqliteCommand command = connection.CreateCommand()) {
                    command.CommandText = "PRAGMA foreign_keys = ON";
                    command.ExecuteNonQuery();
                }
            }
            catch (SqliteException ex) {
                connection.Dispose();
                throw OracleException.From(ex);
            }
            this.sqlite = connection;
        }

        public void Close()
        {
            if (this.sqlite != null) {
                this.sqlite.Dispose();
                this.sqlite = null;
            }
        }

        public void Dispose()
        {
            this.Close();
        }

        public OracleTransaction BeginTransaction()
        {
            this.CheckOpen();
            return new OracleTransaction(this.sqlite.BeginTransaction());
        }

        internal void CheckOpen()
        {
            if (this.sqlite == null) {
                throw new InvalidOperationException("Invalid operation. The connection is closed.");
            }
        }

        private static string Get(DbConnectionStringBuilder builder, string key)
        {
            object value;
            return builder.TryGetValue(key, out value) ? Convert.ToString(value) : string.Empty;
        }

        /// <summary>
        /// A rooted path names the folder itself; otherwise the folder is named after the service
        /// (host:port/SERVICE, SERVICE_NAME= or SID= of a descriptor) or the TNS alias, under
        /// $ORACLE_STANDIN_ROOT (default: the local application data folder's "OracleStandIn").
        /// </summary>
        private static string ResolveFolder(string dataSource)
        {
            if (string.IsNullOrEmpty(dataSource)) {
                return null;
            }
            if (Path.IsPathRooted(dataSource)) {
                return dataSource;
            }
            string name = dataSource.Trim();
            int key = name.IndexOf("SERVICE_NAME", StringComparison.OrdinalIgnoreCase);
            if (key < 0) {
                key = name.IndexOf("SID", StringComparison.OrdinalIgnoreCase);
            }
            if (key >= 0) {
                int start = name.IndexOf('=', key) + 1;
                int end = name.IndexOf(')', start);
                name = name.Substring(start, (end < 0 ? name.Length : end) - start).Trim();
            }
            else if (name.LastIndexOf('/') >= 0) {
                name = name.Substring(name.LastIndexOf('/') + 1);
            }
            foreach (char c in Path.GetInvalidFileNameChars()) {
                name = name.Replace(c, '_');
            }
            string root = Environment.GetEnvironmentVariable(ROOT_VARIABLE);
            if (string.IsNullOrEmpty(root)) {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OracleStandIn");
            }
            return Path.Combine(root, name);
        }

        private void Attach(SqliteConnection connection, string file)
        {
            string schema = Path.GetFileNameWithoutExtension(file).ToUpperInvariant();
            using (SqliteCommand command = connection.CreateCommand()) {
                command.CommandText = "ATTACH DATABASE @file AS \"" + schema.Replace("\"", "\"\"") + "\"";
                command.Parameters.AddWithValue("@file", file);
                command.ExecuteNonQuery();
            }
            this.schemas.Add(schema);
        }

        /// <summary>
        /// The data dictionary as temporary views over each schema's sqlite_master and pragma
        /// functions: users, tables, views, columns (type split into name, length, precision,
        /// scale), primary and unique constraints, indexes and triggers.
        /// </summary>
        private void CreateDictionaryViews(SqliteConnection connection)
        {
            StringBuilder users = new StringBuilder(), tables = new StringBuilder(), views = new StringBuilder(),
                columns = new StringBuilder(), constraints = new StringBuilder(), consColumns = new StringBuilder(),
                indexes = new StringBuilder(), indColumns = new StringBuilder(), triggers = new StringBuilder();
            foreach (string schema in this.schemas) {
                string s = "'" + schema.Replace("'", "''") + "'";
                string q = "\"" + schema.Replace("\"", "\"\"") + "\"";
                string sep = users.Length == 0 ? string.Empty : " UNION ALL ";
                users.Append(sep).Append("SELECT ").Append(s).Append(" AS USERNAME");
                tables.Append(sep).AppendFormat("SELECT {0} AS OWNER, name AS TABLE_NAME FROM {1}.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'", s, q);
                views.Append(sep).AppendFormat("SELECT {0} AS OWNER, name AS VIEW_NAME, sql AS TEXT FROM {1}.sqlite_master WHERE type = 'view'", s, q);
                columns.Append(sep).AppendFormat(
                    "SELECT {0} AS OWNER, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS COLUMN_ID, " +
                    "CASE p.\"notnull\" WHEN 0 THEN 'Y' ELSE 'N' END AS NULLABLE, p.type AS TYPE_TEXT " +
                    "FROM {1}.sqlite_master m, pragma_table_info(m.name, {0}) p WHERE m.type IN ('table', 'view') AND m.name NOT LIKE 'sqlite_%'", s, q);
                // Foreign keys (SQLite keeps them within one schema) are named FK_<table>_<n> and
                // point at the referenced table's primary key.
                constraints.Append(sep).AppendFormat(
                    "SELECT {0} AS OWNER, 'PK_' || m.name AS CONSTRAINT_NAME, 'P' AS CONSTRAINT_TYPE, m.name AS TABLE_NAME, " +
                    "NULL AS R_OWNER, NULL AS R_CONSTRAINT_NAME, NULL AS DELETE_RULE " +
                    "FROM {1}.sqlite_master m WHERE m.type = 'table' AND EXISTS (SELECT 1 FROM pragma_table_info(m.name, {0}) p WHERE p.pk > 0) " +
                    "UNION ALL SELECT {0}, i.name, 'U', m.name, NULL, NULL, NULL FROM {1}.sqlite_master m, pragma_index_list(m.name, {0}) i " +
                    "WHERE m.type = 'table' AND i.origin = 'u' " +
                    "UNION ALL SELECT {0}, 'FK_' || m.name || '_' || f.id, 'R', m.name, {0}, 'PK_' || f.\"table\", " +
                    "CASE f.on_delete WHEN 'CASCADE' THEN 'CASCADE' WHEN 'SET NULL' THEN 'SET NULL' ELSE 'NO ACTION' END " +
                    "FROM {1}.sqlite_master m, pragma_foreign_key_list(m.name, {0}) f WHERE m.type = 'table' AND f.seq = 0", s, q);
                consColumns.Append(sep).AppendFormat(
                    "SELECT {0} AS OWNER, 'PK_' || m.name AS CONSTRAINT_NAME, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.pk AS POSITION " +
                    "FROM {1}.sqlite_master m, pragma_table_info(m.name, {0}) p WHERE m.type = 'table' AND p.pk > 0 " +
                    "UNION ALL SELECT {0}, i.name, m.name, c.name, c.seqno + 1 FROM {1}.sqlite_master m, pragma_index_list(m.name, {0}) i, " +
                    "pragma_index_info(i.name, {0}) c WHERE m.type = 'table' AND i.origin = 'u' " +
                    "UNION ALL SELECT {0}, 'FK_' || m.name || '_' || f.id, m.name, f.\"from\", f.seq + 1 " +
                    "FROM {1}.sqlite_master m, pragma_foreign_key_list(m.name, {0}) f WHERE m.type = 'table'", s, q);
                indexes.Append(sep).AppendFormat(
                    "SELECT {0} AS OWNER, i.name AS INDEX_NAME, m.name AS TABLE_NAME, CASE i.\"unique\" WHEN 1 THEN 'UNIQUE' ELSE 'NONUNIQUE' END AS UNIQUENESS " +
                    "FROM {1}.sqlite_master m, pragma_index_list(m.name, {0}) i WHERE m.type = 'table' AND i.origin = 'c'", s, q);
                triggers.Append(sep).AppendFormat(
                    "SELECT {0} AS OWNER, name AS TRIGGER_NAME, {0} AS TABLE_OWNER, tbl_name AS TABLE_NAME, 'ENABLED' AS STATUS " +
                    "FROM {1}.sqlite_master WHERE type = 'trigger'", s, q);
                indColumns.Append(sep).AppendFormat(
                    "SELECT {0} AS INDEX_OWNER, i.name AS INDEX_NAME, m.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.seqno + 1 AS COLUMN_POSITION, " +
                    "CASE c.\"desc\" WHEN 1 THEN 'DESC' ELSE 'ASC' END AS DESCEND FROM {1}.sqlite_master m, pragma_index_list(m.name, {0}) i, " +
                    "pragma_index_xinfo(i.name, {0}) c WHERE m.type = 'table' AND i.origin = 'c' AND c.key = 1", s, q);
            }
            if (users.Length == 0) {
                users.Append("SELECT NULL AS USERNAME WHERE 0");
                tables.Append("SELECT NULL AS OWNER, NULL AS TABLE_NAME WHERE 0");
                views.Append("SELECT NULL AS OWNER, NULL AS VIEW_NAME, NULL AS TEXT WHERE 0");
                columns.Append("SELECT NULL AS OWNER, NULL AS TABLE_NAME, NULL AS COLUMN_NAME, NULL AS COLUMN_ID, NULL AS NULLABLE, '' AS TYPE_TEXT WHERE 0");
                constraints.Append("SELECT NULL AS OWNER, NULL AS CONSTRAINT_NAME, NULL AS CONSTRAINT_TYPE, NULL AS TABLE_NAME, NULL AS R_OWNER, NULL AS R_CONSTRAINT_NAME, NULL AS DELETE_RULE WHERE 0");
                consColumns.Append("SELECT NULL AS OWNER, NULL AS CONSTRAINT_NAME, NULL AS TABLE_NAME, NULL AS COLUMN_NAME, NULL AS POSITION WHERE 0");
                indexes.Append("SELECT NULL AS OWNER, NULL AS INDEX_NAME, NULL AS TABLE_NAME, NULL AS UNIQUENESS WHERE 0");
                triggers.Append("SELECT NULL AS OWNER, NULL AS TRIGGER_NAME, NULL AS TABLE_OWNER, NULL AS TABLE_NAME, NULL AS STATUS WHERE 0");
                indColumns.Append("SELECT NULL AS INDEX_OWNER, NULL AS INDEX_NAME, NULL AS TABLE_NAME, NULL AS COLUMN_NAME, NULL AS COLUMN_POSITION, NULL AS DESCEND WHERE 0");
            }
            // "NUMBER(10,2)" gives DATA_TYPE NUMBER, precision 10, scale 2; "VARCHAR2(30)" gives DATA_LENGTH 30.
            string typed =
                "SELECT OWNER, TABLE_NAME, COLUMN_NAME, COLUMN_ID, NULLABLE, DATA_TYPE, " +
                "CASE WHEN DATA_TYPE LIKE '%CHAR%' OR DATA_TYPE = 'RAW' THEN CAST(A1 AS INTEGER) ELSE 22 END AS DATA_LENGTH, " +
                "CASE WHEN DATA_TYPE IN ('NUMBER', 'FLOAT') THEN CAST(A1 AS INTEGER) END AS DATA_PRECISION, " +
                "CASE WHEN DATA_TYPE = 'NUMBER' AND A1 IS NOT NULL THEN CAST(IFNULL(A2, '0') AS INTEGER) END AS DATA_SCALE FROM (" +
                "SELECT OWNER, TABLE_NAME, COLUMN_NAME, COLUMN_ID, NULLABLE, DATA_TYPE, " +
                "CASE WHEN instr(ARGS, ',') > 0 THEN trim(substr(ARGS, 1, instr(ARGS, ',') - 1)) ELSE trim(ARGS) END AS A1, " +
                "CASE WHEN instr(ARGS, ',') > 0 THEN trim(substr(ARGS, instr(ARGS, ',') + 1)) END AS A2 FROM (" +
                "SELECT OWNER, TABLE_NAME, COLUMN_NAME, COLUMN_ID, NULLABLE, " +
                "upper(trim(CASE WHEN instr(TYPE_TEXT, '(') > 0 THEN substr(TYPE_TEXT, 1, instr(TYPE_TEXT, '(') - 1) ELSE TYPE_TEXT END)) AS DATA_TYPE, " +
                "CASE WHEN instr(TYPE_TEXT, '(') > 0 THEN substr(TYPE_TEXT, instr(TYPE_TEXT, '(') + 1, instr(TYPE_TEXT, ')') - instr(TYPE_TEXT, '(') - 1) END AS ARGS " +
                "FROM (" + columns + ")))";
            string[] ddl = {
                "CREATE TEMP VIEW ALL_USERS AS " + users,
                "CREATE TEMP VIEW ALL_TABLES AS " + tables,
                "CREATE TEMP VIEW ALL_VIEWS AS " + views,
                "CREATE TEMP VIEW ALL_TAB_COLUMNS AS " + typed,
                "CREATE TEMP VIEW ALL_CONSTRAINTS AS " + constraints,
                "CREATE TEMP VIEW ALL_CONS_COLUMNS AS " + consColumns,
                "CREATE TEMP VIEW ALL_INDEXES AS " + indexes,
                "CREATE TEMP VIEW ALL_IND_COLUMNS AS " + indColumns,
                "CREATE TEMP VIEW ALL_TRIGGERS AS " + triggers,
                "CREATE TEMP VIEW DUAL AS SELECT 'X' AS DUMMY, '" + this.UserSchema.Replace("'", "''") + "' AS USER"
            };
            foreach (string statement in ddl) {
                using (SqliteCommand command = connection.CreateCommand()) {
                    command.CommandText = statement;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
