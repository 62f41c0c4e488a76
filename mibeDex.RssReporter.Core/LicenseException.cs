using System;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Exception class used by the license manager.
    /// </summary>
    public sealed class LicenseException : RssException
    {
        /// <summary>
        /// Derives from RssException so callers catching that base type also receive licensing
        /// failures.
        /// </summary>
        public LicenseException(string message) : base(message)
        {
        }
    }
}
