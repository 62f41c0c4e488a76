using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A parameter of a query template.
    /// </summary>
    public interface ITemplateParameterDto
    {
        Guid Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string Value { get; set; }
        string DataType { get; set; }
    }
}
