/*
 * Records one failed script's SQL error message and line number together with the script text.
 */
using System.Data.SqlClient;

namespace mibeDex.telneLio
{
	public class ScriptError
	{
		int iLineNumber;
		string sMessage;
		string sScript;

		public ScriptError(SqlError sqlError, string script)
		{
			// With a null SqlError, the line number stays 0 and the message stays null.
			if (sqlError != null)
			{
				iLineNumber = sqlError.LineNumber;
				sMessage =  sqlError.Message ;
			}

            sScript = script;
		}
		
		public int LineNumber
		{
			get { return iLineNumber; }
		}

		public string Message
		{
			get { return sMessage; }
		}

		public string ErrorScript
		{
			get { return this.sScript; }
		}

		/// <summary>
		/// Separates the lines with "\n" rather than Environment.NewLine.
		/// </summary>
		public override string ToString()
		{
			return
				  "Error Message: " + this.sMessage
				+ "\n" + "Error LineNumber: " + this.iLineNumber
				+ "\n" + "Script that generated the error:\n" + this.sScript;
		}
	}
}
