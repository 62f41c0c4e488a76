/*
 * Builds the synchronization scripts, log text and operator warnings for a compared pair of
 * full-text database settings, full-text catalogs, full-text indexes, Service Broker message types
 * or contracts. Each public method fills a new mibeDexSyncResult. Its "1" members change the left
 * side toward the right: they drop left objects and script right-side definitions with batch1 and
 * the left compatibility. The "2" members do the reverse. Index handling runs one helper per
 * direction, and sends column and property changes to caller-owned alter lists and by-reference
 * log strings instead of the result. The three full-text methods wrap unexpected exceptions in a
 * SchemaDataException keyed "errSCSyncObject".
 */
using System;
using System.IO;
using System.Collections.Generic;

using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using mibeDex.Licensing;

namespace mibeDex.SchemaCompare
{
    internal sealed partial class mibeDexSyncSingleObject
    {
        /// <summary>
        /// Compares only IsFulltextEnabled on the two databases and emits enable or disable
        /// scripts, logs and warnings for whichever side has to change. The result stays empty when
        /// neither database exists or both flags are equal.
        /// </summary>
        internal static mibeDexSyncResult SyncFTDatabase(Database leftDb, Database rightDb, Int64 options, string batch1,  string batch2,
            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2,
            SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
        {
            // Returned unchanged when no branch below produces a script, so callers get an empty
            // result rather than null.
            mibeDexSyncResult syncResult = new mibeDexSyncResult();

            // Reused for each chunk built below; each result member keeps its own chunk instance.
            mibeDexScriptChunk script = null;
            string sEnableFulltext, sDisableFulltext;
            // Template for a warning on the side that receives a script; {0} is filled with
            // "enable" or "disable" to match that script.
            string sFTWarningEnable = "Full-text search service must be running on the target Sql Server in order to {0} the database for full-text indexing." + mibeDexFormat.FormatLineBreak(1);
            try
            {
                // The DATABASEPROPERTY guard makes the script skip sp_fulltext_database when
                // full-text is already enabled, so running the batch again does not call the
                // procedure a second time.
                sEnableFulltext = @"if (select DATABASEPROPERTY(DB_NAME(), N'IsFullTextEnabled')) <> 1 " + mibeDexFormat.FormatLineBreak(1) +
                        "exec sp_fulltext_database N'enable'";

                // Mirror of the enable script: it calls sp_fulltext_database 'disable' only while
                // the property still reads 1.
                sDisableFulltext = @"if (select DATABASEPROPERTY(DB_NAME(), N'IsFullTextEnabled')) = 1 " + mibeDexFormat.FormatLineBreak(1) +
                    "exec sp_fulltext_database N'disable'";


                // Nothing to compare, so the empty result is returned before any script is built.
                if (leftDb == null && rightDb == null)
                    return syncResult;

                // Only the left database exists, so the "2" set can only receive an enable script,
                // and only when the left database has full-text turned on. Otherwise the result
                // stays empty.
                if (leftDb != null && rightDb == null)
                {
                    // The log text is formed by replacing "%s" in the constant with the left
                    // database's full name, followed by one line break.
                    if (leftDb.IsFulltextEnabled)
                    {
                        script = new mibeDexScriptChunk();
                        script.AppendChunk(sEnableFulltext, mibeDexFormat.FormatBatchSep1LB(batch1));
                        syncResult.ScriptAdd2 = script;
                        syncResult.LogAdd2 = mibeDexSyncScriptLogConst.ENABLE_DATABASE_FULLTEXT.Replace("%s", leftDb.FullName) + mibeDexFormat.FormatLineBreak(1);
                        syncResult.Warning2 = string.Format(sFTWarningEnable, "enable");
                    }
                }
                else if (leftDb == null && rightDb != null)
                {
                    // Mirror case: only the right database exists, and an enable script goes to
                    // the "1" set when the right database is full-text enabled.
                    if (rightDb.IsFulltextEnabled)
                    {
                        script = new mibeDexScriptChunk();
                        script.AppendChunk(sEnableFulltext, mibeDexFormat.FormatBatchSep1LB(batch2));
                        syncResult.ScriptAdd1 = script;
                        syncResult.LogAdd1 = mibeDexSyncScriptLogConst.ENABLE_DATABASE_FULLTEXT.Replace("%s", rightDb.FullName) + mibeDexFormat.FormatLineBreak(1);
                        syncResult.Warning1 = string.Format(sFTWarningEnable, "enable");
                    }
                }
                else // if leftDb != null && rightDb != null
                {
                    // Both databases exist, and scripts are produced only when the flags differ.
                    // Example: left enabled and right disabled gives ScriptDrop1 = disable for the
                    // left and ScriptAdd2 = enable for the right, each with its own log and
                    // warning.
                    if (leftDb.IsFulltextEnabled != rightDb.IsFulltextEnabled)
                    {
                        if (leftDb.IsFulltextEnabled)
                        {
                            // The disable script is stored as the drop member and the enable
                            // script as the add member, so the caller's drop/add ordering decides
                            // where each one lands.
                            script = new mibeDexScriptChunk();
                            script.AppendChunk(sDisableFulltext, mibeDexFormat.FormatBatchSep1LB(batch1));
                            syncResult.ScriptDrop1 = script;
                            syncResult.LogDrop1 = mibeDexSyncScriptLogConst.DISABLE_DATABASE_FULLTEXT.Replace("%s", leftDb.FullName) + mibeDexFormat.FormatLineBreak(1);                            
                            syncResult.Warning1 = string.Format(sFTWarningEnable, "disable");

                            script = new mibeDexScriptChunk();
                            script.AppendChunk(sEnableFulltext, mibeDexFormat.FormatBatchSep1LB(batch2));
                            syncResult.ScriptAdd2 = script;
                            syncResult.LogAdd2 = mibeDexSyncScriptLogConst.ENABLE_DATABASE_FULLTEXT.Replace("%s", rightDb.FullName) + mibeDexFormat.FormatLineBreak(1);
                            syncResult.Warning2 = string.Format(sFTWarningEnable, "enable");
                        }
                        else
                        {
                            // The left database is disabled and the right is enabled, so the left
                            // side gets the enable script and the right side gets the disable
                            // script.
                            script = new mibeDexScriptChunk();
                            script.AppendChunk(sEnableFulltext, mibeDexFormat.FormatBatchSep1LB(batch1));
                            syncResult.ScriptAdd1 = script;
                            syncResult.LogAdd1 = mibeDexSyncScriptLogConst.ENABLE_DATABASE_FULLTEXT.Replace("%s", leftDb.FullName) + mibeDexFormat.FormatLineBreak(1);
                            syncResult.Warning1 = string.Format(sFTWarningEnable, "enable");

                            script = new mibeDexScriptChunk();
                            script.AppendChunk(sDisableFulltext, mibeDexFormat.FormatBatchSep1LB(batch2));
                            syncResult.ScriptDrop2 = script;
                            syncResult.LogDrop2 = mibeDexSyncScriptLogConst.DISABLE_DATABASE_FULLTEXT.Replace("%s", rightDb.FullName) + mibeDexFormat.FormatLineBreak(1);
                            syncResult.Warning2 = string.Format(sFTWarningEnable, "disable");
                        }
                    }
                }

                // At most one add or drop member per side is set here, and the matching Warning
                // member is set with it.
                return syncResult;
            }
            catch (SchemaDataException sce)
            { throw sce; }
            catch (Exception e)
            {
                // Any non-SchemaDataException is wrapped with the resource key "errSCSyncObject"
                // and the original as inner exception. A SchemaDataException is rethrown by the
                // earlier catch, so it is not wrapped twice.
                SchemaDataException ex = new SchemaDataException("errSCSyncObject", e);
                throw ex;
            }
        }

        /// <summary>
        /// Turns the SyncAction1 and SyncAction2 bit flags of a catalog pair into drop, create and
        /// alter scripts, log lines and warnings. Each flag is tested independently, so one side
        /// can receive a drop, an add and alter scripts together.
        /// </summary>
        internal static mibeDexSyncResult SyncFTCatalog(CatalogPair catalogPair, Int64 options,  string batch1,  string batch2,
            SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
        {
            mibeDexSyncResult syncResult = new mibeDexSyncResult();
            string sLeftFTCatalogName, sRightFTCatalogName;

            // The three templates take the bracketed catalog name as {0}. The path template is
            // appended only when the created catalog has a non-empty path.
            string sWarningDrop = "Full-text indexing should be enabled on the target database in order to drop the full-text catalog {0}." + mibeDexFormat.FormatLineBreak(1);
            string sWarningAdd = "Full-text indexing should be enabled on the target database in order to create the full-text catalog {0}." + mibeDexFormat.FormatLineBreak(1);
            string sWarningAddPath = "Verify that the path on which the full-text catalog {0} will be created on the target database is valid." + mibeDexFormat.FormatLineBreak(1);
            try
            {
                // When both actions equal 16 or 0, the method returns an empty result without
                // touching either entity.
                if ((catalogPair.SyncAction1 == 16 || catalogPair.SyncAction1 == 0) && (catalogPair.SyncAction2 == 16 || catalogPair.SyncAction2 == 0))
                    return syncResult;                

                // Names default to empty when a side has no catalog, and are otherwise wrapped in
                // square brackets. For example, a catalog named Docs is logged as "[Docs]".
                sLeftFTCatalogName = "";
                sRightFTCatalogName = "";
                if (catalogPair.LeftEntity != null)
                {
                    sLeftFTCatalogName = "[" + catalogPair.LeftEntity.Name + "]";
                }
                if (catalogPair.RightEntity != null)
                {
                    sRightFTCatalogName = "[" + catalogPair.RightEntity.Name + "]";
                }

                // The drop bit on action 1 drops the left catalog with batch1 and the left
                // compatibility. The log line is appended, but Warning1 is assigned rather than
                // appended.
                if ((catalogPair.SyncAction1 & (int)mibeDexSynchronizeAction.SyncDrop) != 0)
                {
                    syncResult.ScriptDrop1 = mibeDexScriptObject.Script(catalogPair.LeftEntity, 1 /* Drop */, batch1, leftCompatibility,
                         FullTextCatalogScriptingOptions.DropFullTextCatalog);

                    syncResult.LogDrop1 = syncResult.LogDrop1 + string.Format(mibeDexSyncScriptLogConst.DROP_FULLTEXT_CATALOG, sLeftFTCatalogName) + mibeDexFormat.FormatLineBreak(1);
                    syncResult.Warning1 = string.Format(sWarningDrop, sLeftFTCatalogName);
                }

                // The add bit on action 1 scripts the right catalog's definition for the left
                // side. Because Warning1 is assigned here, it replaces the drop warning when both
                // bits are set.
                if ((catalogPair.SyncAction1 & (int)mibeDexSynchronizeAction.SyncAdd) != 0)
                {
                    syncResult.ScriptAdd1 = mibeDexScriptObject.Script(catalogPair.RightEntity, 2 /* Add */, batch1, leftCompatibility,
                                FullTextCatalogScriptingOptions.AddFullTextCatalog);

                    syncResult.LogAdd1 = syncResult.LogAdd1 + string.Format(mibeDexSyncScriptLogConst.ADD_FULLTEXT_CATALOG, sRightFTCatalogName) + mibeDexFormat.FormatLineBreak(1);
                    syncResult.Warning1 = string.Format(sWarningAdd, sRightFTCatalogName);
                    // A non-empty catalog path gets an extra warning, because the create script
                    // names a location that has to exist on the target server.
                    if (catalogPair.RightEntity.FullTextCatalogPath != "")
                        syncResult.Warning1 = syncResult.Warning1 + string.Format(sWarningAddPath, sRightFTCatalogName);
                }

                // The alter bit reads properties from both entities, so both sides must be
                // present. Accent sensitivity and default status are compared separately, and each
                // differing property appends its own script to ScriptAdd1. The log line is written
                // even when neither property differs.
                if ((catalogPair.SyncAction1 & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
                {
                    if (catalogPair.LeftEntity.IsAccentSensitive != catalogPair.RightEntity.IsAccentSensitive)
                        syncResult.ScriptAdd1 = syncResult.ScriptAdd1 + mibeDexScriptObject.Script(catalogPair.RightEntity, 2 /* Add */, batch1, leftCompatibility,
                                FullTextCatalogScriptingOptions.AlterFullTextCatalogAccentSensitivity);

                    if (catalogPair.LeftEntity.IsDefault != catalogPair.RightEntity.IsDefault)
                        syncResult.ScriptAdd1 = syncResult.ScriptAdd1 + mibeDexScriptObject.Script(catalogPair.RightEntity, 2 /* Add */, batch1, leftCompatibility,
                                FullTextCatalogScriptingOptions.AlterFullTextCatalogSetToDefault);

                    syncResult.LogAdd1 = syncResult.LogAdd1 + string.Format(mibeDexSyncScriptLogConst.ALTER_FULLTEXT_CATALOG, sLeftFTCatalogName) + mibeDexFormat.FormatLineBreak(1);
                }

                // Side 2 mirrors side 1: the right catalog is dropped with batch2 and the right
                // compatibility, and Warning2 is assigned.
                if ((catalogPair.SyncAction2 & (int)mibeDexSynchronizeAction.SyncDrop) != 0)
                {
                    syncResult.ScriptDrop2 = mibeDexScriptObject.Script(catalogPair.RightEntity, 1 /* Drop */, batch2, rightCompatibility,
                        FullTextCatalogScriptingOptions.DropFullTextCatalog);

                    syncResult.LogDrop2 = syncResult.LogDrop2 + string.Format(mibeDexSyncScriptLogConst.DROP_FULLTEXT_CATALOG, sRightFTCatalogName) + mibeDexFormat.FormatLineBreak(1);
                    syncResult.Warning2 = string.Format(sWarningDrop, sRightFTCatalogName);
                }

                // The left catalog's definition is created on the right side, with the same path
                // warning rule as side 1.
                if ((catalogPair.SyncAction2 & (int)mibeDexSynchronizeAction.SyncAdd) != 0)
                {
                    syncResult.ScriptAdd2 = mibeDexScriptObject.Script(catalogPair.LeftEntity, 2 /* Add */, batch2, rightCompatibility,
                            FullTextCatalogScriptingOptions.AddFullTextCatalog);
                    
                    syncResult.LogAdd2 = syncResult.LogAdd2 + string.Format(mibeDexSyncScriptLogConst.ADD_FULLTEXT_CATALOG, sLeftFTCatalogName) + mibeDexFormat.FormatLineBreak(1);
                    syncResult.Warning2 = string.Format(sWarningAdd, sLeftFTCatalogName);
                    if (catalogPair.LeftEntity.FullTextCatalogPath != "")
                        syncResult.Warning2 = syncResult.Warning2 + string.Format(sWarningAddPath, sLeftFTCatalogName);                           
                }

                // Alter for side 2 builds its scripts from the left catalog's properties, appends
                // them to ScriptAdd2, and logs under the right catalog's name.
                if ((catalogPair.SyncAction2 & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
                {
                    if (catalogPair.LeftEntity.IsAccentSensitive != catalogPair.RightEntity.IsAccentSensitive)
                        syncResult.ScriptAdd2 = syncResult.ScriptAdd2 + mibeDexScriptObject.Script(catalogPair.LeftEntity, 2 /* Add */, batch1, rightCompatibility,
                                FullTextCatalogScriptingOptions.AlterFullTextCatalogAccentSensitivity);
                    
                    if (catalogPair.LeftEntity.IsDefault != catalogPair.RightEntity.IsDefault)
                        syncResult.ScriptAdd2 = syncResult.ScriptAdd2 + mibeDexScriptObject.Script(catalogPair.LeftEntity, 2 /* Add */, batch1, rightCompatibility,
                                FullTextCatalogScriptingOptions.AlterFullTextCatalogSetToDefault);

                    syncResult.LogAdd2 = syncResult.LogAdd2 + string.Format(mibeDexSyncScriptLogConst.ALTER_FULLTEXT_CATALOG, sRightFTCatalogName) + mibeDexFormat.FormatLineBreak(1);
                }

                return syncResult;
            }
            catch (SchemaDataException sce)
            { throw sce; }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException("errSCSyncObject", e);
                throw ex;
            }
        }

        /// <summary>
        /// Produces one direction of a full-text index sync. Direction 1 treats the left index as
        /// its own (entity1), the right index as the source (entity2), and reads SyncAction1. Any
        /// other value swaps the two and reads SyncAction2. Whole-index drop and create scripts go
        /// into the result. Column and property changes are appended to the caller's alters list,
        /// and column log lines go to alterLogs.
        /// </summary>
        private static void SyncFTIndexInternal(FullTextIndexPair pair, int direction, mibeDexSyncResult result,
            string batch, SqlServerCompatibility compatibility, List<mibeDexScriptChunk> alters, ref string alterLogs)
        {
            // script1 becomes the result's add member and script2 its drop member. Both stay null
            // when their step does not run, and they are assigned that way at the end.
            mibeDexScriptChunk script1 = null;
            mibeDexScriptChunk script2 = null;

            FullTextIndex entity1, entity2;
            int nAction;
            string log1 = string.Empty;
            string log2 = string.Empty;
            // Collects every warning for this direction and replaces the direction's Warning
            // member at the end.
            string warning = "";

            // Only the value 1 selects left-as-own, so every other direction value behaves like 2.
            if (direction == 1)
            {
                entity1 = pair.LeftEntity;
                entity2 = pair.RightEntity;
                nAction = pair.SyncAction1;
            }
            else
            {
                entity1 = pair.RightEntity;
                entity2 = pair.LeftEntity;
                nAction = pair.SyncAction2;
            }

            // Either the drop bit or the FKDropAdd bit drops the own index. The log names the
            // parent table through FullNameB, not the index itself.
            if (((nAction & (int)mibeDexSynchronizeAction.SyncDrop) != 0) || ((nAction & (int)mibeDexSynchronizeAction.SyncFKDropAdd) != 0))
            {
                script2 = mibeDexScriptObject.Script(entity1, 2, batch, compatibility,
                        FullTextScriptingOptions.DropFullTextIndex);

                log2 += string.Format(mibeDexSyncScriptLogConst.DROP_FULLTEXT_INDEX, mibeDexFormat.FullNameB(entity1.Parent)) + mibeDexFormat.FormatLineBreak(1);
            }

            // The add bit creates the index from the source side's definition. It always warns
            // that full-text must be enabled, and adds a stop-list warning when a custom stop list
            // with a non-empty name is used.
            if ((nAction & (int)mibeDexSynchronizeAction.SyncAdd) != 0)
            {
                script1 = mibeDexScriptObject.Script(entity2, 2, batch, compatibility,
                        FullTextScriptingOptions.AddFullTextIndex);
                log1 = log1 + string.Format(mibeDexSyncScriptLogConst.ADD_FULLTEXT_INDEX, mibeDexFormat.FullNameB(entity2.Parent)) + mibeDexFormat.FormatLineBreak(1);

                warning = warning + string.Format("Full-text indexing should be enabled on the target database in order to create a full-text index on the table {0}.{1}", mibeDexFormat.FullNameB(entity2.Parent), mibeDexFormat.FormatLineBreak(1));
                if (entity2.StopListType == StopListType.CustomStopListUsed && entity2.CustomStopListName != string.Empty)
                    warning = warning + string.Format("Full-text index on the table {0} uses the stop list [{1}]. Verify that the stop list exists on the target database.{2}", mibeDexFormat.FullNameB(entity2.Parent), entity2.CustomStopListName, mibeDexFormat.FormatLineBreak(1));
            }
            else
            {
                // Without the add bit, the Replaced bit or bit 2048, when the drop bit is clear,
                // re-scripts the own index from entity1's definition. No column-level work is done
                // in that case.
                if ((((nAction & (int)mibeDexSynchronizeAction.SyncReplaced) != 0) || ((nAction & 2048) != 0)) &&
                    ((nAction & (int)mibeDexSynchronizeAction.SyncDrop) == 0))
                {
                    script1 = mibeDexScriptObject.Script(entity1, 2, batch, compatibility,
                             FullTextScriptingOptions.AddFullTextIndex);
                    log1 = log1 + string.Format(mibeDexSyncScriptLogConst.ADD_FULLTEXT_INDEX, mibeDexFormat.FullNameB(entity1.Parent)) + mibeDexFormat.FormatLineBreak(1);
                }
                else
                {
                    // Otherwise the index is patched column by column. This first pass queues
                    // every column drop before the second pass queues any add, so all drops come
                    // first in the alters list. A drop uses the own side's column, and every
                    // script targets entity1's index.
                    foreach (EntityPair colPair in pair.ColumnPairs)
                    {
                        if (direction == 1)
                        {
                            // A column flagged Alter is dropped here and re-added in the next
                            // loop. For example, column Title with Alter in SyncAction1 yields a
                            // drop of the left Title followed later by an add of the right Title.
                            if ((colPair.SyncAction1 & (int)mibeDexSynchronizeAction.SyncDrop) != 0 ||
                                (colPair.SyncAction1 & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
                            {
                                alters.Add(mibeDexScriptObject.Script(entity1, (FullTextIndexColumn)colPair.LeftEntity, 1 /* Drop */, batch, compatibility));
                                alterLogs = alterLogs + string.Format(mibeDexSyncScriptLogConst.DROP_FULLTEXT_INDEX_COLUMN, mibeDexFormat.FullNameB(entity1.Parent), colPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
                            }
                        }
                        else
                        {
                            if ((colPair.SyncAction2 & (int)mibeDexSynchronizeAction.SyncDrop) != 0 ||
                                (colPair.SyncAction2 & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
                            {
                                alters.Add(mibeDexScriptObject.Script(entity1, (FullTextIndexColumn)colPair.RightEntity, 1 /* Drop */, batch, compatibility));
                                alterLogs = alterLogs + string.Format(mibeDexSyncScriptLogConst.DROP_FULLTEXT_INDEX_COLUMN, mibeDexFormat.FullNameB(entity1.Parent), colPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
                            }
                        }
                    }

                    // Second pass: columns flagged Add or Alter are added from the other side's
                    // column definition onto entity1's index, and each one is logged in alterLogs.
                    foreach (EntityPair colPair in pair.ColumnPairs)
                    {
                        if (direction == 1)
                        {
                            if ((colPair.SyncAction1 & (int)mibeDexSynchronizeAction.SyncAdd) != 0 ||
                                (colPair.SyncAction1 & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
                            {
                                alters.Add(mibeDexScriptObject.Script(entity1, (FullTextIndexColumn)colPair.RightEntity, 2 /* Add */, batch, compatibility));
                                alterLogs = alterLogs + string.Format(mibeDexSyncScriptLogConst.ADD_FULLTEXT_INDEX_COLUMN, mibeDexFormat.FullNameB(entity1.Parent), colPair.RightEntity.Name) + mibeDexFormat.FormatLineBreak(1);
                            }
                        }
                        else
                        {
                            if ((colPair.SyncAction2 & (int)mibeDexSynchronizeAction.SyncAdd) != 0 ||
                                (colPair.SyncAction2 & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
                            {
                                alters.Add(mibeDexScriptObject.Script(entity1, (FullTextIndexColumn)colPair.LeftEntity, 2 /* Add */, batch, compatibility));
                                alterLogs = alterLogs + string.Format(mibeDexSyncScriptLogConst.ADD_FULLTEXT_INDEX_COLUMN, mibeDexFormat.FullNameB(entity1.Parent), colPair.LeftEntity.Name) + mibeDexFormat.FormatLineBreak(1);
                            }
                        }
                    }

                    // Bit 8388608 queues a change-tracking alter built from the source index. It
                    // is logged in log1, not alterLogs, under entity1's table.
                    if ((nAction & 8388608) != 0)
                    {
                        alters.Add(mibeDexScriptObject.Script(entity2, 2 /* Add */, batch, compatibility,
                                FullTextScriptingOptions.AlterFullTextIndexChangeTracking));

                        log1 = log1 + string.Format(mibeDexSyncScriptLogConst.CHANGE_TRACKING_FULLTEXT_INDEX, mibeDexFormat.FullNameB(entity1.Parent)) + mibeDexFormat.FormatLineBreak(1);
                    }

                    // Bit 16777216 queues an activation alter built from the source index. The log
                    // says activate or deactivate depending on the source's IsEnabled.
                    if ((nAction & 16777216) != 0)
                    {
                        alters.Add(mibeDexScriptObject.Script(entity2, 2 /* Add */, batch, compatibility,
                                FullTextScriptingOptions.AlterFullTextIndexWithActivation));

                        if (entity2.IsEnabled)
                            log1 = log1 + string.Format(mibeDexSyncScriptLogConst.ACTIVATE_FULLTEXT_INDEX, mibeDexFormat.FullNameB(entity1.Parent)) + mibeDexFormat.FormatLineBreak(1);
                        else
                            log1 = log1 + string.Format(mibeDexSyncScriptLogConst.DEACTIVATE_FULLTEXT_INDEX, mibeDexFormat.FullNameB(entity1.Parent)) + mibeDexFormat.FormatLineBreak(1);
                    }

                    // Bit 33554432 queues a stop-list alter from the source and repeats the custom
                    // stop-list warning. The three property checks are independent and run in this
                    // order after the column scripts.
                    if ((nAction & 33554432) != 0)
                    {
                        alters.Add(mibeDexScriptObject.Script(entity2, 2 /* Add */, batch, compatibility,
                                FullTextScriptingOptions.AlterFullTextIndexWithStoplist));

                        log1 = log1 + string.Format(mibeDexSyncScriptLogConst.STOPLIST_FULLTEXT_INDEX, mibeDexFormat.FullNameB(entity1.Parent)) + mibeDexFormat.FormatLineBreak(1);

                        if (entity2.StopListType == StopListType.CustomStopListUsed && entity2.CustomStopListName != string.Empty)
                            warning = warning + string.Format("Full-text index on the table {0} uses the stop list [{1}]. Verify that the stop list exists on the target database.{2}", mibeDexFormat.FullNameB(entity2.Parent), entity2.CustomStopListName, mibeDexFormat.FormatLineBreak(1));
                    }
                }
            }

            // Writes only the members for this direction. Scripts and the warning overwrite
            // earlier values, while logs are appended to whatever the result already holds.
            if (direction == 1)
            {
                result.ScriptAdd1 = script1;
                result.ScriptDrop1 = script2;
                result.LogAdd1 = result.LogAdd1 + log1;
                result.LogDrop1 = result.LogDrop1 + log2;
                result.Warning1 = warning;
            }
            else
            {
                result.ScriptAdd2 = script1;
                result.ScriptDrop2 = script2;
                result.LogAdd2 = result.LogAdd2 + log1;
                result.LogDrop2 = result.LogDrop2 + log2;
                result.Warning2 = warning;
            }
        }

        /// <summary>
        /// Runs the helper for the left side and then for the right side on one shared result. Each
        /// call touches only its own side's members, so the two calls do not overwrite each other.
        /// The alter lists and log strings belong to the caller and are only appended to. They must
        /// be non-null whenever a column or property change reaches alters.Add.
        /// </summary>
        internal static mibeDexSyncResult SyncFTIndex(FullTextIndexPair entityPair, Int64 options,  string batch1,  string batch2,
                List<mibeDexScriptChunk> leftAlters, List<mibeDexScriptChunk> rightAlters, ref string leftAlterLogs, ref string rightAlterLogs,
                SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
        {
            mibeDexSyncResult syncResult = new mibeDexSyncResult();
            try
            {
                SyncFTIndexInternal(entityPair, 1, syncResult, batch1, leftCompatibility, leftAlters, ref leftAlterLogs);
                SyncFTIndexInternal(entityPair, 2, syncResult, batch2, rightCompatibility, rightAlters, ref rightAlterLogs);

                return syncResult;
            }
            catch (SchemaDataException sce)
            { throw sce; }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException("errSCSyncObject", e);
                throw ex;
            }
        }

        /// <summary>
        /// Scripts Service Broker message types for both sides. The pair is skipped when the helper
        /// reports neither action is of interest, or when either side is a system message type. In
        /// that case no script is produced even if the other side differs.
        /// </summary>
        internal static mibeDexSyncResult SyncEntity(ServiceMessagePair sbObjectPair, Int64 options, 
            string batch1,  string batch2,
            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
        {
            ServiceMessageType leftObject = sbObjectPair.LeftEntity;
            ServiceMessageType rightObject = sbObjectPair.RightEntity;
            int nSyncActionLeftToRight = sbObjectPair.SyncAction1;
            int nSyncActionRightToLeft = sbObjectPair.SyncAction2;

            mibeDexSyncResult syncResult = new mibeDexSyncResult();

            if (mibeDexActionFlagHelper.NotInterested(nSyncActionLeftToRight) &&
                mibeDexActionFlagHelper.NotInterested(nSyncActionRightToLeft))
            {
                return syncResult;
            }

            // A system message type on either side ends processing with an empty result, before
            // any flag is examined.
            if (sbObjectPair.LeftEntity != null && sbObjectPair.LeftEntity.IsSystemMessage)
                return syncResult;

            if (sbObjectPair.RightEntity != null && sbObjectPair.RightEntity.IsSystemMessage)
                return syncResult;

            // The drop or FKDropAdd bit scripts a drop of the left object for side 1, using batch1
            // and the Create script type.
            if ((nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncDrop) != 0 ||
                (nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncFKDropAdd) != 0)
            {
                syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(leftObject, 1, batch1, mibeDexScriptType.Create);
                syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(leftObject, mibeDexSynchronizeAction.SyncDrop);
            }

            // Side 2 mirrors this and drops the right object with batch2.
            if ((nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncDrop) != 0 ||
                (nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncFKDropAdd) != 0)
            {
                syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(rightObject, 1, batch2, mibeDexScriptType.Create);
                syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(rightObject, mibeDexSynchronizeAction.SyncDrop);
            }

            // Alter, Add and Replaced are checked in priority order, so only one add script is
            // produced per side. For example, flags carrying both Alter and Add yield only the
            // Alter-type script built from the right object. The log names the left object.
            if ((sbObjectPair.SyncAction1 & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(rightObject, 2, batch1, mibeDexScriptType.Alter);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(leftObject, mibeDexSynchronizeAction.SyncAlter);
            }
            else if ((nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncAdd) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(rightObject, 2, batch1, mibeDexScriptType.Create);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(rightObject, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncReplaced) != 0 &&
                     (nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncDrop) == 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(rightObject, 2, batch1, mibeDexScriptType.Create);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(leftObject, mibeDexSynchronizeAction.SyncAdd);
            }

            // Side 2 uses the same priority order, building its scripts from the left object with
            // batch2.
            if ((nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(leftObject, 2, batch2, mibeDexScriptType.Alter);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(rightObject, mibeDexSynchronizeAction.SyncAlter);
            }
            else if ((nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncAdd) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(leftObject, 2, batch2, mibeDexScriptType.Create);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(leftObject, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncReplaced) != 0 &&
                     (nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncDrop) == 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(leftObject, 2, batch2, mibeDexScriptType.Create);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(rightObject, mibeDexSynchronizeAction.SyncAdd);
            }

            // Members whose flags were not set remain at the new result's defaults.
            return syncResult;
        }

        /// <summary>
        /// Scripts Service Broker contracts for both sides with the same skip rules as message
        /// types. No alter-type script is produced: an Alter flag triggers both the drop and the
        /// create. For example, Alter alone on SyncAction1 gives ScriptDrop1 dropping the left
        /// contract and ScriptAdd1 creating the right one.
        /// </summary>
        internal static mibeDexSyncResult SyncEntity(ServiceContractPair sbObjectPair, Int64 options, 
            string batch1,  string batch2,
            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
        {
            ServiceContract leftObject = sbObjectPair.LeftEntity;
            ServiceContract rightObject = sbObjectPair.RightEntity;
            int nSyncActionLeftToRight = sbObjectPair.SyncAction1;
            int nSyncActionRightToLeft = sbObjectPair.SyncAction2;

            mibeDexSyncResult syncResult = new mibeDexSyncResult();

            if (mibeDexActionFlagHelper.NotInterested(nSyncActionLeftToRight) &&
                mibeDexActionFlagHelper.NotInterested(nSyncActionRightToLeft))
            {
                return syncResult;
            }

            // A system contract on either side ends processing with an empty result, regardless of
            // the flags.
            if (sbObjectPair.LeftEntity != null && sbObjectPair.LeftEntity.IsSystemContract)
                return syncResult;

            if (sbObjectPair.RightEntity != null && sbObjectPair.RightEntity.IsSystemContract)
                return syncResult;

            // Drop, Alter or FKDropAdd each cause the left contract to be dropped, so a changed
            // contract is rebuilt through drop and create.
            if ((nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncDrop) != 0 ||
                (nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncAlter) != 0 ||
                (nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncFKDropAdd) != 0)
            {
                syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(leftObject, 1, batch1);
                syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(leftObject, mibeDexSynchronizeAction.SyncDrop);
            }

            // Side 2 drops the right contract under the same three flags.
            if ((nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncDrop) != 0 ||
                (nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncAlter) != 0 ||
                (nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncFKDropAdd) != 0)
            {
                syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(rightObject, 1, batch2);
                syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(rightObject, mibeDexSynchronizeAction.SyncDrop);
            }

            // Add or Alter creates the right contract's definition for side 1 and logs under the
            // right object.
            if ((nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncAdd) != 0 ||
                (nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(rightObject, 2, batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(rightObject, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncReplaced) != 0 &&
                     (nSyncActionLeftToRight & (int)mibeDexSynchronizeAction.SyncDrop) == 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(rightObject, 2, batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(leftObject, mibeDexSynchronizeAction.SyncAdd);
            }

            // Side 2 creates the left contract's definition under Add or Alter, with the same
            // Replaced fallback.
            if ((nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncAdd) != 0 ||
                (nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncAlter) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(leftObject, 2, batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(leftObject, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncReplaced) != 0 &&
                     (nSyncActionRightToLeft & (int)mibeDexSynchronizeAction.SyncDrop) == 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(leftObject, 2, batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(rightObject, mibeDexSynchronizeAction.SyncAdd);
            }

            // No exception wrapping is done here, so scripting errors reach the caller unchanged.
            return syncResult;
        }
    }

}
