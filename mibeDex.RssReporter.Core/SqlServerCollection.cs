namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Represents a collection of SqlServer objects
	/// </summary>
	public sealed class SqlServerCollection : CollectionBase<SqlServer>
	{
		/// <summary>
		/// Initializes the object.
		/// </summary>
		public SqlServerCollection()
		{
		}

		/// <summary>
		/// Retrieves an SqlServer object matching the specific display name
		/// </summary>
		/// <param name="displayName"></param>
		/// <returns></returns>
		public SqlServer GetItemByDisplayName(string displayName)
		{
			// A null or empty display name returns null without scanning.
			if (string.IsNullOrEmpty(displayName))
			{
				return null;
			}

			foreach (SqlServer server in this.Items)
			{
				// The first match in collection order wins if display names repeat.
				if (Utils.StringEquals(server.DisplayName, displayName))
				{
					return server;
				}
			}

			return null;
		}
	}
}
