/*
 * Orders session headers by LeftServer, then LeftDatabase, with null headers first. For string
 * values, two headers on the same left server with databases db1 and db2 sort db1 first.
 */
using System;
using System.Collections.Generic;

namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class SessionLeftServerComparer : IComparer<SessionHeaderStorage> {

        public SessionLeftServerComparer() {
        }

        public int Compare(SessionHeaderStorage x, SessionHeaderStorage y) {
            if (x == null && y == null)
                return 0;

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            int result = x.LeftServer.CompareTo(y.LeftServer);
            if (result != 0)
                return result;

            return x.LeftDatabase.CompareTo(y.LeftDatabase);
        }
    }
}
