// Stand-in for System.Data.OracleClient.OracleException: an "ORA-nnnnn" error. SQLite's
// errors are turned into the Oracle error a server would give for the same fault.
namespace System.Data.OracleClient
{
    using System;
    using Mono.Data.Sqlite;

    [Serializable]
    public sealed class OracleException : Exception
    {
        public OracleException(int code, string message)
            : base(string.Format("ORA-{0:00000}: {1}", code, message))
        {
        }

        internal static OracleException From(SqliteException ex)
        {
            string text = ex.Message;
            if (text.Contains("no such table")) {
                return new OracleException(942, "table or view does not exist (" + text.Trim() + ")");
            }
            if (text.Contains("no such column")) {
                return new OracleException(904, "invalid identifier (" + text.Trim() + ")");
            }
            if (text.Contains("UNIQUE constraint")) {
                return new OracleException(1, "unique constraint violated (" + text.Trim() + ")");
            }
            if (text.Contains("FOREIGN KEY constraint")) {
                return new OracleException(2291, "integrity constraint violated - parent key not found (" + text.Trim() + ")");
            }
            if (text.Contains("NOT NULL constraint")) {
                return new OracleException(1400, "cannot insert NULL (" + text.Trim() + ")");
            }
            if (text.Contains("syntax error") || text.Contains("incomplete input")) {
                return new OracleException(933, "SQL command not properly ended (" + text.Trim() + ")");
            }
            return new OracleException(604, "error occurred at recursive SQL level 1 (" + text.Trim() + ")");
        }
    }
}
