using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// An event definition chosen for a trace, with the columns it records.
    /// </summary>
    public interface ITraceEventDto
    {
        List<IEventColumnDto> EventColumnDtos { get; set; }
        IEventDefinitionDto EventDefinitionDto { get; set; }
        string CategoryName { get; }
        string EventName { get; }
        Guid Id { get; set; }
    }
}
