/*
 * Maps a TraceFilterItem entity to a TraceFilterItemDto, copying its key, comparison operator and
 * value.
 */
using System;

namespace mibeDex.Profiler.Service
{
    using Ixrovia.Common;
    using Ixrovia.Business;
    using mibeDex.Profiler.Interfaces;
    using mibeDex.Profiler.SDK;
    /// <summary>
    /// ServiceObject for TraceFilterItem class
    /// </summary>
    internal class TraceFilterItemAssembler
    {
        internal ITraceFilterItemDto CreateNewDto (TraceFilterItem entity)
        {
            TraceFilterItemDto dto = new TraceFilterItemDto();
            dto.Id = (Guid)entity.Key;
            // The operator is stored as its integer value, so the dto does not depend on the enum
            // type.
            dto.ComparisonOperator = (int)entity.ComparisonOperator;

            dto.Value = entity.Value;
                                                  
            return dto;
        }
               
    }
   
}
