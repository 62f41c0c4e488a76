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
	public partial class SchemaCompare
	{
		#region Flag Methods
		/// <summary>
		/// Works by exclusion. Only object types whose bit is clear in includedObjectTypes are
		/// touched: their pair collection is flagged with a null collection. Types whose bit is set
		/// are left as they are, so this does not mark anything as included. A pair collection that
		/// was never built (null) is skipped.
		/// </summary>
		public void FlagObjects(long includedObjectTypes, bool cascadeToChildren)
		{
			if ((includedObjectTypes & (long)DDStateObjectTypes.Table) == 0)
			{
				if (this.tablePairs != null)
					this.tablePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.View) == 0)
			{
				if (this.viewPairs != null)
					this.viewPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.Procedure) == 0)
			{
				if (this.procedurePairs != null)
					this.procedurePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.ScalarFunction) == 0)
			{
				if (this.udfPairs != null)
					this.udfPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.DataType) == 0)
			{
				if (this.uddtPairs != null)
					this.uddtPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.Default) == 0)
			{
				if (this.defaultPairs != null)
					this.defaultPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.Rule) == 0)
			{
				if (this.rulePairs != null)
					this.rulePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.Role) == 0)
			{
				if (this.rolePairs != null)
					this.rolePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.User) == 0)
			{
				if (this.userPairs != null)
					this.userPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			// Permissions and extended properties are flagged without the cascade argument.
			if ((includedObjectTypes & (long)DDStateObjectTypes.Permission) == 0)
			{
				if (this.permissionPairs != null)
					this.permissionPairs.FlagObjects(null);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.ExtendedProperty) == 0)
			{
				if (this.extPropPairs != null)
					this.extPropPairs.FlagObjects(null);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.FullTextCatalog) == 0)
			{
				if (this.ftCatalogPairs != null)
					this.ftCatalogPairs.FlagObjects(null,cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.Schema) == 0)
			{
				if (this.schemaPairs != null)
					this.schemaPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
            if ((includedObjectTypes & (long)DDStateObjectTypes.Certificate) == 0)
            {
                if (this.certificatePairs != null)
                    this.certificatePairs.FlagObjects(null, cascadeToChildren);
            }
            if ((includedObjectTypes & (long)DDStateObjectTypes.AsymmetricKey) == 0)
            {
                if (this.asymKeyPairs != null)
                    this.asymKeyPairs.FlagObjects(null, cascadeToChildren);
            }
            if ((includedObjectTypes & (long)DDStateObjectTypes.SymmetricKey) == 0)
            {
                if (this.symKeyPairs != null)
                    this.symKeyPairs.FlagObjects(null, cascadeToChildren);
            }
            if ((includedObjectTypes & (long)DDStateObjectTypes.PartitionFunction) == 0)
			{
				if (this.partFunctionPairs != null)
					this.partFunctionPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.PartitionScheme) == 0)
			{
				if (this.partSchemePairs != null)
					this.partSchemePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.Synonym) == 0)
			{
				if (this.synonymPairs != null)
					this.synonymPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.Assembly) == 0)
			{
				if (this.assemblyPairs != null)
					this.assemblyPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.Aggregate) == 0)
			{
				if (this.aggregatePairs != null)
					this.aggregatePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.CLRUserDefinedType) == 0)
			{
				if (this.typePairs != null)
					this.typePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.XmlSchemaCollection) == 0)
			{
				if (this.xmlSchemaPairs != null)
					this.xmlSchemaPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.ServiceBrokerMessageType) == 0)
			{
				if (this.sbMessageTypePairs != null)
					this.sbMessageTypePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.ServiceBrokerContract) == 0)
			{
				if (this.sbContractPairs != null)
					this.sbContractPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.ServiceBrokerQueue) == 0)
			{
				if (this.sbQueuePairs != null)
					this.sbQueuePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.ServiceBrokerRoute) == 0)
			{
				if (this.sbRoutePairs != null)
					this.sbRoutePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.ServiceBrokerService) == 0)
			{
				if (this.sbServicePairs != null)
					this.sbServicePairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.RemoteServiceBinding) == 0)
			{
				if (this.sbBindingPairs != null)
					this.sbBindingPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.ServicePriority) == 0)
			{
				if (this.sbPriorityPairs != null)
					this.sbPriorityPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.DatabaseDMLTrigger) == 0)
			{
				if (this.dbTriggerPairs != null)
					this.dbTriggerPairs.FlagObjects((DBObjectCollection)null, cascadeToChildren);
			}
			if ((includedObjectTypes & (long)DDStateObjectTypes.ServerDMLTrigger) == 0)
			{
				if (this.srvTriggerPairs != null)
					this.srvTriggerPairs.FlagObjects(null, cascadeToChildren);
			}
		}

		/// <summary>
		/// Takes an int of relation types, not the long object-type mask. C# overload resolution
		/// picks this overload for an int argument, so an object-type mask must be passed as a long
		/// to reach the overload above.
		/// </summary>
		public void FlagObjects(int includedRelationTypes)
		{
			this.FlagObjects(includedRelationTypes, true);
		}

		/// <summary>
		/// Unlike the object-type overload, every built pair collection is flagged here, whatever
		/// the mask holds. Permissions, extended properties, the full-text catalog, certificates,
		/// both key kinds and server triggers take no cascade argument.
		/// </summary>
		public void FlagObjects(int includedRelationTypes, bool cascadeToChildren)
		{
			if (this.tablePairs != null)
				this.tablePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.viewPairs != null)
				this.viewPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.procedurePairs != null)
				this.procedurePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.udfPairs != null)
				this.udfPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.uddtPairs != null)
				this.uddtPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.defaultPairs != null)
				this.defaultPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.rulePairs != null)
				this.rulePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.rolePairs != null)
				this.rolePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.userPairs != null)
				this.userPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.permissionPairs != null)
				((EntityPairBaseCollection)this.permissionPairs).FlagObjects(includedRelationTypes);
			if (this.extPropPairs != null)
				((EntityPairBaseCollection)this.extPropPairs).FlagObjects(includedRelationTypes);
			if (this.ftCatalogPairs != null)
				this.ftCatalogPairs.FlagObjects(includedRelationTypes);
			if (this.schemaPairs != null)
				this.schemaPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
            if (this.certificatePairs != null)
                this.certificatePairs.FlagObjects(includedRelationTypes);
            if (this.asymKeyPairs != null)
                this.asymKeyPairs.FlagObjects(includedRelationTypes);
            if (this.symKeyPairs != null)
                this.symKeyPairs.FlagObjects(includedRelationTypes);
            if (this.partFunctionPairs != null)
				this.partFunctionPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.partSchemePairs != null)
				this.partSchemePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.synonymPairs != null)
				this.synonymPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.assemblyPairs != null)
				this.assemblyPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.aggregatePairs != null)
				this.aggregatePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.typePairs != null)
				this.typePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.xmlSchemaPairs != null)
				this.xmlSchemaPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.sbMessageTypePairs != null)
				this.sbMessageTypePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.sbContractPairs != null)
				this.sbContractPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.sbQueuePairs != null)
				this.sbQueuePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.sbRoutePairs != null)
				this.sbRoutePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.sbServicePairs != null)
				this.sbServicePairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.sbBindingPairs != null)
				this.sbBindingPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.sbPriorityPairs != null)
				this.sbPriorityPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.dbTriggerPairs != null)
				this.dbTriggerPairs.FlagObjects(includedRelationTypes, cascadeToChildren);
			if (this.srvTriggerPairs != null)
				this.srvTriggerPairs.FlagObjects(includedRelationTypes);
		}
		#endregion
		#region Sync Helpers
		/// <summary>
		/// Shared signature for per-entity sync routines. It takes one batch and one set of
		/// drop/add/alter error texts for each side, plus both sides' compatibility levels.
		/// </summary>
		private delegate mibeDexSyncResult SyncEntityDelegate(EntityPair entityPair, long Options, string Batch1, string Batch2,
			string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1, string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2,
			SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility);
		#endregion
	}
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
