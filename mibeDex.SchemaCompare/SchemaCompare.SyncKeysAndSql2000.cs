/*
 * Builds the SQL Server 2000-level part of a schema comparison and turns matched objects into
 * synchronization entries, including certificates, symmetric keys and asymmetric keys.
 * PairSql2000Objects fills the shared pair collections (tablePairs, defaultPairs, rulePairs and
 * the rest) from leftDatabase and rightDatabase, limited by the bit flags in schemaObjects.
 * CompareSql2000Objects then runs each category's compare step, and SynchronizeSql2000Objects
 * walks the same collections in a fixed dependency order. It hands each category to SyncEntities,
 * SyncTemplateWithSingleResult or a dedicated sync method. Pairing must run before synchronizing,
 * because synchronizing only reads the collections that pairing fills.
 */
using System;
using System.Data;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using mibeDex.Licensing;

namespace mibeDex.SchemaCompare
{
	#region SchemaCompare Class
	public partial class SchemaCompare
	{
		#region synchronize methods

		/// <summary>
		/// Adds sync entries for certificate pairs. A null or empty collection returns at once, so
		/// no sync setting is built and no progress event is raised. Otherwise one
		/// mibeDexSyncSetting is shared by every pair in the loop. Each pair that Sync(pair)
		/// accepts is scripted, its dependency ranks and comparison warnings are gathered, and the
		/// result goes to AddToSyncCollection. Any failure other than SchemaDataException is
		/// wrapped under the key "errSCSyncPartCertificate".
		/// </summary>
		private void SyncEntities(CertificatePairCollection entityPairs)
		{
			mibeDexSyncResult syncResult;
			mibeDexSyncSetting syncSetting = null;
			int l_SyncRank;
			int r_SyncRank;

			// The same ObjectType value drives both the sync setting and the progress category
			// code, so both describe the same category.
			ObjectType oType = (ObjectType) mibeDexObjectConst.V_CERTIFICATE;
			string exceptionMessage = "errSCSyncPartCertificate";

			if (entityPairs == null)
				return;

			if (entityPairs.Count == 0) return;

			// The setting is built only after the empty checks, so categories with nothing to sync
			// cost nothing.
			syncSetting = new mibeDexSyncSetting(oType, leftBatch , rightBatch, schemaOptions, compareSql2005OrHigher);

			// Progress is reported once per category, not per pair, and only when the
			// O_REPORT_PROGRESS bit of schemaOptions is set.
			if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
				OnObjectEvent("SchemaSyncCategory", mibeDexObjectConst.GetxSQLCollectionCode(oType));
				
			try
			{
				foreach (CertificatePair pair in entityPairs)
				{
					// Sync(pair) decides whether this pair takes part. Pairs it rejects produce no
					// script, no warnings and no sync entry.
					if (Sync(pair))
					{
						// The six trailing String.Empty arguments are passed unchanged for
						// key-type objects; only the pair, options and the two batch delimiters
						// vary.
						syncResult = mibeDexSyncSingleObject.SyncEntity(pair, schemaOptions, LeftBatchDelimiter, RightBatchDelimiter, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);

						// Ranks are reset on every pass so a one-sided pair cannot inherit the
						// previous pair's rank. A side whose entity is null keeps rank 0. For
						// example, a certificate only on the left with DependencyRank 3 gives
						// l_SyncRank 3 and r_SyncRank 0.
						l_SyncRank = 0;
						r_SyncRank = 0;

						if (pair.LeftEntity != null)
						{
							l_SyncRank = pair.LeftEntity.DependencyRank;
						}

						if (pair.RightEntity != null)
						{
							r_SyncRank = pair.RightEntity.DependencyRank;
						}
						
						// Only a non-empty warning string is recorded. Left-side warnings go to
						// x_Warnings and right-side ones to y_Warnings, both tagged with the
						// category's DropSequence so they can be ordered with the scripts.
						if (pair.LeftComparisonWarnings != String.Empty)
						{
							x_Warnings.Add(new mibeDexSyncEntity(pair.LeftComparisonWarnings, syncSetting.DropSequence));
						}

						if (pair.RightComparisonWarnings != String.Empty)
						{
							y_Warnings.Add(new mibeDexSyncEntity(pair.RightComparisonWarnings, syncSetting.DropSequence));
						}

						// The pair is stored together with both entities, their ranks, the
						// generated result and the shared setting.
						this.AddToSyncCollection(pair, pair.LeftEntity, pair.RightEntity, l_SyncRank, r_SyncRank, syncResult, syncSetting, false);
					}
				}
			}
			catch (SchemaDataException schemaEx)
			{
				throw schemaEx;
			}
			catch (Exception ex)
			{
				// Any other exception becomes the inner exception of a SchemaDataException
				// carrying this category's message key.
				SchemaDataException sEx = new SchemaDataException(exceptionMessage, ex);
				throw sEx;
			}
		}

		/// <summary>
		/// Same flow as the certificate overload, for symmetric key pairs. It uses the
		/// V_SYMMETRICKEY type code and the "errSCSyncPartSymmKey" message key when an error is
		/// wrapped.
		/// </summary>
		private void SyncEntities(SymmetricKeyPairCollection entityPairs)
		{
			mibeDexSyncResult syncResult;
			mibeDexSyncSetting syncSetting = null;
			int l_SyncRank;
			int r_SyncRank;

			ObjectType oType = (ObjectType) mibeDexObjectConst.V_SYMMETRICKEY;
			string exceptionMessage = "errSCSyncPartSymmKey";

			if (entityPairs == null)
				return;

			if (entityPairs.Count == 0) return;

			syncSetting = new mibeDexSyncSetting(oType , leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);

			if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
				OnObjectEvent("SchemaSyncCategory", mibeDexObjectConst.GetxSQLCollectionCode(oType));
				
			try
			{
				foreach (SymmetricKeyPair pair in entityPairs)
				{
					if (Sync(pair))
					{
						// The call matches the certificate path. Only the pair type differs, and
						// overload resolution on SyncEntity picks the handling for it.
						syncResult = mibeDexSyncSingleObject.SyncEntity(pair, schemaOptions, LeftBatchDelimiter, RightBatchDelimiter, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);

						l_SyncRank = 0;
						r_SyncRank = 0;

						if (pair.LeftEntity != null)
						{
							l_SyncRank = pair.LeftEntity.DependencyRank;
						}

						if (pair.RightEntity != null)
						{
							r_SyncRank = pair.RightEntity.DependencyRank;
						}
						
						if (pair.LeftComparisonWarnings != String.Empty)
						{
							x_Warnings.Add(new mibeDexSyncEntity(pair.LeftComparisonWarnings, syncSetting.DropSequence));
						}

						if (pair.RightComparisonWarnings != String.Empty)
						{
							y_Warnings.Add(new mibeDexSyncEntity(pair.RightComparisonWarnings, syncSetting.DropSequence));
						}

						this.AddToSyncCollection(pair, pair.LeftEntity, pair.RightEntity, l_SyncRank, r_SyncRank, syncResult, syncSetting, false);
					}
				}
			}
			catch (SchemaDataException schemaEx)
			{
				throw schemaEx;
			}
			catch (Exception ex)
			{
				SchemaDataException sEx = new SchemaDataException(exceptionMessage, ex);
				throw sEx;
			}
		}

		/// <summary>
		/// Same flow as the certificate overload, for asymmetric key pairs. It uses the
		/// V_ASYMMETRICKEY type code and the "errSCSyncPartAsymmKey" message key.
		/// </summary>
		private void SyncEntities(AsymmetricKeyPairCollection entityPairs)
		{
			mibeDexSyncResult syncResult;
			mibeDexSyncSetting syncSetting = null;
			int l_SyncRank;
			int r_SyncRank;

			ObjectType oType = (ObjectType) mibeDexObjectConst.V_ASYMMETRICKEY;
			string exceptionMessage = "errSCSyncPartAsymmKey";

			if (entityPairs == null)
				return;

			if (entityPairs.Count == 0) return;

			syncSetting = new mibeDexSyncSetting(oType , leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);

			if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
				OnObjectEvent("SchemaSyncCategory", mibeDexObjectConst.GetxSQLCollectionCode(oType));
				
			try
			{
				foreach (AsymmetricKeyPair pair in entityPairs)
				{
					if (Sync(pair))
					{
						// Scripts the asymmetric key pair with the same delimiter and empty-string
						// arguments as the other key types.
						syncResult = mibeDexSyncSingleObject.SyncEntity(pair, schemaOptions, LeftBatchDelimiter, RightBatchDelimiter, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);

						l_SyncRank = 0;
						r_SyncRank = 0;

						if (pair.LeftEntity != null)
						{
							l_SyncRank = pair.LeftEntity.DependencyRank;
						}

						if (pair.RightEntity != null)
						{
							r_SyncRank = pair.RightEntity.DependencyRank;
						}
						
						if (pair.LeftComparisonWarnings != String.Empty)
						{
							x_Warnings.Add(new mibeDexSyncEntity(pair.LeftComparisonWarnings, syncSetting.DropSequence));
						}

						if (pair.RightComparisonWarnings != String.Empty)
						{
							y_Warnings.Add(new mibeDexSyncEntity(pair.RightComparisonWarnings, syncSetting.DropSequence));
						}

						this.AddToSyncCollection(pair, pair.LeftEntity, pair.RightEntity, l_SyncRank, r_SyncRank, syncResult, syncSetting, false);
					}
				}
			}
			catch (SchemaDataException schemaEx)
			{
				throw schemaEx;
			}
			catch (Exception ex)
			{
				SchemaDataException sEx = new SchemaDataException(exceptionMessage, ex);
				throw sEx;
			}
		}

		#endregion

		#region private operates

		/// <summary>
		/// Builds left/right pairs for every SQL 2000-level category enabled in schemaObjects. When
		/// only one database is present, null stands for the other side, so every object becomes
		/// one-sided. When neither is present, no pairs are created. After some categories are
		/// paired, each pair's child objects are prepared with InitComparableObjects. Any failure
		/// other than SchemaDataException is wrapped as "errSCObjectPairInit".
		/// </summary>
		private void PairSql2000Objects()
		{
			try
			{
				if (leftDatabase != null && rightDatabase != null)
				{
					// The file group mapping is registered first and regardless of schemaObjects,
					// so later table and index pairing can translate file groups between the two
					// sides.
					fileGroupTranslation.AddMapping(leftDatabase.FileGroups, rightDatabase.FileGroups);
				}
				else if (leftDatabase != null)
				{
					fileGroupTranslation.AddMapping(leftDatabase.FileGroups, null);
				}
				else if (rightDatabase != null)
				{
					fileGroupTranslation.AddMapping(null, rightDatabase.FileGroups);
				}

				if ((schemaObjects & mibeDexObjectConst.V_TABLE) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "tables");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						InitPairEntities(leftDatabase.Tables, rightDatabase.Tables);
					}
					else if (leftDatabase != null)
					{
						// The typed null cast selects the TableCollection overload of
						// InitPairEntities. A bare null would be ambiguous among the several
						// collection overloads used below.
						InitPairEntities(leftDatabase.Tables, (TableCollection) null);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities((TableCollection) null, rightDatabase.Tables);
					}
				}

				// This loop depends only on tablePairs being non-null, not on the V_TABLE bit.
				// Table pairs are the only ones that also receive the SQL 2005-or-higher and SQL
				// 2008 flags.
				if (tablePairs != null)
				{
					foreach (TablePair pair in tablePairs)
					{
						pair.InitComparableObjects(
							schemaObjects, schemaOptions,
							compareSql2005OrHigher, compareSql2008);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_DEFAULT) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "defaults");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						// The generic form names its type arguments explicitly, so a plain null
						// needs no cast. The result goes into defaultPairs through the PairHelper
						// factory and add methods.
						InitPairEntities<Default, DefaultPair, DefaultCollection, DefaultPairCollection>(
							leftDatabase.Defaults, rightDatabase.Defaults,
							defaultPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (leftDatabase != null)
					{
						InitPairEntities<Default, DefaultPair, DefaultCollection, DefaultPairCollection>(
							leftDatabase.Defaults, null,
							defaultPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities<Default, DefaultPair, DefaultCollection, DefaultPairCollection>(
							null, rightDatabase.Defaults,
							defaultPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_RULE) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "rules");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						InitPairEntities<mibeDex.ObjectSchema.Rule, RulePair, RuleCollection, RulePairCollection>(
							leftDatabase.Rules, rightDatabase.Rules,
							rulePairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (leftDatabase != null)
					{
						InitPairEntities<mibeDex.ObjectSchema.Rule, RulePair, RuleCollection, RulePairCollection>(
							leftDatabase.Rules, null,
							rulePairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities<mibeDex.ObjectSchema.Rule, RulePair, RuleCollection, RulePairCollection>(
							null, rightDatabase.Rules,
							rulePairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_UDDT) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "user defined data types");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						InitPairEntities<UserDefinedDataType, DataTypePair, UserDefinedDataTypeCollection, DataTypePairCollection>(
							leftDatabase.UserDefinedDataTypes, rightDatabase.UserDefinedDataTypes,
							uddtPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (leftDatabase != null)
					{
						InitPairEntities<UserDefinedDataType, DataTypePair, UserDefinedDataTypeCollection, DataTypePairCollection>(
							leftDatabase.UserDefinedDataTypes, null,
							uddtPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities<UserDefinedDataType, DataTypePair, UserDefinedDataTypeCollection, DataTypePairCollection>(
							null, rightDatabase.UserDefinedDataTypes,
							uddtPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
				}

				// User-defined data type pairs prepare their own child objects, for example bound
				// defaults and rules that are synced later.
				if (uddtPairs != null)
				{
					foreach (DataTypePair pair in uddtPairs)
					{
						pair.InitComparableObjects(
							schemaObjects, schemaOptions);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_PROCEDURE) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "stored procedures");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						InitPairEntities(leftDatabase.StoredProcedures, rightDatabase.StoredProcedures);
					}
					else if (leftDatabase != null)
					{
						// The typed null again picks the stored-procedure overload. Procedure
						// pairs get no InitComparableObjects pass here, unlike functions and
						// views.
						InitPairEntities(leftDatabase.StoredProcedures, (StoredProcedureCollection) null);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities((StoredProcedureCollection) null, rightDatabase.StoredProcedures);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_UDF) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "user defined functions");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						InitPairEntities(leftDatabase.UserDefinedFunctions, rightDatabase.UserDefinedFunctions);
					}
					else if (leftDatabase != null)
					{
						InitPairEntities(leftDatabase.UserDefinedFunctions, (UserDefinedFunctionCollection) null);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities((UserDefinedFunctionCollection) null, rightDatabase.UserDefinedFunctions);
					}
				}

				if (udfPairs != null)
				{
					foreach (FunctionPair pair in udfPairs)
					{
						pair.InitComparableObjects(
							schemaObjects, schemaOptions);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_VIEW) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "views");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						InitPairEntities(leftDatabase.Views, rightDatabase.Views);
					}
					else if (leftDatabase != null)
					{
						InitPairEntities(leftDatabase.Views, (ViewCollection) null);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities((ViewCollection) null, rightDatabase.Views);
					}
				}

				if (viewPairs != null)
				{
					foreach (ViewPair pair in viewPairs)
					{
						pair.InitComparableObjects(
							schemaObjects, schemaOptions);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_ROLE) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "roles");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						InitPairEntities(leftDatabase.Roles, rightDatabase.Roles);
					}
					else if (leftDatabase != null)
					{
						InitPairEntities(leftDatabase.Roles, (RoleCollection) null);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities((RoleCollection) null, rightDatabase.Roles);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_USER) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "users");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						InitPairEntities<User, UserPair, UserCollection, UserPairCollection>(
							leftDatabase.Users, rightDatabase.Users,
							userPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (leftDatabase != null)
					{
						InitPairEntities<User, UserPair, UserCollection, UserPairCollection>(
							leftDatabase.Users, null,
							userPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities<User, UserPair, UserCollection, UserPairCollection>(
							null, rightDatabase.Users,
							userPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
				}

				// Role pairs are prepared only when both roles and users are selected and role
				// pairs exist.
				if ((schemaObjects & mibeDexObjectConst.V_ROLE) != 0
					&& (schemaObjects & mibeDexObjectConst.V_USER) != 0
					&& rolePairs != null)
				{
					foreach (RolePair pair in rolePairs)
					{
						pair.InitComparableObjects(
							schemaObjects, schemaOptions);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_PERMISSION) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "permissions");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						InitPairEntities(leftDatabase.Permissions, rightDatabase.Permissions);
					}
					else if (leftDatabase != null)
					{
						InitPairEntities(leftDatabase.Permissions, (PermissionCollection) null);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities((PermissionCollection) null, rightDatabase.Permissions);
					}
				}

				if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
				{
					// Database-level extended properties are paired by their own method, and no
					// progress event is raised for them here.
					this.InitPairDBExtendedProperty();
				}

				if ((schemaObjects & mibeDexObjectConst.V_FT_CATALOG) != 0)
				{
					if ((schemaOptions & mibeDexObjectConst.O_REPORT_PROGRESS) != 0)
					{
						OnObjectEvent("SchemaPairCategory", "full-text catalogs");
					}

					if (leftDatabase != null && rightDatabase != null)
					{
						// Full-text catalogs are the last category paired, and their pairs go into
						// ftCatalogPairs.
						InitPairEntities<FullTextCatalog, CatalogPair, FullTextCatalogCollection, CatalogPairCollection>(
							leftDatabase.FullTextCatalogs, rightDatabase.FullTextCatalogs,
							ftCatalogPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (leftDatabase != null)
					{
						InitPairEntities<FullTextCatalog, CatalogPair, FullTextCatalogCollection, CatalogPairCollection>(
							leftDatabase.FullTextCatalogs, null,
							ftCatalogPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
					else if (rightDatabase != null)
					{
						InitPairEntities<FullTextCatalog, CatalogPair, FullTextCatalogCollection, CatalogPairCollection>(
							null, rightDatabase.FullTextCatalogs,
							ftCatalogPairs, PairHelper.CreatePairInstance, PairHelper.AddPair);
					}
				}
			}
			catch (SchemaDataException schemaEx)
			{
				throw schemaEx;
			}
			catch (Exception ex)
			{
				SchemaDataException sEx = new SchemaDataException("errSCObjectPairInit", ex);
				throw sEx;
			}
		}

		/// <summary>
		/// Runs every category's compare step in a fixed order, tables first and full-text catalogs
		/// last. No schemaObjects check is made here, and the first failure stops the remaining
		/// steps. A non-SchemaDataException is wrapped as "errSCCompareObject".
		/// </summary>
		private void CompareSql2000Objects()
		{
			try
			{
				this.CompareTables();
				this.CompareDefaults();
				this.CompareRules();
				this.CompareUDDT();
				this.CompareSP();
				this.CompareUDF();
				this.CompareViews();
				this.CompareRoles();
				this.CompareUsers();
				this.ComparePermissions();
				this.CompareExtendedProperties();
				this.CompareCatalogs();
			}
			catch (SchemaDataException schemaEx)
			{
				throw schemaEx;
			}
			catch (Exception ex)
			{
				SchemaDataException sEx = new 
					SchemaDataException("errSCCompareObject", ex);
				throw sEx;
			}
		}

		/// <summary>
		/// Produces sync entries in dependency order: the database, then tables with their columns,
		/// keys, indexes, constraints, triggers and bindings, then defaults, rules, data types,
		/// procedures, functions, views, roles, users and permissions. Database extended properties
		/// and full-text settings come last. There is no try/catch here, so exceptions from the
		/// called sync methods reach the caller unchanged.
		/// </summary>
		private void SynchronizeSql2000Objects()
		{
			this.SyncDatabase();

			if ((this.schemaObjects & mibeDexObjectConst.V_TABLE) != 0)
				SyncEntities(tablePairs);

			// The per-table loop runs over tablePairs even when V_TABLE is clear, so child objects
			// are considered on their own flags.
			foreach (TablePair pair in tablePairs)
			{
				// Columns are synced for tables marked for synchronization and also for tables
				// whose relation is Equal. An otherwise equal table can still carry column
				// differences.
				if (pair.IncludeInSynchronization || pair.ObjectRelation == ObjectRelation.Equal)
				{
					SyncColumns(pair, pair.ColumnPairs);
				}

				if ((schemaObjects & mibeDexObjectConst.V_PK) != 0)
				{
					// Each child category goes through SyncTemplateWithSingleResult, which gets
					// the owning table pair, the child pairs, the object type, a delegate that
					// scripts one child, and the error key.
					SyncTemplateWithSingleResult((EntityPairBase) pair, pair.PrimaryKeyPair,
						mibeDexObjectConst.PRIMARY_KEY, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncPrimaryKey),
						"errSCSyncPK");
				}

				if ((schemaObjects & mibeDexObjectConst.V_UQ) != 0)
				{
					SyncTemplateWithSingleResult((EntityPairBase)pair, pair.UniqueConstraintPairs,
						mibeDexObjectConst.UNIQUE_CONSTRAINT, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncUniqueConstraint),
						"errSCSyncUQ");
				}

				if ((schemaObjects & mibeDexObjectConst.V_FK) != 0)
				{
					SyncTemplateWithSingleResult((EntityPairBase) pair, pair.ForeignKeyPairs,
						mibeDexObjectConst.FOREIGN_KEY, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncDependantObjects),
						"errSCSyncFK");
				}

				if ((schemaObjects & mibeDexObjectConst.V_INDEX) != 0)
				{
					// Regular, XML and spatial indexes are three separate passes under the same
					// V_INDEX flag and INDEX type. Each gets its own delegate, error key and pair
					// of I_ constants.
					SyncTemplateWithSingleResult((EntityPairBase) pair, pair.IndexPairs,
						mibeDexObjectConst.INDEX, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncIndex),
						"errSCSyncIndex", mibeDexObjectConst.I_INDEX,
						mibeDexObjectConst.I_INDEX);

					SyncTemplateWithSingleResult((EntityPairBase) pair, pair.XmlIndexPairs,
						mibeDexObjectConst.INDEX, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncXmlIndex),
						"errSCSyncXmlIndex", mibeDexObjectConst.I_XML_INDEX,
						mibeDexObjectConst.I_XML_INDEX);

					SyncTemplateWithSingleResult((EntityPairBase) pair, pair.SpatialIndexPairs,
						mibeDexObjectConst.INDEX, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncSpatialIndex),
						"errSCSyncSpatialIndex", mibeDexObjectConst.I_SPATIAL_INDEX,
						mibeDexObjectConst.I_SPATIAL_INDEX);
				}

				if ((schemaObjects & mibeDexObjectConst.V_CHECK) != 0)
				{
					SyncCheckConstraints(pair, pair.CheckConstraintPairs);
				}

				if ((schemaObjects & mibeDexObjectConst.V_DEF) != 0)
				{
					SyncDefaultConstraints(pair, pair.DefaultConstraintPairs);
				}

				if ((schemaObjects & mibeDexObjectConst.V_TRIGGER) != 0)
				{
					SyncTemplateWithSingleResult((EntityPairBase) pair, pair.TriggerPairs,
						mibeDexObjectConst.TRIGGER, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncTrigger),
						"errSCSyncTrigger");
				}

				// Default-bound and rule-bound columns are controlled by schemaOptions bits rather
				// than schemaObjects, and both report errors under "errSCSyncTable".
				if ((schemaOptions & mibeDexObjectConst.O_SYNC_DEFAULTBOUNDCOL) != 0)
				{
					SyncTemplateWithSingleResult((EntityPairBase) pair, pair.DefaultBoundColumnPairs,
						(ObjectType) mibeDexObjectConst.V_DEFAULTBOUND_COLUMN, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncDefaultBoundColumn),
						"errSCSyncTable");
				}

				if ((schemaOptions & mibeDexObjectConst.O_SYNC_RULEBOUNDCOL) != 0)
				{
					SyncTemplateWithSingleResult((EntityPairBase) pair, pair.RuleBoundColumnPairs,
						(ObjectType) mibeDexObjectConst.V_RULEBOUND_COLUMN, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncRuleBoundColumn),
						"errSCSyncTable");
				}

				if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
				{
					SyncExtendedProperties(pair.ExtendedPropertyPairs);
				}

				if ((schemaObjects & mibeDexObjectConst.V_FT_INDEX) != 0)
				{
					SyncFullTextIndexes(pair.FullTextIndexPair);
				}
			}

			// Defaults are synced after tables. Their extended properties follow under the
			// V_EXTENDED_PROP bit, which is checked independently of V_DEFAULT.
			if ((schemaObjects & mibeDexObjectConst.V_DEFAULT) != 0)
			{
				SyncEntities(defaultPairs);
			}

			if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
			{
				foreach (DefaultPair pair in defaultPairs)
				{
					SyncExtendedProperties(pair.ExtendedPropertyPairs);
				}
			}

			if ((schemaObjects & mibeDexObjectConst.V_RULE) != 0)
			{
				SyncEntities(rulePairs);
			}

			if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
			{
				foreach (RulePair pair in rulePairs)
				{
					SyncExtendedProperties(pair.ExtendedPropertyPairs);
				}
			}

			if ((schemaObjects & mibeDexObjectConst.V_UDDT) != 0)
			{
				SyncEntities(uddtPairs);
			}

			// Binding and extended-property sync for data types depends only on uddtPairs being
			// non-null, not on the V_UDDT bit.
			if (uddtPairs != null)
			{
				foreach (DataTypePair pair in uddtPairs)
				{
					if ((schemaOptions & mibeDexObjectConst.O_SYNC_DEFAULTBOUNDUDDT) != 0)
					{
						// Default and rule bindings on user-defined data types are each gated by
						// their own schemaOptions bit.
						SyncTemplateWithSingleResult((EntityPairBase) pair, pair.DefaultBoundPairs,
							(ObjectType) mibeDexObjectConst.V_DEFAULTBOUND_USERDEFINEDDATATYPE, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncDefaultBoundUDDT),
							"errSCSyncUDDT");
					}

					if ((schemaOptions & mibeDexObjectConst.O_SYNC_RULEBOUNDUDDT) != 0)
					{
						SyncTemplateWithSingleResult((EntityPairBase) pair, pair.RuleBoundPairs,
							(ObjectType) mibeDexObjectConst.V_RULEBOUND_USERDEFINEDDATATYPE, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncRuleBoundUDDT),
							"errSCSyncUDDT");
					}

					if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
					{
						SyncExtendedProperties(pair.ExtendedPropertyPairs);
					}
				}
			}

			if ((schemaObjects & mibeDexObjectConst.V_PROCEDURE) != 0)
			{
				SyncEntities(procedurePairs);
			}

			if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
			{
				foreach (ProcedurePair pair in procedurePairs)
				{
					SyncExtendedProperties(pair.ExtendedPropertyPairs);
				}
			}

			if ((schemaObjects & mibeDexObjectConst.V_UDF) != 0)
			{
				SyncEntities(udfPairs);
			}

			if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
			{
				foreach (FunctionPair pair in udfPairs)
				{
					SyncExtendedProperties(pair.ExtendedPropertyPairs);
				}
			}

			if ((schemaObjects & mibeDexObjectConst.V_VIEW) != 0)
			{
				SyncEntities(viewPairs);
			}

			if (viewPairs != null)
			{
				foreach (ViewPair pair in viewPairs)
				{
					if ((schemaObjects & mibeDexObjectConst.V_INDEX) != 0)
					{
						// View indexes use the shorter SyncTemplateWithSingleResult form without
						// the I_ constants passed for table indexes.
						SyncTemplateWithSingleResult((EntityPairBase) pair, pair.IndexPairs,
							mibeDexObjectConst.INDEX, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncIndex),
							"errSCSyncIndex");
					}

					if ((schemaObjects & mibeDexObjectConst.V_TRIGGER) != 0)
					{
						SyncTemplateWithSingleResult((EntityPairBase) pair, pair.TriggerPairs,
							mibeDexObjectConst.TRIGGER, new SyncEntityDelegate(mibeDexSyncSingleObject.SyncTrigger),
							"errSCSyncTrigger");
					}

					if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
					{
						SyncExtendedProperties(pair.ExtendedPropertyPairs);
					}
				}
			}

			if ((schemaObjects & mibeDexObjectConst.V_ROLE) != 0)
			{
				SyncEntities(rolePairs);

				// Role members are synced only inside the V_ROLE block, and only for roles marked
				// for synchronization or found Equal.
				if (rolePairs != null)
				{
					foreach (RolePair pair in rolePairs)
					{
						if (pair.IncludeInSynchronization || pair.ObjectRelation == ObjectRelation.Equal)
						{
							this.SyncRoleMembers(pair, pair.RoleMemberPairs);
						}
					}
				}
			}

			if ((schemaObjects & mibeDexObjectConst.V_USER) != 0)
			{
				// Users go through SyncUsers rather than the shared SyncEntities path.
				SyncUsers(userPairs);
			}

			if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
			{
				foreach (UserPair pair in userPairs)
				{
					SyncExtendedProperties(pair.ExtendedPropertyPairs);
				}
			}

			if ((schemaObjects & mibeDexObjectConst.V_PERMISSION) != 0)
			{
				// SyncPermissions takes no argument and works from the class's own state.
				this.SyncPermissions();
			}

			if ((schemaObjects & mibeDexObjectConst.V_EXTENDED_PROP) != 0)
			{
				// Database-level extended properties, paired in PairSql2000Objects, are synced
				// after all object-level ones.
				SyncExtendedProperties(extPropPairs);
			}

			if ((schemaObjects & mibeDexObjectConst.V_FT_CATALOG) != 0)
			{
				// The full-text database settings are synced before the catalogs, and both run
				// only when V_FT_CATALOG is set.
				SyncFullTextDatabase();
				SyncFullTextCatalog();
			}
		}
		#endregion
	}
	#endregion
}
