// Stand-in for SQL Server: the catalog views of a database (sys.objects, sys.columns, sys.indexes, the key and
// constraint views, sys.sql_modules, sys.parameters ...) built from what its SQLite file really holds: sqlite_master,
// the table pragmas, the CREATE TABLE texts that SQLite keeps (constraint names, CHECK texts, foreign keys) and the
// stored procedure texts; the files, partitions and allocation units from the SQLite file's own pages (dbstat; the
// database has one data file and no log file: SQLite's rollback journal lives only while a transaction writes). Kinds
// of objects the stand-in cannot hold (users, certificates, assemblies, Service Broker, full-text, permissions, internal
// tables ...) have empty views; sys.types holds SQL Server's system types and sys.configurations
// the default settings that the stand-in keeps to (packet size 4096, us_english, no CLR).
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal partial class Engine
    {
        /// <summary>Catalog views that hold nothing here: name and the columns that queries read.</summary>
        private static readonly string[] EmptyViews =
        {
            "server_principals: name, principal_id, sid, type",
            "database_role_members: role_principal_id, member_principal_id",
            "xml_indexes: object_id, index_id, name, secondary_type",
            "xml_schema_collections: xml_collection_id, schema_id, name",
            "computed_columns: object_id, column_id, name, definition, is_persisted",
            "triggers: object_id, name, parent_class, parent_id, is_disabled, is_instead_of_trigger, is_not_for_replication, is_ms_shipped",
            "fulltext_indexes: object_id, unique_index_id, fulltext_catalog_id, change_tracking_state, is_enabled",
            "fulltext_index_columns: object_id, column_id, type_column_id, language_id",
            "fulltext_catalogs: fulltext_catalog_id, name, path, is_default, is_accent_sensitivity_on, data_space_id",
            "synonyms: object_id, schema_id, name, base_object_name",
            "extended_properties: class, major_id, minor_id, name, value",
            "database_permissions: class, major_id, minor_id, type, state, grantee_principal_id, grantor_principal_id",
            "certificates: certificate_id, name, principal_id, pvt_key_encryption_type_desc, is_active_for_begin_dialog, issuer_name, subject, start_date, expiry_date",
            "asymmetric_keys: asymmetric_key_id, name, principal_id, pvt_key_encryption_type_desc, key_length",
            "symmetric_keys: symmetric_key_id, name, principal_id, algorithm_desc, key_length, key_guid",
            "partition_functions: function_id, name, fanout, boundary_value_on_right",
            "partition_parameters: function_id, parameter_id, user_type_id, max_length, precision, scale, collation_name",
            "partition_range_values: function_id, boundary_id, parameter_id, value",
            "partition_schemes: data_space_id, name, function_id",
            "destination_data_spaces: partition_scheme_id, destination_id, data_space_id",
            "assemblies: assembly_id, name, principal_id, permission_set, is_visible, is_user_defined",
            "assembly_files: assembly_id, file_id, name, content",
            "assembly_types: user_type_id, schema_id, name, assembly_id, assembly_class",
            "assembly_modules: object_id, assembly_id, assembly_class",
            "service_message_types: message_type_id, name, principal_id, validation, xml_collection_id",
            "service_contracts: service_contract_id, name, principal_id",
            "service_contract_message_usages: service_contract_id, message_type_id, is_sent_by_initiator, is_sent_by_target",
            "service_queues: object_id, schema_id, name, is_receive_enabled, is_enqueue_enabled, is_activation_enabled, is_retention_enabled, activation_procedure, max_readers, execute_as_principal_id, is_ms_shipped",
            "internal_tables: object_id, parent_object_id, internal_type",
            "services: service_id, name, principal_id, service_queue_id",
            "service_contract_usages: service_id, service_contract_id",
            "routes: route_id, name, principal_id, remote_service_name, broker_instance, lifetime, address, mirror_address",
            "remote_service_bindings: remote_service_binding_id, name, principal_id, remote_service_name, remote_principal_id, is_anonymous_on",
            "conversation_priorities: priority_id, name, service_contract_id, local_service_id, remote_service_name, priority"
        };

        /// <summary>The catalog's tables and views for the database; FillCatalog fills the tables.</summary>
        private static string CatalogSql(string database)
        {
            string catalog = database.Replace("'", "''");
            return @"
CREATE TEMP TABLE __objects (object_id INT, name TEXT COLLATE NOCASE, type TEXT, type_desc TEXT, parent_object_id INT, parent_column_id INT,
  definition TEXT, referenced_object_id INT, key_index_id INT, delete_referential_action INT, update_referential_action INT);
CREATE TEMP TABLE __columns (object_id INT, name TEXT COLLATE NOCASE, column_id INT, type_name TEXT, max_length INT, precision INT, scale INT,
  is_nullable BIT, is_identity BIT, is_output BIT, default_object_id INT, is_parameter BIT);
CREATE TEMP TABLE sys_indexes (object_id INT, name TEXT COLLATE NOCASE, index_id INT, type TINYINT, type_desc TEXT, is_unique BIT, data_space_id INT,
  ignore_dup_key BIT, is_primary_key BIT, is_unique_constraint BIT, fill_factor TINYINT, is_padded BIT, is_disabled BIT, is_hypothetical BIT,
  allow_row_locks BIT, allow_page_locks BIT);
CREATE TEMP TABLE sys_index_columns (object_id INT, index_id INT, index_column_id INT, column_id INT, key_ordinal TINYINT, is_descending_key BIT,
  is_included_column BIT);
CREATE TEMP TABLE sys_foreign_key_columns (constraint_object_id INT, constraint_column_id INT, parent_object_id INT, parent_column_id INT,
  referenced_object_id INT, referenced_column_id INT);
CREATE TEMP VIEW sys_objects AS SELECT object_id, name, 1 AS schema_id, parent_object_id, type, type_desc, 0 AS is_ms_shipped FROM __objects;
CREATE TEMP VIEW sys_tables AS SELECT o.*, 1 AS uses_ansi_nulls, CASE WHEN EXISTS (SELECT 1 FROM sys_columns c WHERE c.object_id = o.object_id
  AND (c.max_length = -1 OR c.system_type_id IN (34, 35, 99, 241))) THEN 1 ELSE 0 END AS lob_data_space_id FROM sys_objects o WHERE o.type = 'U';
CREATE TEMP VIEW sys_views AS SELECT * FROM sys_objects WHERE type = 'V';
CREATE TEMP VIEW sys_procedures AS SELECT * FROM sys_objects WHERE type = 'P';
CREATE TEMP VIEW sysobjects AS SELECT object_id AS id, name, type AS xtype, type, 1 AS uid FROM sys_objects;
CREATE TEMP VIEW sys_key_constraints AS SELECT object_id, name, 1 AS schema_id, parent_object_id, type, type_desc, 0 AS is_ms_shipped,
  key_index_id AS unique_index_id FROM __objects WHERE type IN ('PK', 'UQ');
CREATE TEMP VIEW sys_foreign_keys AS SELECT object_id, name, 1 AS schema_id, parent_object_id, type, type_desc, 0 AS is_ms_shipped,
  referenced_object_id, key_index_id, 0 AS is_disabled, 0 AS is_not_for_replication, 0 AS is_not_trusted, delete_referential_action,
  update_referential_action FROM __objects WHERE type = 'F';
CREATE TEMP VIEW sys_default_constraints AS SELECT object_id, name, 1 AS schema_id, parent_object_id, type, type_desc, 0 AS is_ms_shipped,
  parent_column_id, definition FROM __objects WHERE type = 'D';
CREATE TEMP VIEW sys_check_constraints AS SELECT object_id, name, 1 AS schema_id, parent_object_id, type, type_desc, 0 AS is_ms_shipped,
  0 AS is_disabled, 0 AS is_not_for_replication, 0 AS is_not_trusted, parent_column_id, definition FROM __objects WHERE type = 'C';
CREATE TEMP VIEW sys_sql_modules AS SELECT object_id, definition, 1 AS uses_ansi_nulls, 1 AS uses_quoted_identifier, 0 AS is_schema_bound
  FROM __objects WHERE type IN ('V', 'P');
CREATE TEMP VIEW sys_types AS SELECT column1 AS name, column2 AS system_type_id, column3 AS user_type_id, 4 AS schema_id, column4 AS max_length,
  column5 AS precision, column6 AS scale, CASE WHEN column1 LIKE '%char' OR column1 IN ('text', 'ntext', 'sysname') THEN 'SQL_Latin1_General_CP1_CI_AS' END
  AS collation_name, column3 <> 256 AS is_nullable, 0 AS is_user_defined, 0 AS is_assembly_type, 0 AS default_object_id, 0 AS rule_object_id
  FROM (VALUES ('image', 34, 34, 16, 0, 0), ('text', 35, 35, 16, 0, 0), ('uniqueidentifier', 36, 36, 16, 0, 0), ('date', 40, 40, 3, 10, 0),
  ('time', 41, 41, 5, 16, 7), ('datetime2', 42, 42, 8, 27, 7), ('datetimeoffset', 43, 43, 10, 34, 7), ('tinyint', 48, 48, 1, 3, 0),
  ('smallint', 52, 52, 2, 5, 0), ('int', 56, 56, 4, 10, 0), ('smalldatetime', 58, 58, 4, 16, 0), ('real', 59, 59, 4, 24, 0),
  ('money', 60, 60, 8, 19, 4), ('datetime', 61, 61, 8, 23, 3), ('float', 62, 62, 8, 53, 0), ('sql_variant', 98, 98, 8016, 0, 0),
  ('ntext', 99, 99, 16, 0, 0), ('bit', 104, 104, 1, 1, 0), ('decimal', 106, 106, 17, 38, 0), ('numeric', 108, 108, 17, 38, 0),
  ('smallmoney', 122, 122, 4, 10, 4), ('bigint', 127, 127, 8, 19, 0), ('varbinary', 165, 165, 8000, 0, 0), ('varchar', 167, 167, 8000, 0, 0),
  ('binary', 173, 173, 8000, 0, 0), ('char', 175, 175, 8000, 0, 0), ('timestamp', 189, 189, 8, 0, 0), ('nvarchar', 231, 231, 8000, 0, 0),
  ('nchar', 239, 239, 8000, 0, 0), ('xml', 241, 241, -1, 0, 0), ('sysname', 231, 256, 256, 0, 0));
CREATE TEMP VIEW sys_columns AS SELECT c.object_id, c.name, c.column_id, t.system_type_id, t.user_type_id, ifnull(c.max_length, t.max_length) AS max_length,
  ifnull(c.precision, t.precision) AS precision, ifnull(c.scale, t.scale) AS scale, t.collation_name, c.is_nullable, 0 AS is_rowguidcol, c.is_identity,
  0 AS is_computed, 0 AS is_xml_document, 0 AS xml_collection_id, c.default_object_id, 0 AS rule_object_id
  FROM __columns c LEFT JOIN sys_types t ON t.name = c.type_name WHERE c.is_parameter = 0;
CREATE TEMP VIEW sys_parameters AS SELECT c.object_id, c.name, c.column_id AS parameter_id, t.system_type_id, t.user_type_id,
  ifnull(c.max_length, t.max_length) AS max_length, ifnull(c.precision, t.precision) AS precision, ifnull(c.scale, t.scale) AS scale, c.is_output
  FROM __columns c LEFT JOIN sys_types t ON t.name = c.type_name WHERE c.is_parameter = 1;
CREATE TEMP VIEW sys_identity_columns AS SELECT object_id, name, column_id, 1 AS seed_value, 1 AS increment_value, 0 AS is_not_for_replication
  FROM sys_columns WHERE is_identity = 1;
CREATE TEMP VIEW sys_schemas AS SELECT column1 AS name, column2 AS schema_id, column2 AS principal_id
  FROM (VALUES ('dbo', 1), ('INFORMATION_SCHEMA', 3), ('sys', 4));
CREATE TEMP VIEW sys_database_principals AS SELECT column1 AS name, column2 AS principal_id, column3 AS type, column4 AS type_desc,
  column5 AS default_schema_name, NULL AS sid, NULL AS owning_principal_id, 0 AS is_fixed_role
  FROM (VALUES ('public', 0, 'R', 'DATABASE_ROLE', NULL), ('dbo', 1, 'S', 'SQL_USER', 'dbo'), ('INFORMATION_SCHEMA', 3, 'S', 'SQL_USER', NULL),
  ('sys', 4, 'S', 'SQL_USER', NULL));
CREATE TEMP TABLE sys_filegroups (name TEXT, data_space_id INT, type TEXT, type_desc TEXT, is_default BIT, is_read_only BIT);
INSERT INTO sys_filegroups VALUES ('PRIMARY', 1, 'FG', 'ROWS_FILEGROUP', 1, 0);
CREATE TEMP VIEW sys_data_spaces AS SELECT name, data_space_id, type, type_desc, is_default FROM sys_filegroups;
CREATE TEMP TABLE __datafile (is_percent_growth BIT, is_read_only BIT, is_sparse BIT, is_media_read_only BIT, drop_lsn NUMERIC(25,0));
INSERT INTO __datafile VALUES (0, 0, 0, 0, NULL);
CREATE TEMP VIEW sys_database_files AS SELECT 1 AS file_id, 0 AS type, 'ROWS' AS type_desc, 1 AS data_space_id, '" + catalog + @"' AS name,
  (SELECT file FROM pragma_database_list WHERE name = 'main') AS physical_name,
  ((SELECT page_count FROM pragma_page_count) * (SELECT page_size FROM pragma_page_size) + 8191) / 8192 AS size, -1 AS max_size, 1 AS growth,
  f.* FROM __datafile f;
CREATE TEMP VIEW __fileproperties AS SELECT name AS __name, (((SELECT page_count FROM pragma_page_count) - (SELECT freelist_count FROM pragma_freelist_count))
  * (SELECT page_size FROM pragma_page_size) + 8191) / 8192 AS SpaceUsed FROM sys_database_files;
CREATE TEMP TABLE sys_master_files (database_id INT, file_id INT, type TINYINT, type_desc TEXT, data_space_id INT, name TEXT, physical_name TEXT,
  size INT, max_size INT, growth INT, is_percent_growth BIT, drop_lsn NUMERIC(25,0));
CREATE TEMP TABLE sys_partitions (partition_id BIGINT, object_id INT, index_id INT, partition_number INT, hobt_id BIGINT, rows BIGINT);
CREATE TEMP TABLE sys_allocation_units (allocation_unit_id BIGINT, type TINYINT, type_desc TEXT, container_id BIGINT, data_space_id INT,
  total_pages BIGINT, used_pages BIGINT, data_pages BIGINT);
CREATE TEMP VIEW sys_configurations AS SELECT column1 AS configuration_id, column2 AS name, column3 AS value, column4 AS minimum, column5 AS maximum,
  column3 AS value_in_use, column6 AS description, column7 AS is_dynamic, column8 AS is_advanced
  FROM (VALUES (124, 'default language', 0, 0, 9999, 'default language', 1, 0), (505, 'network packet size (B)', 4096, 512, 32767, 'Network packet size', 1, 1),
  (518, 'show advanced options', 0, 0, 1, 'show advanced options', 1, 0), (1534, 'user options', 0, 0, 32767, 'user options', 1, 0),
  (1562, 'clr enabled', 0, 0, 1, 'CLR user code execution enabled in the server', 1, 0));
CREATE TEMP VIEW sys_sysconfigures AS SELECT value, configuration_id AS config, description AS comment, is_dynamic + 2 * is_advanced AS status
  FROM sys_configurations;
CREATE TEMP VIEW __objectnames AS SELECT o.object_id AS __id, o.name AS __name, s.name AS __schema, 0 AS IsSchemaBound,
  NULL AS ExecIsInsertTrigger, NULL AS ExecIsUpdateTrigger, NULL AS ExecIsDeleteTrigger FROM sys_objects o JOIN sys_schemas s ON s.schema_id = o.schema_id;
CREATE TEMP VIEW __columnnames AS SELECT object_id AS __id, column_id AS __column, name AS __name FROM sys_columns;
CREATE TEMP VIEW __schemanames AS SELECT schema_id AS __id, name AS __name FROM sys_schemas;
CREATE TEMP VIEW INFORMATION_SCHEMA_TABLES AS SELECT '" + catalog + @"' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME,
  CASE type WHEN 'U' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM sys_objects WHERE type IN ('U', 'V');
CREATE TEMP VIEW INFORMATION_SCHEMA_COLUMNS AS SELECT '" + catalog + @"' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, o.name AS TABLE_NAME,
  c.name AS COLUMN_NAME, c.cid + 1 AS ORDINAL_POSITION, c.dflt_value AS COLUMN_DEFAULT,
  CASE c.""notnull"" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE,
  replace(lower(trim(substr(c.type, 1, instr(c.type || '(', '(') - 1))), 'integer', 'int') AS DATA_TYPE
  FROM sys_objects o JOIN pragma_table_info(o.name) c WHERE o.type IN ('U', 'V');
CREATE TEMP TABLE sys_databases (name TEXT COLLATE NOCASE, database_id INT, create_date DATETIME, compatibility_level INT,
  state INT, state_desc TEXT, is_read_only BIT, is_distributor BIT, recovery_model_desc TEXT, collation_name TEXT DEFAULT 'SQL_Latin1_General_CP1_CI_AS',
  is_auto_create_stats_on BIT DEFAULT 1, is_auto_update_stats_on BIT DEFAULT 1, is_auto_close_on BIT DEFAULT 0, is_auto_shrink_on BIT DEFAULT 0,
  is_ansi_null_default_on BIT DEFAULT 0, is_ansi_nulls_on BIT DEFAULT 0, is_ansi_warnings_on BIT DEFAULT 0, is_ansi_padding_on BIT DEFAULT 0,
  is_arithabort_on BIT DEFAULT 0, is_concat_null_yields_null_on BIT DEFAULT 0, is_cursor_close_on_commit_on BIT DEFAULT 0,
  is_local_cursor_default BIT DEFAULT 0, is_numeric_roundabort_on BIT DEFAULT 0, is_quoted_identifier_on BIT DEFAULT 0,
  is_recursive_triggers_on BIT DEFAULT 0, is_broker_enabled BIT DEFAULT 0, snapshot_isolation_state TINYINT DEFAULT 0,
  is_read_committed_snapshot_on BIT DEFAULT 0, page_verify_option_desc TEXT DEFAULT 'CHECKSUM', is_parameterization_forced BIT DEFAULT 0,
  is_fulltext_enabled BIT DEFAULT 0);
CREATE TEMP TABLE sysdepends (id INT, depid INT, number INT, depnumber INT, deptype INT);
CREATE TEMP VIEW sysdatabases AS SELECT name, database_id AS dbid, create_date AS crdate, 0 AS status FROM sys_databases;
" + string.Concat(EmptyViews.Select(v => "CREATE TEMP VIEW sys_" + v.Substring(0, v.IndexOf(':')) + " AS SELECT "
                + string.Join(", ", v.Substring(v.IndexOf(':') + 1).Split(',').Select(c => "NULL AS " + c.Trim())) + " WHERE 0;\n"));
        }

        /// <summary>The partitions of a database's tables, one a table (index_id 0 heap, or 1 when it has a primary key) and one
        /// an index (2 on, in the order sys.indexes numbers them; the b-tree SQLite keeps for a primary key belongs to index 1),
        /// from SQLite's dbstat: pages in 8 KB pages, each with one IN_ROW_DATA allocation unit whose data pages are the
        /// leaf and overflow pages (of the table itself for index 1), and the rows its leaves hold.</summary>
        private static string StorageSql(string schema)
        {
            string s = "'" + schema.Replace("'", "''") + "'", m = new Tok('i', schema) + ".sqlite_master";
            return @"SELECT o.object_id * 65536 + o.index_id AS partition_id, o.object_id, o.index_id, 1 AS partition_number,
  (sum(d.pgsize) + 8191) / 8192 AS total_pages,
  (sum(CASE WHEN (o.is_table OR o.index_id > 1) AND d.pagetype <> 'internal' THEN d.pgsize ELSE 0 END) + 8191) / 8192 AS data_pages,
  sum(CASE WHEN o.is_table AND d.pagetype = 'leaf' OR o.index_id > 1 AND d.pagetype <> 'overflow' THEN d.ncell ELSE 0 END) AS rows
FROM dbstat(" + s + @") d JOIN (SELECT m.name, t.rowid AS object_id, m.type = 'table' AS is_table,
    CASE WHEN m.type = 'table' OR l.origin = 'pk' THEN EXISTS (SELECT 1 FROM pragma_table_info(t.name, " + s + @") WHERE pk > 0)
    ELSE 1 + (SELECT count(*) FROM " + m + @" x JOIN pragma_index_list(t.name, " + s + @") y ON y.name = x.name WHERE y.origin <> 'pk' AND x.rowid <= m.rowid) END AS index_id
  FROM " + m + @" m JOIN " + m + @" t ON t.type = 'table' AND t.name = m.tbl_name LEFT JOIN pragma_index_list(m.tbl_name, " + s + @") l ON l.name = m.name
  WHERE m.type IN ('table', 'index') AND m.rootpage > 0) o ON o.name = d.name
GROUP BY o.object_id, o.index_id";
        }

        /// <summary>sys.partitions or sys.allocation_units of a database as a subquery (for [db].sys.x in another database).</summary>
        private static string StorageView(string schema, string view)
        {
            return view.Equals("sys_partitions", StringComparison.OrdinalIgnoreCase)
                ? "(SELECT partition_id, object_id, index_id, partition_number, partition_id AS hobt_id, rows FROM (" + StorageSql(schema) + "))"
                : "(SELECT partition_id AS allocation_unit_id, 1 AS type, 'IN_ROW_DATA' AS type_desc, partition_id AS container_id, 1 AS data_space_id, "
                    + "total_pages, total_pages AS used_pages, data_pages FROM (" + StorageSql(schema) + "))";
        }

        /// <summary>Fills sys_partitions and sys_allocation_units with the current database's storage as it is now.</summary>
        private void FillStorage()
        {
            Run(db, "DELETE FROM temp.sys_partitions; DELETE FROM temp.sys_allocation_units; "
                + "INSERT INTO temp.sys_partitions SELECT * FROM " + StorageView("main", "sys_partitions") + "; "
                + "INSERT INTO temp.sys_allocation_units SELECT * FROM " + StorageView("main", "sys_allocation_units"));
        }

        /// <summary>A constraint as the CREATE TABLE text that SQLite keeps declares it.</summary>
        private class Constraint
        {
            public string Type, Name, Definition, Table;
            public int Column = -1, Id, Parent, Delete, Update;
            public List<string> Columns = new List<string>(), References = new List<string>();
            public List<bool> Descending = new List<bool>();
        }

        /// <summary>A table's columns and its keys' and indexes' columns (by column_id), for the foreign keys that refer to it.</summary>
        private class TableInfo
        {
            public int Id, NextIndex = 2;
            public List<string> Columns = new List<string>();
            public List<KeyValuePair<int, List<int>>> Keys = new List<KeyValuePair<int, List<int>>>();
        }

        private static readonly Dictionary<string, string[]> ConstraintKinds = new Dictionary<string, string[]>
        {
            { "PK", new[] { "PK", "PRIMARY_KEY_CONSTRAINT" } }, { "UQ", new[] { "UQ", "UNIQUE_CONSTRAINT" } }, { "F", new[] { "FK", "FOREIGN_KEY_CONSTRAINT" } },
            { "C", new[] { "CK", "CHECK_CONSTRAINT" } }, { "D", new[] { "DF", "DEFAULT_CONSTRAINT" } }
        };

        /// <summary>The schema version and procedures that the catalog tables were filled for; null when they need filling.</summary>
        private string catalogKey;

        /// <summary>Fills the catalog tables from sqlite_master, the table pragmas, the CREATE TABLE texts and the procedure texts,
        /// unless the schema and the procedures are as they were when last filled.</summary>
        private void FillCatalog()
        {
            string key = string.Join(":", Rows("SELECT (SELECT schema_version FROM pragma_schema_version), count(*), max(rowid), total(length(text)) FROM main.__procedures")[0]);
            if (key == catalogKey) return;
            pending.Clear();
            Run(db, "DELETE FROM temp.__objects; DELETE FROM temp.__columns; DELETE FROM temp.sys_indexes; DELETE FROM temp.sys_index_columns; DELETE FROM temp.sys_foreign_key_columns");
            Dictionary<string, TableInfo> tables = new Dictionary<string, TableInfo>(StringComparer.OrdinalIgnoreCase);
            types = new HashSet<string>(Rows("SELECT name FROM sys_types").Select(r => (string)r[0]));
            List<Constraint> foreignKeys = new List<Constraint>();
            foreach (object[] o in Rows("SELECT rowid, name, type, sql FROM main.sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%' "
                + "AND name NOT IN ('__procedures', '__databases') UNION ALL SELECT 1000000 + rowid, name, 'procedure', text FROM main.__procedures ORDER BY 1"))
            {
                int id = Convert.ToInt32(o[0]);
                string name = (string)o[1], kind = (string)o[2], sql = (string)o[3];
                if (kind == "procedure")
                {
                    // the stored text is "CREATE PROCEDURE <parameters> AS <body>"; the module holds it with its name
                    InsertObject(id, name, "P", "SQL_STORED_PROCEDURE", 0, 0, "CREATE PROCEDURE [dbo]." + new Tok('i', name) + sql.Substring(16));
                    List<Tok> tokens = Tok.Split(sql);
                    int n = 0;
                    foreach (KeyValuePair<string, Variable> p in Declarations(tokens.GetRange(2, ProcedureAs(tokens) - 2)))
                        InsertColumn(id, p.Key, ++n, p.Value.Type, true, false, p.Value.Output, 0, true);
                    continue;
                }
                InsertObject(id, name, kind == "table" ? "U" : "V", kind == "table" ? "USER_TABLE" : "VIEW", 0, 0, kind == "view" ? sql : null);
                HashSet<string> identity = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                List<Constraint> keys = kind == "table" ? Constraints(sql, identity) : new List<Constraint>();
                TableInfo table = tables[name] = new TableInfo { Id = id };
                List<object[]> columns;
                try { columns = Rows("SELECT cid, name, type, \"notnull\", dflt_value, pk FROM pragma_table_info(@p0, 'main') ORDER BY cid", name); }
                catch (SqliteException) { columns = new List<object[]>(); }   // a view whose tables are gone has no columns
                table.Columns.AddRange(columns.Select(c => (string)c[1]));
                for (int k = 0; k < keys.Count; k++)
                {
                    Constraint c = keys[k];
                    c.Id = 2000000 + id * 1000 + k + 1;
                    string[] kindNames = ConstraintKinds[c.Type];
                    c.Name = c.Name ?? kindNames[0] + "__" + name + "__" + c.Id.ToString("X8");
                    List<int> columnIds = c.Columns.Select(n => table.Columns.FindIndex(x => x.Equals(n, StringComparison.OrdinalIgnoreCase)) + 1).ToList();
                    if (c.Type == "PK" || c.Type == "UQ")
                    {
                        int index = c.Type == "PK" ? 1 : table.NextIndex++;
                        table.Keys.Add(new KeyValuePair<int, List<int>>(index, columnIds));
                        InsertObject(c.Id, c.Name, c.Type, kindNames[1], id, 0, null, null, index);
                        InsertIndex(id, c.Name, index, true, c.Type, columnIds, c.Descending);
                    }
                    else if (c.Type == "F")
                    {
                        c.Parent = id;
                        foreignKeys.Add(c);
                    }
                    else
                    {
                        object definition = c.Definition ?? columns.Where(x => Convert.ToInt32(x[0]) == c.Column).Select(x => x[4] as string)
                            .Select(d => d == null || d.StartsWith("(") ? d : "(" + d + ")").FirstOrDefault();
                        InsertObject(c.Id, c.Name, c.Type, kindNames[1], id, c.Column + 1, definition);
                    }
                }
                foreach (object[] c in columns)
                {
                    int cid = Convert.ToInt32(c[0]);
                    bool inKey = Convert.ToInt32(c[5]) > 0 || keys.Any(k => k.Type == "PK" && k.Columns.Contains((string)c[1], StringComparer.OrdinalIgnoreCase));
                    Constraint def = keys.FirstOrDefault(k => k.Type == "D" && k.Column == cid);
                    InsertColumn(id, (string)c[1], cid + 1, c[2] as string, Convert.ToInt32(c[3]) == 0 && !inKey, identity.Contains((string)c[1]), false, def == null ? 0 : def.Id, false);
                }
                if (kind != "table") continue;
                if (!keys.Any(k => k.Type == "PK")) Insert("sys_indexes", id, null, 0, 0, "HEAP", 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 1);
                foreach (object[] ix in Rows("SELECT l.name, l.\"unique\" FROM pragma_index_list(@p0, 'main') l JOIN main.sqlite_master m ON m.name = l.name "
                    + "WHERE l.origin = 'c' ORDER BY m.rowid", name))
                {
                    List<object[]> ixColumns = Rows("SELECT cid, \"desc\" FROM pragma_index_xinfo(@p0, 'main') WHERE key = 1 AND cid >= 0 ORDER BY seqno", ix[0]);
                    int index = table.NextIndex++;
                    List<int> columnIds = ixColumns.Select(x => Convert.ToInt32(x[0]) + 1).ToList();
                    if (Convert.ToInt32(ix[1]) == 1) table.Keys.Add(new KeyValuePair<int, List<int>>(index, columnIds));
                    InsertIndex(id, ix[0], index, Convert.ToInt32(ix[1]) == 1, null, columnIds, ixColumns.Select(x => Convert.ToInt32(x[1]) == 1).ToList());
                }
            }
            foreach (Constraint c in foreignKeys)
            {
                TableInfo parent = tables.Values.First(x => x.Id == c.Parent), referenced;
                if (!tables.TryGetValue(c.Table, out referenced)) continue;
                List<int> to = c.References.Count > 0 ? c.References.Select(n => referenced.Columns.FindIndex(x => x.Equals(n, StringComparison.OrdinalIgnoreCase)) + 1).ToList()
                    : referenced.Keys.Where(k => k.Key == 1).Select(k => k.Value).FirstOrDefault() ?? new List<int>();
                object keyIndex = referenced.Keys.Where(k => k.Value.SequenceEqual(to)).Select(k => (object)k.Key).FirstOrDefault();
                InsertObject(c.Id, c.Name, "F", "FOREIGN_KEY_CONSTRAINT", parent.Id, 0, null, referenced.Id, keyIndex, c.Delete, c.Update);
                for (int n = 0; n < c.Columns.Count && n < to.Count; n++)
                    Insert("sys_foreign_key_columns", c.Id, n + 1, parent.Id, parent.Columns.FindIndex(x => x.Equals(c.Columns[n], StringComparison.OrdinalIgnoreCase)) + 1, referenced.Id, to[n]);
            }
            foreach (KeyValuePair<string, List<object[]>> rows in pending)
                using (SqliteCommand cmd = new SqliteCommand("INSERT INTO temp." + rows.Key + " VALUES (" + string.Join(", ", rows.Value[0].Select((v, n) => "@p" + n)) + ")", db))
                {
                    for (int n = 0; n < rows.Value[0].Length; n++) cmd.Parameters.Add(new SqliteParameter("@p" + n));
                    foreach (object[] row in rows.Value)
                    {
                        for (int n = 0; n < row.Length; n++) cmd.Parameters[n].Value = ToSqlite(row[n]);
                        cmd.ExecuteNonQuery();
                    }
                }
            pending.Clear();
            FillDepends();
            catalogKey = key;
        }

        /// <summary>The constraints that a CREATE TABLE text declares, in their order; AUTOINCREMENT columns (IDENTITY) go to identity.</summary>
        private static List<Constraint> Constraints(string sql, HashSet<string> identity)
        {
            List<Constraint> list = new List<Constraint>();
            List<Tok> t = Tok.Split(sql);
            int open = t.FindIndex(k => k.Is("("));
            if (open < 0) return list;
            int close = Close(t, open), column = -1;
            List<Tok> item = new List<Tok>();
            for (int at = open + 1, depth = 0; at <= close; at++)
            {
                if (t[at].Is("(")) depth++;
                if (t[at].Is(")")) depth--;
                if (!(at == close || (depth == 0 && t[at].Is(",")))) { item.Add(t[at]); continue; }
                bool tableLevel = new[] { "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK" }.Any(w => item[0].Is(w));
                string col = tableLevel ? null : item[0].Text, name = null;
                if (!tableLevel) column++;
                for (int i = tableLevel ? 0 : 1; i < item.Count; i++)
                {
                    Tok k = item[i];
                    Constraint c = null;
                    if (k.Is("CONSTRAINT") && i + 1 < item.Count) { name = item[++i].Text; continue; }
                    if (k.Is("AUTOINCREMENT")) identity.Add(col);
                    if (k.Is("PRIMARY") || k.Is("UNIQUE"))
                    {
                        c = new Constraint { Type = k.Is("PRIMARY") ? "PK" : "UQ" };
                        if (k.Is("PRIMARY")) i++;
                        if (i + 1 < item.Count && item[i + 1].Is("(")) i = KeyColumns(item, i + 1, c.Columns, c.Descending);
                        else { c.Columns.Add(col); c.Descending.Add(i + 1 < item.Count && item[i + 1].Is("DESC")); }
                    }
                    else if (k.Is("CHECK") && i + 1 < item.Count && item[i + 1].Is("("))
                    {
                        int end = Close(item, i + 1);
                        c = new Constraint { Type = "C", Definition = "(" + Tok.Join(item.GetRange(i + 2, end - i - 2)) + ")" };
                        i = end;
                    }
                    else if (k.Is("DEFAULT") && col != null && i + 1 < item.Count)
                    {
                        // the expression's text is pragma table_info's dflt_value
                        c = new Constraint { Type = "D" };
                        if (item[++i].Is("(")) i = Close(item, i);
                        else if ((item[i].Is("-") || item[i].Is("+")) && i + 1 < item.Count) i++;
                    }
                    else if ((k.Is("FOREIGN") || k.Is("REFERENCES")) && i + 2 < item.Count)
                    {
                        c = new Constraint { Type = "F" };
                        if (k.Is("FOREIGN")) i = KeyColumns(item, i + 2, c.Columns, null) + 1;
                        else c.Columns.Add(col);
                        c.Table = item[++i].Text;
                        if (i + 1 < item.Count && item[i + 1].Is("(")) i = KeyColumns(item, i + 1, c.References, null);
                        // ON DELETE / ON UPDATE: 0 NO ACTION, 1 CASCADE, 2 SET NULL, 3 SET DEFAULT
                        while (i + 3 < item.Count && item[i + 1].Is("ON"))
                        {
                            bool delete = item[i + 2].Is("DELETE");
                            i += 3;
                            int action = item[i].Is("CASCADE") ? 1 : item[i].Is("SET") && i + 1 < item.Count ? (item[i + 1].Is("NULL") ? 2 : 3) : 0;
                            if (item[i].Is("SET") || item[i].Is("NO")) i++;
                            if (delete) c.Delete = action; else c.Update = action;
                        }
                    }
                    if (c == null) continue;
                    c.Name = name;
                    c.Column = tableLevel ? -1 : column;
                    name = null;
                    list.Add(c);
                }
                item = new List<Tok>();
            }
            return list;
        }

        /// <summary>The names in "( a [ASC|DESC], b ... )" at open; returns where the list closes.</summary>
        private static int KeyColumns(List<Tok> t, int open, List<string> names, List<bool> descending)
        {
            int close = Close(t, open);
            for (int i = open + 1; i < close; i++)
                if (t[i].IsName && !t[i].Is("ASC") && !t[i].Is("DESC"))
                {
                    names.Add(t[i].Text);
                    if (descending != null) descending.Add(i + 1 < close && t[i + 1].Is("DESC"));
                }
            return close;
        }

        private List<object[]> Rows(string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            using (SqliteCommand cmd = new SqliteCommand(sql, db))
            {
                for (int n = 0; n < values.Length; n++) cmd.Parameters.AddWithValue("@p" + n, values[n] ?? DBNull.Value);
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        /// <summary>The rows FillCatalog writes at its end, by table.</summary>
        private readonly Dictionary<string, List<object[]>> pending = new Dictionary<string, List<object[]>>();
        private HashSet<string> types;

        private void Insert(string table, params object[] values)
        {
            if (!pending.ContainsKey(table)) pending[table] = new List<object[]>();
            pending[table].Add(values);
        }

        private void InsertObject(int id, string name, string type, string typeDesc, int parent, int parentColumn, object definition = null,
            object referenced = null, object keyIndex = null, int delete = 0, int update = 0)
        {
            Insert("__objects", id, name, type, typeDesc, parent, parentColumn, definition, referenced, keyIndex, delete, update);
        }

        private void InsertIndex(int table, object name, int index, bool unique, string constraint, List<int> columns, List<bool> descending)
        {
            // the primary key (index 1) is clustered and other indexes not, as SQL Server makes them unless told otherwise
            Insert("sys_indexes", table, name, index, index == 1 ? 1 : 2, index == 1 ? "CLUSTERED" : "NONCLUSTERED", unique, 1, 0, constraint == "PK", constraint == "UQ",
                0, 0, 0, 0, 1, 1);
            for (int n = 0; n < columns.Count; n++)
                Insert("sys_index_columns", table, index, n + 1, columns[n], n + 1, n < descending.Count && descending[n], 0);
        }

        /// <summary>A column or parameter with its declared type as a sys.types name and, where the declaration sets them, its length, precision and scale.</summary>
        private void InsertColumn(int id, string name, int columnId, string declared, bool nullable, bool identity, bool output, int defaultId, bool parameter)
        {
            string type = (declared ?? "").Replace(" ", "").ToLowerInvariant();
            int open = type.IndexOf('(');
            string[] args = open < 0 ? new string[0] : type.Substring(open + 1).TrimEnd(')').Split(',');
            if (open >= 0) type = type.Substring(0, open);
            type = type == "integer" ? "int" : type == "double" ? "float" : type;
            object length = null, precision = null, scale = null;
            Func<int, int, int> arg = (i, fallback) => { int v; return i < args.Length && int.TryParse(args[i], out v) ? v : fallback; };
            switch (type)
            {
                case "char": case "varchar": case "binary": case "varbinary": case "nchar": case "nvarchar":
                    int n = args.Length > 0 && args[0] == "max" ? -1 : arg(0, 1);
                    length = n > 0 && type.StartsWith("n") ? 2 * n : n;
                    break;
                case "decimal": case "numeric":
                    int p = arg(0, 18);
                    precision = p;
                    scale = arg(1, 0);
                    length = p < 10 ? 5 : p < 20 ? 9 : p < 29 ? 13 : 17;
                    break;
            }
            // a column that SQLite types by its values alone holds any value, as sql_variant does
            if (!types.Contains(type)) type = "sql_variant";
            Insert("__columns", id, name, columnId, type, length, precision, scale, nullable, identity, output, defaultId, parameter);
        }

        /// <summary>XML_SCHEMA_NAMESPACE(schema, collection): the stand-in keeps no XML schema collections, so any
        /// collection named is undefined; a query over the (empty) collections list still runs.</summary>
        [SqliteFunction(Name = "xml_schema_namespace", Arguments = -1, FuncType = FunctionType.Scalar)]
        private class XmlSchemaNamespace : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                throw new InvalidOperationException("Reference to an undefined XML schema collection.");
            }
        }

        /// <summary>PARSENAME(name, part): part 1 is the object, 2 the schema, 3 the database, 4 the server.</summary>
        [SqliteFunction(Name = "parsename", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class ParseName : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (a[0] is DBNull || a[1] is DBNull) return DBNull.Value;
                List<string> parts = new List<string> { null };
                foreach (Tok k in Tok.Split(Convert.ToString(a[0])))
                    if (k.Is(".")) parts.Add(null); else parts[parts.Count - 1] = k.Text;
                int part = Convert.ToInt32(a[1]);
                return parts.Count > 4 || part < 1 || part > parts.Count || parts[parts.Count - part] == null ? (object)DBNull.Value : parts[parts.Count - part];
            }
        }
    }
}
