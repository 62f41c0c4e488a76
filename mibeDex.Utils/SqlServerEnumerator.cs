using System.Collections.Generic;
using mibeDex.ObjectSchema;

namespace mibeDex.Utils
{
    /// <summary>
    /// Lists the SQL Server instances that answer on the network.
    /// </summary>
    public static class SqlServerEnumerator
    {
        #region Fields

        private static List<string> lastServers = null;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Returns the names of the SQL Server instances found, sorted. With cached set, the list of the
        /// last search is returned when there is one, otherwise the network is searched again.
        /// </summary>
        public static List<string> EnumerateSqlServer(bool cached)
        {
            if (cached && lastServers != null)
            {
                return new List<string>(lastServers);
            }
            List<string> servers = new List<string>();
            DBObjectCollection found = mibeDexEnumerateSQLServers.EnumerateSqlServer();
            if (found != null)
            {
                foreach (DBObject server in found)
                {
                    servers.Add(server.Name);
                }
            }
            servers.Sort(StringHelper.CompareStrings);
            lastServers = servers;
            return new List<string>(servers);
        }

        #endregion Methods
    }
}
