/*
 * Event data carrying one DatabaseStorage, given at construction and exposed read-only through
 * Database.
 */
using System;

namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class DatabaseStorageEventArgs : EventArgs {
        private DatabaseStorage database;

        public DatabaseStorageEventArgs(DatabaseStorage database) {
            this.database = database;
        }

        public DatabaseStorage Database {
            get {
                return this.database;
            }
        }
    }
}
