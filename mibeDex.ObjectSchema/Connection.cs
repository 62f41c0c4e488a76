using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a connection to Microsoft SQL Server
	/// </summary>
	public class Connection
	{
		#region Data members

		/// <summary>
		/// Regenerated by every constructor, including the one that reads a stream, and never
		/// written by SerializeEntity, so it identifies only this in-memory instance.
		/// </summary>
		private string sInstanceGUID;
		private string sSQLInstance;
		private string sSQLDatabase;
		private string sUserName;
		private string sPassword;
		private bool bUseTConnection;
		private int iConnTimeout;
		private int iCmdTimeout;
		private bool bPooled;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="server">The Microsoft SQL Server that you want to connect to.</param>
		/// <param name="database">The Database you want to connect to. Use null to connect to the default
		/// database that was defined for the user.</param>
		/// <param name="userName">The SQL Server username for SQL Server authentication.
		/// Leave null and set the user connection string property TrustedConnection to true if the Database
		/// should use Windows authentication</param>
		/// <param name="password">The password for SQL Server authentication.
		/// Leave null and set the user connection string property TrustedConnection to true if the Database
		/// should use Windows authentication</param>
		/// <param name="trustedConnection">Use true for a Windows Authentication connection, false for SQL
		/// Server authentication</param>
		/// <param name="connectionTimeout">The time SQL Server waits for establishing a connection</param>
		/// <param name="executionTimeout">The length of command timeout in seconds</param>
		public Connection(string server, string database, string userName, string password, bool trustedConnection, int connectionTimeout, int executionTimeout) 
		{
			// Store the connection parameters
			sInstanceGUID = System.Guid.NewGuid().ToString("N");
			// The timeouts are stored unchecked. They only reach SqlConnectionStringBuilder and
			// SqlCommand when a connection is opened or a command is built.
			iConnTimeout = connectionTimeout;
			iCmdTimeout = executionTimeout;
            sSQLInstance = server;
            sSQLDatabase = database;
            sUserName = userName;
            sPassword = password;
			bUseTConnection = trustedConnection;
			// Pooling is on unless Pooled is set to false before OpenConnection is called.
			bPooled = true;
		}

		/// <overloads>You can instantiate objects of this class using two ways.</overloads>
		/// <summary>
		/// Constructor. This overload gets no Command- or ConnectionTimeout parameter;
		/// you can then get default values: CommandTimeout = 1200 seconds and 
		/// ConnectionTimeout = 60 seconds.
		/// </summary>
		/// <param name="server">The Microsoft SQL Server that you want to connect to.</param>
		/// <param name="database">The Database you want to connect to. Use null to connect to the default
		/// database that was defined for the user.</param>
		/// <param name="userName">The SQL Server username for SQL Server authentication.
		/// Leave null and set the user connection string property TrustedConnection to true if the Database
		/// should use Windows authentication</param>
		/// <param name="password">The password for SQL Server authentication.
		/// Leave null and set the user connection string property TrustedConnection to true if the Database
		/// should use Windows authentication</param>
		/// <param name="trustedConnection">Use true for a Windows Authentication connection, false for SQL
		/// Server authentication</param>
		public Connection(string server, string database, string userName, string password, bool trustedConnection) 
		{
			// Store the connection parameters
			sInstanceGUID = System.Guid.NewGuid().ToString("N");
			// These are the defaults named in this overload's summary: 60 seconds to connect and
			// 1200 seconds per command.
			iConnTimeout = 60;
			iCmdTimeout = 1200;
            sSQLInstance = server;
            sSQLDatabase = database;
            sUserName = userName;
            sPassword = password;
			bUseTConnection = trustedConnection;
			bPooled = true;
		}

		#endregion

		#region Public properties

		/// <summary>
		/// The SQL Server instance this object connects to
		/// </summary>
		public string SQLServer
		{
			get { return sSQLInstance; }
			set { sSQLInstance = value; }
		}

		/// <summary>
		/// The database this object connects to.
		/// </summary>
		public string SQLDatabase
		{
			get { return sSQLDatabase; }
			set { sSQLDatabase = value; }
		}

		/// <summary>
		/// Gets or sets the SQL Server login
		/// </summary>
		public string UserName
		{
			get { return sUserName; }
			set { sUserName = value; }
		}

		/// <summary>
		/// Gets or sets the SQL Server login password
		/// </summary>
		public string Password
		{
			get { return sPassword; }
			set { sPassword = value; }
		}

		/// <summary>
		/// Gets or sets whether to use the account under the context of which the program
		/// runs as login or not.
		/// </summary>
		/// <remarks>By setting this value to true (recommended default value), you
		/// instantiate an object which connects with current user's security context.
		/// In case you set this value to false, you'll need to provide credentials in
		/// properties <see cref="Connection.UserName" /> and <see cref="Connection.Password" />.
		/// The property can be useful when the code is executed in the security context of, e.g., an
		/// ASP.NET service account, which is not the same user the application should use when querying
		/// a MS SQL Server.</remarks>
		public bool TrustedConnection
		{
			get { return bUseTConnection; }
			set { bUseTConnection = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicated the time, in seconds, to wait
		/// while trying to establish a connection before terminating the attempt and generating an error.
		/// </summary>
		/// <remarks>The default value for this property is 60 seconds.</remarks>
		public int ConnectionTimeout
		{
			get { return iConnTimeout; }
			set { iConnTimeout = value; }
		}

		/// <summary>
		/// Gets or sets a value that indicates the time, in seconds, to wait before terminating
		/// an attempt to execute a command and generating an error. It is applied to commands
		/// performed against Microsoft SQL Server.
		/// </summary>
		/// <remarks>The default value for this property is 1200 seconds.</remarks>
		public int CommandTimeout
		{
			get { return iCmdTimeout; }
			set { iCmdTimeout = value; }
		}

		/// <summary>
		/// Specifies whether the connection should be pooled or not. Default value: true.
		/// </summary>
		public bool Pooled
		{
			get { return bPooled; }
			set { bPooled = value; }
		}

		#endregion

		#region Public methods


		/// <summary>
		/// Public method to open the specified connection.
		/// </summary>
		/// <returns>The open connection</returns>
		public SqlConnection OpenConnection() 
		{
			SqlConnection oConnection;
			string sNewConnString;
			string sDatabase;

			// A null or empty database falls back to master, so InitialCatalog is never left blank
			// by this overload.
			if (null==sSQLDatabase || string.Empty == sSQLDatabase) 
			{
				sDatabase = "master";
			}
			else 
			{
				sDatabase = sSQLDatabase;
			}

			// Check whether the user wants to use Windows authentication
			if (true==bUseTConnection) 
			{
				// Open a connection with Windows authentication
				SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder();
				oBuilder.IntegratedSecurity = true;
				oBuilder.InitialCatalog = sDatabase;
				// The builder's string setters do not accept null, so a missing server becomes an
				// empty data source. The failure then shows up at Open.
				oBuilder.DataSource = sSQLInstance ?? string.Empty;
				oBuilder.Pooling = bPooled;
				// Only the connect timeout goes into the connection string. The command timeout is
				// applied separately in GetCommand.
				oBuilder.ConnectTimeout = this.iConnTimeout;
				sNewConnString = oBuilder.ConnectionString;
			} 
			else 
			{
				// Open a connection with SQL Server authentication
				SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder();
				// Credentials are used only in this branch. With a trusted connection, UserName
				// and Password are ignored.
				oBuilder.UserID = sUserName ?? string.Empty;
				oBuilder.Password = sPassword ?? string.Empty;
				oBuilder.InitialCatalog = sDatabase;
				oBuilder.DataSource = sSQLInstance ?? string.Empty;
				oBuilder.Pooling = bPooled;
				oBuilder.ConnectTimeout = this.iConnTimeout;
				sNewConnString = oBuilder.ConnectionString;
			}

			// Any failure, whether parsing the string or opening the connection, is rethrown as
			// SchemaDataException "errFailedToConnect" with the original exception inside.
			try 
			{
				// Create the connection and store it in the return parameter
				oConnection = new SqlConnection(sNewConnString);

				// Open the connection
				oConnection.Open();
			} 
			catch (Exception e) 
			{
                throw new SchemaDataException("errFailedToConnect", e);
			}

			// The caller owns the open connection and must close or dispose it.
			return oConnection;

		}

		/// <summary>
		/// Allows opening another connection to a different database.
		/// </summary>
		/// <param name="database">Database name</param>
		/// <returns>An open SqlConnection to the specified database.</returns>
		public SqlConnection OpenConnection(string database)
		{
			// Unlike the parameterless overload, a null database here becomes an empty
			// InitialCatalog rather than master.
			SqlConnection oConnection;
			string sNewConnString;

			if (true==bUseTConnection) 
			{
				// Open a connection with Windows authentication
				SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder();
				oBuilder.IntegratedSecurity = true;
				oBuilder.InitialCatalog = database ?? string.Empty;
				oBuilder.DataSource = sSQLInstance ?? string.Empty;
				oBuilder.Pooling = bPooled;
				oBuilder.ConnectTimeout = this.iConnTimeout;
				sNewConnString = oBuilder.ConnectionString;
			} 
			else 
			{
				// Open a connection with SQL Server authentication
				SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder();
				oBuilder.UserID = sUserName ?? string.Empty;
				oBuilder.Password = sPassword ?? string.Empty;
				oBuilder.InitialCatalog = database ?? string.Empty;
				oBuilder.DataSource = sSQLInstance ?? string.Empty;
				oBuilder.Pooling = bPooled;
				oBuilder.ConnectTimeout = this.iConnTimeout;
				sNewConnString = oBuilder.ConnectionString;
			}

			try 
			{
				// Create the connection and store it in the return parameter
				oConnection = new SqlConnection(sNewConnString);

				// Open the connection
				oConnection.Open();
			} 
			catch (Exception e) 
			{
                throw new SchemaDataException("errFailedToConnect", e);
			}

			return oConnection;
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="sScript"></param>
		/// <param name="oConnection"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SqlCommand GetCommand(string sScript, SqlConnection oConnection) 
		{
			// Does not open the connection. The command runs as plain text and uses
			// CommandTimeout, in seconds.
			SqlCommand oCmd;
			oCmd = new SqlCommand();
			oCmd.CommandText = sScript;
			oCmd.Connection = oConnection;
			oCmd.CommandType = CommandType.Text;
			oCmd.CommandTimeout = this.iCmdTimeout;
			return oCmd;
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="oWriter"></param>
		/// <param name="iOptions"></param>
		/// <param name="oLog"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SerializeEntity(mibeDexBinaryWriter oWriter, 
			byte iOptions, mibeDexLogUtil oLog) 
		{
			// The write order must match the reading constructor field for field: server,
			// database, user, password, trusted flag, two timeouts, pooled.
			try 
			{
				oWriter.Write(sSQLInstance);
				oWriter.Write(sSQLDatabase);
				oWriter.Write(sUserName);
				oWriter.Write(sPassword);
				oWriter.Write(bUseTConnection);
				oWriter.Write(iConnTimeout);
				oWriter.Write(iCmdTimeout);
				oWriter.Write(bPooled);

			} 
			catch (Exception e) 
			{
				SchemaDataException oException = new 
					SchemaDataException("errSerializeSaveConnection", 
					e);
				throw oException;
			}
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="iOptions"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Connection(mibeDexBinaryReader oReader, byte iOptions) 
		{
			// Reads fields in exactly the order SerializeEntity writes them. Any change must be
			// made on both sides together.
			try 
			{
                sInstanceGUID = System.Guid.NewGuid().ToString("N");
			    sSQLInstance = oReader.ReadString();
				sSQLDatabase = oReader.ReadString();
				sUserName = oReader.ReadString();
				sPassword = oReader.ReadString();
				bUseTConnection = oReader.ReadBoolean();
				iConnTimeout = oReader.ReadInt32();
				iCmdTimeout = oReader.ReadInt32();
				bPooled = oReader.ReadBoolean();
			} 
			catch (Exception e) 
			{
				SchemaDataException oException = new 
					SchemaDataException("errSerializeLoadConnection", 
					e);
				throw oException;
			}
		}

		#endregion
	}
}
