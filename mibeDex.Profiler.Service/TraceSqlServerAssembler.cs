/*
 * Converts the per-server part of a trace between entity and DTO, and can detach one from its
 * trace. CreateNewDto nests a full SqlServerAssembler DTO and copies run state such as status, row
 * count and load timing. CreateNewEntity attaches a new entity to the given trace and reloads the
 * server by key.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.SDK;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;

namespace mibeDex.Profiler.Service
{
    internal class TraceSqlServerAssembler
    {

        internal ITraceSqlServerDto CreateNewDto(TraceSqlServer entity)
        {
            TraceSqlServerDto traceSqlServerDto = new TraceSqlServerDto();
            traceSqlServerDto.Id = (Guid)entity.Key;
            SqlServerAssembler sqlServerAssembler = new SqlServerAssembler();
            traceSqlServerDto.SqlServerDto = sqlServerAssembler.CreateNewDto(entity.SqlServer);         
            traceSqlServerDto.Completed = entity.Completed;
            traceSqlServerDto.IncorrectSqlTraceStatus = entity.IncorrectSqlTraceStatus;
            // The status enum travels as an int in the DTO, and CreateNewEntity casts it back to
            // the enum.
            traceSqlServerDto.Status = (int)entity.TraceSqlServerStatus;
            traceSqlServerDto.TotalRows = entity.TotalRows;
            traceSqlServerDto.LoadIntervalInSeconds = entity.LoadIntervalInSeconds;
            traceSqlServerDto.LastLoadDataTime = entity.LastLoadDataTime;
            // LastRun is copied only when the entity has a value, so otherwise the DTO's nullable
            // LastRun stays null.
            if (entity.LastRun.HasValue)
                traceSqlServerDto.LastRun = Convert.ToDateTime(entity.LastRun);
            return traceSqlServerDto;
        }

        internal TraceSqlServer CreateNewEntity(SessionManager session, ITraceSqlServerDto dto, Trace trace)
        {
            TraceSqlServer traceSqlServer = session.CreateEntity<TraceSqlServer>();
            traceSqlServer.Trace = trace;
           
            // The DTO's Guid is cast to PrimaryKey to load the existing server. Completed,
            // IncorrectSqlTraceStatus and TotalRows are not copied back to the entity.
            traceSqlServer.SqlServer = session.LoadEntity<SqlServer>((PrimaryKey) dto.SqlServerDto.Id);
            traceSqlServer.TraceSqlServerStatus = (TraceSqlServerStatus)dto.Status;
            traceSqlServer.LoadIntervalInSeconds = dto.LoadIntervalInSeconds;
            traceSqlServer.LastLoadDataTime = dto.LastLoadDataTime;
            if(dto.LastRun.HasValue)
                traceSqlServer.LastRun = dto.LastRun;            
            return traceSqlServer;
        }

        internal void RemoveChildEntity(IDatabaseDto dto, Trace trace)
        {            
            // Removal from trace.TraceSqlServers uses a full key built from the TraceSqlServer
            // type and the passed DTO's Id, so that Id is treated as a TraceSqlServer key.
            trace.TraceSqlServers.Remove(PrimaryKey.GetFullKey(typeof(TraceSqlServer), dto.Id));
        }
    }
}
