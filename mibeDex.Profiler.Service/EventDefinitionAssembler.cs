/*
 * Maps EventDefinition entities to dtos and applies dtos back to entities. CreateNewDto builds a
 * full graph: the category comes from EventCategoryAssembler, and the columns, filters and SQL
 * events each come from their own assembler. CreateNewEntity and ModifyEntity work inside a
 * SessionManager. They look up existing columns, SQL events and the category by key, while filters
 * are created or updated through EventDefinitionFilterAssembler. ModifyEntity makes each child
 * collection match the dto and then clears the server traces of every trace that uses the
 * definition. DeleteEvent empties all child collections before deleting the entity.
 */
namespace mibeDex.Profiler.Service
{
    using System;
    using System.Collections.Generic;
    using Ixrovia.Common;
    using Ixrovia.Business;
    using mibeDex.Profiler.Interfaces;
    using mibeDex.Profiler.SDK;
    using System.Diagnostics;
    using Trace = mibeDex.Profiler.SDK.Trace;
    /// <summary>
    /// ServiceObject for TraceEventDefinition class
    /// </summary>
    internal class EventDefinitionAssembler
    {
        internal IEventDefinitionDto CreateNewDto (EventDefinition entity)
        {
            LogUtils.Write(TraceLevel.Verbose, String.Format("Starting creation of new EventDefinition dto for entity key {0}", entity.Key));
            EventDefinitionDto dto = new EventDefinitionDto();
            // IsNew is false because the dto mirrors a stored entity. ModifyEntity uses this flag
            // to decide whether to load the definition by Id.
            dto.IsNew = false;
            dto.Id = (Guid)entity.Key;
            dto.Name = entity.Name;
            dto.Description = entity.Description;
            
            EventCategoryAssembler categoryAssembler = new EventCategoryAssembler();
            dto.Category = categoryAssembler.CreateNewDto(entity.Category);
            // Only EventColumnDtos is assigned a fresh list here. EventFilters and SqlEvents are
            // appended to directly, so this relies on EventDefinitionDto already holding those
            // lists.
            dto.EventColumnDtos = new List<IEventColumnDto>();
            EventColumnAssembler colassembler = new EventColumnAssembler();

            foreach (EventColumn item in entity.EventColumns)
            {
                IEventColumnDto coldto = colassembler.CreateNewDto(item);
                dto.EventColumnDtos.Add(coldto);
            }

            EventDefinitionFilterAssembler eventfilterassembler = new EventDefinitionFilterAssembler();
            foreach (EventDefinitionFilter item in entity.EventDefinitionFilters)
            {
                IEventDefinitionFilterDto eventfilterdto = eventfilterassembler.CreateNewDto(item);               
                dto.EventFilters.Add(eventfilterdto);
            }

            SqlEventAssembler sqlassembler = new SqlEventAssembler();
            foreach (SqlEvent item in entity.SqlEvents)
            {
                ISqlEventDto sqldto = sqlassembler.CreateNewDto(item);
                dto.SqlEvents.Add(sqldto);
            }

            LogUtils.Write(TraceLevel.Verbose, String.Format("Finished creation of new EventDefinition dto for entity key {0}", entity.Key));
            return dto;
        }

        internal IEventDefinitionDto CreateEmptyDto()
        {
            EventDefinitionDto dto = new EventDefinitionDto();
            
            dto.IsNew = false;
            // This placeholder has a zero Guid and blank strings. No category or child collections
            // are filled.
            dto.Id = Guid.Empty;
            dto.Name = "";
            dto.Description = "";
          
            return dto;
        }

        internal EventDefinition CreateNewEntity(IEventDefinitionDto dto, SessionManager session)
        {
            EventDefinition entity = session.CreateEntity<EventDefinition>();
            
            entity.Name = dto.Name;
            entity.Description = dto.Description;
            // The category is resolved in the same session from the dto's category Id, so
            // dto.Category must be set.
            entity.Category = session.LoadEntity<EventCategory>((PrimaryKey)dto.Category.Id);
            
            EventColumn eventcolumn;
            foreach (IEventColumnDto newcol in dto.EventColumnDtos)
            {
                // Columns and SQL events are existing entities looked up by key; they are linked
                // here, not created.
                eventcolumn = session.LoadEntity<EventColumn>((PrimaryKey)newcol.Id);
                entity.EventColumns.Add(eventcolumn);
            }
            SqlEvent sqlevent;
            foreach (ISqlEventDto newcol in dto.SqlEvents)
            {
                sqlevent = session.LoadEntity<SqlEvent>((PrimaryKey)newcol.Id);
                entity.SqlEvents.Add(sqlevent);
            }

            EventDefinitionFilterAssembler eventfilterassembler = new EventDefinitionFilterAssembler();
            EventDefinitionFilter eventfilter;

            foreach (IEventDefinitionFilterDto item in dto.EventFilters)
            {
                // Unlike columns, filters are built new from the dto. Each one is then linked back
                // to this definition before it is added.
                eventfilter = eventfilterassembler.CreateNewEntity(session, item);
                eventfilter.EventDefinition = entity;
                entity.EventDefinitionFilters.Add(eventfilter);
            }

            return entity;
        }

        internal EventDefinition ModifyEntity(IEventDefinitionDto dto, SessionManager session)
        {
            EventDefinition entity = null;

            if (!dto.IsNew)
            {
                // The stored definition is loaded by the dto's Id.
                entity = session.LoadEntity<EventDefinition>((PrimaryKey)dto.Id);
            }
           
            entity.Name = dto.Name;
            entity.Description = dto.Description;
            entity.Category = session.LoadEntity<EventCategory>((PrimaryKey)dto.Category.Id);
            
            // Children to remove are gathered first and removed afterwards. Removing inside the
            // index loop would shift later elements and skip some.
            List<BaseEntity> items = new List<BaseEntity>();

            //  Remove the columns
            for(Int32 i = 0; i < entity.EventColumns.Count; i++)
            {
                bool doesExist = false;
                foreach(IEventColumnDto dtoentity in dto.EventColumnDtos)
                {
                    // Matches are found by comparing the string forms of the dto Guid and the
                    // entity key.
                    if(dtoentity.Id.ToString() == entity.EventColumns[i].Key.ToString())
                    {
                        doesExist = true;
                        break;
                    }
                }

                if(!doesExist)
                {
                    items.Add(entity.EventColumns[i]);
                }
            }

            foreach(BaseEntity col in items)
            {
                entity.EventColumns.Remove(col as EventColumn);
            }

            EventColumn eventcolumn;
            // Adding any dto column not already present completes the reconciliation. For example,
            // if the entity has {A,B} and the dto has {B,C}, A is removed, C is added and B is
            // left alone.
            foreach (IEventColumnDto newcol in dto.EventColumnDtos)
            {
                eventcolumn = session.LoadEntity<EventColumn>((PrimaryKey)newcol.Id);
                if (!entity.EventColumns.Contains(eventcolumn))
                {
                    entity.EventColumns.Add(eventcolumn);
                }
            }

            //  Remove the sql event
            items = new List<BaseEntity>();

            // The same remove-then-add reconciliation is applied to the SQL events.
            for (Int32 i = 0; i < entity.SqlEvents.Count; i++)
            {
                bool doesExist = false;
                foreach (ISqlEventDto dtoentity in dto.SqlEvents)
                {
                    if (dtoentity.Id.ToString() == entity.SqlEvents[i].Key.ToString())
                    {
                        doesExist = true;
                        break;
                    }
                }

                if (!doesExist)
                {
                    items.Add(entity.SqlEvents[i]);
                }
            }

            foreach (BaseEntity sqlevent in items)
            {
                // Each removal is logged at Info level with the removed key.
                LogUtils.Write(TraceLevel.Info, String.Format("Removing sql event with key {0}", sqlevent.Key));
                entity.SqlEvents.Remove(sqlevent as SqlEvent);
            }


            SqlEvent sqlevententity;
            foreach (ISqlEventDto sqlval in dto.SqlEvents)
            {
                sqlevententity = session.LoadEntity<SqlEvent>((PrimaryKey)sqlval.Id);
                if (!entity.SqlEvents.Contains(sqlevententity))
                {
                    entity.SqlEvents.Add(sqlevententity);
                }
            }

            //  Remove the event filters
            items = new List<BaseEntity>();

            // The same reconciliation is applied to the event filters.
            for (Int32 i = 0; i < entity.EventDefinitionFilters.Count; i++)
            {
                bool doesExist = false;
                foreach (IEventDefinitionFilterDto dtoentity in dto.EventFilters)
                {
                    if (dtoentity.Id.ToString() == entity.EventDefinitionFilters[i].Key.ToString())
                    {
                        doesExist = true;
                        break;
                    }
                }

                if (!doesExist)
                {
                    items.Add(entity.EventDefinitionFilters[i]);
                }
            }

            foreach (BaseEntity eventfilteritem in items)
            {
                entity.EventDefinitionFilters.Remove(eventfilteritem as EventDefinitionFilter);
            }

            EventDefinitionFilterAssembler eventfilterassembler;
            EventDefinitionFilter eventfilter;

            // A filter already present under its full key is updated in place through
            // UpdateEntity. A missing filter is created, linked to this definition and added.
            foreach (IEventDefinitionFilterDto item in dto.EventFilters)
            {
                eventfilterassembler = new EventDefinitionFilterAssembler();
                
                // The full key is built from the filter type and the dto Id, matching how the
                // filter collection is keyed.
                if (!entity.EventDefinitionFilters.Contains(PrimaryKey.GetFullKey(typeof(EventDefinitionFilter), (PrimaryKey)item.Id)))
                {
                    eventfilter = eventfilterassembler.CreateNewEntity(session, item);
                    eventfilter.EventDefinition = entity;
                    entity.EventDefinitionFilters.Add(eventfilter);
                }
                else
                {
                    eventfilterassembler.UpdateEntity(session, item);
                }
            }

            // Delete associated Sql traces since they are no longer relevant
            DeleteSqlTracesForThisEventDefinition(Trace.GetForEventDefinition(entity));

            return entity;
        }
       
        internal List<IEventDefinitionDto> GetAllEventDefinitions()
        {
            List<IEventDefinitionDto> dtolist = new List<IEventDefinitionDto>();
            EntityCollection<EventDefinition> entities = EventDefinition.GetData();

            foreach (EventDefinition item in entities)
            {
                IEventDefinitionDto dto = this.CreateNewDto(item);
                dtolist.Add(dto);
            }
            return dtolist;
        }

       
        /// <summary>
        /// Returns null when sqlevent is null or when no definition matches the trace and SQL event
        /// pair. The trace is loaded from the session either way.
        /// </summary>
        internal IEventDefinitionDto GetEventForTraceSqlEvent (ITraceDto trace, ISqlEventDto sqlevent, SessionManager session)
        {
            TraceAssembler traceassembler = new TraceAssembler();
            SqlEventAssembler sqleventassembler = new SqlEventAssembler();
            
            Trace traceentity = session.LoadEntity<Trace>((PrimaryKey) trace.Id);
            SqlEvent sqlevententity = null;
            EventDefinition eventdefinition = null;

            if (sqlevent != null)
            {
                sqlevententity = session.LoadEntity<SqlEvent>((PrimaryKey)sqlevent.Id);
                eventdefinition = EventDefinition.GetEventForTraceSqlEvent(traceentity, sqlevententity);
            }
            IEventDefinitionDto dto = null;
            if (eventdefinition != null)
            {
                dto = this.CreateNewDto(eventdefinition);
            }

            return dto;
        }

        internal List<IEventDefinitionDto> GetEventDefinitionsForEventCategory(IEventCategoryDto eventCategory)
        {
            // A fresh SessionManager is used to load the category by the dto's Id, which is then
            // used to query its definitions.
            SessionManager uow = new SessionManager();
            List<IEventDefinitionDto> dtolist = new List<IEventDefinitionDto>();
            EntityCollection<EventDefinition> entities = EventDefinition.GetForEventCategory(uow.LoadEntity<EventCategory>((PrimaryKey)eventCategory.Id));

            foreach (EventDefinition item in entities)
            {
                IEventDefinitionDto dto = this.CreateNewDto(item);
                dtolist.Add(dto);
            }
            return dtolist;
        }

        internal void DeleteEvent (EventDefinition eventEntity)
        {
            // Remove all child entities before deleting
            eventEntity.EventColumns.Clear();

            // Each filter's items are cleared before the filter collection itself is cleared, so
            // no filter items are left attached.
            foreach (EventDefinitionFilter item in eventEntity.EventDefinitionFilters)
            {
                item.EventDefinitionFilterItems.Clear();
            }
            eventEntity.EventDefinitionFilters.Clear();

            eventEntity.SqlEvents.Clear();
            eventEntity.SupportedObjectTypes.Clear();

            // Delete is called only after every child collection has been emptied.
            eventEntity.Delete();
        }

        /// <summary>
        /// Only the ServerTraces of each TraceSqlServer are cleared; the Trace and TraceSqlServer
        /// entities themselves remain.
        /// </summary>
        private void DeleteSqlTracesForThisEventDefinition (EntityCollection<Trace > traces)
        {
            foreach (Trace trace in traces)
            {
                foreach (TraceSqlServer tracesqlserver in trace.TraceSqlServers)
                {
                    tracesqlserver.ServerTraces.Clear();
                }
            }
        }
        
    }
}
