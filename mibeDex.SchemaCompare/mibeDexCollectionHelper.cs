using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using mibeDex.Licensing;
using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using DDStateObjectTypes = mibeDex.telneLio.ObjectType;

namespace mibeDex.SchemaCompare
{
	#region Helper class
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class mibeDexCollectionHelper
	{
		#region GetItem
		/// <summary>
		/// Linear search that returns the first entity the comparer reports equal to searchObject.
		/// A null collection or null search object gives null instead of an exception. The search
		/// object is always passed as the comparer's first argument.
		/// </summary>
		private static Entity BaseGetItem(EntityCollection colEntities, Entity searchObject, IComparer comparer)
		{
			if (colEntities == null)
				return null;
			if (searchObject == null)
				return null;

			foreach (Entity entity in colEntities)
			{
				if (comparer.Compare(searchObject, entity) == 0)
					return entity;
			}

			return null;
		}
		/// <summary>
		/// Typed wrapper. The cast holds because only a schema collection is searched.
		/// </summary>
		public static Schema GetItem(SchemaCollection schemas, Schema searchObject, IComparer comparer)
		{
			return (Schema)BaseGetItem(schemas, searchObject, comparer);
		}
		public static Role GetItem(RoleCollection roles, Role searchObject, IComparer comparer)
		{
			return (Role)BaseGetItem(roles, searchObject, comparer);
		}
		#endregion
		#region GetPairs
		/// <summary>
		/// Returns the pairs from permissionPairs whose permission is listed by either entity. If
		/// both entities list permissions, both lists are checked against every pair. A pair that
		/// matches in both lists, or more than once, is added once per match. Returns null, never
		/// an empty collection, when there is no source collection, when neither side lists
		/// permissions, or when nothing matches.
		/// </summary>
		public static EntityPairCollection GetPermissionPairs(EntityPairCollection permissionPairs, IPermission entityLeft, IPermission entityRight)
		{
			EntityPairCollection pairs;

			PermissionCollection leftPermissions = null;
			PermissionCollection rightPermissions = null;

			if (permissionPairs == null)
				return null;

			if (entityLeft != null)
				leftPermissions = entityLeft.ListPermissions();
			if (entityRight != null)
				rightPermissions = entityRight.ListPermissions();
			// Either entity may be null or list no permissions. At least one side is enough to
			// continue.
			if (leftPermissions == null && rightPermissions == null)
				return null;

			pairs = new EntityPairCollection();
			foreach (EntityPair pair in permissionPairs)
			{
				if (leftPermissions != null)
				{
					foreach (Permission permission in leftPermissions)
					{
						// A pair present on only one side is compared through whichever entity it
						// has. This lets a permission added or dropped on one side still be
						// matched against the other side's list.
						if (pair.LeftEntity != null)
						{
							if (((Permission)pair.LeftEntity).Equals(permission))
								pairs.Add(pair);
						}
						else if (pair.RightEntity != null)
						{
							if (((Permission)pair.RightEntity).Equals(permission))
								pairs.Add(pair);
						}
					}
				}
				if (rightPermissions != null)
				{
					foreach (Permission permission in rightPermissions)
					{
						if (pair.RightEntity != null)
						{
							if (((Permission)pair.RightEntity).Equals(permission))
								pairs.Add(pair);
						}
						else if (pair.LeftEntity != null)
						{
							if (((Permission)pair.LeftEntity).Equals(permission))
								pairs.Add(pair);
						}
					}
				}
			}

			// Callers can test for null instead of checking Count. GetObjectSyncScript treats null
			// as having nothing to script.
			if (pairs.Count == 0)
				return null;

			return pairs;
		}
		#endregion
		#region Sync Helpers
		/// <summary>
		/// Extended properties and permissions belong to the main object, so they are dropped
		/// before it and re-added after it. The add steps run in reverse order of the drop steps:
		/// permissions first, then extended properties. Reordering these blocks would script a drop
		/// or add against an object that does not exist at that point.
		/// </summary>
		internal static void GetObjectSyncScript(ref StringBuilder script, string mainScriptDrop, string mainScriptAdd, EntityPairCollection extendedPropertyPairs, EntityPairCollection permissionPairs, int direction)
		{

			/** Drop X-Props **/
			if (extendedPropertyPairs != null)
			{
				foreach (EntityPair eProperty in extendedPropertyPairs)
				{
					// A direction of 1 scripts the left side onto the right. Any other value, not
					// only 2, scripts the right side onto the left.
					if (direction == 1)
						script.Append(eProperty.LeftAsRightDrop);
					else
						script.Append(eProperty.RightAsLeftDrop);
				}
			}
			/** Drop Permissions **/
			if (permissionPairs != null)
			{
				foreach (EntityPair permission in permissionPairs)
				{
					if (direction == 1)
						script.Append(permission.LeftAsRightDrop);
					else
						script.Append(permission.RightAsLeftDrop);
				}
			}
			/** Drop/Create/Alter the main Object **/
			script.Append(mainScriptDrop);
			script.Append(mainScriptAdd);
			/** Create Permissions **/
			if (permissionPairs != null)
			{
				foreach (EntityPair permission in permissionPairs)
				{
					if (direction == 1)
						script.Append(permission.LeftAsRightAdd);
					else
						script.Append(permission.RightAsLeftAdd);
				}
			}
			/** Create X-Props **/
			if (extendedPropertyPairs != null)
			{
				foreach (EntityPair eProperty in extendedPropertyPairs)
				{
					if (direction == 1)
						script.Append(eProperty.LeftAsRightAdd);
					else
						script.Append(eProperty.RightAsLeftAdd);
				}
			}
		}
		/// <summary>
		/// Same ordering as the overload above, for objects that carry permissions but no extended
		/// properties.
		/// </summary>
		internal static void GetObjectSyncScript(ref StringBuilder script, string mainScriptDrop, string mainScriptAdd, EntityPairCollection permissionPairs, int direction)
		{
			/** Drop Permissions **/
			if (permissionPairs != null)
			{
				foreach (EntityPair permission in permissionPairs)
				{
					if (direction == 1)
						script.Append(permission.LeftAsRightDrop);
					else
						script.Append(permission.RightAsLeftDrop);
				}
			}
			/** Drop/Create/Alter the main Object **/
			script.Append(mainScriptDrop);
			script.Append(mainScriptAdd);
			/** Create Permissions **/
			if (permissionPairs != null)
			{
				foreach (EntityPair permission in permissionPairs)
				{
					if (direction == 1)
						script.Append(permission.LeftAsRightAdd);
					else
						script.Append(permission.RightAsLeftAdd);
				}
			}
		}

		/// <summary>
		/// Sets the same include flag on every pair. A null collection is a no-op, so callers can
		/// pass the result of GetPermissionPairs directly.
		/// </summary>
		internal static void FlagCollectionPairs(EntityPairCollection pairEntities, bool flag)
		{
			if (pairEntities != null)
			{
				foreach (EntityPair entityPair in pairEntities)
				{
					entityPair.IncludeInSynchronization = flag;
				}
			}
		}
		#endregion
	}
	#endregion

}
