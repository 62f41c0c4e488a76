using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A query template over the trace data, with its parameters.
    /// </summary>
    public interface IQueryTemplateDto
    {
        Guid Id { get; set; }
        string Description { get; set; }
        string SqlScriptCLR { get; set; }
        string SqlScriptTSQL { get; set; }
        List<ITemplateParameterDto> Parameters { get; set; }
    }
}
