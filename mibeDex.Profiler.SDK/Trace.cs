namespace mibeDex.Profiler.SDK
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Text;
    using Ixrovia.Business;
    using Ixrovia.Common;
    using mibeDex.Profiler.DataAccess;

    /// <summary>
    /// Create new profiler trace on target SQL Server.
    /// </summary>
    public class Trace : Ixrovia.Business.MasterEntity
    {
        /// <summary>
        /// This constant defines the name of the parameter for the ID in the sql script.
        /// </summary>
        private const string PARAMETER_NAME_TRACE_ID = "@dbaTraceID";
               
        /// <summary>
        /// This constant defines the name of the parameter for the return value in the sql script.
        /// </summary>
        private const string PARAMETER_NAME_RETURN_VALUE = "@rc";

        /// <summary>
        /// This holds an instance of the generated tableadapter.
        /// </summary>
        [ThreadStatic]
        private static mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.TracesTableAdapter tableAdapter;

        /// <summary>
        /// This holds the underlying row.
        /// </summary>
        private TraceDataSet.TracesRow row;

        /// <summary>
        /// This holds a value for the CreatedBy Entity.
        /// </summary>
        private User createdBy;

        /// <summary>
        /// This holds the collection for the Schedules entities.
        /// </summary>
        private EntityCollection<TraceSchedule> schedulesCollection;

        /// <summary>
        /// This holds the collection for the Filters entities.
        /// </summary>
        private EntityCollection<TraceFilter> filtersCollection;

        /// <summary>
        /// This holds the collection for the RawData entities.
        /// </summary>
        private EntityCollection<RawTraceData> rawDataCollection;

        /// <summary>
        /// This holds the collection for the Events entities.
        /// </summary>
        private EntityCollection<TraceEvent> eventsCollection;

        /// <summary>
        /// This holds the collection for the SqlServers entities.
        /// </summary>
        private EntityCollection<TraceSqlServer> traceSqlServersCollection;

        /// <summary>
        /// This holds the collection for the Databases entities.
        /// </summary>
        private EntityCollection<Database> databasesCollection;

        /// <summary>
        /// This holds the collection for the TraceDatabase entities.
        /// </summary>
        private EntityCollection<TraceDatabase> traceDatabaseCollection;

        /// <summary>
        /// Gets a collection of Traces for a given User.
        /// </summary>
        /// <param name="user">The user to get items for.</param>
        /// <returns>A collection of Trace.</returns>
        internal static EntityCollection<Trace> GetForUser(User user)
        {
            // The user's key must be a Guid, because the cast throws otherwise.
            return Trace.GetDataByUserId((Guid)user.Key, user);
        }

        /// <summary>
        /// Gets a collection of Traces for a given EventDefinition.
        /// </summary>
        /// <param name="eventDefinition">The eventDefinition to get items for.</param>
        /// <returns>A collection of Trace.</returns>
        public static EntityCollection<Trace> GetForEventDefinition(EventDefinition eventDefinition)
        {
            return Trace.GetDataByEventDefinitionId((Guid)eventDefinition.Key, eventDefinition);
        }

        /// <summary>
        /// Gets a collection of traces where given database is associated with.
        /// </summary>
        /// <param name="databaseId">Database to get traces for.</param>
        /// <returns>Traces collection.</returns>
        public static EntityCollection<Trace> GetTracesByDatabaseId(Guid databaseId)
        {           
            // These traces are returned with no owner entity.
            return Trace.GetDataByDatabaseId(databaseId, null);             
        }

        /// <summary>
        /// Get a collection of traces by ServerId.
        /// </summary>
        /// <param name="serverId">ServerId</param>
        /// <returns>Collection traces</returns>
        public static EntityCollection<Trace> GetTracesByServerId(Guid serverId)
        {
            return Trace.GetDataBySqlServer(serverId, null);
        }
        
        /// <summary>
        /// ReCreate All Sql Traces For Trace.
        /// </summary>
        /// <param name="traceSqlServer">Trace To Create Scripts.</param>
        private void ReCreateSqlTraces(TraceSqlServer traceSqlServer)
        {
            traceSqlServer.CreateSqlTraces();
        }
        
        /// <summary>
        /// This method return the query text needed by the filter
        /// to filter the data per databases
        /// </summary>
        /// <param name="traceSqlServer">Current instance of the TraceSqlServer</param>
        /// <returns>Query</returns>
        private string AddDatabaseFilters(TraceSqlServer traceSqlServer)
        {
            StringBuilder filters = new StringBuilder();
            filters.Append(Environment.NewLine);
            // With no databases on this server, the result is just a newline and no database
            // filter is added.
            foreach (Database db in traceSqlServer.Trace.Databases)
            {
                // Keys are compared as strings, so two distinct key instances with the same value
                // still match.
                if (db.SqlServer.Key.ToString() == traceSqlServer.SqlServer.Key.ToString())
                {
                    // Each selected database on this server adds one filter call. Column 35 is
                    // DatabaseName, 0 is logical AND, and 6 is LIKE, with quotes doubled for the
                    // N'' literal. Several calls on the same column are combined by the server as
                    // OR, so events from any listed database pass.
                    filters.Append(" exec sp_trace_setfilter @dbaTraceID, 35, 0, 6, N'" + (db.Name ?? string.Empty).Replace("'", "''") + "';  ");
                    filters.Append(Environment.NewLine);
                }
            }

            return filters.ToString();
        }

        /// <summary>
        /// Start Trace.
        /// </summary>
        /// <param name="sm">SessionManager.</param>
        public void Start(SessionManager sm)
        {
            bool savingState = false;

            foreach (TraceSqlServer tss in this.TraceSqlServers)
            {
                try
                {
                    // Completed is set optimistically and reset to false if any step for this
                    // server throws. A failure leaves earlier servers started.
                    tss.Completed = true;

                    // SQL traces are built only when this server has none yet. Existing ones are
                    // restarted as they are.
                    if (tss.ServerTraces.Count == 0)
                    {
                        this.ReCreateSqlTraces(tss);
                    }

                    foreach (SqlTrace serverTrace in tss.ServerTraces)
                    {
                        tss.RunSqlTraceStartScript(serverTrace, PARAMETER_NAME_TRACE_ID, PARAMETER_NAME_RETURN_VALUE);
                    }

                    // One server that started is enough for the whole trace to be marked Executing
                    // and committed.
                    savingState = true;
                }
                catch (Exception ex)
                {
                    LogUtils.Write(ex);
                    tss.Completed = false;
                }
            }

            if (savingState)
            {
                this.LastRun = DateTime.Now;
                this.Status = (int)Constants.TraceState.Executing;
                // Nothing is committed when every server failed, so the row keeps its previous
                // Status and LastRun.
                sm.Commit();
            }
        }

        /// <summary>
        /// Stop Trace.
        /// </summary>
        /// <param name="sm">SessionManager.</param>
        /// <param name="enableDisableValue">Enable or Disable Value.</param>
        public List<TraceLog> Stop(SessionManager sm, bool enableDisableValue)
        {
            bool isOk = false;
            bool allIsOk;
            List<Exception> generatedExceptions = new List<Exception>();
            List<TraceLog> log = new List<TraceLog>();
            LogUtils.Write(string.Format("Started 'Stop Trace' with ID = {0}...", this.Key.ToString()));
            int result;

            foreach (TraceSqlServer tss in this.TraceSqlServers)
            {
                try
                {
                    // Each server is reset to Init before its traces are stopped. Later steps may
                    // then replace Init with a failure code.
                    tss.Completed = true;
                    tss.IncorrectSqlTraceStatus = false;
                    tss.Status = (int)Constants.TraceState.Init;

                    foreach (SqlTrace serverTrace in tss.ServerTraces)
                    {
                        allIsOk = true;

                        try
                        {
                            if ((serverTrace.SqlTraceId != null && serverTrace.SqlTraceId != 0) || serverTrace.SqlTraceId == null)
                            {
                                // Stop trace
                                LogUtils.Write(string.Format("Stopping sql trace {0}", serverTrace.SqlTraceId.ToString()));
                                // Stop and Close use the same script template. It is formatted
                                // with the SQL trace id and the StopStates value as placeholders
                                // {0} and {1}. Close is attempted only if Stop succeeded.
                                allIsOk = tss.RunStopTraceScript(string.Format(serverTrace.StopScript, serverTrace.SqlTraceId, (int)Constants.StopStates.Stop), PARAMETER_NAME_RETURN_VALUE);

                                if (allIsOk)
                                {
                                    // Close trace
                                    LogUtils.Write(string.Format("Closing sql trace {0}", serverTrace.SqlTraceId.ToString()));
                                    allIsOk = tss.RunStopTraceScript(string.Format(serverTrace.StopScript, serverTrace.SqlTraceId, (int)Constants.StopStates.Close), PARAMETER_NAME_RETURN_VALUE);
                                }

                                LogUtils.Write(string.Format("Finished stopping sql trace {0}", serverTrace.SqlTraceId.ToString()));

                                // Load data, delete trace file from Sql server and directory
                                LogUtils.Write(string.Format("Loading data for sql trace: {0}", serverTrace.SqlTraceId.ToString()));
                                // Data is loaded after the stop, so the file is no longer being
                                // written. Rollover files are loaded and deleted inside
                                // LoadTraceDataProcess. The base file is then deleted again below.
                                this.LoadTraceDataProcess(sm, tss, serverTrace.TraceDataPath, serverTrace.ProfilerEventId);

                                result = tss.DeleteTraceFile(serverTrace.TraceDataPath);

                                if (tss.Status == (int)Constants.TraceState.Init && result != (int)Constants.TraceResult.Success)
                                {
                                    tss.Status = result;
                                }

                                LogUtils.Write(string.Format("Finished load data & file delete for sql trace: {0}", serverTrace.SqlTraceId.ToString()));

                                // Clearing the path and setting the id to 0 marks this SQL trace
                                // as stopped. LoadData skips traces whose id is 0.
                                serverTrace.TraceDataPath = string.Empty;
                                serverTrace.SqlTraceId = 0;
                            }
                        }
                        catch (Exception ex)
                        {
                            isOk = false;
                            // An error on one SQL trace is collected and the loop goes on to the
                            // next, so one failure does not leave the others running.
                            generatedExceptions.Add(ex);
                        }
                    }

                    // This is reached for every server whose loop did not throw. Per-trace errors
                    // are tracked separately in generatedExceptions.
                    isOk = true;
                }
                catch (Exception ex)
                {
                    tss.Completed = false;
                    LogUtils.Write(System.Diagnostics.TraceLevel.Error, "Error while stopping trace for " + tss.SqlServer.ServerName, ex);
                    log.Add(new TraceLog(System.Diagnostics.TraceLevel.Error, "Error while stopping trace for " + tss.SqlServer.ServerName + ": " + ex.Message));
                }
            }

            // The trace row is committed only if no SQL trace raised an error. Otherwise Active,
            // StartedFromSchedule and Status stay as they were, and the errors are only logged.
            if (isOk && generatedExceptions.Count == 0)
            {
                // The caller decides whether the trace stays enabled after stopping.
                this.Active = enableDisableValue;
                this.StartedFromSchedule = false;
                this.Status = (int)Constants.TraceState.Init;
                LogUtils.Write(string.Format("Commiting changes to db for 'Stop Trace' with ID = {0}...", this.Key.ToString()));
                sm.Commit();
            }
            else
            {
                LogUtils.Write(System.Diagnostics.TraceLevel.Error, "Trace status could not change, please refer to the error list for more details");
                foreach (Exception ex in generatedExceptions)
                {
                    LogUtils.Write(System.Diagnostics.TraceLevel.Error, " - Error -", ex);
                    log.Add(new TraceLog(System.Diagnostics.TraceLevel.Error, ex.Message));
                }
            }

            LogUtils.Write(string.Format("Finished 'Stop Trace' with ID = {0}...", this.Key.ToString()));
            return log;
        }

        /// <summary>
        /// Load data for a running trace
        /// </summary>
        /// <param name="session">current session manager.</param>
        public void LoadData(SessionManager session)
        {
            LoadData(session, null);
        }

        /// <summary>
        /// Load data for a running trace from one of its servers (all servers when null).
        /// </summary>
        internal void LoadData(SessionManager session, TraceSqlServer onlyServer)
        {
            bool ok;
            List<Exception> generatedExceptions = new List<Exception>();
            try
            {
                // Cicle through every TraceSqlServer, to then cycle through every SqlTrace, to load data and stop and close that trace
                foreach (TraceSqlServer tss in this.TraceSqlServers)
                {
                    if (onlyServer != null && tss != onlyServer)
                    {
                        continue;
                    }

                    tss.IncorrectSqlTraceStatus = false;

                    foreach (SqlTrace serverTrace in tss.ServerTraces)
                    {
                        Guid profilerEventId = serverTrace.ProfilerEventId;
                        ok = true;
                        // Only SQL traces with a non-null, non-zero id are processed. Stopped
                        // traces, whose id is 0, are skipped.
                        if (serverTrace.SqlTraceId != null && ((serverTrace.SqlTraceId != 0) || (serverTrace.SqlTraceId == null)))
                        {
                            // The old path and id are captured before the start script runs,
                            // because starting may give serverTrace a new id and file.
                            string sFileName = serverTrace.TraceDataPath;
                            int sqlTraceId = (int)serverTrace.SqlTraceId;

                            // Create and start new trace
                            LogUtils.Write(TraceLevel.Info, "Creating & starting new Trace.");

                            try
                            {
                                // The new trace starts before the old one stops, so events between
                                // the two are not lost. For a short time both traces run.
                                tss.RunSqlTraceStartScript(serverTrace, PARAMETER_NAME_TRACE_ID, PARAMETER_NAME_RETURN_VALUE);
                                LogUtils.Write(TraceLevel.Info, "New Trace created & started successfully.");
                            }
                            catch (Exception ex)
                            {
                                generatedExceptions.Add(ex);
                                LogUtils.Write(TraceLevel.Warning, "New sql trace could not start");
                            }

                            // Stop and close old trace
                            LogUtils.Write(TraceLevel.Info, "Stopping old Trace.");

                            try
                            {
                                // The captured old id is used here, not serverTrace.SqlTraceId,
                                // which may already refer to the new trace.
                                ok = tss.RunStopTraceScript(string.Format(serverTrace.StopScript, sqlTraceId, (int)Constants.StopStates.Stop), PARAMETER_NAME_RETURN_VALUE);
                                LogUtils.Write(TraceLevel.Info, "Old Trace Stopped.");
                            }
                            catch (Exception ex)
                            {
                                generatedExceptions.Add(ex);
                                ok = false;
                                LogUtils.Write(TraceLevel.Warning, "An sql trace could not stop in the server, there might be orphan traces remaining");
                            }

                            // Close is attempted only after a successful Stop. A failed Stop
                            // leaves the old trace defined on the server.
                            if (ok)
                            {
                                LogUtils.Write(TraceLevel.Info, "Closing old Trace.");
                                try
                                {
                                    ok = tss.RunStopTraceScript(string.Format(serverTrace.StopScript, sqlTraceId, (int)Constants.StopStates.Close), PARAMETER_NAME_RETURN_VALUE);
                                    LogUtils.Write(TraceLevel.Info, "Old Trace Closed.");
                                }
                                catch (Exception ex)
                                {
                                    generatedExceptions.Add(ex);
                                    LogUtils.Write(TraceLevel.Warning, "An sql trace could be closed in the server, there might be orphan traces remaining");
                                }
                            }

                            try
                            {
                                // The old file is loaded even when Stop or Close failed. Each step
                                // records its own error, and the loop continues.
                                this.LoadTraceDataProcess(session, tss, sFileName, profilerEventId);
                            }
                            catch (Exception ex)
                            {
                                generatedExceptions.Add(ex);
                                LogUtils.Write(TraceLevel.Warning, "Trace file could be loaded in db");
                            }
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                // An error outside the per-step handlers ends the whole pass. Only its message is
                // logged, and the collected errors are still logged below.
                LogUtils.Write(TraceLevel.Error, string.Format("Error loaddata {0}", ex.Message));
            }

            if (generatedExceptions.Count > 0)
            {
                LogUtils.Write(TraceLevel.Error, string.Format("Error while loading trace data for trace {0}, following are the exceptions encountered:", this.Key.ToString()));
                foreach (Exception exception in generatedExceptions)
                {
                    LogUtils.Write(TraceLevel.Error, " ", exception);
                }
            }
        }

        /// <summary>
        /// Executes the load data process for the file and all the remaining files with the following number (rolling)
        /// </summary>
        /// <param name="session">Current session manager.</param>
        /// <param name="traceSqlServer">The server where the trace is originated.</param>
        /// <param name="filename">Trace file to be read.</param>
        /// <param name="profilerEventId">Profiler event id.</param>
        private void LoadTraceDataProcess(SessionManager session, TraceSqlServer traceSqlServer, string filename, Guid profilerEventId)
        {
            string sFileTraceName;
            int iResult = 0;
            int hasMoreFiles = 0;

            // Load main trace file and remaining files if exists
            while (iResult == 0)
            {
                if (hasMoreFiles == 0)
                {
                    sFileTraceName = filename;
                }
                else
                {
                    // New file name if the maximum specified file size is reached. 
                    sFileTraceName = filename.Substring(0, filename.Length - 4) + '_' + hasMoreFiles.ToString() + ".trc"; 
                }

                // The counter advances even when a load fails, but the loop condition stops at
                // that failure. No later suffix is tried after a gap.
                iResult = this.LoadDataFromTraceFile(session, traceSqlServer, sFileTraceName, profilerEventId);

                if (iResult == 0)
                {
                    LogUtils.Write(TraceLevel.Info, "Deleting file: " + sFileTraceName);

                    // A file is deleted only after it loaded with result 0, so a file that failed
                    // to load stays on the server.
                    int resultDelete = traceSqlServer.DeleteTraceFile(sFileTraceName);
                    // Only the first delete failure is kept as the status. Once Status has left
                    // Init, later failures do not overwrite it.
                    if (traceSqlServer.Status == (int)Constants.TraceState.Init && resultDelete != (int)Constants.TraceResult.Success)
                    {
                        traceSqlServer.Status = resultDelete;
                    }
                }

                hasMoreFiles++;
            }
        }

        /// <summary>
        /// Loads the a trace file into the profiler database
        /// </summary>
        /// <param name="session">The session manager instance.</param>
        /// <param name="traceSqlServer">The trace sql server to obtain rows from.</param>
        /// <param name="fileName">Trace file name.</param>
        /// <param name="profilerEventId">Profiler event id.</param>
        /// <returns>The result of the local load script; 0 when the file was loaded.</returns>
        public int LoadDataFromTraceFile(SessionManager session, TraceSqlServer traceSqlServer, string fileName, Guid profilerEventId)
        {
            // The server key plus a timestamp makes the temp table name unique per load. For
            // example, key "3f2a…" at 14:05:09.123 on 2024-01-02 becomes "3f2a…20240102020509123".
            // DeleteTempDbTable must get this same string to drop the right table.
            string tableLastPart = traceSqlServer.Key.ToString() + DateTime.Now.ToString("yyyyMMddhhmmssfff");
            string scriptData = traceSqlServer.SqlServer.Version.ScriptProvider.GenerateLoadDataLocallyScript(fileName, tableLastPart, this.Filters, traceSqlServer);

            LogUtils.Write(TraceLevel.Info, "Start to Load data locally.");

            // A non-zero result means the file was not loaded locally. LoadTraceDataProcess reads
            // that as "no more rollover files".
            int result = traceSqlServer.RunLoadLocallyTraceDataScript(scriptData);

            LogUtils.Write(TraceLevel.Info, "Load data locally finished successfully.");

            if (result == 0)
            {
                LogUtils.Write(TraceLevel.Info, "Start to Load data into profiler DB.");

                // Rows move into the profiler database only when the local load returned 0.
                traceSqlServer.LoadDataToProfilerDb(session, tableLastPart, profilerEventId);                
              
                LogUtils.Write(TraceLevel.Info, "Load data into profiler DB finished successfully.");

                // The temp table exists only when the local load made it (a file that is not there,
                // 567, makes none). A failed drop throws, so the caller sees an exception instead
                // of the load result.
                this.DeleteTempDbTable(traceSqlServer, tableLastPart);
            }

            return result;
        }

        /// <summary>
        /// This method deletes temp table that is created in tempDb database
        /// </summary>
        /// <param name="traceSqlServer">TraceSqlServer instance</param>
        /// <param name="tableLastPart">TableName part(auto-generated whit Timestamp)</param>
        public void DeleteTempDbTable(TraceSqlServer traceSqlServer, string tableLastPart)
        {
            System.Data.SqlClient.SqlCommand objSqlCommand = new System.Data.SqlClient.SqlCommand();
            // Any "]" in the name part is doubled so the value stays inside the bracketed
            // identifier. A null part drops the table named just "TRACEDATA".
            objSqlCommand.CommandText = "DROP TABLE [TRACEDATA" + (tableLastPart ?? string.Empty).Replace("]", "]]") + "]";
            objSqlCommand.CommandType = System.Data.CommandType.Text;

            System.Data.SqlClient.SqlConnectionStringBuilder objSqlCnStrBld = new System.Data.SqlClient.SqlConnectionStringBuilder();
            objSqlCnStrBld.DataSource = traceSqlServer.SqlServer.ServerName;
            // The table lives in tempdb on the traced server itself, not in the profiler database.
            objSqlCnStrBld.InitialCatalog = "tempdb";
            // With Windows authentication on, the user name and password set below are ignored by
            // the connection.
            objSqlCnStrBld.IntegratedSecurity = traceSqlServer.SqlServer.UseWindowsAuthentication;
            objSqlCnStrBld.Password = traceSqlServer.SqlServer.Password ?? string.Empty;
            objSqlCnStrBld.UserID = traceSqlServer.SqlServer.Username ?? string.Empty;

            objSqlCommand.Connection = new System.Data.SqlClient.SqlConnection();
            objSqlCommand.Connection.ConnectionString = objSqlCnStrBld.ConnectionString;

            try
            {
                objSqlCommand.Connection.Open();
                objSqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogUtils.Write(TraceLevel.Error, string.Format("Error DeleteTempDbTable {0}   {1}", traceSqlServer.Trace.Key, ex.Message));
                // The original exception is flattened into the message text, and the inner
                // exception is not set.
                throw new Exception("Delete tempDb table failed with the following error: " + ex);
            }
            finally
            {
                // Close runs even when Open failed. Closing a connection that never opened does
                // not throw.
                objSqlCommand.Connection.Close();
            }
        }

        /// <summary>
        /// This method return true if interval for geting data has Started.
        /// </summary>
        /// <returns>bool</returns>
        public bool IntervalElapsed()
        {
            // A trace that was never loaded counts as due immediately.
            if (this.LastLoadedData.HasValue)
            {
                TimeSpan ts = DateTime.Now.Subtract(this.LastLoadedData.Value);

                // LoadInterval is compared in milliseconds. For example, 60000 means one minute
                // since LastLoadedData.
                if (ts.TotalMilliseconds >= this.LoadInterval)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// This method return if exist a schedule with condition completed.
        /// </summary>
        /// <returns>bool</returns>
        public bool ExistsScheduleWithConditionCompleted()
        {
            // The first schedule whose conditions hold returns true. An empty schedule list gives
            // false.
            foreach (TraceSchedule schedule in this.Schedules)
            {
                if (schedule.ConditionsCompleted())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the Trace Data corresponding with this trace.
        /// </summary>
        /// <returns>List of Trace Data.</returns>
        public EntityCollection<TraceRawDataReadOnly> GetTraceData()
        {
            EntityCollection<TraceRawDataReadOnly> response = new EntityCollection<TraceRawDataReadOnly>();
            response = TraceRawDataReadOnly.GetForTrace(this);
            return response;
        }

        /// <summary>
        /// Gets at most maxRows rows of this trace's Trace Data.
        /// </summary>
        public EntityCollection<TraceRawDataReadOnly> GetTraceData(int maxRows)
        {
            return TraceRawDataReadOnly.GetForTrace(this, maxRows);
        }

        /// <summary>
        /// Gets the filtered Trace Data corresponding with this trace.
        /// </summary>      
        /// <param name="server">Server.</param>
        /// <param name="db">Database.</param>
        /// <param name="timeFrom">Start Time.</param>
        /// <param name="timeTo">End Time.</param>
        /// <param name="user">User.</param>
        /// <param name="textData">Text Data.</param>
        /// <returns>List of Trace Data.</returns>
        public EntityCollection<RawTraceData> GetFilteredTraceData(SqlServer server, Database db, DateTime timeFrom, DateTime timeTo, string user, string textData)
        {
            return RawTraceData.GetFilteredTraceData(this, server.ServerName, db.Name, timeFrom, timeTo, user, textData);
        }

        /// <summary>
        /// Deletes the raw data collected for this trace.
        /// </summary>
        public void DeleteTraceData()
        {
            // Rows are deleted in the store first, then the in-memory collection is emptied so it
            // does not hold deleted rows.
            RawTraceData.DeleteForTrace(this);
            this.RawData.RemoveAll();
        }

        /// <summary>
        /// Deletes this entity childs from the session.
        /// </summary>
        /// <remarks>This method is called by the DataTable(aka any other entity) and should not be called directly.</remarks>
        protected override void DeleteChilds()
        {
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Calling this.Filters.Clear();." + "--" + DateTime.Now.ToLongTimeString());
            // Children are cleared before base.DeleteChilds so dependent rows go before the trace
            // row itself.
            this.Filters.Clear();
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Finished this.Filters.Clear();." + "--" + DateTime.Now.ToLongTimeString());
            
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Calling this.Schedules.Clear();." + "--" + DateTime.Now.ToLongTimeString());
            this.Schedules.Clear();
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Finished this.Schedules.Clear();." + "--" + DateTime.Now.ToLongTimeString());

            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Calling this.TraceSqlServers.Clear();." + "--" + DateTime.Now.ToLongTimeString());
            this.TraceSqlServers.Clear();
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Finished this.TraceSqlServers.Clear();." + "--" + DateTime.Now.ToLongTimeString());

            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Calling this.Events.Clear();." + "--" + DateTime.Now.ToLongTimeString());
            this.Events.Clear();
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Finished this.Events.Clear();." + "--" + DateTime.Now.ToLongTimeString());
          
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Calling this.Databases.Clear();." + "--" + DateTime.Now.ToLongTimeString());
            this.Databases.Clear();
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Finished this.Databases.Clear();." + "--" + DateTime.Now.ToLongTimeString());

            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Calling RawTraceData.DeleteForTrace(this);." + "--" + DateTime.Now.ToLongTimeString());
            // Raw data is deleted in the store directly, not through the collection, then RawData
            // is emptied to match.
            RawTraceData.DeleteForTrace(this);
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Finished RawTraceData.DeleteForTrace(this);." + "--" + DateTime.Now.ToLongTimeString());

            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Calling this.RawData.RemoveAll();." + "--" + DateTime.Now.ToLongTimeString());
            this.RawData.RemoveAll();
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Finished this.RawData.RemoveAll();." + "--" + DateTime.Now.ToLongTimeString());

            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Calling base.DeleteChilds();." + "--" + DateTime.Now.ToLongTimeString());
            base.DeleteChilds();
            LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Finished base.DeleteChilds();." + "--" + DateTime.Now.ToLongTimeString());
        }

        /// <summary>
        /// Initializes a new instance of the Trace class with a new key.</summary>
        protected Trace()
            : base(PrimaryKey.NewKey())
        {
            // A new row comes from the session and gets this entity's key as its Id, so the row
            // and the entity share one key.
            this.row = (TraceDataSet.TracesRow)SessionManager.GetNewRow(typeof(Trace));

            // Here you can set default values for the new entity
            this.row.Id = (Guid)this.Key;
        }

        /// <summary>
        /// Initializes a new instance of the Trace class from an existing row.
        /// </summary>
        /// <param name="tracesRow">Trace Row.</param>
        protected Trace(TraceDataSet.TracesRow tracesRow)
            : base((PrimaryKey)tracesRow.Id)
        {
            // The existing row's Id becomes the entity key, and no database read happens here.
            this.row = tracesRow;
        }

        /// <summary>
        /// Gets an instance of the generated tableadapter for this entity.
        /// </summary>
        internal static mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.TracesTableAdapter TableAdapter
        {
            get
            {
                // The adapter is per thread through ThreadStatic, so each thread lazily creates
                // its own instance.
                if (Trace.tableAdapter == null)
                {
                    Trace.tableAdapter = new mibeDex.Profiler.DataAccess.TraceDataSetTableAdapters.TracesTableAdapter();
                }

                return Trace.tableAdapter;
            }
        }

        /// <summary>
        /// Gets or sets Name property.
        /// </summary>
        [MaxLength(50)]
        [Required(true)]
        public string Name
        {
            get
            {
                return this.row.Name;
            }

            set
            {
                // Null is rejected, but an empty string is accepted here. MaxLength and Required
                // are checked elsewhere.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                else
                {
                    this.row.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets DateCreated property.
        /// </summary>
        [Required(true)]
        public DateTime DateCreated
        {
            get
            {
                return this.row.DateCreated;
            }

            set
            {
                this.row.DateCreated = value;
            }
        }

        /// <summary>
        /// Gets or sets Active property.
        /// </summary>
        [Required(true)]
        public bool Active
        {
            get
            {
                return this.row.Active;
            }

            set
            {
                this.row.Active = value;
            }
        }

        /// <summary>
        /// Gets or sets Status property.
        /// </summary>
        [Required(true)]
        public int Status
        {
            get
            {
                return this.row.Status;
            }

            set
            {
                this.row.Status = value;
            }
        }

        /// <summary>
        /// Gets or sets MaxFileSize property.
        /// </summary>
        [Required(true)]
        public int MaxFileSize
        {
            get
            {
                return this.row.MaxFileSize;
            }

            set
            {
                this.row.MaxFileSize = value;
            }
        }

        /// <summary>
        /// Gets or sets MaxFileCount property.
        /// </summary>
        [Required(true)]
        public int MaxFileCount
        {
            get
            {
                return this.row.MaxFileCount;
            }

            set
            {
                this.row.MaxFileCount = value;
            }
        }

        /// <summary>
        /// Gets or sets LoadInterval property.
        /// </summary>
        [Required(true)]
        public int LoadInterval
        {
            get
            {
                return this.row.LoadInterval;
            }

            set
            {
                this.row.LoadInterval = value;
            }
        }

        /// <summary>
        /// Gets or sets LastRun property.
        /// </summary>
        public DateTime? LastRun
        {
            get
            {
                if (this.row.IsLastRunNull())
                {
                    return null;
                }
                else
                {
                    return this.row.LastRun;
                }
            }

            set
            {
                if (value.HasValue)
                {
                    this.row.LastRun = value.Value;
                }
                else
                {
                    this.row.SetLastRunNull();
                }
            }
        }

        /// <summary>
        /// Gets or sets Status as a TraceStatus.
        /// </summary>
        public TraceStatus TraceStatus
        {
            get { return (TraceStatus)this.Status; }
            set { this.Status = (int)value; }
        }

        /// <summary>
        /// Gets or sets IsServerLevelTrace property.
        /// </summary>
        public bool IsServerLevelTrace
        {
            get { return this.row.IsServerLevelTrace; }
            set { this.row.IsServerLevelTrace = value; }
        }

        /// <summary>
        /// Gets or sets LoadTraceFilesDirectlyToProfilerDb property.
        /// </summary>
        public bool LoadTraceFilesDirectlyToProfilerDb
        {
            get { return this.row.LoadTraceFilesDirectlyToProfilerDb; }
            set { this.row.LoadTraceFilesDirectlyToProfilerDb = value; }
        }

        /// <summary>
        /// Gets or sets TotalRowsFromDb property (the same value as TotalRows).
        /// </summary>
        public int TotalRowsFromDb
        {
            get { return this.row.TotalRowsFromDb; }
            set { this.row.TotalRowsFromDb = value; }
        }

        /// <summary>
        /// Gets or sets LastLoadedData property.
        /// </summary>
        public DateTime? LastLoadedData
        {
            get
            {
                if (this.row.IsLastLoadedDataNull())
                {
                    return null;
                }
                else
                {
                    return this.row.LastLoadedData;
                }
            }

            set
            {
                if (value.HasValue)
                {
                    this.row.LastLoadedData = value.Value;
                }
                else
                {
                    this.row.SetLastLoadedDataNull();
                }
            }
        }

        /// <summary>
        /// Gets or sets StartedFromSchedule property.
        /// </summary>
        [Required(true)]
        public bool StartedFromSchedule
        {
            get
            {
                return this.row.StartedFromSchedule;
            }

            set
            {
                this.row.StartedFromSchedule = value;
            }
        }

        /// <summary>
        /// Gets or sets IncludeNullDatabaseName property.
        /// </summary>
        [Required(true)]
        public bool IncludeNullDatabaseName
        {
            get
            {
                return this.row.IncludeNullDatabaseName;
            }

            set
            {
                this.row.IncludeNullDatabaseName = value;
            }
        }

        /// <summary>
        /// Gets or sets TotalRows property.
        /// </summary>
        [Required(true)]
        public int TotalRows
        {
            get
            {
                return this.row.TotalRowsFromDb;
            }

            set
            {
                this.row.TotalRowsFromDb = value;
            }
        }

        /// <summary>
        /// Gets or sets AutomaticallyDeleteTraceFiles property.
        /// </summary>
        [Required(true)]
        public bool AutomaticallyDeleteTraceFiles
        {
            get
            {
                return this.row.AutomaticallyDeleteTraceFiles;
            }

            set
            {
                this.row.AutomaticallyDeleteTraceFiles = value;
            }
        }

        /// <summary>
        /// Gets the CreatedBy entity.
        /// </summary>
        [Association(AssociationType.Mandatory)]
        [Required(true)]
        public User CreatedBy
        {
            get
            {
                // The creator loads lazily, and only for saved, undeleted entities. A new trace
                // returns null until the creator is set.
                if (this.createdBy == null && !this.IsNew && !this.IsDeleted)
                {
                    this.createdBy = this.CurrentSession.LoadEntity<User>((PrimaryKey)this.row.CreatedBy);
                }

                return this.createdBy;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                else
                {
                    this.createdBy = value;
                    // The row keeps only the key, while the entity is cached for later reads.
                    this.row.CreatedBy = (Guid)this.createdBy.Key;
                }
            }
        }

        /// <summary>
        /// Gets a collection of Schedules with this Trace as its parent.
        /// </summary>
        [Association(AssociationType.Detail)]
        public EntityCollection<TraceSchedule> Schedules
        {
            get
            {
                if (this.schedulesCollection == null)
                {
                    // A new trace gets an empty collection, because it has no stored children to
                    // load.
                    if (this.IsNew)
                    {
                        this.schedulesCollection = new EntityCollection<TraceSchedule>(this);
                    }
                    else
                    {
                        this.schedulesCollection = TraceSchedule.GetDataByTraceId((Guid)this.Key, this);
                    }
                }

                return this.schedulesCollection;
            }
        }

        /// <summary>
        /// Gets a collection of Filters with this Trace as its parent.
        /// </summary>
        [Association(AssociationType.Detail)]
        public EntityCollection<TraceFilter> Filters
        {
            get
            {
                if (this.filtersCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.filtersCollection = new EntityCollection<TraceFilter>(this);
                    }
                    else
                    {
                        this.filtersCollection = TraceFilter.GetDataByTraceId((Guid)this.Key, this);
                    }
                }

                return this.filtersCollection;
            }
        }

        /// <summary>
        /// Gets a collection of RawData with this Trace as its parent.
        /// </summary>
        [Association(AssociationType.Detail)]
        public EntityCollection<RawTraceData> RawData
        {
            get
            {
                if (this.rawDataCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.rawDataCollection = new EntityCollection<RawTraceData>(this);
                    }
                    else
                    {
                        this.rawDataCollection = RawTraceData.GetDataByTraceId((Guid)this.Key, this);
                    }
                }

                return this.rawDataCollection;
            }
        }

        /// <summary>
        /// Gets a collection of Events with this Trace as its parent.
        /// </summary>
        [Association(AssociationType.Detail)]
        public EntityCollection<TraceEvent> Events
        {
            get
            {
                if (this.eventsCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.eventsCollection = new EntityCollection<TraceEvent>(this);
                    }
                    else
                    {
                        this.eventsCollection = TraceEvent.GetDataByTraceId((Guid)this.Key, this);
                    }
                }

                return this.eventsCollection;
            }
        }

        /// <summary>
        /// Gets a collection of SqlServers with this Trace as its parent.
        /// </summary>
        [Association(AssociationType.Detail)]
        public EntityCollection<TraceSqlServer> TraceSqlServers
        {
            get
            {
                if (this.traceSqlServersCollection == null)
                {
                    if (this.IsNew)
                    {
                        this.traceSqlServersCollection = new EntityCollection<TraceSqlServer>(this);
                    }
                    else
                    {
                        this.traceSqlServersCollection = TraceSqlServer.GetDataByTraceId((Guid)this.Key, this);
                    }
                }

                return this.traceSqlServersCollection;
            }
        }

        /// <summary>
        /// Gets a collection of Databases with this Trace as its parent.
        /// </summary>
        [Association(AssociationType.Collection)]
        public EntityCollection<Database> Databases
        {
            get
            {
                if (this.databasesCollection == null)
                {
                    if (this.IsNew)
                    {
                        // Databases is many-to-many. The link rows in traceDatabaseCollection are
                        // loaded here as well, and the handlers below keep them in step with this
                        // collection.
                        this.databasesCollection = new EntityCollection<Database>(this, true);
                        this.traceDatabaseCollection = new EntityCollection<TraceDatabase>(this);
                    }
                    else
                    {
                        this.databasesCollection = Database.GetDataByTraceId((Guid)this.Key, this);
                        this.traceDatabaseCollection = TraceDatabase.GetDataByTraceId((Guid)this.Key, this);
                    }

                    // The handlers are attached only once, when the collection is first created,
                    // so each add or remove creates or deletes exactly one link.
                    this.databasesCollection.EntityAdded += new EventHandler<EntityEventArgs>(this.DatabasesCollection_EntityAdded);
                    this.databasesCollection.EntityRemoved += new EventHandler<EntityEventArgs>(this.DatabasesCollection_EntityRemoved);
                }

                return this.databasesCollection;
            }
        }

        /// <summary>
        /// Gets the underlying row for this entity.
        /// </summary>
        protected override DataRow Row
        {
            get
            {
                return this.row;
            }
        }

        /// <summary>
        /// Handles the EntityAdded event of the Databases collection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Ixrovia.Business.EntityEventArgs"/> instance containing the event data.</param>
        private void DatabasesCollection_EntityAdded(object sender, EntityEventArgs e)
        {
            // Each added database gets a new TraceDatabase link row in the current session.
            TraceDatabase traceDatabase = this.CurrentSession.CreateChildEntity<TraceDatabase>(new object[] { this, (Database)e.Entity });
            this.traceDatabaseCollection.Add(traceDatabase);
        }

        /// <summary>
        /// Handles the EntityRemoved event of the Databases collection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Ixrovia.Business.EntityEventArgs"/> instance containing the event data.</param>
        private void DatabasesCollection_EntityRemoved(object sender, EntityEventArgs e)
        {
            TraceDatabase traceDatabase = null;

            for (int i = 0; i < this.traceDatabaseCollection.Count; i++)
            {
                // The first link matching both this trace and the removed database is taken.
                if (this.traceDatabaseCollection[i].Trace.Key == this.Key && this.traceDatabaseCollection[i].Database.Key == ((Database)e.Entity).Key)
                {
                    traceDatabase = this.traceDatabaseCollection[i];
                    break;
                }
            }

            // If no link matched, traceDatabase stays null, and that null is passed to Remove.
            this.traceDatabaseCollection.Remove(traceDatabase);
        }

        /// <summary>
        /// Creates a new schedule as a child of this trace and adds it to the schedules.
        /// </summary>
        /// <returns>TraceSchedule Entity.</returns>
        public TraceSchedule AddTraceSchedule()
        {
            TraceSchedule traceSchedule = this.CurrentSession.CreateChildEntity<TraceSchedule>(new object[] { this });
            this.Schedules.Add(traceSchedule);
            return traceSchedule;
        }

        /// <summary>
        /// Persists this entity to the back- end data store.
        /// </summary>
        /// <remarks>This method is called by the session manager and should not be called directly.</remarks>
        protected override void DoSave()
        {
            Trace.TableAdapter.Update(this.row);
        }

        /// <summary>
        /// Loads data into this entity.
        /// </summary>
        /// <param name="entityKey">The key of the Trace.</param>
        protected override void DoLoad(PrimaryKey entityKey)
        {
            TraceDataSet.TracesDataTable table = Trace.TableAdapter.GetDataById((Guid)entityKey);

            // A key with no row throws InvalidOperationException instead of loading an empty
            // entity.
            if (table.Count == 0)
            {
                throw new InvalidOperationException();
            }

            this.row = table[0];
        }

        /// <summary>
        /// Determines if an Trace with a given Id already exists.
        /// </summary>
        /// <param name="key">The primary key to test.</param>
        /// <returns>True if the entity exists, false otherwise.</returns>
        public static bool Exists(PrimaryKey key)
        {
            // Any row returned for the key counts as existing.
            return Trace.TableAdapter.GetDataById((Guid)key).Count == 0 ? false : true;
        }

        /// <summary>
        /// Gets a collection of EntityTypes.
        /// </summary>
        /// <returns>A collection of Traces.</returns>
        public static EntityCollection<Trace> GetData()
        {
            // A null owner means the returned traces are not children of another entity.
            return SessionManager.GetEntityListFromDataTable<Trace>(Trace.TableAdapter.GetData(), null);
        }

        /// <summary>
        /// Gets a collection of Traces for a given Database.
        /// </summary>
        /// <param name="DATABASE_ID">The database id to get items for.</param>
        /// <param name="owner">The owner of this entity.</param>
        /// <returns>A collection of Trace.</returns>
        internal static EntityCollection<Trace> GetDataByDatabaseId(Guid DATABASE_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<Trace>(Trace.TableAdapter.GetDataByDatabaseId(DATABASE_ID), owner);
        }
        /// <summary>
        /// Gets a collection of Traces for a given EventDefinition.
        /// </summary>
        /// <param name="PROFILER_EVENT_DEFINITION_ID">The profiler event definition id to get items for.</param>
        /// <param name="owner">The owner of this entity.</param>
        /// <returns>A collection of Trace.</returns>
        internal static EntityCollection<Trace> GetDataByEventDefinitionId(Guid PROFILER_EVENT_DEFINITION_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<Trace>(Trace.TableAdapter.GetDataByEventDefinitionId(PROFILER_EVENT_DEFINITION_ID), owner);
        }
        /// <summary>
        /// Gets a collection of Traces for a given SqlServer.
        /// </summary>
        /// <param name="SQL_SERVER_ID">The sql server id to get items for.</param>
        /// <param name="owner">The owner of this entity.</param>
        /// <returns>A collection of Trace.</returns>
        internal static EntityCollection<Trace> GetDataBySqlServer(Guid SQL_SERVER_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<Trace>(Trace.TableAdapter.GetDataBySqlServer(SQL_SERVER_ID), owner);
        }
        /// <summary>
        /// Gets a collection of Traces for a given User.
        /// </summary>
        /// <param name="USER_ID">The user id to get items for.</param>
        /// <param name="owner">The owner of this entity.</param>
        /// <returns>A collection of Trace.</returns>
        internal static EntityCollection<Trace> GetDataByUserId(Guid USER_ID, BaseEntity owner)
        {
            return SessionManager.GetEntityListFromDataTable<Trace>(Trace.TableAdapter.GetDataByUserId(USER_ID), owner);
        }

        /// <summary>
        /// Gets a collection of Traces Status Started.
        /// </summary>
        /// <returns>A collection of Trace.</returns>
        public static EntityCollection<Trace> GetStartedTraces()
        {
            // This returns only the traces that the adapter's GetStartedTraces query selects.
            return SessionManager.GetEntityListFromDataTable<Trace>(Trace.TableAdapter.GetStartedTraces(), null);
        }
    }
}
