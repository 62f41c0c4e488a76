/*
 * Carries an error as up to three text parts (a main message, details and other text), filled from
 * plain strings or from a SqlError, and joins them into lines when read back.
 */
using System;
using System.Data.SqlClient;

namespace mibeDex.telneLio
{
	public class QueryError
	{
		private string _message;
		private string _details;
		private string _other;
		public QueryError(string errorMessage)
		{
			_message = errorMessage;
			_details = string.Empty;
			_other = string.Empty;
		}
		public QueryError(string errorMessage, string errorDetails)
		{
			_message = errorMessage;
			_details = errorDetails;
			_other = string.Empty;
		}
		public QueryError(string errorMessage, string errorDetails, string Text)
		{
			_message = errorMessage;
			_details = errorDetails;
			_other = Text;
		}

		public QueryError(SqlError sqlError)
		{
			if (sqlError != null)
			{
				_message = sqlError.Message;
			}
			_details = string.Empty;
			_other = string.Empty;
		}

		/// <summary>
		/// Here the caller's text becomes the message, and the SqlError's own message moves down
		/// into the details.
		/// </summary>
		public QueryError(SqlError sqlError, string errorMessage)
		{
			_message =  errorMessage ;
			if (sqlError != null)
			{
				_details = sqlError.Message;
			}
			_other = string.Empty;
		}

		public QueryError(SqlError sqlError, string errorMessage, string Text)
		{
			_message =  errorMessage ;
			if (sqlError != null)
			{
				_details = sqlError.Message;
			}
			_other = Text;
		}
		
		public string Message
		{
			get { return ToString(); }
		}
		/// <summary>
		/// Each part ends with a newline and empty parts are left out, so ("Timeout", "Server
		/// busy") gives "Timeout", a newline, "Server busy" and a newline.
		/// </summary>
		public override string ToString()
		{
			string returnstring = _message + System.Environment.NewLine;
			if (_details != string.Empty)
			{
				returnstring = returnstring + _details + System.Environment.NewLine;
			}
			if (_other != string.Empty)
			{
				returnstring = returnstring + _other + System.Environment.NewLine;
			}
			return returnstring;
		}
	}
}
