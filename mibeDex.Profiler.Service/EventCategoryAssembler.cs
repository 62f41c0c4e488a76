/*
 * Maps EventCategory entities to EventCategoryDto objects and creates new EventCategory entities
 * from dtos. GetAllEventCategories loads every category through EventCategory.GetData and passes
 * each one through CreateNewDto. The resulting list is in the order the entity collection yields.
 */
namespace mibeDex.Profiler.Service
{
    using System;
    using System.Collections.Generic;
    using Ixrovia.Common;
    using Ixrovia.Business;
    using mibeDex.Profiler.Interfaces;
    using mibeDex.Profiler.SDK;
    using System.Diagnostics;   /// <summary>
    /// ServiceObject for EventCategory class
    /// </summary>
    public class EventCategoryAssembler
    {
        internal EventCategoryDto CreateNewDto (EventCategory entity)
        {
            // Verbose log lines mark the start and end of each mapping, each tagged with the
            // entity key for tracing.
            LogUtils.Write(TraceLevel.Verbose, String.Format("Starting creation of new EventCategoryDto for entity key {0}", entity.Key));
            EventCategoryDto dto = new EventCategoryDto();
            // The entity key is cast to Guid, so the dto shares the entity's identity.
            dto.Id = (Guid)entity.Key;
            LogUtils.Write(TraceLevel.Verbose, String.Format("EventCategoryDto created with id{0}", entity.Key));
            dto.Name = entity.Name;
            dto.Description = entity.Description;
            LogUtils.Write(TraceLevel.Verbose, String.Format("Finished creation of new EventCategoryDto for entity key {0}", entity.Key));
            return dto;
        }

        internal EventCategory CreateNewEntity(IEventCategoryDto dto, SessionManager session)
        {
            EventCategory entity = session.CreateEntity<EventCategory>();
            entity.Name = dto.Name;
            entity.Description = dto.Description;
            // New categories are always attached to Workspace.CurrentProfiler; the dto carries no
            // profiler.
            entity.Profiler = Workspace.CurrentProfiler;
            return entity;
        }
        
        public List<IEventCategoryDto> GetAllEventCategories()
        {
            SessionManager uow = new SessionManager();
            List<IEventCategoryDto> dtolist = new List<IEventCategoryDto>();
            // GetData returns the stored categories as an entity collection, and each one is
            // mapped into the result list.
            EntityCollection<EventCategory> entities = EventCategory.GetData();

            foreach (EventCategory item in entities)
            {
                IEventCategoryDto dto = this.CreateNewDto(item);
                dtolist.Add(dto);
            }
            return dtolist;
        }
    }

}
