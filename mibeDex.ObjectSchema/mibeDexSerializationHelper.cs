using System;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// This private class is only used to serialize the properties of the entity objects
	/// to the schema file.
	/// </summary>
	[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never)]
	internal class mibeDexSerializationHelper
	{
		private static bool Compatible(string sRequiredVersion, string sSuppliedVersion)
		{
			Char[] sepChar = new Char[1];
			sepChar[0] = '.';

			string[] sRequired = sRequiredVersion.Trim().Split(sepChar);
			string[] sSupplied = sSuppliedVersion.Trim().Split(sepChar);
			int x,y;

			// Loops over the required parts only, so a supplied version with fewer parts throws
			// IndexOutOfRangeException, and a part that is not a number throws FormatException.
			for (int i = 0; i < sRequired.Length; i++)
			{
				x = Convert.ToInt32(sRequired[i]);
				y = Convert.ToInt32(sSupplied[i]);
				if (y < x)
					return false;
				if (y > x)
					return true;
			}

			return true;

		}

		internal static int CompareVersion(string versionA, string versionB)
		{
			Char[] sepChar = new Char[1];
			sepChar[0] = '.';

			string[] aVersion = versionA.Trim().Split(sepChar);
			string[] bVersion = versionB.Trim().Split(sepChar);

			int x,y;

			for (int i = 0; i < aVersion.Length; i++)
			{
				x = Convert.ToInt32(aVersion[i]);
				y = Convert.ToInt32(bVersion[i]);
				if (x < y)
					return -1;
				if (x > y)
					return 1;
			}

			return 0;
		}

		private static string ftPropertiesVersion = "2.0.4.0";
		private static string colOrdinalVersion = "2.1.0.0";
		private static string schemaFilterVersion = "2.1.1.0";
		private static string fullSQLServerVersion = "2.1.1.0";
		private static string caseSensitive = "2.1.1.0";
		private static string depRankEncryption = "2.1.3.0";
		private static string depRankCheckDefault = "2.1.3.0";
		private static string columnCompact = "2.1.3.0";
		private static string checkedProperty = "2.1.3.9";
		private static string fkParent = "2.1.4.0";
		private static string sbSystemObject = "2.1.4.3550";
		private static string extendedPropertyVersion = "2.1.4.3550";
		private static string serverEdition = "2.5.1.0";
		private static string tableHasBlobColumn = "2.5.2.5";
		private static string sql2008 = "3.0.0.0";
		private static string fkNewStruct = "3.0.1.5";		
		

		internal static bool ContainsFTCatalogProperties(string snapshotVersion)
		{
			return Compatible(ftPropertiesVersion, snapshotVersion);
		}

		internal static bool ContainsColumnProperties(string snapshotVersion)
		{
			return Compatible(colOrdinalVersion, snapshotVersion);
		}

		internal static bool ContainsSchemaFilters(string snapshotVersion)
		{
			return Compatible(schemaFilterVersion, snapshotVersion);
		}

		internal static bool ContainsFullSQLServerVersion(string snapshotVersion)
		{
			return Compatible(fullSQLServerVersion, snapshotVersion);
		}

		internal static bool ContainsCaseSensitive(string snapshotVersion)
		{
			return Compatible(caseSensitive, snapshotVersion);
		}


		internal static bool ContainsDepRankEncryption(string snapshotVersion)
		{
			return Compatible(depRankEncryption, snapshotVersion);
		}

		internal static bool ContainsDepRankCheckDefault(string snapshotVersion)
		{
			return Compatible(depRankCheckDefault, snapshotVersion);
		}

		internal static bool ContainsColumnCompact(string snapshotVersion)
		{
			return Compatible(columnCompact, snapshotVersion);
		}

		internal static bool ContainsCheckedProperty(string snapshotVersion)
		{
			return Compatible(checkedProperty, snapshotVersion);
		}

		internal static bool ContainsFKParent(string snapshotVersion)
		{
			return Compatible(fkParent, snapshotVersion);
		}

		internal static bool ContainsSBSystemFlag(string snapshotVersion)
		{
			return Compatible(sbSystemObject, snapshotVersion);
		}

		internal static bool ContainsExtendedPropertyVersion(string snapshotVersion)
		{
			return Compatible(extendedPropertyVersion, snapshotVersion);
		}

		internal static bool ContainsServerEdition(string snapshotVersion)
		{
			return Compatible(serverEdition, snapshotVersion);
		}

		internal static bool ContainsTableLargeColumnFlag(string snapshotVersion)
		{
			return Compatible(tableHasBlobColumn, snapshotVersion);
		}

		internal static bool ContainsSql2008Objects(string snapshotVersion)
		{
			return Compatible(sql2008, snapshotVersion);
		}

		internal static bool IsBroken(string snapshotVersion)
		{
			return !Compatible(sql2008, snapshotVersion);
		}

		internal static bool ContainsNewFkStruct(string snapshotVersion)
		{
			return Compatible(fkNewStruct, snapshotVersion);
		}

	}
}
