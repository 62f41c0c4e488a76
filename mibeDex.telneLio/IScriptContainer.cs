/*
 * Contract for a generated script with its log, start and end times, elapsed time and emptiness.
 */
using System;

namespace mibeDex.telneLio
{
    public interface IScriptContainer
    {
        DateTime TimeStarted { get; set; }
        DateTime TimeEnded { get; set; }
        string GetElapsedTime { get; }
        string GetScript();
        string GetLog();
        bool IsEmpty { get; }
    }
}
