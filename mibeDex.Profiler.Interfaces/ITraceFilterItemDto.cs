using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// One value and comparison of a trace filter.
    /// </summary>
    public interface ITraceFilterItemDto : ICloneable
    {
        Guid Id { get; set; }
        string Value { get; set; }
        int ComparisonOperator { get; set; }
        string ComparisonOperatorName { get; }
        ITraceFilterDto TraceFilter { get; set; }
        string EventColumnName { get; }
        string LogicalOperator { get; }
    }
}
