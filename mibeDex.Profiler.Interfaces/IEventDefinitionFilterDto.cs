using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A filter of an event definition on one column.
    /// </summary>
    public interface IEventDefinitionFilterDto : ICloneable
    {
        Guid Id { get; set; }
        int LogicalOperator { get; set; }
        IEventColumnDto EventColumn { get; set; }
        List<IEventDefinitionFilterItemDto> EventDefinitionFilterItems { get; set; }
        bool IsNew { get; set; }
    }
}
