/*
 * Selects parts of a schema comparison by passing flag calls down to the per-object-type pair
 * collections that this partial class holds. One path takes a long mask of object types and calls
 * each collection whose type bit is clear, handing it a null object collection. The other path
 * takes an int of relation types and hands it to every collection. Both paths use the same
 * collection fields; any of these may be null and is then skipped. The int overload without a
 * cascade argument sends its call to the relation path with cascading turned on.
 */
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
		/// Works by exclusion: a collection is called only when its type's bit is clear in the
		/// mask, and a collection whose bit is set gets no call here. For example, with a mask
		/// holding just the Table and View bits, tablePairs and viewPairs are left alone, while
		/// procedurePairs, udfPairs and every other non-null collection receive FlagObjects(null,
		/// ...). An int argument binds to the int overloads below, so a caller must pass a long to
		/// reach this one.
		/// </summary>
		public void FlagObjects(long includedObjectTypes, bool cascadeToChildren)
		{
			// Each block has the same shape: it ANDs the mask with one type value, checks the
			// field for null, and calls the collection. The (DBObjectCollection) cast on null
			// selects the collection's overload that takes that type, where more than one could
			// accept a null.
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
			// Permission pairs, and the extended-property pairs below, receive only the null
			// argument, so cascadeToChildren has no effect on them in this method.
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
			// Full-text catalogs, certificates, asymmetric and symmetric keys, and server triggers
			// receive an uncast null together with the cascade flag, so the collection's own
			// overloads decide which method is bound.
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
			// Server trigger pairs are the last block. The calls run in field order, and no return
			// value is read, so no block depends on the result of an earlier one.
			if ((includedObjectTypes & (long)DDStateObjectTypes.ServerDMLTrigger) == 0)
			{
				if (this.srvTriggerPairs != null)
					this.srvTriggerPairs.FlagObjects(null, cascadeToChildren);
			}
		}

		/// <summary>
		/// Shorthand that always cascades: FlagObjects(x) runs exactly as FlagObjects(x, true),
		/// which calls the relation overload and not the object-type one.
		/// </summary>
		public void FlagObjects(int includedRelationTypes)
		{
			this.FlagObjects(includedRelationTypes, true);
		}

		/// <summary>
		/// Unlike the object-type overload, this one has no exclusion test. Every non-null
		/// collection receives includedRelationTypes unchanged, and each collection decides for
		/// itself what the relation bits mean.
		/// </summary>
		public void FlagObjects(int includedRelationTypes, bool cascadeToChildren)
		{
			// The collections are visited in the same order as in the object-type overload, so any
			// new collection field needs a matching block in both methods.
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
			// Permission and extended-property collections are cast to EntityPairBaseCollection,
			// so the one-argument call binds to the FlagObjects(int) member that is visible on
			// that base type. They get no cascade flag.
			if (this.permissionPairs != null)
				((EntityPairBaseCollection)this.permissionPairs).FlagObjects(includedRelationTypes);
			if (this.extPropPairs != null)
				((EntityPairBaseCollection)this.extPropPairs).FlagObjects(includedRelationTypes);
			// Full-text catalogs, certificates, both key kinds and server triggers also receive
			// only the relation types, so cascadeToChildren reaches none of them on this path.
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
			// Server triggers end the relation path with the same one-argument call used for the
			// full-text catalogs and keys above.
			if (this.srvTriggerPairs != null)
				this.srvTriggerPairs.FlagObjects(includedRelationTypes);
		}
		#endregion
		#region Sync Helpers
		/// <summary>
		/// Signature for a per-pair sync step. It takes one EntityPair, a long of options, two
		/// script batches, two sets of drop, add and alter error strings (suffixed 1 and 2), and a
		/// left and a right SqlServerCompatibility. It returns a mibeDexSyncResult. Because it is
		/// private, only members of SchemaCompare can name this delegate type.
		/// </summary>
		private delegate mibeDexSyncResult SyncEntityDelegate(EntityPair entityPair, long Options, string Batch1, string Batch2,
			string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1, string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2,
			SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility);
		#endregion
	}

}
