using System;
using System.Collections;
using System.Globalization;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Orders objects by owner, then name (both ignoring case), then object type, so objects of
	/// different kinds that share a name stay apart.
	/// </summary>
	internal sealed class OwnerNameTypeOrder
	{
		internal static int Compare(string owner1, string name1, ObjectType type1, string owner2, string name2, ObjectType type2)
		{
			int result = string.Compare(owner1, owner2, true, CultureInfo.InvariantCulture);
			if (result == 0)
			{
				result = string.Compare(name1, name2, true, CultureInfo.InvariantCulture);
			}
			if (result == 0)
			{
				result = type1.CompareTo(type2);
			}
			return result;
		}
	}

	internal sealed partial class DependencyEntityComparer
	{
		public int Compare(object x, object y)
		{
			Entity e1 = (Entity)x;
			Entity e2 = (Entity)y;
			return OwnerNameTypeOrder.Compare(e1.Owner, e1.Name, e1.SqlObjectType, e2.Owner, e2.Name, e2.SqlObjectType);
		}
	}

	internal sealed partial class DependencyHListComparer
	{
		public int Compare(object x, object y)
		{
			Entity e1 = (Entity)x;
			Entity e2 = (Entity)y;
			return OwnerNameTypeOrder.Compare(e1.Owner, e1.Name, e1.SqlObjectType, e2.Owner, e2.Name, e2.SqlObjectType);
		}
	}

	public partial class DBObject
	{
		public int CompareTo(object obj)
		{
			// A null argument sorts before every object.
			if (obj == null)
			{
				return 1;
			}
			DBObject other = (DBObject)obj;
			return OwnerNameTypeOrder.Compare(Owner, Name, SqlObjectType, other.Owner, other.Name, other.SqlObjectType);
		}
	}
}
