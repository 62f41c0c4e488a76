using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using mibeDex.Profiler.DataAccess.Properties;

namespace mibeDex.Profiler.DataAccess
{
	/// <summary>
	/// Helper class for handling of all data access operations
	/// </summary>
	public class DbHelper : Component
	{
		private IContainer components;
		private SqlConnection conn;
		private SqlCommand cmd;
		private SqlBulkCopy bc;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required by the Windows Form Designer.
		/// Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.conn = new System.Data.SqlClient.SqlConnection();
        	this.cmd = new System.Data.SqlClient.SqlCommand();

			this.conn.ConnectionString = @"Data Source=db-host.example;Initial Catalog=Profiler;Persist Security Info=True;User " + 
										 @"ID=profiler";
            this.conn.FireInfoMessageEventOnUserErrors = false;
            this.cmd.CommandText = "CLEAN_UP";
			this.cmd.CommandType = CommandType.StoredProcedure;
            this.cmd.Connection = this.conn;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="DbHelper"/>
		/// </summary>
		public DbHelper() :
			base()
		{
			// Must follow InitializeComponent, because Init uses conn, which is created there.
			this.InitializeComponent();
			this.Init();
		}

		/// <summary>
		/// Initializes a new instance of <see cref="DbHelper"/>
		/// </summary>
		/// <param name="container">Container to add this component to</param>
		public DbHelper(IContainer container)
		{
			container.Add(this);
			this.InitializeComponent();
			this.Init();
		}
		#region Private Methods
		#region Initialization
		/// <summary>
		/// Initializes new connection, bulk loader and command objects
		/// </summary>
		private void Init()
		{
			this.conn.ConnectionString = Settings.Default.ProfilerConnectionString;

			// The bulk loader opens its own connection from the settings string, separate from
			// conn. TableLock holds a table-level lock for the whole load.
			bc = new SqlBulkCopy(Settings.Default.ProfilerConnectionString,
				SqlBulkCopyOptions.TableLock);
			// Value is in seconds, so a load may run up to five minutes.
			bc.BulkCopyTimeout = 300;
			bc.DestinationTableName = "dbo.RAW_TRACE_DATA";
		}
		#endregion

		#region Mappings
		/// <summary>
		/// Prepares the bulk loader to insert the records
		/// </summary>
		private void InitMappings(SqlDataReader reader)
		{
			// Cleared so that mappings from an earlier reader never carry over to this one.
			bc.ColumnMappings.Clear();

			for (int i = 0; i < reader.FieldCount; ++i)
			{
				// Columns are mapped by name, so every reader column must exist under the same
				// name in RAW_TRACE_DATA.
				bc.ColumnMappings.Add(reader.GetName(i), reader.GetName(i));
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Calls CLEAN_UP stored procedure to remove bad data, and compress 
		/// the data for efficient retrieval
		/// </summary>
		public void CleanUpDatabase()
		{
			try
			{
				conn.Open();
				cmd.ExecuteNonQuery();
			}
			finally
			{
				// Closing here leaves the shared connection closed for the next call.
				conn.Close();
			}
		}
		
		/// <summary>
		/// Inserts raw data from the running trace, does not apply any filters
		/// to the data that is added to the tables
		/// </summary>
		/// <param name="reader">A reader to get the trace data from</param>
		public void InsertRawData(SqlDataReader reader)
		{
			InitMappings(reader);

			try
			{
				bc.WriteToServer(reader);
			}
			finally
			{
				// The reader is closed even when the load fails, so callers cannot reuse it
				// afterwards.
				reader.Close();
			}
		}

		/// <summary>
		/// Runs a SQL script. Mainly used to create database schema
		/// </summary>
		/// <param name="script">A SQL script to execute</param>
		public void RunScript(string script)
		{
			SqlCommand cmd = new SqlCommand();

			cmd.CommandText = script;
			cmd.CommandType = CommandType.Text;
			cmd.Connection = new SqlConnection();
			cmd.Connection = conn;

			try
			{
				conn.Open();
				cmd.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
		}
	}
}
