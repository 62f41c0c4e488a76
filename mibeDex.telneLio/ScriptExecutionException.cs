/*
 * An exception that names the target server and database and carries an initially empty collection
 * for the individual script errors that callers add.
 */
using System;
using System.Data.SqlClient;

namespace mibeDex.telneLio
{
    public sealed class ScriptExecutionException: ApplicationException
    {
        private string sSQLServer;
        private string sSQLDatabase;
        private ScriptErrorCollection colErrors;

        public ScriptExecutionException(string SQLServer, string Database)
            : base()
        {
            sSQLServer = SQLServer;
            sSQLDatabase = Database;
            colErrors = new ScriptErrorCollection();
        }

	public string Database
	{
	    // Joins server and database with a dot, so "SRV1" and "Sales" give "SRV1.Sales".
	    get { return this.sSQLServer + "." + this.sSQLDatabase; }
	}

        public ScriptErrorCollection ScriptErrors
        {
            get { return colErrors; }
        }
    }
}
