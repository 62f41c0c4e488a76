/*
 * Routes plain text, exception text with its stack trace, or an OperationMessage's Text into the
 * inherited WriteInternal; the protected constructor leaves creation to subclasses.
 */
using System;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.UI.Common
{
	public class ErrorLog : LogManager
	{
		#region constructor
		protected ErrorLog() : base(string.Empty)
		{
			ignoreException = true;
		}
		#endregion

		#region public methods
		public void Write(string message)
		{
			base.WriteInternal(message);
		}

		public void Write(Exception ex)
		{
			base.WriteInternal(ex.ToString());
		}

		public void Write(OperationMessage err)
		{
			base.WriteInternal(err.Text);
		}
		#endregion
	}
}
