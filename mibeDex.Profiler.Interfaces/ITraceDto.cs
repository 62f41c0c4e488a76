using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A trace definition with its events, servers, databases, schedules, filters and status.
    /// </summary>
    public interface ITraceDto
    {
        bool IsNew { get; set; }
        Guid Id { get; set; }
        string Name { get; set; }
        DateTime DateCreated { get; set; }
        bool Active { get; set; }
        bool StartedFromSchedule { get; set; }
        string ActiveStatusName { get; }
        int Status { get; set; }
        string StatusName { get; }
        int MaxFileSize { get; set; }
        int MaxFileCount { get; set; }
        int LoadInterval { get; set; }
        List<ITraceEventDto> TraceEventDtos { get; set; }
        List<ITraceSqlServerDto> TraceSqlServerDtos { get; set; }
        List<IDatabaseDto> DatabaseDtos { get; set; }
        List<ITraceScheduleDto> TraceSchedulesDtos { get; set; }
        List<ITraceFilterDto> TraceFilterDtos { get; set; }
        string ServersList { get; }
        DateTime? LastRun { get; set; }
        DateTime LastLoadedData { get; set; }
        bool IncludeNullDatabaseName { get; set; }
        int TotalRows { get; set; }
        string Notes { get; }
        bool AutomaticallyDeleteTraceFiles { get; set; }
        bool IsServerLevelTrace { get; set; }
        bool LoadTraceFilesDirectlyToProfilerDb { get; set; }
        List<string> TraceErrors { get; set; }
        List<string> TraceWarnings { get; set; }
    }
}
