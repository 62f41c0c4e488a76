/*
 * Exception for workspace errors that passes a message and an optional inner exception to
 * ApplicationException, and whose text form shows only messages.
 */
using System;

namespace mibeDex.DataCompare.UI.Workspace
{
    public class WorkspaceException : ApplicationException
    {
        public WorkspaceException(String message)
            : base(message)
        {
        }

        public WorkspaceException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public override string ToString()
        {
            // With an inner exception, its message follows on a new line, and no stack trace is
            // included.
            if (this.InnerException != null)
                return string.Format("{0}{1}{2}", this.Message, Environment.NewLine, this.InnerException.Message);
            return this.Message;
        }
    }
}
