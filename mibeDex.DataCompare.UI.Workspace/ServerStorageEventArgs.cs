/*
 * Event data carrying one ServerStorage, fixed at construction and exposed read-only through
 * Server.
 */
using System;

namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class ServerStorageEventArgs : EventArgs {
        private ServerStorage server;

        public ServerStorageEventArgs(ServerStorage server) {
            this.server = server;
        }

        public ServerStorage Server {
            get {
                return this.server;
            }
        }
    }
}
