using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A server that a trace runs on, with its status on that server.
    /// </summary>
    public interface ITraceSqlServerDto
    {
        Guid Id { get; set; }
        int Status { get; set; }
        string StatusName { get; }
        ISqlServerDto SqlServerDto { get; set; }
        bool Completed { get; set; }
        bool IncorrectSqlTraceStatus { get; set; }
        string SqlServerName { get; }
        DateTime? LastRun { get; set; }
        int TotalRows { get; set; }
        int? LoadIntervalInSeconds { get; set; }
        DateTime? LastLoadDataTime { get; set; }
    }
}
