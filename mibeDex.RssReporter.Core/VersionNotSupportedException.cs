namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Versions of SQL Server not supported and options not available in the version used
	/// </summary>
	public sealed class VersionNotSupportedException: RssException
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public VersionNotSupportedException(): base(TextResources.VERSION_NOT_SUPPORTED)
		{
		}
	}
}
