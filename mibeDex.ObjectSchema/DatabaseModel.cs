using System;
using System.ComponentModel;
using System.Data.SqlClient;
using mibeDex.telneLio;
using mibeDex.Licensing;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A database of a SQL Server: its options and every kind of object it holds. It is read from
	/// the server (<see cref="SQLServer.GetDatabase(string)"/> and
	/// <see cref="ReadSchemaInformation"/>) or loaded from a snapshot file.
	/// </summary>
	public partial class Database : Entity, IExtendedProperty
	{
		private string sBatchDelimiter;
		private string sDatabaseKey;
		private Connection oConnection;
		private mibeDexLicense oLicense;
		private ObjectEventHandler oObjectEvent;
		private DBOption oOption;
		private bool bLoadedFromSnapshot;
		private bool bFulltextEnabled;
		private DateTime dSnapshotCreationDate;
		private SchemaFilterCollection schemaFilters;

		private TableCollection tables;
		private ViewCollection views;
		private StoredProcedureCollection storedProcedures;
		private UserDefinedFunctionCollection userDefinedFunctions;
		private UserDefinedDataTypeCollection userDefinedDataTypes;
		private UserDefinedTypeCollection userDefinedTypes;
		private UserDefinedAggregateCollection userDefinedAggregates;
		private DefaultCollection defaults;
		private RuleCollection rules;
		private RoleCollection roles;
		private UserCollection users;
		private PermissionCollection permissions;
		private ExtendedPropertyCollection extendedProperties;
		private FileGroupCollection fileGroups;
		private DatabaseLogFileCollection logFiles;
		private FullTextCatalogCollection fullTextCatalogs;
		private SchemaCollection schemas;
		private CertificateCollection certificates;
		private AsymmetricKeyCollection asymmetricKeys;
		private SymmetricKeyCollection symmetricKeys;
		private PartitionFunctionCollection partitionFunctions;
		private PartitionSchemeCollection partitionSchemes;
		private SynonymCollection synonyms;
		private SqlXmlSchemaCollection xmlSchemas;
		private ManagedAssemblyCollection assemblies;
		private DatabaseTriggerCollection triggers;
		private ServiceMessageTypeCollection messageTypes;
		private ServiceContractCollection contracts;
		private ServiceQueueCollection queues;
		private ServiceRouteCollection routes;
		private ServiceInstanceCollection services;
		private RemoteServiceBindingCollection remoteBindings;
		private ServicePriorityCollection priorities;

		private void InitMembers()
		{
			objectType = ObjectType.Database;
			sBatchDelimiter = "GO";
			sDatabaseKey = Guid.NewGuid().ToString("N");
			oOption = new DBOption();
			dSnapshotCreationDate = DateTime.MinValue;
			schemaFilters = new SchemaFilterCollection();
			ClearCollections();
		}

		/// <summary>
		/// Empties every object collection, as before a new read.
		/// </summary>
		private void ClearCollections()
		{
			tables = new TableCollection(true);
			views = new ViewCollection(true);
			storedProcedures = new StoredProcedureCollection(true);
			userDefinedFunctions = new UserDefinedFunctionCollection(true);
			userDefinedDataTypes = new UserDefinedDataTypeCollection(true);
			userDefinedTypes = new UserDefinedTypeCollection(true);
			userDefinedAggregates = new UserDefinedAggregateCollection(true);
			defaults = new DefaultCollection(true);
			rules = new RuleCollection(true);
			roles = new RoleCollection(true);
			users = new UserCollection(true);
			permissions = new PermissionCollection();
			extendedProperties = new ExtendedPropertyCollection();
			fileGroups = new FileGroupCollection(true);
			logFiles = new DatabaseLogFileCollection(true);
			fullTextCatalogs = new FullTextCatalogCollection(true);
			schemas = new SchemaCollection(true);
			certificates = new CertificateCollection(true);
			asymmetricKeys = new AsymmetricKeyCollection(true);
			symmetricKeys = new SymmetricKeyCollection(true);
			partitionFunctions = new PartitionFunctionCollection(true);
			partitionSchemes = new PartitionSchemeCollection(true);
			synonyms = new SynonymCollection(true);
			xmlSchemas = new SqlXmlSchemaCollection(true);
			assemblies = new ManagedAssemblyCollection(true);
			triggers = new DatabaseTriggerCollection(true);
			messageTypes = new ServiceMessageTypeCollection(true);
			contracts = new ServiceContractCollection(true);
			queues = new ServiceQueueCollection(true);
			routes = new ServiceRouteCollection(true);
			services = new ServiceInstanceCollection(true);
			remoteBindings = new RemoteServiceBindingCollection();
			priorities = new ServicePriorityCollection(true);
		}

		/// <summary>
		/// An empty database model with a name, to be filled in by code or from a snapshot.
		/// </summary>
		public Database(string name) : base("", name, ObjectType.Database)
		{
			InitMembers();
		}

		/// <summary>
		/// A database of a server, as <see cref="SQLServer.GetDatabase(string)"/> makes it. With no
		/// connection of its own it uses the server's connection on this database.
		/// </summary>
		public Database(string name, SQLServer server, Connection connection) : base("", name, ObjectType.Database)
		{
			InitMembers();
			parent = server;
			if (server != null)
			{
				version = server.SqlServerVersion;
				sBatchDelimiter = server.BatchDelimiter == null ? "GO" : server.BatchDelimiter;
			}
			if (connection != null)
			{
				oConnection = connection;
			}
			else if (server != null && server.ServerConnection != null)
			{
				Connection c = server.ServerConnection;
				oConnection = new Connection(c.SQLServer, name, c.UserName, c.Password, c.TrustedConnection, c.ConnectionTimeout, c.CommandTimeout);
			}
		}

		/// <summary>
		/// Connects to a server and opens one of its databases; the schema is read with
		/// <see cref="ReadSchemaInformation"/>.
		/// </summary>
		public Database(string server, Connection connection, string databaseName)
			: this(server, connection, databaseName, null)
		{
		}

		public Database(string server, Connection connection, string databaseName, SchemaFilter filter)
			: base("", databaseName, ObjectType.Database)
		{
			InitMembers();
			SQLServer sqlServer = connection != null ? new SQLServer(connection) : new SQLServer(server, "", "", true);
			Database db = sqlServer.GetDatabase(databaseName, connection);
			if (db == null)
			{
				throw new SchemaDataException("errReadDatabase");
			}
			parent = sqlServer;
			version = db.version;
			oConnection = db.oConnection;
			oOption = db.oOption;
			sBatchDelimiter = db.sBatchDelimiter;
			if (filter != null)
			{
				schemaFilters.Add(filter);
			}
		}

		#region Properties

		public string BatchDelimiter
		{
			get { return sBatchDelimiter; }
			set { sBatchDelimiter = value; }
		}

		/// <summary>
		/// Identifies this database model; a loaded snapshot keeps the key it was saved with.
		/// </summary>
		public string DatabaseKey
		{
			get { return sDatabaseKey; }
		}

		public Connection DBConnection
		{
			get { return oConnection; }
			set { oConnection = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public mibeDexLicense DBLicense
		{
			get { return oLicense; }
			set { oLicense = value; }
		}

		/// <summary>
		/// Raised with the progress of reading the schema.
		/// </summary>
		public ObjectEventHandler DBObjectEvent
		{
			get { return oObjectEvent; }
			set { oObjectEvent = value; }
		}

		public DBOption DBOption
		{
			get { return oOption; }
		}

		public bool IsLoadedFromSnapshot
		{
			get { return bLoadedFromSnapshot; }
		}

		public bool IsFulltextEnabled
		{
			get { return bFulltextEnabled; }
			set { bFulltextEnabled = value; }
		}

		public DateTime SnapshotCreationDate
		{
			get { return dSnapshotCreationDate; }
		}

		public SchemaFilterCollection SchemaFilters
		{
			get { return schemaFilters; }
		}

		public TableCollection Tables { get { return tables; } }
		public ViewCollection Views { get { return views; } }
		public StoredProcedureCollection StoredProcedures { get { return storedProcedures; } }
		public UserDefinedFunctionCollection UserDefinedFunctions { get { return userDefinedFunctions; } }
		public UserDefinedDataTypeCollection UserDefinedDataTypes { get { return userDefinedDataTypes; } }
		public UserDefinedTypeCollection UserDefinedTypes { get { return userDefinedTypes; } }
		public UserDefinedAggregateCollection UserDefinedAggregates { get { return userDefinedAggregates; } }
		public DefaultCollection Defaults { get { return defaults; } }
		public RuleCollection Rules { get { return rules; } }
		public RoleCollection Roles { get { return roles; } }
		public UserCollection Users { get { return users; } }
		public PermissionCollection Permissions { get { return permissions; } }
		public ExtendedPropertyCollection ExtendedProperties { get { return extendedProperties; } }
		public FileGroupCollection FileGroups { get { return fileGroups; } }
		public DatabaseLogFileCollection DatabaseLogFiles { get { return logFiles; } }
		public FullTextCatalogCollection FullTextCatalogs { get { return fullTextCatalogs; } }
		public SchemaCollection Schemas { get { return schemas; } }
		public CertificateCollection Certificates { get { return certificates; } }
		public AsymmetricKeyCollection AsymmetricKeys { get { return asymmetricKeys; } }
		public SymmetricKeyCollection SymmetricKeys { get { return symmetricKeys; } }
		public PartitionFunctionCollection PartitionFunctions { get { return partitionFunctions; } }
		public PartitionSchemeCollection PartitionSchemes { get { return partitionSchemes; } }
		public SynonymCollection Synonyms { get { return synonyms; } }
		public SqlXmlSchemaCollection SqlXmlSchemas { get { return xmlSchemas; } }
		public ManagedAssemblyCollection ManagedAssemblies { get { return assemblies; } }
		public DatabaseTriggerCollection Triggers { get { return triggers; } }
		public ServiceMessageTypeCollection ServiceMessageTypes { get { return messageTypes; } }
		public ServiceContractCollection ServiceContracts { get { return contracts; } }
		public ServiceQueueCollection ServiceQueues { get { return queues; } }
		public ServiceRouteCollection ServiceRoutes { get { return routes; } }
		public ServiceInstanceCollection ServiceInstances { get { return services; } }
		public RemoteServiceBindingCollection RemoteServiceBindings { get { return remoteBindings; } }
		public ServicePriorityCollection ServicePriorities { get { return priorities; } }

		#endregion

		/// <summary>
		/// Takes the state the server reported for the database (e.g. ONLINE, MULTI_USER,
		/// READ_WRITE).
		/// </summary>
		public void InitDatabaseProperties(string status, string userAccess, string updateability)
		{
			oOption.Status = status;
			oOption.UserAccess = userAccess;
			oOption.Updateability = updateability;
		}

		/// <summary>
		/// Raises <see cref="DBObjectEvent"/> with a message.
		/// </summary>
		private void OnObjectEvent(string message)
		{
			if (oObjectEvent != null)
			{
				oObjectEvent(this, new ObjectEventArgs(message));
			}
		}
	}
}
