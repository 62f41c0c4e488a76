/*
 * Converts SQL event records between SqlEvent entities and dtos, handing the nested category to a
 * new SqlEventCategoryAssembler in each direction. The two lookup methods load entities through
 * SqlEvent's static GetData and GetByValue and map each result with CreateNewDto. CreateEmptyDto
 * supplies a blank dto with an empty Guid, empty strings and a zero value.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.Interfaces;
using mibeDex.Profiler.SDK;
using Ixrovia.Business;
using Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    internal class SqlEventAssembler
    {
        internal ISqlEventDto CreateNewDto(SqlEvent entity)
        {
            SqlEventDto dto = new SqlEventDto();
            dto.Id = (Guid)entity.Key;
            dto.Name = entity.Name;
            dto.Value = entity.Value;
            dto.Description = entity.Description;

            SqlEventCategoryAssembler categoryAssembler = new SqlEventCategoryAssembler();
            // The category is mapped by its own assembler.
            dto.Category = categoryAssembler.CreateNewDto(entity.Category);

            return dto;
        }

        /// <summary>
        /// Category is left unset here, unlike CreateNewDto, which always fills it.
        /// </summary>
        internal ISqlEventDto CreateEmptyDto()
        {
            SqlEventDto dto = new SqlEventDto();
            dto.Id = System.Guid.Empty;
            dto.Name = "";
            dto.Value = 0;
            dto.Description = "";

            return dto;
        }

        internal SqlEvent CreateNewEntity(SessionManager session, ISqlEventDto dto)
        {
            SqlEvent entity = session.CreateEntity<SqlEvent>();

            entity.Name = dto.Name;
            entity.Description = dto.Description;
            entity.Value = dto.Value;

            SqlEventCategoryAssembler categoryAssembler = new SqlEventCategoryAssembler();
            // The category entity is built through the same session as the event, and the category
            // assembler takes the dto before the session.
            entity.Category = categoryAssembler.CreateNewEntity(dto.Category, session);

            return entity;
        }

        /// <summary>
        /// Maps every loaded event in collection order; when no events are loaded, the result is an
        /// empty list rather than null.
        /// </summary>
        internal List<ISqlEventDto> GetAllSqlEvents()
        {
            List<ISqlEventDto> list = new List<ISqlEventDto>();
            EntityCollection<SqlEvent> sqlEvents = SqlEvent.GetData();
            foreach (SqlEvent e in sqlEvents)
            {
                ISqlEventDto dto = CreateNewDto(e);
                list.Add(dto);
            }

            return list;
        }

        /// <summary>
        /// Returns null when GetByValue finds no event with the given value, instead of throwing.
        /// </summary>
        internal ISqlEventDto GetSqlEventByValue(Int32 eventValue)
        {
            ISqlEventDto dto = null;
                                   
            SqlEvent e = SqlEvent.GetByValue(eventValue);
            if (e != null)
            {
                dto = CreateNewDto(e);
            }

            return dto;

        }
    }
}
