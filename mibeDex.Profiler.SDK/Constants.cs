namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// Values the SDK stores in status columns and passes to SQL Trace.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// TRACES.Status / TRACE_SQL_SERVERS.Status while a trace is defined (stopped) or running;
        /// the same values as TraceStatus.Stoped and TraceStatus.Started.
        /// </summary>
        public enum TraceState
        {
            Init = 0,
            Executing = 1
        }

        /// <summary>
        /// The status argument of sp_trace_setstatus: 0 stops the trace, 2 closes it and deletes
        /// its definition from the server.
        /// </summary>
        public enum StopStates
        {
            Stop = 0,
            Close = 2
        }

        /// <summary>
        /// The result of deleting a trace file; the same value as TraceSqlServerStatus.OK.
        /// </summary>
        public enum TraceResult
        {
            Success = 0
        }
    }
}
