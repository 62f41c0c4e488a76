/*
 * Copies a TemplateParameter's key, name, description, data type and value into a
 * TemplateParametersDto. It also builds a new child TemplateParameter entity in a session from a
 * dto. Only the four data fields go back to the entity.
 */
using System;

namespace mibeDex.Profiler.Service
{
    using Ixrovia.Common;
    using Ixrovia.Business;
    using mibeDex.Profiler.Interfaces;
    using mibeDex.Profiler.SDK;
   /// <summary>
    /// ServiceObject for TemplateParameters class
    /// </summary>
    internal class TemplateParametersAssembler
    {
        internal ITemplateParameterDto CreateNewDto (TemplateParameter entity)
        {
            TemplateParametersDto dto = new TemplateParametersDto();
            // The entity key is cast to Guid so the dto shares the entity's identity.
            dto.Id = (Guid)entity.Key;
            dto.DataType = entity.DataType;
            dto.Description = entity.Description;
            dto.Name = entity.Name;
            dto.Value = entity.Value;
                                                  
            return dto;
        }

        internal TemplateParameter CreateNewEntity(ITemplateParameterDto dto, SessionManager session, QueryTemplate qeuryTemplate)
        {
            // The session creates the child entity, and only Value, Name, Description and DataType
            // are copied to it. The dto's Id is not applied.
            TemplateParameter entity = session.CreateChildEntity<TemplateParameter>();
            entity.Value = dto.Value;
            entity.Name = dto.Name;
            entity.Description = dto.Description;
            entity.DataType = dto.DataType;

            return entity;
        }
    }


}
