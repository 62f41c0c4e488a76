using System.Collections.Generic;	// For the list class
using System.Text;					// For the string builder class

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Job steps container
 	/// </summary>
	public sealed class SqlJobStepCollection : CollectionBase<SqlJobStep>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public SqlJobStepCollection(): base()
		{
		}
	}
}
