using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A category that groups event definitions.
    /// </summary>
    public interface IEventCategoryDto
    {
        Guid Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        bool IsNew { get; set; }
    }
}
