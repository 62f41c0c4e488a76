using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A SQL Server version and the event columns it supports.
    /// </summary>
    public interface ISqlServerVersionDto
    {
        Guid Id { get; set; }
        string Name { get; set; }
        string Version { get; set; }
        List<IEventColumnDto> SupportedEventColumns { get; set; }
    }
}
