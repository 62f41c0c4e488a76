using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A comparison operator that an event column supports in filters.
    /// </summary>
    public interface IEventColumnOperatorDto
    {
        string Name { get; set; }
        int Value { get; set; }
        IEventColumnDto EventColumn { get; set; }
    }
}
