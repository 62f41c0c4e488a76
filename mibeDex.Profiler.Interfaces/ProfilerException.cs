using System;
using System.Runtime.Serialization;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// Thrown by the profiler service when a change cannot be made; crosses Remoting to the UI.
    /// </summary>
    [Serializable]
    public class ProfilerException : Exception
    {
        #region Constructors

        /// <summary>
        /// Creates the exception with its message and the error that caused it.
        /// </summary>
        public ProfilerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception on the other side of the Remoting channel.
        /// </summary>
        protected ProfilerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
