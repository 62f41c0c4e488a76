using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// One value and comparison of an event definition filter.
    /// </summary>
    public interface IEventDefinitionFilterItemDto : ICloneable
    {
        Guid Id { get; set; }
        string Value { get; set; }
        int ComparisonOperator { get; set; }
        string ComparisonOperatorName { get; }
        IEventDefinitionFilterDto EventDefinitionFilter { get; set; }
        string EventColumnName { get; }
        string LogicalOperator { get; }
    }
}
