using System;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A schedule that starts and stops a trace.
    /// </summary>
    public interface ITraceScheduleDto
    {
        Guid Id { get; set; }
        Guid TraceId { get; set; }
        bool Active { get; set; }
        DateTime FromTime { get; set; }
        DateTime ToTime { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        int RepeatPeriod { get; set; }
        int RepeatMask { get; set; }
        int ScheduleInterval { get; set; }
        string ScheduleIntervalName { get; }
        string Status { get; }
    }
}
