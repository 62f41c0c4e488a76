/*
 * Event data holding one message string, set once in the constructor and exposed only through a
 * read-only property.
 */
using System;

namespace mibeDex.DataCompare.UI.Workspace
{
    public sealed class WorkspaceOperationEventArgs: EventArgs
    {

        private String message;

        public WorkspaceOperationEventArgs(String message)
        {
            this.message = message;
        }

        public string Message
        {
            get
            {
                return this.message;
            }
        }
    }
}
