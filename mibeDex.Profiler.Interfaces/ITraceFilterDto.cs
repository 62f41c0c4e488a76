using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A filter of a trace on one column.
    /// </summary>
    public interface ITraceFilterDto : ICloneable
    {
        Guid Id { get; set; }
        int LogicalOperator { get; set; }
        IEventColumnDto EventColumn { get; set; }
        List<ITraceFilterItemDto> TraceFilterItems { get; set; }
    }
}
