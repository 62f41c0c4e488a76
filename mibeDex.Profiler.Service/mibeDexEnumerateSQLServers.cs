/*
 * Lists SQL Server names visible on the network by two separate routes. DiscoverSQLServers uses
 * the ODBC API in order: it allocates an environment handle, sets ODBC 3 behaviour, allocates a
 * connection handle, and calls SQLBrowseConnect with only the SQL Server driver named. It then
 * parses the server list from the returned connection string, and frees both handles in finally.
 * EnumerateSqlServers uses SqlDataSourceEnumerator and builds plain or server\instance names. Both
 * return an empty collection on exceptions. DiscoverSQLServers returns null if an ODBC call
 * reports failure without throwing.
 */
namespace mibeDex.Profiler.Service
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data.Sql;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Data;

    /// <summary>
    /// Enumerator class for detecting SQL Servers on the network
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class mibeDexEnumerateSQLServers
    {
        /// <summary>
        /// These are ODBC return codes, handle types and attribute values passed to and compared
        /// against the native calls below.
        /// </summary>
        private static short SQL_SUCCESS = 0;
        private static short SQL_SUCCESS_WITH_INFO = 1;
        private static short SQL_NEED_DATA = 99;
        private static short SQL_HANDLE_ENV = 1;
        private static short SQL_HANDLE_DBC = 2;
        private static int SQL_ATTR_ODBC_VERSION = 200;
        private static int SQL_OV_ODBC3 = 3;
        private static int SQL_NULL_HANDLE = 0;
        /// <summary>
        /// P/Invoke declarations into odbc32.dll; handles are passed as int.
        /// </summary>
        [DllImport("odbc32.dll", SetLastError = true)]
        public static extern short SQLAllocHandle(short HandleType, int InputHandle, ref int OutputHandlePtr);
        [DllImport("odbc32.dll", SetLastError = true)]
        public static extern short SQLFreeHandle(short HandleType, int Handle);
        [DllImport("odbc32.dll", SetLastError = true)]
        public static extern short SQLSetEnvAttr(int InputHandle, int Attribute, int AttrValue, int StringLength);
        [DllImport("odbc32.dll", SetLastError = true)]
        public static extern short SQLBrowseConnect(int ConnectionHandle, string InConnectionString, short StringLength1, StringBuilder OutConnectionString, short BufferLength, ref short StringLength2Ptr);

        /// <summary>
        /// A private constructor prevents instances, since all use is through static members.
        /// </summary>
        private mibeDexEnumerateSQLServers()
        {
        }

        /// <summary>
        /// Discover SQL Servers using ODBC
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static StringCollection DiscoverSQLServers()
        {
            short lReturnCode = 0;
            int hEnv = 0;
            int hConn = 0;
            // Output buffer for the browse result string, with a capacity of 4000 characters.
            System.Text.StringBuilder sConnStrOut = new StringBuilder(4000);
            string sConnStr = "";
            string[] sServers;
            // The connection string names only the driver, so browsing asks the driver for the
            // missing SERVER attribute and its list of choices.
            string sConnection = "DRIVER={SQL Server}";
            short iConnStrOut = 0;
            int pos;
            int pos2;
            StringCollection sqlservers = null;

            try
            {
                lReturnCode = SQLAllocHandle(SQL_HANDLE_ENV, SQL_NULL_HANDLE, ref hEnv);

                if (lReturnCode == SQL_SUCCESS || lReturnCode == SQL_SUCCESS_WITH_INFO)
                {
                    // The ODBC version must be set on the environment before a connection handle
                    // can be allocated from it.
                    lReturnCode = SQLSetEnvAttr(hEnv, SQL_ATTR_ODBC_VERSION, SQL_OV_ODBC3, 0);

                    if (lReturnCode == SQL_SUCCESS || lReturnCode == SQL_SUCCESS_WITH_INFO)
                    {

                        lReturnCode = SQLAllocHandle(SQL_HANDLE_DBC, hEnv, ref hConn);

                        if (lReturnCode == SQL_SUCCESS || lReturnCode == SQL_SUCCESS_WITH_INFO)
                        {
                            // SQL_NEED_DATA is accepted as success, because browsing with only the
                            // driver named returns the server list while still needing more
                            // attributes.
                            lReturnCode = SQLBrowseConnect(hConn, sConnection, (short)sConnection.Length, sConnStrOut, (short)(sConnStrOut.Capacity + 1), ref iConnStrOut);
                            if (lReturnCode == SQL_SUCCESS || lReturnCode == SQL_SUCCESS_WITH_INFO || lReturnCode == SQL_NEED_DATA)
                            {
                                int i;

                                // The upper-cased copy is used only to find positions; the
                                // substring is taken from the original so server names keep their
                                // case.
                                sConnStr = sConnStrOut.ToString().ToUpper();
                                // Adding 7 lands on the '{' of "SERVER={", so pos+1 is the first
                                // name character. For an output such as "SERVER:Server={A,B};…",
                                // pos is 14 and pos2 is 18, so Substring(15, 3) yields "A,B".
                                pos = sConnStr.IndexOf("SERVER={") + 7;
                                pos2 = sConnStr.IndexOf("}", pos + 1);
                                // With no closing brace, the list runs to the end of the string
                                // minus its final character.
                                if (pos2 != -1)
                                    sConnStr = sConnStrOut.ToString().Substring(pos + 1, pos2 - pos - 1);
                                else
                                    sConnStr = sConnStrOut.ToString().Substring(pos + 1, (sConnStrOut.ToString().Length) - 1 - pos - 1);
                                sServers = sConnStr.Split(','); ;

                                sqlservers = new StringCollection();

                                for (i = 0; i <= sServers.GetUpperBound(0); i++)
                                {
                                    // Duplicate names are skipped; the comparison is
                                    // case-sensitive.
                                    if (!sqlservers.Contains(sServers[i]))
                                        sqlservers.Add(sServers[i]);
                                }
                            }
                        }
                    }

                }

                // This is still null if any ODBC step returned a failure code without throwing.
                return sqlservers;
            }
            catch
            {
                // Any exception gives an empty collection rather than propagating.
                return new StringCollection();
            }
            finally
            {
                // Each handle is freed only if it was allocated (nonzero), the connection first
                // and then the environment it came from.
                if (hConn != 0)
                    SQLFreeHandle(SQL_HANDLE_DBC, hConn);
                if (hEnv != 0)
                    SQLFreeHandle(SQL_HANDLE_ENV, hEnv);
            }
        }

        /// <summary>
        /// Discover SQL Servers using System.Data.Sql
        /// </summary>
        internal static StringCollection EnumerateSqlServers()
        {
            SqlDataSourceEnumerator instance;
            DataTable table = null;
            StringCollection returnServers = null;
            string servername, instance_name, source;

            try
            {
                returnServers = new StringCollection();

                // GetDataSources queries the network for visible SQL Server instances and returns
                // one row per instance.
                instance = SqlDataSourceEnumerator.Instance;
                table = instance.GetDataSources();

                if (null != table)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        servername = (string)row["ServerName"];
                        instance_name = (string)row["InstanceName"];
                        // An empty InstanceName means a default instance, so only the server name
                        // is used. Otherwise the result is server\instance: for example, "SRV1"
                        // and "INST" give "SRV1\INST". Unlike the ODBC route, duplicates are not
                        // filtered.
                        source = instance_name == string.Empty ? servername : servername + "\\" + instance_name;
                        returnServers.Add(source);
                    }
                }

                return returnServers;
            }
            catch
            {
                // Any exception, including a failed cast of a row value, discards the rows already
                // collected and returns an empty collection.
                return new StringCollection();
            }
        }

    }

}
