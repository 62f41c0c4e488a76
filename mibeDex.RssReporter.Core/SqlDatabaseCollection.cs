using System.Collections.Generic;	// For the list class
using System.Text;					// For the string builder class

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// A collection of all the applicable databases
	/// </summary>
	public sealed class SqlDatabaseCollection: CollectionBase<SqlDatabase>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SqlDatabaseCollection(): base()
		{
		}
	}
}
