/*
 * Turns stored workspace records into Oracle comparison objects and back. A single shared instance
 * supplies the XML workspace file path and per-session file paths, both in one folder under the
 * machine-wide application data directory. It builds a database object from stored server settings
 * by reading the stored connection type and handing off to one of four builders. It also rebuilds
 * custom keys for tables and views from stored key columns, turns an index back into a key record
 * attached to an entity, and assembles a mapping manager from stored mapping rules.
 */
using System;
using System.IO;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Workspace;
using XmlWorkspace = mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI.Workspace
{
    internal sealed class OracleWorkspace : XmlWorkspace.Workspace
    {
        /// <summary>
        /// Fills in host, port and service. For example, "db1", 1521 and "ORCL" give
        /// "db1:1521/ORCL".
        /// </summary>
        private const String DATA_SOURCE_1 = "{0}:{1}/{2}";

        /// <summary>
        /// Has no {1} placeholder, so the port argument passed by GetDataSource is ignored and
        /// "db1", "ORCL" give "db1/ORCL".
        /// </summary>
        private const String DATA_SOURCE_2 = "{0}/{2}";

        #region Instance
        // singleton
        public static readonly OracleWorkspace Instance =
            new OracleWorkspace();

        /// <summary>
        /// Private, so callers outside this class can only use Instance.
        /// </summary>
        private OracleWorkspace()
        {
        }
        #endregion

        #region mibeDex.DataCompare.UI.Workspace.Workspace implementation

        protected override void FinalizeLoad()
        {
        }

        protected override void PrepareSave()
        {
        }

        protected override string GetWorkspaceFile()
        {
            // Uses the same fixed subfolder as GetSessionFile, so the workspace file and the
            // session files sit side by side.
            String sessionsFile = Path.Combine(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "mibeDex Software\\Oracle Data Compare\\Workspace\\"), "OracleDataCompare.Workspace.xml");
            return sessionsFile;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// A port of 0 means "no port" and selects the short host/service form.
        /// </summary>
        private string GetDataSource(string hostName, int port, string serviceName)
        {
            if (port != 0)
            {
                return String.Format(DATA_SOURCE_1, hostName, port.ToString(), serviceName);
            }
            return String.Format(DATA_SOURCE_2, hostName, port.ToString(), serviceName);
        }

        private OracleDatabase CreateOracleDatabaseFromBasicConnection(ServerStorage server)
        {
            OracleDatabase database;

            // The stored port text must parse as an unsigned 16-bit number. Empty, negative or
            // over-65535 text throws before any database object is built. Stored "0" yields the
            // form without a port.
            String datasource = GetDataSource(server.Connection.Host.Value,
                    UInt16.Parse(server.Connection.Port.Value), server.Connection.Service.Value);
            // A trusted connection uses the constructor without user id and password. Otherwise
            // the stored credentials are passed through.
            if (server.Connection.Trusted) 
            { 
                // The privilege is stored as numeric text, parsed as a byte and cast to the enum.
                // Pooling counts as on only when the stored text is exactly "1".
                database = new OracleDatabase(server.NativeName,
                    datasource,
                    (OracleDbaPrivilegeEnum)Byte.Parse(server.Connection.DbaPrivilege.Value),
                    Int32.Parse(server.Connection.ConnectionTimeoutProperty.Value),
                    server.Connection.PooledProperty.Value.Equals("1")
                );
            }
            else
            {
                database = new OracleDatabase(server.NativeName,
                    datasource,
                    server.Connection.UserId,
                    server.Connection.Password,
                    (OracleDbaPrivilegeEnum)Byte.Parse(server.Connection.DbaPrivilege.Value),
                    Int32.Parse(server.Connection.ConnectionTimeoutProperty.Value),
                    server.Connection.PooledProperty.Value.Equals("1")
                );
            }
            return database;
        }

        /// <summary>
        /// The stored connector text is passed straight through as the data source, with no
        /// host/port assembly.
        /// </summary>
        private OracleDatabase CreateOracleDatabaseFromTNSIdentifier(ServerStorage server)
        {
            OracleDatabase database;
            if (server.Connection.Trusted) {
                database = new OracleDatabase(server.NativeName,
                    server.Connection.Connector.Value,
                    (OracleDbaPrivilegeEnum)Byte.Parse(server.Connection.DbaPrivilege.Value),
                    Int32.Parse(server.Connection.ConnectionTimeoutProperty.Value),
                    server.Connection.PooledProperty.Value.Equals("1")
                );
            }
            else
            {
                database = new OracleDatabase(server.NativeName,
                    server.Connection.Connector.Value,
                    server.Connection.UserId,
                    server.Connection.Password,
                    (OracleDbaPrivilegeEnum)Byte.Parse(server.Connection.DbaPrivilege.Value),
                    Int32.Parse(server.Connection.ConnectionTimeoutProperty.Value),
                    server.Connection.PooledProperty.Value.Equals("1")
                );
            }
            return database;
        }

        /// <summary>
        /// Unlike the other builders, this one ignores the Trusted flag. Whether credentials are
        /// used depends only on what the Easy Connect string itself contains.
        /// </summary>
        private OracleDatabase CreateOracleDatabaseFromEasyConnect(ServerStorage server)
        {
            OracleDatabase database;
            string username;
            string password;
            string host;
            // Privilege, timeout and pooling are parsed before the connect string is split, so bad
            // stored numbers throw first.
            OracleDbaPrivilegeEnum dbaPrivilege = ((OracleDbaPrivilegeEnum)Byte.Parse(server.Connection.DbaPrivilege.Value));
            int connTimeout = Int32.Parse(server.Connection.ConnectionTimeoutProperty.Value);
            bool pooled = server.Connection.PooledProperty.Value.Equals("1");

            // Splits the connector text into user name, password and the remaining host part. Only
            // the host part is used as the data source.
            OracleUtils.ConsumeEasyConnectString(server.Connection.Connector.Value, out username, out password, out host);

            // If either the user name or the password comes back empty, the credential-less
            // constructor is used, so a name without a password connects as if trusted.
            if (username.Equals(String.Empty) || password.Equals(String.Empty))
            {
                database = new OracleDatabase(server.NativeName, host, dbaPrivilege, connTimeout, pooled);
            } else {
                database = new OracleDatabase(server.NativeName, host, username, password, dbaPrivilege, connTimeout, pooled);
            }
            return database;
        }

        /// <summary>
        /// Same shape as the TNS builder. CreateOracleDatabase also routes every unmatched
        /// connection type here.
        /// </summary>
        private OracleDatabase CreateOracleDatabaseFromConnectDescriptor(ServerStorage server)
        {
            OracleDatabase database;
            if (server.Connection.Trusted) {
                database = new OracleDatabase(server.NativeName,
                    server.Connection.Connector.Value,
                    (OracleDbaPrivilegeEnum)Byte.Parse(server.Connection.DbaPrivilege.Value),
                    Int32.Parse(server.Connection.ConnectionTimeoutProperty.Value),
                    server.Connection.PooledProperty.Value.Equals("1")
                );
            }
            else
            {
                database = new OracleDatabase(server.NativeName,
                    server.Connection.Connector.Value,
                    server.Connection.UserId,
                    server.Connection.Password,
                    (OracleDbaPrivilegeEnum)Byte.Parse(server.Connection.DbaPrivilege.Value),
                    Int32.Parse(server.Connection.ConnectionTimeoutProperty.Value),
                    server.Connection.PooledProperty.Value.Equals("1")
                );
            }
            return database;
        }

        private void BuildSchemaMappingRule(MappingRuleStorage mappingStorage,
            OracleMappingRule mappingRule)
        {
            // The stored schema mapping type is a number cast directly to the enum.
            SchemaMappingRule schemaMappingRule = new SchemaMappingRule (
                (SchemaMappingRuleEnum)mappingStorage.SchemaMappingType);
            mappingRule.SchemaMapping = schemaMappingRule;
        }

        private void BuildNameMappingRule(MappingRuleStorage mappingStorage,
            OracleMappingRule mappingRule)
        {
            NameMappingRule nameMappingRule = new NameMappingRule(
                (NameMappingRuleEnum)mappingStorage.NameMappingType);

            // When no name mapping is stored, the left and right parts keep whatever the
            // NameMappingRule constructor set.
            if (mappingStorage.NameMapping != null) {
                nameMappingRule.LeftPart = mappingStorage.NameMapping.LeftPart;
                nameMappingRule.RightPart = mappingStorage.NameMapping.RightPart;
            }
            mappingRule.NameMapping = nameMappingRule;
        }

        private void BuildMappingRule(MappingRuleStorage mappingStorage,
            OracleMappingManager mappingManager, OracleDataCompare comparer)
        {
            OracleMappingRule mappingRule = new OracleMappingRule();
            BuildSchemaMappingRule(mappingStorage, mappingRule);
            BuildNameMappingRule(mappingStorage, mappingRule);
            // Each stored rule replaces the manager's whole table rule or whole view rule rather
            // than adding to it.
            if (mappingStorage.TableMapping)
            {
                mappingManager.TableMappingRule = mappingRule;
            }
            else
            {
                mappingManager.ViewMappingRule = mappingRule;
            }
        }

        #endregion

        #region Public methods

        public OracleDatabase CreateOracleDatabase(ServerStorage server)
        {
            // The stored type is numeric text parsed as a byte. Text that does not parse throws
            // here.
            OracleConnectionTypeEnum connectionType =
                (OracleConnectionTypeEnum)Byte.Parse(server.Connection.ConnectionType.Value);
            switch (connectionType)
            {
                case OracleConnectionTypeEnum.Basic:
                    return CreateOracleDatabaseFromBasicConnection(server);
                case OracleConnectionTypeEnum.TnsConnectIdentifier:
                    return CreateOracleDatabaseFromTNSIdentifier(server);
                case OracleConnectionTypeEnum.EasyConnect:
                    return CreateOracleDatabaseFromEasyConnect(server);
                // Catches the connect-descriptor case and any other byte value.
                default:
                    return CreateOracleDatabaseFromConnectDescriptor(server);
            }
        }

        public CustomIndex CreateCustomIndex(Table table, KeyStorage key)
        {
            // Column positions start at 1 and follow the stored column order. Columns A asc then B
            // desc become (1, A, Asc) and (2, B, Desc).
            Int32 i = 1;
            CustomIndex dataIndex = new CustomIndex(table, key.Name);

            foreach(KeyColumnStorage keyColumn in key.KeyColumns)
            {
                // Any stored sort order other than Asc is treated as Desc.
                dataIndex.Columns.Add(new OracleIndexColumn(i++, keyColumn.ColumnName, (keyColumn.SortOrder == KeyColumnSortOrderEnum.Asc) ? 
                    DataIndexColumnSortOrder.Asc : DataIndexColumnSortOrder.Desc));
            }
            return dataIndex;
        }

        public CustomIndex CreateCustomIndex(View view, KeyStorage key)
        {
            // Same numbering and sort mapping as the table overload, keyed to a view instead.
            Int32 i = 1;
            CustomIndex dataIndex = new CustomIndex(view, key.Name);

            foreach(KeyColumnStorage keyColumn in key.KeyColumns)
            {
                dataIndex.Columns.Add(new OracleIndexColumn(i++, keyColumn.ColumnName, (keyColumn.SortOrder == KeyColumnSortOrderEnum.Asc) ? 
                    DataIndexColumnSortOrder.Asc : DataIndexColumnSortOrder.Desc));
            }
            return dataIndex;
        }
        
        public KeyStorage CreateKeyStorage(EntityStorage entityStorage, DataIndex index)
        {
            KeyStorage keyStorage;
            KeyTypeEnum keyTypeS;
            // PrimaryKey, UniqueKey and Index map one to one. Every other index type is stored as
            // Other.
            switch(index.IndexType) 
            {
                case DataIndexTypeEnum.PrimaryKey:
                    keyTypeS = KeyTypeEnum.PrimaryKey;
                    break;
                case DataIndexTypeEnum.UniqueKey:
                    keyTypeS = KeyTypeEnum.UniqueKey;
                    break;
                case DataIndexTypeEnum.Index:
                    keyTypeS = KeyTypeEnum.Index;
                    break;
                default:
                    keyTypeS = KeyTypeEnum.Other;
                    break;
            }
            keyStorage = new KeyStorage(index.Name, keyTypeS, entityStorage);
            foreach (DataIndexColumn indexColumn in index.Columns)
            {
                // Columns keep the index's order. Each column record references the new key, and
                // any sort order other than Asc becomes Desc.
                keyStorage.KeyColumns.Add(new KeyColumnStorage(indexColumn.Name,
                    (indexColumn.SortOrder == DataIndexColumnSortOrder.Asc) ? KeyColumnSortOrderEnum.Asc : KeyColumnSortOrderEnum.Desc,
                    keyStorage));
            }
            // Overwrites any key already set on the entity. The entity therefore ends up with only
            // this key, which also points back to it.
            entityStorage.Key = keyStorage;
            return keyStorage;
        }

        /// <summary>
        /// Hides the base method and passes only the first database entry of each server, so both
        /// servers need at least one database.
        /// </summary>
        public new SessionStorage RegisterSession(String name, String description, 
            ServerStorage leftServer, String leftSchema,
            ServerStorage rightServer, String rightSchema, String options)
        {
            return RegisterSessionInternal(name, description,
                    leftServer.Databases[0], leftSchema,
                    rightServer.Databases[0], rightSchema, options);
        }
        
        public OracleMappingManager CreateMappingManager(MappingRuleStorageCollection mappingRules, OracleDataCompare comparer)
        {
            OracleMappingManager mappingManager = new OracleMappingManager(comparer);
            // Rules are applied in collection order. With two table rules stored, the later one is
            // the one the manager keeps.
            foreach(MappingRuleStorage mappingRule in mappingRules)
            {
                BuildMappingRule(mappingRule, mappingManager, comparer);
            }
            return mappingManager;
        }

        #endregion

        public override string GetSessionFile(string sessionGuid)
        {
            String sessionFile;
            // The session id goes straight into the name, so id "abc" gives "s_abc.xml" in the
            // workspace folder.
            String fileName = String.Format("s_{0}.xml", sessionGuid);
            sessionFile = Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "mibeDex Software\\Oracle Data Compare\\Workspace\\"), fileName);
            return sessionFile;
        }
    }
}
