/*
 * Holds product description, name and identifier strings as public static fields that any code can
 * reassign.
 */
using System;
using System.Data.SqlClient;

namespace mibeDex.telneLio
{
	/// <summary>
	/// Summary description for mibeDexGlobalConstants.
	/// </summary>
	/// 

	public class mibeDexGlobalConstants
	{
		public mibeDexGlobalConstants()
		{
		}

		public static string mibeDexFrameworkDescription = "mibeDex SDK for Data and Schema Comparison and Synchronization";

		public static string mibeDexDataDescription = "mibeDex SDK for Data Comparison and Synchronization";

		public static string mibeDexSchemaDescription = "mibeDex SDK for Schema Comparison and Synchronization";


		/// <summary>
		/// Static initializers run in textual order, so this copies the schema description's value
		/// when the type loads; later changes to that field don't reach this one.
		/// </summary>
		public static string mibeDexSchemaDescription_Default = mibeDexSchemaDescription;

		public static string mibeDexFrameworkName = "xSQLSDK";
		public static string mibeDexFrameworkClassID = "C1E2960A-7016-4F2F-9295-C45171453AF3"; 
	}
}
