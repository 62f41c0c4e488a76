using System;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// A step of the package build or of the package's run failed.
    /// </summary>
    public class BuilderOperationException : Exception
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        public BuilderOperationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates the exception with its message and the error that caused it.
        /// </summary>
        public BuilderOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A configuration file could not be written or read.
    /// </summary>
    public class BuilderSerializationException : Exception
    {
        /// <summary>
        /// Creates the exception with its message and the error that caused it.
        /// </summary>
        public BuilderSerializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The configuration lacks a setting the build needs, or the licence does not allow the build.
    /// </summary>
    public class BuilderValidationException : Exception
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        public BuilderValidationException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// An Active Directory login was asked for, which needs the ADAL library (adalsql.dll).
    /// </summary>
    public class BuilderAdalException : Exception
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        public BuilderAdalException(string message)
            : base(message)
        {
        }
    }
}
