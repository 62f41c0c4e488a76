using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// The application-wide trace defaults (file size, file count, load interval, file deletion).
    /// </summary>
    public interface IApplicationSettingsDto
    {
        Guid Id { get; set; }
        int MaximumFileSize { get; set; }
        int MaximumFileCount { get; set; }
        int LoadInterval { get; set; }
        bool AutomaticallyDeleteTraceFiles { get; set; }
    }
}
