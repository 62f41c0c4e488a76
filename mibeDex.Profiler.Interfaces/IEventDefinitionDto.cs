using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// An event definition: the SQL events, columns and filters traced together.
    /// </summary>
    public interface IEventDefinitionDto
    {
        Guid Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        IEventCategoryDto Category { get; set; }
        string CategoryName { get; }
        List<IEventColumnDto> EventColumnDtos { get; set; }
        List<ISqlEventDto> SqlEvents { get; set; }
        List<IEventDefinitionFilterDto> EventFilters { get; set; }
        string EventsList { get; }
        bool IsNew { get; set; }
        bool HasEventColumn(IEventColumnDto column);
    }
}
