namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Represents a collection of SqlJobSchedule objects
	/// </summary>
	public sealed class SqlJobScheduleCollection : CollectionBase<SqlJobSchedule>
	{
		/// <summary>
		/// Initializes the object
		/// </summary>
		public SqlJobScheduleCollection()
		{
		}
	}
}
