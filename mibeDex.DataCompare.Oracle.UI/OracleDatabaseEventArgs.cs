using System;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Names the connection (server) an event is about.
    /// </summary>
    public sealed class OracleDatabaseEventArgs : EventArgs
    {
        #region Fields

        private ServerStorage server;

        #endregion

        #region Constructor

        public OracleDatabaseEventArgs(ServerStorage server)
        {
            this.server = server;
        }

        #endregion

        #region Properties

        public ServerStorage Server
        {
            get { return this.server; }
        }

        #endregion
    }
}
