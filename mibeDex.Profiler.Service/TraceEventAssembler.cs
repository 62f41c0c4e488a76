/*
 * Converts trace events between entity and DTO, using EventDefinitionAssembler for the event's
 * definition and EventColumnAssembler for each selected column. CreateNewEntity rebuilds the links
 * by reloading the definition and columns by Id in the caller's session. GetAllTraceEvents
 * converts every stored trace event through CreateNewDto.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.SDK;
using Ixrovia.Business;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Common;
using System.Diagnostics;
using Trace = mibeDex.Profiler.SDK.Trace;

namespace mibeDex.Profiler.Service
{
    internal class TraceEventAssembler
    {
        internal ITraceEventDto CreateNewDto(TraceEvent entity)
        {
            LogUtils.Write(TraceLevel.Verbose, String.Format("Starting creation of new TraceEvent dto for entity key {0}", entity.Key));

            TraceEventDto traceEventDto = new TraceEventDto();        
            EventDefinitionAssembler eventDefinitionAssembler = new EventDefinitionAssembler();
            EventColumnAssembler eventColumnAssembler = new EventColumnAssembler();
            traceEventDto.EventDefinitionDto = eventDefinitionAssembler.CreateNewDto(entity.EventDefinition);
            traceEventDto.Id = entity.Key;
            // The column list is created here because the TraceEventDto constructor leaves it
            // null.
            traceEventDto.EventColumnDtos = new List<IEventColumnDto>();
            IEventColumnDto eventColumnDto;

            foreach (EventColumn eventColumn in entity.Columns)
            {
                eventColumnDto = eventColumnAssembler.CreateNewDto(eventColumn);                
                traceEventDto.EventColumnDtos.Add(eventColumnDto);
            }

            LogUtils.Write(TraceLevel.Verbose, String.Format("Finished creation of new TraceEvent dto for entity key {0}", entity.Key));


            return traceEventDto;
        }

        internal TraceEvent CreateNewEntity(SessionManager session, ITraceEventDto dto, Trace trace)
        {
            TraceEvent entity = session.CreateEntity<TraceEvent>();
            entity.Trace = trace;
            // The definition and the columns are loaded by Id rather than built from the DTO, so
            // they must already exist in storage. The DTO supplies only their keys.
            entity.EventDefinition = session.LoadEntity<EventDefinition>(dto.EventDefinitionDto.Id);
            for (int i = 0; i < dto.EventColumnDtos.Count; i++)
            {
                // Each column is loaded and attached in the order it appears in the DTO's list.
                EventColumn eventColumn = session.LoadEntity<EventColumn>(dto.EventColumnDtos[i].Id);
                entity.Columns.Add(eventColumn);
            }
            return entity;
        }

       internal List<ITraceEventDto> GetAllTraceEvents()
        {
            List<ITraceEventDto> eventDtos = new List<ITraceEventDto>();
            // All trace events come from TraceEvent.GetData with no filtering, and each one costs
            // a definition conversion plus one conversion per column.
            EntityCollection<TraceEvent> events = TraceEvent.GetData();
            ITraceEventDto dto;

            foreach (TraceEvent traceEvent in events)
            {
                dto = CreateNewDto(traceEvent);
                eventDtos.Add(dto);
            }

            return eventDtos;
        }        
    }
}
