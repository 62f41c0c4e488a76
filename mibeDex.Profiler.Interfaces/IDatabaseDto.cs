using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A database of a monitored SQL Server.
    /// </summary>
    public interface IDatabaseDto
    {
        Guid Id { get; set; }
        string Name { get; set; }
        int DatabaseId { get; set; }
    }
}
