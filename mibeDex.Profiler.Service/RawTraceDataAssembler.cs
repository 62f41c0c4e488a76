/*
 * Converts one stored raw trace row into a client DTO, copying every captured trace column and
 * nesting DTOs for its SQL server and its trace. After the copy, the row's numeric event class is
 * resolved to a SQL event through SqlEventAssembler. That event and the trace DTO are then
 * resolved to the trace's event definition through EventDefinitionAssembler, using the entity's
 * own session. When a definition is found, its name replaces the stored event name and its
 * category name is added to the DTO.
 */
using System;
using mibeDex.Profiler.SDK;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;

namespace mibeDex.Profiler.Service
{
    public class RawTraceDataAssembler
    {
        public IRawTraceDataDto CreateNewDto(RawTraceData entity)
        {
            RawTraceDataDto dto = new RawTraceDataDto();
            dto.Id = (Guid)entity.Key;
            dto.Handle = entity.Handle;
            dto.ApplicationName = entity.ApplicationName;
            dto.BigintData1 = entity.BigintData1;
            dto.BigintData2 = entity.BigintData2;
            dto.ClientProcessID = entity.ClientProcessID;
            dto.ColumnPermissions = entity.ColumnPermissions;
            dto.CPU = entity.CPU;
            dto.DatabaseID = entity.DatabaseID;
            dto.DatabaseName = entity.DatabaseName;
            dto.DBUserName = entity.DBUserName;
            dto.Duration = entity.Duration;
            dto.EndTime = entity.EndTime;
            dto.Error = entity.Error;
            dto.EventClass = entity.EventClass;
            dto.EventName = entity.EventName;
            dto.EventSequence = entity.EventSequence;
            dto.EventSubClass = entity.EventSubClass;
            dto.FileName = entity.FileName;
            dto.HostName = entity.HostName;
            dto.IndexID = entity.IndexID;
            dto.IntegerData = entity.IntegerData;
            dto.IntegerData2 = entity.IntegerData2;
            dto.IsSystem = entity.IsSystem;
            dto.LineNumber = entity.LineNumber;
            dto.LinkedServerName = entity.LinkedServerName;
            dto.LoginName = entity.LoginName;
            dto.MethodName = entity.MethodName;
            dto.Mode = entity.Mode;
            dto.NestLevel = entity.NestLevel;
            dto.NTDomainName = entity.NTDomainName;
            dto.NTUserName = entity.NTUserName;
            dto.ObjectID = entity.ObjectID;
            dto.ObjectID2 = entity.ObjectID2;
            dto.ObjectName = entity.ObjectName;
            dto.ObjectType = entity.ObjectType;
            dto.Offset = entity.Offset;
            dto.OwnerID = entity.OwnerID;
            dto.OwnerName = entity.OwnerName;
            dto.ParentName = entity.ParentName;
            dto.Permissions = entity.Permissions;
            dto.ProviderName = entity.ProviderName;
            dto.Reads = entity.Reads;
            dto.RequestID = entity.RequestID;
            dto.RoleName = entity.RoleName;
            dto.RowCounts = entity.RowCounts;
            dto.ServerName = entity.ServerName;
            dto.SessionLoginName = entity.SessionLoginName;
            dto.Severity = entity.Severity;
            dto.SourceDatabaseID = entity.SourceDatabaseID;
            dto.SPID = entity.SPID;
            SqlServerAssembler sqlServerAssembler = new SqlServerAssembler();
            dto.SqlServerDto = sqlServerAssembler.CreateNewDto(entity.SqlServer);
            dto.StartTime = entity.StartTime;
            dto.State = entity.State;
            dto.State = entity.State;
            dto.Success = entity.Success;
            dto.TargetLoginName = entity.TargetLoginName;
            dto.TargetUserName = entity.TargetUserName;
            dto.TextData = entity.TextData;
            // The trace DTO has to exist before the event lookup below, because GetEventDefinition
            // receives dto.TraceDto.
            TraceAssembler traceAssembler = new TraceAssembler();
            dto.TraceDto = traceAssembler.CreateNewDto(entity.Trace);
            dto.TransactionID = entity.TransactionID;
            dto.Type = entity.Type;
            dto.Writes = entity.Writes;
            dto.XactSequence = entity.XactSequence;

            // EventClass is nullable; a row without one skips the lookup and keeps the EventName
            // copied from the entity.
            if (entity.EventClass != null)
            {
                dto.DataEvent = this.GetEventDefinition(dto.TraceDto, this.GetSqlEvent(entity.EventClass.Value), entity.CurrentSession);
            }

            // Checked separately so that a lookup returning null leaves the copied EventName
            // unchanged; Category is read without a check, so a found definition must carry a
            // category.
            if (dto.DataEvent != null)
            {
                dto.EventName = dto.DataEvent.Name;
                dto.CategoryName = dto.DataEvent.Category.Name;
            }

            return dto;
        }

        /// <summary>
        /// Each call creates a new SqlEventAssembler and maps the event class number to its SQL
        /// event DTO.
        /// </summary>
        private ISqlEventDto GetSqlEvent(int eventValue)
        {
            SqlEventAssembler sqlEventAssembler = new SqlEventAssembler();
            ISqlEventDto sqlEventDto = sqlEventAssembler.GetSqlEventByValue(eventValue);
            return sqlEventDto;
        }

        /// <summary>
        /// Finds the event definition that the given trace uses for the given SQL event, within the
        /// supplied session.
        /// </summary>
        private IEventDefinitionDto GetEventDefinition(ITraceDto trace, ISqlEventDto sqlEvent, SessionManager session)
        {
            EventDefinitionAssembler eventAssembler = new EventDefinitionAssembler();
            IEventDefinitionDto eventDefinition = eventAssembler.GetEventForTraceSqlEvent(trace, sqlEvent, session);
            return eventDefinition; 
        }
    }
}
