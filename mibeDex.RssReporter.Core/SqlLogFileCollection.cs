using System.Collections;

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// A collection of SQL error log files
	/// </summary>
	public sealed class SqlLogFileCollection : CollectionBase<SqlLogFile>
	{
		#region constructors

		/// <summary>
		/// Starts empty; items are added through the base collection.
		/// </summary>
		public SqlLogFileCollection() : base()
		{
		}

		#endregion
	}
}
