/*
 * Builds the WHERE clause that filters trace events from a collection of trace filters, and
 * switches SQL Server configuration options on and off through sp_configure. GetWhereClause joins
 * up to four parts with AND: the AND-grouped null tests, the OR-grouped null tests, implied IS NOT
 * NULL tests for filters that compare values, and a DatabaseId test. Filters whose column is
 * missing from the server version's SupportedEventColumns are skipped in every part. Each
 * configuration method reuses the caller's command and overwrites its CommandText. A true result
 * from a "Changed" method tells the caller to run the matching Reset method later.
 */
#region Using directives

using System;
using System.Data.SqlClient;
using System.Text;

using Ixrovia.Business;

#endregion

namespace mibeDex.Profiler.SDK
{
	/// <summary>
	/// Stateless helpers; every method takes the trace server or command it works on as a
	/// parameter.
	/// </summary>
	public static class CommonScriptProvider
	{
		#region Static methods

		/// <summary>
		/// Creates the where clause for the events.
		/// </summary>
		/// <param name="filters">The filters.</param>
		public static string GetWhereClause(EntityCollection<TraceFilter> filters, TraceSqlServer traceSqlServer)
		{
			StringBuilder sb = new StringBuilder();
			// Only IsNull and IsNotNull items produce text in these groups. For example, an And
			// filter with one IsNull item on column X yields "X IS NULL ".
			string andFiltersSql = GetGroupedFilters(filters, LogicalOperator.And, traceSqlServer);
			if (andFiltersSql.Length > 0)
			{
				sb.Append(" ( " + andFiltersSql + " ) ");
			}
			// The OR group is wrapped in its own parentheses, so its ORs cannot bind to the AND
			// group before it.
			string orFiltersSql = GetGroupedFilters(filters, LogicalOperator.Or, traceSqlServer);
			if (orFiltersSql.Length > 0)
			{
				if (sb.Length > 0)
				{
					sb.Append(" AND ( " + orFiltersSql + " ) ");
				}
				else
				{
					sb.Append(" ( " + orFiltersSql + " ) ");
				}
			}
			// Example: an Or filter on column Y with only an Equal item adds nothing at the OR
			// step, but here it adds "Y IS NOT NULL ". Together with the X example, the result is
			// " WHERE ( X IS NULL ) AND ( Y IS NOT NULL ) ...".
			string excludeNullFiltersSql = GetExcludeNullForFilters(filters, traceSqlServer);
			if (excludeNullFiltersSql.Length > 0)
			{
				if (sb.Length > 0)
				{
					sb.Append(" AND ( " + excludeNullFiltersSql + " ) ");
				}
				else
				{
					// When this is the first part, it is appended without parentheses. Any ORs
					// inside it cannot occur, because the generated list is joined only with AND.
					sb.Append(excludeNullFiltersSql);
				}
			}
			// Rows with a null DatabaseId are kept only when the trace opts in.
			if (traceSqlServer.Trace.IncludeNullDatabaseName == false)
			{
				if (sb.Length > 0)
				{
					sb.Append(" AND ( DatabaseId IS NOT NULL ) ");
				}
				else
				{
					sb.Append(" DatabaseId IS NOT NULL ");
				}
			}
			// An empty string, not " WHERE ", comes back when no part applied, so callers can
			// append the result directly.
			if (sb.Length > 0)
			{
				return " WHERE " + sb.ToString();
			}
			return "";
		}

		/// <summary>
		/// Turns on 'show advanced options' if it is off.
		/// </summary>
		/// <param name="command">The command.</param>
		/// <returns><c>true</c> if the option was changed; otherwise, <c>false</c>.</returns>
		public static bool AdvancedOptionsChanged(SqlCommand command)
		{
			// sp_configure called with only the option name returns a row whose config_value
			// column holds the current setting.
			command.CommandText = "sp_configure 'show advanced options'";
			SqlDataReader reader = command.ExecuteReader();
			int configValue = 0;
			if (reader.Read())
			{
				configValue = Convert.ToInt32(reader["config_value"]);
			}
			// The reader must be closed before the same command runs ExecuteNonQuery on its
			// connection.
			reader.Close();

			// When the option is not found, no row is read, so configValue stays 0 and the method
			// tries to enable the option.
			if (configValue == 0)
			{
				command.CommandText = "sp_configure 'show advanced options', 1";
				command.ExecuteNonQuery();

				command.CommandText = "RECONFIGURE;";
				command.ExecuteNonQuery();
				// True means this call turned the option on, so the caller should later call
				// ResetAdvancedOptions.
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same check-then-enable pattern as AdvancedOptionsChanged. In SQL Server this is an
		/// advanced option, so 'show advanced options' must already be on.
		/// </summary>
		public static bool OleAutomationProceduresChanged(SqlCommand command)
		{
			command.CommandText = "sp_configure 'Ole Automation Procedures'";
			SqlDataReader reader = command.ExecuteReader();
			int configValue = 0;
			if (reader.Read())
			{
				configValue = Convert.ToInt32(reader["config_value"]);
			}
			reader.Close();

			if (configValue == 0)
			{
				command.CommandText = "sp_configure 'Ole Automation Procedures', 1";
				command.ExecuteNonQuery();

				command.CommandText = "RECONFIGURE;";
				command.ExecuteNonQuery();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Also an advanced option. Returns true only when this call enabled it, so the caller
		/// knows to call ResetShellConfigure.
		/// </summary>
		public static bool CmdShellConfigureChanged(SqlCommand command)
		{
			command.CommandText = "sp_configure 'xp_cmdshell'";
			SqlDataReader reader = command.ExecuteReader();
			int configValue = 0;
			if (reader.Read())
			{
				configValue = Convert.ToInt32(reader["config_value"]);
			}
			reader.Close();

			if (configValue == 0)
			{
				command.CommandText = "sp_configure 'xp_cmdshell', 1";
				command.ExecuteNonQuery();

				command.CommandText = "RECONFIGURE;";
				command.ExecuteNonQuery();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets the option to 0 unconditionally, whatever its value was before the matching
		/// "Changed" call.
		/// </summary>
		public static void ResetShellConfigure(SqlCommand command)
		{
			command.CommandText = "sp_configure 'xp_cmdshell', 0";
			command.ExecuteNonQuery();

			command.CommandText = "RECONFIGURE;";
			command.ExecuteNonQuery();
		}

		public static void ResetOleAutomationProceduresChanged(SqlCommand command)
		{
			command.CommandText = "sp_configure 'Ole Automation Procedures', 0";
			command.ExecuteNonQuery();

			command.CommandText = "RECONFIGURE;";
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Call this after the other resets, because xp_cmdshell and Ole Automation Procedures can
		/// only be changed while advanced options are shown.
		/// </summary>
		public static void ResetAdvancedOptions(SqlCommand command)
		{
			command.CommandText = "sp_configure 'show advanced options', 0";
			command.ExecuteNonQuery();

			command.CommandText = "RECONFIGURE;";
			command.ExecuteNonQuery();
		}

		#endregion

		#region Private methods

		/// <summary>
		///		Constructes logical expression.
		/// </summary>
		/// <returns></returns>
		private static string GetExcludeNullForFilters(EntityCollection<TraceFilter> filters, TraceSqlServer traceSqlServer)
		{
			// Items are joined with AND. This uses the filter's EventColumn.Name, whereas
			// GetGroupedFilters uses each item's EventColumnName.
			StringBuilder sb = new StringBuilder();
			foreach (TraceFilter traceFilter in filters)
			{
				if (IsSupportedByServerVersion(traceFilter.EventColumn, traceSqlServer))
				{
					if (ShouldBeNotNull(traceFilter))
					{
						if (sb.Length > 0)
						{
							sb.Append(LogicalOperator.And.GetLogicalOperatorSqlStatement() + traceFilter.EventColumn.Name + ComparisonOperator.IsNotNull.GetNullSqlStatement());
						}
						else
						{
							sb.Append(traceFilter.EventColumn.Name + ComparisonOperator.IsNotNull.GetNullSqlStatement());
						}
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Determines whether [should be not null] [the specified trace filter].
		/// </summary>
		/// <param name="traceFilter">The trace filter.</param>
		/// <returns>
		/// 	<c>true</c> if [should be not null] [the specified trace filter]; otherwise, <c>false</c>.
		/// </returns>
		private static bool ShouldBeNotNull(TraceFilter traceFilter)
		{
			// True only when the filter has at least one value comparison (anything but IsNull,
			// IsNotNull or RegEx) and none of its items is IsNull or IsNotNull. A filter with no
			// items returns false.
			bool containsComponentToJoin = false;
			for (int index = 0; index < traceFilter.FilterItems.Count && !containsComponentToJoin; index++)
			{
				if (traceFilter.FilterItems[index].ComparisonOperator != ComparisonOperator.IsNotNull && traceFilter.FilterItems[index].ComparisonOperator != ComparisonOperator.IsNull && traceFilter.FilterItems[index].ComparisonOperator != ComparisonOperator.RegEx)
				{
					containsComponentToJoin = true;
				}
			}
			if (containsComponentToJoin)
			{
				// An explicit IsNull or IsNotNull item already decides null handling for the
				// column, so no IS NOT NULL test is added.
				bool nullComparisonOperatorAlreadyExists = false;
				for (int index = 0; index < traceFilter.FilterItems.Count && !nullComparisonOperatorAlreadyExists; index++)
				{
					if (traceFilter.FilterItems[index].ComparisonOperator == ComparisonOperator.IsNull || traceFilter.FilterItems[index].ComparisonOperator == ComparisonOperator.IsNotNull)
					{
						nullComparisonOperatorAlreadyExists = true;
					}
				}
				if (!nullComparisonOperatorAlreadyExists)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the where clause for the logically group of filters.
		/// </summary>
		/// <param name="filters">The filters.</param>
		/// <param name="logicalOperator">The logical operator.</param>
		/// <returns></returns>
		private static string GetGroupedFilters(EntityCollection<TraceFilter> filters, LogicalOperator logicalOperator, TraceSqlServer traceSqlServer)
		{
			StringBuilder sb = new StringBuilder();
			foreach (TraceFilter traceFilter in filters)
			{
				// Filters with the other logical operator are handled by the second call from
				// GetWhereClause.
				if (traceFilter.LogicalOperator == logicalOperator)
				{
					if (IsSupportedByServerVersion(traceFilter.EventColumn, traceSqlServer))
					{
						foreach (TraceFilterItem filterItem in traceFilter.FilterItems)
						{
							// Value comparisons such as Equal or Like add no text here.
							if (filterItem.ComparisonOperator == ComparisonOperator.IsNull || filterItem.ComparisonOperator == ComparisonOperator.IsNotNull)
							{
								if (sb.Length > 0)
								{
									sb.Append(logicalOperator.GetLogicalOperatorSqlStatement() + filterItem.EventColumnName + filterItem.ComparisonOperator.GetNullSqlStatement());
								}
								else
								{
									sb.Append(filterItem.EventColumnName + filterItem.ComparisonOperator.GetNullSqlStatement());
								}
							}
						}
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Determines whether [is supported by server version] [the specified event column].
		/// </summary>
		/// <param name="eventColumn">The event column.</param>
		/// <returns>
		/// 	<c>true</c> if [is supported by server version] [the specified event column]; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsSupportedByServerVersion(EventColumn eventColumn, TraceSqlServer traceSqlServer)
		{
			// Columns are matched by Name only, and the search stops at the first match.
			bool isSupported = false;
			for (int index = 0; index < traceSqlServer.SqlServer.Version.SupportedEventColumns.Count && !isSupported; index++)
			{
				if (traceSqlServer.SqlServer.Version.SupportedEventColumns[index].Name == eventColumn.Name)
				{
					isSupported = true;
				}
			}
			return isSupported;
		}

		/// <summary>
		/// Gets the logical operator SQL statement.
		/// </summary>
		/// <param name="logicalOperator">The logical operator.</param>
		/// <returns></returns>
		private static string GetLogicalOperatorSqlStatement(this LogicalOperator logicalOperator)
		{
			// Every value other than And, which here means Or, maps to " OR ".
			if (logicalOperator == LogicalOperator.And)
			{
				return " AND ";
			}
			return " OR ";
		}

		/// <summary>
		/// Gets the SQL statement.
		/// </summary>
		/// <param name="compOperator">The comp operator.</param>
		/// <returns></returns>
		private static string GetNullSqlStatement(this ComparisonOperator compOperator)
		{
			// Every operator except IsNull maps to " IS NOT NULL ". Callers pass only IsNull or
			// IsNotNull.
			if (compOperator == ComparisonOperator.IsNull)
			{
				return " IS NULL ";
			}
			else
			{
				return " IS NOT NULL ";
			}
		}

		#endregion
	}
}
