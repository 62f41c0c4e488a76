/*
 * Maps profiler traces between persisted Trace entities and ITraceDto transfer objects, and reads
 * captured trace rows. CreateNewDto and CreateNewEntity copy scalar fields and hand each child
 * collection (servers, events, databases, filters, schedules) to that child's own assembler.
 * ModifyExistingTrace brings a loaded entity in line with a dto by running the Process methods in
 * sequence. Each of those scans the existing children, collects the unmatched ones, removes them
 * after the scan and then adds dto children not yet present. The per-trace Get methods open a new
 * SessionManager, reload the trace by dto Id and wrap each child in a dto, and the filtering
 * methods first normalize their optional arguments.
 */
using System;
using System.Collections.Generic;
using Ixrovia.Business;
using mibeDex.Profiler.Interfaces;
using mibeDex.Profiler.SDK;
using Ixrovia.Common;
using System.Diagnostics; 
using System.Data;
using Trace = mibeDex.Profiler.SDK.Trace;
using TraceFilter = mibeDex.Profiler.SDK.TraceFilter;
using LogicalOperator = mibeDex.Profiler.SDK.LogicalOperator;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// Contains methods that manage trace objects.
    /// </summary>
    public class TraceAssembler
    {
        #region Create DTO

        /// <summary>
        /// Creates a new trace dto.
        /// </summary>
        internal ITraceDto CreateNewDto(Trace entity)
        {
            // Reading entity.Key for the log message means a null entity throws here, before any
            // dto exists. The same key is logged again when mapping ends, so the two Verbose lines
            // bracket all of the child mapping below.
            LogUtils.Write(TraceLevel.Verbose, String.Format("Starting creation of new Trace dto for entity key {0}", entity.Key));
            TraceDto dto = new TraceDto();

            // The entity key is cast to Guid to become the dto Id. GetTraceDatabases and the other
            // per-trace Get methods find the entity again by passing this Id to LoadEntity.
            dto.Id = (Guid)entity.Key;
            dto.Name = entity.Name;
            dto.DateCreated = entity.DateCreated;
            dto.Active = entity.Active;
            // The status enum travels as its Int32 value, and CreateNewEntity casts it back to
            // TraceStatus.
            dto.Status = (Int32)entity.TraceStatus;
            dto.MaxFileSize = entity.MaxFileSize;
            dto.MaxFileCount = entity.MaxFileCount;
            dto.IncludeNullDatabaseName = entity.IncludeNullDatabaseName;
            dto.LoadInterval = entity.LoadInterval;
            dto.StartedFromSchedule = entity.StartedFromSchedule;
            // TotalRows is sent out here, but CreateNewEntity does not read it back: it sets
            // TotalRowsFromDb to 0 instead.
            dto.TotalRows = entity.TotalRows;
            dto.AutomaticallyDeleteTraceFiles = entity.AutomaticallyDeleteTraceFiles;
            dto.LoadTraceFilesDirectlyToProfilerDb = entity.LoadTraceFilesDirectlyToProfilerDb;
            dto.IsServerLevelTrace = entity.IsServerLevelTrace;

            // LastRun is copied only when the entity has a value; otherwise the dto keeps whatever
            // LastRun a new TraceDto starts with.
            if (entity.LastRun != null)
            {
                dto.LastRun = Convert.ToDateTime(entity.LastRun);
            }

            // trace sql servers
            foreach (TraceSqlServer entr in entity.TraceSqlServers)
            {
                // Each child collection is mapped by its own assembler, one item at a time, so the
                // dto lists keep the order of the entity collections. The same pattern repeats for
                // events, databases, filters and schedules below.
                TraceSqlServerAssembler assembler = new TraceSqlServerAssembler();
                dto.TraceSqlServerDtos.Add(assembler.CreateNewDto(entr));
            }

            // events
            foreach (TraceEvent exc in entity.Events)
            {
                TraceEventAssembler assembler = new TraceEventAssembler();
                dto.TraceEventDtos.Add(assembler.CreateNewDto(exc));
            }

            // databases
            foreach (Database druu in entity.Databases)
            {
                DatabaseAssembler assembler = new DatabaseAssembler();
                dto.DatabaseDtos.Add(assembler.CreateNewDto(druu));
            }

            // filters
            foreach (TraceFilter exr in entity.Filters)
            {
                TraceFilterAssembler assembler = new TraceFilterAssembler();
                dto.TraceFilterDtos.Add(assembler.CreateNewDto(exr));
            }

            // Schedules go into TraceSchedulesDtos, the list that CreateNewEntity and
            // ProcessSchedules later read back.
            foreach (TraceSchedule sched in entity.Schedules)
            {
                TraceScheduleAssembler assembler = new TraceScheduleAssembler();
                dto.TraceSchedulesDtos.Add(assembler.CreateNewDto(sched));
            }

            LogUtils.Write(TraceLevel.Verbose, String.Format("Finished creation of new Trace dto for entity key {0}", entity.Key));
            return dto;
        }

        /// <summary>
        /// Creates a new (empty) trace dto
        /// </summary>
        /// <returns></returns>
        internal ITraceDto CreateEmptyDto()
        {
            // Only Id and Name are set, to Guid.Empty and an empty string. Every other field and
            // child list keeps TraceDto's initial state.
            TraceDto dto = new TraceDto();
            dto.Id = Guid.Empty;
            dto.Name = "";
            return dto;
        }
        #endregion

        #region Create Entity

        /// <summary>
        /// Create a new trace entity
        /// </summary>
        /// <param name="session"></param>
        /// <param name="dto"></param>
        /// <returns></returns>
        internal Trace CreateNewEntity(SessionManager session, ITraceDto dto)
        {
            // The entity comes from the caller's session. That same session is handed to every
            // child assembler and used for LoadEntity below, so the whole new graph is built in
            // one session.
            Trace entity = session.CreateEntity<Trace>();
            entity.Active = dto.Active;
            // CreatedBy is taken from Workspace.CurrentUser, not from the dto.
            entity.CreatedBy = Workspace.CurrentUser;
            entity.DateCreated = dto.DateCreated;
            entity.LoadInterval = dto.LoadInterval;
            entity.MaxFileCount = dto.MaxFileCount;
            entity.MaxFileSize = dto.MaxFileSize;
            entity.IncludeNullDatabaseName = dto.IncludeNullDatabaseName;
            entity.Name = dto.Name;
            // Casting the Int32 back to TraceStatus does not check that the value is a defined
            // member; any integer passes through the cast.
            entity.TraceStatus = (TraceStatus)dto.Status;
            entity.LastRun = dto.LastRun;
            entity.StartedFromSchedule = dto.StartedFromSchedule;
            entity.AutomaticallyDeleteTraceFiles = dto.AutomaticallyDeleteTraceFiles;
            entity.LoadTraceFilesDirectlyToProfilerDb = dto.LoadTraceFilesDirectlyToProfilerDb;
            entity.IsServerLevelTrace = dto.IsServerLevelTrace;
            // The row count starts at 0 whatever dto.TotalRows holds.
            entity.TotalRowsFromDb = 0;

            // Add the events
            TraceEventAssembler traceEventAssembler = new TraceEventAssembler();
            TraceEvent traceEvent;
            for (int i = 0; i < dto.TraceEventDtos.Count; i++)
            {
                // The new trace is passed to the event assembler so each event is built against
                // its parent before it is added to Events.
                traceEvent = traceEventAssembler.CreateNewEntity(session, dto.TraceEventDtos[i], entity);
                entity.Events.Add(traceEvent);
            }

            // Add the schedules
            TraceSchedule schedule;
            for (int i = 0; i < dto.TraceSchedulesDtos.Count; i++)
            {
                // AddTraceSchedule creates the schedule on the trace itself, so its fields are
                // filled in afterwards. EndDate is copied exactly as given, whereas
                // UpdateTraceSchedule turns DateTime.MinValue into null.
                schedule = entity.AddTraceSchedule();
                schedule.Active = dto.TraceSchedulesDtos[i].Active;
                schedule.FromTime = dto.TraceSchedulesDtos[i].FromTime;
                schedule.ToTime = dto.TraceSchedulesDtos[i].ToTime;
                schedule.StartDate = dto.TraceSchedulesDtos[i].StartDate;
                schedule.EndDate = dto.TraceSchedulesDtos[i].EndDate;
                schedule.RepeatPeriod = dto.TraceSchedulesDtos[i].RepeatPeriod;
                schedule.RepeatMask = dto.TraceSchedulesDtos[i].RepeatMask;
                schedule.Interval = (ScheduleInterval)dto.TraceSchedulesDtos[i].ScheduleInterval;
            }

            // Add the filters
            TraceFilterAssembler filterAssembler = new TraceFilterAssembler();
            TraceFilter filter;
            TraceFilterItem filterItem;
            for (int i = 0; i < dto.TraceFilterDtos.Count; i++)
            {
                // The filter assembler builds the filter from its dto, and then the back reference
                // to the trace is set. Each item dto becomes a fresh item from AddTraceFilterItem
                // carrying only its ComparisonOperator and Value; the item dto Ids are not used.
                filter = filterAssembler.CreateNewEntity(session, dto.TraceFilterDtos[i]);
                filter.Trace = entity;
                // add the filter items to the filter
                for (int j = 0; j < dto.TraceFilterDtos[i].TraceFilterItems.Count; j++)
                {
                    filterItem = filter.AddTraceFilterItem();
                    filterItem.ComparisonOperator = (ComparisonOperator)dto.TraceFilterDtos[i].TraceFilterItems[j].ComparisonOperator;
                    filterItem.Value = dto.TraceFilterDtos[i].TraceFilterItems[j].Value;
                }
                entity.Filters.Add(filter);
            }

            // Add the sql servers
            TraceSqlServer traceSqlServer;
            TraceSqlServerAssembler traceSqlServerAssembler = new TraceSqlServerAssembler();
            Database database;
            for (int i = 0; i < dto.TraceSqlServerDtos.Count; i++)
            {
                // Each selected server is loaded as an existing entity by the Id of its
                // SqlServerDto rather than created.
                SqlServer server = session.LoadEntity<SqlServer>(dto.TraceSqlServerDtos[i].SqlServerDto.Id);

                // Databases are matched per server: a dto database is added only when its full key
                // is in this server's Databases. Example: servers A and B, dto databases d1 on A
                // and d2 on B. The A pass adds d1, the B pass adds d2, and a dto database found on
                // neither server is not added.
                for (int j = 0; j < dto.DatabaseDtos.Count; j++)
                {
                    // GetFullKey turns the bare Id into the key form that the Databases collection
                    // uses for Contains and its indexer.
                    string dbKey = PrimaryKey.GetFullKey(typeof(Database), dto.DatabaseDtos[j].Id);
                    if (server.Databases.Contains(dbKey))
                    {
                        database = server.Databases[dbKey];

                        entity.Databases.Add(database);
                    }
                }
                // The TraceSqlServer link is created once per dto server, after that server's
                // databases have been considered.
                traceSqlServer = traceSqlServerAssembler.CreateNewEntity(session, dto.TraceSqlServerDtos[i], entity);
                entity.TraceSqlServers.Add(traceSqlServer);
            }
            return entity;
        }
        #endregion

        #region GetTrace Lists

        /// <summary>
        /// Get all trace dtos
        /// </summary>
        /// <returns></returns>
        internal List<ITraceDto> GetAllTraces()
        {
            List<ITraceDto> dtos = new List<ITraceDto>();

            SessionManager session = new SessionManager();
            // GetData loads every trace, and each one goes through CreateNewDto, so the result
            // holds the full child graph of every trace rather than just its scalar fields.
            EntityCollection<Trace> traces = Trace.GetData();

            // Get the Traces
            ITraceDto dto;
            foreach (Trace trace in traces)
            {
                dto = CreateNewDto(trace);
                dtos.Add(dto);
            }

            return dtos;
        }

        /// <summary>
        /// Get all Traces for a database
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        internal List<ITraceDto> GetTracesByDatabase(IDatabaseDto database)
        {
            // The database dto must be non-null, since its Id is read directly. Each matching
            // trace is mapped with its full child graph.
            EntityCollection<Trace> traces = Trace.GetTracesByDatabaseId(database.Id);

            List<ITraceDto> traceDtos = new List<ITraceDto>();
            foreach (Trace trace in traces)
            {
                traceDtos.Add(this.CreateNewDto(trace));
            }

            return traceDtos;
        }

        /// <summary>
        /// Get all Traces for a server
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        internal List<ITraceDto> GetTracesByServer(ISqlServerDto server)
        {
            // Same as GetTracesByDatabase but keyed by the server dto's Id, so the server dto must
            // also be non-null.
            EntityCollection<Trace> traces = Trace.GetTracesByServerId(server.Id);

            List<ITraceDto> traceDtos = new List<ITraceDto>();
            foreach (Trace trace in traces)
            {
                traceDtos.Add(this.CreateNewDto(trace));
            }

            return traceDtos;

        }

        /// <summary>
        /// Get new rows from trace database
        /// </summary>
        /// <param name="trace"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<IRawTraceDataDto> GetTraceRawData(Trace trace, int count)
        {
            List<IRawTraceDataDto> traceDatas = new List<IRawTraceDataDto>();

            // Create TraceRawData entities from trace data from the ProfilerDatabase SQL Server
            TraceRawDataReadOnlyAssembler assembler = new TraceRawDataReadOnlyAssembler();

            // Unlike the other readers, this one takes a loaded entity, not a dto. count is handed
            // unchanged to Trace.GetTraceData, which decides which rows come back, and each row is
            // then wrapped by the read-only assembler.
            EntityCollection<TraceRawDataReadOnly> entityTraceDatas = trace.GetTraceData(count);

            IRawTraceDataDto traceDataDto;
            foreach (TraceRawDataReadOnly entityTraceData in entityTraceDatas)
            {
                traceDataDto = assembler.CreateNewDto(entityTraceData);
                traceDatas.Add(traceDataDto);
            }

            return traceDatas;
        }

        internal List<IDatabaseDto> GetTraceDatabases(ITraceDto traceDto)
        {
            SessionManager session = new SessionManager();
            // The trace is reloaded by traceDto.Id in a new session, so the list reflects what is
            // stored, not the DatabaseDtos already held in traceDto.
            Trace trace = session.LoadEntity<Trace>(traceDto.Id);
            List<IDatabaseDto> databaseDtos = new List<IDatabaseDto>();
            DatabaseAssembler assembler = new DatabaseAssembler();
            for (int i = 0; i < trace.Databases.Count; i++)
            {
                IDatabaseDto databaseDto = assembler.CreateNewDto(trace.Databases[i]);
                databaseDtos.Add(databaseDto);
            }
            return databaseDtos;
        }

        internal List<ITraceSqlServerDto> GetTraceSqlServers(ITraceDto traceDto)
        {
            SessionManager session = new SessionManager();
            // Same reload-and-map pattern as GetTraceDatabases, applied to the trace's server
            // links.
            Trace trace = session.LoadEntity<Trace>(traceDto.Id);
            List<ITraceSqlServerDto> dtos = new List<ITraceSqlServerDto>();
            TraceSqlServerAssembler assembler = new TraceSqlServerAssembler();
            DatabaseAssembler dbAssembler = new DatabaseAssembler();
            for (int i = 0; i < trace.TraceSqlServers.Count; i++)
            {
                ITraceSqlServerDto dto = assembler.CreateNewDto(trace.TraceSqlServers[i]);
                dtos.Add(dto);
            }
            return dtos;
        }

        internal List<ITraceEventDto> GetTraceEvents(ITraceDto traceDto)
        {
            SessionManager session = new SessionManager();
            // Maps the stored events of the reloaded trace and ignores traceDto.TraceEventDtos.
            Trace trace = session.LoadEntity<Trace>(traceDto.Id);
            List<ITraceEventDto> dtos = new List<ITraceEventDto>();
            TraceEventAssembler assembler = new TraceEventAssembler();
            for (int i = 0; i < trace.Events.Count; i++)
            {
                ITraceEventDto dto = assembler.CreateNewDto(trace.Events[i]);
                dtos.Add(dto);
            }
            return dtos;
        }

        internal List<ITraceScheduleDto> GetTraceSchedules(ITraceDto traceDto)
        {
            SessionManager session = new SessionManager();
            // Maps the stored schedules of the reloaded trace.
            Trace trace = session.LoadEntity<Trace>(traceDto.Id);
            List<ITraceScheduleDto> dtos = new List<ITraceScheduleDto>();
            TraceScheduleAssembler assembler = new TraceScheduleAssembler();
            for (int i = 0; i < trace.Schedules.Count; i++)
            {
                ITraceScheduleDto dto = assembler.CreateNewDto(trace.Schedules[i]);
                dtos.Add(dto);
            }
            return dtos;
        }

        internal List<ITraceFilterDto> GetTraceFilters(ITraceDto traceDto)
        {
            SessionManager session = new SessionManager();
            // Maps the stored filters of the reloaded trace through TraceFilterAssembler.
            Trace trace = session.LoadEntity<Trace>(traceDto.Id);
            List<ITraceFilterDto> dtos = new List<ITraceFilterDto>();
            TraceFilterAssembler assembler = new TraceFilterAssembler();
            for (int i = 0; i < trace.Filters.Count; i++)
            {
                ITraceFilterDto dto = assembler.CreateNewDto(trace.Filters[i]);
                dtos.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Active, TraceStatus, LastRun, StartedFromSchedule and the row count are left untouched,
        /// and only the editable settings below are copied. CreatedBy is reset to the current user
        /// on every call.
        /// </summary>
        internal void ModifyExistingTrace(SessionManager session, Trace traceEntity, ITraceDto traceDto)
        {
            traceEntity.CreatedBy = Workspace.CurrentUser;
            traceEntity.DateCreated = traceDto.DateCreated;
            traceEntity.Name = traceDto.Name;
            traceEntity.MaxFileSize = traceDto.MaxFileSize;
            traceEntity.MaxFileCount = traceDto.MaxFileCount;
            traceEntity.LoadInterval = traceDto.LoadInterval;
            traceEntity.IncludeNullDatabaseName = traceDto.IncludeNullDatabaseName;
            traceEntity.AutomaticallyDeleteTraceFiles = traceDto.AutomaticallyDeleteTraceFiles;
            traceEntity.LoadTraceFilesDirectlyToProfilerDb = traceDto.LoadTraceFilesDirectlyToProfilerDb;
            traceEntity.IsServerLevelTrace = traceDto.IsServerLevelTrace;
            
            // ProcessTraceEvents removes each matched entry from traceDto.TraceEventDtos, so after
            // this call that list holds only the events that were new. ProcessDatabases runs
            // before ProcessTraceSqlServers but loads servers from traceDto.TraceSqlServerDtos
            // itself, so it does not depend on the server links being updated first.
            ProcessTraceEvents(session, traceEntity, traceDto);
            ProcessSchedules(traceEntity, traceDto);
            ProcessFilters(session, traceEntity, traceDto);
            ProcessDatabases(session, traceEntity, traceDto);
            ProcessTraceSqlServers(session, traceEntity, traceDto);
        }

        /// <summary>
        /// Syncs one event's columns with the dto in two passes, matching an entity column's Key to
        /// a column dto's Id by their string forms. Example: columns c1, c2 and c3 with dto columns
        /// c2 and c4. Pass one removes c1 and c3, and pass two loads c4 and adds it, leaving c2 and
        /// c4.
        /// </summary>
        private void UpdateTraceEvent(SessionManager session, TraceEvent traceEvent, ITraceEventDto traceEventDto)
        {
            // Delete any columns that no longer exist
            bool found = false;
            EventColumn eventColumn;
            // Removals are collected first and applied after the scan, because removing from
            // Columns while walking it by index would shift later items and skip some.
            EntityCollection<EventColumn> delList = new EntityCollection<EventColumn>();
            for (int j = 0; j < traceEvent.Columns.Count; j++)
            {
                found = false;
                for (int m = 0; m < traceEventDto.EventColumnDtos.Count && !found; m++)
                {
                    if (traceEvent.Columns[j].Key.ToString() == traceEventDto.EventColumnDtos[m].Id.ToString())
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    delList.Add(traceEvent.Columns[j]);
                }
            }

            for (int j = 0; j < delList.Count; j++)
            {
                traceEvent.Columns.Remove(delList[j]);
            }

            // Added EventColumns
            for (int k = 0; k < traceEventDto.EventColumnDtos.Count; k++)
            {
                found = false;
                // The search for additions runs over Columns after the removals, so only dto
                // columns that are still absent get loaded.
                for (int l = 0; l < traceEvent.Columns.Count && !found; l++)
                {
                    if (traceEvent.Columns[l].Key.ToString() == traceEventDto.EventColumnDtos[k].Id.ToString())
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    // Columns are existing EventColumn entities loaded by Id, not new ones.
                    eventColumn = session.LoadEntity<EventColumn>(traceEventDto.EventColumnDtos[k].Id);
                    traceEvent.Columns.Add(eventColumn);
                }
            }
        }

        /// <summary>
        /// Sets the logical operator and then syncs the filter items. Matched items are updated in
        /// place and unmatched ones removed, and item dtos whose Id is not a key of this filter are
        /// added as new items.
        /// </summary>
        private void UpdateTraceFilter(TraceFilter traceFilter, ITraceFilterDto traceFilterDto)
        {
            // Update LogicalOperators
            traceFilter.LogicalOperator = (LogicalOperator)traceFilterDto.LogicalOperator;

            // Update TraceFilterItems
            bool found = false;
            EntityCollection<TraceFilterItem> delList = new EntityCollection<TraceFilterItem>();

            // Update TraceFilterItems
            for (int j = 0; j < traceFilter.FilterItems.Count; j++)
            {
                found = false;
                // This inner loop has no early exit, so if two item dtos share an Id, the later
                // one's operator and value win.
                for (int k = 0; k < traceFilterDto.TraceFilterItems.Count; k++)
                {
                    if (traceFilter.FilterItems[j].Key.ToString() == traceFilterDto.TraceFilterItems[k].Id.ToString())
                    {
                        found = true;
                        traceFilter.FilterItems[j].ComparisonOperator = (ComparisonOperator)traceFilterDto.TraceFilterItems[k].ComparisonOperator;
                        traceFilter.FilterItems[j].Value = traceFilterDto.TraceFilterItems[k].Value;
                    }
                }
                if (!found)
                {
                    delList.Add(traceFilter.FilterItems[j]);
                }
            }
            // Deletion happens after the scan for the same index-shifting reason as in
            // UpdateTraceEvent.
            for (int x = 0; x < delList.Count; x++)
            {
                traceFilter.FilterItems.Remove(delList[x]);
            }

            TraceFilterItem traceFilterItem;
            for (int i = 0; i < traceFilterDto.TraceFilterItems.Count; i++)
            {
                // The add check uses the full key. An item dto whose Id is not an existing key
                // gets a new item from AddTraceFilterItem rather than keeping that Id.
                if (!traceFilter.FilterItems.Contains(PrimaryKey.GetFullKey(typeof(TraceFilterItem), traceFilterDto.TraceFilterItems[i].Id)))
                {
                    traceFilterItem = traceFilter.AddTraceFilterItem();
                    traceFilterItem.ComparisonOperator = (ComparisonOperator)traceFilterDto.TraceFilterItems[i].ComparisonOperator;
                    traceFilterItem.Value = traceFilterDto.TraceFilterItems[i].Value;
                }
            }
        }

        /// <summary>
        /// Overwrites every field of a schedule that ProcessSchedules has already matched by key.
        /// </summary>
        private void UpdateTraceSchedule(TraceSchedule traceSchedule, ITraceScheduleDto traceScheduleDto)
        {
            traceSchedule.Active = traceScheduleDto.Active;
            traceSchedule.FromTime = traceScheduleDto.FromTime;
            traceSchedule.ToTime = traceScheduleDto.ToTime;
            traceSchedule.StartDate = traceScheduleDto.StartDate;
            // An open-ended schedule is mapped with no end date set, so it stays open-ended.
            traceSchedule.EndDate = traceScheduleDto.EndDate == DateTime.MinValue ? (DateTime?)null : traceScheduleDto.EndDate;
            traceSchedule.RepeatPeriod = traceScheduleDto.RepeatPeriod;
            traceSchedule.RepeatMask = traceScheduleDto.RepeatMask;
            traceSchedule.Interval = (ScheduleInterval)traceScheduleDto.ScheduleInterval;
        }

        /// <summary>
        /// Syncs the trace's events by event definition, not by the TraceEvent key. Example: events
        /// for definitions A and B, and dto events for B and C. A finds no match and is removed, B
        /// has its columns synced and its dto is taken out of the list, and loop 2 creates C from
        /// the one dto left, giving B and C.
        /// </summary>
        private void ProcessTraceEvents(SessionManager session, Trace traceEntity, ITraceDto traceDto)
        {
            // Add and process Trace Events
            TraceEventAssembler traceEventAssembler = new TraceEventAssembler();

            // See if we need to delete any trace events first
            int foundIndex;
            EntityCollection<TraceEvent> traceEvents = new EntityCollection<TraceEvent>();

            // Loop 1 : We need to delete deleted traceEvents
            for (int i = 0; i < traceEntity.Events.Count; i++)
            {
                // A value of -1 means no match yet. The inner loop stops at the first dto with the
                // same definition, so only that dto is used and removed.
                foundIndex = -1;

                // Went through existing TraceEvents, and synchronize EventColumns
                for (int j = 0; j < traceDto.TraceEventDtos.Count && foundIndex == -1; j++)
                {
                    if (traceEntity.Events[i].EventDefinition.Key.ToString() == traceDto.TraceEventDtos[j].EventDefinitionDto.Id.ToString())
                    {
                        foundIndex = j;
                        UpdateTraceEvent(session, traceEntity.Events[i], traceDto.TraceEventDtos[j]);
                    }
                }

                if (foundIndex > -1)
                {
                    // Already processed, so it is not added again later
                    traceDto.TraceEventDtos.RemoveAt(foundIndex);
                }
                else
                {
                    // mark for deletion
                    traceEvents.Add(traceEntity.Events[i]);
                }
            }
            // Remove all traceEvents
            // that were not found on Dto
            for (int i = 0; i < traceEvents.Count; i++)
            {
                // Removal is applied after loop 1 so the index i over Events stays valid during
                // the scan.
                traceEntity.Events.Remove(traceEvents[i]);
            }

            TraceEvent traceEvent;

            // Loop 2 : Add any traceEvents
            for (int i = 0; i < traceDto.TraceEventDtos.Count; i++)
            {
                // By now TraceEventDtos holds only dtos that matched no existing event, so each
                // one becomes a new TraceEvent.
                traceEvent = traceEventAssembler.CreateNewEntity(session, traceDto.TraceEventDtos[i], traceEntity);
                traceEntity.Events.Add(traceEvent);
            }
        }

        /// <summary>
        /// Syncs server links by the linked SqlServer's key. Unmatched links are emptied and
        /// removed, matched ones get the dto's LoadIntervalInSeconds, and dto servers with no link
        /// get a new TraceSqlServer.
        /// </summary>
        private void ProcessTraceSqlServers(SessionManager session, Trace traceEntity, ITraceDto traceDto)
        {
            // Find any Trace SQL Servers that no longer exist
            bool found;
            EntityCollection<TraceSqlServer> traceSqlServers = new EntityCollection<TraceSqlServer>();

            // delete any sql servers that no longer belong on the trace
            for (int i = 0; i < traceEntity.TraceSqlServers.Count; i++)
            {
                found = false;
                for (int j = 0; j < traceDto.TraceSqlServerDtos.Count && !found; j++)
                {
                    if (traceEntity.TraceSqlServers[i].SqlServer.Key.ToString() == traceDto.TraceSqlServerDtos[j].SqlServerDto.Id.ToString())
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    traceSqlServers.Add(traceEntity.TraceSqlServers[i]);
                }
            }

            // Remove all traceSqlServers
            // that were not found on Dto
            for (int i = 0; i < traceSqlServers.Count; i++)
            {
                // A link's ServerTraces is cleared before the link leaves the trace.
                traceSqlServers[i].ServerTraces.Clear();
                traceEntity.TraceSqlServers.Remove(traceSqlServers[i]);
            }

            TraceSqlServerAssembler traceSqlServerAssembler = new TraceSqlServerAssembler();

            // clear the server traces of the remaining trace sql servers
            foreach (TraceSqlServer tser in traceEntity.TraceSqlServers)
            {
                // The kept links are cleared too, so every link that existed before this call ends
                // with an empty ServerTraces collection.
                tser.ServerTraces.Clear();
            }


            // Update or Add TraceSqlServers
            for (int i = 0; i < traceDto.TraceSqlServerDtos.Count; i++)
            {
                found = false;
                for (int j = 0; j < traceEntity.TraceSqlServers.Count && !found; j++)
                {
                    if (traceEntity.TraceSqlServers[j].SqlServer.Key.ToString() == traceDto.TraceSqlServerDtos[i].SqlServerDto.Id.ToString())
                    {
                        // For a matched server, only LoadIntervalInSeconds is refreshed; no other
                        // link field is copied from the dto.
                        traceEntity.TraceSqlServers[j].LoadIntervalInSeconds = traceDto.TraceSqlServerDtos[i].LoadIntervalInSeconds;
                        found = true;
                    }

                }

                // Create the TraceSqlServer if it has not be found
                if (!found)
                {
                    // The assembler receives the trace so the new link is built against it.
                    TraceSqlServer traceSqlServer = traceSqlServerAssembler.CreateNewEntity(session, traceDto.TraceSqlServerDtos[i], traceEntity);
                    traceEntity.TraceSqlServers.Add(traceSqlServer);
                }
            }
        }

        /// <summary>
        /// Removal compares database keys with dto Ids, but addition looks databases up by name on
        /// each server in traceDto.TraceSqlServerDtos. A dto database named Sales is therefore
        /// added once for each listed server that has a database of that name, except where that
        /// database's key is already on the trace.
        /// </summary>
        private void ProcessDatabases(SessionManager session, Trace traceEntity, ITraceDto traceDto)
        {
            // Find any Trace Databases that no longer exist
            bool found;
            EntityCollection<Database> traceDatabases = new EntityCollection<Database>();

            // delete any databases that no longer belong on the trace
            for (int i = 0; i < traceEntity.Databases.Count; i++)
            {
                found = false;
                for (int j = 0; j < traceDto.DatabaseDtos.Count && !found; j++)
                {
                    if (traceEntity.Databases[i].Key.ToString() == traceDto.DatabaseDtos[j].Id.ToString())
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    traceDatabases.Add(traceEntity.Databases[i]);
                }
            }

            // Remove all databases
            // that were not found on Dto
            for (int i = 0; i < traceDatabases.Count; i++)
            {
                traceEntity.Databases.Remove(traceDatabases[i]);
            }

            // Add the databases
            Database database = null;
            SqlServer server;
            foreach (ITraceSqlServerDto entr in traceDto.TraceSqlServerDtos)
            {
                server = session.LoadEntity<SqlServer>(entr.SqlServerDto.Id);
                // The foreach casts each IDatabaseDto to the concrete DatabaseDto, so every item
                // in DatabaseDtos must be a DatabaseDto or the loop throws InvalidCastException.
                foreach (DatabaseDto druu in traceDto.DatabaseDtos)
                {
                    database = server.GetDatabaseByName(druu.Name);
                    // The null check skips servers with no database of that name, and the key
                    // check stops the same database entity from being added twice.
                    if (database != null && !traceEntity.Databases.Contains(PrimaryKey.GetFullKey(typeof(Database),database.Key)))
                    {
                        traceEntity.Databases.Add(database);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs schedules by schedule key. Matched ones are overwritten by UpdateTraceSchedule,
        /// unmatched ones are removed after the scan, and dto schedules whose Id is not a key on
        /// the trace are added through AddTraceSchedule.
        /// </summary>
        private void ProcessSchedules(Trace traceEntity, ITraceDto traceDto)
        {
            bool found;

            EntityCollection<TraceSchedule> traceSchedules = new EntityCollection<TraceSchedule>();

            // Updating existing schedules
            for (int i = 0; i < traceEntity.Schedules.Count; i++)
            {
                found = false;

                // Went through existing traceSchedules, and update schedule in entity
                for (int j = 0; j < traceDto.TraceSchedulesDtos.Count && !found; j++)
                {
                    if (traceEntity.Schedules[i].Key.ToString() == traceDto.TraceSchedulesDtos[j].Id.ToString())
                    {
                        found = true;
                        UpdateTraceSchedule(traceEntity.Schedules[i], traceDto.TraceSchedulesDtos[j]);
                    }
                }

                if (found==false)
                {
                    // mark for deletion
                    traceSchedules.Add(traceEntity.Schedules[i]);

                }
            }

            // Remove all traceSchedules
            // that were not found on Dto
            for (int i = 0; i < traceSchedules.Count; i++)
            {
                traceEntity.Schedules.Remove(traceSchedules[i]);
            }


            foreach (ITraceScheduleDto Druu in traceDto.TraceSchedulesDtos)
            {
                // A dto schedule matched in the first loop still has its key on the trace, so this
                // check adds only schedules that were not there before.
                if (!traceEntity.Schedules.Contains(PrimaryKey.GetFullKey(typeof(TraceSchedule), Druu.Id)))
                {
                    TraceSchedule traceSchedule = traceEntity.AddTraceSchedule();
                    traceSchedule.Active = Druu.Active;
                    traceSchedule.FromTime = Druu.FromTime;
                    traceSchedule.ToTime = Druu.ToTime;
                    traceSchedule.StartDate = Druu.StartDate;
                    traceSchedule.EndDate = Druu.EndDate;
                    traceSchedule.RepeatPeriod = Druu.RepeatPeriod;
                    traceSchedule.RepeatMask = Druu.RepeatMask;
                    traceSchedule.Interval = (ScheduleInterval)Druu.ScheduleInterval;
                }
            }
        }

        /// <summary>
        /// Loop 1 matches existing filters to dto filters by event column, updates the matches and
        /// removes the rest. Loop 2 adds a dto filter only when its own Id is not a filter key on
        /// the trace. The two loops therefore use different tests: a filter updated in loop 1
        /// through a column match is skipped in loop 2 only if its dto Id is that filter's key.
        /// </summary>
        private void ProcessFilters(SessionManager session, Trace traceEntity, ITraceDto traceDto)
        {
            // Loop 1 : We need to delete deleted trace filters
            bool found;
            EntityCollection<TraceFilter> traceFilters = new EntityCollection<TraceFilter>();
            for (int i = 0; i < traceEntity.Filters.Count; i++)
            {
                found = false;
                for (int j = 0; j < traceDto.TraceFilterDtos.Count && !found; j++)
                {
                    if (traceEntity.Filters[i].EventColumn.Key.ToString() == traceDto.TraceFilterDtos[j].EventColumn.Id.ToString())
                    {
                        found = true;
                        UpdateTraceFilter(traceEntity.Filters[i], traceDto.TraceFilterDtos[j]);
                    }
                }

                if (!found)
                {
                    traceFilters.Add(traceEntity.Filters[i]);
                }
            }

            for (int i = 0; i < traceFilters.Count; i++)
            {
                traceEntity.Filters.Remove(traceFilters[i]);
            }

            // Loop 2 : Add any trace filters
            TraceFilterAssembler traceFilterAssembler = new TraceFilterAssembler();
            TraceFilter traceFilter;
            TraceFilterItem traceFilterItem;
            for (int i = 0; i < traceDto.TraceFilterDtos.Count; i++)
            {
                if (!traceEntity.Filters.Contains(PrimaryKey.GetFullKey(typeof(TraceFilter), traceDto.TraceFilterDtos[i].Id)))
                {
                    // New filters are built the same way as in CreateNewEntity: the back reference
                    // is set, then items are added with operator and value only.
                    traceFilter = traceFilterAssembler.CreateNewEntity(session, traceDto.TraceFilterDtos[i]);
                    traceFilter.Trace = traceEntity;
                    // add the filter items to the filter
                    for (int j = 0; j < traceDto.TraceFilterDtos[i].TraceFilterItems.Count; j++)
                    {
                        traceFilterItem = traceFilter.AddTraceFilterItem();
                        traceFilterItem.ComparisonOperator = (ComparisonOperator)traceDto.TraceFilterDtos[i].TraceFilterItems[j].ComparisonOperator;
                        traceFilterItem.Value = traceDto.TraceFilterDtos[i].TraceFilterItems[j].Value;
                    }
                    traceEntity.Filters.Add(traceFilter);
                }
            }
        }
        #endregion

        #region Filtering for Trace Display


        /// <summary>
        /// Turns the optional display filters into plain arguments, passes them to
        /// GetFilteredTraceData and maps each returned row to a dto.
        /// </summary>
        internal List<IRawTraceDataDto> FilterTraceRawData(ITraceDto traceDto, ISqlServerDto serverDto, IDatabaseDto databaseDto, DateTime? timeFrom, DateTime? timeTo, string user, string textData, IEventDefinitionDto eventDefinition, int? maxRows)
        {
            List<IRawTraceDataDto> traceDatas = new List<IRawTraceDataDto>();
            TraceRawDataReadOnlyAssembler traceDataAssembler = new TraceRawDataReadOnlyAssembler();
            SessionManager session = new SessionManager();

            Trace trace = null;
            // With no trace dto, the trace stays null and is passed on as null.
            if (traceDto != null)
            {
                trace = session.LoadEntity<Trace>(traceDto.Id);
            }

            string serverName = null;
            if (serverDto != null)
            {
                serverName = serverDto.ServerName;
            }

            // Without a database dto, the id is passed down as 0; likewise, without an event
            // definition, the id below is passed down as Guid.Empty.
            int databaseId = 0;
            if (databaseDto != null)
            {
                databaseId = databaseDto.DatabaseId;
            }

            // An empty string becomes null, and any other value is wrapped in % signs, so "sa"
            // becomes "%sa%". A null user does not equal String.Empty, so it is formatted too and
            // becomes "%%".
            if (user == String.Empty)
            {
                user = null;
            }
            else
            {
                user = String.Format("%{0}%", user);
            }

            // textData follows the same rule as user.
            if (textData == String.Empty)
            {
                textData = null;
            }
            else
            {
                textData = String.Format("%{0}%", textData);
            }

            Guid eventDefinitionId = Guid.Empty;

            if (eventDefinition != null)
            {
                eventDefinitionId = eventDefinition.Id;
            }

            // maxRows is passed on as given, null included.
            EntityCollection<TraceRawDataReadOnly> entityTraceDatas = TraceRawDataReadOnly.GetFilteredTraceData(trace, serverName, databaseId, timeFrom, timeTo, user, textData, eventDefinitionId, maxRows);
            IRawTraceDataDto rawTraceDataDto;
            foreach (TraceRawDataReadOnly entityTraceData in entityTraceDatas)
            {
                rawTraceDataDto = traceDataAssembler.CreateNewDto(entityTraceData);
                traceDatas.Add(rawTraceDataDto);
            }

            return traceDatas;
        }

        /// <summary>
        /// Applies the same argument normalization as FilterTraceRawData but has no row limit. The
        /// rows come back as a DataTable from the query template instead of as dtos.
        /// </summary>
        internal DataTable QueryRawTraceData(IQueryTemplateDto queryTemplateDto, ITraceDto traceDto, ISqlServerDto serverDto, IDatabaseDto databaseDto, DateTime? timeFrom, DateTime? timeTo, string user, string textData, IEventDefinitionDto eventDefinition)
        {
            QueryTemplateAssembler queryTemplateAssembler = new QueryTemplateAssembler();
            // The template is loaded in its own new SessionManager, separate from the session used
            // for the trace below.
            QueryTemplate queryTemplate = queryTemplateAssembler.LoadEntity(queryTemplateDto, new SessionManager());

            SessionManager session = new SessionManager();

            Trace trace = null;
            if (traceDto != null)
            {
                trace = session.LoadEntity<Trace>(traceDto.Id);
            }
            string serverName = null;
            if (serverDto != null)
            {
                serverName = serverDto.ServerName;
            }

            int databaseId = 0;
            if (databaseDto != null)
            {
                databaseId = databaseDto.DatabaseId;
            }

            if (user == String.Empty)
            {
                user = null;
            }
            else
            {
                user = String.Format("%{0}%", user);
            }

            if (textData == String.Empty)
            {
                textData = null;
            }
            else
            {
                textData = String.Format("%{0}%", textData);
            }

            Guid eventDefinitionId = Guid.Empty;

            if (eventDefinition != null)
            {
                eventDefinitionId = eventDefinition.Id;
            }

            return TraceRawDataReadOnly.GetForQueryTemplate(queryTemplate, trace, serverName, databaseId, timeFrom, timeTo, user, textData, eventDefinitionId);
        }

        #endregion
    }
}
