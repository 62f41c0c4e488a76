using System.Collections.Generic;	// For the list class
using System.Text;					// For the string builder class

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Database data-file collection
	/// </summary>
	public sealed class SqlDataFileCollection: CollectionBase<SqlDataFile>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SqlDataFileCollection() : base()
		{
		}	
	}
}
