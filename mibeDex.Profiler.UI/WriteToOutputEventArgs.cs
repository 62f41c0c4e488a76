/*
 * Carries an output message and its severity level as event data; the constructor sets both, and
 * the read-write properties let a handler replace either one afterwards.
 */
using System;

namespace mibeDex.Profiler.UI
{
    public class WriteToOutputEventArgs:EventArgs
    {
        private string outputMessage;
        private SeverityLevel severityLevel;

        /// <summary>
        /// The message is stored as given, with no null or empty check.
        /// </summary>
        public WriteToOutputEventArgs(String message, SeverityLevel severityLevel)
        {
            this.outputMessage = message;
            this.severityLevel = severityLevel;
        }

        public string OutputMessage
        {
            get { return outputMessage; }
            set { outputMessage = value; }
        }

        public SeverityLevel SeverityLevel
        {
            get { return severityLevel; }
            set { severityLevel = value; }
        }
        
    }
}
