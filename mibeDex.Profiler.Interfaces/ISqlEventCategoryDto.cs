using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A category of SQL Trace events.
    /// </summary>
    public interface ISqlEventCategoryDto
    {
        Guid Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
    }
}
