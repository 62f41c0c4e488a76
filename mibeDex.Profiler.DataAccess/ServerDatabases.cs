using System.Collections.Specialized;
using System.Data.SqlClient;

namespace mibeDex.Profiler.DataAccess
{
	/// <summary>
	/// Lists the databases of a monitored SQL Server.
	/// </summary>
	public class ServerDatabases
	{
		/// <summary>
		/// Returns the names of the online databases of the server the connection string points at.
		/// </summary>
		public StringCollection GetServerDatabases(string serverConnection)
		{
			StringCollection databases = new StringCollection();
			using (SqlConnection connection = new SqlConnection(serverConnection))
			{
				// Bit 512 of sysdatabases.status marks an offline database.
				SqlCommand command = new SqlCommand("SELECT name FROM master.dbo.sysdatabases WHERE (status & 512) = 0 ORDER BY name", connection);
				connection.Open();
				using (SqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						databases.Add(reader.GetString(0));
					}
				}
			}
			return databases;
		}
	}
}
