/*
 * Maps the filter items of an event definition between entity and DTO. The ComparisonOperator enum
 * becomes an int in the DTO and is cast back to the enum for the entity.
 */
using System;
using mibeDex.Profiler.SDK;
using Ixrovia.Business;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.Service
{
    internal class EventDefinitionFilterItemAssembler
    {
        internal IEventDefinitionFilterItemDto CreateNewDto(EventDefinitionFilterItem entity)
        {
            EventDefinitionFilterItemDto dto = new EventDefinitionFilterItemDto();
            dto.Id = (Guid) entity.Key;
            dto.ComparisonOperator =(int) entity.ComparisonOperator;
            dto.Value = entity.Value;
            
            return dto;
        }

        internal EventDefinitionFilterItem CreateNewEntity(SessionManager session, IEventDefinitionFilterItemDto dto, EventDefinitionFilter eventFilter)
        {
            // The entity is created as a child of eventFilter in the caller's session, so it
            // belongs to that filter. The DTO's Id is not carried over.
            EventDefinitionFilterItem entity = session.CreateChildEntity<EventDefinitionFilterItem>(eventFilter);
            entity.ComparisonOperator = (ComparisonOperator) dto.ComparisonOperator;
            entity.Value = dto.Value;
            return entity;
        }
    }
}
