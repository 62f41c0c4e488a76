/*
 * Turns compared object pairs into synchronization scripts for both databases. It covers views,
 * roles, users, permissions, role members, full-text catalogs, the database full-text setting,
 * full-text indexes, table columns, and check and default constraints. Each method skips null or
 * empty input, builds a mibeDexSyncSetting for its object type and asks mibeDexSyncSingleObject
 * for a result per pair. It then files the results into the shared x_ and y_ drop, add and warning
 * collections: the "1" members of a result go to x with the left delimiter, and the "2" members go
 * to y with the right one. Per-object categories file through AddToSyncCollection with dependency
 * ranks, while permissions, members and full-text objects build mibeDexSyncEntityExt entries
 * directly, using sequence numbers taken from the setting.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Serialization;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using System.Reflection.Emit;

using Microsoft.Win32;
using mibeDex.Licensing;
using OptionFlags = mibeDex.SchemaCompare.mibeDexSchemaOptions;
using SchemaDatabaseSide = mibeDex.SchemaCompare.SyncDirection;

namespace mibeDex.SchemaCompare
{
    public partial class SchemaCompare
    {
		#region Sync() : Views

        /// <summary>
        /// Files the scripts for each view pair that Sync accepts and that yields a non-empty
        /// result. A null or empty collection returns at once, so callers need not check it first.
        /// </summary>
        private void SyncEntities(ViewPairCollection viewPairs)
        {
            if (viewPairs == null)
                return;
            if (viewPairs.Count == 0)
                return;

            mibeDexSyncResult result;
            // One setting serves every view pair. It supplies the transaction-end text and the
            // DropSequence used for warnings. It is built from leftBatch and rightBatch, while the
            // script text itself uses LeftBatchDelimiter and RightBatchDelimiter.
            mibeDexSyncSetting setting = new mibeDexSyncSetting(ObjectType.View, this.leftBatch, this.rightBatch, this.schemaOptions, this.compareSql2005OrHigher);

            // The category event fires only when the Verbose bit is set in schemaOptions, and it
            // fires once per category rather than once per view.
            if ((schemaOptions & OptionFlags.Verbose) != 0)
                OnObjectEvent("SchemaSyncCategory", "views");
            try
            {
                foreach (ViewPair viewPair in viewPairs)
                {
                    if (Sync(viewPair))
                    {
                        // The six transaction-end strings are positional: drop, add and full for
                        // the left side, then the same three for the right. Since all six are
                        // plain strings, swapping two of them would compile but attach the wrong
                        // terminator to a script.
                        result = mibeDexSyncSingleObject.SyncView(viewPair, 
                            this.schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter, 
                            setting.TransactionEnd(viewPair.LeftEntity, viewPair.RightEntity, mibeDexSynchronizeScriptType.DropScript, true, SchemaDatabaseSide.Left), 
                            setting.TransactionEnd(viewPair.LeftEntity, viewPair.RightEntity, mibeDexSynchronizeScriptType.AddScript, true, SchemaDatabaseSide.Left), 
                            setting.TransactionEnd(viewPair.LeftEntity, viewPair.RightEntity, mibeDexSynchronizeScriptType.FullScript, true, SchemaDatabaseSide.Left), 
                            setting.TransactionEnd(viewPair.LeftEntity, viewPair.RightEntity, mibeDexSynchronizeScriptType.DropScript, true, SchemaDatabaseSide.Right), 
                            setting.TransactionEnd(viewPair.LeftEntity, viewPair.RightEntity, mibeDexSynchronizeScriptType.AddScript, true, SchemaDatabaseSide.Right), 
                            setting.TransactionEnd(viewPair.LeftEntity, viewPair.RightEntity, mibeDexSynchronizeScriptType.FullScript, true, SchemaDatabaseSide.Right), 
                            this.leftCompatibility, this.rightCompatibility
                            );

                        // Comparison warnings are filed before the emptiness check, so a view
                        // whose result is empty still reports its warnings. They are filed at the
                        // drop sequence.
                        if (viewPair.LeftComparisonWarnings != string.Empty)
                            x_Warnings.Add(new mibeDexSyncEntity(viewPair.LeftComparisonWarnings, setting.DropSequence));
                        if (viewPair.RightComparisonWarnings != string.Empty)
                            y_Warnings.Add(new mibeDexSyncEntity(viewPair.RightComparisonWarnings, setting.DropSequence));

                        // Only non-empty results reach the shared collections; empty ones leave no
                        // trace apart from the warnings above.
                        if (!result.IsEmpty)
                        {
                            // A side without an entity keeps rank 0. For example, a view that
                            // exists only on the right leaves leftDependencyRank at 0 and takes
                            // rightDependencyRank from the right entity.
                            int leftDependencyRank = 0;
                            int rightDependencyRank = 0;

                            if (viewPair.LeftEntity != null)
                                leftDependencyRank = viewPair.LeftEntity.DependencyRank;
                            if (viewPair.RightEntity != null)
                                rightDependencyRank = viewPair.RightEntity.DependencyRank;

                            // AddToSyncCollection does the filing into the x_ and y_ collections.
                            // Every caller in this file passes false as its last argument.
                            AddToSyncCollection(viewPair, viewPair.LeftEntity, viewPair.RightEntity, 
                                leftDependencyRank, rightDependencyRank, result, setting, false);
                        }
                    }
                }
            }
            catch (SchemaDataException sdx)
            {
                // A SchemaDataException raised lower down is passed on unchanged, so it is not
                // wrapped a second time by the general handler below.
                throw sdx;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped with the errSCSyncView key, so the failure is
                // recorded against the view category.
                SchemaDataException sdx = new SchemaDataException("errSCSyncView", ex);
                throw sdx;
            }
        }

		#endregion Sync() : Views

		#region Sync() : Roles

        /// <summary>
        /// Files the scripts for each role pair that Sync accepts. The flow matches the view
        /// method, but no transaction-end text is passed and no dependency ranks are read.
        /// </summary>
        private void SyncEntities(RolePairCollection rolePairs)
        {
            if (rolePairs == null)
                return;
            if (rolePairs.Count == 0)
                return;
            
            mibeDexSyncResult result;
            mibeDexSyncSetting setting = new mibeDexSyncSetting(ObjectType.Role, this.leftBatch, this.rightBatch, this.schemaOptions, this.compareSql2005OrHigher);

            if ((schemaOptions & OptionFlags.Verbose) != 0)
                OnObjectEvent("SchemaSyncCategory", "roles");

            try
            {
                foreach (RolePair rolePair in rolePairs)
                {
                    if (Sync(rolePair))
                    {
                        // Six empty strings take the place of the transaction-end text that views
                        // pass, so SyncRole gets no per-object terminators from here.
                        result = mibeDexSyncSingleObject.SyncRole(rolePair,
                            this.schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter, 
                            string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
                            this.leftCompatibility, this.rightCompatibility
                            );

						if (!result.IsEmpty)
						{
							// Both ranks are passed as 0, because roles do not read DependencyRank
							// from their entities.
							AddToSyncCollection(rolePair, rolePair.LeftEntity, rolePair.RightEntity,
								0, 0, result, setting, false);
						}
                    }
                }
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                // Non-schema exceptions are wrapped with the role-specific key errSCSyncRole.
                SchemaDataException sdx = new SchemaDataException("errSCSyncRole", ex);
                throw sdx;
            }
        }

		#endregion Sync() : Roles

		#region Sync() : Users

        /// <summary>
        /// Files the scripts for each user pair that Sync accepts. It combines the empty
        /// transaction-end strings used for roles with the dependency-rank lookup used for views.
        /// </summary>
        private void SyncUsers(UserPairCollection userPairs)
        {
            if (userPairs == null)
                return;
            if (userPairs.Count == 0)
                return;

            mibeDexSyncResult result;
            mibeDexSyncSetting setting = new mibeDexSyncSetting(ObjectType.User, this.leftBatch, this.rightBatch, this.schemaOptions, this.compareSql2005OrHigher);

            if ((schemaOptions & OptionFlags.Verbose) != 0)
                OnObjectEvent("SchemaSyncCategory", "users");
            try
            {
                foreach (UserPair userPair in userPairs)
                {
                    if (Sync(userPair))
                    {
                        // As with roles, the six transaction-end positions are empty strings.
                        result = mibeDexSyncSingleObject.SyncUser(userPair,
                            this.schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter,
                            string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
                            this.leftCompatibility, this.rightCompatibility
                            );

                        if (!result.IsEmpty)
                        {
                            // Users do carry dependency ranks. A missing side keeps 0, in the same
                            // way as for views.
                            int leftDependencyRank = 0;
                            int rightDependencyRank = 0;

                            if (userPair.LeftEntity != null)
                                leftDependencyRank = userPair.LeftEntity.DependencyRank;
                            if (userPair.RightEntity != null)
                                rightDependencyRank = userPair.RightEntity.DependencyRank;

                            AddToSyncCollection(userPair, userPair.LeftEntity, userPair.RightEntity, 
                                leftDependencyRank, rightDependencyRank, result, setting, false);
                        }
                    }
                }
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                // Non-schema exceptions are wrapped with errSCSyncUser.
                SchemaDataException sdx = new SchemaDataException("errSCSyncUser", ex);
                throw sdx;
            }
        }

		#endregion Sync() : Users

		#region Sync() : Permissions

        /// <summary>
        /// Merges all permission changes instead of filing them one object at a time. Each side
        /// gets at most one combined drop entry and one combined add entry, and each of those is
        /// wrapped once in batch and transaction text.
        /// </summary>
        private void SyncPermissions()
        {
            mibeDexSyncResult result;
            mibeDexSyncSetting setting;
            mibeDexSyncEntityExt scriptMergedObjects;
            string x_ActionDrop, x_ActionAdd, y_ActionDrop, y_ActionAdd, x_Warning, y_Warning;

            // The log and warning accumulators start as empty strings so that += can append to
            // them. The checks below treat an empty string as "nothing collected".
            x_ActionDrop = x_ActionAdd = y_ActionDrop = y_ActionAdd = x_Warning = y_Warning = "";

            // Permissions are synchronized only when their bit is set in the schemaObjects mask.
            // The pairs come from the permissionPairs field, not from a parameter.
            if ((schemaObjects & (long)ObjectType.Permission) == 0)
                return;
            if (permissionPairs == null)
                return;
            if (permissionPairs.Count == 0)
                return;
            if ((schemaOptions & OptionFlags.Verbose) != 0)
                OnObjectEvent("SchemaSyncCategory", "permissions");
            try
            {
                setting = new mibeDexSyncSetting(ObjectType.Permission, leftBatch, rightBatch, schemaOptions,
                    this.compareSql2005OrHigher);

                // Four buckets collect the chunks: z_x_ takes ScriptDrop1 and ScriptAdd1 for the
                // left side, and z_y_ takes ScriptDrop2 and ScriptAdd2 for the right.
                mibeDexCollection z_x_DropScripts, z_x_AddScripts, z_y_DropScripts, z_y_AddScripts;

                z_x_DropScripts = new mibeDexCollection();
                z_x_AddScripts = new mibeDexCollection();
                z_y_DropScripts = new mibeDexCollection();
                z_y_AddScripts = new mibeDexCollection();

                foreach (EntityPair pair in permissionPairs)
                {
                    if (Sync(pair))
                    {
                        result = mibeDexSyncSingleObject.SyncPermission(pair, schemaOptions, LeftBatchDelimiter, RightBatchDelimiter, "", "", "", "", "", "",
                            this.leftCompatibility, this.rightCompatibility);
                        if (!result.IsEmpty)
                        {
                            // Logs and warnings are concatenated in pair order, so the single
                            // merged entry carries the text of every changed permission.
                            x_ActionDrop += result.LogDrop1;
                            x_ActionAdd += result.LogAdd1;
                            y_ActionDrop += result.LogDrop2;
                            y_ActionAdd += result.LogAdd2;
                            x_Warning += result.Warning1;
                            y_Warning += result.Warning2;
                            if (result.ScriptDrop1 != null)
                            {
                                // A line break is appended to each chunk before it joins its
                                // bucket, which keeps consecutive permission statements on
                                // separate lines in the merged script. The appended break is also
                                // written back into the result, which is then stored on
                                // pair.SyncResult.
                                result.ScriptDrop1 += mibeDexFormat.FormatLineBreak(1);
                                z_x_DropScripts.Add(result.ScriptDrop1);
                            }
                            if (result.ScriptAdd1 != null)
                            {
                                result.ScriptAdd1 += mibeDexFormat.FormatLineBreak(1);
                                z_x_AddScripts.Add(result.ScriptAdd1);
                            }
                            if (result.ScriptDrop2 != null)
                            {
                                result.ScriptDrop2 += mibeDexFormat.FormatLineBreak(1);
                                z_y_DropScripts.Add(result.ScriptDrop2);
                            }
                            if (result.ScriptAdd2 != null)
                            {
                                result.ScriptAdd2 += mibeDexFormat.FormatLineBreak(1);
                                z_y_AddScripts.Add(result.ScriptAdd2);
                            }
                            // SyncResult is recorded only for pairs with a non-empty result.
                            pair.SyncResult = result;
                        }
                    }
                }
                // The left drop bucket becomes one mibeDexSyncEntityExt holding the joined left
                // drop log at DropSequence. WrapSyncScript, which takes the entity by ref, then
                // applies the drop batch, LeftBatchDelimiter, the left transaction start and the
                // drop-phase transaction end.
                if (z_x_DropScripts.Count != 0)
                {
                    scriptMergedObjects = new mibeDexSyncEntityExt(
                        z_x_DropScripts, x_ActionDrop, setting.DropSequence);
                    WrapSyncScript(ref scriptMergedObjects, 
                        setting.DropBatch, 
                        LeftBatchDelimiter,
						setting.TransactionStart(SchemaDatabaseSide.Left),
                        setting.TransactionEnd(mibeDexSynchronizeScriptType.DropScript));
                    x_DropScripts.Add(scriptMergedObjects);
                }
                // The left add bucket follows the same steps, using AddSequence, the add batch and
                // the add-phase transaction end.
                if (z_x_AddScripts.Count != 0)
                {
                    scriptMergedObjects = new mibeDexSyncEntityExt(
                        z_x_AddScripts, x_ActionAdd, setting.AddSequence);
                    WrapSyncScript(ref scriptMergedObjects, 
                        setting.AddBatch, 
                        LeftBatchDelimiter,
						setting.TransactionStart(SchemaDatabaseSide.Left),
                        setting.TransactionEnd(mibeDexSynchronizeScriptType.AddScript));
                    x_AddScripts.Add(scriptMergedObjects);
                }
                // The right buckets mirror the left ones, using RightBatchDelimiter and
                // SchemaDatabaseSide.Right for the transaction start.
                if (z_y_DropScripts.Count != 0)
                {
                    scriptMergedObjects = new mibeDexSyncEntityExt(
                        z_y_DropScripts, y_ActionDrop, setting.DropSequence);
                    WrapSyncScript(ref scriptMergedObjects, 
                        setting.DropBatch, 
                        RightBatchDelimiter,
						setting.TransactionStart(SchemaDatabaseSide.Right),
                        setting.TransactionEnd(mibeDexSynchronizeScriptType.DropScript));
                    y_DropScripts.Add(scriptMergedObjects);
                }
                if (z_y_AddScripts.Count != 0)
                {
                    scriptMergedObjects = new mibeDexSyncEntityExt(
                        z_y_AddScripts, y_ActionAdd, setting.AddSequence);
                    WrapSyncScript(ref scriptMergedObjects, 
                        setting.AddBatch, 
                        RightBatchDelimiter,
						setting.TransactionStart(SchemaDatabaseSide.Right),
						setting.TransactionEnd(mibeDexSynchronizeScriptType.AddScript));
                    y_AddScripts.Add(scriptMergedObjects);
                }
                // The warnings are filed once for the whole category, at DropSequence, and only if
                // some pair contributed warning text.
                if (x_Warning != "")
                    x_Warnings.Add(new mibeDexSyncEntity(x_Warning, setting.DropSequence));
                if (y_Warning != "")
                    y_Warnings.Add(new mibeDexSyncEntity(y_Warning, setting.DropSequence));
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                // Every category below uses the shared key errSCSyncObject, so these failures are
                // not told apart by key.
                SchemaDataException sdx = new SchemaDataException("errSCSyncObject", ex);
                throw sdx;
            }
        }

		#endregion Sync() : Permissions

		#region Sync() : Members

        /// <summary>
        /// Collects membership changes for one role pair and merges them into at most one drop
        /// entry and one add entry per side. No category bit is checked and no verbose event is
        /// raised here.
        /// </summary>
        private void SyncRoleMembers(RolePair rolePair, EntityPairCollection colPairObjects)
        {
            mibeDexSyncResult result;
            mibeDexSyncSetting setting;
            string x_ActionDrop, x_ActionAdd, y_ActionDrop, y_ActionAdd, x_Warning, y_Warning;

            x_ActionDrop = x_ActionAdd = y_ActionDrop = y_ActionAdd = x_Warning = y_Warning = "";

            if (colPairObjects == null)
                return;
            if (colPairObjects.Count == 0)
                return;
            try
            {
                // This setting is built from LeftBatchDelimiter and RightBatchDelimiter, where the
                // other categories pass leftBatch and rightBatch.
                setting = new mibeDexSyncSetting(ObjectType.Member, LeftBatchDelimiter, RightBatchDelimiter, schemaOptions, this.compareSql2005OrHigher);

                mibeDexCollection z_x_DropScripts, z_x_AddScripts, z_y_DropScripts, z_y_AddScripts;

                z_x_DropScripts = new mibeDexCollection();
                z_x_AddScripts = new mibeDexCollection();
                z_y_DropScripts = new mibeDexCollection();
                z_y_AddScripts = new mibeDexCollection();

                foreach (EntityPair pair in colPairObjects)
                {
                    if (Sync(pair))
                    {
                        // SyncRoleMember receives the owning rolePair and the two delimiters only.
                        // No schema options or compatibility levels are passed.
                        result = mibeDexSyncSingleObject.SyncRoleMember(pair, rolePair, LeftBatchDelimiter, RightBatchDelimiter);
                        if (!result.IsEmpty)
                        {
                            x_ActionDrop += result.LogDrop1;
                            x_ActionAdd += result.LogAdd1;
                            y_ActionDrop += result.LogDrop2;
                            y_ActionAdd += result.LogAdd2;
                            x_Warning += result.Warning1;
                            y_Warning += result.Warning2;
                            // Here the result is stored on the pair before its chunks are
                            // bucketed. Unlike permissions, no line break is appended to the
                            // chunks.
                            pair.SyncResult = result;
                            if (result.ScriptDrop1 != null)
                                z_x_DropScripts.Add(result.ScriptDrop1);
                            if (result.ScriptAdd1 != null)
                                z_x_AddScripts.Add(result.ScriptAdd1);
                            if (result.ScriptDrop2 != null)
                                z_y_DropScripts.Add(result.ScriptDrop2);
                            if (result.ScriptAdd2 != null)
                                z_y_AddScripts.Add(result.ScriptAdd2);
                        }
                    }
                }
                // The merged entries get rank 0, an empty name and false as their last argument,
                // and WrapSyncScript is not called. The member scripts are therefore filed without
                // batch or transaction wrapping at this point.
                if (z_x_DropScripts.Count != 0)
                    x_DropScripts.Add(new mibeDexSyncEntityExt(z_x_DropScripts, x_ActionDrop, setting.DropSequence, 0, "", false));
                if (z_x_AddScripts.Count != 0)
                    x_AddScripts.Add(new mibeDexSyncEntityExt(z_x_AddScripts, x_ActionAdd, setting.AddSequence, 0, "", false));
                if (z_y_DropScripts.Count != 0)
                    y_DropScripts.Add(new mibeDexSyncEntityExt(z_y_DropScripts, y_ActionDrop, setting.DropSequence, 0, "", false));
                if (z_y_AddScripts.Count != 0)
                    y_AddScripts.Add(new mibeDexSyncEntityExt(z_y_AddScripts, y_ActionAdd, setting.AddSequence, 0, "", false));
                if (x_Warning != "")
                    x_Warnings.Add(new mibeDexSyncEntity(x_Warning, setting.DropSequence));
                if (y_Warning != "")
                    y_Warnings.Add(new mibeDexSyncEntity(y_Warning, setting.DropSequence));
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                SchemaDataException sdx = new SchemaDataException("errSCSyncObject", ex);
                throw sdx;
            }
        }

		#endregion Sync() : Members

		#region Sync() : FullTextCatalogs

        /// <summary>
        /// Files the scripts of each full-text catalog pair as separate entries, labelled with the
        /// catalog names. Nothing is merged across catalogs.
        /// </summary>
        private void SyncFullTextCatalog()
        {
            // The catalog bit in schemaObjects gates this method and also SyncFullTextDatabase.
            if ((schemaObjects & (long)ObjectType.FullTextCatalog) == 0)
                return;
            if (ftCatalogPairs == null)
                return;
            if (ftCatalogPairs.Count == 0)
                return;

            mibeDexSyncResult result;
            mibeDexSyncSetting setting;

            try
            {
                if ((schemaOptions & OptionFlags.Verbose) != 0)
                    OnObjectEvent("SchemaSyncCategory", "full-text catalogs");

                // The setting provides the DropSequence, the AddSequence and the InMainTransaction
                // flag used by every catalog entry.
                setting = new mibeDexSyncSetting(ObjectType.FullTextCatalog, LeftBatchDelimiter, RightBatchDelimiter, schemaOptions, this.compareSql2005OrHigher);
                foreach (CatalogPair ftCatalogPair in ftCatalogPairs)
                {
                    if (Sync(ftCatalogPair))
                    {
                        result = mibeDexSyncSingleObject.SyncFTCatalog(ftCatalogPair, schemaOptions, LeftBatchDelimiter, RightBatchDelimiter, this.leftCompatibility, this.rightCompatibility);
                        if (!result.IsEmpty)
                        {
                            // Fresh buckets are created for each catalog, so each catalog yields
                            // up to four entries of its own rather than adding to one shared
                            // entry.
                            mibeDexCollection z_x_DropScripts, z_x_AddScripts, z_y_DropScripts, z_y_AddScripts;

                            z_x_DropScripts = new mibeDexCollection();
                            z_y_DropScripts = new mibeDexCollection();
                            z_x_AddScripts = new mibeDexCollection();
                            z_y_AddScripts = new mibeDexCollection();

                            ftCatalogPair.SyncResult = result;
                            if (result.ScriptDrop1 != null)
                                z_x_DropScripts.Add(result.ScriptDrop1);
                            if (result.ScriptAdd1 != null)
                                z_x_AddScripts.Add(result.ScriptAdd1);
                            if (result.ScriptDrop2 != null)
                                z_y_DropScripts.Add(result.ScriptDrop2);
                            if (result.ScriptAdd2 != null)
                                z_y_AddScripts.Add(result.ScriptAdd2);
                            // Entry names cross over between the sides. For a pair with left
                            // catalog A and right catalog B, the x drop is named A, the x add B,
                            // the y drop B and the y add A. Each entry keeps the log text of its
                            // own result member.
                            if (z_x_DropScripts.Count != 0)
                                x_DropScripts.Add(new mibeDexSyncEntityExt(
                                    z_x_DropScripts, result.LogDrop1, setting.DropSequence, 
                                    0, ftCatalogPair.LeftEntity.FullName, setting.InMainTransaction));
                            if (z_x_AddScripts.Count != 0)
                                x_AddScripts.Add(new mibeDexSyncEntityExt(
                                    z_x_AddScripts, result.LogAdd1, setting.AddSequence,
                                    0, ftCatalogPair.RightEntity.FullName, setting.InMainTransaction));
                            if (z_y_DropScripts.Count != 0)
                                y_DropScripts.Add(new mibeDexSyncEntityExt(
                                    z_y_DropScripts, result.LogDrop2, setting.DropSequence,
                                    0, ftCatalogPair.RightEntity.FullName, setting.InMainTransaction));
                            if (z_y_AddScripts.Count != 0)
                                y_AddScripts.Add(new mibeDexSyncEntityExt(
                                    z_y_AddScripts, result.LogAdd2, setting.AddSequence,
                                    0, ftCatalogPair.LeftEntity.FullName, setting.InMainTransaction));

                            // Warnings are filed per catalog at DropSequence, unlike permissions,
                            // which combine them into one entry.
                            if (result.Warning1 != "")
                                x_Warnings.Add(new mibeDexSyncEntity(result.Warning1, setting.DropSequence));
                            if (result.Warning2 != "")
                                y_Warnings.Add(new mibeDexSyncEntity(result.Warning2, setting.DropSequence));
                        }
                    }
                }
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                SchemaDataException sdx = new SchemaDataException("errSCSyncObject", ex);
                throw sdx;
            }
        }

        /// <summary>
        /// Compares the database-level full-text setting once, using the two database objects
        /// rather than a pair collection. No Sync check applies here, and the same catalog bit as
        /// SyncFullTextCatalog gates it.
        /// </summary>
        private void SyncFullTextDatabase()
        {
            if ((schemaObjects & (long)ObjectType.FullTextCatalog) == 0)
                return;
            
            mibeDexSyncResult result;
            mibeDexSyncSetting setting;
            
            try
            {
                string leftDatabaseName, rightDatabaseName;

                if ((schemaOptions & OptionFlags.Verbose) != 0)
                    OnObjectEvent("SchemaSyncCategory", "database full-text indexing");
                // The names default to empty, so a missing database gives an entry with an empty
                // name instead of a null dereference.
                leftDatabaseName = string.Empty;
                rightDatabaseName = string.Empty;
                if (this.leftDatabase != null)
                    leftDatabaseName = this.leftDatabase.Name;
                if (this.rightDatabase != null)
                    rightDatabaseName = this.rightDatabase.Name;
                setting = new mibeDexSyncSetting(ObjectType.FullTextCatalog, LeftBatchDelimiter, RightBatchDelimiter, schemaOptions, this.compareSql2005OrHigher);

                mibeDexCollection z_x_DropScripts, z_x_AddScripts, z_y_DropScripts, z_y_AddScripts;

                z_x_DropScripts = new mibeDexCollection();
                z_y_DropScripts = new mibeDexCollection();
                z_x_AddScripts = new mibeDexCollection();
                z_y_AddScripts = new mibeDexCollection();

                // The result is not tested with IsEmpty. Each of the four script members is
                // checked on its own instead, and only non-null ones create entries.
                result = mibeDexSyncSingleObject.SyncFTDatabase(this.leftDatabase, this.rightDatabase, schemaOptions, 
                    this.LeftBatchDelimiter, this.RightBatchDelimiter, "", "", "", "", "", "", this.leftCompatibility, this.rightCompatibility);
                if (result.ScriptDrop1 != null)
                    z_x_DropScripts.Add(result.ScriptDrop1);
                if (result.ScriptAdd1 != null)
                    z_x_AddScripts.Add(result.ScriptAdd1);
                if (result.ScriptDrop2 != null)
                    z_y_DropScripts.Add(result.ScriptDrop2);
                if (result.ScriptAdd2 != null)
                    z_y_AddScripts.Add(result.ScriptAdd2);
                // The drop entries sit one step above DropSequence and the add entries one step
                // below AddSequence. If DropSequence were 10 and AddSequence 20, these entries
                // would take 11 and 19, while catalog entries take 10 and 20.
                if (z_x_DropScripts.Count != 0)
                    x_DropScripts.Add(new mibeDexSyncEntityExt(
                        z_x_DropScripts, result.LogDrop1, setting.DropSequence + 1, 0,
                        leftDatabaseName, setting.InMainTransaction));
                if (z_x_AddScripts.Count != 0)
                    x_AddScripts.Add(new mibeDexSyncEntityExt(
                        z_x_AddScripts, result.LogAdd1, setting.AddSequence - 1, 0,
                        rightDatabaseName, setting.InMainTransaction));
                if (z_y_DropScripts.Count != 0)
                    y_DropScripts.Add(new mibeDexSyncEntityExt(
                        z_y_DropScripts, result.LogDrop2, setting.DropSequence + 1, 0,
                        rightDatabaseName, setting.InMainTransaction));
                if (z_y_AddScripts.Count != 0)
                    y_AddScripts.Add(new mibeDexSyncEntityExt(
                        z_y_AddScripts, result.LogAdd2, setting.AddSequence - 1, 0,
                        leftDatabaseName, setting.InMainTransaction));

                // Warnings take DropSequence - 1, which would be 9 in the example above, one below
                // the catalog warnings.
                if (result.Warning1 != "")
                    x_Warnings.Add(new mibeDexSyncEntity(result.Warning1, setting.DropSequence - 1));
                if (result.Warning2 != "")
                    y_Warnings.Add(new mibeDexSyncEntity(result.Warning2, setting.DropSequence - 1));
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                SchemaDataException sdx = new SchemaDataException("errSCSyncObject", ex);
                throw sdx;
            }
        }

        /// <summary>
        /// Files the scripts for a single full-text index pair. SyncFTIndex also returns dependent
        /// scripts, and these are filed as separate add entries later in the add order.
        /// </summary>
        private void SyncFullTextIndexes(FullTextIndexPair ftIndexPair)
        {
            mibeDexSyncResult result;
            mibeDexSyncSetting setting;
            mibeDexCollection deleteCol, rightDeleteCol, addCol, rightAddCol, depAddCol, rightDepAddCol;
            // SyncFTIndex fills these two lists with dependent chunks: depScript1 for the left
            // side and depScript2 for the right.
            List<mibeDexScriptChunk> depScript1 = new List<mibeDexScriptChunk>(), depScript2 = new List<mibeDexScriptChunk>();
            // The bitmap strings are filled by ref and become the log text of the dependent add
            // entries.
            string x_bitmap = string.Empty;
            string y_bitmap = string.Empty;

            if ((schemaObjects & (long)ObjectType.FullTextIndex) == 0)
                return;
            if (ftIndexPair == null)
                return;
            // Sync is called outside the try block, so an exception it throws here escapes without
            // the errSCSyncObject wrapping.
            if (!Sync(ftIndexPair))
                return;
            try
            {
                setting = new mibeDexSyncSetting(ObjectType.FullTextIndex, leftBatch, rightBatch, schemaOptions, this.compareSql2005OrHigher);
                deleteCol = new mibeDexCollection();
                rightDeleteCol = new mibeDexCollection();
                addCol = new mibeDexCollection();
                rightAddCol = new mibeDexCollection();
                depAddCol = new mibeDexCollection();
                rightDepAddCol = new mibeDexCollection();
                result = mibeDexSyncSingleObject.SyncFTIndex(ftIndexPair, schemaOptions, LeftBatchDelimiter, RightBatchDelimiter, depScript1, depScript2, ref x_bitmap, ref y_bitmap,
                    leftCompatibility, rightCompatibility);
                if (result.ScriptDrop1 != null)
                    deleteCol.Add(result.ScriptDrop1);
                if (result.ScriptAdd1 != null)
                    addCol.Add(result.ScriptAdd1);
                if (result.ScriptDrop2 != null)
                    rightDeleteCol.Add(result.ScriptDrop2);
                if (result.ScriptAdd2 != null)
                    rightAddCol.Add(result.ScriptAdd2);
                // The dependent chunks are copied into mibeDexCollection instances, because the
                // entity constructor takes that type rather than a List.
                foreach (mibeDexScriptChunk depScript in depScript1)
                {
                    depAddCol.Add(depScript);
                }
                foreach (mibeDexScriptChunk depScript in depScript2)
                {
                    rightDepAddCol.Add(depScript);
                }
                // The naming crosses over as for catalogs: the left drop is named after the left
                // entity and the left add after the right entity, with the mirror image on the
                // right side.
                if (deleteCol.Count != 0)
                    x_DropScripts.Add(new mibeDexSyncEntityExt(deleteCol, result.LogDrop1, setting.DropSequence, 0,
                        mibeDexFormat.FullName(ftIndexPair.LeftEntity), setting.InMainTransaction));
                if (addCol.Count != 0)
                    x_AddScripts.Add(new mibeDexSyncEntityExt(addCol, result.LogAdd1, setting.AddSequence, 0,
                        mibeDexFormat.FullName(ftIndexPair.RightEntity), setting.InMainTransaction));
                // The dependent add entry goes at AddSequence + 5; with AddSequence 20 it would
                // sit at 25, after the index add at 20. It is named after the left entity and uses
                // x_bitmap as its log.
                if (depAddCol.Count != 0)
                    x_AddScripts.Add(new mibeDexSyncEntityExt(depAddCol, x_bitmap, setting.AddSequence + 5, 0,
                        mibeDexFormat.FullName(ftIndexPair.LeftEntity), setting.InMainTransaction));
                if (rightDeleteCol.Count != 0)
                    y_DropScripts.Add(new mibeDexSyncEntityExt(rightDeleteCol, result.LogDrop2, setting.DropSequence, 0,
                        mibeDexFormat.FullName(ftIndexPair.RightEntity), setting.InMainTransaction));
                if (rightAddCol.Count != 0)
                    y_AddScripts.Add(new mibeDexSyncEntityExt(rightAddCol, result.LogAdd2, setting.AddSequence, 0,
                        mibeDexFormat.FullName(ftIndexPair.LeftEntity), setting.InMainTransaction));
                // The right-side dependent entry is also placed at AddSequence + 5, uses y_bitmap
                // and is named after the right entity.
                if (rightDepAddCol.Count != 0)
                    y_AddScripts.Add(new mibeDexSyncEntityExt(rightDepAddCol, y_bitmap, setting.AddSequence + 5, 0,
                        mibeDexFormat.FullName(ftIndexPair.RightEntity), setting.InMainTransaction));
                if (result.Warning1 != "")
                    x_Warnings.Add(new mibeDexSyncEntity(result.Warning1, setting.DropSequence));
                if (result.Warning2 != "")
                    y_Warnings.Add(new mibeDexSyncEntity(result.Warning2, setting.DropSequence));
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                SchemaDataException sdx = new SchemaDataException("errSCSyncObject", ex);
                throw sdx;
            }
        }
		#endregion Sync() : FullTextCatalogs

		#region Sync() : TableDependencies

		#region SyncColumns()

        /// <summary>
        /// Files the scripts for each column pair that Sync accepts, through AddToSyncCollection
        /// with each column's dependency rank.
        /// </summary>
        private void SyncColumns(TablePair tablePair, EntityPairCollection columnPairs)
        {
            if (columnPairs == null)
                return;
            if (columnPairs.Count == 0)
                return;

            mibeDexSyncResult result;
            mibeDexSyncSetting setting = new mibeDexSyncSetting(ObjectType.Column, this.leftBatch, this.rightBatch, this.schemaOptions, this.compareSql2005OrHigher);

            try
            {
                foreach (EntityPair pair in columnPairs)
                {
                    if (Sync(pair))
                    {
                        // Columns get empty transaction-end strings, in the same way as roles and
                        // users.
                        result = mibeDexSyncSingleObject.SyncColumn(pair,
                            this.schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter, 
                            string.Empty, string.Empty, string.Empty, string.Empty, 
                            string.Empty, string.Empty, 
                            this.leftCompatibility, this.rightCompatibility);

                        if (!result.IsEmpty)
                        {
                            int leftDependencyRank = 0;
                            int rightDependencyRank = 0;

                            // The entities are cast to Column to read DependencyRank. A non-Column
                            // entity would throw InvalidCastException, which the general handler
                            // wraps as errSCSyncColumn.
                            if (pair.LeftEntity != null)
                                leftDependencyRank = ((Column)pair.LeftEntity).DependencyRank;
                            if (pair.RightEntity != null)
                                rightDependencyRank = ((Column)pair.RightEntity).DependencyRank;
							
							AddToSyncCollection(pair, pair.LeftEntity, pair.RightEntity, 
								leftDependencyRank, rightDependencyRank, result, setting, false);
                        }
                    }
                }
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                SchemaDataException sdx = new SchemaDataException("errSCSyncColumn", ex);
                throw sdx;
            }
        }
		#endregion SyncColumns()

		#region SyncCheckConstraints()

        /// <summary>
        /// Files the scripts for each check constraint pair. It uses SyncDependantObjects, which is
        /// shared with default constraints; the two methods differ only in object type, entity cast
        /// and error key.
        /// </summary>
        private void SyncCheckConstraints(TablePair tablePair, EntityPairCollection CheckConstraintPairs)
        {
            if (CheckConstraintPairs == null)
                return;
            if (CheckConstraintPairs.Count == 0)
                return;

            mibeDexSyncResult result;
            mibeDexSyncSetting setting = new mibeDexSyncSetting(ObjectType.CheckConstraint, this.leftBatch, this.rightBatch, this.schemaOptions, this.compareSql2005OrHigher);

            try
            {
                foreach (EntityPair CheckConstraintPair in CheckConstraintPairs)
                {
                    if (Sync(CheckConstraintPair))
                    {
                        result = mibeDexSyncSingleObject.SyncDependantObjects(CheckConstraintPair,
                            this.schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter, 
                            string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
                            this.leftCompatibility, this.rightCompatibility);

                        if (!result.IsEmpty)
                        {
                            int leftDependencyRank = 0;
                            int rightDependencyRank = 0;

                            // The cast to CheckConstraint is what exposes DependencyRank. A
                            // missing side keeps rank 0.
                            if (CheckConstraintPair.LeftEntity != null)
                                leftDependencyRank = ((CheckConstraint)CheckConstraintPair.LeftEntity).DependencyRank;
                            if (CheckConstraintPair.RightEntity != null)
                                rightDependencyRank = ((CheckConstraint)CheckConstraintPair.RightEntity).DependencyRank;
							
							AddToSyncCollection(CheckConstraintPair, CheckConstraintPair.LeftEntity, CheckConstraintPair.RightEntity, 
								leftDependencyRank, rightDependencyRank, result, setting, false);
                        }
                    }
                }
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                // Non-schema exceptions are wrapped with errSCSyncCheck.
                SchemaDataException sdx = new SchemaDataException("errSCSyncCheck", ex);
                throw sdx;
            }
        }
		#endregion SyncCheckConstraints()

		#region SyncDefaultConstraints()

        /// <summary>
        /// Files the scripts for each default constraint pair, using the same SyncDependantObjects
        /// path as check constraints, with ObjectType.DefaultConstraint for the setting.
        /// </summary>
        private void SyncDefaultConstraints(TablePair tablePair, EntityPairCollection DefaultConstraintPairs)
        {
            if (DefaultConstraintPairs == null)
                return;
            if (DefaultConstraintPairs.Count == 0)
                return;

            mibeDexSyncResult result;
            mibeDexSyncSetting setting = new mibeDexSyncSetting(ObjectType.DefaultConstraint, this.leftBatch, this.rightBatch, this.schemaOptions, this.compareSql2005OrHigher);

            try
            {
                foreach (EntityPair DefaultConstraintPair in DefaultConstraintPairs)
                {
                    if (Sync(DefaultConstraintPair))
                    {
                        result = mibeDexSyncSingleObject.SyncDependantObjects(DefaultConstraintPair,
                            this.schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter, 
                            string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
                            this.leftCompatibility, this.rightCompatibility);

                        if (!result.IsEmpty)
                        {
                            int leftDependencyRank = 0;
                            int rightDependencyRank = 0;

                            // The entities are cast to DefaultConstraint to read DependencyRank. A
                            // side without an entity keeps 0.
                            if (DefaultConstraintPair.LeftEntity != null)
                                leftDependencyRank = ((DefaultConstraint)DefaultConstraintPair.LeftEntity).DependencyRank;
                            if (DefaultConstraintPair.RightEntity != null)
                                rightDependencyRank = ((DefaultConstraint)DefaultConstraintPair.RightEntity).DependencyRank;
							
							AddToSyncCollection(DefaultConstraintPair, DefaultConstraintPair.LeftEntity, DefaultConstraintPair.RightEntity, 
								leftDependencyRank, rightDependencyRank, result, setting, false);
                        }
                    }
                }
            }
            catch (SchemaDataException sdx)
            {
                throw sdx;
            }
            catch (Exception ex)
            {
                // Non-schema exceptions are wrapped with errSCSyncDefaultConst.
                SchemaDataException sdx = new SchemaDataException("errSCSyncDefaultConst", ex);
                throw sdx;
            }
        }
		#endregion SyncDefaultConstraints()

		#endregion Sync() : TableDependencies
    }
}
