/*
 * Provides two IComparer types for Database objects. DatabaseDefaultComparer orders by name, then
 * puts live databases before snapshot-loaded ones and orders snapshots by creation date.
 * DatabaseKeyComparer orders by DatabaseKey alone. Both return 1 on any exception, such as a
 * non-Database argument.
 */
using System;
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema {

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class DatabaseDefaultComparer : IComparer 
	{
    public int Compare(object x, object y) 
    {
      try 
      {
        int ret;
        Database db1 = (Database)x;
        Database db2 = (Database)y;

        ret = mibeDexFormat.StrCmpCultureIns(db1.Name, db2.Name, true); 

        if (ret != 0) 
        {
          return ret;
        }

        // Example: two databases named Sales, one live and one loaded from a snapshot, compare as
        // -1, so the live one comes first.
        if (!db1.IsLoadedFromSnapshot && db2.IsLoadedFromSnapshot) 
        {
          return -1;
        }

        if (db1.IsLoadedFromSnapshot && !db2.IsLoadedFromSnapshot) 
        {
          return 1;
        }

        if (db1.IsLoadedFromSnapshot && db2.IsLoadedFromSnapshot) 
        {
          return db1.SnapshotCreationDate.CompareTo(db2.SnapshotCreationDate);
        }

        return 0;
      } 
      catch(Exception) 
      {
        return 1;
      }
    }
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class DatabaseKeyComparer : IComparer 
	{
		public int Compare(object x, object y) 
		{
			try 
			{
				Database db1 = (Database)x;
				Database db2 = (Database)y;
        
				return mibeDexFormat.StrCmpCultureIns(db1.DatabaseKey, db2.DatabaseKey, true);
			}
			catch(Exception) 
			{
				return 1;
			}

		}

	}
}
