/*
 * Links one SQL Server to one profiler trace as a row-backed entity and drives the server-side SQL
 * traces for that pair. CreateSqlTraces expands the trace's and each event definition's AND/OR
 * filters into filter lists and crosses them. For every database of the trace on this server it
 * then adds a child SqlTrace that holds a generated start script. RunSqlTraceStartScript later
 * fills the script's {0} file placeholder and records the returned trace id and file path, while
 * RunStopTraceScript and DeleteTraceFile end the trace. LoadDataToProfilerDb reads the collected
 * rows into RawTraceData entities and applies regex filters on the client. The
 * variabelIdentificator counter is shared by every filter script this instance builds.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Ixrovia.Business;
using Ixrovia.Common;
using mibeDex.Profiler.DataAccess;
using mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters;
using mibeDex.Profiler.SDK.Properties;

namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// Row-backed entity whose Trace and SqlServer parents are loaded lazily from the row's ids.
    /// Its SqlTrace children hold one start script per database and filter list.
    /// </summary>
    public class TraceSqlServer : MasterEntity
    {
        #region Private constants

        private const string PARAMETER_NAME_TRACE_ID = "@dbaTraceID";
        private const string PARAMETER_NAME_RETURN_VALUE = "@rc";

        //Equivalent to DatabaseName
        private const int DATABASE_NAME_VALUE = 35;

        //Equivalent to DatabaseID
        private const int DATABASE_ID = 3;

        #endregion 

        #region Private fields
        
        // Helps in keeping track of the several FilterItems
        // to create the variables.
        private int variabelIdentificator;

        private bool completed;

        /// <summary>
        /// Set to true by RunStopTraceScript when the server reports error 19059 for the stop
        /// script. Nothing in this class resets it.
        /// </summary>
        private bool incorrectSqlTraceStatus;

        /// <summary>
        /// Marked ThreadStatic, so each thread creates and reuses its own adapter through
        /// TableAdapter. The lazy null check in that getter is what gives every thread an instance,
        /// since a static field initializer would run only once.
        /// </summary>
        [ThreadStatic]
        private static TraceSqlServersTableAdapter tableAdapter;

        /// <summary>
        /// Typed data row behind every persisted property. It is set by a constructor or replaced
        /// by DoLoad, and written back by DoSave.
        /// </summary>
        private TraceDataSet.TraceSqlServersRow row;

        /// <summary>
        /// Cache for the parent Trace, filled either by the Trace setter or lazily from
        /// row.TraceId.
        /// </summary>
        private Trace trace;

        /// <summary>
        /// Cache for the parent SqlServer, filled either by the SqlServer setter or lazily from
        /// row.SqlServerId.
        /// </summary>
        private SqlServer sqlServer;

        /// <summary>
        /// Cache for the child SqlTrace collection, built on the first access to ServerTraces.
        /// </summary>
        private EntityCollection<SqlTrace> serverTracesCollection;

        #endregion

        #region Public properties

        /// <summary>
        /// Freely read and written; RunStopTraceScript sets the backing field when a trace can no
        /// longer be stopped.
        /// </summary>
        public bool IncorrectSqlTraceStatus
        {
            get { return incorrectSqlTraceStatus; }
            set { incorrectSqlTraceStatus = value; }
        }

        public bool Completed
        {
            get { return completed; }
            set { completed = value; }
        }

        #endregion

        #region Public class methods

        /// <summary>
        /// Treats the server as local for the aliases ".", "local" and "(local)", for an exact,
        /// case-sensitive match of the machine name, or for a named instance on this machine. The
        /// second test compares the "MACHINE\" prefix ignoring case. On machine DB01, "db01\SQL2"
        /// has length 9 &gt; 5 and its first 5 characters upper-case to "DB01\", so it counts as
        /// local. A bare "db01" fails both tests.
        /// </summary>
        private bool IsLocalServer(SqlServer server)
        {
            if (server.ServerName == "." || server.ServerName == "local" || server.ServerName == "(local)"
                || server.ServerName == Environment.MachineName)
            {
                return true;
            }

            if (server.ServerName.Length > Environment.MachineName.Length + 1
                && server.ServerName.Substring(0, Environment.MachineName.Length + 1).ToUpper() == (Environment.MachineName + "\\").ToUpper())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deletes the trace file, locally or through the server
        /// </summary>
		public int DeleteTraceFile(string fileName)
		{
			// Returns 0 when the file was deleted and 1 otherwise. Any exception, including one
			// from the local File.Delete, ends in 1 without trying the server routes. For a remote
			// server, the version's script provider is asked to delete the file for SQL Server
			// 2000, 2005 or 2008. If that reports false, or the version is none of these,
			// DeleteFileWithCmdShell is the last attempt.
			try
			{
				bool fileDeleted = false; 

                if (IsLocalServer(SqlServer))
				{
					//Delete the trace file locally
					System.IO.File.Delete(fileName);
					fileDeleted = true;
				}

				if (!fileDeleted)
				{
                    if (SqlServer.Version == SqlServerVersion.SqlServer2000)
                    {
                        fileDeleted = SqlServer.Version.ScriptProvider.DeleteTraceFile(fileName, SqlServer);
                    }
                    else if (SqlServer.Version == SqlServerVersion.SqlServer2005)
                    {
                        fileDeleted = SqlServer.Version.ScriptProvider.DeleteTraceFile(fileName, SqlServer);
                    }
                    else if (SqlServer.Version == SqlServerVersion.SqlServer2008)
                    {
                        fileDeleted = SqlServer.Version.ScriptProvider.DeleteTraceFile(fileName, SqlServer);
                    }
				}

				if (!fileDeleted)
				{
                    fileDeleted = SqlServer.Version.ScriptProvider.DeleteFileWithCmdShell(fileName, SqlServer);
				}

				return fileDeleted ? 0 : 1;
			}
			catch
			{
				return 1;
			}			
		}
		/// <summary>
		/// Adds one child SqlTrace per pair of a trace database on this server and a filter list,
		/// so 2 databases and 3 filter lists give 6 SqlTraces for the event. Databases are matched
		/// to this server by comparing key strings. Each new SqlTrace starts with SqlTraceId 0 and
		/// an empty TraceDataPath; RunSqlTraceStartScript fills both once the trace exists on the
		/// server.
		/// </summary>
		private void CreateEventDefinitionSqlTraces(TraceEvent traceEvent, List<EntityCollection<TraceFilterItem>> productFilterItemList)
		{
			SqlTrace newSqlTrace;
			foreach (Database database in Trace.Databases)
			{
                if (database.SqlServer.Key.ToString() == SqlServer.Key.ToString())
				{
					foreach (EntityCollection<TraceFilterItem> filterList in productFilterItemList)
					{
						newSqlTrace = AddSqlTrace();
						newSqlTrace.SqlTraceId = 0;
						newSqlTrace.TraceDataPath = "";
						newSqlTrace.StopScript = Resource.StopTraceScript;
						newSqlTrace.ProfilerEventId = (Guid)traceEvent.EventDefinition.Key;
						// The same filterList object is passed for every database.
						// GenerateSqlTraceScript sorts it in place, so later databases receive it
						// already sorted.
						newSqlTrace.StartScript = GenerateSqlTraceScript(traceEvent, database, filterList);
					}
				}
			}
		}

		/// <summary>
		/// Builds the trace-wide filter lists once. For each event of the trace, it crosses them
		/// with that event definition's lists before creating the SqlTraces. This must run before
		/// any start script can be executed, because the scripts exist only on the SqlTrace
		/// children added here.
		/// </summary>
		internal void CreateSqlTraces()
		{
			List<EntityCollection<TraceFilterItem>> traceFilterItemList = GetTraceFilterItemList();

		    foreach (TraceEvent traceEvent in Trace.Events)
			{
				List<EntityCollection<TraceFilterItem>> eventDefinitionFilterItemList
					= GetEventDefinitionFilterItemList(traceEvent);

				List<EntityCollection<TraceFilterItem>> productFilterItemList
					= GetProductFilterItemList(eventDefinitionFilterItemList, traceFilterItemList);

				CreateEventDefinitionSqlTraces(traceEvent, productFilterItemList);
			}
		}

        /// <summary>
        /// Loads the TraceSqlServer rows of the given trace, with the trace as owner of the
        /// returned collection.
        /// </summary>
        internal static EntityCollection<TraceSqlServer> GetForTrace(Trace trace)
        {
            return GetDataByTraceId((Guid)(trace.Key), trace);
        }

		/// <summary>
		/// Crosses the two sets of filter lists. Each event list is combined with each trace list
		/// into a new list holding clones of the event items followed by the trace items
		/// themselves, so 2 event lists and 3 trace lists give 6 lists. If one side is empty, the
		/// other side's lists are returned as they are. In CreateSqlTraces both inputs come from
		/// methods that return at least one list, so the nested branch is the one taken there.
		/// </summary>
		private List<EntityCollection<TraceFilterItem>> GetProductFilterItemList(
            List<EntityCollection<TraceFilterItem>> eventDefinitonFilterItemList, List<EntityCollection<TraceFilterItem>> traceFilterItemList)
        {
            var productFilterItemList = new List<EntityCollection<TraceFilterItem>>();

            if (eventDefinitonFilterItemList.Count > 0)
            {
                EntityCollection<TraceFilterItem> filterList;

                foreach (EntityCollection<TraceFilterItem> eventDefinitionfilterList in eventDefinitonFilterItemList)
                {
                    if (traceFilterItemList.Count > 0)
                    {
                        foreach (EntityCollection<TraceFilterItem> traceFilterList in traceFilterItemList)
                        {
                            filterList = new EntityCollection<TraceFilterItem>();
                            CloneTraceFilterItemCollection(filterList, eventDefinitionfilterList);

                            foreach (TraceFilterItem filterItem in traceFilterList)
                            {
                                // Trace items are added by reference, not cloned, so the same item
                                // object can sit in several product lists.
                                filterList.Add(filterItem);
                            }

                            productFilterItemList.Add(filterList);
                        }
                    }
                    else
                    {
                        // The event list itself is reused rather than copied, so a later in-place
                        // sort of a product list also reorders it.
                        productFilterItemList.Add(eventDefinitionfilterList);
                    }
                }
            }
            else
            {
                foreach (EntityCollection<TraceFilterItem> traceFilterList in traceFilterItemList)
                {
                    productFilterItemList.Add(traceFilterList);
                }
            }

			return productFilterItemList;
        }

		/// <summary>
		/// Turns the trace filters into lists that are each fully ANDed, because the generated
		/// scripts join every sp_trace_setfilter call with AND. Each OR item gets its own list made
		/// of clones of all AND items plus that OR item. For example, AND {A, B} and OR {X, Y} give
		/// [{A, B, X}, {A, B, Y}], one server trace each. With no OR items the single AND list is
		/// returned even when empty, so the result always holds at least one list.
		/// </summary>
		private List<EntityCollection<TraceFilterItem>> GetTraceFilterItemList()
        {
            var traceFilterItemList = new List<EntityCollection<TraceFilterItem>>();

            EntityCollection<TraceFilterItem> filterItemsWithAND = CreateFilterListFromLogicalOperator(LogicalOperator.And);
            EntityCollection<TraceFilterItem> filterItemsWithOR = CreateFilterListFromLogicalOperator(LogicalOperator.Or);

			if(filterItemsWithOR.Count > 0)
			{
				EntityCollection<TraceFilterItem> filterList;

			    foreach (TraceFilterItem filterItem in filterItemsWithOR)
				{
					filterList = new EntityCollection<TraceFilterItem>();

					CloneTraceFilterItemCollection(filterList, filterItemsWithAND);

					filterList.Add(filterItem);

					traceFilterItemList.Add(filterList);
				}
			}
			else
			{
				traceFilterItemList.Add(filterItemsWithAND);
			}

			return traceFilterItemList;
        }

		/// <summary>
		/// Collects clones of the items of every trace filter that has the given logical operator.
		/// Items already collected are skipped, as judged by TraceFilterItemCanBeAdded.
		/// </summary>
		private EntityCollection<TraceFilterItem> CreateFilterListFromLogicalOperator(LogicalOperator logicalOperator)
        {
            var filterList = new EntityCollection<TraceFilterItem>();

			foreach (TraceFilter filter in Trace.Filters)
			{
				if (filter.LogicalOperator == logicalOperator)
				{
					foreach (TraceFilterItem item in filter.FilterItems)
					{
						// Regular expressions and null checks are not sent to the server
						if (item.ComparisonOperator != ComparisonOperator.RegEx
                            && item.ComparisonOperator != ComparisonOperator.IsNull
                            && item.ComparisonOperator != ComparisonOperator.IsNotNull
						    && TraceFilterItemCanBeAdded(item, filterList))
						{
							filterList.Add(item.Clone());
						}
					}
				}
			}

			return filterList;
        }

		/// <summary>
		/// Returns false when the list already holds an item with the same event column name, the
		/// same comparison operator and a value equal ignoring case. For example, "abc" and "ABC"
		/// on the same column and operator count as one. The loop stops at the first match.
		/// </summary>
		private bool TraceFilterItemCanBeAdded(TraceFilterItem traceFilterItem,
            EntityCollection<TraceFilterItem> traceFilterListWithLogicalOperator)
        {
            bool traceFilterItemFound = false;

			for (int i = 0; i < traceFilterListWithLogicalOperator.Count && !traceFilterItemFound; i++)
			{
				if (traceFilterItem.EventColumnName == traceFilterListWithLogicalOperator[i].EventColumnName
					&& traceFilterItem.ComparisonOperator == traceFilterListWithLogicalOperator[i].ComparisonOperator
					&& traceFilterItem.Value.ToUpper() == traceFilterListWithLogicalOperator[i].Value.ToUpper())
				{

					traceFilterItemFound = true;
				}
			}

            return !traceFilterItemFound;
        }

		/// <summary>
		/// Appends a clone of each source item to dest, keeping their order. Dest is not cleared
		/// first, so callers pass a fresh collection.
		/// </summary>
		private void CloneTraceFilterItemCollection(EntityCollection<TraceFilterItem> dest, EntityCollection<TraceFilterItem> source)
		{
			for (int i = 0; i < source.Count; i++)
			{
				dest.Add(source[i].Clone());
			}
		}

		/// <summary>
		/// Event definition filters have no TraceFilter entities of their own, but the script code
		/// reads filterItem.TraceFilter.EventColumn. Each definition filter is therefore copied
		/// into a new TraceFilter, made by a fresh SessionManager, with the same column and
		/// operator and the event's trace. Its items, less those using RegEx, IsNull or IsNotNull,
		/// become TraceFilterItems. They go to the AND or OR output collection according to the
		/// filter's operator, and duplicates within each collection are dropped.
		/// </summary>
		private void CreateEventDefinitionFilterItemLists(TraceEvent traceEvent,
            EntityCollection<TraceFilterItem> eventFilterItemsWithAND,
            EntityCollection<TraceFilterItem> eventFilterItemsWithOR)
        {
            var sessionManager = new SessionManager();
			EventDefinition eventDefinition = traceEvent.EventDefinition;
			TraceFilter traceFilter;
			TraceFilterItem traceFilterItem;

		    foreach (EventDefinitionFilter eventDefinitionFilter in eventDefinition.EventDefinitionFilters)
			{
				// TraceEvents do not have a reference to Filters, so a new TraceFilter is created
				traceFilter = sessionManager.CreateEntity<TraceFilter>();

				traceFilter.EventColumn = eventDefinitionFilter.EventColumn;
				traceFilter.LogicalOperator = eventDefinitionFilter.LogicalOperator;
				traceFilter.Trace = traceEvent.Trace;

                foreach (EventDefinitionFilterItem eventDefinitionFilterItem in eventDefinitionFilter.EventDefinitionFilterItems)
				{
					// Regular expressions and null checks are not sent to the server
					if (eventDefinitionFilterItem.ComparisonOperator != ComparisonOperator.RegEx
                        && eventDefinitionFilterItem.ComparisonOperator != ComparisonOperator.IsNull
                        && eventDefinitionFilterItem.ComparisonOperator != ComparisonOperator.IsNotNull)
					{
						// The item is created on the new filter even when it later proves a
						// duplicate and is kept out of both collections.
						traceFilterItem = traceFilter.AddTraceFilterItem();
						traceFilterItem.ComparisonOperator = eventDefinitionFilterItem.ComparisonOperator;
						traceFilterItem.Value = eventDefinitionFilterItem.Value;

						// Any operator other than And is sorted into the OR collection.
						if (eventDefinitionFilter.LogicalOperator == LogicalOperator.And)
						{
							if (TraceFilterItemCanBeAdded(traceFilterItem, eventFilterItemsWithAND))
							{
								eventFilterItemsWithAND.Add(traceFilterItem);
							}
						}
						else
						{
							if (TraceFilterItemCanBeAdded(traceFilterItem, eventFilterItemsWithOR))
							{
								eventFilterItemsWithOR.Add(traceFilterItem);
							}
						}
					}
				}
			}
        }

		/// <summary>
		/// Applies the same expansion as GetTraceFilterItemList to one event's definition filters.
		/// Each OR item yields a list of cloned AND items plus that item, and with no OR items the
		/// AND collection itself is the single list. The result therefore always holds at least one
		/// list, possibly an empty one.
		/// </summary>
		private List<EntityCollection<TraceFilterItem>> GetEventDefinitionFilterItemList(TraceEvent traceEvent)
		{
			var eventDefinitionFilterItemList = new List<EntityCollection<TraceFilterItem>>();

            EntityCollection<TraceFilterItem> eventFilterItemsWithAND = new EntityCollection<TraceFilterItem>();
            EntityCollection<TraceFilterItem> eventFilterItemsWithOR = new EntityCollection<TraceFilterItem>();

			CreateEventDefinitionFilterItemLists(traceEvent, eventFilterItemsWithAND, eventFilterItemsWithOR);

			if (eventFilterItemsWithOR.Count > 0)
			{
				EntityCollection<TraceFilterItem> filterList;

			    foreach (TraceFilterItem filterItem in eventFilterItemsWithOR)
				{
					filterList = new EntityCollection<TraceFilterItem>();

					CloneTraceFilterItemCollection(filterList, eventFilterItemsWithAND);

					filterList.Add(filterItem);

					eventDefinitionFilterItemList.Add(filterList);
				}
			}
			else
			{
				eventDefinitionFilterItemList.Add(eventFilterItemsWithAND);
			}

			return eventDefinitionFilterItemList;
		}

		private string GenerateTraceTemplateScript(TraceEvent traceEvent)
		{
			var scripting = new StringBuilder();
			scripting.Append("declare @rc int;  ");
			scripting.Append(Environment.NewLine);
			scripting.Append("declare @maxfilesize bigint; ");
			scripting.Append(Environment.NewLine);
			scripting.Append("declare @maxfilecount int; ");
			scripting.Append(Environment.NewLine);
			scripting.Append("DECLARE @FileName nvarchar(256) ");
			scripting.Append(Environment.NewLine);
			// {0} is left as a placeholder that RunSqlTraceStartScript replaces with the trace
			// file path.
			scripting.Append("SET @FileName='{0}' ; ");
			scripting.Append(Environment.NewLine);
			// The maximum size and file count are inserted as literal text taken from the trace's
			// settings.
			scripting.Append("set @maxfilesize = " + Trace.MaxFileSize + ";  ");
			scripting.Append(Environment.NewLine);
			scripting.Append("set @maxfilecount = " + Trace.MaxFileCount + ";  ");
			scripting.Append(Environment.NewLine);

            // The server version's script provider assembles the sp_trace_create call from the
            // base call and the @maxfilecount argument, so the exact form may depend on the
            // version.
            scripting.Append(SqlServer.Version.ScriptProvider.GetSpTraceCreateScript(
                    " exec @rc = sp_trace_create @dbaTraceID output, 2, @FileName , @maxfilesize, null", "@maxfilecount;"));

			scripting.Append(Environment.NewLine);
			// A nonzero result from sp_trace_create skips every event, filter and start statement
			// and jumps to the error label, which selects ErrorCode.
			scripting.Append("if (@rc!= 0) goto error;  ");
			scripting.Append(Environment.NewLine);
			scripting.Append(Environment.NewLine);

			scripting.Append(" declare @on bit set @on = 1 ;  ");
			scripting.Append(Environment.NewLine);
            // Each SQL event of the definition gets the DatabaseName and DatabaseID columns
            // unconditionally. It also gets each of the event's columns that lists this SQL
            // event's full key in its SqlEvents; any other column is not captured for that event.
            foreach (SqlEvent sqlEvent in traceEvent.EventDefinition.SqlEvents)
			{
                scripting.Append(" exec sp_trace_setevent @dbaTraceID," + sqlEvent.Value + ", " + DATABASE_NAME_VALUE + ", @on;  ");
                scripting.Append(" exec sp_trace_setevent @dbaTraceID," + sqlEvent.Value + ", " + DATABASE_ID + ", @on;  ");
                foreach (EventColumn eventColumn in traceEvent.Columns)
                {
                    if (eventColumn.SqlEvents.Contains(PrimaryKey.GetFullKey(typeof(SqlEvent), sqlEvent.Key)))
                    {
                        scripting.Append(" exec sp_trace_setevent @dbaTraceID," + sqlEvent.Value
                                         + ", " + eventColumn.Value + ", @on;  ");
                    }
                }
			}


			scripting.Append(Environment.NewLine);

			return scripting.ToString();
		}

		/// <summary>
		/// Builds an Equal filter item on the event column whose value is DATABASE_ID, holding the
		/// database's id looked up by its name. The item is attached to a new TraceFilter with the
		/// given operator. GenerateSqlTraceScript places it first, so each trace is limited to its
		/// one database.
		/// </summary>
		internal TraceFilterItem CreateDatabaseFilterItem(Database database, LogicalOperator logicalOperator)
		{
            var sessionManager = new SessionManager();
			EventColumn eventColumn = EventColumn.GetEventColumnByColumnValue(DATABASE_ID);
			
			TraceFilter traceFilter = sessionManager.CreateEntity<TraceFilter>();
			traceFilter.LogicalOperator = logicalOperator;
			traceFilter.EventColumn = eventColumn;

			TraceFilterItem filterItem = traceFilter.AddTraceFilterItem();
			filterItem.Value = database.GetDatabaseIdByName().ToString();
			filterItem.ComparisonOperator = ComparisonOperator.Equal;

			return filterItem;
		}

        #region Script Generation

		private string GetDeclaringVariableStatement(TraceFilterItem filterItem, string variableName)
		{
			var variableStatement = new StringBuilder();

			// Building the SQL Data Type statement.
			string sqlType = string.Empty;
			if (filterItem.TraceFilter.EventColumn.DataTypeName.ToLower() == "text" ||
				filterItem.TraceFilter.EventColumn.DataTypeName.ToLower() == "varchar" ||
				filterItem.TraceFilter.EventColumn.DataTypeName.ToLower() == "nvarchar" ||
				filterItem.TraceFilter.EventColumn.DataTypeName.ToLower() == "ntext" )
			{
				sqlType = "nvarchar(256)";
			}
			else if ( filterItem.TraceFilter.EventColumn.DataTypeName.ToLower() == "image" )
			{
				sqlType = "varbinary(8000)";
			}
			else
			{
				sqlType = filterItem.TraceFilter.EventColumn.DataTypeName;
			}
			variableStatement.Append("declare " + variableName + " " + sqlType);
			variableStatement.Append(Environment.NewLine);

			// Building the SQL Setting statement.
			variableStatement.Append("set " + variableName + " = ");
			switch (filterItem.ComparisonOperator)
			{
				case ComparisonOperator.Like:
				case ComparisonOperator.NotLike:
					variableStatement.Append(" N'");
                    variableStatement.Append((filterItem.Value ?? string.Empty).Replace("'", "''"));
					variableStatement.Append("' ");
					break;
				default:
                    variableStatement.Append(GetLiteralValue(filterItem.Value));
					break;
			}

			return variableStatement.ToString();
		}

		/// <summary>
		/// Writes the value as a bare literal when it is numeric or hexadecimal, and as a quoted
		/// Unicode string otherwise. Trimmed text counts as a number if it parses under the
		/// invariant culture with only a leading sign and a decimal point. So "-12.5" stays -12.5,
		/// while "1,000" and "1e5" are quoted. Text longer than two characters that starts with 0x
		/// and continues in hex digits, such as 0x1F, stays bare; "0x" alone is quoted.
		/// </summary>
		private static string GetLiteralValue(string value)
		{
			string text = (value ?? string.Empty).Trim();
			decimal number;
			if (decimal.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
			{
				return text;
			}

			if (text.Length > 2 && text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				bool isHex = true;
				for (int i = 2; i < text.Length && isHex; i++)
				{
					isHex = Uri.IsHexDigit(text[i]);
				}
				if (isHex)
				{
					return text;
				}
			}

			// Single quotes are doubled and the original, untrimmed value is quoted, so " 5a"
			// becomes N' 5a' and null becomes N''.
			return " N'" + (value ?? string.Empty).Replace("'", "''") + "' ";
		}

        private string GetFilterScript(TraceFilterItem filterItem)
        {
            // Regular expressions are not sent to the server.
            if (filterItem.ComparisonOperator == ComparisonOperator.RegEx)
            {
                return string.Empty;
            }

			var scripting = new StringBuilder();

			int identificator = filterItem.TraceFilter.EventColumn.Value;
			variabelIdentificator++;
			string variableName = "@" + filterItem.EventColumnName + variabelIdentificator;

			scripting.Append(Environment.NewLine);
			scripting.Append(GetDeclaringVariableStatement(filterItem, variableName));
			scripting.Append(Environment.NewLine);

			scripting.Append(" exec sp_trace_setfilter  ");
			scripting.Append(PARAMETER_NAME_TRACE_ID);
			scripting.Append(",  ");
			scripting.Append(identificator);
			scripting.Append(",  ");
			scripting.Append(0); // 0 and-ed, 1 or-ed
			scripting.Append(",  ");
            // The ComparisonOperator enum value is passed unchanged as the numeric comparison
            // operator, so its values must line up with the ones sp_trace_setfilter expects.
            scripting.Append((int)filterItem.ComparisonOperator); // this comes from the SqlBoolOperator enumerator.
			scripting.Append(", ");
			scripting.Append(variableName);

			return scripting.ToString();
		}

        private string GetLastPartTraceScript()
        {
            var scripting = new StringBuilder();

            scripting.Append(Environment.NewLine);
            scripting.Append("exec sp_trace_setstatus @dbaTraceID, 1;  ");
            scripting.Append(Environment.NewLine);
            scripting.Append("select @dbaTraceID;  ");
            scripting.Append(Environment.NewLine);
            scripting.Append("goto finish; ");
            scripting.Append(Environment.NewLine);
            scripting.Append("error: ");
            scripting.Append(Environment.NewLine);
            scripting.Append("select ErrorCode=@rc;  ");
            scripting.Append(Environment.NewLine);
            scripting.Append("finish:  ");
            scripting.Append(Environment.NewLine);
            scripting.Append(" ; ");

            string script = scripting.ToString();

            return script;
        }

		/// <summary>
		/// Assembles a full start script in a fixed order: the template, the database filter, the
		/// caller's filter items sorted by EventColumnName, and the closing part. Items whose event
		/// column the server does not support are left out, so that trace captures more rows
		/// instead of failing.
		/// </summary>
		private string GenerateSqlTraceScript(TraceEvent traceEvent, Database database, EntityCollection<TraceFilterItem> filterList)
		{
			var scripting = new StringBuilder();

			scripting.Append(GenerateTraceTemplateScript(traceEvent));

			TraceFilterItem databaseFilterItem = CreateDatabaseFilterItem(database, LogicalOperator.And);
			scripting.Append(GetFilterScript(databaseFilterItem));
            // The sort happens in place on the caller's list, which may be shared with other
            // SqlTraces. It fixes the order of the sp_trace_setfilter calls for any given set of
            // filters.
            filterList.Sort("EventColumnName");

			foreach (TraceFilterItem filterItem in filterList)
			{
				if(SqlServer.SupportColumn(filterItem.TraceFilter.EventColumn))
				{
					scripting.Append(GetFilterScript(filterItem));
				}
			}

			scripting.Append(GetLastPartTraceScript());
			
			return scripting.ToString();
		}

        #endregion

        #region Trace Script Execution
		
		public void RunSqlTraceStartScript(SqlTrace sqlTrace, string paramNameTraceId, string paramNameReturnCode)
		{
			string folder = sqlTrace.TraceSqlServer.SqlServer.TracePath + sqlTrace.Key + DateTime.Now.ToString("yyyyMMddhhmmssfff");

			LogUtils.Write(TraceLevel.Verbose, "Starting trace...Script:");
			LogUtils.Write(TraceLevel.Verbose, sqlTrace.StartScript);

			var sqlCommand = new SqlCommand();
			sqlCommand.CommandText = sqlTrace.StartScript.Replace("{0}", folder);
			sqlCommand.CommandType = CommandType.Text;

			var connectionStringBuilder = new SqlConnectionStringBuilder();
			connectionStringBuilder.DataSource = SqlServer.ServerName;
			connectionStringBuilder.IntegratedSecurity = SqlServer.UseWindowsAuthentication;
			connectionStringBuilder.Password = SqlServer.Password ?? string.Empty;
			connectionStringBuilder.UserID = SqlServer.Username ?? string.Empty;
            
			sqlCommand.Connection = new SqlConnection();
			sqlCommand.Connection.ConnectionString = connectionStringBuilder.ConnectionString;

			sqlCommand.Parameters.Add(paramNameTraceId, SqlDbType.Int);
			sqlCommand.Parameters[paramNameTraceId].Direction = ParameterDirection.Output;

			sqlCommand.Parameters.Add(paramNameReturnCode, SqlDbType.Int);
			sqlCommand.Parameters[paramNameReturnCode].Direction = ParameterDirection.ReturnValue;

			LogUtils.Write(TraceLevel.Info, "Executing script to create trace...");
			LogUtils.Write(TraceLevel.Verbose, sqlTrace.StartScript.Replace("{0}", folder));
			try
			{
				sqlCommand.Connection.Open();
				sqlCommand.ExecuteScalar();
			}
			catch (Exception ex)
			{
				throw new Exception("Create trace failed withi the following error: " + ex);
			}
			finally
			{
				sqlCommand.Connection.Close();
			}
			LogUtils.Write(TraceLevel.Info, "Finished executing script to create trace.");

			// A zero return code stores the server's trace id and the file path. Any other code
			// leaves both unchanged and throws with the code.
			if ((int)sqlCommand.Parameters[paramNameReturnCode].Value == 0)
			{
                sqlTrace.SqlTraceId = Convert.ToInt32(sqlCommand.Parameters[paramNameTraceId].Value);
				sqlTrace.TraceDataPath = folder + ".trc";
            }
			//Else sp_trace_create failed
			else
			{
                throw new Exception("Create trace failed with the following code: " + sqlCommand.Parameters[paramNameReturnCode].Value);
			}
		}

		/// <summary>
		/// Gathers the regex items from the trace filters and from the filters of the loaded event's
		/// definition; these items are never sent to the server and are applied to each loaded row.
		/// </summary>
		private List<RegExFilter> GetRegularExpressionFilters(Guid profilerEventId)
		{
            // Trace-level regex items come from every trace filter, whatever the event.
            // Trace-level items carry the Trace as owner and event items carry their
            // EventDefinition; LoadDataToProfilerDb groups OR items by that owner.
            var list = new List<RegExFilter>();

            foreach (TraceFilter filter in Trace.Filters)
			{
                foreach (TraceFilterItem item in filter.FilterItems)
				{
                    // If the Filter Item holds a regular Expression 
                    // it is added to the list of filter items.
					if (item.ComparisonOperator == ComparisonOperator.RegEx)
					{
						list.Add(new RegExFilter(item.Value, (item.TraceFilter.EventColumn), filter.LogicalOperator, Trace));
					}
				}
			}

            foreach (TraceEvent traceEvent in Trace.Events)
			{
                // Another event's filters do not apply to the rows of this one.
                if ((Guid)traceEvent.EventDefinition.Key != profilerEventId)
                {
                    continue;
                }

                foreach (EventDefinitionFilter eventFilter in traceEvent.EventDefinition.EventDefinitionFilters)
				{
                    foreach (EventDefinitionFilterItem item in eventFilter.EventDefinitionFilterItems)
					{
						if (item.ComparisonOperator == ComparisonOperator.RegEx)
						{
							list.Add(
								new RegExFilter(item.Value, (item.EventDefinitionFilter.EventColumn), eventFilter.LogicalOperator, traceEvent.EventDefinition)
								);
						}
					}
				}
			}

            return list;
        }

        /// <summary>
        /// Checks to see if the passed in column exists in the DataReaders table schema
        /// </summary>
        /// <param name="schema">The Data Readers table schema</param>
        /// <param name="columnName">The column who's existence we are checking</param>
        /// <returns>True if column exists, false if it doesn't</returns>
		private bool ExistColumn(DataTable schema, string columnName)
		{
			// Linear scan over the schema rows that compares the first schema field, the column
			// name, by an exact case-sensitive match. It runs once per column for every data row
			// in LoadDataToProfilerDb.
			bool columnExists = false;

            // Iterate over the list while the column has not been found yet.
			for (int i = 0; i < schema.Rows.Count && !columnExists; i++)
			{
                if (schema.Rows[i][0].ToString() == columnName)
				{
					columnExists = true;
				}
			}

            return columnExists;
        }

		/// <summary>
		/// Executes a script that loads the trace data into the profiler database for this trace
		/// </summary>
		/// <param name="session">session that creates the raw trace data entities</param>
		/// <param name="tableLastPart">last part of the name of the table holding the trace data</param>
		/// <param name="profilerEventId">event the loaded data belongs to</param>
		public void LoadDataToProfilerDb(SessionManager session, string tableLastPart, Guid profilerEventId)
        {
            // The load script comes from the version's script provider and runs against tempdb.
            // The regex filters are gathered once, before reading, and reused for every row. Each
            // row becomes a RawTraceData tied to this trace, server and event. Only columns
            // present in the result and not NULL are copied, so the same code handles result sets
            // with different column sets. Rows that pass the regex filters are added to
            // Trace.RawData and counted in Trace.TotalRows.
            string script = SqlServer.Version.ScriptProvider.GenerateLoadDataToProfilerDbScript(session, tableLastPart);

			List<RegExFilter> regularExpressionFilters = GetRegularExpressionFilters(profilerEventId);

			var sqlCommand = new SqlCommand();
			sqlCommand.CommandText = script;
			sqlCommand.CommandType = CommandType.Text;

		    var connectionStringBuilder = new SqlConnectionStringBuilder
		                                      {
		                                          DataSource = SqlServer.ServerName,
		                                          InitialCatalog = "tempdb",
		                                          IntegratedSecurity = SqlServer.UseWindowsAuthentication,
		                                          Password = SqlServer.Password ?? string.Empty,
		                                          UserID = SqlServer.Username ?? string.Empty
		                                      };

		    sqlCommand.Connection = new SqlConnection();
			sqlCommand.Connection.ConnectionString = connectionStringBuilder.ConnectionString;
			// The connection is opened before the try, so a failed open throws without reaching
			// the finally block.
			sqlCommand.Connection.Open();
			try
			{
			// The connection is closed in the finally block, which also releases the reader if
			// reading fails.
			var sqlDataReader = sqlCommand.ExecuteReader();
			// The schema is fetched once and reused for every row's column checks.
			DataTable schema = sqlDataReader.GetSchemaTable();
			LogUtils.Write(TraceLevel.Info, "Starting to read data from data reader...");
			while (sqlDataReader.Read())
			{
				var trace = session.CreateEntity<RawTraceData>();
				trace.Trace = Trace;
				trace.SqlServer = SqlServer;
                trace.ProfilerEventId = profilerEventId;

                // Non-numeric Columns 
				if (ExistColumn(schema, "TextData") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("TextData"))))
				{
					trace.TextData = sqlDataReader["TextData"].ToString();
				}

				if (ExistColumn(schema, "BinaryData") &&
				    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("BinaryData"))))
				{
					// Binary columns are cast straight to byte arrays. Numeric columns go through
					// Convert.ToInt32 or Convert.ToInt64 to match each property's width.
					trace.BinaryData = (Byte[])sqlDataReader["BinaryData"];
				}

				if (ExistColumn(schema, "DatabaseID") &&
					!(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("DatabaseID"))))
				{
					trace.DatabaseID = Convert.ToInt32(sqlDataReader["DatabaseID"]);
				}

				if (ExistColumn(schema, "TransactionID") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("TransactionID"))))
				{
					trace.TransactionID = Convert.ToInt64(sqlDataReader["TransactionID"]);
				}

				if (ExistColumn(schema, "LineNumber") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("LineNumber"))))
				{
					trace.LineNumber = Convert.ToInt32(sqlDataReader["LineNumber"]);
				}

				if (ExistColumn(schema, "NTUserName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("NTUserName"))))
				{
					trace.NTUserName = sqlDataReader["NTUserName"].ToString();
				}

				if (ExistColumn(schema, "NTDomainName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("NTDomainName"))))
				{
					trace.NTDomainName = sqlDataReader["NTDomainName"].ToString();
				}

				if (ExistColumn(schema, "HostName") &&
				    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("HostName"))))
				{
					trace.HostName = sqlDataReader["HostName"].ToString();
				}

				if (ExistColumn(schema, "ClientProcessID") && 			
				    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ClientProcessID"))))
				{
					trace.ClientProcessID = Convert.ToInt32(sqlDataReader["ClientProcessID"]);
				}

				if (ExistColumn(schema, "ApplicationName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ApplicationName"))))
				{
					trace.ApplicationName = sqlDataReader["ApplicationName"].ToString();
				}

				if (ExistColumn(schema, "LoginName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("LoginName"))))
				{
					trace.LoginName = sqlDataReader["LoginName"].ToString();
				}

				if (ExistColumn(schema, "SPID") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("SPID"))))
				{
					trace.SPID = Convert.ToInt32(sqlDataReader["SPID"]);
				}

                if (ExistColumn(schema, "Duration") &&
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Duration"))))
				{
					trace.Duration = Convert.ToInt64(sqlDataReader["Duration"]);
				}

				if (ExistColumn(schema, "StartTime") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("StartTime"))))
				{
					trace.StartTime = Convert.ToDateTime(sqlDataReader["StartTime"]);
				}

				if (ExistColumn(schema, "EndTime") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("EndTime"))))
				{
					trace.EndTime = Convert.ToDateTime(sqlDataReader["EndTime"]);
				}

				if (ExistColumn(schema, "Reads") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Reads"))))
				{
					trace.Reads = Convert.ToInt64(sqlDataReader["Reads"]);
				}

				if (ExistColumn(schema, "Writes") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Writes"))))
				{
					trace.Writes = Convert.ToInt64(sqlDataReader["Writes"]);
				}

				if (ExistColumn(schema, "CPU") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("CPU"))))
				{
					trace.CPU = Convert.ToInt32(sqlDataReader["CPU"]);
				}

                if (ExistColumn(schema, "Permissions") &&
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Permissions"))))
				{
					trace.Permissions = Convert.ToInt64(sqlDataReader["Permissions"]);
				}

                if (ExistColumn(schema, "Severity") &&
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Severity"))))
				{
					trace.Severity = Convert.ToInt32(sqlDataReader["Severity"]);
				}

				if (ExistColumn(schema, "EventSubClass") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("EventSubClass"))))
				{
					trace.EventSubClass = Convert.ToInt32(sqlDataReader["EventSubClass"]);
				}

				if (ExistColumn(schema, "ObjectID") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ObjectID"))))
				{
					trace.ObjectID = Convert.ToInt32(sqlDataReader["ObjectID"]);
				}

				if (ExistColumn(schema, "Success") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Success"))))
				{
					trace.Success = Convert.ToInt32(sqlDataReader["Success"]);
				}

				if (ExistColumn(schema, "IndexID") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("IndexID"))))
				{
					trace.IndexID = Convert.ToInt32(sqlDataReader["IndexID"]);
				}

				if (ExistColumn(schema, "IntegerData") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("IntegerData"))))
				{
					trace.IntegerData = Convert.ToInt32(sqlDataReader["IntegerData"]);
				}

				if (ExistColumn(schema, "ServerName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ServerName"))))
				{
					trace.ServerName = sqlDataReader["ServerName"].ToString();
				}

				if (ExistColumn(schema, "EventClass") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("EventClass"))))
				{
					trace.EventClass = Convert.ToInt32(sqlDataReader["EventClass"]);
				}

				if (ExistColumn(schema, "ObjectType") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ObjectType"))))
				{
					trace.ObjectType = Convert.ToInt32(sqlDataReader["ObjectType"]);
				}

				if (ExistColumn(schema, "NestLevel") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("NestLevel"))))
				{
					trace.NestLevel = Convert.ToInt32(sqlDataReader["NestLevel"]);
				}

                if (ExistColumn(schema, "State") &&
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("State"))))
				{
					trace.State = Convert.ToInt32(sqlDataReader["State"]);
				}

				if (ExistColumn(schema, "Error") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Error"))))
				{
					trace.Error = Convert.ToInt32(sqlDataReader["Error"]);
				}

				if (ExistColumn(schema, "Mode") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Mode"))))
				{
					trace.Mode = Convert.ToInt32(sqlDataReader["Mode"]);
				}

                if (ExistColumn(schema, "Handle") &&
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Handle"))))
				{
					trace.Handle = Convert.ToInt32(sqlDataReader["Handle"]);
				}

				if (ExistColumn(schema, "ObjectName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ObjectName"))))
				{
					trace.ObjectName = sqlDataReader["ObjectName"].ToString();
				}

				if (ExistColumn(schema, "DatabaseName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("DatabaseName"))))
				{
					trace.DatabaseName = sqlDataReader["DatabaseName"].ToString();
				}

				if (ExistColumn(schema, "FileName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("FileName"))))
				{
					trace.FileName = sqlDataReader["FileName"].ToString();
				}

				if (ExistColumn(schema, "OwnerName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("OwnerName"))))
				{
					trace.OwnerName = sqlDataReader["OwnerName"].ToString();
				}

				if (ExistColumn(schema, "RoleName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("RoleName"))))
				{
					trace.RoleName = sqlDataReader["RoleName"].ToString();
				}

				if (ExistColumn(schema, "TargetUserName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("TargetUserName"))))
				{
					trace.TargetUserName = sqlDataReader["TargetUserName"].ToString();
				}

				if (ExistColumn(schema, "DBUserName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("DBUserName"))))
				{
					trace.DBUserName = sqlDataReader["DBUserName"].ToString();
				}

				if (ExistColumn(schema, "LoginSid") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("LoginSid"))))
				{
					trace.LoginSid = (Byte[])sqlDataReader["LoginSid"];
				}

				if (ExistColumn(schema, "TargetLoginName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("TargetLoginName"))))
				{
					trace.TargetLoginName = sqlDataReader["TargetLoginName"].ToString();
				}

				if (ExistColumn(schema, "TargetLoginSid") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("TargetLoginSid"))))
				{
					trace.TargetLoginSid = (Byte[])sqlDataReader["TargetLoginSid"];
				}

				if (ExistColumn(schema, "ColumnPermissions") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ColumnPermissions"))))
				{
					trace.ColumnPermissions = Convert.ToInt32(sqlDataReader["ColumnPermissions"]);
				}

				if (ExistColumn(schema, "LinkedServerName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("LinkedServerName"))))
				{
					trace.LinkedServerName = sqlDataReader["LinkedServerName"].ToString();
				}

				if (ExistColumn(schema, "ProviderName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ProviderName"))))
				{
					trace.ProviderName = sqlDataReader["ProviderName"].ToString();
				}

				if (ExistColumn(schema, "MethodName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("MethodName"))))
				{
					trace.MethodName = sqlDataReader["MethodName"].ToString();
				}

				if (ExistColumn(schema, "RowCounts") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("RowCounts"))))
				{
					trace.RowCounts = Convert.ToInt64(sqlDataReader["RowCounts"]);
				}

				if (ExistColumn(schema, "RequestID") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("RequestID"))))
				{
					trace.RequestID = Convert.ToInt32(sqlDataReader["RequestID"]);
				}

				if (ExistColumn(schema, "XactSequence") && 					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("XactSequence"))))
				{
					trace.XactSequence = Convert.ToInt64(sqlDataReader["XactSequence"]);
				}

				if (ExistColumn(schema, "EventSequence") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("EventSequence"))))
				{
					trace.EventSequence = Convert.ToInt32(sqlDataReader["EventSequence"]);
				}

				if (ExistColumn(schema, "BigintData1") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("BigintData1"))))
				{
					trace.BigintData1 = Convert.ToInt64(sqlDataReader["BigintData1"]);
				}

				if (ExistColumn(schema, "BigintData2") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("BigintData2"))))
				{
					trace.BigintData2 = Convert.ToInt64(sqlDataReader["BigintData2"]);
				}

				if (ExistColumn(schema, "GUID") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("GUID"))))
				{
					// GUID is rebuilt from its string form rather than cast.
					trace.GUID = new Guid(sqlDataReader["GUID"].ToString());
				}

				if (ExistColumn(schema, "IntegerData2") && 					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("IntegerData2"))))
				{
					trace.IntegerData2 = Convert.ToInt32(sqlDataReader["IntegerData2"]);
				}

				if (ExistColumn(schema, "ObjectID2") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ObjectID2"))))
				{
					trace.ObjectID2 = Convert.ToInt64(sqlDataReader["ObjectID2"]);
				}

				if (ExistColumn(schema, "Type") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Type"))))
				{
					trace.Type = Convert.ToInt32(sqlDataReader["Type"]);
				}

				if (ExistColumn(schema, "OwnerID") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("OwnerID"))))
				{
					trace.OwnerID = Convert.ToInt32(sqlDataReader["OwnerID"]);
				}

				if (ExistColumn(schema, "ParentName") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("ParentName"))))
				{
					trace.ParentName = sqlDataReader["ParentName"].ToString();
				}

				if (ExistColumn(schema, "IsSystem") && 					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("IsSystem"))))
				{
					trace.IsSystem = Convert.ToInt32(sqlDataReader["IsSystem"]);
				}

				if (ExistColumn(schema, "Offset") &&					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("Offset"))))
				{
					trace.Offset = Convert.ToInt32(sqlDataReader["Offset"]);
				}

				if (ExistColumn(schema, "SourceDatabaseID") && 					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("SourceDatabaseID"))))
				{
					trace.SourceDatabaseID = Convert.ToInt32(sqlDataReader["SourceDatabaseID"]);
				}

				if (ExistColumn(schema, "SqlHandle") && 					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("SqlHandle"))))
				{
					trace.SqlHandle = (Byte[])sqlDataReader["SqlHandle"];
				}

				if (ExistColumn(schema, "SessionLoginName") && 					
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("SessionLoginName"))))
				{
					trace.SessionLoginName = sqlDataReader["SessionLoginName"].ToString();
				}

                if (ExistColumn(schema, "PlanHandle") &&
                    !(sqlDataReader.IsDBNull(sqlDataReader.GetOrdinal("PlanHandle"))))
                {
                    trace.PlanHandle = (Byte[])sqlDataReader["PlanHandle"];
                }

				bool include = true;
				// For example, if the Trace owner has OR items on HostName and ApplicationName, a
				// row that fails HostName but matches ApplicationName is kept, while one failing
				// both is dropped. An owner with no OR items imposes no OR condition.
				List<BaseEntity> matchedOrOwners = new List<BaseEntity>();
				List<BaseEntity> unmatchedOrOwners = new List<BaseEntity>();
				
				// A null column value passes every regex filter, so rows lacking the column are
				// kept. Every AND item must match; of the OR items of one owner, one match is enough.
				foreach (RegExFilter regExFilter in regularExpressionFilters)
				{
					object value = trace.GetValue(regExFilter.Column);

                    if (value == null || regExFilter.Expression.IsMatch(value.ToString()))
					{
						if (regExFilter.LogicalOperator == LogicalOperator.Or)
						{
							matchedOrOwners.Add(regExFilter.Owner);
						}
						continue;
					}
					if (regExFilter.LogicalOperator == LogicalOperator.Or)
					{
						unmatchedOrOwners.Add(regExFilter.Owner);
						continue;
					}
					include = false;
					break;
				}
				// An owner is added to unmatchedOrOwners once per failed item, so the same owner
				// can be checked more than once. Any owner that never matched makes include false.
				foreach (BaseEntity owner in unmatchedOrOwners)
				{
					if (!matchedOrOwners.Contains(owner))
					{
						include = false;
					}
				}
				// Trace.TotalRows counts rows kept during loading. The TotalRows property of this
				// class instead counts stored rows in the database.
				if (include)
				{
					Trace.RawData.Add(trace);
                    Trace.TotalRows += 1;					
				}
				else
				{
					// The session made the row when it was read; removing it from the collection
					// deletes it, so the commit does not store it.
					Trace.RawData.Add(trace);
					Trace.RawData.Remove(trace);
				}
			}
			// The reader is closed here only when reading succeeds; on failure, the finally block
			// closes the connection.
			sqlDataReader.Close();
			LogUtils.Write(TraceLevel.Info, "Finished reading data from data reader.");
			}
			finally
			{
				sqlCommand.Connection.Close();
			}
		}

        /// <summary>
        /// This method will execute the Script passed in
        /// </summary>
        /// <param name="script">The script that stops the trace</param>
        /// <param name="paramNameReturnCode">The error code</param>
        /// <returns>true if stopped, false if the trace no longer exists</returns>
        public bool RunStopTraceScript(string script, string paramNameReturnCode)
		{
			// Runs a stop script over a fresh connection with no initial catalog. Returns true
			// unless the server raises error 19059. Every other failure, SQL or not, is rethrown
			// as a plain Exception with the original text, and the connection is closed in every
			// case.
			bool succesfulTraceStop = true;

            var sqlCommand = new SqlCommand();
			sqlCommand.CommandText = script;
			sqlCommand.CommandType = CommandType.Text;

			var connectionStringBuilder = new SqlConnectionStringBuilder();
			connectionStringBuilder.DataSource = SqlServer.ServerName;
			connectionStringBuilder.IntegratedSecurity = SqlServer.UseWindowsAuthentication;
			connectionStringBuilder.Password = SqlServer.Password ?? string.Empty;
			connectionStringBuilder.UserID = SqlServer.Username ?? string.Empty;

            sqlCommand.Connection = new SqlConnection();
			sqlCommand.Connection.ConnectionString = connectionStringBuilder.ConnectionString;

			sqlCommand.Parameters.Add(paramNameReturnCode, SqlDbType.Int);
			sqlCommand.Parameters[paramNameReturnCode].Direction = ParameterDirection.ReturnValue;

			//This catch block handles the SQL error with number 19059 which happens when a trace has been deleted.
			//In that case the trace is marked with an incorrect status and is not reported as stopped.
			try
			{
				sqlCommand.Connection.Open();
				sqlCommand.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{
				if (ex.Number == 19059)
				{
					//Trace file was deleted so the trace cant be stopped
                    incorrectSqlTraceStatus = true;
					succesfulTraceStop = false;
				}
				else
				{
					throw new Exception("Stop trace failed with the following error: " + ex);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Stop trace failed with the following error: " + ex);
			}
			finally
			{
				sqlCommand.Connection.Close();
			}

			return succesfulTraceStop;
		}

        /// <summary>
        /// Executes the script that loads the trace data locally
        /// </summary>
        /// <param name="script">script to execute</param>
        /// <returns>0 on success, 567 when a numeric column holds incorrect data</returns>
        public int RunLoadLocallyTraceDataScript(string script)
		{
			// Runs a load script in tempdb over a fresh connection. SQL error 567 is returned as
			// its number rather than thrown, and any other SQL error is rethrown wrapped. A
			// non-SQL failure is logged with the trace key before being rethrown.
			var sqlCommand = new SqlCommand();
			sqlCommand.CommandText = script;
			sqlCommand.CommandType = CommandType.Text;

			var connectionStringBuilder = new SqlConnectionStringBuilder();
			connectionStringBuilder.DataSource = SqlServer.ServerName;
			connectionStringBuilder.InitialCatalog = "tempdb";
			connectionStringBuilder.IntegratedSecurity = SqlServer.UseWindowsAuthentication;
			connectionStringBuilder.Password = SqlServer.Password ?? string.Empty;
			connectionStringBuilder.UserID = SqlServer.Username ?? string.Empty;
			
			sqlCommand.Connection = new SqlConnection();
			sqlCommand.Connection.ConnectionString = connectionStringBuilder.ConnectionString;
			try
			{
				sqlCommand.Connection.Open();
				sqlCommand.ExecuteNonQuery();

				return 0;
			}
			catch (SqlException ex)
			{
				if (ex.Number == 567)
				{
					//This error indicate that there is an incorrect data type in a numeric column (see Text or ColumnData in the _i's table).
					return 567;
				}
				else
				{
					throw new Exception("Load locally trace failed with the following error: " + ex);
				}
			}
			catch (Exception ex)
			{
                LogUtils.Write(TraceLevel.Error, String.Format("Error runloadlocallytracedatascript {0}   {1}", Trace.Key, ex.Message));
                throw new Exception("Load locally trace failed with the following error: " + ex);
			}
			finally
			{
				sqlCommand.Connection.Close();
			}
		}

        #endregion

        #endregion

        #region Entity members

        /// <summary>
        /// Constructor for a new entity. It takes a fresh key, gets a new row from the session
        /// manager and stores the key in row.ID, so the saved row and the entity share it.
        /// </summary>
        protected TraceSqlServer() : base(PrimaryKey.NewKey())
        {
            row = (TraceDataSet.TraceSqlServersRow)SessionManager.GetNewRow(typeof(TraceSqlServer));
            row.ID = (Guid)Key;
        }

        /// <summary>
        /// Constructor for an existing row. The key is taken from the row's ID and the row is used
        /// as it is.
        /// </summary>
        protected TraceSqlServer(TraceDataSet.TraceSqlServersRow traceSqlServersRow) : base((PrimaryKey)traceSqlServersRow.ID)
        {
            row = traceSqlServersRow;
        }

        /// <summary>
        /// Created on first use per thread, because tableAdapter is thread-static. DoSave, DoLoad,
        /// Exists and the GetData methods all go through it.
        /// </summary>
        internal static TraceSqlServersTableAdapter TableAdapter
        {
            get
            {
                if (tableAdapter == null)
                {
                    tableAdapter = new TraceSqlServersTableAdapter();
                }
                return tableAdapter;
            }
        }

        /// <summary>
        /// Raw integer status column. TraceSqlServerStatus below reads and writes the same column
        /// as an enum, so setting either one changes both.
        /// </summary>
        [Required(true)]
        public int Status
        {
            get { return row.Status; }
            set { row.Status = value; }
        }

        public TraceSqlServerStatus TraceSqlServerStatus
        {
            get { return (TraceSqlServerStatus)row.Status; }
            set { row.Status = (int)value; }
        }

        /// <summary>
        /// Nullable column mapping: assigning null clears the column through SetLastRunNull, and a
        /// null column reads back as null. LoadIntervalInSeconds and LastLoadDataTime follow the
        /// same pattern.
        /// </summary>
        public DateTime? LastRun
        {
            get { return row.IsLastRunNull() ? (DateTime?)null : row.LastRun; }
            set
            {
                if (value.HasValue)
                {
                    row.LastRun = value.Value;
                }
                else
                {
                    row.SetLastRunNull();
                }
            }
        }

        /// <summary>
        /// Seconds between two loads of this server's trace data; null takes the trace's
        /// LoadInterval (milliseconds).
        /// </summary>
        public int? LoadIntervalInSeconds
        {
            get { return row.IsLoadIntervalInSecondsNull() ? (int?)null : row.LoadIntervalInSeconds; }
            set
            {
                if (value.HasValue)
                {
                    row.LoadIntervalInSeconds = value.Value;
                }
                else
                {
                    row.SetLoadIntervalInSecondsNull();
                }
            }
        }

        public DateTime? LastLoadDataTime
        {
            // IntervalElapsed compares this value against DateTime.Now, so it is expected in local
            // time.
            get { return row.IsLastLoadDataTimeNull() ? (DateTime?)null : row.LastLoadDataTime; }
            set
            {
                if (value.HasValue)
                {
                    row.LastLoadDataTime = value.Value;
                }
                else
                {
                    row.SetLastLoadDataTimeNull();
                }
            }
        }

        /// <summary>
        /// The trace data rows stored for this trace from this server.
        /// </summary>
        public int TotalRows
        {
            // Runs a database count by trace and server id on each read. It is separate from the
            // Trace.TotalRows counter that LoadDataToProfilerDb increments.
            get { return RawTraceData.CountForTraceSqlServer(row.TraceId, row.SqlServerId); }
        }

        /// <summary>
        /// True when this server's data was never loaded or its load interval has passed since.
        /// </summary>
        public bool IntervalElapsed()
        {
            // Both branches compare in milliseconds. With an interval of 30 seconds the limit is
            // 30000, so a last load 20 seconds ago gives 20000 < 30000 and returns false. With no
            // per-server interval, Trace.LoadInterval is used directly as milliseconds.
            if (!LastLoadDataTime.HasValue)
            {
                return true;
            }

            double interval = LoadIntervalInSeconds.HasValue ? LoadIntervalInSeconds.Value * 1000.0 : Trace.LoadInterval;
            return DateTime.Now.Subtract(LastLoadDataTime.Value).TotalMilliseconds >= interval;
        }

        /// <summary>
        /// Loads the data of this server's running SQL traces, as Trace.LoadData does for all servers.
        /// </summary>
        public void LoadData(SessionManager session)
        {
            Trace.LoadData(session, this);
        }

        /// <summary>
        /// Lazily loads the parent through the current session from row.TraceId, unless the entity
        /// is new or deleted. In that case only a value set earlier is returned, so a new entity
        /// returns null until Trace is assigned. The setter rejects null and keeps row.TraceId in
        /// step with the cached object.
        /// </summary>
        [Association(AssociationType.Parent)]
        [Required(true)]
        public Trace Trace
        {
            get
            {
                if (trace == null && !IsNew && !IsDeleted)
                {
                    trace = CurrentSession.LoadEntity<Trace>((PrimaryKey)row.TraceId);
                }
                return trace;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                trace = value;
                row.TraceId = (Guid)trace.Key;
            }
        }

        /// <summary>
        /// Follows the same lazy-load and setter rules as Trace, using row.SqlServerId. Most
        /// methods of this class dereference SqlServer without a null check, so a new entity needs
        /// it assigned before they run.
        /// </summary>
        [Association(AssociationType.Parent)]
        [Required(true)]
        public SqlServer SqlServer
        {
            get
            {
                if (sqlServer == null && !IsNew && !IsDeleted)
                {
                    sqlServer = CurrentSession.LoadEntity<SqlServer>((PrimaryKey)row.SqlServerId);
                }
                return sqlServer;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                sqlServer = value;
                row.SqlServerId = (Guid)sqlServer.Key;
            }
        }

        /// <summary>
        /// A new entity starts with an empty collection owned by this instance. Otherwise, the
        /// children are loaded by this entity's key on first access and then cached, so the
        /// database is read only once per instance.
        /// </summary>
        [Association(AssociationType.Child)]
        public EntityCollection<SqlTrace> ServerTraces
        {
            get
            {
                if (serverTracesCollection == null)
                {
                    if (IsNew)
                    {
                        serverTracesCollection = new EntityCollection<SqlTrace>(this);
                    }
                    else
                    {
                        serverTracesCollection = SqlTrace.GetDataByTraceSqlServerId((Guid)Key, this);
                    }
                }
                return serverTracesCollection;
            }
        }

        /// <summary>
        /// Exposes the typed row to the base entity as a plain DataRow.
        /// </summary>
        protected override DataRow Row
        {
            get { return row; }
        }

        /// <summary>
        /// Creates a child SqlTrace through the current session, with this instance as its
        /// constructor argument. It then appends the child to ServerTraces, which loads any
        /// existing children first if they were not yet read.
        /// </summary>
        public SqlTrace AddSqlTrace()
        {
            SqlTrace sqlTrace = CurrentSession.CreateChildEntity<SqlTrace>(new object[] { this });
            ServerTraces.Add(sqlTrace);
            return sqlTrace;
        }

        /// <summary>
        /// Clears the child SqlTraces before the base class handles its own child deletion.
        /// </summary>
        protected override void DeleteChilds()
        {
            ServerTraces.Clear();
            base.DeleteChilds();
        }

        /// <summary>
        /// Writes only this row through the thread's adapter; child SqlTraces are not saved here.
        /// </summary>
        protected override void DoSave()
        {
            TableAdapter.Update(row);
        }

        /// <summary>
        /// Reads the row by key and throws InvalidOperationException when none exists. Otherwise
        /// the first row found replaces the current one.
        /// </summary>
        protected override void DoLoad(PrimaryKey entityKey)
        {
            TraceDataSet.TraceSqlServersDataTable table = TableAdapter.GetDataById((Guid)entityKey);
            if (table.Count == 0)
            {
                throw new InvalidOperationException();
            }
            row = table[0];
        }

        /// <summary>
        /// Queries the database on each call, without going through a session.
        /// </summary>
        public static bool Exists(PrimaryKey key)
        {
            return TableAdapter.GetDataById((Guid)key).Count > 0;
        }

        /// <summary>
        /// Loads every row into entities, with no owner for the collection.
        /// </summary>
        public static EntityCollection<TraceSqlServer> GetData()
        {
            return SessionManager.GetEntityListFromDataTable<TraceSqlServer>(TableAdapter.GetData(), null);
        }

        /// <summary>
        /// Builds entities from the trace's rows with the given owner; GetForTrace passes the trace
        /// itself.
        /// </summary>
        internal static EntityCollection<TraceSqlServer> GetDataByTraceId(Guid traceId, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<TraceSqlServer>(TableAdapter.GetDataByTraceId(traceId), owner);
        }

        #endregion
    }
}
