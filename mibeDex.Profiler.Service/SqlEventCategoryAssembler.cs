/*
 * Converts SQL event categories between entity and DTO by copying Name and Description. The DTO
 * also takes the entity key as its Id, while CreateNewEntity leaves identity to
 * session.CreateEntity.
 */
using System;
using mibeDex.Profiler.SDK;
using Ixrovia.Business;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.Service
{
    public class SqlEventCategoryAssembler
    {
        /// <summary>
        /// Returns the concrete SqlEventCategoryDto type rather than an interface.
        /// </summary>
        internal SqlEventCategoryDto CreateNewDto(SqlEventCategory entity)
        {
            SqlEventCategoryDto dto = new SqlEventCategoryDto();

            dto.Id = (Guid) entity.Key;
            dto.Name = entity.Name;
            dto.Description = entity.Description;

            
            return dto;
        }

        internal SqlEventCategory CreateNewEntity(ISqlEventCategoryDto dto, SessionManager session)
        {
            SqlEventCategory entity = session.CreateEntity<SqlEventCategory>();

            entity.Name = dto.Name;
            entity.Description = dto.Description;
            return entity;
        }
    }
}
