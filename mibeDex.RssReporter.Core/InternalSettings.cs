namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Values fixed at build time that users cannot change, unlike PublicSettings.
	/// </summary>
	internal static class InternalSettings
	{
		// The application name assigned to the database connection
		public const string CONNECTION_APP_NAME = "mibeDex RSS Reporter";
		// Lowest seconds threshold for which timespans 
		// with fractions are a arithmetic meaningful
		public const int MIN_SEC_THRESHOLD_FOR_TIMESPAN_FRACTIONS = 5;
		// Maximum entries in the in-memory error log
		public const int MAX_ERROR_LOG_SIZE = 100;
		// Server side protocols used for encrypted connections
		public static readonly string[] CONNECTION_PROTOCOLS = new string[] 
			{ 
				"dbmslpcn",
				"dbmssocn",
				"dbnmpntw"
			};
	}
}
