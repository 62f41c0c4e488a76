namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Default base logger class.
    /// </summary>
    public abstract class Logger
    {
        public void Write(string text)
        {
            this.Write(text, false);
        }

        /// <summary>
        /// Implementations decide whether and how to prefix a timestamp; the one-argument overload
        /// always passes false.
        /// </summary>
        public abstract void Write(string text, bool includeTimestamp);
    }
}
