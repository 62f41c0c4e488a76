using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A SQL Trace data column (TextData, Duration, ...).
    /// </summary>
    public interface IEventColumnDto : ICloneable
    {
        Guid Id { get; set; }
        string Name { get; set; }
        int Value { get; set; }
        string Description { get; set; }
        bool Common { get; set; }
        List<ISqlEventDto> SqlEvents { get; set; }
        List<IEventColumnOperatorDto> SupportedOperators { get; set; }
        int Priority { get; set; }
    }
}
