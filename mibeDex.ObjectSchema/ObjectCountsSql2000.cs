/*
 * Maps per-type object counts for a SQL Server 2000 source onto ObjectType values. The constructor
 * passes a query constant to the base class and registers twelve types. Add takes each (type code,
 * count) pair and forwards the count to the base Add overload under the matching ObjectType.
 */
using System;

namespace mibeDex.ObjectSchema
{
  #region ObjectCountsSql2000
	/// <summary>
  /// Class for counts of contained objects for the current source. Internal class for internal use only.
  /// </summary>
  internal class ObjectCountsSql2000 : ObjectCountsBase
  {
    public ObjectCountsSql2000()
      : base(mibeDexSysQueryConst.sObjectCount)
    {
      #region add objectCounts
      objectCounts.Add(telneLio.ObjectType.Tables);
      objectCounts.Add(telneLio.ObjectType.Views);
      objectCounts.Add(telneLio.ObjectType.Triggers);
      objectCounts.Add(telneLio.ObjectType.StoredProcedures);
      objectCounts.Add(telneLio.ObjectType.Rules);
      objectCounts.Add(telneLio.ObjectType.Functions);
      objectCounts.Add(telneLio.ObjectType.UserDefinedDataTypes);
      objectCounts.Add(telneLio.ObjectType.Columns);
      objectCounts.Add(telneLio.ObjectType.ExtendedProperties);
      objectCounts.Add(telneLio.ObjectType.FullTextCatalogs);
      objectCounts.Add(telneLio.ObjectType.Users);
      objectCounts.Add(telneLio.ObjectType.Roles);
      #endregion
    }

    internal override void Add(string sqlObjectType, int objectCount)
    {
      // The code is trimmed first, so a padded code such as "U " still matches "U". Any code not
      // listed here falls through, and its count is dropped.
      switch (sqlObjectType.Trim())
      {
        case "U":
          this.Add(telneLio.ObjectType.Tables, objectCount);
          break;
        case "V":
          this.Add(telneLio.ObjectType.Views, objectCount);
          break;
        case "D":
          this.Add(telneLio.ObjectType.Triggers, objectCount);
          break;
        // "P" and "RF" both map to StoredProcedures. For example, rows P=10 and RF=2 make two
        // separate Add calls for that one type.
        case "P":
        case "RF":
          this.Add(telneLio.ObjectType.StoredProcedures, objectCount);
          break;
        case "R":
          this.Add(telneLio.ObjectType.Rules, objectCount);
          break;
        // The scalar, inline and table-valued function codes FN, IF and TF all map to Functions.
        case "FN":
        case "IF":
        case "TF":
          this.Add(telneLio.ObjectType.Functions, objectCount);
          break;
        // The switch matches case-sensitively, so "column" only matches this exact lower-case
        // spelling.
        case "column":
          this.Add(telneLio.ObjectType.Columns, objectCount);
          break;
        case "ext_prop":
          this.Add(telneLio.ObjectType.ExtendedProperties, objectCount);
          break;
        case "ft_catalog":
          this.Add(telneLio.ObjectType.FullTextCatalogs, objectCount);
          break;
        case "uddt":
          this.Add(telneLio.ObjectType.UserDefinedDataTypes, objectCount);
          break;
        case "user":
          this.Add(telneLio.ObjectType.Users, objectCount);
          break;
        case "role":
          this.Add(telneLio.ObjectType.Roles, objectCount);
          break;
      }
    }
  }
	#endregion
}
