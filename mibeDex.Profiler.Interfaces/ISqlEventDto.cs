using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A SQL Trace event (SQL:BatchCompleted, ...).
    /// </summary>
    public interface ISqlEventDto
    {
        Guid Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        ISqlEventCategoryDto Category { get; set; }
        string CategoryName { get; }
        int Value { get; set; }
    }
}
