/*
 * Moves query templates between stored entities and client DTOs, including each template's
 * parameter list. CreateNewDto copies the CLR and T-SQL scripts, the description and the key, then
 * converts every parameter through TemplateParametersAssembler. GetAllTemplates applies
 * CreateNewDto to every stored template. LoadEntity works in the other direction: it loads the
 * existing entity by the DTO's Id in the given session and rebuilds its parameters from the DTO.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using mibeDex.Profiler.SDK;

namespace mibeDex.Profiler.Service
{
    internal class QueryTemplateAssembler
    {
        internal IQueryTemplateDto CreateNewDto(QueryTemplate entity)
        {
            QueryTemplateDto dto = new QueryTemplateDto();
            dto.SqlScriptCLR = entity.SqlStatementCLR;
            dto.SqlScriptTSQL = entity.SqlStatementTSQL;
            dto.Description = entity.Description;
            dto.Id = (Guid)entity.Key;
            // A new list is always assigned, so for a template with no parameters the DTO's
            // Parameters is empty and not null.
            dto.Parameters = new List<ITemplateParameterDto>();

            foreach (TemplateParameter templateParameter in entity.Parameters)
            {
                TemplateParametersAssembler parametersAssembler = new TemplateParametersAssembler();
                ITemplateParameterDto parameterDto = parametersAssembler.CreateNewDto(templateParameter);
                dto.Parameters.Add(parameterDto);
            }

            return dto;
        }

        internal List<IQueryTemplateDto> GetAllTemplates()
        {
            EntityCollection <QueryTemplate> templates = QueryTemplate.GetData();
            List<IQueryTemplateDto> templateDtos = new List<IQueryTemplateDto>();

            foreach (QueryTemplate template in templates)
            {
                IQueryTemplateDto templateDto = this.CreateNewDto(template);
                templateDtos.Add(templateDto);
            }

            return templateDtos;
        }

        internal QueryTemplate LoadEntity(IQueryTemplateDto dto, SessionManager session)
        {
            QueryTemplate template = session.LoadEntity<QueryTemplate>(dto.Id);

            // The existing parameters are cleared before rebuilding, so a DTO whose Parameters is
            // null or empty leaves the template with no parameters at all.
            template.Parameters.Clear();            
            if (dto.Parameters != null)
            {
                foreach (ITemplateParameterDto parameterDto in dto.Parameters)
                {
                    TemplateParametersAssembler parametersAssembler = new TemplateParametersAssembler();
                    TemplateParameter parameter = parametersAssembler.CreateNewEntity(parameterDto, session, template);
                    template.Parameters.Add(parameter);
                }
            }

            return template;
        }
    }
}
