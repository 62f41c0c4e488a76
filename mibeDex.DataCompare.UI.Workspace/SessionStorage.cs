/*
 * Writes a comparison session to an XML file through a SessionDataSet and rebuilds it from that
 * file. The session holds two databases with their servers and connections, plus mapping rules,
 * customized pairs and manual pairs. Save fills a fresh dataset table by table and writes it
 * without schema. Load reads the file, takes both databases from the workspace's collection, and
 * rebuilds connections, servers and databases from the file only when either lookup yields null.
 * Child rows are attached to parents built in earlier passes, so the load order matters, and
 * failures in either direction surface as WorkspaceException.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using mibeDex.DataCompare.UI.Workspace.Resources;
using mibeDex.DataCompare.UI.Workspace.DataSets;

namespace mibeDex.DataCompare.UI.Workspace
{
	public sealed class SessionStorage : EntityStorageBase
    {
        /// <summary>
        /// Replaced by a new dataset at the start of every save and load, so the Save and Load
        /// helpers only work after that assignment.
        /// </summary>
        private SessionDataSet storage;
        private SessionHeaderStorage sessionHeader;
        private DatabaseStorage leftDatabase;
        private DatabaseStorage rightDatabase;
        private MappingRuleStorageCollection mappingRules;
        private PairedEntityStorageCollection customizedPairs;
        private ManualPairStorageCollection manualPairs;

		/// <summary>
		/// The three collections start empty. The databases are null when the one-argument
		/// constructor is used, and Load fills them in.
		/// </summary>
		private void Init(SessionHeaderStorage sessionHeader, DatabaseStorage xDatabase, DatabaseStorage yDatabase)
        {
            this.sessionHeader = sessionHeader;
            this.leftDatabase = xDatabase;
            this.rightDatabase = yDatabase;

			this.mappingRules = new MappingRuleStorageCollection();
			this.customizedPairs = new PairedEntityStorageCollection();
			this.manualPairs = new ManualPairStorageCollection();            
        }

        #region Save
        private void SaveSessionInternal()
        {
            storage = new SessionDataSet();

            SaveConnections();
            SaveServers();
            SaveDatabases();
            SaveMappingRules();
            SavePairs();
            SaveManualPairs();

            // Marks every added row as unchanged before the dataset is written to the session
            // file.
            storage.AcceptChanges();
            storage.WriteXml(sessionHeader.GetSessionFile(), XmlWriteMode.IgnoreSchema);
        }

		/// <summary>
		/// Gathers the server and database connections of both sides, up to four, skipping any
		/// whose Guid is already present. A connection shared by both sides is therefore written
		/// once: if the left and right servers use connection G, the second check finds G and skips
		/// it. Requires both databases and their servers to be set.
		/// </summary>
		private void SaveConnections()
		{
            ConnectionStorageCollection connections = new ConnectionStorageCollection();

            // The list is still empty here, so no duplicate check is needed.
            if (this.leftDatabase.Server.Connection != null)
            {
                connections.Add(this.leftDatabase.Server.Connection);
            }

			if (this.rightDatabase.Server.Connection != null && !connections.Contains(this.rightDatabase.Server.Connection.Guid))
			{
				connections.Add(this.rightDatabase.Server.Connection);
			}

			if (this.leftDatabase.Connection != null && !connections.Contains(this.leftDatabase.Connection.Guid))
			{
				connections.Add(this.leftDatabase.Connection);
			}

			if (this.rightDatabase.Connection != null && !connections.Contains(this.rightDatabase.Connection.Guid))
			{
				connections.Add(this.rightDatabase.Connection);
			}

			foreach (ConnectionStorage connection in connections)
			{
				connection.Save(storage.Connections, storage.ConnectionProperties);
			}
		}

		private void SaveServers()
		{
            this.leftDatabase.Server.Save(storage.Servers);

            // When both databases live on the same server, that server gets one row, not two.
            if (this.leftDatabase.Server.Guid != this.rightDatabase.Server.Guid)
            {
                this.rightDatabase.Server.Save(storage.Servers);
            }
		}

		private void SaveDatabases()
		{
			this.leftDatabase.Save(storage.Databases);

			// Comparing a database with itself writes a single row.
			if (this.leftDatabase.Guid != this.rightDatabase.Guid)
			{
				this.rightDatabase.Save(storage.Databases);
			}
		}

        private void SaveMappingRules()
        {
            // Each rule receives the whole dataset rather than one table, so the rule decides
            // which tables it fills; pairs and manual pairs below work the same way.
            foreach (MappingRuleStorage mappingRule in this.mappingRules)
            {
                mappingRule.Save(storage);
            }

        }

		private void SavePairs()
		{
            foreach (PairedEntityStorage pair in this.customizedPairs)
            {
                pair.Save(storage);
            }			
		}

		private void SaveManualPairs()
		{
			foreach (ManualPairStorage manualPair in this.manualPairs)
			{
				manualPair.Save(storage);
			}
		}
		#endregion

        #region Load
		/// <summary>
		/// Runs in two passes. Connections are built first, then each property resolves its parent
		/// from that collection. A property whose parent is not found has a null Connection and is
		/// dropped.
		/// </summary>
		private ConnectionStorageCollection LoadConnections()
		{
			ConnectionStorage connection;
			ConnectionPropertyStorage property;
			ConnectionStorageCollection connections = new ConnectionStorageCollection();

			foreach (SessionDataSet.ConnectionsRow row in storage.Connections)
			{
				connection = new ConnectionStorage(row);
				connections.Add(connection);
			}

			foreach (SessionDataSet.ConnectionPropertiesRow row in storage.ConnectionProperties)
			{
				property = new ConnectionPropertyStorage(row, connections);

				if (property.Connection != null)
				{
					property.Connection.Properties.Add(property);
				}
			}

			return connections;
		}

		private ServerStorageCollection LoadServers(ConnectionStorageCollection connections)
		{
			ServerStorage server;
			ServerStorageCollection servers = new ServerStorageCollection();

			foreach (SessionDataSet.ServersRow row in storage.Servers)
			{
				// Each server resolves its connection from the collection passed in, so
				// connections must be loaded first.
				server = new ServerStorage(row, connections);
				servers.Add(server);
			}

            return servers;
		}

		/// <summary>
		/// Attaches each database to its server's list. The left and right fields are filled only
		/// while still null, so a database already found in the workspace is kept, and among file
		/// rows the first match wins. If both header ids are equal, the same object fills both
		/// sides.
		/// </summary>
		private void LoadOrInitDatabases(ServerStorageCollection servers, ConnectionStorageCollection connections)
		{
			DatabaseStorage database;

			foreach (SessionDataSet.DatabasesRow row in storage.Databases)
			{
				database = new DatabaseStorage(row, servers, connections);

				if (database.Server != null)
				{
					database.Server.Databases.Add(database);
				}

				if (this.sessionHeader.LeftDatabaseId == database.Guid && this.leftDatabase == null)
				{
                    this.leftDatabase = database;
				}

				if (this.sessionHeader.RightDatabaseId == database.Guid && this.rightDatabase == null)
				{
                    this.rightDatabase = database;
				}

			}
		}

        private void LoadMappingRules()
        {
            // Replaces the collection, so a reference taken from MappingRules before Load no
            // longer reflects the loaded rules.
            this.mappingRules = new MappingRuleStorageCollection();
            MappingRuleStorage mappingRule;
            MappingItemStorage mappingItem;

            foreach (SessionDataSet.MappingRulesRow row in storage.MappingRules)
            {
                mappingRule = new MappingRuleStorage(row);
                this.mappingRules.Add(mappingRule);
            }

            foreach (SessionDataSet.SchemaMappingsRow row in storage.SchemaMappings)
            {
                mappingItem = new MappingItemStorage(row, mappingRules);

                if (mappingItem.MappingRule != null)
                {
                    // A rule can hold many schema mappings but only one name mapping, so a later
                    // name-mapping row for the same rule overwrites an earlier one.
                    mappingItem.MappingRule.SchemaMappings.Add(mappingItem);
                }
            }

            foreach (SessionDataSet.NameMappingsRow row in storage.NameMappings)
            {
                mappingItem = new MappingItemStorage(row, mappingRules);

                if (mappingItem.MappingRule != null)
                {
                    mappingItem.MappingRule.NameMapping = mappingItem;
                }
            }
        }

		private KeyStorageCollection LoadKeys()
		{
			KeyStorage key;
			KeyColumnStorage column;
			KeyStorageCollection keys = new KeyStorageCollection();

			foreach (SessionDataSet.KeysRow row in storage.Keys)
			{
                key = new KeyStorage(row);

                // A key with an Identity already in the collection is skipped, and the first row
                // is kept.
                if (!keys.Contains(key.Identity))
                {
                    keys.Add(key);
                }                
			}

			foreach (SessionDataSet.KeyColumnsRow row in storage.KeyColumns)
			{
				// Key columns resolve their key from the deduplicated collection; a column with no
				// matching key is dropped.
				column = new KeyColumnStorage(row, keys);

				if (column.Key != null)
				{
					column.Key.KeyColumns.Add(column);
				}
			}

			return keys;
		}

		/// <summary>
		/// Entities resolve their keys through the collection passed in, so LoadKeys must run
		/// first. The result is not stored on the session and serves only to resolve pairs.
		/// </summary>
		private EntityStorageCollection LoadEntities(KeyStorageCollection keys)
		{
			EntityStorage entity;
			EntityStorageCollection entities = new EntityStorageCollection();

			foreach (SessionDataSet.EntitiesRow row in storage.Entities)
			{
				entity = new EntityStorage(row, keys);

                if (!entities.Contains(entity.Identity))
                {
                    entities.Add(entity);    
                }				
			}

			return entities;
		}

		private void LoadPairs(EntityStorageCollection entities)
		{
            this.customizedPairs = new PairedEntityStorageCollection();
			PairedEntityStorage pair;
			PairedColumnStorage column;

			foreach (SessionDataSet.PairedEntitiesRow row in storage.PairedEntities)
			{
				pair = new PairedEntityStorage(row, entities);

                // Duplicate pairs by Identity are skipped, as with keys and entities.
                if (!customizedPairs.Contains(pair.Identity))
                {
                    customizedPairs.Add(pair);
                }				
			}

			foreach (SessionDataSet.PairedColumnsRow row in storage.PairedColumns)
			{
				column = new PairedColumnStorage(row, customizedPairs);

				if (column.PairEntity != null)
				{
					// Paired-column rows are loaded into the pair's ExcludedPairedColumns list.
					column.PairEntity.ExcludedPairedColumns.Add(column);
				}
			}
		}

		private void LoadManualPairs()
		{
			this.manualPairs = new ManualPairStorageCollection();
			ManualPairStorage manualPair;

			foreach (SessionDataSet.ManualPairsRow row in storage.ManualPairs)
			{
				// Manual pairs reference no other loaded objects, so every row is added as it is.
				manualPair = new ManualPairStorage(row);
				this.manualPairs.Add(manualPair);
			}
		}

		private void LoadSessionInternal(DatabaseStorageCollection workspaceDatabases)
		{
            #region Load XML
			string sessionFile = sessionHeader.GetSessionFile();

			if (!File.Exists(sessionFile))
			{
				// A WorkspaceException, so Load rethrows it instead of wrapping it as a load
				// failure.
				throw new WorkspaceException(TextResource.SESSION_FILE_NOT_FOUND);
			}

			storage = new SessionDataSet();
			// Reads the file into the dataset's existing tables and ignores the schema.
			storage.ReadXml(sessionFile, XmlReadMode.IgnoreSchema);

            leftDatabase = workspaceDatabases[sessionHeader.LeftDatabaseId];
            rightDatabase = workspaceDatabases[sessionHeader.RightDatabaseId];

            // The file's connection, server and database rows are parsed only when the workspace
            // lacks one of the two databases.
            if (leftDatabase == null || rightDatabase == null)
            {
                ConnectionStorageCollection connections = LoadConnections();
                ServerStorageCollection servers = LoadServers(connections);
                LoadOrInitDatabases(servers, connections);
            }
			#endregion

			// The order is required: keys come before entities, and entities before pairs, because
			// each step resolves references through the previous result.
			LoadMappingRules();
			KeyStorageCollection keys = LoadKeys();
			EntityStorageCollection entities = LoadEntities(keys);
			LoadPairs(entities);
			LoadManualPairs();
		}
		#endregion

        /// <summary>
        /// Leaves both databases null, which suits a session that will be filled by Load.
        /// </summary>
        public SessionStorage(SessionHeaderStorage sessionHeader) : this(sessionHeader, null, null)
		{ 
		}

        public SessionStorage(SessionHeaderStorage sessionHeader, DatabaseStorage xDatabase, DatabaseStorage yDatabase)
        {
            this.Init(sessionHeader, xDatabase, yDatabase);
        }

        /// <summary>
        /// These header properties read and write the SessionHeaderStorage directly; the session
        /// keeps no copy of its own.
        /// </summary>
        public string Name
        {
            get { return this.sessionHeader.Name; }
            set { this.sessionHeader.Name = value; }
        }

        public string Description
        {
            get { return this.sessionHeader.Description; }
            set { this.sessionHeader.Description = value; }
        }

        public string ComparisonOptions
        {
            get { return this.sessionHeader.ComparisonOptions; }
            set { this.sessionHeader.ComparisonOptions = value; }
        }

        public DateTime DateCreated
        {
            get { return this.sessionHeader.DateCreated; }
            set { this.sessionHeader.DateCreated = value; }
        }

        public string LeftSchema 
        { 
            get { return this.sessionHeader.LeftSchema; }
            set { this.sessionHeader.LeftSchema = value; }
        }

        public string RightSchema 
        { 
            get { return this.sessionHeader.RightSchema; }
            set { this.sessionHeader.RightSchema = value; }
        }

        /// <summary>
        /// Load overwrites this field from the workspace lookup, so a value set before Load does
        /// not survive it.
        /// </summary>
        public DatabaseStorage LeftDatabase
        {
            get { return this.leftDatabase; }
            set { this.leftDatabase = value; }
        }

        public DatabaseStorage RightDatabase
        {
            get { return this.rightDatabase; }
            set { this.rightDatabase = value; }
        }

        /// <summary>
        /// Load replaces this collection and the pair collections with new instances.
        /// </summary>
        public MappingRuleStorageCollection MappingRules
        {
            get { return this.mappingRules; }
        }

        public PairedEntityStorageCollection CustomizedPairs
        {
            get { return this.customizedPairs; }
        }

        public ManualPairStorageCollection ManualPairs
        {
            get { return this.manualPairs; }
        }

		/// <summary>
		/// Any exception other than a WorkspaceException is wrapped with the load-failed message,
		/// and the original becomes the inner exception.
		/// </summary>
		public void Load(DatabaseStorageCollection workspaceDatabases)
		{
			try
			{
				LoadSessionInternal(workspaceDatabases);
			}
			catch (WorkspaceException exception)
			{
				throw exception;
			}
			catch (Exception exception)
			{
				throw new WorkspaceException(TextResource.SESSION_LOAD_FAILED, exception);
			}
		}

        /// <summary>
        /// Save needs both databases to be set, because the helpers read their servers and
        /// connections. Any exception other than a WorkspaceException is wrapped with the
        /// save-failed message.
        /// </summary>
        public void Save()
        {
            try
            {
                SaveSessionInternal();
            }
            catch (WorkspaceException exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                throw new WorkspaceException(TextResource.SESSION_SAVE_FAILED, exception);
            }
        }
	}
}
