using System;
using System.Collections.Generic;

using mibeDex.Licensing;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using mibeDexOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Generate sync script for Service Broker object. 
    /// </summary>
    internal sealed partial class mibeDexSyncSingleObject
    {
        #region SchemaCompare Sync Script
        #region SchemaCompare - Service Queue Sync
        /// <summary>
        /// Service Queue sync script generation.
        /// </summary>
        /// <param name="sbObjectPair">Service Queue pair object to sync.</param>
        /// <param name="options">mibeDexOptions used during sync.</param>
        /// <param name="batch1">Batch terminator for Database 1 script.</param>
        /// <param name="batch2">Batch terminator for Database 2 script.</param>
        /// <param name="sObjErrorDrop1">Error handling object for Database 1 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd1">Error handling object for Database 1 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter1">Error handling object for Database 1 Alter statement (Not used for this object).</param>
        /// <param name="sObjErrorDrop2">Error handling object for Database 2 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd2">Error handling object for Database 2 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter2">Error handling object for Database 2 Alter statement (not used for this object).</param>
        /// <returns>Structure containing sync scripts.</returns>
        internal static mibeDexSyncResult SyncEntity(           
            ServiceQueuePair sbObjectPair,
            long options,
            string batch1, string batch2,

            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
        {
            mibeDex.ObjectSchema.ServiceQueue object1 = sbObjectPair.LeftEntity;
            mibeDex.ObjectSchema.ServiceQueue object2 = sbObjectPair.RightEntity;
            int syncAction1 = sbObjectPair.SyncAction1;
            int syncAction2 = sbObjectPair.SyncAction2;

            mibeDexSyncResult syncResult = new mibeDexSyncResult();

            // Nothing is scripted when neither side has an action of interest. The empty result
            // still goes back to the caller.
            if (mibeDexActionFlagHelper.NotInterested(syncAction1) && mibeDexActionFlagHelper.NotInterested(syncAction2))
                return syncResult;

            // If either entity is a system queue the whole pair is skipped, including any drop or
            // add on the other side.
            if(sbObjectPair.LeftEntity != null && sbObjectPair.LeftEntity.IsSystemQueue)
                return syncResult;

            if (sbObjectPair.RightEntity != null && sbObjectPair.RightEntity.IsSystemQueue)
                return syncResult;

            // The script is assigned, but the log is appended. Any log text already in the result
            // is kept, while the script is replaced.
            if ((syncAction1 & mibeDexActionFlagHelper.Drop) != 0)
            {
                // The drop always scripts the entity on the same side, object1 here, because that
                // is the object being removed from Database 1.
                syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptDrop, batch1, mibeDexScriptType.Default);
                syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncDrop);
            }

            if ((syncAction2 & mibeDexActionFlagHelper.Drop) != 0)
            {
                // The drop on Database 2 is scripted from object2, the entity that exists there.
                syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptDrop, batch2, mibeDexScriptType.Default);
                syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncDrop);
            }

            // Alter does not drop the queue. It re-scripts object2 limited to security statements,
            // so queue settings are not recreated.
            if ((sbObjectPair.SyncAction1 & mibeDexActionFlagHelper.Alter) != 0)
            {
                // Database 1 is brought into line with Database 2, so the script source is object2
                // while the log names object1.
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, batch1, mibeDexScriptType.OnlySecurityStatements);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAlter);
            }
            else if ((syncAction1 & mibeDexActionFlagHelper.Add) != 0)
            {
                // A plain add creates object2's full definition on Database 1, logged as an add of
                // object2.
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, batch1, mibeDexScriptType.Default);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }

            // The Database 2 direction mirrors Database 1: object1 is the source and object2 is
            // the subject of the log.
            if ((sbObjectPair.SyncAction2 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, batch2, mibeDexScriptType.OnlySecurityStatements);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAlter);
            }
            else if ((syncAction2 & mibeDexActionFlagHelper.Add) != 0)
            {
                // A plain add creates object1's full definition on Database 2, logged as an add of
                // object1.
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, batch2, mibeDexScriptType.Default);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }

            return syncResult;
        }
        #endregion

        #region SchemaCompare - Service Route Sync
        /// <summary>
        /// Service Route sync script generation.
        /// </summary>
        /// <param name="sbObjectPair">Service Route pair object to sync.</param>
        /// <param name="options">mibeDexOptions used during sync.</param>
        /// <param name="batch1">Batch terminator for Database 1 script.</param>
        /// <param name="batch2">Batch terminator for Database 2 script.</param>
        /// <param name="sObjErrorDrop1">Error handling object for Database 1 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd1">Error handling object for Database 1 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter1">Error handling object for Database 1 Alter statement (Not used for this object).</param>
        /// <param name="sObjErrorDrop2">Error handling object for Database 2 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd2">Error handling object for Database 2 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter2">Error handling object for Database 2 Alter statement (not used for this object).</param>
        /// <returns>Structure containing sync scripts.</returns>
        internal static mibeDexSyncResult SyncEntity(
            ServiceRoutePair sbObjectPair,
            long options,

            string batch1, string batch2,
            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
            {
                mibeDex.ObjectSchema.ServiceRoute object1 = sbObjectPair.LeftEntity;
                mibeDex.ObjectSchema.ServiceRoute object2 = sbObjectPair.RightEntity;
                int syncAction1 = sbObjectPair.SyncAction1;
                int syncAction2 = sbObjectPair.SyncAction2;

                mibeDexSyncResult syncResult = new mibeDexSyncResult();

                if (mibeDexActionFlagHelper.NotInterested(syncAction1) && mibeDexActionFlagHelper.NotInterested(syncAction2))
                    return syncResult;

                // System routes on either side skip the pair entirely, in the same way as system
                // queues.
                if(sbObjectPair.LeftEntity != null && sbObjectPair.LeftEntity.IsSystemRoute)
                    return syncResult;

                if (sbObjectPair.RightEntity != null && sbObjectPair.RightEntity.IsSystemRoute)
                    return syncResult;

                if ((syncAction1 & mibeDexActionFlagHelper.Drop) != 0)
                {
                    syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptDrop, batch1, mibeDexScriptType.Default);
                    syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncDrop);
                }

                if ((syncAction2 & mibeDexActionFlagHelper.Drop) != 0)
                {
                    syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptDrop, batch2 , mibeDexScriptType.Default);
                    syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncDrop);
                }

                // For routes, Alter produces only security statements from object2, with no drop
                // beforehand.
                if ((sbObjectPair.SyncAction1 & mibeDexActionFlagHelper.Alter) != 0)
                {
                    syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, batch1, mibeDexScriptType.OnlySecurityStatements);
                    syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAlter);
                }
                else if ((syncAction1 & mibeDexActionFlagHelper.Add) != 0)
                {
                    syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, batch1, mibeDexScriptType.Default);
                    syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
                }

                // For Database 2 the route's security statements come from object1.
                if ((syncAction2 & mibeDexActionFlagHelper.Alter) != 0)
                {
                    syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, batch2, mibeDexScriptType.OnlySecurityStatements);
                    syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAlter);
                }
                else if ((syncAction2 & mibeDexActionFlagHelper.Add) != 0)
                {
                    syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, batch2, mibeDexScriptType.Default);
                    syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
                }

                return syncResult;
            }
        #endregion

        #region SchemaCompare - Service Instance Sync
        /// <summary>
        /// Service Instance sync script generation.
        /// </summary>
        /// <param name="sbObjectPair">Service Instance pair object to sync.</param>
        /// <param name="options">mibeDexOptions used during sync.</param>
        /// <param name="batch1">Batch terminator for Database 1 script.</param>
        /// <param name="batch2">Batch terminator for Database 2 script.</param>
        /// <param name="sObjErrorDrop1">Error handling object for Database 1 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd1">Error handling object for Database 1 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter1">Error handling object for Database 1 Alter statement (Not used for this object).</param>
        /// <param name="sObjErrorDrop2">Error handling object for Database 2 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd2">Error handling object for Database 2 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter2">Error handling object for Database 2 Alter statement (not used for this object).</param>
        /// <returns>Structure containing sync scripts.</returns>
        internal static mibeDexSyncResult SyncEntity(
             ServiceInstancePair sbObjectPair,
            long options,

            string batch1, string batch2,
            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
        {
            mibeDex.ObjectSchema.ServiceInstance object1 = sbObjectPair.LeftEntity;
            mibeDex.ObjectSchema.ServiceInstance object2 = sbObjectPair.RightEntity;
            int syncAction1 = sbObjectPair.SyncAction1;
            int syncAction2 = sbObjectPair.SyncAction2;
            
            mibeDexSyncResult syncResult = new mibeDexSyncResult();

            if (mibeDexActionFlagHelper.NotInterested(syncAction1) && mibeDexActionFlagHelper.NotInterested(syncAction2))
                return syncResult;

            // A system service on either side skips the whole pair, even when only one entity
            // exists. The result is returned with no scripts.
            if(sbObjectPair.LeftEntity != null && sbObjectPair.LeftEntity.IsSystemService)
                return syncResult;

            if (sbObjectPair.RightEntity != null && sbObjectPair.RightEntity.IsSystemService)
                return syncResult;

            // DropError is treated like Drop, so a side flagged only with the error variant still
            // gets a drop script.
            if ((syncAction1 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction1 & mibeDexActionFlagHelper.DropError) != 0)
            {
                // The two trailing nulls mean no contract removals or additions apply to a plain
                // drop.
                syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptDrop, batch1, mibeDexScriptType.Default, null, null);
                syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncDrop);
            }

            if ((syncAction2 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction2 & mibeDexActionFlagHelper.DropError) != 0)
            {
                syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptDrop, batch2 , mibeDexScriptType.Default, null, null);
                syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncDrop);
            }

            // Add is checked before AddError and Alter. When several bits are set, only one of
            // these three scripts is produced for this side.
            if ((syncAction1 & mibeDexActionFlagHelper.Add) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, batch1, mibeDexScriptType.Default, null, null);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction1 & mibeDexActionFlagHelper.AddError) != 0 && (syncAction1 & mibeDexActionFlagHelper.Drop) == 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, batch1 , mibeDexScriptType.Default, null, null);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((sbObjectPair.SyncAction1 & mibeDexActionFlagHelper.Alter) != 0)
            {
                // A new pair of collections is built per call. The true constructor argument is
                // passed through as given.
                ServiceContractCollection leftContractCollection = new ServiceContractCollection(true);
                ServiceContractCollection rightContractCollection = new ServiceContractCollection(true);

                // Contract pairs are split by their own Database 1 flags. Contracts marked Drop
                // come from the left entity and are removed. Contracts marked Add come from the
                // right entity and are added.
                foreach (ServiceContractPair contract in sbObjectPair.ServiceContractMappingPairs)
                {
                    if ((contract.SyncAction1 & mibeDexActionFlagHelper.Drop) != 0)
                    {
                        leftContractCollection.Add(contract.LeftEntity);
                    }
                    if ((contract.SyncAction1 & mibeDexActionFlagHelper.Add) != 0)
                    {
                        rightContractCollection.Add(contract.RightEntity);
                    }
                }

                // An empty collection is replaced by null, so the scripter gets null rather than
                // an empty list when there is nothing to remove or add.
                if (leftContractCollection.Count == 0)
                    leftContractCollection = null;

                if (rightContractCollection.Count == 0)
                    rightContractCollection = null;
                
                // The alter script is built from object2, the target definition. It is limited to
                // security statements plus the contract removals (first list) and additions
                // (second list).
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, batch1, mibeDexScriptType.OnlySecurityStatements,
                                                                    leftContractCollection, rightContractCollection);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAlter);
            }
            // The Database 2 branch order matches Database 1: Add first, then AddError without
            // Drop, then the contract-level Alter.
            if ((syncAction2 & mibeDexActionFlagHelper.Add) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, batch2, mibeDexScriptType.Default, null, null);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction2 & mibeDexActionFlagHelper.AddError) != 0 && (syncAction2 & mibeDexActionFlagHelper.Drop) == 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, batch2 , mibeDexScriptType.Default, null, null);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction2 & mibeDexActionFlagHelper.Alter) != 0)
            {
                ServiceContractCollection leftContractCollection = new ServiceContractCollection(true);
                ServiceContractCollection rightContractCollection = new ServiceContractCollection(true);

                // For Database 2 the roles flip. Contracts dropped there come from the right
                // entity, and contracts added there come from the left entity.
                foreach (ServiceContractPair contract in sbObjectPair.ServiceContractMappingPairs)
                {
                    if ((contract.SyncAction2 & mibeDexActionFlagHelper.Drop) != 0)
                    {
                        rightContractCollection.Add(contract.RightEntity);
                    }
                    if ((contract.SyncAction2 & mibeDexActionFlagHelper.Add) != 0)
                    {
                        leftContractCollection.Add(contract.LeftEntity);
                    }
                }

                if (leftContractCollection.Count == 0)
                    leftContractCollection = null;

                if (rightContractCollection.Count == 0)
                    rightContractCollection = null;

                // The argument order is swapped compared with Database 1, so the removal list
                // (right entities) still comes first and the addition list second.
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, batch2, mibeDexScriptType.OnlySecurityStatements,
                                                                    rightContractCollection, leftContractCollection);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAlter);
            }

            return syncResult;
        }
        #endregion
        #region SchemaCompare - Service Priority Sync
        /// <summary>
        /// Service Priority sync script generation.
        /// </summary>
        /// <param name="sbObjectPair">Service Priority pair object to sync.</param>
        /// <param name="options">mibeDexOptions used during sync.</param>
        /// <param name="batch1">Batch terminator for Database 1 script.</param>
        /// <param name="batch2">Batch terminator for Database 2 script.</param>
        /// <param name="sObjErrorDrop1">Error handling object for Database 1 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd1">Error handling object for Database 1 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter1">Error handling object for Database 1 Alter statement (Not used for this object).</param>
        /// <param name="sObjErrorDrop2">Error handling object for Database 2 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd2">Error handling object for Database 2 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter2">Error handling object for Database 2 Alter statement (not used for this object).</param>
        /// <returns>Structure containing sync scripts.</returns>
        internal static mibeDexSyncResult SyncEntity(
          ServicePriorityPair sbObjectPair,
            long options,

            string batch1, string batch2,


            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
        {
            mibeDex.ObjectSchema.ServicePriority object1 = sbObjectPair.LeftEntity;
            mibeDex.ObjectSchema.ServicePriority object2 = sbObjectPair.RightEntity;
            int syncAction1 = sbObjectPair.SyncAction1;
            int syncAction2 = sbObjectPair.SyncAction2;
            mibeDexSyncResult syncResult = new mibeDexSyncResult();


            if (mibeDexActionFlagHelper.NotInterested(syncAction1) && mibeDexActionFlagHelper.NotInterested(syncAction2))
                return syncResult;

            // Alter is carried out as drop and recreate. The same Alter bit triggers both this
            // drop and the add below.
            if ((syncAction1 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction1 & mibeDexActionFlagHelper.Alter) != 0)
            {
                // This overload takes only the entity, options and batch terminator, with no
                // script type or contract lists.
                syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptDrop, batch1);
                syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncDrop);
            }

            if ((syncAction2 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction2 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptDrop, batch2);
                syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncDrop);
            }

            // Because Alter recreates the object from object2, the log calls it an add rather than
            // an alter.
            if ((syncAction1 & mibeDexActionFlagHelper.Add) != 0 || (syncAction1 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }

            if ((syncAction2 & mibeDexActionFlagHelper.Add) != 0 || (syncAction2 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }


            return syncResult;
        }
        #endregion

        #region SchemaCompare - Remote Service Binding Sync
        /// <summary>
        /// Remote Service Binding sync script generation.
        /// </summary>
        /// <param name="sbObjectPair">Remote Service Binding pair object to sync.</param>
        /// <param name="options">mibeDexOptions used during sync.</param>
        /// <param name="batch1">Batch terminator for Database 1 script.</param>
        /// <param name="batch2">Batch terminator for Database 2 script.</param>
        /// <param name="sObjErrorDrop1">Error handling object for Database 1 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd1">Error handling object for Database 1 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter1">Error handling object for Database 1 Alter statement (Not used for this object).</param>
        /// <param name="sObjErrorDrop2">Error handling object for Database 2 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd2">Error handling object for Database 2 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter2">Error handling object for Database 2 Alter statement (not used for this object).</param>
        /// <returns>Structure containing sync scripts.</returns>
        internal static mibeDexSyncResult SyncEntity(
            RemoteServiceBindingPair sbObjectPair,
            long options,
            string batch1, string batch2,

            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
        {
            mibeDex.ObjectSchema.RemoteServiceBinding object1 = sbObjectPair.LeftEntity;
            mibeDex.ObjectSchema.RemoteServiceBinding object2 = sbObjectPair.RightEntity;
            int syncAction1 = sbObjectPair.SyncAction1;
            int syncAction2 = sbObjectPair.SyncAction2;
            mibeDexSyncResult syncResult = new mibeDexSyncResult();


            if (mibeDexActionFlagHelper.NotInterested(syncAction1) && mibeDexActionFlagHelper.NotInterested(syncAction2))
                return syncResult;

            // Remote service bindings follow the same drop-and-recreate rule for Alter as
            // priorities.
            if ((syncAction1 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction1 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptDrop, batch1);
                syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncDrop);
            }

            if ((syncAction2 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction2 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptDrop, batch2);
                syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncDrop);
            }

            // The recreate on Database 1 uses object2's definition, and the log records it as an
            // add of object2.
            if ((syncAction1 & mibeDexActionFlagHelper.Alter) != 0 || (syncAction1 & mibeDexActionFlagHelper.Add) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }

            // The recreate on Database 2 uses object1's definition, logged as an add of object1.
            if ((syncAction2 & mibeDexActionFlagHelper.Alter) != 0 || (syncAction2 & mibeDexActionFlagHelper.Add) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }


            return syncResult;
        }
        #endregion
        #endregion

        #region ContractDiff Sync Script
        #region ContractDiff - Managed Assembly Sync 
        /// <summary>
        /// Managed Assembly sync script generation.
        /// </summary>
        /// <param name="assemblyPair">Managed Assembly pair object to sync.</param>
        /// <param name="Options">mibeDexOptions used during sync.</param>
        /// <param name="Batch1">Batch terminator for Database 1 script.</param>
        /// <param name="Batch2">Batch terminator for Database 2 script.</param>
        /// <param name="sObjErrorDrop1">Error handling object for Database 1 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd1">Error handling object for Database 1 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter1">Error handling object for Database 1 Alter statement (Not used for this object).</param>
        /// <param name="sObjErrorDrop2">Error handling object for Database 2 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd2">Error handling object for Database 2 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter2">Error handling object for Database 2 Alter statement (Not used for this object).</param>
        /// <returns>Structure containing sync scripts.</returns>        
        internal static mibeDexSyncResult SyncEntity(
            ManagedAssemblyPair assemblyPair,
            long Options,
            string Batch1, string Batch2,
    
            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
        {
          
            mibeDex.ObjectSchema.ManagedAssembly object1 = assemblyPair.LeftEntity;
            mibeDex.ObjectSchema.ManagedAssembly object2 = assemblyPair.RightEntity;
            int syncAction1 = assemblyPair.SyncAction1;
            int syncAction2 = assemblyPair.SyncAction2;

            mibeDexSyncResult syncResult = new mibeDexSyncResult();

            // Exact equality is used here rather than the flag helper. A value that combines
            // NoAction with any other bit therefore continues, and each bit is tested separately
            // below.
            if (syncAction1 == (int)mibeDexSynchronizeAction.NotInterested || syncAction1 == (int)mibeDexSynchronizeAction.NoAction)
                if (syncAction2 == (int)mibeDexSynchronizeAction.NotInterested || syncAction2 == (int)mibeDexSynchronizeAction.NoAction)
                    return syncResult;

            // Taken from the caller's options. It decides whether an Alter flagged
            // Add2005AboveAndSameHost becomes a drop plus a full create, or only a security-only
            // alter.
            bool options2005Enable;

            if ((Options & (long)mibeDexOptions.UtilizeDatabaseTargetVersionOptions) != 0)
            {
                options2005Enable = true;
            }
            else
                options2005Enable = false;

            // Because && binds tighter than ||, this drops whenever Drop is set, but for Alter
            // only when Add2005AboveAndSameHost is set and the target-version option is on.
            // Otherwise an Alter keeps the assembly and relies on the AlterIfExists script below.
            if ((syncAction1 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction1 & mibeDexActionFlagHelper.Alter) != 0 && (syncAction1 & mibeDexActionFlagHelper.Add2005AboveAndSameHost) != 0 &&
                options2005Enable != false)
            {
                // The trailing true is passed for drops. The security-only alter path passes false
                // instead.
                syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptDrop, Batch1, mibeDexScriptType.Default,
                                                                     null, null, true);
                syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncDrop);
            }

            // Same grouping as the Database 1 check: Drop alone is enough, while Alter needs both
            // Add2005AboveAndSameHost and the target-version option before the assembly on
            // Database 2 is dropped.
            if ((syncAction2 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction2 & mibeDexActionFlagHelper.Alter) != 0 && (syncAction2 & mibeDexActionFlagHelper.Add2005AboveAndSameHost) != 0 &&
                options2005Enable != false)
            {
                syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptDrop, Batch2, mibeDexScriptType.Default,
                                                                     null, null, true);
                syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncDrop);
            }

            // Alter has three outcomes. Without Add2005AboveAndSameHost it gives a security-only
            // script with the last argument false. With that flag but the option off, it gives a
            // security-only script with true. With both, it gives a full create that pairs with
            // the drop scripted above.
            if ((syncAction1 & mibeDexActionFlagHelper.Alter) != 0)
            {
                if ((syncAction1 & mibeDexActionFlagHelper.Add2005AboveAndSameHost) == 0)
                {
                    syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.AlterIfExists | (long)mibeDexScriptOptions.ScriptAdd, Batch1, mibeDexScriptType.OnlySecurityStatements,
                                                                        null, null, false);
                    syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAlter);
                }
                else
                {
                    // When the option is off, no drop was scripted above for this Alter, so only
                    // security statements are emitted and the entry is logged as an alter, not an
                    // add.
                    if (options2005Enable == false)
                    {
                        syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.AlterIfExists | (long)mibeDexScriptOptions.ScriptAdd, Batch1, mibeDexScriptType.OnlySecurityStatements,
                                                                            null, null, true);
                        syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAlter);
                    }
                    else
                    {
                        // This full script follows the drop scripted above for the same flags, so
                        // it is logged as an add of the Database 2 assembly.
                        syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.AlterIfExists | (long)mibeDexScriptOptions.ScriptAdd, Batch1, mibeDexScriptType.Default,
                                                                            null, null, true);
                        syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
                    }
                }
            }
            else if ((syncAction1 & mibeDexActionFlagHelper.Add) != 0)
            {
                // AlterIfExists is set on plain adds too, so the emitted script can cope with an
                // assembly that already exists on the target.
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.AlterIfExists | (long)mibeDexScriptOptions.ScriptAdd, Batch1, mibeDexScriptType.Default,
                                                                    null, null, true);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }

            // This mirrors the Database 1 branch, with the entities swapped: Database 2 receives
            // object1's definition.
            if ((syncAction2 & mibeDexActionFlagHelper.Alter) != 0)
            {
                // The int cast has no effect here because the flag is already compared as an int
                // elsewhere. It behaves the same as the Database 1 test.
                if ((syncAction2 & (int)mibeDexActionFlagHelper.Add2005AboveAndSameHost) == 0)
                {
                    syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.AlterIfExists | (long)mibeDexScriptOptions.ScriptAdd, Batch2, (mibeDexScriptType)mibeDexScriptType.OnlySecurityStatements,
                                                                        null, null, false);
                    syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAlter);

                }
                else
                {
                    // Option off means no drop was scripted for Database 2 above, so only security
                    // statements are produced and the entry is logged as an alter.
                    if (options2005Enable == false)
                    {
                        syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.AlterIfExists | (long)mibeDexScriptOptions.ScriptAdd, Batch2, (mibeDexScriptType)mibeDexScriptType.OnlySecurityStatements,
                                                                            null, null, true);
                        syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAlter);

                    }
                    else
                    {
                        // This is a full recreate after the drop above, logged as an add of
                        // object1 because that is the definition being written to Database 2.
                        syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.AlterIfExists | (long)mibeDexScriptOptions.ScriptAdd, Batch2, (mibeDexScriptType)mibeDexScriptType.Default,
                                                                            null, null, true);
                        syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
                    }
                }
            }
            else if ((syncAction2 & mibeDexActionFlagHelper.Add) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.AlterIfExists | (long)mibeDexScriptOptions.ScriptAdd, Batch2, (mibeDexScriptType)mibeDexScriptType.Default,
                                                                    null, null, true);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }


            return syncResult;
        }
        #endregion

        #region ContractDiff - UserDefined Aggregate Sync
        /// <summary>
        /// User Defined Aggregate sync script generation.
        /// </summary>
        /// <param name="udaPair">User Defined Aggregate pair object to sync.</param>
        /// <param name="Options">mibeDexOptions used during sync.</param>
        /// <param name="Batch1">Batch terminator for Database 1 script.</param>
        /// <param name="Batch2">Batch terminator for Database 2 script.</param>
        /// <param name="sObjErrorDrop1">Error handling object for Database 1 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd1">Error handling object for Database 1 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter1">Error handling object for Database 1 Alter statement (Not used for this object).</param>
        /// <param name="sObjErrorDrop2">Error handling object for Database 2 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd2">Error handling object for Database 2 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter2">Error handling object for Database 2 Alter statement (Not used for this object).</param>
        /// <returns>Structure containing sync scripts.</returns>
        internal static mibeDexSyncResult SyncEntity(
                AggregatePair udaPair,
                long Options,
                string Batch1, string Batch2,

                string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
                string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
        {
            mibeDex.ObjectSchema.UserDefinedAggregate object1 = udaPair.LeftEntity;
            mibeDex.ObjectSchema.UserDefinedAggregate object2 = udaPair.RightEntity;
            int syncAction1 = udaPair.SyncAction1;
            int syncAction2 = udaPair.SyncAction2;

            mibeDexSyncResult syncResult = new mibeDexSyncResult();

            // Exact equality, as for assemblies: any extra bit alongside NoAction carries on to
            // the flag tests below.
            if (syncAction1 == (int)mibeDexSynchronizeAction.NotInterested || syncAction1 == (int)mibeDexSynchronizeAction.NoAction)
                if (syncAction2 == (int)mibeDexSynchronizeAction.NotInterested || syncAction2 == (int)mibeDexSynchronizeAction.NoAction)
                    return syncResult;


            // SnapDrop2005 also forces a drop. A pair can therefore be dropped here with no Add or
            // Alter following it.
            if ((syncAction1 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction1 & mibeDexActionFlagHelper.Alter) != 0 || (syncAction1 & mibeDexActionFlagHelper.SnapDrop2005) != 0)
            {
                syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptDrop, Batch1);
                syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncDrop);
            }

            if ((syncAction2 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction2 & mibeDexActionFlagHelper.Alter) != 0 || (syncAction2 & mibeDexActionFlagHelper.SnapDrop2005) != 0)
            {
                syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptDrop, Batch2);
                syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncDrop);
            }

            // The order is Alter, then Add, then Snap2005, and the first match wins. Alter is
            // logged against object1 even though object2's definition is scripted.
            if ((syncAction1 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, Batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction1 & mibeDexActionFlagHelper.Add) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, Batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction1 & mibeDexActionFlagHelper.Snap2005) != 0 && (syncAction1 & mibeDexActionFlagHelper.Drop) == 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, Batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }

            // On Database 2 Alter wins over Add and Snap2005. It is logged against object2 while
            // scripting object1.
            if ((syncAction2 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, Batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction2 & mibeDexActionFlagHelper.Add) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, Batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction2 & mibeDexActionFlagHelper.Snap2005) != 0 && (syncAction2 & mibeDexActionFlagHelper.Drop) == 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, Batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }


            return syncResult;
        }
        #endregion

        #region ContractDiff - User Defined Type Sync
        /// <summary>
        /// User Defined Type sync script generation.
        /// </summary>
        /// <param name="udtPair">User Defined Type pair object to sync.</param>
        /// <param name="Options">mibeDexOptions used during sync.</param>
        /// <param name="Batch1">Batch terminator for Database 1 script.</param>
        /// <param name="Batch2">Batch terminator for Database 2 script.</param>
        /// <param name="sObjErrorDrop1">Error handling object for Database 1 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd1">Error handling object for Database 1 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter1">Error handling object for Database 1 Alter statement (Not used for this object).</param>
        /// <param name="sObjErrorDrop2">Error handling object for Database 2 Drop statement (Not used for this object).</param>
        /// <param name="sObjErrorAdd2">Error handling object for Database 2 Add statement (Not used for this object).</param>
        /// <param name="sObjErrorAlter2">Error handling object for Database 2 Alter statement (Not used for this object).</param>
        /// <returns>Structure containing sync scripts.</returns>
        internal static mibeDexSyncResult SyncEntity(
            TypePair udtPair,
            long Options,
            string Batch1, string Batch2,

            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
        {
            mibeDex.ObjectSchema.UserDefinedType object1 = udtPair.LeftEntity;
            mibeDex.ObjectSchema.UserDefinedType object2 = udtPair.RightEntity;
            int syncAction1 = udtPair.SyncAction1;
            int syncAction2 = udtPair.SyncAction2;
            
            mibeDexSyncResult syncResult = new mibeDexSyncResult();

            // Skips only when each side is exactly NotInterested or NoAction. Combined values fall
            // through to the bit tests.
            if (syncAction1 == (int)mibeDexSynchronizeAction.NotInterested || syncAction1 == (int)mibeDexSynchronizeAction.NoAction)
                if (syncAction2 == (int)mibeDexSynchronizeAction.NotInterested || syncAction2 == (int)mibeDexSynchronizeAction.NoAction)
                    return syncResult;


            // For types, SnapDrop2005 and Alter both drop the existing type first. The matching
            // create below then rebuilds it from the other side's definition.
            if ((syncAction1 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction1  & mibeDexActionFlagHelper.SnapDrop2005) != 0 || (syncAction1 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptDrop, Batch1);
                syncResult.LogDrop1 = syncResult.LogDrop1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncDrop);
            }

            if ((syncAction2 & mibeDexActionFlagHelper.Drop) != 0 || (syncAction2 & mibeDexActionFlagHelper.SnapDrop2005) != 0 || (syncAction2 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptDrop, Batch2);
                syncResult.LogDrop2 = syncResult.LogDrop2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncDrop);
            }

            // Alter is logged as SyncAdd because the type was dropped above and is recreated in
            // full.
            if ((syncAction1 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, Batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction1 & mibeDexActionFlagHelper.Add) != 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, Batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction1 & mibeDexActionFlagHelper.Snap2005) != 0 && (syncAction1 & mibeDexActionFlagHelper.Drop) == 0)
            {
                syncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(object2, (long)mibeDexScriptOptions.ScriptAdd, Batch1);
                syncResult.LogAdd1 = syncResult.LogAdd1 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }

            // Database 2 follows the same Alter, Add, Snap2005 priority as Database 1, with the
            // entities swapped.
            if ((syncAction2 & mibeDexActionFlagHelper.Alter) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, Batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction2 & mibeDexActionFlagHelper.Add) != 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, Batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object1, mibeDexSynchronizeAction.SyncAdd);
            }
            else if ((syncAction2 & mibeDexActionFlagHelper.Snap2005) != 0 && (syncAction2 & mibeDexActionFlagHelper.Drop) == 0)
            {
                syncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(object1, (long)mibeDexScriptOptions.ScriptAdd, Batch2);
                syncResult.LogAdd2 = syncResult.LogAdd2 + mibeDexSyncScriptLogConst.GetLog(object2, mibeDexSynchronizeAction.SyncAdd);
            }

            return syncResult;
        }
        #endregion
        #endregion
    }
}
