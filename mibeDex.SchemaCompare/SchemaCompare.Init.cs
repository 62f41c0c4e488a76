/*
 * Builds the pairing state for a comparison between a left and a right database model, either of
 * which may be null for a one-sided compare. InitMembers resets the pair collections, flags and
 * batch delimiters. InitLicense, InitSqlServerVersion and InitCompatibilityLevels then derive the
 * license and version flags from the two databases. The InitPairEntities overloads walk the left
 * set and then the right set of each object kind and fill the matching pair collection, filtered
 * by the CanCreatePair checks and the schemaObjects and schemaOptions bit masks. Sync later uses
 * the dependables sets to decide whether a pair takes part in script generation.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;

namespace mibeDex.SchemaCompare
{
    [LicenseProvider(typeof(mibeDex.Licensing.mibeDexLicenseProvider))]
	public partial class SchemaCompare
	{
		#region Private Members
		/// <summary>
		/// Either database may be null; every Init method tests each side on its own, and a missing
		/// side makes objects on the other side one-sided pairs.
		/// </summary>
		mibeDex.ObjectSchema.Database leftDatabase;
		mibeDex.ObjectSchema.Database rightDatabase;
		TablePairCollection tablePairs;
        DefaultPairCollection defaultPairs;
        RulePairCollection rulePairs;
		DataTypePairCollection uddtPairs;
		ProcedurePairCollection procedurePairs;
		FunctionPairCollection udfPairs;
		ViewPairCollection viewPairs;
		RolePairCollection rolePairs;
		UserPairCollection userPairs;
		EntityPairCollection permissionPairs;
		EntityPairCollection extPropPairs;
		CatalogPairCollection ftCatalogPairs;
		SchemaPairCollection schemaPairs;
		ServiceMessagePairCollection sbMessageTypePairs;
		ServiceContractPairCollection sbContractPairs;
		ServiceQueuePairCollection sbQueuePairs;
        ServiceRoutePairCollection sbRoutePairs;
		ServiceInstancePairCollection sbServicePairs;
        RemoteServiceBindingPairCollection sbBindingPairs;
        ServicePriorityPairCollection sbPriorityPairs;
		ManagedAssemblyPairCollection assemblyPairs;
        AggregatePairCollection aggregatePairs;
		TypePairCollection typePairs;
		PartitionFunctionPairCollection partFunctionPairs;
		PartitionSchemePairCollection partSchemePairs;
		DatabaseTriggerPairCollection dbTriggerPairs;
		ServerTriggerPairCollection srvTriggerPairs;
        SynonymPairCollection synonymPairs;
		SqlXmlSchemaPairCollection xmlSchemaPairs;
		CertificatePairCollection certificatePairs;
		SymmetricKeyPairCollection symKeyPairs;
        AsymmetricKeyPairCollection asymKeyPairs;

		/// <summary>
		/// Bit masks tested with a bitwise AND. schemaObjects gates extended-property pairing by
		/// ObjectType flags, and schemaOptions gates the SkipEncrypted and SkipBroken checks in
		/// CanCreatePair. InitMembers sets both to -1L, which has all 64 bits set, so until they
		/// are replaced each AND gives back the flag being tested.
		/// </summary>
		long schemaObjects;
		long schemaOptions;

		SchemaScript leftSyncScript;
		SchemaScript rightSyncScript;

		mibeDex.telneLio.mibeDexCollection x_DropScripts;
		mibeDex.telneLio.mibeDexCollection x_AddScripts;
		mibeDex.telneLio.mibeDexCollection y_DropScripts;
		mibeDex.telneLio.mibeDexCollection y_AddScripts;
		mibeDex.telneLio.mibeDexCollection x_Warnings;
		mibeDex.telneLio.mibeDexCollection y_Warnings;

		/// <summary>
		/// Batch delimiters for each side, read by InitMembers from the database's parent server,
		/// or "GO" when that side is absent.
		/// </summary>
		string leftBatch;
		string rightBatch;
		/// <summary>
		/// Set by InitSqlServerVersion and read by CanCreatePair(Permission) and
		/// InitPairDBExtendedProperty to drop objects one of the compared versions lacks.
		/// </summary>
		bool compareSql2005OrHigher;
		bool compareSql2008;
		/// <summary>
		/// Set by InitCompatibilityLevels; when one database is null, it mirrors the other side's
		/// value.
		/// </summary>
		mibeDex.telneLio.SqlServerCompatibility leftCompatibility;
		mibeDex.telneLio.SqlServerCompatibility rightCompatibility;

		/// <summary>
		/// Compared with the product class IDs in InitLicense to pick which license validation
		/// runs.
		/// </summary>
		string _interfaceGuid;

		/// <summary>
		/// Static, so one validated license is shared by every instance once any instance has set
		/// it.
		/// </summary>
		static mibeDex.Licensing.mibeDexLicense license;
		private FileGroupTranslation fileGroupTranslation;

		/// <summary>
		/// Read by Sync: a pair found in either set can be synchronized even when it is not marked
		/// IncludeInSynchronization.
		/// </summary>
		Dependables xDependables;
		Dependables yDependables;
		#endregion

		#region Interface
		/// <summary>
        /// Raised with a message whenever the compare reports an event.
		/// </summary>
		public mibeDex.telneLio.ObjectEventHandler SchemaCompareEvent;
		#endregion

		#region Event Helpers
		/// <summary>
		/// Each overload raises SchemaCompareEvent only when a handler is attached, so the message
		/// lookup is skipped when nobody listens.
		/// </summary>
		void OnObjectEvent(string messageID)
		{
			if (this.SchemaCompareEvent != null)
			{
				string message = mibeDexSchemaCompareEventMessages.GetMessage(messageID);
				this.SchemaCompareEvent(this, new mibeDex.telneLio.ObjectEventArgs(message));
			}
		}

		/// <summary>
		/// Every "%s" in the looked-up message is replaced by sReplaceValue, since string.Replace
		/// replaces all occurrences.
		/// </summary>
		void OnObjectEvent(string messageID, string sReplaceValue)
		{
			if (this.SchemaCompareEvent != null)
			{
				string message = mibeDexSchemaCompareEventMessages.GetMessage(messageID);
				this.SchemaCompareEvent(this, new mibeDex.telneLio.ObjectEventArgs(message.Replace("%s", sReplaceValue)));
			}
		}

		/// <summary>
		/// Same substitution as the two-argument overload, but the object name also travels in the
		/// event args so handlers can tell which object the message concerns.
		/// </summary>
		void OnObjectEvent(string messageID, string sReplaceValue, string sObjectName)
		{
			if (this.SchemaCompareEvent != null)
			{
				string message = mibeDexSchemaCompareEventMessages.GetMessage(messageID);
				this.SchemaCompareEvent(this, new mibeDex.telneLio.ObjectEventArgs(message.Replace("%s", sReplaceValue), sObjectName));
			}
		}

		/// <summary>
		/// The "%s1" and "%s2" placeholders are filled from the two object names, and both names
		/// are passed on in the event args.
		/// </summary>
		void OnObjectEvent(string messageID, string sReplaceValue1, string sReplaceValue2, string sObjectName1, string sObjectName2)
		{
			if (this.SchemaCompareEvent != null)
			{
				string message = mibeDexSchemaCompareEventMessages.GetMessage(messageID);
				// "%s1" is replaced before "%s2"; a message such as "%s1 vs %s2" with names T1 and
				// T2 becomes "T1 vs T2".
				message = message.Replace("%s1", sObjectName1).Replace("%s2", sObjectName2);
				this.SchemaCompareEvent(this, new mibeDex.telneLio.ObjectEventArgs(message, sObjectName1, sObjectName2));
			}
		}
		#endregion

		#region Initialize Data Members
		/// <summary>
		/// Resets all per-compare state. It reads leftDatabase and rightDatabase, so those must be
		/// assigned first for the batch delimiters to come from the servers. It also nulls
		/// SchemaCompareEvent, so handlers attached before this call are dropped.
		/// </summary>
		void InitMembers()
		{
			this.tablePairs = new TablePairCollection(true);
            this.defaultPairs = new DefaultPairCollection(true);
            this.rulePairs = new RulePairCollection(true);
			this.uddtPairs = new DataTypePairCollection(true);
			this.procedurePairs = new ProcedurePairCollection(true);
			this.udfPairs = new FunctionPairCollection(true);
			this.viewPairs = new ViewPairCollection(true);
			this.rolePairs = new RolePairCollection(true);
			this.userPairs = new UserPairCollection(true);
			this.permissionPairs = new EntityPairCollection();
			this.extPropPairs = new EntityPairCollection();
			this.ftCatalogPairs = new CatalogPairCollection(true);
			this.schemaPairs = new SchemaPairCollection(true);
			this.sbMessageTypePairs = new ServiceMessagePairCollection(true);
			this.sbContractPairs = new ServiceContractPairCollection(true);
			this.sbQueuePairs = new ServiceQueuePairCollection(true);
            this.sbRoutePairs = new ServiceRoutePairCollection(true);
			this.sbServicePairs = new ServiceInstancePairCollection(true);
            this.sbBindingPairs = new RemoteServiceBindingPairCollection(true);
            this.sbPriorityPairs = new ServicePriorityPairCollection(true);
			this.assemblyPairs = new ManagedAssemblyPairCollection(true);
            this.aggregatePairs = new AggregatePairCollection(true);
			this.typePairs = new TypePairCollection(true);
			this.partFunctionPairs = new PartitionFunctionPairCollection(true);
			this.partSchemePairs = new PartitionSchemePairCollection(true);
			this.dbTriggerPairs = new DatabaseTriggerPairCollection(true);
			this.srvTriggerPairs = new ServerTriggerPairCollection(true);
            this.synonymPairs = new SynonymPairCollection(true);
			this.xmlSchemaPairs = new SqlXmlSchemaPairCollection(true);
			this.certificatePairs = new CertificatePairCollection(true);
			this.symKeyPairs = new SymmetricKeyPairCollection(true);
            this.asymKeyPairs = new AsymmetricKeyPairCollection(true);
			this.fileGroupTranslation = new FileGroupTranslation();

			// -1L sets every flag bit until the caller supplies real masks.
			this.schemaObjects = -1L;
			this.schemaOptions = -1L;

			if (this.leftDatabase != null)
			{
				// The database's Parent is cast to SQLServer, so a database whose parent is
				// another type would throw InvalidCastException here.
				this.leftBatch = ((mibeDex.ObjectSchema.SQLServer)this.leftDatabase.Parent).BatchDelimiter;
			}
			else
			{
				this.leftBatch = "GO";
			}
			if (this.rightDatabase != null)
			{
				this.rightBatch = ((mibeDex.ObjectSchema.SQLServer)this.rightDatabase.Parent).BatchDelimiter;
			}
			else
			{
				this.rightBatch = "GO";
			}

            // Clears any subscribers; they must be attached again after InitMembers runs.
            this.SchemaCompareEvent = null;

			this.leftSyncScript = null;
			this.rightSyncScript = null;

            // New empty dependables sets, so Sync treats no pair as a dependency until they are
            // filled.
            this.xDependables = new Dependables();
            this.yDependables = new Dependables();
		}

        /// <summary>
        /// Validates a license once per process and hands it to both databases. The license is only
        /// attached when both sides exist; a one-sided compare sets DBLicense to null on the side
        /// that is present.
        /// </summary>
        void InitLicense()
        {
            // The static field is checked first so validation runs only once across instances. The
            // builRnt branch leaves it null, though, so that path re-enters this block on every
            // call.
            if (license == null)
            {
                // only want to specify the license one object
                // otherwise we'll try to create a new license instance 
                // for every table
                if (this._interfaceGuid == mibeDex.telneLio.ProductSettings.objectCmdClassID)
                {
                    // LicenseManager.Validate throws a LicenseException when no valid license is
                    // granted, so construction fails here rather than later.
                    license = (mibeDex.Licensing.mibeDexLicense)LicenseManager.Validate(typeof(SchemaCompare), new mibeDex.Licensing.ProductObjectCmd());
                }
                else if (this._interfaceGuid == mibeDex.telneLio.ProductSettings.builRntClassID)
                {
                    // For this class ID no license is validated, and the databases receive null.
                    license = null;
                }
                else
                {
                    license = (mibeDex.Licensing.mibeDexLicense)LicenseManager.Validate(typeof(SchemaCompare), new mibeDex.Licensing.ProductObjectGui());
                }
            }
            // Both sides present: each database gets the shared license. Only one side present:
            // that side's DBLicense is cleared instead.
            if ((this.leftDatabase != null) && (this.rightDatabase != null))
            {
                leftDatabase.DBLicense = license;
                rightDatabase.DBLicense = license;
            }
            else
            {
                if (leftDatabase != null)
                {
                    leftDatabase.DBLicense = null;
                }
                if (rightDatabase != null)
                {
                    rightDatabase.DBLicense = null;
                }
            }
        }

        /// <summary>
        /// Derives the two version flags from SqlServerMajorVersion. When both sides exist, both
        /// must qualify. For example, left 9 and right 10 gives compareSql2005OrHigher true and
        /// compareSql2008 false. With no database at all, both flags stay false.
        /// </summary>
        void InitSqlServerVersion()
        {
            // SQL 2005
            this.compareSql2005OrHigher = false;
            if ((this.leftDatabase != null) && (this.rightDatabase != null))
            {
                // Major version 9 or above on both sides; a 2000 (8) database on either side makes
                // the whole compare pre-2005.
                this.compareSql2005OrHigher = ((this.leftDatabase.SqlServerMajorVersion >= 9) && (this.rightDatabase.SqlServerMajorVersion >= 9));
            }
            else if (this.leftDatabase != null)
            {
                this.compareSql2005OrHigher = (this.leftDatabase.SqlServerMajorVersion >= 9);
            }
            else if (this.rightDatabase != null)
            {
                this.compareSql2005OrHigher = (this.rightDatabase.SqlServerMajorVersion >= 9);
            }

            // SQL 2008
            this.compareSql2008 = false;
            // An exact match on 10 is required, so a side with major version 11 makes
            // compareSql2008 false even though 11 is above 10.
            if ((this.leftDatabase != null) && (this.rightDatabase != null))
            {
                // We don't want to compare SQL 20008 objects with SQL 2005 objects
                this.compareSql2008 = ((this.leftDatabase.SqlServerMajorVersion == 10) && (this.rightDatabase.SqlServerMajorVersion == 10));
            }
            else if (this.leftDatabase != null)
            {
                this.compareSql2008 = (this.leftDatabase.SqlServerMajorVersion == 10);
            }
            else if (this.rightDatabase != null)
            {
                this.compareSql2008 = (this.rightDatabase.SqlServerMajorVersion == 10);
            }
        }

		/// <summary>
		/// Maps each side's major version to a compatibility value: 8 gives 2000, 9 gives 2005, and
		/// any other number, including 7 or 11, gives 2008.
		/// </summary>
		void InitCompatibilityLevels()
		{
			if (this.leftDatabase != null)
			{
				switch (this.leftDatabase.SqlServerMajorVersion)
				{
					case 8:
						this.leftCompatibility = mibeDex.telneLio.SqlServerCompatibility.SQLServer2000;
						break;
					case 9:
						this.leftCompatibility = mibeDex.telneLio.SqlServerCompatibility.SQLServer2005;
						break;
					default:
                        this.leftCompatibility = mibeDex.telneLio.SqlServerCompatibility.SQLServer2008;
						break;
				}
			}
			if (this.rightDatabase != null)
			{
                switch (this.rightDatabase.SqlServerMajorVersion)
                {
                    case 8:
                        this.rightCompatibility = mibeDex.telneLio.SqlServerCompatibility.SQLServer2000;
                        break;
                    case 9:
                        this.rightCompatibility = mibeDex.telneLio.SqlServerCompatibility.SQLServer2005;
                        break;
                    default:
                        this.rightCompatibility = mibeDex.telneLio.SqlServerCompatibility.SQLServer2008;
                        break;
               }
			}

			// A missing side copies the present side's level. When both are null, right takes
			// left's existing value and then left takes that same value back, so both keep left's
			// earlier value.
			if (this.rightDatabase == null)
			{
				this.rightCompatibility = this.leftCompatibility;
			}
			if (this.leftDatabase == null)
			{
				this.leftCompatibility = this.rightCompatibility;
			}
		}

		/// <summary>
		/// Finishes a script chunk according to the batch mode. ref is needed because the final
		/// branch uses +=, which assigns the operator's result back to the caller's variable. A
		/// null chunk is left untouched.
		/// </summary>
		void WrapSyncScript(ref mibeDex.ObjectSchema.mibeDexScriptChunk oSyncScript, mibeDex.telneLio.mibeDexSyncScriptBatch BatchType, string BatchDelimiter, string TranStart, string TranEnd)
		{
			if (oSyncScript != null)
			{
				// UseGO ends the chunk with a line break followed by the delimiter and another
				// line break, for example "\r\nGO\r\n" if FormatLineBreak(1) yields one CRLF, and
				// passes on the transaction start and end text.
				if (BatchType == mibeDex.telneLio.mibeDexSyncScriptBatch.UseGO)
				{
					oSyncScript.AppendChunk(mibeDex.ObjectSchema.mibeDexFormat.FormatLineBreak(1), BatchDelimiter + mibeDex.ObjectSchema.mibeDexFormat.FormatLineBreak(1), TranStart, TranEnd);
				}
				else if (BatchType == mibeDex.telneLio.mibeDexSyncScriptBatch.WrapWithEachDDL)
				{
					// WrapWithEachDDL appends the same line break and transaction text but an
					// empty delimiter, so no batch separator is written.
					oSyncScript.AppendChunk(mibeDex.ObjectSchema.mibeDexFormat.FormatLineBreak(1), "", TranStart, TranEnd);
				}
				else
				{
					// Any other mode only appends a single line break, and the transaction text is
					// ignored.
					oSyncScript += mibeDex.ObjectSchema.mibeDexFormat.FormatLineBreak(1);
				}
			}
		}

		/// <summary>
		/// Only WrapWithTransaction has an effect, storing the transaction start and end text on
		/// the entity. Every other mode leaves it unchanged, and the delimiter is never used. ref
		/// makes the field writes reach the caller's variable even if the type is a value type.
		/// </summary>
		void WrapSyncScript(ref mibeDexSyncEntityExt oSyncEnt, mibeDex.telneLio.mibeDexSyncScriptBatch BatchType, string BatchDelimiter, string TranStart, string TranEnd)
		{
			if (BatchType == mibeDex.telneLio.mibeDexSyncScriptBatch.WrapWithTransaction)
			{
				oSyncEnt.sMTranStart = TranStart;
				oSyncEnt.sMTranEnd = TranEnd;
			}
		}

		/// <summary>
		/// Each encryption check rejects an encrypted object only when the SkipEncrypted bit is
		/// clear in schemaOptions; with the bit set, encrypted objects are still paired.
		/// </summary>
		bool CanCreatePair(mibeDex.ObjectSchema.StoredProcedure storedProcedure)
		{
			bool result = true;

			// Encrypted Check
			if (storedProcedure.IsEncrypted && (this.schemaOptions & (long)(mibeDexSchemaOptions.SkipEncrypted)) == (long)(mibeDexSchemaOptions.None))
			{
				result = false;
			}

			return result;
		}

		bool CanCreatePair(mibeDex.ObjectSchema.UserDefinedFunction userFunction)
		{
			bool result = true;

			// Encrypted Check
			if (userFunction.IsEncrypted && (this.schemaOptions & (long)(mibeDexSchemaOptions.SkipEncrypted)) == (long)(mibeDexSchemaOptions.None))
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// The two checks are independent and both must pass, so a view that is both encrypted and
		/// broken fails on either one alone.
		/// </summary>
		bool CanCreatePair(mibeDex.ObjectSchema.View view)
		{
			bool result = true;
			bool invalidCheck = true;

			// Encrypted Check
			if (view.IsEncrypted && (this.schemaOptions & (long)(mibeDexSchemaOptions.SkipEncrypted)) == (long)(mibeDexSchemaOptions.None))
			{
				result = false;
			}

			// Valid Dependency Check
			if ((this.schemaOptions & (long)(mibeDexSchemaOptions.SkipBroken)) == (long)(mibeDexSchemaOptions.None) &&
				view.DependencyInvalid)
			{
				// A view with an invalid dependency is rejected when the SkipBroken bit is clear
				// in schemaOptions.
				invalidCheck = false;
			}

			return result && invalidCheck;
		}

		bool CanCreatePair(mibeDex.ObjectSchema.DatabaseTrigger dbTrigger)
		{
			bool result = true;

			// Encrypted Check
			if (dbTrigger.IsEncrypted && (this.schemaOptions & (long)(mibeDexSchemaOptions.SkipEncrypted)) == (long)(mibeDexSchemaOptions.None))
			{
				result = false;
			}

			return result;
		}

		bool CanCreatePair(mibeDex.ObjectSchema.ServerTrigger serverTrigger)
		{
			bool result = true;

			// Encrypted Check
			if (serverTrigger.IsEncrypted && (this.schemaOptions & (long)(mibeDexSchemaOptions.SkipEncrypted)) == (long)(mibeDexSchemaOptions.None))
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Only one helper is consulted. Below SQL 2005, permissions the helper flags as 2005 are
		/// dropped. At 2005 or higher but not both 2008, permissions flagged as 2008 are dropped.
		/// When compareSql2008 is true, every permission passes.
		/// </summary>
		bool CanCreatePair(mibeDex.ObjectSchema.Permission permission)
		{
			bool result = true;

			// SQL 2008 permissions
			if (this.compareSql2005OrHigher == false)
			{
				result = !mibeDex.ObjectSchema.mibeDexVersionHelper.IsSQL2005Permission(permission);
			}
			else if (this.compareSql2008 == false)
			{
				result = !mibeDex.ObjectSchema.mibeDexVersionHelper.IsSQL2008Permission(permission);
			}


			return result;
		}

		/// <summary>
		/// Decides whether a pair takes part in synchronization. A pair marked
		/// IncludeInSynchronization always does. A pair that is not marked but sits in either
		/// dependables set does only if its relation is Equal, EqualButNotComparable or
		/// NonComparable. Any other pair does not.
		/// </summary>
		bool Sync(EntityPairBase pair)
		{
			if (pair.IncludeInSynchronization)
			{
				return true;
			}
            // A dependency whose relation shows a difference returns false here, so pulling it in
            // as a dependency never carries its differences into the script.
            if (this.xDependables.Contains(pair) || this.yDependables.Contains(pair))
			{
				if ((pair.ObjectRelation != ObjectRelation.Equal) &&
					(pair.ObjectRelation != ObjectRelation.EqualButNotComparable) &&
					(pair.ObjectRelation != ObjectRelation.NonComparable))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		#endregion

		#region Init Pair Collections from Entities

		/// <summary>
		/// Generic pairing used for entity kinds without special matching rules. The left pass
		/// creates a pair for every left entity, matched or not, and the right pass adds only right
		/// entities with no left match, so each matched pair appears once. For example, left {A,B}
		/// and right {B,C} give (A,null), (B,B) and (null,C).
		/// </summary>
		private void InitPairEntities<TEntity, TPairEntity, TEntityCollection, TPairEntityCollection>(
			TEntityCollection leftEntities
			, TEntityCollection rightEntities
			, TPairEntityCollection targetPairs
			, CreatePairInstance<TEntity, TPairEntity> createInstanceMethod
			, AddPair<TPairEntity, TPairEntityCollection> addPairMethod)
			where TEntity : mibeDex.ObjectSchema.Entity
			where TPairEntity : EntityPairBase
			where TEntityCollection : mibeDex.ObjectSchema.EntityCollection
			where TPairEntityCollection : EntityPairBaseCollection
		{
			// Both sides null is a no-op and leaves targetPairs untouched, so BeginUpdate is never
			// called without a matching EndUpdate.
			if ((leftEntities == null) && (rightEntities == null))
			{
				return;
			}

			// Additions are bracketed by BeginUpdate and EndUpdate, and the collection is sorted
			// once at the end.
			targetPairs.BeginUpdate();

			TPairEntity pairEntity;
			TEntity rightEntity;
			TEntity leftEntity;
			TEntity testEntity;

			// left set
			if (leftEntities != null)
			{
				foreach (TEntity item in leftEntities)
				{
					leftEntity = item;
					if (rightEntities == null)
					{
						rightEntity = null;
					}
					else
					{
						// Matching is delegated to the right collection's GetItem, which is given
						// the whole left entity.
						rightEntity = (TEntity)rightEntities.GetItem(leftEntity);
					}

					// create a new table pair with left entity and matching right entity
					// if right entity not found matching entity will be null
					pairEntity = (TPairEntity)createInstanceMethod(leftEntity, rightEntity);
					// Every pair gets this compare as its SchemaParent before it is added.
					pairEntity.SchemaParent = this;

					// add the pair to collection
					addPairMethod(pairEntity, targetPairs);

					// Check SchemaObjects-Flag to add extended properties
					if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
					{
						// Check item is IExtendedProperty Interface
						if ((leftEntity is mibeDex.ObjectSchema.IExtendedProperty))
						{
							// Extended properties are paired recursively into the new pair's own
							// ExtendedPropertyPairs. The right side is null when there is no
							// match, so every property becomes left-only. The cast to
							// IExtendedPropertyPair assumes the pair type implements it whenever
							// the entity implements IExtendedProperty.
							if (rightEntity == null)
							{
								InitPairEntities(
									((mibeDex.ObjectSchema.IExtendedProperty)leftEntity).ExtendedProperties
									, null
									, ((IExtendedPropertyPair)pairEntity).ExtendedPropertyPairs);
							}
							else
							{
								InitPairEntities(
									((mibeDex.ObjectSchema.IExtendedProperty)leftEntity).ExtendedProperties
									, ((mibeDex.ObjectSchema.IExtendedProperty)rightEntity).ExtendedProperties
									, ((IExtendedPropertyPair)pairEntity).ExtendedPropertyPairs);
							}
						}
					}
				}
			}
			// right set
			if (rightEntities != null)
			{
				// The right pass only fills gaps; right entities already matched in the left pass
				// are skipped.
				foreach (TEntity item in rightEntities)
				{
					rightEntity = item;
					if (leftEntities == null)
					{
						testEntity = null;
					}
					else
					{
						testEntity = (TEntity)leftEntities.GetItem(rightEntity);
					}
					// testEntity is only a lookup probe; a non-null result means the pair already
					// exists from the left pass.
					if (testEntity == null)
					{
						// create a new table pair with right entity only
						pairEntity = (TPairEntity)createInstanceMethod(null, rightEntity);
						pairEntity.SchemaParent = this;

						// add the pair to collection
						addPairMethod(pairEntity, targetPairs);

						// Check SchemaObjects-Flag to add extended properties
						if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
						{
							// Check item is IExtendedProperty Interface
							if ((rightEntity is mibeDex.ObjectSchema.IExtendedProperty))
							{
								InitPairEntities(
									null
									, ((mibeDex.ObjectSchema.IExtendedProperty)rightEntity).ExtendedProperties
									, ((IExtendedPropertyPair)pairEntity).ExtendedPropertyPairs);
							}
						}
					}
				}
			}
			targetPairs.EndUpdate();
			// use default sort
			targetPairs.Sort();
		}

		/// <summary>
		/// Pairs extended properties of file groups and of the database itself into the shared
		/// extPropPairs collection. Each nested call re-sorts that collection. In the one-sided
		/// cases, the database-level properties are only paired when compareSql2005OrHigher is
		/// true.
		/// </summary>
		private void InitPairDBExtendedProperty()
		{
				mibeDex.ObjectSchema.FileGroup leftFileGroup;

                // Only the left database exists: every file group property and database property
                // becomes a left-only pair.
                if ((leftDatabase != null) && (rightDatabase == null))
				{
					if (this.compareSql2005OrHigher)
					{
						foreach (mibeDex.ObjectSchema.FileGroup fileGroup in leftDatabase.FileGroups)
						{
							InitPairEntities(fileGroup.ExtendedProperties, null, this.extPropPairs);
						}
						InitPairEntities(leftDatabase.ExtendedProperties, null, this.extPropPairs);
					}
				}
                else if ((leftDatabase == null) && (rightDatabase != null))
				{
					if (this.compareSql2005OrHigher)
					{
						foreach (mibeDex.ObjectSchema.FileGroup fileGroup in rightDatabase.FileGroups)
						{
							InitPairEntities(null, fileGroup.ExtendedProperties, this.extPropPairs);
						}
						InitPairEntities(null, rightDatabase.ExtendedProperties, this.extPropPairs);
					}
				}
				else
				{
					// File group properties are only compared for 2005 or higher on both sides.
					// The database-level properties below are compared regardless.
					if (this.compareSql2005OrHigher)
					{
						// left file groups
						foreach (mibeDex.ObjectSchema.FileGroup fileGroup in leftDatabase.FileGroups)
						{
							// The left file group is looked up by name in the right database. A
							// match pairs the two property sets, and no match makes them
							// left-only.
							leftFileGroup = (mibeDex.ObjectSchema.FileGroup)rightDatabase.FileGroups.GetItem(fileGroup.Name);
							if (leftFileGroup == null)
							{
								InitPairEntities(fileGroup.ExtendedProperties, null, this.extPropPairs);
							}
							else
							{
								InitPairEntities(fileGroup.ExtendedProperties, leftFileGroup.ExtendedProperties, this.extPropPairs);
							}
						}
						// The second loop handles right file groups whose name is not found on the
						// left, so matched file groups are not paired twice.
						foreach (mibeDex.ObjectSchema.FileGroup fileGroup in rightDatabase.FileGroups)
						{
							leftFileGroup = (mibeDex.ObjectSchema.FileGroup)leftDatabase.FileGroups.GetItem(fileGroup.Name);
							if (leftFileGroup == null)
							{
								InitPairEntities(null, fileGroup.ExtendedProperties, this.extPropPairs);
							}
						}
					}

					// Database-level extended properties are paired directly, outside the version
					// check.
					InitPairEntities(leftDatabase.ExtendedProperties, rightDatabase.ExtendedProperties, this.extPropPairs);
				}
		}

		/// <summary>
		/// Tables are matched by owner and name, and a matching name alone is not enough. When the
		/// column sets differ, the two tables become two separate one-sided pairs. Every left table
		/// and every unmatched right table is also recorded in fileGroupTranslation.
		/// </summary>
		private void InitPairEntities(
			mibeDex.ObjectSchema.TableCollection leftTables
			, mibeDex.ObjectSchema.TableCollection rightTables)
		{
			if ((leftTables == null) && (rightTables == null))
			{
				return;
			}

			this.tablePairs.BeginUpdate();

			TablePair pairTable;

			// left set
			if (leftTables != null)
			{
				foreach (mibeDex.ObjectSchema.Table leftTable in leftTables)
				{
					mibeDex.ObjectSchema.Table rightTable = null;
					if (rightTables != null)
					{
						// Tables are looked up by owner and name, so dbo.T and another owner's T
						// with the same name do not pair.
						rightTable = (mibeDex.ObjectSchema.Table)rightTables.GetItem(
							leftTable.Owner
							, leftTable.Name);
					}

					// No counterpart: a left-only pair, with its file group mapping recorded
					// against null.
					if (rightTable == null)
					{
						// create a new table pair with left entity and matching right entity
						// if right entity not found matching entity will be null
						pairTable = new TablePair(leftTable, null);
						pairTable.SchemaParent = this;
						// add the pair to collection
						this.tablePairs.Add(pairTable);
						// collect all filegroup mappings
						this.fileGroupTranslation.AddMapping(leftTable, null);
					}
					else
					{
						// HaveMatchingColumns decides pairing. On a mismatch, dbo.T left and dbo.T
						// right yield (T,null) and (null,T), and the file group mapping still
						// links both tables.
						if (TablePair.HaveMatchingColumns(leftTable.Columns, rightTable.Columns))
						{
							// Matching tables
							// create a new table pair with left entity and matching right entity
							pairTable = new TablePair(leftTable, rightTable);
							pairTable.SchemaParent = this;
							// add the pair to collection
							this.tablePairs.Add(pairTable);
						}
						else
						{
							// Same table name different column-set
							// so create a pair for each table
							pairTable = new TablePair(leftTable, null);
							pairTable.SchemaParent = this;
							// add the pair to collection
							this.tablePairs.Add(pairTable);

							pairTable = new TablePair(null, rightTable);
							pairTable.SchemaParent = this;
							// add the pair to collection
							this.tablePairs.Add(pairTable);
						}
						// collect all filegroup mappings
						this.fileGroupTranslation.AddMapping(leftTable, rightTable);
					}

				}
			}
			// right set
			if (rightTables != null)
			{
				// A right table whose name exists on the left is skipped here, including one split
				// off by a column mismatch, because the left pass already added its right-only
				// pair.
				foreach (mibeDex.ObjectSchema.Table rightTable in rightTables)
				{
					mibeDex.ObjectSchema.Table leftTable = null;

					// check if left entity is included
					if (leftTables != null)
					{
						leftTable = (mibeDex.ObjectSchema.Table)leftTables.GetItem(
							rightTable.Owner
							, rightTable.Name);
					}

					// Only right tables with no owner-and-name match on the left get a pair and a
					// mapping here.
					if (leftTable == null)
					{
						// create a new table pair with right entity only
						pairTable = new TablePair(null, rightTable);
						pairTable.SchemaParent = this;
						// add the pair to collection
						this.tablePairs.Add(pairTable);
						// collect all filegroup mappings
						this.fileGroupTranslation.AddMapping(null, rightTable);
					}
				}
			}

			this.tablePairs.EndUpdate();
			// use default sort
			this.tablePairs.Sort();
		}

		/// <summary>
		/// Schemas are first looked up by owner and name. If that fails, a second lookup uses
		/// mibeDexNameComparer, so a schema can still pair when its owner differs between the
		/// sides.
		/// </summary>
		private void InitPairEntities(
			mibeDex.ObjectSchema.SchemaCollection leftSchemas
			, mibeDex.ObjectSchema.SchemaCollection rightSchemas)
		{
			// Both null returns early, before BeginUpdate on schemaPairs.
			if ((leftSchemas == null) && (rightSchemas == null))
			{
				return;
			}

			this.schemaPairs.BeginUpdate();

			SchemaPair pairSchema;
			mibeDex.ObjectSchema.Schema testSchema;

			// left set
			if (leftSchemas != null)
			{
				foreach (mibeDex.ObjectSchema.Schema item in leftSchemas)
				{
					if (rightSchemas == null)
					{
						pairSchema = new SchemaPair(item, null);
					}
					else
					{
						// The exact owner and name lookup runs first. The comparer lookup is only
						// a fallback, so an exact match always wins.
						testSchema = (mibeDex.ObjectSchema.Schema)rightSchemas.GetItem(
							item.Owner
							, item.Name);
						if (testSchema == null)
						{
							testSchema = (mibeDex.ObjectSchema.Schema)mibeDexCollectionHelper.GetItem(
								rightSchemas
								, item
								, new mibeDex.ObjectSchema.mibeDexNameComparer());
						}
						// create a new schema pair with left entity and matching right entity
						// if right entity not found matching entity will be null
						pairSchema = new SchemaPair(item, testSchema);
					}
					pairSchema.SchemaParent = this;

					// add the pair to collection
					this.schemaPairs.Add(pairSchema);

					// Check SchemaObjects-Flag to add extended properties
					if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
					{
						// Extended properties follow the pair's actual sides, so a schema found
						// only through the fallback still has its properties compared against that
						// match.
						if (pairSchema.RightEntity == null)
						{
							InitPairEntities(pairSchema.LeftEntity.ExtendedProperties, null, pairSchema.ExtendedPropertyPairs);
						}
						else
						{
							InitPairEntities(pairSchema.LeftEntity.ExtendedProperties, pairSchema.RightEntity.ExtendedProperties, pairSchema.ExtendedPropertyPairs);
						}
					}
				}
			}
			// right set
			if (rightSchemas != null)
			{
				// The right pass uses the same two-step lookup against the left set, so a right
				// schema matched only by the name comparer is not added again as right-only.
				foreach (mibeDex.ObjectSchema.Schema item in rightSchemas)
				{
					if (leftSchemas == null)
					{
						// create a new schema pair with left entity and matching right entity
						// if right entity not found matching entity will be null
						pairSchema = new SchemaPair(null, item);
						// set schema parent
						pairSchema.SchemaParent = this;
						// add the pair to collection
						this.schemaPairs.Add(pairSchema);

						// Check SchemaObjects-Flag to add extended properties
						if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
						{
							InitPairEntities(null, pairSchema.RightEntity.ExtendedProperties, pairSchema.ExtendedPropertyPairs);
						}
					}
					else
					{
						testSchema = (mibeDex.ObjectSchema.Schema)leftSchemas.GetItem(
							item.Owner
							, item.Name);
						if (testSchema == null)
						{
							testSchema = (mibeDex.ObjectSchema.Schema)mibeDexCollectionHelper.GetItem(
								leftSchemas
								, item
								, new mibeDex.ObjectSchema.mibeDexNameComparer());
						}
						// Only a right schema that fails both lookups becomes a right-only pair.
						if (testSchema == null)
						{
							// create a new schema pair with left entity and matching right entity
							// if right entity not found matching entity will be null
							pairSchema = new SchemaPair(null, item);
							// set schema parent
							pairSchema.SchemaParent = this;
							// add the pair to collection
							this.schemaPairs.Add(pairSchema);

							// Check SchemaObjects-Flag to add extended properties
							if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
							{
								InitPairEntities(null, pairSchema.RightEntity.ExtendedProperties, pairSchema.ExtendedPropertyPairs);
							}
						}
					}
				}
			}

			this.schemaPairs.EndUpdate();
			// use default sort
			this.schemaPairs.Sort();
		}

		/// <summary>
		/// Stored procedure pairing with CanCreatePair filtering on both sides. If either side is
		/// rejected, no pair is made for that name at all. For example, with SkipEncrypted clear,
		/// an encrypted left procedure and a plain right one with the same owner and name produce
		/// no pair, because the right pass finds the left match and skips it.
		/// </summary>
		private void InitPairEntities(
			mibeDex.ObjectSchema.StoredProcedureCollection leftProcedures
			, mibeDex.ObjectSchema.StoredProcedureCollection rightProcedures)
		{
			if ((leftProcedures == null) && (rightProcedures == null))
			{
				return;
			}

			this.procedurePairs.BeginUpdate();

			ProcedurePair pairProcedure;

			// left set
			if (leftProcedures != null)
			{
				foreach (mibeDex.ObjectSchema.StoredProcedure leftProcedure in leftProcedures)
				{
					// A rejected left procedure is dropped before any lookup, so its right
					// counterpart is not paired in this pass.
					if (CanCreatePair(leftProcedure))
					{
						mibeDex.ObjectSchema.StoredProcedure rightProcedure;
						if (rightProcedures == null)
						{
							rightProcedure = null;
						}
						else
						{
							rightProcedure = rightProcedures.GetItem(
								leftProcedure.Owner
								, leftProcedure.Name);
						}

						// A right match that fails CanCreatePair drops the whole pair, not only
						// the right side.
						if ((rightProcedure == null) || ((rightProcedure != null) && CanCreatePair(rightProcedure)))
						{
							// create a new table pair with left entity and matching right entity
							// if right entity not found matching entity will be null
							pairProcedure = new ProcedurePair(leftProcedure, rightProcedure);
							pairProcedure.SchemaParent = this;

							// add the pair to collection
							this.procedurePairs.Add(pairProcedure);

							// Check SchemaObjects-Flag to add extended properties
							if (rightProcedure == null)
							{
								if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
								{
									InitPairEntities(
										leftProcedure.ExtendedProperties
										, null
										, pairProcedure.ExtendedPropertyPairs);
								}
							}
							else
							{
								if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
								{
									InitPairEntities(
										leftProcedure.ExtendedProperties
										, rightProcedure.ExtendedProperties
										, pairProcedure.ExtendedPropertyPairs);
								}
							}
						}
					}
				}
			}
			// right set
			if (rightProcedures != null)
			{
				// Each right procedure is checked on its own before the lookup, so a rejected
				// right procedure never becomes a right-only pair.
				foreach (mibeDex.ObjectSchema.StoredProcedure rightProcedure in rightProcedures)
				{
					if (CanCreatePair(rightProcedure))
					{
						mibeDex.ObjectSchema.StoredProcedure leftProcedure;
						if (leftProcedures == null)
						{
							leftProcedure = null;
						}
						else
						{
							leftProcedure = leftProcedures.GetItem(
								rightProcedure.Owner
								, rightProcedure.Name);
						}
						// A left match suppresses the right-only pair even if that left procedure
						// was rejected in the left pass.
						if (leftProcedure == null)
						{
							// create a new table pair with right entity only
							pairProcedure = new ProcedurePair(null, rightProcedure);
							pairProcedure.SchemaParent = this;
							this.procedurePairs.Add(pairProcedure);

							// Check SchemaObjects-Flag to add extended properties
							if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
							{
								InitPairEntities(
									null
									, rightProcedure.ExtendedProperties
									, pairProcedure.ExtendedPropertyPairs);
							}
						}
					}
				}
			}
			this.procedurePairs.EndUpdate();
			// use default sort
			this.procedurePairs.Sort();
		}

		/// <summary>
		/// Views follow the same two-pass, filter-both-sides rules as procedures, except that
		/// CanCreatePair(View) also rejects broken dependencies and no extended properties are
		/// paired for views here.
		/// </summary>
		private void InitPairEntities(
			mibeDex.ObjectSchema.ViewCollection leftViews
			, mibeDex.ObjectSchema.ViewCollection rightViews)
		{
			if ((leftViews == null) && (rightViews == null))
			{
				return;
			}

			this.viewPairs.BeginUpdate();

			ViewPair pairView;

			// left set
			if (leftViews != null)
			{
				foreach (mibeDex.ObjectSchema.View leftView in leftViews)
				{
					if (CanCreatePair(leftView))
					{
						mibeDex.ObjectSchema.View rightView;
						if (rightViews == null)
						{
							rightView = null;
						}
						else
						{
							rightView = rightViews.GetItem(
								leftView.Owner
								, leftView.Name);
						}

						// If the matching right view is encrypted or broken under the current
						// options, the left view gets no pair either.
						if ((rightView == null) || ((rightView != null) && CanCreatePair(rightView)))
						{
							// create a new table pair with left entity and matching right entity
							// if right entity not found matching entity will be null
							pairView = new ViewPair(leftView, rightView);
							pairView.SchemaParent = this;

							// add the pair to collection
							this.viewPairs.Add(pairView);
						}
					}
				}
			}
			// right set
			if (rightViews != null)
			{
				foreach (mibeDex.ObjectSchema.View rightView in rightViews)
				{
					if (CanCreatePair(rightView))
					{
						mibeDex.ObjectSchema.View leftView;
						if (leftViews == null)
						{
							leftView = null;
						}
						else
						{
							leftView = leftViews.GetItem(
								rightView.Owner
								, rightView.Name);
						}

						// Only right views with no owner-and-name match on the left become
						// right-only pairs.
						if (leftView == null)
						{
							// create a new table pair with right entity only
							pairView = new ViewPair(null, rightView);
							pairView.SchemaParent = this;
							this.viewPairs.Add(pairView);
						}
					}
				}
			}

			this.viewPairs.EndUpdate();
			// use default sort
			this.viewPairs.Sort();
		}

		/// <summary>
		/// User-defined functions are paired like stored procedures: both sides are filtered by the
		/// encryption check, and extended properties are paired when the ExtendedProperty flag is
		/// set.
		/// </summary>
		private void InitPairEntities(
			mibeDex.ObjectSchema.UserDefinedFunctionCollection leftUdfs
			, mibeDex.ObjectSchema.UserDefinedFunctionCollection rightUdfs)
		{
			if ((leftUdfs == null) && (rightUdfs == null))
			{
				return;
			}

			this.udfPairs.BeginUpdate();

			FunctionPair pairUdf;

			// left set
			if (leftUdfs != null)
			{
				foreach (mibeDex.ObjectSchema.UserDefinedFunction leftUdf in leftUdfs)
				{
					if (CanCreatePair(leftUdf))
					{
						mibeDex.ObjectSchema.UserDefinedFunction rightUdf;
						if (rightUdfs == null)
						{
							rightUdf = null;
						}
						else
						{
							rightUdf = rightUdfs.GetItem(
								leftUdf.Owner
								, leftUdf.Name);
						}

						// A rejected right function cancels the pair for the left one, matching
						// the procedure rules.
						if ((rightUdf == null) || ((rightUdf != null) && CanCreatePair(rightUdf)))
						{
							// create a new table pair with left entity and matching right entity
							// if right entity not found matching entity will be null
							pairUdf = new FunctionPair(leftUdf, rightUdf);
							pairUdf.SchemaParent = this;

							// add the pair to collection
							this.udfPairs.Add(pairUdf);

							// Check SchemaObjects-Flag to add extended properties
							if (rightUdf == null)
							{
								if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
								{
									InitPairEntities(
										leftUdf.ExtendedProperties
										, null
										, pairUdf.ExtendedPropertyPairs);
								}
							}
							else
							{
								if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
								{
									InitPairEntities(
										leftUdf.ExtendedProperties
										, rightUdf.ExtendedProperties
										, pairUdf.ExtendedPropertyPairs);
								}
							}
						}
					}
				}
			}
			// right set
			if (rightUdfs != null)
			{
				foreach (mibeDex.ObjectSchema.UserDefinedFunction rightUdf in rightUdfs)
				{
					if (CanCreatePair(rightUdf))
					{
						mibeDex.ObjectSchema.UserDefinedFunction leftUdf;
						if (leftUdfs == null)
						{
							leftUdf = null;
						}
						else
						{
							leftUdf = leftUdfs.GetItem(
								rightUdf.Owner
								, rightUdf.Name);
						}
						// A left function with the same owner and name, even one rejected earlier,
						// keeps this right function from becoming a right-only pair.
						if (leftUdf == null)
						{
							// create a new table pair with right entity only
							pairUdf = new FunctionPair(null, rightUdf);
							pairUdf.SchemaParent = this;
							this.udfPairs.Add(pairUdf);

							// Check SchemaObjects-Flag to add extended properties
							if ((this.schemaObjects & (long)mibeDex.telneLio.ObjectType.ExtendedProperty) != (long)mibeDex.telneLio.ObjectType.None)
							{
								InitPairEntities(
									null
									, rightUdf.ExtendedProperties
									, pairUdf.ExtendedPropertyPairs);
							}
						}
					}
				}
			}

			// EndUpdate and Sort close the batch; this is reached whenever at least one of the two
			// collections was non-null.
			this.udfPairs.EndUpdate();
			// use default sort
			this.udfPairs.Sort();
		}

		#endregion
	} // End of class
} // End of namespace
