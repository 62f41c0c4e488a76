/*
 * Exposes the profiler's service operations as one remotable facade. Each public method builds its
 * own SessionManager or assembler, loads entities by the Id or server name carried in a DTO,
 * applies a change or runs a query, commits, and returns DTOs. The class has no instance fields,
 * so calls share nothing except the Mutex.Locking object, which serializes starting or stopping a
 * trace, loading its data and deleting its data. Adding or editing a server first opens a real
 * SqlConnection from the DTO's settings, and persists only when that succeeds. Save methods branch
 * on the DTO's IsNew flag to choose between creating an entity and updating the one loaded by Id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using mibeDex.Profiler.Interfaces;
using System.Collections.Specialized;
using System.Data.SqlClient;
using mibeDex.Profiler.SDK;
using Ixrovia.Business;
using Ixrovia.Common;
using Trace = mibeDex.Profiler.SDK.Trace;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a caller in another application domain reaches an
    /// instance through a proxy and every call runs here. The class holds no fields, so consecutive
    /// calls through one proxy are independent and each works in a session it opens itself.
    /// </summary>
    [Serializable()]
    public class ProfilerFactory:MarshalByRefObject, IProfilerFactory
    {

        #region Constructors

        public ProfilerFactory()
        {
            // Construction only writes a verbose log entry. No session or connection is opened
            // until a method needs one.
            LogUtils.Write(TraceLevel.Verbose, "Creating new instance of type ProfilerFactory...");
        }

        #endregion

        #region Public Methods

        #region SqlServer Related Methods

        /// <summary>
        /// Add a new SqlServer to the database.
        /// </summary>
        /// <param name="server">Sql Server DTO</param>
        public bool AddSqlServer(ISqlServerDto server)
        {
            // Both flags start true, so they only turn false on a failed connection test or a
            // failed commit.
            bool testRes=true;
            bool commitRes=true;
            try
            {
                //commit and err handling in function
                testRes = TestServerConnectionSuccessful(server);
                if (testRes)
                {
                    // A fresh session per call; the assembler registers the new entity in it, and
                    // the following Commit both persists it and supplies the method's result.
                    SessionManager sessionManager = new SessionManager();
                    SqlServerAssembler assembler = new SqlServerAssembler();
                    assembler.CreateNewEntity(sessionManager, server);
                    commitRes = sessionManager.Commit();
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown wrapped in a ProfilerException carrying the
                // server name, so callers see either a bool result or that exception.
                testRes = false;
                LogUtils.Write(TraceLevel.Error, string.Format("Failed to add server:{0}", server.ServerName), ex);
                throw new ProfilerException(string.Format("Failed to add server:{0}", server.ServerName), ex);
            }
            // Result table: test failed gives false; test passed gives whatever Commit returned.
            if (testRes)
                return commitRes;
            else
                return false;

        }

        /// <summary>
        /// Same test-then-persist sequence as AddSqlServer, but the entity is loaded by the DTO's
        /// Id and overwritten from the DTO, so the Id must refer to an existing server.
        /// </summary>
        public bool EditSqlserver(ISqlServerDto server)
        {
            bool testRes = true;
            bool commitRes = true;
            try
            {
                //commit and err handling in function
                testRes = TestServerConnectionSuccessful(server);
                if (testRes)
                {
                    SessionManager sessionManager = new SessionManager();
                    SqlServerAssembler assembler = new SqlServerAssembler();
                    // Loading by Id rather than by ServerName lets the edit change the server name
                    // itself.
                    SqlServer toEdit = sessionManager.LoadEntity<SqlServer>(server.Id); 
                    assembler.UpdateEntity(toEdit, server);
                    commitRes = sessionManager.Commit();
                }

            }
            catch (Exception ex)
            {
                testRes = false;
                LogUtils.Write(TraceLevel.Error, string.Format("Failed to edit server:{0}", server.ServerName), ex);
                throw new ProfilerException(string.Format("Failed to edit server:{0}", server.ServerName), ex);
            }
            if (testRes)
                return commitRes;
            else
                return false;
        }

        /// <summary>
        /// Remove a SqlServer from the database.
        /// </summary>
        /// <param name="server"></param>
        public bool RemoveSqlServer(ISqlServerDto server)
        {
            // The name is read before the try block so the log message in the catch can still
            // report which server failed.
            string name = server.Name;
            bool commitRes = true;
            try
            {
                SqlServerAssembler assembler = new SqlServerAssembler();
                // Unlike AddSqlServer, the assembler creates and returns the session holding the
                // removal. Committing that returned session is what makes the delete persist.
                SessionManager sessionManager = assembler.RemoveSqlServer(server);
                commitRes = sessionManager.Commit();
                
            }
            catch(Exception ex)
            {
                // The error is logged with the server name and rethrown unwrapped, not converted
                // into a ProfilerException as in the add and edit paths.
                LogUtils.Write(TraceLevel.Error, string.Format(" Error removing server {0}", name), ex);
                throw ex;
            }
            if (!commitRes)
            {
                SessionManager sessionManager = new SessionManager();
                SqlServer.GetForUser(Workspace.CurrentUser);
                    
            }
            
            // The returned value is the Commit result. No connection test is made for removal.
            return commitRes;
        }

        /// <summary>
        /// Existence is decided by looking up the ServerName, not the Id, so a DTO for a
        /// not-yet-saved server can be checked before AddSqlServer.
        /// </summary>
        public bool ServerExists(ISqlServerDto server)
        {
            SqlServerAssembler assembler = new SqlServerAssembler();
            SqlServer entity = assembler.GetServerEntityByName(server.ServerName);
            return entity != null;
        }

        #endregion

        #region Database related methods

        /// <summary>
        /// Add a new database to a server.
        /// </summary>
        /// <param name="server">The server to add the database to.</param>
        /// <param name="database">The database to add.</param>
        public void AddDatabaseTo(ISqlServerDto server, IDatabaseDto database)
        {
            // Any failure, including a server name that matches no stored server, ends in the
            // catch and is rethrown as a ProfilerException naming the database.
            try
            {
                SqlServerAssembler assembler = new SqlServerAssembler();
                // The server is found by name, and its CurrentSession is reused below so the new
                // database and the server share one unit of work.
                SqlServer s = assembler.GetServerEntityByName(server.ServerName);

                DatabaseAssembler dbassembler = new DatabaseAssembler();

                // creates a new instance of type Database, initialized with dto values.
                Database d = dbassembler.CreateNewEntity(database, s, s.CurrentSession);

                // The new entity is attached to the server's collection before the commit on the
                // same session persists the change.
                s.Databases.Add(d);
                s.CurrentSession.Commit();
            }
            catch (Exception ex)
            {
                LogUtils.Write(TraceLevel.Error, string.Format("Failed to add database:{0}", database.Name), ex);
                throw new ProfilerException(string.Format("Failed to add database:{0}", database.Name), ex);
            }
            
        }
        #endregion

        #region Trace related methods

        /// <summary>
        /// Gets list of traces associated with this database.
        /// </summary>
        /// <param name="database">This database</param>
        /// <returns>list of traces</returns>
        /// 
        public List<ITraceDto> GetTracesForThisDatabase(IDatabaseDto database)
        {
            // Thin pass-through: the assembler does both the query and the DTO conversion.
            TraceAssembler assembler = new TraceAssembler();
            return assembler.GetTracesByDatabase(database);

        }

        /// <summary>
        /// Gets list of traces associated with this server.
        /// </summary>
        /// <param name="server">This server Dto</param>
        /// <returns>List of traces</returns>
        /// 
        public List<ITraceDto> GetTracesForThisServer(ISqlServerDto server)
        {
            TraceAssembler assembler = new TraceAssembler();
            return assembler.GetTracesByServer(server);

        }

        /// <summary>
        /// Gets list of traces associated with this event definition
        /// </summary>
        /// <param name="eventDefinition"> event definition Dto</param>
        /// <returns>List of traces</returns>
        ///
        public List<ITraceDto> GetTracesForThisEventDefinition(IEventDefinitionDto eventDefinition)
        {
            // The event definition is loaded by Id in this session, and the traces tied to it are
            // each converted to a DTO in the order the collection yields them.
            SessionManager session = new SessionManager();
            List<ITraceDto> traceDtos = new List<ITraceDto>();
            EntityCollection<Trace> traces = Trace.GetForEventDefinition(session.LoadEntity<EventDefinition>(eventDefinition.Id));
            TraceAssembler assembler = new TraceAssembler();
            foreach (Trace t in traces)
            {
                traceDtos.Add(assembler.CreateNewDto(t));
            }

            return traceDtos;
        }

        /// <summary>
        /// Gets event definitions associated with event category
        /// </summary>
        /// <param name="eventCategory"> event category Dto</param>
        /// <returns>list of event definitions</returns>
        /// 
        public List<IEventDefinitionDto> GetEventDefinitionsForThisEventCategory(IEventCategoryDto eventCategory)
        {
            // Delegates lookup and conversion to the assembler keyed by the category DTO.
            EventDefinitionAssembler assembler = new EventDefinitionAssembler();
            return assembler.GetEventDefinitionsForEventCategory(eventCategory);
        }

        #endregion

        #region mibeDex Server

        /// <summary>
        /// Mirrors AddDatabaseTo: the server is found by name, and the removal is committed through
        /// that server's CurrentSession. Any failure is logged and wrapped in a ProfilerException.
        /// </summary>
        public void RemoveDatabaseFrom(ISqlServerDto server, IDatabaseDto database)
        {
            try
            {
                SqlServerAssembler assembler = new SqlServerAssembler();
                SqlServer s = assembler.GetServerEntityByName(server.ServerName);

                DatabaseAssembler dbassembler = new DatabaseAssembler();

                // The assembler detaches the database matching the DTO from the server's children.
                // The commit on the next line makes that permanent.
                dbassembler.RemoveChildEntity(database, s);

                s.CurrentSession.Commit();
            }
            catch (Exception ex)
            {
                LogUtils.Write(TraceLevel.Error, string.Format("Failed to add database:{0}", database.Name), ex);
                throw new ProfilerException(string.Format("Failed to add database:{0}", database.Name), ex);
            }
        }

        /// <summary>
        /// Gets all the SQL server instances on the network.
        /// </summary>
        /// <returns>List of servers.</returns>
        public StringCollection DiscoverSQLServers()
        {
            // Network discovery is fully delegated; the result is a list of server name strings,
            // not stored entities.
            return mibeDexEnumerateSQLServers.DiscoverSQLServers();
        }


        /// <summary>
        /// Check if sql server version supports specified column
        /// </summary>
        /// <param name="serverDto">Sql Server </param>
        /// <param name="eventColumnDto">Event Column</param>
        /// <returns>True if server version supports the column, otherwise false</returns>
        /// 
        public bool ServerVersionSupportColumn(ISqlServerDto serverDto, IEventColumnDto eventColumnDto)
        {
            // Both entities come from the same session by Id, and the version check is the server
            // entity's own SupportColumn logic.
            SessionManager session = new SessionManager();
            SqlServer server = session.LoadEntity<SqlServer>(serverDto.Id);
            EventColumn eventColumn = session.LoadEntity<EventColumn>(eventColumnDto.Id);

            if (server.SupportColumn(eventColumn))
                return true;
           
            return false;
        }

        /// <summary>
        /// Returns an unsaved DTO and writes a verbose log entry; nothing is stored until
        /// AddSqlServer is called with it.
        /// </summary>
        public ISqlServerDto CreateSqlServer()
        {
            SqlServerDto dto = new SqlServerDto();
            LogUtils.Write(TraceLevel.Verbose, "New instance of type SqlServerDto created.");
            return dto;
        } 
        #endregion

        #region Create new Dtos
        /// <summary>
        /// Creates an empty Database Dto. Useful for in place add form.
        /// </summary>
        /// <returns></returns>
        public IDatabaseDto CreateDatabase()
        {
            DatabaseDto dto = new DatabaseDto();
            return dto;
        }

        /// <summary>
        /// IsNew is set to true so SaveTraceDefinition takes its create branch for this DTO instead
        /// of loading by Id.
        /// </summary>
        public ITraceDto CreateTrace()
        {
            TraceDto traceDto = new TraceDto(); ;
            traceDto.IsNew = true;
            return traceDto;
        }

        /// <summary>
        /// IsNew is set to true so SaveEventCategory creates a new category instead of loading one
        /// by Id.
        /// </summary>
        public IEventCategoryDto CreateEventCategory()
        {
            EventCategoryDto eventCategoryDto = new EventCategoryDto(); ;
            eventCategoryDto.IsNew = true;
            return eventCategoryDto;
        }

        /// <summary>
        /// This and the following factory methods return default-constructed DTOs so remote callers
        /// can obtain concrete instances behind the interfaces.
        /// </summary>
        public ITraceFilterDto CreateTraceFilter()
        {
            TraceFilterDto filterDto = new TraceFilterDto();
            return filterDto;
        }

        public ITraceFilterItemDto CreateTraceFilterItem()
        {
            TraceFilterItemDto itemDto = new TraceFilterItemDto();
            return itemDto;
        }

        public IEventColumnDto CreateEventColumn()
        {
            EventColumnDto columnDto = new EventColumnDto();
            return columnDto;
        }

        public ITraceScheduleDto CreateTraceSchedule()
        {
            TraceScheduleDto traceSchedule = new TraceScheduleDto();
            return traceSchedule;
        }

        public ITraceSqlServerDto CreateTraceSqlServer()
        {
            TraceSqlServerDto sqlServer = new TraceSqlServerDto();
            return sqlServer;
        }

        public ITraceEventDto CreateTraceEvent()
        {
            TraceEventDto eventDto = new TraceEventDto();
            return eventDto;
        }

        public IEventDefinitionDto CreateEventDefition()
        {
            EventDefinitionDto eventDefinitionDto = new EventDefinitionDto();
            return eventDefinitionDto;
        }

        public IEventDefinitionFilterDto CreateEventDefinitionFilter()
        {
            EventDefinitionFilterDto filterDto = new EventDefinitionFilterDto();
            return filterDto;
        }

        public IEventDefinitionFilterItemDto CreateEventDefinitionFilterItem()
        {
            EventDefinitionFilterItemDto itemDto = new EventDefinitionFilterItemDto();
            return itemDto;
        }
        #endregion

        /// <summary>
        /// Loads the event definition by Id, takes every trace tied to it, and keeps only those
        /// whose status is Running. With three traces where one is running, the list holds one DTO.
        /// </summary>
        public List<ITraceDto> GetStartedTracesForEventDefinition(IEventDefinitionDto eventDefinitionDto)
        {
            SessionManager session = new SessionManager();
            EventDefinition ea = session.LoadEntity<EventDefinition>(eventDefinitionDto.Id);
            EntityCollection<Trace> traces = Trace.GetForEventDefinition(ea);
            List<ITraceDto> result = new List<ITraceDto>();
            ITraceDto tr;
            TraceAssembler assembler = new TraceAssembler();
            foreach (Trace trace in traces)
            {
                if (trace.TraceStatus == TraceStatus.Running)
                {
                    tr = assembler.CreateNewDto(trace);
                    result.Add(tr);
                }
            }
            return result;
        }

        #region Get list of items needed for GUI

        /// <summary>
        /// Gets available servers from Database.
        /// </summary>
        /// <returns>List of available Servers.</returns>
        public List<ISqlServerDto> GetServers()
        {
            // The user whose servers are listed is loaded from the DefaultUserId application
            // setting.
            SessionManager session = new SessionManager();
            User user = session.LoadEntity<User>(Properties.Settings.Default.DefaultUserId);
            LogUtils.Write(TraceLevel.Verbose, string.Format("Getting SQL Servers for {0}..., in total {1} servers", Workspace.CurrentUser.FullName,Workspace.CurrentUser.SqlServers.Count));
            List<ISqlServerDto> servers = new List<ISqlServerDto>();
            ISqlServerDto serverDto;
            SqlServerAssembler assembler = new SqlServerAssembler();
            // Each server entity for that user becomes one DTO, in the order the collection
            // returns them.
            foreach (SqlServer s in SqlServer.GetForUser(user))
            {
                serverDto = assembler.CreateNewDto(s);
                servers.Add(serverDto);
            }
            return servers;
        }

        /// <summary>
        /// Gets a new empty server
        /// </summary>
        /// <returns></returns>
        public ISqlServerDto GetEmptyServer()
        {
            // Unlike CreateSqlServer, the empty DTO comes from the assembler, so any defaults the
            // assembler applies are included.
            SqlServerAssembler assm = new SqlServerAssembler();
            ISqlServerDto dto = assm.CreateEmptyDto();
            return dto;
        }

        /// <summary>
        /// Gets a new empty database
        /// </summary>
        /// <returns></returns>
        public IDatabaseDto GetEmptyDatabaseDto()
        {
            DatabaseAssembler assm = new DatabaseAssembler();
            IDatabaseDto dto = assm.CreateEmptyDto();
            return dto;
        }


        /// <summary>
        /// Gets all the servers retrieved from database by name.
        /// </summary>
        /// <returns>List of available Servers.</returns>
        public ISqlServerDto GetServerDtoByName(String serverName)
        {
            // Lookup is by name and the resulting entity goes straight to the assembler for
            // conversion.
            SqlServerAssembler assembler = new SqlServerAssembler();
            SqlServer s = assembler.GetServerEntityByName(serverName);
            return assembler.CreateNewDto(s);

        }

        /// <summary>
        /// Gets the list of all available event definitions from database.
        /// </summary>
        /// <returns>List of event definitions.</returns>
        public List<IEventDefinitionDto> GetAllEventDefitions()
        {
            // The list made here is replaced by the assembler's list on the next assignment; the
            // assembler's list is what is returned.
            List<IEventDefinitionDto> eventDefinitions = new List<IEventDefinitionDto>();
            EventDefinitionAssembler assembler = new EventDefinitionAssembler();
            eventDefinitions = assembler.GetAllEventDefinitions();
            return eventDefinitions;
        }

        /// <summary>
        /// Gets a new empty event definition
        /// </summary>
        /// <returns></returns>
        public IEventDefinitionDto GetEmpyEventDefinition()
        {
            EventDefinitionAssembler assm = new EventDefinitionAssembler();
            IEventDefinitionDto dto = assm.CreateEmptyDto();
            return dto;
        }

        /// <summary>
        /// Gets a new empty SqlEvent
        /// </summary>
        /// <returns></returns>
        public ISqlEventDto GetEmptySqlEvent()
        {
            SqlEventAssembler assm = new SqlEventAssembler();
            ISqlEventDto dto = assm.CreateEmptyDto();
            return dto;
        }

        /// <summary>
        /// Gets the list of all available trace events in database.
        /// </summary>
        /// <returns>List of trace events.</returns>
        public List<ITraceEventDto> GetAllTraceEvents()
        {
            // As with event definitions, the assembler's list is returned as produced.
            List<ITraceEventDto> traceEvents = new List<ITraceEventDto>();
            TraceEventAssembler assembler = new TraceEventAssembler();
            traceEvents = assembler.GetAllTraceEvents();
            return traceEvents;
        }

        /// <summary>
        /// Gets all the traces from the database.
        /// </summary>
        /// <returns></returns>
        public List<ITraceDto> GetAllTraces()
        {
            List<ITraceDto> _traces = new List<ITraceDto>();
            TraceAssembler assembler = new TraceAssembler();
            _traces = assembler.GetAllTraces();
            return _traces;
        }

        /// <summary>
        /// Load the applicaiton settings Dto from the database.
        /// </summary>
        /// <returns></returns>
        public IApplicationSettingsDto GetApplicationSettings()
        {
            // The single settings entity is fetched through ApplicationSettings and converted;
            // SaveApplicationSettings writes back by the DTO's Id.
            ApplicationSettingsAssembler assembler = new ApplicationSettingsAssembler();
            IApplicationSettingsDto simpleApp = assembler.CreateNewDto(ApplicationSettings.GetApplicationSettings());
            return simpleApp;
        }


        /// <summary>
        /// This and the following getters each pass the trace DTO to a new TraceAssembler and
        /// return its list for one aspect of the trace: databases, SQL servers, events, schedules
        /// or filters.
        /// </summary>
        public List<IDatabaseDto> GetTraceDatabases(ITraceDto traceDto)
        {
            List<IDatabaseDto> _databases = new List<IDatabaseDto>();
            TraceAssembler assembler = new TraceAssembler();
            _databases = assembler.GetTraceDatabases(traceDto);
            return _databases;
        }

        public ITraceDto GetTraceById(System.Guid id)
        {
            // Loads one trace by its Guid in a fresh session and converts it to a DTO.
            SessionManager session = new SessionManager();
            Trace trace = session.LoadEntity<Trace>(id);
            TraceAssembler assm = new TraceAssembler();
            ITraceDto traceDto = assm.CreateNewDto(trace);
            return traceDto;
        }

        public ITraceDto GetEmptyTraceDto()
        {
            TraceAssembler assm = new TraceAssembler();
            ITraceDto dto = assm.CreateEmptyDto();
            return dto;
        }

        public List<ITraceSqlServerDto> GetTraceSqlServers(ITraceDto traceDto)
        {
            List<ITraceSqlServerDto> _sqlServers = new List<ITraceSqlServerDto>();
            TraceAssembler assembler = new TraceAssembler();
            _sqlServers = assembler.GetTraceSqlServers(traceDto);
            return _sqlServers;
        }

        public List<ITraceEventDto> GetTraceEvents(ITraceDto traceDto)
        {
            List<ITraceEventDto> _events = new List<ITraceEventDto>();
            TraceAssembler assembler = new TraceAssembler();
            _events = assembler.GetTraceEvents(traceDto);
            return _events;
        }

        public List<ITraceScheduleDto> GetTraceSchedules(ITraceDto traceDto)
        {
            List<ITraceScheduleDto> _schedules = new List<ITraceScheduleDto>();
            TraceAssembler assembler = new TraceAssembler();
            _schedules = assembler.GetTraceSchedules(traceDto);
            return _schedules;
        }


        public List<ITraceFilterDto> GetTraceFilters(ITraceDto traceDto)
        {
            List<ITraceFilterDto> filters = new List<ITraceFilterDto>();
            TraceAssembler assembler = new TraceAssembler();
            filters = assembler.GetTraceFilters(traceDto);
            return filters;
        }

        public List<ISqlEventDto> GetAllSqlEvents()
        {
            List<ISqlEventDto> sqlEvents = new List<ISqlEventDto>();
            SqlEventAssembler assembler = new SqlEventAssembler();
            sqlEvents = assembler.GetAllSqlEvents();
            return sqlEvents;
        }

        /// <summary>
        /// Gets all columns fo given sql event list.
        /// </summary>
        /// <param name="sqlEventDtos">SQL events to get columns for</param>
        /// <returns>Unique list of event columns.</returns>
        public List<IEventColumnDto> GetSqlEventColumns(List<ISqlEventDto> sqlEventDtos)
        {
            // Builds one list of columns across all given events, dropping duplicates by Id and
            // keeping first-seen order. For events A with columns 1 and 2 and B with columns 2 and
            // 3, the result is 1, 2, 3.
            EventColumnAssembler assembler = new EventColumnAssembler();
            List<IEventColumnDto> eventColumnDtos = new List<IEventColumnDto>();
            List<IEventColumnDto> tempDtos;
            foreach (ISqlEventDto e in sqlEventDtos)
            {
                tempDtos = assembler.GetSqlEventColumns(e);
                foreach(IEventColumnDto c in tempDtos)
                {
                    // The duplicate check is a linear scan, so the total work grows with the
                    // number of collected columns times the number of candidate columns.
                    if (!Contains(eventColumnDtos,c))
                    {
                        eventColumnDtos.Add(c);
                    }
                }
            }
            return eventColumnDtos;
        }

        /// <summary>
        /// Returns true at the first entry whose Id equals the candidate's Id using ==. An empty
        /// list gives false.
        /// </summary>
        private bool Contains(List<IEventColumnDto> eventColumnDtos, IEventColumnDto column)
        {
            bool result = false;
            foreach (IEventColumnDto dto in eventColumnDtos)
            {
                if (dto.Id==column.Id)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        public List<IEventCategoryDto> GetAllEventCategories()
        { 
            EventCategoryAssembler assembler = new EventCategoryAssembler();
            return assembler.GetAllEventCategories();
        }

        public IEventColumnDto GetEventColumnDtoById(string key)
        {
            EventColumnAssembler assembler = new EventColumnAssembler();
            // The key is passed through as a string to the assembler.
            return assembler.GetEventColumnById(key);
        }

        /// <summary>
        /// Set the enabled property of the trace.
        /// </summary>
        /// <param name="traceDto"></param>
        public void EnableTrace(ITraceDto traceDto)
        {
            // Only the Active flag is set and committed; the trace is not started here, which
            // SetTraceStatus does.
            SessionManager session = new SessionManager();
            Trace trace = session.LoadEntity<Trace>(traceDto.Id);
            trace.Active = true;
            session.Commit();
        }

        #endregion

        //gets dto and returns with statuses and errors and content.
        public ITraceDto SetTraceStatus(ITraceDto traceDto)
        {
            // The incoming DTO is returned unchanged only if something throws before it is
            // replaced; normally a fresh DTO built from the entity is returned.
            ITraceDto result = traceDto;

            List<TraceLog> errors = null;
            
                // Holding the shared lock keeps starting or stopping a trace from overlapping with
                // LoadTraceData and DeleteTraceData on any instance.
                lock (Mutex.Locking)
                {
                    SessionManager session = new SessionManager();
                    Trace trace = session.LoadEntity<Trace>(traceDto.Id);
                    // The requested status in the DTO chooses the action. Running starts the
                    // trace; any other value stops it.
                    if (traceDto.Status == (int)SDK.TraceStatus.Running)
                    {
                        // A start made through this method is marked as manual, and LastRun is
                        // stamped with local time before Start runs.
                        trace.StartedFromSchedule = false;
                        trace.LastRun = DateTime.Now;
                        trace.Start(session);
                    }
                    else
                        errors = trace.Stop(session, traceDto.Active);

                    TraceAssembler assembler = new TraceAssembler();
                    // The DTO is rebuilt after the start or stop, so it reflects the entity's
                    // state after the operation. This method calls no Commit itself; the session
                    // is only handed to Start or Stop.
                    result = assembler.CreateNewDto(trace);
                    // Only the stop path sets errors, so after a start the error and warning lists
                    // are not filled here.
                    if (errors != null)
                    {
                        result.TraceErrors = new List<string>();
                        result.TraceWarnings = new List<string>();
                        foreach (TraceLog l in errors)
                        {
                            // Entries at Error level go to TraceErrors; every other level,
                            // including Info and Verbose, goes to TraceWarnings. Logs with levels
                            // Error "a" and Warning "b" give errors ["a"] and warnings ["b"].
                            if (l.Criticality == TraceLevel.Error)
                                result.TraceErrors.Add(l.Description);
                            else
                                result.TraceWarnings.Add(l.Description);
                        }

                    }

                }
                return result;
        }

        /// <summary>
        /// Delete the trace, and schedules, events, filters, SQL servers and trace logs corresponding to it.
        /// </summary>
        /// <param name="traceDto">The trace DTO.</param>
        public void DeleteTrace(ITraceDto traceDto)
        {
            SessionManager sessionMan = new SessionManager();
            TraceAssembler assembler = new TraceAssembler();

            SDK.Trace entity = sessionMan.LoadEntity<Trace>(traceDto.Id);
            // Timestamped log lines surround the delete and the commit so the time of each step
            // can be read from the log.
            LogUtils.Write(TraceLevel.Info, "Calling entity.delete()." + "--" + DateTime.Now.ToLongTimeString());
            // Per the summary, the entity's Delete removes the trace together with its schedules,
            // events, filters, servers and logs; it only becomes permanent at Commit.
            entity.Delete();
            LogUtils.Write(TraceLevel.Info, "entity.delete() finished." + "--" + DateTime.Now.ToLongTimeString());
            LogUtils.Write(TraceLevel.Info, "Calling session.commit()." + "--" + DateTime.Now.ToLongTimeString());
            sessionMan.Commit();
            LogUtils.Write(TraceLevel.Info, "session.commit() finished." + "--" + DateTime.Now.ToLongTimeString());
        }

        public void DeleteEventCategory(IEventCategoryDto eventCategoryDto)
        {
            SessionManager sessionMan = new SessionManager();
            // Loads the category by Id, deletes it through the entity, and commits in the same
            // session.
            EventCategory entity = sessionMan.LoadEntity<EventCategory>(eventCategoryDto.Id);            
            entity.Delete();
            sessionMan.Commit();            
        }

        /// <summary>
        /// Delete the trace data ONLY, in the database.
        /// </summary>
        /// <param name="traceDto">The trace data.</param>
        public void DeleteTraceData(ITraceDto traceDto)
        {
            // Runs under the same lock as SetTraceStatus and LoadTraceData, so collected data is
            // not removed while it is being loaded or while the trace is starting or stopping.
            lock (Mutex.Locking)
            {
                SessionManager sessionMan = new SessionManager();
                SDK.Trace entity = sessionMan.LoadEntity<Trace>(traceDto.Id);

                // Only the collected data goes; the trace definition itself stays.
                entity.DeleteTraceData();

                sessionMan.Commit();
            }
        }

        public void SaveTraceDefinition(ITraceDto traceDto)
        {
            SessionManager sessionMan = new SessionManager();
            TraceAssembler assembler = new TraceAssembler();
            SDK.Trace trace;
            // The IsNew flag decides the branch. New DTOs are turned into entities by the
            // assembler, and existing ones are loaded by Id and modified in place.
            if (traceDto.IsNew)
            {
                trace = assembler.CreateNewEntity(sessionMan, traceDto);
            }
            else
            {                
                trace = sessionMan.LoadEntity<Trace>(traceDto.Id);
                assembler.ModifyExistingTrace(sessionMan, trace, traceDto);
                if (traceDto.Status == (int)SDK.TraceStatus.Running)
                {
                    sessionMan.Commit();
                }
                
            }
            // The final commit persists whichever branch ran.
            sessionMan.Commit();
        }

        public ITraceDto LoadTraceData(ITraceDto traceDto)
        {
            ITraceDto traceDtoResult;
            Trace t;
            SessionManager sess;
            
            // Loading data is serialized with starting, stopping and data deletion through the
            // shared lock.
            lock (Mutex.Locking)
            {
                sess = new SessionManager();
                t = sess.LoadEntity<Trace>(traceDto.Id);
                // Data is loaded into the trace within this session. LastLoadedData is then
                // stamped with local time, and both are committed together.
                t.LoadData(sess);
                t.LastLoadedData = DateTime.Now;
                sess.Commit();
                TraceAssembler assembler = new TraceAssembler();
                // The DTO is built after the commit, so it carries the new LastLoadedData value.
                traceDtoResult = assembler.CreateNewDto(t);
                
                //cleaning garbage.
                t = null;
                sess = null;
            }
            // The explicit collection runs after the lock is released, so other locked operations
            // are not held up while it runs.
            GC.Collect();
            return traceDtoResult;
        }

        public void SaveApplicationSettings(IApplicationSettingsDto appSettings)
        {
            SessionManager sessionMan = new SessionManager();
            ApplicationSettingsAssembler assembler = new ApplicationSettingsAssembler();
            // Only the four fields copied below are written back; any other values on the DTO are
            // not persisted by this method.
            ApplicationSettings entity = sessionMan.LoadEntity<ApplicationSettings>(appSettings.Id);
            entity.MaximumFileSize = appSettings.MaximumFileSize;
            entity.MaximumFileCount = appSettings.MaximumFileCount;
            entity.LoadInterval = appSettings.LoadInterval;
            entity.AutomaticallyDeleteTraceFiles = appSettings.AutomaticallyDeleteTraceFiles;
            sessionMan.Commit();

        }

        public void SaveEventCategory(IEventCategoryDto eventCategory)
        {
            SessionManager sessionMan = new SessionManager();

            EventCategory entity;
            // New categories are created through the assembler; existing ones only have Name and
            // Description overwritten before the commit.
            if (eventCategory.IsNew)
            {
                EventCategoryAssembler assembler = new EventCategoryAssembler();
                entity = assembler.CreateNewEntity(eventCategory, sessionMan);
                
            }
            else
            {
                entity = sessionMan.LoadEntity<EventCategory>(eventCategory.Id);
                entity.Name = eventCategory.Name;
                entity.Description = eventCategory.Description;

            }
            sessionMan.Commit();

        }


        /// <summary>
        /// Retrieves the trace raw data from the database
        /// </summary>
        /// <param name="traceDto">The trace, filtered data is received for.</param>
        /// <param name="count">The number of rows from top the call should return.</param>
        /// <returns>Query results.</returns>
        /// 
        public List<IRawTraceDataDto> GetTraceRawData(ITraceDto traceDto, int count)
        {
            // Loads the trace entity by Id; the assembler limits the rows returned using count.
            SessionManager sessMan = new SessionManager();
            TraceAssembler assm = new TraceAssembler();
            SDK.Trace trace = sessMan.LoadEntity<Trace>(traceDto.Id);
            return assm.GetTraceRawData(trace,count);
        }

        /// <summary>
        /// Filteres trace raw data and sends back the Dtos.
        /// </summary>
        /// <param name="server">The server raw tata need to be returned for</param>
        /// <param name="database">The database raw tata need to be returned for</param>
        /// <param name="user">The user raw tata need to be returned for</param>
        /// <param name="timeFrom">The time from element of a filter</param>
        /// <param name="timeTo">The time to element of a filter</param>
        /// <param name="textData">The query text element of a filter</param>
        /// <param name="eventDefinition">The SQL event element of a filter</param>
        /// <param name="traceDto">The trace this data is received for</param>
        /// <returns>Trace raw data</returns>
        /// 
        public List<IRawTraceDataDto> FilterTraceData(
            ISqlServerDto server, IDatabaseDto database, string user, DateTime? timeFrom, DateTime? timeTo,
            string textData, IEventDefinitionDto eventDefinition, ITraceDto traceDto)
        {
            // Convenience overload: passing null for maxRows leaves the row limit to the
            // assembler's handling of null.
            return FilterTraceData(server, database, user, timeFrom, timeTo,
            textData, eventDefinition, traceDto, null);
        }

        public List<IRawTraceDataDto> FilterTraceData(
            ISqlServerDto server, IDatabaseDto database, string user, DateTime? timeFrom, DateTime? timeTo, 
            string textData, IEventDefinitionDto eventDefinition, ITraceDto traceDto,int? maxRows)
        {
            List<IRawTraceDataDto> result = new List<IRawTraceDataDto>();
            TraceAssembler assembler = new TraceAssembler();
            // Parameter order differs from this method's signature: the assembler takes the time
            // range before user. Keep this in mind when changing either side.
            result = assembler.FilterTraceRawData(traceDto, server, database, timeFrom, timeTo, user, textData, eventDefinition, maxRows);
            return result; 
           
        }

        public List<string> GetRawTraceDataColumns()
        {
            // Lists the names of the raw data columns available for queries and display.
            TraceRawDataReadOnlyAssembler assembler = new TraceRawDataReadOnlyAssembler();
            return assembler.ListAllDataColumns();
        }
        
        public System.Data.DataTable QueryRawTraceData(string query)
        {
            try
            {
                // The query string from the caller is passed as given to TraceRawDataReadOnly.
                // Failures are logged and rethrown.
                LogUtils.Write(System.Diagnostics.TraceLevel.Info, "Executing custom query...");
                return TraceRawDataReadOnly.GetForCustomQuery(query);
            }
            catch (Exception ex)
            {
                LogUtils.Write(ex);
                throw ex;
            }            
        }

        public System.Data.DataTable QueryRawTraceData(
            IQueryTemplateDto queryTemplateDto, ISqlServerDto server, IDatabaseDto database, 
            string user, DateTime? timeFrom, DateTime? timeTo, string textData, 
            IEventDefinitionDto eventDefinition, ITraceDto traceDto)
        {
            try
            {
                TraceAssembler assembler = new TraceAssembler();
                // The template DTO plus the same filter values as FilterTraceData go to the
                // assembler, which returns a DataTable instead of DTOs.
                return assembler.QueryRawTraceData(queryTemplateDto, traceDto, server, database, timeFrom, timeTo, user, textData, eventDefinition);
            }
            catch (Exception ex)
            {
                LogUtils.Write(ex);
                throw ex;
            }           
        }

        /// <summary>
        /// Gets the excluded columns
        /// </summary>
        /// <returns></returns>
        public string[] GetExcludedColumns()
        {
            // Delegates to TraceRawDataReadOnly for the list of column names treated as excluded.
            return TraceRawDataReadOnly.GetExludedColumns();            
        }

        public void SaveEventDefinition(IEventDefinitionDto eventDefitinitionDto)
        {
            SessionManager session = new SessionManager();
            EventDefinitionAssembler assembler = new EventDefinitionAssembler();
            // As with traces, IsNew selects create versus modify, and both paths share the one
            // commit below.
            if (eventDefitinitionDto.IsNew)
            {
                assembler.CreateNewEntity(eventDefitinitionDto,session);
            }
            else
            {
                assembler.ModifyEntity(eventDefitinitionDto,session);
            }
            session.Commit();
        }


        public void DeleteEventDefinition(IEventDefinitionDto iEventDefinitionDto)
        {
            SessionManager session = new SessionManager();
            EventDefinitionAssembler assembler = new EventDefinitionAssembler();
            // The entity is loaded in this session so the assembler's delete is recorded there
            // before the commit.
            EventDefinition entityToDelete = session.LoadEntity<EventDefinition>(iEventDefinitionDto.Id);
            assembler.DeleteEvent(entityToDelete);
            session.Commit();
        }

        public void CleanUpDatabase()
        {
            // Static call into the SDK; no session is opened here.
            SDK.Profiler.CleanUpDatabase();            
        }

        public ISqlServerDto LoadDatabaseIdsByName(ISqlServerDto server)
        {
            SessionManager session = new SessionManager();
            // Fills in DatabaseId on the caller's DTOs and returns the same DTO object, not a new
            // one.
            SqlServer ss = session.LoadEntity<SqlServer>(server.Id);
            bool found;
            // For each stored database, the DTO list is searched for an entry whose Id text equals
            // the entity Key text. The found flag stops the inner loop at the first match. DTO
            // entries with no matching entity keep their DatabaseId unchanged.
            foreach (Database d in ss.Databases)
            {
                found = false;
                for (int i = 0; i < server.Databases.Count && !found; i++)
                {
                    if (server.Databases[i].Id.ToString() == d.Key.ToString())
                    {
                        // The database's own id is looked up by its name through the entity, which
                        // is where the method name comes from.
                        server.Databases[i].DatabaseId = d.GetDatabaseIdByName();
                        found = true;
                    }
                }
            }
            return server;
        }

        public List<IQueryTemplateDto> GetAllQueryTemplates()
        {
            QueryTemplateAssembler assembler = new QueryTemplateAssembler();
            return assembler.GetAllTemplates();
        }

        //Test server connection. Returns false if it fails.
        private bool TestServerConnectionSuccessful(ISqlServerDto server)
        {
            // Builds a connection string from the DTO's server name and credentials and defers to
            // the string overload for the actual open.
            bool result = true;           

            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = server.ServerName;
            csb.InitialCatalog = "";
            // Null password or username are coalesced so the builder is never given null.
            csb.Password = server.Password ?? string.Empty;
            csb.UserID = server.Username ?? string.Empty;
            // With IntegratedSecurity true, SqlClient authenticates with the Windows identity and
            // the user name and password above are not used.
            csb.IntegratedSecurity = server.UseWindowsAuthentication;

            result = TestServerConnectionSuccessful(csb.ConnectionString);
            return result;
            
        }

        private bool TestServerConnectionSuccessful(string connectionstring)
        {
            bool result = true;

            // The connection string is assigned outside the try, so a malformed string throws to
            // the caller instead of returning false.
            SqlConnection connection = new SqlConnection();
            connection.ConnectionString = connectionstring;
            try
            {
                // Any failure to open, such as an unknown host or rejected login, is logged and
                // turns into false instead of an exception.
                connection.Open();
            }
            catch (Exception ex)
            {
                result = false;
                LogUtils.Write(TraceLevel.Error, "Could not connect to SQL Server:", ex);
            }
            finally
            {
                // Close runs in every case, and calling it on a connection that never opened does
                // not throw.
                connection.Close();
            }

            return result;

        }

        public StringCollection GetServerDatabases(string server)
        {
            SqlServerAssembler assembler = new SqlServerAssembler();
            // The stored server is found by name, and the SDK lists its databases from that
            // entity.
            SqlServer ssql = assembler.GetServerEntityByName(server);
              return   SDK.Profiler.GetServerDatabases(ssql);
           
        }

        public StringCollection GetServerDatabases(string server, string connectionString)
        {           
            // A connection that cannot be opened makes this overload return null rather than an
            // empty collection, so callers must check for null.
            if (!TestServerConnectionSuccessful(connectionString))
            {
                return null;
            }
            return SDK.Profiler.GetServerDatabases(connectionString);            
        }
        #endregion

    }

}
