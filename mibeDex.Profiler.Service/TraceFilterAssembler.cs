/*
 * Converts trace filters between entity and DTO. CreateNewDto nests the filtered column through
 * EventColumnAssembler and each filter item through TraceFilterItemAssembler, turning the
 * LogicalOperator enum into an int. CreateNewEntity converts back only the operator and the
 * column.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.SDK;
using Ixrovia.Business;
using mibeDex.Profiler.Interfaces;
using LogicalOperator = mibeDex.Profiler.SDK.LogicalOperator;

namespace mibeDex.Profiler.Service
{
    internal class TraceFilterAssembler
    {
        internal ITraceFilterDto CreateNewDto(TraceFilter entity)
        {
            TraceFilterDto traceFilterDto = new TraceFilterDto();
            traceFilterDto.Id = (Guid) entity.Key;
            EventColumnAssembler eventColumnAssembler = new EventColumnAssembler();
            traceFilterDto.EventColumn = eventColumnAssembler.CreateNewDto(entity.EventColumn);            
            traceFilterDto.LogicalOperator = (int)entity.LogicalOperator;
            TraceFilterItemAssembler traceFilterItemAssembler = new TraceFilterItemAssembler();     
            traceFilterDto.TraceFilterItems = new List<ITraceFilterItemDto>();
            ITraceFilterItemDto traceFilterItemDto;

            for (int i = 0; i < entity.FilterItems.Count; i++)
            {
                traceFilterItemDto = traceFilterItemAssembler.CreateNewDto(entity.FilterItems[i]);
                // Each item DTO gets a back reference to its parent filter DTO, so parent and item
                // point at each other.
                traceFilterItemDto.TraceFilter = traceFilterDto;
                traceFilterDto.TraceFilterItems.Add(traceFilterItemDto);
            }
            return traceFilterDto;
        }

        internal TraceFilter CreateNewEntity(SessionManager session, ITraceFilterDto dto)
        {
            // Filter items are not converted here. The column is reloaded by Id in the caller's
            // session, so it must already exist.
            TraceFilter entity = session.CreateEntity<TraceFilter>();
            entity.LogicalOperator = (LogicalOperator)dto.LogicalOperator;
            entity.EventColumn = session.LoadEntity<EventColumn>(dto.EventColumn.Id);
            return entity;

        }
    }
}
