using System.Diagnostics;

namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// An error or warning met while changing a trace's state (Trace.Stop).
    /// </summary>
    public class TraceLog
    {
        private TraceLevel criticality;
        private string description;

        public TraceLog(TraceLevel criticality, string description)
        {
            this.criticality = criticality;
            this.description = description;
        }

        public TraceLevel Criticality
        {
            get { return criticality; }
        }

        public string Description
        {
            get { return description; }
        }
    }
}
