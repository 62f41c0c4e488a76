/*
 * Models a SQL Server instance. Both live constructors open the master database through the shared
 * Connection and read the server's settings and version once. GetDatabase and ReadDatabases later
 * query master through the same connection helpers, and GetDatabase caches each database it finds
 * in the databases collection. The binary writer emits owner, name, four flags, the delimiter,
 * five version strings, then null-marked connection and DDL trigger sections. The reader
 * constructor reads them back in the same order, adapts to older stream formats and never contacts
 * the server.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using mibeDex.telneLio;
using mibeDex.Licensing;

/// <summary>
/// Contains mibeDex.ObjectSchema base class and SQL Server object definitions.
/// </summary>
namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents sql server. 
	/// </summary>
	public class SQLServer : Entity
	{
		#region Members

		/// <summary>
		/// New per instance from both live constructors, formatted with "N": 32 hex digits and no
		/// hyphens.
		/// </summary>
		private string						sServer_Guid;
		private bool						bAnsiNull;
		private bool						bQuotedIdentifier;
		private bool						bCaseSensitive;
		private bool						bIsFullTextInstalled;
		/// <summary>
		/// Set to "GO" only when InitServerProperties reads a row. GetDatabase copies it onto each
		/// Database it creates.
		/// </summary>
		private string						sBatchDelimiter;
		/// <summary>
		/// The constructors start this as an empty SqlServerVersion. It is replaced only if the
		/// properties query returns a ProductVersion.
		/// </summary>
		private SqlServerVersion			oVersion;
		private DatabaseCollection			databases;
		private ServerTriggerCollection		ddlTriggers;
		/// <summary>
		/// Shared by both GetConnection overloads. If null, every query that uses them throws
		/// errNoConnection.
		/// </summary>
		private Connection					oConnection;

		/// <summary>
		/// Checks for a usable connection in three steps: oConnection exists, OpenConnection
		/// returns a non-null connection, and that connection's state is Open. Each failure raises
		/// the same errNoConnection, so callers cannot tell the cases apart.
		/// </summary>
		private SqlConnection GetConnection(string sDataBase)
		{
			SqlConnection _connection;
			SchemaDataException _ex;

			if(oConnection == null)
			{
				_ex = new SchemaDataException("errNoConnection");
				throw _ex;
			}

			try
			{
				_connection = oConnection.OpenConnection(sDataBase);
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}

			if(_connection == null)
			{
				_ex = new SchemaDataException("errNoConnection");
				throw _ex;
			}

			if(_connection.State != ConnectionState.Open)
			{
				_ex = new SchemaDataException("errNoConnection");
				throw _ex;
			}
			return _connection;
		}

		/// <summary>
		/// Same checks as the one-argument overload, but the open uses a caller-chosen timeout.
		/// </summary>
		private SqlConnection GetConnection(string sDataBase, int iConnTimeout)
		{
			int iTmpCt;
			SqlConnection _connection;
			SchemaDataException _ex;

			if(oConnection == null)
			{
				_ex = new SchemaDataException("errNoConnection");
				throw _ex;
			}

			// The shared Connection's own timeout is saved here. The finally block puts it back
			// even when opening throws, so the short timeout never leaks into later opens.
			iTmpCt = oConnection.ConnectionTimeout;
			try
			{
				oConnection.ConnectionTimeout = iConnTimeout;
				_connection = oConnection.OpenConnection(sDataBase);
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			finally
			{
				oConnection.ConnectionTimeout = iTmpCt;
			}
			
			if(_connection == null)
			{
				_ex = new SchemaDataException("errNoConnection");
				throw _ex;
			}

			if(_connection.State != ConnectionState.Open)
			{
				_ex = new SchemaDataException("errNoConnection");
				throw _ex;
			}
			return _connection;
		}

		/// <summary>
		/// Runs once from each live constructor. It uses a 15 second connection timeout and a 30
		/// second command timeout. Only the first result row is read. With no row, the flags stay
		/// false, the delimiter stays null and oVersion stays the empty one set by the constructor.
		/// </summary>
		private void InitServerProperties()
		{
			const int _ConnectionTimeout = 15;
			const int _CommandTimeout = 30;
			SqlConnection _conn = null;
			SqlCommand _cmd = null;
			SqlDataReader _rdr = null;
			string _cmdTxt;

			try
			{
				_conn = this.GetConnection("master",_ConnectionTimeout);
				_cmdTxt = mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.ServerProperties,8);
				_cmd = new SqlCommand(_cmdTxt, _conn);
				_cmd.CommandType = CommandType.Text;
				_cmd.CommandTimeout = _CommandTimeout;
				_rdr = _cmd.ExecuteReader();

				if(_rdr.Read())
				{
					this.bAnsiNull = _rdr.GetBoolean(_rdr.GetOrdinal("AnsiNulls"));
					this.bQuotedIdentifier = _rdr.GetBoolean(_rdr.GetOrdinal("QuotedIdentifier"));
					this.bIsFullTextInstalled = (_rdr.GetInt32( _rdr.GetOrdinal("IsFullTextInstalled"))==1);
					// A collation name containing "_CS" in any letter case counts as
					// case-sensitive. For example, "Latin1_General_CS_AS" gives true and
					// "Latin1_General_CI_AS" gives false.
					this.bCaseSensitive = _rdr.GetString(_rdr.GetOrdinal("Collation")).IndexOf("_CS", StringComparison.OrdinalIgnoreCase) >= 0;
					this.sBatchDelimiter = "GO";
					
					string sTmpVersion =_rdr.GetString(_rdr.GetOrdinal("ProductVersion"));
					if(sTmpVersion!=null)
					{
						string[] sVersParts= sTmpVersion.Split(".".ToCharArray());
						this.oVersion = new SqlServerVersion( sTmpVersion, sVersParts[0], sVersParts[1], sVersParts[2],(string)_rdr["Edition"]);
						this.version = Int32.Parse(this.oVersion.MajorVersion);
					}
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				// Any other failure, including a missing column or a bad cast, becomes
				// errReadServerProp. SchemaDataException from GetConnection passes through
				// unchanged.
				SchemaDataException _ex = new SchemaDataException("errReadServerProp", ex);
				throw _ex;
			}
			finally
			{
				// The reader is closed before its connection. The connection is closed only if it
				// is still open, so a failed open leaves nothing to release.
				if(_rdr!=null)
						_rdr.Close();
				_rdr = null;

				if(_conn!=null)
					if(_conn.State == ConnectionState.Open)
						_conn.Close();
				_conn = null;
			}
		}
		#endregion Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SQLServer/> class.
		/// </summary>
		/// <param name="serverName">SQLServer name.</param>
		/// <param name="loginName">Login name.</param>
		/// <param name="password">Password string.</param>
		/// <param name="trusted">Set to true for Windows authentication else false.</param>
		public SQLServer(string serverName, string loginName, string password, bool trusted) : base("", serverName, ObjectType.SQLServer)
		{
			// A null name and an empty name are rejected separately, with different exception
			// types. Both checks run before any connection is built.
			if(serverName == null)
			{
				throw new ArgumentNullException("ServerName","Failed to initialize SQLServer object.");
			}

			if(serverName == String.Empty)
			{
				throw new ArgumentException("Failed to initialize SQLServer object.","ServerName");
			}

			this.sServer_Guid = Guid.NewGuid().ToString("N");
			this.oVersion = new SqlServerVersion();
			this.databases = new DatabaseCollection();
			this.ddlTriggers = new ServerTriggerCollection(true);
			this.oConnection = new Connection( serverName, "", loginName, password, trusted );
			// Construction queries the live server. An unreachable server makes the constructor
			// throw SchemaDataException.
			this.InitServerProperties();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SQLServer/> class.
		/// </summary>
		/// <param name="serverConnection">Connection object.</param>
		public SQLServer(Connection serverConnection) : base("", "", ObjectType.SQLServer)
		{
			if(serverConnection == null)
			{
				throw new ArgumentNullException("ServerConnection","Failed to initialize SQLServer object.");
			}

			// The entity name comes from the connection's server, because the base constructor was
			// given an empty name.
			name = serverConnection.SQLServer;
			this.sServer_Guid = Guid.NewGuid().ToString("N");
			this.oVersion = new SqlServerVersion();
			this.databases = new DatabaseCollection();
			this.ddlTriggers = new ServerTriggerCollection(true);
			this.oConnection = serverConnection;
			this.InitServerProperties();
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets the collection of databases in SQLServer object.
		/// </summary>
		/// <value>The DatabaseCollection object.</value>
		public DatabaseCollection Databases
		{ 
			get
			{
				return this.databases;
			}
		}

		/// <summary>
		/// Gets the collection of DDL triggers in SQLServer object.
		/// </summary>
		/// <value>The ServerTriggerCollection object.</value>
		public ServerTriggerCollection Triggers
		{ 
			get
			{
				return this.ddlTriggers;
			}
		}

 		/// <summary>
		/// Database object is case sensitive.
		/// </summary>
		/// <value>true if database is case sensitive else false.</value>
		public bool CaseSensitive
		{ 
			get
			{
				return this.bCaseSensitive;
			}
		}

		/// <summary>
		/// Full text is installed.
		/// </summary>
		/// <value>true if full text search is installed else false.</value>
		public bool IsFullTextInstalled
		{ 
			get
			{
				return this.bIsFullTextInstalled;
			}
		}
		
		/// <summary>
		/// Gets or sets variable for supporting null transaction.
		/// </summary>
		/// <value>If true supporting null transaction.</value>
		public bool AnsiNull
		{
			get
			{
				return this.bAnsiNull;
			}
			set
			{
				this.bAnsiNull = value;
			}
		}

		/// <summary>
		/// Gets or sets variable for supporting quoted identifiers.
		/// </summary>
		/// <value>If true supporting quoted identifiers.</value>
		public bool QuotedIdentifier
		{
			get
			{
				return this.bQuotedIdentifier;
			}
			set
			{
				this.bQuotedIdentifier = value;
			}
		}

		/// <summary>
		/// Gets or sets the Transact-SQL statement terminator.
		/// </summary>
		/// <value>Value of the command delimiter.</value>
		public string BatchDelimiter
		{
			get
			{
				return this.sBatchDelimiter;
			}
			set
			{
				this.sBatchDelimiter=value;
			}
		}

		/// <summary>
		/// SQL Server instance version.
		/// </summary>
		/// <value>Version number.</value>
		public SqlServerVersion Version
		{
			get
			{
				return this.oVersion;
			}
		}

		/// <summary>
		/// Gets or sets the server connection.
		/// </summary>
		/// <value>The SQL Server connection.</value>
		public Connection ServerConnection
		{
			// Replacing this affects every later query. Setting null makes ReadDatabases and
			// GetDatabase without an alternative connection throw errNoConnection.
			get
			{
				return oConnection;
			}
			set
			{
				oConnection = value;
			}
		}       
		#endregion Properties

		#region Public methods

		/// <summary>
		/// Gets the specified SQL Server database.
		/// </summary>
		/// <param name="databaseName">Database name.</param>
		/// <returns>Database object instance.</returns>
		public Database GetDatabase(string databaseName)
		{
			// Passing null makes the lookup use the server's own connection to master.
			return this.GetDatabase(databaseName, null);
		}

		/// <summary>
		/// Gets the specified SQL Server database using alternative connection.
		/// </summary>
		/// <param name="databaseName">Database name.</param>
		/// <param name="dbConnection">Alternative connection.</param>
		/// <returns>Database instance</returns>
		public Database GetDatabase(string databaseName, Connection dbConnection)
		{
			// Cached databases are matched by name through mibeDexFormat.StrCmpCultureIns. A match
			// loaded from a snapshot is skipped, so the live database is read again and added
			// beside it.
			foreach(Database _db in this.databases)
			{
				if (mibeDexFormat.StrCmpCultureIns(_db.Name,databaseName,true)==0)
				{
					if (!_db.IsLoadedFromSnapshot)
						return _db;
				}
			}
			SqlConnection _conn = null;
			SqlCommand _cmd = null;
			SqlDataReader _rdr = null;

			int _dbid = -1;
			string _status = "";
			string _updateability = "";
			string _useraccess = "";

			try
			{
				// The alternative connection is opened with no database argument, so it connects
				// wherever its own settings point. It is also passed to the new Database below.
				if(dbConnection!=null)
				{
					_conn = dbConnection.OpenConnection();
				}
				else
				{
					_conn = this.GetConnection("master");
				}

				
				_cmd = new SqlCommand();
				// The comparison uses the integer version set from the major version. Only the
				// value 9 selects the SystemQuery2005 text; every other value uses the constant
				// query.
				if(version == 9)
				{
					// The name goes to the query as the @DatabaseName parameter.
					_cmd.CommandText = String.Format(SystemQuery2005.Instance.DatabaseStatus, mibeDexFormat.FormatForOutputScript(databaseName));
				}
				else
				{
					_cmd.CommandText = String.Format(mibeDexSysQueryConst.sDatabaseStatusSysQuery, mibeDexFormat.FormatForOutputScript(databaseName));
				}
				_cmd.Parameters.AddWithValue("@DatabaseName", databaseName);
				_cmd.Connection = _conn;
				_cmd.CommandType = CommandType.Text;
				_cmd.CommandTimeout = 30;
				_rdr = _cmd.ExecuteReader();

				// Only the first row counts. If there is no row, _dbid stays -1, which means the
				// database was not found.
				if(_rdr.Read() == true)
				{
					_dbid = _rdr.GetInt32(_rdr.GetOrdinal("dbid"));
					_status = _rdr.GetString(_rdr.GetOrdinal("Status"));
					_updateability = _rdr.GetString(_rdr.GetOrdinal("Updateability"));
					_useraccess = _rdr.GetString(_rdr.GetOrdinal("UserAccess"));
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				SchemaDataException _ex = new SchemaDataException("errReadDatabase", ex);
				throw _ex;
			}
			finally
			{
				if(_rdr!=null)
						_rdr.Close();
				_rdr = null;

				// The connection is closed here whether it came from GetConnection or from the
				// alternative Connection.
				if(_conn!=null)
					if(_conn.State == ConnectionState.Open)
						_conn.Close();
				_conn = null;
			}
	       
			// A missing database returns null and adds nothing to the cache. A found database is
			// created, given the server's delimiter and state strings, and added before it is
			// returned.
			if(_dbid == -1)
			{
				return null;
			}
			else
			{
				Database _dat;
				_dat = new Database(databaseName, this, dbConnection);
				_dat.BatchDelimiter = this.sBatchDelimiter;
				_dat.InitDatabaseProperties(_status, _useraccess, _updateability);
				databases.Add(_dat);
				return _dat;
			}
		}

		/// <summary>
		/// Reads the all databases of specified SQL Server.
		/// </summary>
		/// <returns>Object instance. </returns>
		public DBObjectCollection ReadDatabases()
		{
			// Lists database names only, as DBObject entries with an empty owner. No Database
			// objects are built and nothing is added to the databases collection.
			SqlConnection conn = null;
			SqlCommand cmd = null;
			SqlDataReader rdr = null;

			try
			{
				DBObjectCollection dbObjects;
				
				conn = this.GetConnection("master");
				// Picks the list query by the numeric major version. The command timeout of 60
				// seconds is longer than the 30 seconds used for single-database lookups.
				int iVer = Convert.ToInt32(this.oVersion.MajorVersion);
				string sStatus = mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.DatabaseListAll,iVer);

				cmd = new SqlCommand(sStatus,conn);

				cmd.CommandType = CommandType.Text;
				cmd.CommandTimeout = 60;
				rdr = cmd.ExecuteReader();

				// Stays null until the first row is read. A server that returns no rows therefore
				// yields null rather than an empty collection.
				dbObjects = null;

				while(rdr.Read())
				{
					if(dbObjects == null)
						dbObjects = new DBObjectCollection();
					dbObjects.Add( new DBObject("", rdr.GetString(rdr.GetOrdinal("name")), ObjectType.Database));
				}
				return dbObjects;
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				SchemaDataException _ex = new SchemaDataException("errReadDatabase", ex);
				throw _ex;
			}
			finally
			{
				if(rdr!=null)
						rdr.Close();
				rdr = null;

				if(conn!=null)
					if(conn.State == ConnectionState.Open)
						conn.Close();
				conn = null;
			}
		}
		
		#endregion Public methods

		#region ISerializable implementation

		/// <summary>
		/// Serialize database object.
		/// </summary>
		/// <param name="oWriter">Writer instance.</param>
		/// <param name="iOptions">Serialization options.</param>
		/// <param name="oLog">Log instance.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void SerializeEntity( mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog )
		{
			try
			{
				if(oLog != null)
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "Sql Server"));

				// The write order here must match the reading constructor exactly, because the
				// stream has no field tags.
				oWriter.Write( owner );
				oWriter.Write( name );
				
				oWriter.Write( this.bAnsiNull );
				oWriter.Write( this.bQuotedIdentifier );
				oWriter.Write( this.bCaseSensitive );
				oWriter.Write( this.bIsFullTextInstalled );
				oWriter.Write( this.sBatchDelimiter );
				// All five version strings are always written, even though the reader also accepts
				// streams that carry fewer.
				oWriter.Write( this.oVersion.Version );
				oWriter.Write( this.oVersion.MajorVersion );
				oWriter.Write( this.oVersion.MinorVersion );
				oWriter.Write( this.oVersion.BuildNumber );
				oWriter.Write( this.oVersion.Edition );

				
				// A null string marks an absent section, and an empty string marks that the
				// section follows. The reader tests ReadString for null in the same way.
				if(oConnection == null)
				{
					oWriter.Write((string)null);
				}
				else
				{
					if(oLog != null)
						oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "Sql Server connection"));
					oWriter.Write("");
					oConnection.SerializeEntity(oWriter, iOptions, oLog);
				}
				
                if(ddlTriggers==null)
					oWriter.Write((string)null);
				else
				{
					oWriter.Write("");
					ddlTriggers.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(Exception ex)
			{
				// Every failure is wrapped as errSerializeSaveSQLServer, including a
				// SchemaDataException thrown while serializing the connection or the triggers.
				SchemaDataException _ex = new SchemaDataException ("errSerializeSaveSQLServer", ex);
				throw _ex;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SQLServer/> class.
		/// </summary>
		/// <param name="oReader">Reader instance.</param>
		/// <param name="iOptions">Serialization options.</param>
		/// <param name="sVersion">Serialization file version.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public SQLServer(mibeDexBinaryReader oReader, byte iOptions, string sVersion)
		{
			try
			{

				// Databases are not part of the stream, so a loaded server starts with an empty
				// cache.
				this.databases=new DatabaseCollection();
				this.owner = oReader.ReadString();
				this.name = oReader.ReadString();
				this.objectType=ObjectType.SQLServer;
				this.bAnsiNull = oReader.ReadBoolean();
				this.bQuotedIdentifier = oReader.ReadBoolean();
				this.bCaseSensitive = oReader.ReadBoolean();
				this.bIsFullTextInstalled = oReader.ReadBoolean();
				this.sBatchDelimiter = oReader.ReadString();
				
				// The stream format version decides how many version strings follow. Full streams
				// with edition have five, full streams without edition have four and an empty
				// edition, and older streams carry only the major version.
				if(mibeDexSerializationHelper.ContainsFullSQLServerVersion(sVersion))
				{
					if(mibeDexSerializationHelper.ContainsServerEdition(sVersion))
					{
						this.oVersion = new SqlServerVersion(
							oReader.ReadString(),
							oReader.ReadString(), 
							oReader.ReadString(),
							oReader.ReadString(),
							oReader.ReadString());
					}
					else
					{
						this.oVersion = new SqlServerVersion(
							oReader.ReadString(),
							oReader.ReadString(), 
							oReader.ReadString(),
							oReader.ReadString(),
							string.Empty);
					}
				}
				else
				{
					this.oVersion = new SqlServerVersion(
						string.Empty,
						oReader.ReadString(),
						string.Empty, 
						string.Empty,
						string.Empty);
				}
			
				int _iMajor;
				// If the major version does not parse, the integer version keeps its default
				// rather than throwing. GetDatabase then uses the constant query.
				if(Int32.TryParse(this.oVersion.MajorVersion, out _iMajor))
					this.version = _iMajor;

				// Reads the null marker written for the connection section. A null marker leaves
				// oConnection null, so later queries through GetConnection fail.
				if(oReader.ReadString()==null)
					this.oConnection = null;
				else
					this.oConnection = new Connection(oReader, iOptions);

				// A null marker leaves ddlTriggers null rather than empty, so the Triggers
				// property can return null after loading.
				if(oReader.ReadString()==null)
					this.ddlTriggers = null;
				else
					this.ddlTriggers = new ServerTriggerCollection(oReader, null, iOptions, this);
			}
			catch(Exception ex)
			{
				SchemaDataException _ex = new SchemaDataException("errSerializeLoadSQLServer", ex);
				throw _ex;
			}
		}

		#endregion ISerializable implementation
	}
}
