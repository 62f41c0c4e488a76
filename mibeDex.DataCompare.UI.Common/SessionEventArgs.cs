/*
 * Event data that carries a session Guid; its constructor is protected, so only derived classes
 * can create instances.
 */
using System;

namespace mibeDex.DataCompare.UI.Common
{
    public class SessionEventArgs: EventArgs
    {
        protected Guid sessionId;

        protected SessionEventArgs(Guid sessionId)
        {
            this.sessionId = sessionId;
        }

        public Guid SessionId
        {
            get
            {
                return sessionId;
            }
        }
    }
}
