#region Using directives

using System.Data.SqlClient;

using Ixrovia.Business;
using Ixrovia.Common;

using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;

#endregion

namespace mibeDex.Profiler.SDK
{
    #region script provider foundation definition

	/// <summary>
	/// Server-specific scripts for creating traces, loading trace data and deleting trace files are
	/// defined by subclasses of this base.
	/// </summary>
	public abstract class BaseScriptProvider
	{
		#region Abstact methods
		
		/// <summary>
		/// Builds the script that loads a trace file into a local table; tableLastPart names that
		/// table, and the filters and server settings limit which rows are loaded.
		/// </summary>
		public abstract string GenerateLoadDataLocallyScript(string filename, string tableLastPart, EntityCollection<TraceFilter> filters
            , TraceSqlServer traceSqlServer);

		/// <summary>
		/// Builds the script that copies the loaded data into the profiler database, using the same
		/// tableLastPart as the local load.
		/// </summary>
		public abstract string GenerateLoadDataToProfilerDbScript(SessionManager session, string tableLastPart);

		/// <summary>
		/// Deletes remote file according to current providers logic
		/// </summary>
		/// <param name="fileName">file name to delete at remote server</param>
        /// <param name="sqlServer">SQL server instance on which the file should be deleted</param>
		public abstract bool DeleteTraceFile(string fileName, SqlServer sqlServer);

		/// <summary>
		/// Deletes remote file using the Microsoft.SqlServer.Management.Smo.Settings.CmdShellEnabled = true option
		/// </summary>
		public abstract bool DeleteFileWithCmdShell(string fileName, SqlServer sqlServer);
		
		/// <summary>
		/// Creates complete script to execute at remote server to create the trace
		/// </summary>
		/// <param name="commonPart">Common trace create code, first part</param>
		/// <param name="supplement">Second part of the script, variable and ending code</param>
		public abstract string GetSpTraceCreateScript(string commonPart, string supplement);
		
		#endregion
	}

	#endregion
}
