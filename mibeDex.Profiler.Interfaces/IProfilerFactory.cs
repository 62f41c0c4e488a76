using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// The profiler service's remote factory (ProfilerFactory.rem): servers, databases, traces, event
    /// definitions, trace data and settings, passed as serializable Dtos.
    /// </summary>
    public interface IProfilerFactory
    {
        #region SqlServer Related Methods

        /// <summary>
        /// Add a new SqlServer to the database.
        /// </summary>
        bool AddSqlServer(ISqlServerDto server);

        /// <summary>
        /// Changes a SqlServer after testing its connection.
        /// </summary>
        bool EditSqlserver(ISqlServerDto server);

        /// <summary>
        /// Remove a SqlServer from the database.
        /// </summary>
        bool RemoveSqlServer(ISqlServerDto server);

        /// <summary>
        /// Tells whether a server of that server name is stored.
        /// </summary>
        bool ServerExists(ISqlServerDto server);

        #endregion

        #region Database related methods

        /// <summary>
        /// Add a new database to a server.
        /// </summary>
        void AddDatabaseTo(ISqlServerDto server, IDatabaseDto database);

        #endregion

        #region Trace related methods

        /// <summary>
        /// Gets list of traces associated with this database.
        /// </summary>
        List<ITraceDto> GetTracesForThisDatabase(IDatabaseDto database);

        /// <summary>
        /// Gets list of traces associated with this server.
        /// </summary>
        List<ITraceDto> GetTracesForThisServer(ISqlServerDto server);

        /// <summary>
        /// Gets list of traces associated with this event definition
        /// </summary>
        List<ITraceDto> GetTracesForThisEventDefinition(IEventDefinitionDto eventDefinition);

        /// <summary>
        /// Gets event definitions associated with event category
        /// </summary>
        List<IEventDefinitionDto> GetEventDefinitionsForThisEventCategory(IEventCategoryDto eventCategory);

        #endregion

        #region mibeDex Server

        /// <summary>
        /// Removes a database from a server.
        /// </summary>
        void RemoveDatabaseFrom(ISqlServerDto server, IDatabaseDto database);

        /// <summary>
        /// Gets all the SQL server instances on the network.
        /// </summary>
        StringCollection DiscoverSQLServers();

        /// <summary>
        /// Check if sql server version supports specified column
        /// </summary>
        bool ServerVersionSupportColumn(ISqlServerDto serverDto, IEventColumnDto eventColumnDto);

        /// <summary>
        /// Creates an empty SqlServer Dto.
        /// </summary>
        ISqlServerDto CreateSqlServer();

        #endregion

        #region Create new Dtos

        /// <summary>
        /// Creates an empty Database Dto. Useful for in place add form.
        /// </summary>
        IDatabaseDto CreateDatabase();

        /// <summary>
        /// Creates a new trace Dto.
        /// </summary>
        ITraceDto CreateTrace();

        /// <summary>
        /// Creates a new event category Dto.
        /// </summary>
        IEventCategoryDto CreateEventCategory();

        /// <summary>
        /// Creates an empty trace filter Dto.
        /// </summary>
        ITraceFilterDto CreateTraceFilter();

        /// <summary>
        /// Creates an empty trace filter item Dto.
        /// </summary>
        ITraceFilterItemDto CreateTraceFilterItem();

        /// <summary>
        /// Creates an empty event column Dto.
        /// </summary>
        IEventColumnDto CreateEventColumn();

        /// <summary>
        /// Creates an empty trace schedule Dto.
        /// </summary>
        ITraceScheduleDto CreateTraceSchedule();

        /// <summary>
        /// Creates an empty trace server Dto.
        /// </summary>
        ITraceSqlServerDto CreateTraceSqlServer();

        /// <summary>
        /// Creates an empty trace event Dto.
        /// </summary>
        ITraceEventDto CreateTraceEvent();

        /// <summary>
        /// Creates a new event definition Dto.
        /// </summary>
        IEventDefinitionDto CreateEventDefition();

        /// <summary>
        /// Creates an empty event definition filter Dto.
        /// </summary>
        IEventDefinitionFilterDto CreateEventDefinitionFilter();

        /// <summary>
        /// Creates an empty event definition filter item Dto.
        /// </summary>
        IEventDefinitionFilterItemDto CreateEventDefinitionFilterItem();

        #endregion

        #region Get list of items needed for GUI

        /// <summary>
        /// Gets the running traces that use an event definition.
        /// </summary>
        List<ITraceDto> GetStartedTracesForEventDefinition(IEventDefinitionDto eventDefinitionDto);

        /// <summary>
        /// Gets available servers from Database.
        /// </summary>
        List<ISqlServerDto> GetServers();

        /// <summary>
        /// Gets a new empty server
        /// </summary>
        ISqlServerDto GetEmptyServer();

        /// <summary>
        /// Gets a new empty database
        /// </summary>
        IDatabaseDto GetEmptyDatabaseDto();

        /// <summary>
        /// Gets all the servers retrieved from database by name.
        /// </summary>
        ISqlServerDto GetServerDtoByName(string serverName);

        /// <summary>
        /// Gets the list of all available event definitions from database.
        /// </summary>
        List<IEventDefinitionDto> GetAllEventDefitions();

        /// <summary>
        /// Gets a new empty event definition
        /// </summary>
        IEventDefinitionDto GetEmpyEventDefinition();

        /// <summary>
        /// Gets a new empty SqlEvent
        /// </summary>
        ISqlEventDto GetEmptySqlEvent();

        /// <summary>
        /// Gets the list of all available trace events in database.
        /// </summary>
        List<ITraceEventDto> GetAllTraceEvents();

        /// <summary>
        /// Gets all the traces from the database.
        /// </summary>
        List<ITraceDto> GetAllTraces();

        /// <summary>
        /// Load the applicaiton settings Dto from the database.
        /// </summary>
        IApplicationSettingsDto GetApplicationSettings();

        /// <summary>
        /// Gets the databases of a trace.
        /// </summary>
        List<IDatabaseDto> GetTraceDatabases(ITraceDto traceDto);

        /// <summary>
        /// Gets a trace by its id.
        /// </summary>
        ITraceDto GetTraceById(Guid id);

        /// <summary>
        /// Gets a new empty trace.
        /// </summary>
        ITraceDto GetEmptyTraceDto();

        /// <summary>
        /// Gets the servers of a trace.
        /// </summary>
        List<ITraceSqlServerDto> GetTraceSqlServers(ITraceDto traceDto);

        /// <summary>
        /// Gets the events of a trace.
        /// </summary>
        List<ITraceEventDto> GetTraceEvents(ITraceDto traceDto);

        /// <summary>
        /// Gets the schedules of a trace.
        /// </summary>
        List<ITraceScheduleDto> GetTraceSchedules(ITraceDto traceDto);

        /// <summary>
        /// Gets the filters of a trace.
        /// </summary>
        List<ITraceFilterDto> GetTraceFilters(ITraceDto traceDto);

        /// <summary>
        /// Gets all SQL Trace events.
        /// </summary>
        List<ISqlEventDto> GetAllSqlEvents();

        /// <summary>
        /// Gets all columns fo given sql event list.
        /// </summary>
        List<IEventColumnDto> GetSqlEventColumns(List<ISqlEventDto> sqlEventDtos);

        /// <summary>
        /// Gets all event categories.
        /// </summary>
        List<IEventCategoryDto> GetAllEventCategories();

        /// <summary>
        /// Gets an event column by its key.
        /// </summary>
        IEventColumnDto GetEventColumnDtoById(string key);

        /// <summary>
        /// Set the enabled property of the trace.
        /// </summary>
        void EnableTrace(ITraceDto traceDto);

        #endregion

        #region Trace status, data and definitions

        /// <summary>
        /// Starts or stops a trace as its Status asks; returns it with its statuses, errors and warnings.
        /// </summary>
        ITraceDto SetTraceStatus(ITraceDto traceDto);

        /// <summary>
        /// Delete the trace, and schedules, events, filters, SQL servers and trace logs corresponding to it.
        /// </summary>
        void DeleteTrace(ITraceDto traceDto);

        /// <summary>
        /// Deletes an event category.
        /// </summary>
        void DeleteEventCategory(IEventCategoryDto eventCategoryDto);

        /// <summary>
        /// Delete the trace data ONLY, in the database.
        /// </summary>
        void DeleteTraceData(ITraceDto traceDto);

        /// <summary>
        /// Saves a new or changed trace.
        /// </summary>
        void SaveTraceDefinition(ITraceDto traceDto);

        /// <summary>
        /// Loads the trace data from the traced servers now.
        /// </summary>
        ITraceDto LoadTraceData(ITraceDto traceDto);

        /// <summary>
        /// Saves the application settings.
        /// </summary>
        void SaveApplicationSettings(IApplicationSettingsDto appSettings);

        /// <summary>
        /// Saves a new or changed event category.
        /// </summary>
        void SaveEventCategory(IEventCategoryDto eventCategory);

        /// <summary>
        /// Retrieves the trace raw data from the database
        /// </summary>
        List<IRawTraceDataDto> GetTraceRawData(ITraceDto traceDto, int count);

        /// <summary>
        /// Filteres trace raw data and sends back the Dtos.
        /// </summary>
        List<IRawTraceDataDto> FilterTraceData(ISqlServerDto server, IDatabaseDto database, string user, DateTime? timeFrom, DateTime? timeTo, string textData, IEventDefinitionDto eventDefinition, ITraceDto traceDto);

        /// <summary>
        /// Filteres trace raw data, at most maxRows rows, and sends back the Dtos.
        /// </summary>
        List<IRawTraceDataDto> FilterTraceData(ISqlServerDto server, IDatabaseDto database, string user, DateTime? timeFrom, DateTime? timeTo, string textData, IEventDefinitionDto eventDefinition, ITraceDto traceDto, int? maxRows);

        /// <summary>
        /// Gets the names of the trace data columns.
        /// </summary>
        List<string> GetRawTraceDataColumns();

        /// <summary>
        /// Runs a query on the trace data.
        /// </summary>
        DataTable QueryRawTraceData(string query);

        /// <summary>
        /// Runs a query on the trace data.
        /// </summary>
        DataTable QueryRawTraceData(IQueryTemplateDto queryTemplateDto, ISqlServerDto server, IDatabaseDto database, string user, DateTime? timeFrom, DateTime? timeTo, string textData, IEventDefinitionDto eventDefinition, ITraceDto traceDto);

        /// <summary>
        /// Gets the excluded columns
        /// </summary>
        string[] GetExcludedColumns();

        /// <summary>
        /// Saves a new or changed event definition.
        /// </summary>
        void SaveEventDefinition(IEventDefinitionDto eventDefitinitionDto);

        /// <summary>
        /// Deletes an event definition.
        /// </summary>
        void DeleteEventDefinition(IEventDefinitionDto iEventDefinitionDto);

        /// <summary>
        /// Removes trace data that no trace owns.
        /// </summary>
        void CleanUpDatabase();

        /// <summary>
        /// Fills the database ids of a server's databases from the server.
        /// </summary>
        ISqlServerDto LoadDatabaseIdsByName(ISqlServerDto server);

        /// <summary>
        /// Gets all query templates.
        /// </summary>
        List<IQueryTemplateDto> GetAllQueryTemplates();

        /// <summary>
        /// Gets the databases of a server.
        /// </summary>
        StringCollection GetServerDatabases(string server);

        /// <summary>
        /// Gets the databases of a server.
        /// </summary>
        StringCollection GetServerDatabases(string server, string connectionString);

        #endregion
    }
}
