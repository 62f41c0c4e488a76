using System;
using System.Collections;
using System.Globalization;

namespace mibeDex.SchemaCompare
{
    #pragma warning disable
	/// <summary>
	/// Sorts objects for schema sync purposes
	/// </summary>
	/// <remarks>
	/// Objects are sorted by sync order, dependency rank,
	/// sort field and object name
	/// </remarks>
	internal sealed class mibeDexSyncEntityComparer : IComparer
	{
		#region "IComparer Members"
		public int Compare(object x, object y)
		{
			mibeDexSyncEntityExt xde;
			mibeDexSyncEntityExt yde;
			string xDBO = "";
			string yDBO = "";

			if (x == null || y == null)
				return 0;

			// A non-entity argument makes the cast throw; two null arguments compare as equal to
			// anything.
			xde = (mibeDexSyncEntityExt)x;
			yde = (mibeDexSyncEntityExt)y;

			//Sync Order
			if (xde.SyncOrder < yde.SyncOrder)
				return -1;
			if (xde.SyncOrder > yde.SyncOrder)
				return 1;

			if (xde.DependecyRank < yde.DependecyRank)
				return -1;
			if (xde.DependecyRank > yde.DependecyRank)
				return 1;

			//SortField1 used in object drops for SQL 2005 to specify drop functions/procs
			//that depend on udts prior to dropping the udt itself
			if (xde.SortField1 < yde.SortField1)
				return -1;
			if (xde.SortField1 > yde.SortField1)
				return 1;

			// Names are upper-cased with the invariant culture, so the final tie-break ignores
			// case; the String.Compare that follows is culture-sensitive.
			xDBO = xde.ObjectName.ToUpper(CultureInfo.InvariantCulture);
			yDBO = yde.ObjectName.ToUpper(CultureInfo.InvariantCulture);

			int iCheck;

			// Compare results are reduced to -1, 0 or 1.
			if (String.Compare(xDBO, yDBO) < 0)
				iCheck = -1;
			else if (String.Compare(xDBO, yDBO) > 0)
				iCheck = 1;
			else
				iCheck = 0;

			return iCheck;
		}
		#endregion
	}
	#pragma warning restore
}
