/*
 * Turns compared schema pairs into synchronization scripts for both directions and queues them,
 * with log text and warnings, on the class-level lists: x_ lists for side 1 and y_ lists for side
 * 2. Each SyncEntities overload handles one object category. It skips pairs that Sync rejects and
 * asks mibeDexSyncSingleObject for a result per pair. Tables, procedures and functions pass each
 * result to AddToSyncCollection with dependency ranks. Defaults, rules and user-defined data types
 * gather results through PrepareForSyncCollection into one bundled entry per list, and
 * SyncDatabase queues the database-level result directly. Failures other than SchemaDataException
 * are rethrown as a SchemaDataException carrying a category key.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using mibeDex.Licensing;

namespace mibeDex.SchemaCompare
{
    public partial class SchemaCompare
    {	
        /// <summary>
        /// Per-pair helper for the bundled categories. It wraps the four scripts of one result,
        /// stores the result on the pair, and folds its logs, warnings and non-null scripts into
        /// accumulators owned by the caller. The caller builds one queue entry from those
        /// accumulators after its loop.
        /// </summary>
        private void PrepareForSyncCollection(EntityPairBase pair, Entity leftEntity, Entity rightEntity, mibeDexSyncResult result, mibeDexSyncSetting syncSetting,
            mibeDexCollection syncDrops1, mibeDexCollection syncDrops2, mibeDexCollection syncAdds1, mibeDexCollection syncAdds2,
            ref string logDrop1, ref string logDrop2, ref string logAdd1, ref string logAdd2,
            ref string warnings1, ref string warnings2, bool ignoreTranInScript)
        {
            // An empty result leaves the pair's SyncResult and every accumulator untouched.
            if (result.IsEmpty) return;

            // Side 1 scripts use the left batch delimiter and transaction side 1. Each script is
            // wrapped in place through ref, so the result fields hold the wrapped text afterwards.
            WrapSyncScript(ref result.ScriptDrop1, syncSetting.DropBatch, this.LeftBatchDelimiter, syncSetting.TransactionStart(1),
                syncSetting.TransactionEnd(leftEntity, rightEntity, mibeDexSynchronizeScriptType.Drop, ignoreTranInScript, 1));
            WrapSyncScript(ref result.ScriptAdd1, syncSetting.AddBatch, this.LeftBatchDelimiter, syncSetting.TransactionStart(1),
                syncSetting.TransactionEnd(leftEntity, rightEntity, mibeDexSynchronizeScriptType.Add, ignoreTranInScript, 1));
            // Side 2 scripts use the right delimiter and transaction side 2, mirroring the side 1
            // calls above.
            WrapSyncScript(ref result.ScriptDrop2, syncSetting.DropBatch, this.RightBatchDelimiter, syncSetting.TransactionStart(2),
                syncSetting.TransactionEnd(leftEntity, rightEntity, mibeDexSynchronizeScriptType.Drop, ignoreTranInScript, 2));
            WrapSyncScript(ref result.ScriptAdd2, syncSetting.AddBatch, this.RightBatchDelimiter, syncSetting.TransactionStart(2),
                syncSetting.TransactionEnd(leftEntity, rightEntity, mibeDexSynchronizeScriptType.Add, ignoreTranInScript, 2));

            // Assigned after wrapping, so the pair carries the same wrapped scripts that go into
            // the collections.
            pair.SyncResult = result;

            // Logs are appended in call order, so the bundled log lists objects in the same order
            // as the pair collection.
            logDrop1 += result.LogDrop1;
            logAdd1 += result.LogAdd1;
            logDrop2 += result.LogDrop2;
            logAdd2 += result.LogAdd2;
            
            // Warnings are concatenated as they come. The caller later queues the whole string as
            // one warning entry.
            warnings1 += result.Warning1;
            warnings2 += result.Warning2;

            // Null scripts are skipped. A pair with only a drop script therefore adds nothing to
            // the add collections.
            if (result.ScriptDrop1 != null) syncDrops1.Add(result.ScriptDrop1);
            if (result.ScriptAdd1 != null) syncAdds1.Add(result.ScriptAdd1);
            if (result.ScriptDrop2 != null) syncDrops2.Add(result.ScriptDrop2);
            if (result.ScriptAdd2 != null) syncAdds2.Add(result.ScriptAdd2);
        }

        /// <summary>
        /// Builds the database-level result. Unlike the other categories, its scripts are queued
        /// without calling WrapSyncScript and with the setting's InMainTransaction flag.
        /// </summary>
        private void SyncDatabase()
        {
            // Work proceeds only when exactly one of leftDatabase and rightDatabase is set. These
            // two checks return when both are null or both are set.
            if (leftDatabase == null && rightDatabase == null) return;
            if (leftDatabase != null && rightDatabase != null) return;

            try
            {
                // A progress event naming the category is raised only when this bit is set in
                // schemaOptions. The same test opens every category method in this file.
                if ((schemaOptions & 268435456L) != 0)
                    OnObjectEvent("SchemaSyncCategory", "database properties");

                // The setting is used here only for its drop and add sequences and its
                // InMainTransaction flag.
                mibeDexSyncSetting tmpSyncSetting = new mibeDexSyncSetting(ObjectType.Database, LeftBatchDelimiter, RightBatchDelimiter, schemaOptions, compareSql2005OrHigher);
                mibeDexCollection syncDrops1 = new mibeDexCollection();
                mibeDexCollection syncDrops2 = new mibeDexCollection();
                mibeDexCollection syncAdds1 = new mibeDexCollection();
                mibeDexCollection syncAdds2 = new mibeDexCollection();

                mibeDexSyncResult tmpResult = mibeDexSyncSingleObject.SyncDatabase(leftDatabase, rightDatabase, schemaOptions);

                // Each collection receives at most one script, taken as returned by SyncDatabase.
                if (tmpResult.ScriptDrop1 != null) syncDrops1.Add(tmpResult.ScriptDrop1);
                if (tmpResult.ScriptAdd1 != null) syncAdds1.Add(tmpResult.ScriptAdd1);
                if (tmpResult.ScriptDrop2 != null) syncDrops2.Add(tmpResult.ScriptDrop2);
                if (tmpResult.ScriptAdd2 != null) syncAdds2.Add(tmpResult.ScriptAdd2);

                // Each non-empty collection becomes one entry holding its log, the drop or add
                // sequence, a 0 argument, a database name and the transaction flag.
                if (syncDrops1.Count != 0)
                    x_DropScripts.Add(new mibeDexSyncEntityExt(syncDrops1, tmpResult.LogDrop1, tmpSyncSetting.DropSequence, 0, leftDatabase.FullName, tmpSyncSetting.InMainTransaction));
                // The side 1 add entry is labelled with the right database name, and the side 2
                // add entry (below) with the left one. Drop entries use the name of the side they
                // target.
                if (syncAdds1.Count != 0)
                    x_AddScripts.Add(new mibeDexSyncEntityExt(syncAdds1, tmpResult.LogAdd1, tmpSyncSetting.AddSequence, 0, rightDatabase.FullName, tmpSyncSetting.InMainTransaction));
                if (syncDrops2.Count != 0)
                    y_DropScripts.Add(new mibeDexSyncEntityExt(syncDrops2, tmpResult.LogDrop2, tmpSyncSetting.DropSequence, 0, rightDatabase.FullName, tmpSyncSetting.InMainTransaction));
                if (syncAdds2.Count != 0)
                    y_AddScripts.Add(new mibeDexSyncEntityExt(syncAdds2, tmpResult.LogAdd2, tmpSyncSetting.AddSequence, 0, leftDatabase.FullName, tmpSyncSetting.InMainTransaction));

                // Both warning entries use the drop sequence, as do the warning entries of every
                // category in this file.
                if (tmpResult.Warning1 != "") x_Warnings.Add(new mibeDexSyncEntity(tmpResult.Warning1, tmpSyncSetting.DropSequence));
                if (tmpResult.Warning2 != "") y_Warnings.Add(new mibeDexSyncEntity(tmpResult.Warning2, tmpSyncSetting.DropSequence));
            }
            catch (SchemaDataException e)
            {
                // An existing SchemaDataException is rethrown as it is, so it is not wrapped a
                // second time by the general handler below.
                throw (e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped under the key errSCSyncDatabase, with the original
                // exception attached.
                SchemaDataException nse = new SchemaDataException("errSCSyncDatabase", e);
                throw (nse);
            }
        }

        /// <summary>
        /// Queues table scripts per pair, with dependency ranks, and then change-tracking scripts
        /// for the same pair under a separate sequence.
        /// </summary>
        private void SyncEntities(TablePairCollection tablePairs)
        {
            if (tablePairs == null) return;
            if (tablePairs.Count == 0) return;

            mibeDexSyncResult tmpResult;
            // Two settings of the same object type. dropSetting drives the table scripts, the
            // warnings and the transaction-end text, while addSetting only supplies sequences for
            // change tracking.
            mibeDexSyncSetting dropSetting = new mibeDexSyncSetting(ObjectType.Table, leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);
            mibeDexSyncSetting addSetting = new mibeDexSyncSetting(ObjectType.Table, leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);
            // Change tracking gets its own add sequence, and its drop sequence is the negation.
            // For example, an add sequence of 40 gives a drop sequence of -40.
            addSetting.AddSequence = mibeDexObjectConst.GetSeqNumber_2005(ObjectType.Table, mibeDexSynchronizeScriptType.ChangeTracking);
            addSetting.DropSequence = -addSetting.AddSequence;

            if ((schemaOptions & 268435456L) != 0) 
                OnObjectEvent("SchemaSyncCategory", "tables");

            try
            {
                // Pairs for which Sync returns false produce no scripts and no warnings.
                foreach (TablePair pair in tablePairs)
                    if (Sync(pair))
                    {
                        // The six transaction-end strings are computed up front: drop, add and
                        // alter for side 1, then the same three for side 2. All are computed with
                        // ignoreTranInScript set to true.
                        tmpResult = mibeDexSyncSingleObject.SyncTable(pair, schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter,
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 2),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 2),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 2),
                            this.leftCompatibility, this.rightCompatibility);

                        // Comparison warnings held on the pair are queued whether or not the sync
                        // result is empty.
                        if (pair.LeftComparisonWarnings != string.Empty)
                            x_Warnings.Add(new mibeDexSyncEntity(pair.LeftComparisonWarnings, dropSetting.DropSequence));
                        if (pair.RightComparisonWarnings != string.Empty)
                            y_Warnings.Add(new mibeDexSyncEntity(pair.RightComparisonWarnings, dropSetting.DropSequence));

                        if (!tmpResult.IsEmpty)
                        {
                            // A side with no entity ranks 0. For example, a table present only on
                            // the left gets its own DependencyRank as leftRank and 0 as rightRank.
                            int leftRank = 0, rightRank = 0;
                            if (pair.LeftEntity != null) leftRank = pair.LeftEntity.DependencyRank;
                            if (pair.RightEntity != null) rightRank = pair.RightEntity.DependencyRank;
                            AddToSyncCollection(pair, pair.LeftEntity, pair.RightEntity, leftRank, rightRank, tmpResult, dropSetting, false);
                        }

                        // Change tracking is evaluated for every synced pair, even when the table
                        // result above was empty.
                        tmpResult = mibeDexSyncSingleObject.SyncChangeTracking(pair, schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter,
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 2),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 2),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 2),
                            this.leftCompatibility, this.rightCompatibility);

                        // Warnings are moved to the queues directly and then cleared, so the
                        // result passed on below no longer carries them.
                        if (tmpResult.Warning1 != string.Empty)
                        {
                            x_Warnings.Add(new mibeDexSyncEntity(tmpResult.Warning1, dropSetting.DropSequence));
                            tmpResult.Warning1 = string.Empty;
                        }
                        if (tmpResult.Warning2 != string.Empty)
                        {
                            y_Warnings.Add(new mibeDexSyncEntity(tmpResult.Warning2, dropSetting.DropSequence));
                            tmpResult.Warning2 = string.Empty;
                        }
                            
                        // Passed with ranks 0 and addSetting, so these scripts take the
                        // change-tracking sequences instead of the table's.
                        if (!tmpResult.IsEmpty)
                            AddToSyncCollection(pair, pair.LeftEntity, pair.RightEntity, 0, 0, tmpResult, addSetting, false);
                    }
            }
            catch (SchemaDataException e)
            {
                // Rethrown unchanged so it is not wrapped again.
                throw (e);
            }
            catch (Exception e)
            {
                // Other failures are reported under the key errSCSyncTable.
                SchemaDataException nse = new SchemaDataException("errSCSyncTable", e);
                throw (nse);
            }
        }


        /// <summary>
        /// Gathers all default scripts into at most one entry per queue list, plus one warning
        /// entry per side. Each entry is wrapped both per pair and again per category.
        /// </summary>
        private void SyncEntities(DefaultPairCollection defaultPairs)
        {
            if (defaultPairs == null) return;
            if (defaultPairs.Count == 0) return;
            mibeDexSyncResult tmpResult;

            // One setting serves the whole category. It supplies the batch flags, the sequences
            // and the transaction text for both wrapping steps.
            mibeDexSyncSetting tmpSyncSetting = new mibeDexSyncSetting(ObjectType.Default, leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);
            if ((schemaOptions & 268435456L) != 0)
                OnObjectEvent("SchemaSyncCategory", "defaults");                
                
            // These collections and the strings below live across the whole loop and are filled
            // through PrepareForSyncCollection.
            mibeDexCollection syncDrops1 = new mibeDexCollection();
            mibeDexCollection syncDrops2 = new mibeDexCollection();
            mibeDexCollection syncAdds1 = new mibeDexCollection();
            mibeDexCollection syncAdds2 = new mibeDexCollection();

            string logDrop1 = "";
            string logAdd1 = "";
            string logDrop2 = "";
            string logAdd2 = "";
            string warnings1 = "";
            string warnings2 = "";

            try
            {
                foreach (DefaultPair pair in defaultPairs)
                    if (Sync(pair))
                    {
                        // Empty transaction-end strings are passed here, because transaction text
                        // is added later when the scripts are wrapped.
                        tmpResult = mibeDexSyncSingleObject.SyncDefault(pair, schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter,
                            "", "", "", "", "", "", this.leftCompatibility, this.rightCompatibility);
                        if (!tmpResult.IsEmpty)
                        {
                            // ignoreTranInScript is false here, unlike the true passed for tables,
                            // procedures and functions.
                            PrepareForSyncCollection(pair, pair.LeftEntity, pair.RightEntity, tmpResult, tmpSyncSetting,
                                syncDrops1, syncDrops2, syncAdds1, syncAdds2,
                                ref logDrop1, ref logDrop2, ref logAdd1, ref logAdd2, ref warnings1, ref warnings2,
                                false);
                        }
                    }

                // The bundled drop script for side 1 is wrapped again with the category-level
                // transaction start and the end overload that takes only the script type.
                if (syncDrops1.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncDrops1, logDrop1, tmpSyncSetting.DropSequence);
                    WrapSyncScript(ref tmpEntity, tmpSyncSetting.DropBatch, this.LeftBatchDelimiter, tmpSyncSetting.TransactionStart(1), tmpSyncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Drop));
                    x_DropScripts.Add(tmpEntity);
                }
                // The side 1 add bundle uses the add batch flag and the add sequence but the same
                // left delimiter.
                if (syncAdds1.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncAdds1, logAdd1, tmpSyncSetting.AddSequence);
                    WrapSyncScript(ref tmpEntity, tmpSyncSetting.AddBatch, this.LeftBatchDelimiter, tmpSyncSetting.TransactionStart(1), tmpSyncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Add));
                    x_AddScripts.Add(tmpEntity);
                }
                // Side 2 bundles use the right delimiter and transaction side 2.
                if (syncDrops2.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncDrops2, logDrop2, tmpSyncSetting.DropSequence);
                    WrapSyncScript(ref tmpEntity, tmpSyncSetting.DropBatch, this.RightBatchDelimiter, tmpSyncSetting.TransactionStart(2), tmpSyncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Drop));
                    y_DropScripts.Add(tmpEntity);
                }
                if (syncAdds2.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncAdds2, logAdd2, tmpSyncSetting.AddSequence);
                    WrapSyncScript(ref tmpEntity, tmpSyncSetting.AddBatch, this.RightBatchDelimiter, tmpSyncSetting.TransactionStart(2), tmpSyncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Add));
                    y_AddScripts.Add(tmpEntity);
                }

                // The concatenated warnings of all pairs become a single entry per side.
                if (warnings1 != "")
                    x_Warnings.Add(new mibeDexSyncEntity(warnings1, tmpSyncSetting.DropSequence));
                if (warnings2 != "")
                    y_Warnings.Add(new mibeDexSyncEntity(warnings2, tmpSyncSetting.DropSequence));
            }
            catch (SchemaDataException e)
            {
                // Rethrown unchanged so it is not wrapped again.
                throw (e);
            }
            catch (Exception e)
            {
                // Other failures are reported under the key errSCSyncDefault.
                SchemaDataException nse = new SchemaDataException("errSCSyncDefault", e);
                throw (nse);
            }
        }


        /// <summary>
        /// Same flow as the defaults overload, for rules. Results are gathered per pair, bundled
        /// per queue list, then wrapped with the category-level transaction text.
        /// </summary>
        private void SyncEntities(RulePairCollection rulePairs)
        {
            if (rulePairs == null) return;
            if (rulePairs.Count == 0) return;
            mibeDexSyncResult tmpResult;

            // The setting built for ObjectType.Rule decides batches, sequences and transaction
            // text for every rule entry.
            mibeDexSyncSetting tmpSyncSetting = new mibeDexSyncSetting(ObjectType.Rule, leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);
            if ((schemaOptions & 268435456L) != 0)
                OnObjectEvent("SchemaSyncCategory", "rules");
            
            mibeDexCollection syncDrops1 = new mibeDexCollection();
            mibeDexCollection syncDrops2 = new mibeDexCollection();
            mibeDexCollection syncAdds1 = new mibeDexCollection();
            mibeDexCollection syncAdds2 = new mibeDexCollection();

            string logDrop1 = "";
            string logAdd1 = "";
            string logDrop2 = "";
            string logAdd2 = "";
            string warnings1 = "";
            string warnings2 = "";

            try
            {
                foreach (RulePair pair in rulePairs)
                    if (Sync(pair))
                    {
                        // Transaction-end strings are empty here, as for defaults.
                        // PrepareForSyncCollection and the later wrap supply transaction text.
                        tmpResult = mibeDexSyncSingleObject.SyncRule(pair, schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter,
                            "", "", "", "", "", "", this.leftCompatibility, this.rightCompatibility);
                        if (!tmpResult.IsEmpty)
                        {
                            // Scripts from every rule that has changes are appended to the shared
                            // collections in loop order.
                            PrepareForSyncCollection(pair, pair.LeftEntity, pair.RightEntity, tmpResult, tmpSyncSetting,
                                syncDrops1, syncDrops2, syncAdds1, syncAdds2,
                                ref logDrop1, ref logDrop2, ref logAdd1, ref logAdd2, ref warnings1, ref warnings2,
                                false);
                        }
                    }

                // Each bundle is created only when at least one pair contributed a script to it.
                if (syncDrops1.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncDrops1, logDrop1, tmpSyncSetting.DropSequence);
                    WrapSyncScript(ref tmpEntity, tmpSyncSetting.DropBatch, this.LeftBatchDelimiter, tmpSyncSetting.TransactionStart(1), tmpSyncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Drop));
                    x_DropScripts.Add(tmpEntity);
                }
                if (syncAdds1.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncAdds1, logAdd1, tmpSyncSetting.AddSequence);
                    WrapSyncScript(ref tmpEntity, tmpSyncSetting.AddBatch, this.LeftBatchDelimiter, tmpSyncSetting.TransactionStart(1), tmpSyncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Add));
                    x_AddScripts.Add(tmpEntity);
                }
                if (syncDrops2.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncDrops2, logDrop2, tmpSyncSetting.DropSequence);
                    WrapSyncScript(ref tmpEntity, tmpSyncSetting.DropBatch, this.RightBatchDelimiter, tmpSyncSetting.TransactionStart(2), tmpSyncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Drop));
                    y_DropScripts.Add(tmpEntity);
                }
                if (syncAdds2.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncAdds2, logAdd2, tmpSyncSetting.AddSequence);
                    WrapSyncScript(ref tmpEntity, tmpSyncSetting.AddBatch, this.RightBatchDelimiter, tmpSyncSetting.TransactionStart(2), tmpSyncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Add));
                    y_AddScripts.Add(tmpEntity);
                }

                // Both warning entries use the drop sequence.
                if (warnings1 != "")
                    x_Warnings.Add(new mibeDexSyncEntity(warnings1, tmpSyncSetting.DropSequence));
                if (warnings2 != "")
                    y_Warnings.Add(new mibeDexSyncEntity(warnings2, tmpSyncSetting.DropSequence));
            }
            catch (SchemaDataException e)
            {
                // Rethrown unchanged so it is not wrapped again.
                throw (e);
            }
            catch (Exception e)
            {
                // Other failures are reported under the key errSCSyncRule.
                SchemaDataException nse = new SchemaDataException("errSCSyncRule", e);
                throw (nse);
            }
        }

        /// <summary>
        /// Gathers user-defined data type scripts like the defaults and rules overloads do. Its
        /// bundles, however, are not wrapped again at category level.
        /// </summary>
        private void SyncEntities(DataTypePairCollection dataTypePairs)
        {
            if (dataTypePairs == null) return;
            if (dataTypePairs.Count == 0) return;
            mibeDexSyncResult tmpResult;

            // The setting built for ObjectType.UserDefinedDataType supplies the sequences and the
            // per-pair wrapping options.
            mibeDexSyncSetting tmpSyncSetting = new mibeDexSyncSetting(ObjectType.UserDefinedDataType, leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);
            if ((schemaOptions & 268435456L) != 0)
                OnObjectEvent("SchemaSyncCategory", "user-defined data types");
                
            mibeDexCollection syncDrops1 = new mibeDexCollection();
            mibeDexCollection syncDrops2 = new mibeDexCollection();
            mibeDexCollection syncAdds1 = new mibeDexCollection();
            mibeDexCollection syncAdds2 = new mibeDexCollection();

            string logDrop1 = "";
            string logAdd1 = "";
            string logDrop2 = "";
            string logAdd2 = "";
            string warnings1 = "";
            string warnings2 = "";

            try
            {
                foreach (DataTypePair pair in dataTypePairs)
                    if (Sync(pair))
                    {
                        // Empty transaction-end strings are passed. The per-pair wrap in
                        // PrepareForSyncCollection is the only wrapping these scripts receive.
                        tmpResult = mibeDexSyncSingleObject.SyncUDDT(pair, schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter,
                            "", "", "", "", "", "", this.leftCompatibility, this.rightCompatibility);
                        if (!tmpResult.IsEmpty)
                        {
                            PrepareForSyncCollection(pair, pair.LeftEntity, pair.RightEntity, tmpResult, tmpSyncSetting,
                                syncDrops1, syncDrops2, syncAdds1, syncAdds2,
                                ref logDrop1, ref logDrop2, ref logAdd1, ref logAdd2, ref warnings1, ref warnings2,
                                false);
                        }
                    }

                // The bundle is queued as gathered, with no WrapSyncScript call, unlike the
                // defaults and rules bundles.
                if (syncDrops1.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncDrops1, logDrop1, tmpSyncSetting.DropSequence);
                    x_DropScripts.Add(tmpEntity);
                }
                if (syncAdds1.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncAdds1, logAdd1, tmpSyncSetting.AddSequence);
                    x_AddScripts.Add(tmpEntity);
                }
                if (syncDrops2.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncDrops2, logDrop2, tmpSyncSetting.DropSequence);
                    y_DropScripts.Add(tmpEntity);
                }
                if (syncAdds2.Count != 0)
                {
                    mibeDexSyncEntityExt tmpEntity = new mibeDexSyncEntityExt(syncAdds2, logAdd2, tmpSyncSetting.AddSequence);
                    y_AddScripts.Add(tmpEntity);
                }

                // Concatenated warnings from all pairs become one entry per side.
                if (warnings1 != "")
                    x_Warnings.Add(new mibeDexSyncEntity(warnings1, tmpSyncSetting.DropSequence));
                if (warnings2 != "")
                    y_Warnings.Add(new mibeDexSyncEntity(warnings2, tmpSyncSetting.DropSequence));
            }
            catch (SchemaDataException e)
            {
                // Rethrown unchanged so it is not wrapped again.
                throw (e);
            }
            catch (Exception e)
            {
                // Other failures are reported under the key errSCSyncUDDT.
                SchemaDataException nse = new SchemaDataException("errSCSyncUDDT", e);
                throw (nse);
            }
        }

        /// <summary>
        /// Queues stored procedure scripts one entry per pair through AddToSyncCollection, so each
        /// procedure keeps its own dependency ranks. Unlike tables, there is no change-tracking
        /// step.
        /// </summary>
        private void SyncEntities(ProcedurePairCollection spPairs)
        {
            if (spPairs == null) return;
            if (spPairs.Count == 0) return;
            mibeDexSyncResult tmpResult;

            // A single setting supplies the transaction-end text, the warning sequence and the
            // setting handed to AddToSyncCollection.
            mibeDexSyncSetting dropSetting = new mibeDexSyncSetting(ObjectType.StoredProcedure, leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);
            if ((schemaOptions & 268435456L) != 0)
                OnObjectEvent("SchemaSyncCategory", "stored procedures");

            try
            {
                foreach (ProcedurePair pair in spPairs)
                    if (Sync(pair))
                    {
                        // The six end strings follow the same order as for tables: drop, add and
                        // alter for side 1, then for side 2.
                        tmpResult = mibeDexSyncSingleObject.SyncSP(pair, schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter,
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 2),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 2),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 2),
                            this.leftCompatibility, this.rightCompatibility);

                        // Comparison warnings on the pair are queued even when the sync result
                        // turns out empty.
                        if (pair.LeftComparisonWarnings != string.Empty)
                            x_Warnings.Add(new mibeDexSyncEntity(pair.LeftComparisonWarnings, dropSetting.DropSequence));
                        if (pair.RightComparisonWarnings != string.Empty)
                            y_Warnings.Add(new mibeDexSyncEntity(pair.RightComparisonWarnings, dropSetting.DropSequence));


                        if (!tmpResult.IsEmpty)
                        {
                            // A side with no entity ranks 0, so a procedure that exists on only
                            // one side passes 0 for the other rank.
                            int leftRank = 0, rightRank = 0;
                            if (pair.LeftEntity != null) leftRank = pair.LeftEntity.DependencyRank;
                            if (pair.RightEntity != null) rightRank = pair.RightEntity.DependencyRank;
                            AddToSyncCollection(pair, pair.LeftEntity, pair.RightEntity, leftRank, rightRank, tmpResult, dropSetting, false);
                        }
                    }
            }
            catch (SchemaDataException e)
            {
                // Rethrown unchanged so it is not wrapped again.
                throw (e);
            }
            catch (Exception e)
            {
                // Other failures are reported under the key errSCSyncSP.
                SchemaDataException nse = new SchemaDataException("errSCSyncSP", e);
                throw (nse);
            }
        }

        /// <summary>
        /// Queues user-defined function scripts per pair in the same way as stored procedures, with
        /// ranks taken from whichever entities exist.
        /// </summary>
        private void SyncEntities(FunctionPairCollection udfPairs)
        {
            if (udfPairs == null) return;
            if (udfPairs.Count == 0) return;
            mibeDexSyncResult tmpResult;

            // The setting built for ObjectType.UserDefinedFunction supplies the sequences and
            // transaction text for each function's scripts.
            mibeDexSyncSetting dropSetting = new mibeDexSyncSetting(ObjectType.UserDefinedFunction, leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);
            if ((schemaOptions & 268435456L) != 0)
                OnObjectEvent("SchemaSyncCategory", "user defined functions");

            try
            {
                foreach (FunctionPair pair in udfPairs)
                    if (Sync(pair))
                    {
                        // The end strings are computed per pair because TransactionEnd takes that
                        // pair's left and right entities.
                        tmpResult = mibeDexSyncSingleObject.SyncUDF(pair, schemaOptions, this.LeftBatchDelimiter, this.RightBatchDelimiter,
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 1),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 2),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 2),
                            dropSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 2),
                            this.leftCompatibility, this.rightCompatibility);

                        // Warnings are queued per pair, not concatenated, so each function
                        // produces its own warning entries.
                        if (pair.LeftComparisonWarnings != string.Empty)
                            x_Warnings.Add(new mibeDexSyncEntity(pair.LeftComparisonWarnings, dropSetting.DropSequence));
                        if (pair.RightComparisonWarnings != string.Empty)
                            y_Warnings.Add(new mibeDexSyncEntity(pair.RightComparisonWarnings, dropSetting.DropSequence));

                        if (!tmpResult.IsEmpty)
                        {
                            // Ranks default to 0 for a missing side before being passed on.
                            int leftRank = 0, rightRank = 0;
                            if (pair.LeftEntity != null) leftRank = pair.LeftEntity.DependencyRank;
                            if (pair.RightEntity != null) rightRank = pair.RightEntity.DependencyRank;
                            AddToSyncCollection(pair, pair.LeftEntity, pair.RightEntity, leftRank, rightRank, tmpResult, dropSetting, false);
                        }
                    }
            }
            catch (SchemaDataException e)
            {
                // Rethrown unchanged so it is not wrapped again.
                throw (e);
            }
            catch (Exception e)
            {
                // Other failures are reported under the key errSCSyncUDF.
                SchemaDataException nse = new SchemaDataException("errSCSyncUDF", e);
                throw (nse);
            }
        }

    }
}
