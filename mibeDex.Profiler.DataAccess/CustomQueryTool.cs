using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using mibeDex.Profiler.DataAccess.Properties;

namespace mibeDex.Profiler.DataAccess
{
	/// <summary>
	/// Runs a query typed by the user, or a query template's statement, on the profiler database.
	/// </summary>
	public class CustomQueryTool
	{
		/// <summary>
		/// Runs the query as given and returns its first result set.
		/// </summary>
		public DataTable QueryRawData(string query)
		{
			return QueryRawData(query, new List<SqlParameter>());
		}

		/// <summary>
		/// Runs a query template's statement with the template's parameters and the trace data
		/// filter as the parameters @TraceId, @ServerName, @DatabaseId, @StartTime, @EndTime,
		/// @LoginName, @TextData and @ProfilerEventId (NULL where no filter is given).
		/// </summary>
		public DataTable QueryRawData(string query, List<SqlParameter> parameters, Guid? traceId, string serverName,
			int databaseId, DateTime? startTime, DateTime? endTime, string user, string textData, Guid profilerEventId)
		{
			List<SqlParameter> all = new List<SqlParameter>(parameters);
			all.Add(NewParameter("@TraceId", SqlDbType.UniqueIdentifier, traceId));
			all.Add(NewParameter("@ServerName", SqlDbType.NVarChar, serverName));
			all.Add(NewParameter("@DatabaseId", SqlDbType.Int, databaseId == 0 ? (object)null : databaseId));
			all.Add(NewParameter("@StartTime", SqlDbType.DateTime, startTime));
			all.Add(NewParameter("@EndTime", SqlDbType.DateTime, endTime));
			all.Add(NewParameter("@LoginName", SqlDbType.NVarChar, user));
			all.Add(NewParameter("@TextData", SqlDbType.NVarChar, textData));
			all.Add(NewParameter("@ProfilerEventId", SqlDbType.UniqueIdentifier,
				profilerEventId == Guid.Empty ? (object)null : profilerEventId));
			return QueryRawData(query, all);
		}

		private static SqlParameter NewParameter(string name, SqlDbType type, object value)
		{
			SqlParameter parameter = new SqlParameter(name, type);
			parameter.Value = value == null ? DBNull.Value : value;
			return parameter;
		}

		private static DataTable QueryRawData(string query, List<SqlParameter> parameters)
		{
			DataTable table = new DataTable("RawData");
			using (SqlConnection connection = new SqlConnection(Settings.Default.ProfilerConnectionString))
			{
				SqlCommand command = new SqlCommand(query, connection);
				command.Parameters.AddRange(parameters.ToArray());
				new SqlDataAdapter(command).Fill(table);
			}
			return table;
		}
	}
}
