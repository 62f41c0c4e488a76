/*
 * Converts event column entities to and from serializable DTOs, and loads columns in a fresh
 * session either by owning SQL event or by key. CreateNewDto copies the scalar fields and hands
 * each supported operator to EventColumnOperatorAssembler. GetSqlEventColumns and
 * GetEventColumnById load entities first and then send every result through CreateNewDto.
 * CreateNewEntity goes the other way, but it copies only Name, Description and Common into a new
 * entity created in the caller's session.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.SDK;
using Ixrovia.Business;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Common;
using System.Diagnostics;

namespace mibeDex.Profiler.Service
{
    internal class EventColumnAssembler
    {
        internal IEventColumnDto CreateNewDto(EventColumn entity)
        {
            LogUtils.Write(TraceLevel.Verbose, String.Format("Starting creation of new IEventColumnDto dto for entity key {0}", entity.Key));

            EventColumnDto dto = new EventColumnDto();
            // The entity key is cast to Guid, so the DTO carries the entity's identity;
            // TraceEventAssembler later uses this Id to reload the column with LoadEntity.
            dto.Id = (Guid)entity.Key;
            dto.Name = entity.Name;
            dto.Value = entity.Value;
            dto.Description = entity.Description;
            dto.Common = entity.Common;
            dto.Priority = entity.Priority;
            // One operator assembler converts the operators in the entity's order. An entity with
            // no operators yields an empty list, not null.
            dto.SupportedOperators = new List<IEventColumnOperatorDto>();
            EventColumnOperatorAssembler assembler = new EventColumnOperatorAssembler();
            
            foreach (EventColumnOperator opertor in entity.SupportedOperators)
            {
                dto.SupportedOperators.Add(assembler.CreateNewDto(opertor));
            }

            LogUtils.Write(TraceLevel.Verbose, String.Format("Finished creation of new IEventColumnOperatorDto dto for entity key {0}", entity.Key));


            return dto;
        }

        internal EventColumn CreateNewEntity(IEventColumnDto dto, SessionManager session)
        {
            // Value, Priority and the supported operators are not set here, so only the three
            // copied fields come from the DTO.
            EventColumn entity = session.CreateEntity<EventColumn>();

            entity.Name = dto.Name;
            entity.Description = dto.Description;
            entity.Common = dto.Common;
            
            return entity;
        }

        internal List<IEventColumnDto> GetSqlEventColumns(ISqlEventDto sqlEventDto)
        {
            List<IEventColumnDto> eventColumnDtos = new List<IEventColumnDto>();
            // Each call creates its own SessionManager. The DTO's Id reloads the SQL event entity,
            // and that entity is then used to query its columns.
            SessionManager session = new SessionManager();
            SqlEvent sqlEvent = session.LoadEntity<SqlEvent>(sqlEventDto.Id);
            EntityCollection<EventColumn> eventColumns = EventColumn.GetForSqlEvent(sqlEvent);
            IEventColumnDto eventColumnDto;

            foreach (EventColumn eventColumn in eventColumns)
            {
                eventColumnDto = CreateNewDto(eventColumn);
                eventColumnDtos.Add(eventColumnDto);
            }

            return eventColumnDtos;
        }

        internal IEventColumnDto GetEventColumnById(string key)
        {
            SessionManager session = new SessionManager();
            // The key must be a Guid string, because new Guid throws FormatException otherwise. A
            // null load result becomes a null DTO.
            EventColumn eventColumn = session.LoadEntity<EventColumn>(new Guid(key));
            if (eventColumn != null)
            {
                return CreateNewDto(eventColumn);
            }
            else
            {
                return null;
            }
        }

    }
}
