using System;
using System.Text;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Exception raised by the RSS Reporter library; base of the licence and version exceptions.
    /// </summary>
    public class RssException : Exception
    {
        public RssException(string message) : base(message)
        {
        }

        public RssException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// The message followed by the message of every inner exception, one per line.
        /// </summary>
        public string FullMessage
        {
            get
            {
                StringBuilder text = new StringBuilder(this.Message);
                for (Exception inner = this.InnerException; inner != null; inner = inner.InnerException)
                {
                    text.Append(Environment.NewLine).Append(inner.Message);
                }
                return text.ToString();
            }
        }
    }
}
