/*
 * Turns one compared pair of schema objects into the drop and create scripts, log lines and
 * warnings that bring each side in line with the other, for unique constraints, other dependent
 * objects and table triggers. Each method reads the pair's two action flag sets: SyncAction1
 * drives scripts for the left side, written into Batch1 with the left compatibility, and
 * SyncAction2 does the same for the right side into Batch2. In the first two methods an alter
 * becomes a drop of the target side's object followed by a create scripted from the other side.
 * All output lands in one mibeDexSyncResult, and any failure that is not already a
 * SchemaDataException is wrapped in one with an error key. The Rule and UniqueConstraint aliases
 * pick the mibeDex.ObjectSchema types over the System.Data classes of the same names.
 */
using System;
using System.Data;
using Rule = mibeDex.ObjectSchema.Rule;
using UniqueConstraint = mibeDex.ObjectSchema.UniqueConstraint;

using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using mibeDex.Licensing;
using mibeDexSchemaSyncAction = mibeDex.SchemaCompare.mibeDexActionFlagHelper;

namespace mibeDex.SchemaCompare
{
    //mibeDexSyncSingleObject contains static methods for synchroniztion of single object
    internal sealed partial class mibeDexSyncSingleObject
    {
        //synchronization of unique constraint along with filegroup mapping
        internal static mibeDexSyncResult SyncUniqueConstraint(
            EntityPair entityPair,
            long schemaOptions,
            string batch1,
            string batch2,
            string sObjErrorDrop1,
            string sObjErrorAdd1,
            string sObjErrorAlter1,
            string sObjErrorDrop2,
            string sObjErrorAdd2,
            string sObjErrorAlter2,
            SqlServerCompatibility leftCompatibility,
            SqlServerCompatibility rightCompatibility)

        {
            // The four log lines are built before any flag is tested; a side whose entity is null
            // keeps its empty literal, so appending it later adds no text.
            string left_drop_log = "";
            string left_add_log = "";
            string right_drop_log = "";
            string right_add_log = "";

            // Either constraint may be null when the object exists on only one side.
            UniqueConstraint leftUniqueConstraint;
            UniqueConstraint rightUniqueConstraint;

            // Holds the parent schema's filegroup translation and the single mapping looked up
            // from it; both are reused by the two add directions.
            FileGroupTranslation schemaFileGroupTranslation;
            FileGroupMapping fileGroupMapping;

            // Returned as is when nothing is wanted; each branch below sets only its own script
            // member and appends to its own log or warning.
            mibeDexSyncResult scriptSyncResult = new mibeDexSyncResult();

            try
            {
                // Returns the empty result only when both directions report no interest; one
                // interested direction is enough to go on.
                if (mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction1) && mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction2))
                    return scriptSyncResult;

                // Must be non-null whenever an add branch runs for an existing source constraint,
                // because its mapping-required flags are read there.
                schemaFileGroupTranslation = entityPair.SchemaParent.FileGroupMappingSchema;
                // Filegroup mapping is switched on by a single option bit: any nonzero result of
                // the AND enables it.
                bool bMapFileGroup = (schemaOptions & 274877906944L) != 0;

                // The casts assume the pair holds unique constraints.
                leftUniqueConstraint = (UniqueConstraint)entityPair.LeftEntity;
                rightUniqueConstraint = (UniqueConstraint)entityPair.RightEntity;

                // Parent must be non-null here, because its object type and full name fill the %pt
                // and %po placeholders.
                if (leftUniqueConstraint != null)
                {
                    // Fills the DROP_CONSTRAINT template by replacing %o, %s, %pt and %po in turn,
                    // then adds one line break so appended logs stay one per line.
                    left_drop_log = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(leftUniqueConstraint.SqlObjectType))
                        .Replace("%s", mibeDexFormat.FullNameB(leftUniqueConstraint))
                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(leftUniqueConstraint.Parent.SqlObjectType))
                        .Replace("%po", mibeDexFormat.ParentFullNameB(leftUniqueConstraint)) + mibeDexFormat.FormatLineBreak(1);

                    // Built from the same left constraint; it is used both when this constraint is
                    // copied to the right side and when it is recreated on the left.
                    left_add_log = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(leftUniqueConstraint.SqlObjectType))
                        .Replace("%s", mibeDexFormat.FullNameB(leftUniqueConstraint))
                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(leftUniqueConstraint.Parent.SqlObjectType))
                        .Replace("%po", mibeDexFormat.ParentFullNameB(leftUniqueConstraint)) + mibeDexFormat.FormatLineBreak(1);
                }

                // Mirrors the left block for the right constraint, with the same Parent
                // precondition.
                if (rightUniqueConstraint != null)
                {
                    right_drop_log = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(rightUniqueConstraint.SqlObjectType))
                       .Replace("%s", mibeDexFormat.FullNameB(rightUniqueConstraint))
                       .Replace("%pt", mibeDexObjectConst.GetxSQLCode(rightUniqueConstraint.Parent.SqlObjectType))
                       .Replace("%po", mibeDexFormat.ParentFullNameB(rightUniqueConstraint)) + mibeDexFormat.FormatLineBreak(1);

                    right_add_log = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(rightUniqueConstraint.SqlObjectType))
                        .Replace("%s", mibeDexFormat.FullNameB(rightUniqueConstraint))
                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(rightUniqueConstraint.Parent.SqlObjectType))
                        .Replace("%po", mibeDexFormat.ParentFullNameB(rightUniqueConstraint)) + mibeDexFormat.FormatLineBreak(1);

                }

                // Any of sync drop, alter, dependency drop or inter-table drop removes the left
                // constraint. For example, SyncAction1 with only the alter bit set runs this block
                // and the first add block below, giving a drop of the left constraint followed by
                // a create scripted from the right one.
                if (mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1)
                        || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1)
                        || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction1)
                        || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction1))
                {
                    // Scripted from the left object into batch1 with no filegroup; the member is
                    // assigned, not appended to.
                    scriptSyncResult.ScriptDrop1 = mibeDexScriptObject.Script(leftUniqueConstraint, mibeDexScriptOptions.DROP, batch1, "");
                    scriptSyncResult.LogDrop1 += left_drop_log;

                }

                // Same four flags on direction 2 drop the right constraint in batch2.
                if (mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2)
                        || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2)
                        || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction2)
                        || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction2))
                {
                    scriptSyncResult.ScriptDrop2 = mibeDexScriptObject.Script(rightUniqueConstraint, mibeDexScriptOptions.DROP, batch2, "");
                    scriptSyncResult.LogDrop2 += right_drop_log;
                }

                // Copies the right constraint to the left side on alter or add, or on an
                // inter-table add that is not paired with a sync drop.
                if (mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1)
                        || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction1)
                        || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction1) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1)))
                {
                    // Without a right constraint there is nothing to copy, so ScriptAdd1 stays
                    // unset even though the flags asked for an add.
                    if (entityPair.RightEntity != null)
                    {
                        // Keeps its initial value unless a mapping is found; it is handed to the
                        // script call as the target filegroup.
                        string sFileGroup = "";

                        // The whole lookup is skipped when the translation says right-to-left
                        // mapping is not needed.
                        if (schemaFileGroupTranslation.RightToLeftMappingRequired)
                        {
                            // Needs the option bit and a right constraint; partitioned constraints
                            // are left out, so they get neither a mapping nor a warning.
                            if (bMapFileGroup && rightUniqueConstraint != null && !rightUniqueConstraint.IsPartitioned)
                            {
                                // Looks up the left filegroup paired with the right constraint's
                                // filegroup.
                                fileGroupMapping = schemaFileGroupTranslation.GetRightToLeftMapping(rightUniqueConstraint.FileGroup);
                                // A missing mapping does not stop scripting: a warning naming
                                // parent.constraint and the source filegroup is added and the
                                // create runs with sFileGroup unchanged.
                                if (fileGroupMapping == null)
                                    scriptSyncResult.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupNotMapped"), "unique constraint", rightUniqueConstraint.Parent.FullName + "." + rightUniqueConstraint.Name, rightUniqueConstraint.FileGroup)
                                        + mibeDexFormat.FormatLineBreak(1);
                                else
                                {
                                    // Takes the mapping's left-side name because the script will
                                    // run on the left.
                                    sFileGroup = fileGroupMapping.LeftFileGroup;
                                    // Only dynamic mappings raise a warning, listing the new and
                                    // the original filegroup; other mapping types are applied
                                    // without one.
                                    if (fileGroupMapping.MappingType == FileGroupMappingType.DynamicMapping)
                                        scriptSyncResult.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupTranslated"), "Unique constraint", rightUniqueConstraint.Parent.FullName + "." + rightUniqueConstraint.Name, sFileGroup, rightUniqueConstraint.FileGroup) + mibeDexFormat.FormatLineBreak(1);
                                }

                            }
                        }

                        // Scripts the right constraint for the left side with the CREATE and
                        // SERVER options combined, the left compatibility level and the chosen
                        // filegroup.
                        scriptSyncResult.ScriptAdd1 = mibeDexScriptObject.Script(rightUniqueConstraint,
                            mibeDexScriptOptions.CREATE + mibeDexScriptOptions.SERVER,
                            batch1, leftCompatibility, sFileGroup);

                        // Uses the right object's add log, since that is the object being created.
                        scriptSyncResult.LogAdd1 += right_add_log;
                    }
                }
                else if (mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction1) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1))
                {
                    // Reached only when no alter, add or eligible inter-table add applies: a
                    // dependency add recreates the left constraint on its own side, provided it is
                    // not also being dropped by sync; no compatibility level or filegroup mapping
                    // is passed.
                    scriptSyncResult.ScriptAdd1 = mibeDexScriptObject.Script(leftUniqueConstraint, mibeDexScriptOptions.CREATE + mibeDexScriptOptions.SERVER, batch1, "");
                    scriptSyncResult.LogAdd1 += left_add_log;
                }

                // Mirror of the direction 1 add: copies the left constraint to the right side.
                if (mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2)
                        || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction2)
                        || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction2) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2)))
                {
                    // Without a left constraint ScriptAdd2 stays unset.
                    if (entityPair.LeftEntity != null)
                    {
                        string sFileGroup = "";

                        // Uses the left-to-right flag of the same translation.
                        if (schemaFileGroupTranslation.LeftToRightMappingRequired)
                        {
                            if (bMapFileGroup && leftUniqueConstraint != null && !leftUniqueConstraint.IsPartitioned)
                            {
                                // Looks up the right filegroup paired with the left constraint's
                                // filegroup; a miss warns into Warning2 and leaves sFileGroup
                                // unchanged.
                                fileGroupMapping = schemaFileGroupTranslation.GetLeftToRightMapping(leftUniqueConstraint.FileGroup);
                                if (fileGroupMapping == null)
                                    scriptSyncResult.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupNotMapped"), "unique constraint", leftUniqueConstraint.Parent.FullName + "." + leftUniqueConstraint.Name, leftUniqueConstraint.FileGroup) + mibeDexFormat.FormatLineBreak(1);
                                else
                                {
                                    // Takes the mapping's right-side name because the script will
                                    // run on the right.
                                    sFileGroup = fileGroupMapping.RightFileGroup;
                                    if (fileGroupMapping.MappingType == FileGroupMappingType.DynamicMapping)
                                        scriptSyncResult.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupTranslated"), "Unique constraint", leftUniqueConstraint.Parent.FullName + "." + leftUniqueConstraint.Name, sFileGroup, leftUniqueConstraint.FileGroup) + mibeDexFormat.FormatLineBreak(1);
                                }
                            }
                        }

                        // Scripts the left constraint for the right side with the right
                        // compatibility level.
                        scriptSyncResult.ScriptAdd2 = mibeDexScriptObject.Script(leftUniqueConstraint,
                           mibeDexScriptOptions.CREATE + mibeDexScriptOptions.SERVER,
                            batch2, rightCompatibility, sFileGroup);

                        scriptSyncResult.LogAdd2 += left_add_log;
                    }
                }
                else if (mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction2) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2))
                {
                    // Dependency add on direction 2 recreates the right constraint on its own
                    // side.
                    scriptSyncResult.ScriptAdd2 = mibeDexScriptObject.Script(rightUniqueConstraint, mibeDexScriptOptions.CREATE + mibeDexScriptOptions.SERVER, batch2, "");
                    scriptSyncResult.LogAdd2 += right_add_log;
                }

                return scriptSyncResult;
            }
            catch (SchemaDataException schemaExp)
            {
                // Schema errors raised inside pass to the caller unchanged.
                throw schemaExp;
            }
            catch (System.Exception exp)
            {
                // Any other failure is rethrown as a SchemaDataException with the errSCSyncObject
                // key, built with the original exception.
                SchemaDataException schemaDataExp = new SchemaDataException("errSCSyncObject", exp);
                throw schemaDataExp;
            }
        }

        //synchronization of certain other objects which are violating dependency
        internal static mibeDexSyncResult SyncDependantObjects(EntityPair entityPair,
            long Options, string Batch1, string Batch2,
            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2,
            SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
        {
            // Same flow as SyncUniqueConstraint but for any Entity: scripts come from the entity's
            // own ScriptObject with the side's compatibility level, flag bits are tested directly
            // rather than through the helper methods, and no filegroup mapping is done.
            mibeDexSyncResult scriptSyncResult = new mibeDexSyncResult();

            string left_drop_log = "";
            string left_add_log = "";
            string right_drop_log = "";
            string right_add_log = "";

            Entity leftEntity;
            Entity rightEntity;

            try
            {
                // Returns the empty result only when neither direction is interested.
                if (mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction1) && mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction2))
                    return scriptSyncResult;

                leftEntity = entityPair.LeftEntity;
                rightEntity = entityPair.RightEntity;

                // The constraint log templates are used whatever the entity type; Parent must be
                // non-null for each existing entity.
                if (leftEntity != null)
                {
                    left_drop_log = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(leftEntity.SqlObjectType))
                        .Replace("%s", mibeDexFormat.FullNameB(leftEntity))
                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(leftEntity.Parent.SqlObjectType))
                        .Replace("%po", mibeDexFormat.ParentFullNameB(leftEntity)) + mibeDexFormat.FormatLineBreak(1);

                    left_add_log = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(leftEntity.SqlObjectType))
                        .Replace("%s", mibeDexFormat.FullNameB(leftEntity))
                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(leftEntity.Parent.SqlObjectType))
                        .Replace("%po", mibeDexFormat.ParentFullNameB(leftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                if (rightEntity != null)
                {
                    right_drop_log = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(rightEntity.SqlObjectType))
                       .Replace("%s", mibeDexFormat.FullNameB(rightEntity))
                       .Replace("%pt", mibeDexObjectConst.GetxSQLCode(rightEntity.Parent.SqlObjectType))
                       .Replace("%po", mibeDexFormat.ParentFullNameB(rightEntity)) + mibeDexFormat.FormatLineBreak(1);

                    right_add_log = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(rightEntity.SqlObjectType))
                        .Replace("%s", mibeDexFormat.FullNameB(rightEntity))
                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(rightEntity.Parent.SqlObjectType))
                        .Replace("%po", mibeDexFormat.ParentFullNameB(rightEntity)) + mibeDexFormat.FormatLineBreak(1);

                }

                // Any one of syncDrop, syncAlter, depDropRequired or inTblDrop, for example only
                // depDropRequired, drops the left entity.
                if (((entityPair.SyncAction1 & mibeDexSchemaSyncAction.syncDrop) != 0)
                        || ((entityPair.SyncAction1 & mibeDexSchemaSyncAction.syncAlter) != 0)
                        || ((entityPair.SyncAction1 & mibeDexSchemaSyncAction.depDropRequired) != 0)
                        || ((entityPair.SyncAction1 & mibeDexSchemaSyncAction.inTblDrop) != 0))
                {
                    // LeftEntity is read directly, so a drop flag on direction 1 requires a left
                    // entity.
                    scriptSyncResult.ScriptDrop1 = entityPair.LeftEntity.ScriptObject(mibeDexScriptOptions.DROP, Batch1, leftCompatibility);
                    scriptSyncResult.LogDrop1 += left_drop_log;

                }

                // Same four bits on direction 2 drop the right entity, which must then exist.
                if (((entityPair.SyncAction2 & mibeDexSchemaSyncAction.syncDrop) != 0)
                        || ((entityPair.SyncAction2 & mibeDexSchemaSyncAction.syncAlter) != 0)
                        || ((entityPair.SyncAction2 & mibeDexSchemaSyncAction.depDropRequired) != 0)
                        || ((entityPair.SyncAction2 & mibeDexSchemaSyncAction.inTblDrop) != 0))
                {
                    scriptSyncResult.ScriptDrop2 = entityPair.RightEntity.ScriptObject(mibeDexScriptOptions.DROP, Batch2, rightCompatibility);
                    scriptSyncResult.LogDrop2 += right_drop_log;
                }

                // Alter, add, or an inter-table add without sync drop copies the right entity to
                // the left side.
                if (((entityPair.SyncAction1 & mibeDexSchemaSyncAction.syncAlter) != 0)
                        || ((entityPair.SyncAction1 & mibeDexSchemaSyncAction.syncAdd) != 0)
                        || (((entityPair.SyncAction1 & mibeDexSchemaSyncAction.inTblAdd) != 0) && ((entityPair.SyncAction1 & mibeDexSchemaSyncAction.syncDrop) == 0)))
                {
                    // A missing right entity leaves ScriptAdd1 unset.
                    if (entityPair.RightEntity != null)
                    {
                        scriptSyncResult.ScriptAdd1 = entityPair.RightEntity.ScriptObject(
                            mibeDexScriptOptions.CREATE + mibeDexScriptOptions.SERVER,
                            Batch1, leftCompatibility);
                        scriptSyncResult.LogAdd1 += right_add_log;
                    }
                }
                else if (((entityPair.SyncAction1 & mibeDexSchemaSyncAction.depAddRequired) != 0) && ((entityPair.SyncAction1 & mibeDexSchemaSyncAction.syncDrop) == 0))
                {
                    // Dependency add without sync drop recreates the left entity itself; unlike
                    // the constraint method, the left compatibility level is passed here too.
                    scriptSyncResult.ScriptAdd1 = entityPair.LeftEntity.ScriptObject(mibeDexScriptOptions.CREATE + mibeDexScriptOptions.SERVER, Batch1, leftCompatibility);
                    scriptSyncResult.LogAdd1 += left_add_log;
                }

                // Mirror for direction 2: copies the left entity to the right side.
                if (((entityPair.SyncAction2 & mibeDexSchemaSyncAction.syncAlter) != 0)
                        || ((entityPair.SyncAction2 & mibeDexSchemaSyncAction.syncAdd) != 0)
                        || (((entityPair.SyncAction2 & mibeDexSchemaSyncAction.inTblAdd) != 0) && ((entityPair.SyncAction2 & mibeDexSchemaSyncAction.syncDrop) == 0)))
                {
                    if (entityPair.LeftEntity != null)
                    {
                        scriptSyncResult.ScriptAdd2 = entityPair.LeftEntity.ScriptObject(
                            mibeDexScriptOptions.CREATE + mibeDexScriptOptions.SERVER,
                            Batch2, rightCompatibility);
                        scriptSyncResult.LogAdd2 += left_add_log;
                    }
                }
                else if (((entityPair.SyncAction2 & mibeDexSchemaSyncAction.depAddRequired) != 0) && ((entityPair.SyncAction2 & mibeDexSchemaSyncAction.syncDrop) == 0))
                {
                    // Dependency add on direction 2 recreates the right entity, which must exist.
                    scriptSyncResult.ScriptAdd2 = entityPair.RightEntity.ScriptObject(mibeDexScriptOptions.CREATE + mibeDexScriptOptions.SERVER, Batch2, rightCompatibility);
                    scriptSyncResult.LogAdd2 += right_add_log;
                }

                return scriptSyncResult;
            }
            catch (SchemaDataException schemaExp)
            {
                // Schema errors pass through unchanged.
                throw schemaExp;
            }
            catch (Exception exp)
            {
                // Other failures are wrapped with the same errSCSyncObject key as the constraint
                // method.
                SchemaDataException schemaDataExp = new SchemaDataException("errSCSyncObject", exp);
                throw schemaDataExp;
            }
        }

        //synchronization of table based triggers separately
        internal static mibeDexSyncResult SyncTrigger(EntityPair triggerPair,
            long Options, string Batch1, string Batch2,
            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
            string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2,
            SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
        {
            // Triggers differ from the methods above: the skip check compares whole flag values,
            // and an alter can be scripted without a preceding drop.
            mibeDexSyncResult scriptSyncResult = new mibeDexSyncResult();

            try
            {
                // Returns early only when both actions equal exactly outTblSkip, different or
                // notInterested. For example, SyncAction1 equal to notInterested with SyncAction2
                // equal to syncAdd passes the outer test, fails the inner one and goes on; a value
                // that combines one of these with another bit fails the equality.
                if (triggerPair.SyncAction1 == mibeDexSchemaSyncAction.outTblSkip ||
                        triggerPair.SyncAction1 == mibeDexSchemaSyncAction.different ||
                        triggerPair.SyncAction1 == mibeDexSchemaSyncAction.notInterested)
                    if (triggerPair.SyncAction2 == mibeDexSchemaSyncAction.outTblSkip ||
                        triggerPair.SyncAction2 == mibeDexSchemaSyncAction.different ||
                        triggerPair.SyncAction2 == mibeDexSchemaSyncAction.notInterested)
                        return scriptSyncResult;

                // Only syncDrop or inTblDrop drop the left trigger; an alter alone does not, and
                // is handled through the alter path below.
                if ((triggerPair.SyncAction1 & mibeDexSchemaSyncAction.syncDrop) != 0
                    || (triggerPair.SyncAction1 & mibeDexSchemaSyncAction.inTblDrop) != 0)
                {
                    // The cast assumes the entity is a Trigger; the scripter gets true, the drop
                    // error text and the left compatibility level.
                    scriptSyncResult.ScriptDrop1 = mibeDexScriptObject.Script((Trigger)triggerPair.LeftEntity, mibeDexScriptOptions.DROP, Batch1, true, sObjErrorDrop1, leftCompatibility);
                    // The trigger log template has no %o placeholder, so only the name, parent
                    // type and parent name are filled.
                    scriptSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.DROP_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.LeftEntity))
                                            .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.LeftEntity.Parent.SqlObjectType))
                                            .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                // Same drop rule on direction 2 for the right trigger.
                if ((triggerPair.SyncAction2 & mibeDexSchemaSyncAction.syncDrop) != 0
                        || (triggerPair.SyncAction2 & mibeDexSchemaSyncAction.inTblDrop) != 0)
                {
                    scriptSyncResult.ScriptDrop2 = mibeDexScriptObject.Script((Trigger)triggerPair.RightEntity, mibeDexScriptOptions.DROP, Batch2, true, sObjErrorDrop2, rightCompatibility);
                    scriptSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.DROP_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.RightEntity))
                                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.RightEntity.Parent.SqlObjectType))
                                        .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                // On alter, the right trigger is copied to the left side; which form is produced
                // depends on whether an inter-table drop removed the left trigger above.
                if ((triggerPair.SyncAction1 & mibeDexSchemaSyncAction.syncAlter) != 0)
                {
                    // With inTblDrop set, the left trigger was dropped above, so a full add is
                    // scripted with true and the add error text and logged as an add.
                    if ((triggerPair.SyncAction1 & mibeDexSchemaSyncAction.inTblDrop) != 0)
                    {
                        scriptSyncResult.ScriptAdd1 = mibeDexScriptObject.Script((Trigger)triggerPair.RightEntity, mibeDexScriptOptions.CREATE, Batch1, true, sObjErrorAdd1, leftCompatibility);
                        // The log names the left trigger while the script comes from the right
                        // one, so both entities must exist on this path.
                        scriptSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.ADD_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.LeftEntity))
                                            .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.LeftEntity.Parent.SqlObjectType))
                                            .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                    }
                    else
                    {
                        // Without inTblDrop the left trigger was not dropped; the call passes
                        // false with the alter error text and the log records an alter.
                        scriptSyncResult.ScriptAdd1 = mibeDexScriptObject.Script((Trigger)triggerPair.RightEntity, mibeDexScriptOptions.CREATE, Batch1, false, sObjErrorAlter1, leftCompatibility);
                        scriptSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.ALTER_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.LeftEntity))
                                            .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.LeftEntity.Parent.SqlObjectType))
                                            .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((triggerPair.SyncAction1 & mibeDexSchemaSyncAction.syncAdd) != 0)
                {
                    // A plain add copies the right trigger and logs it under the right trigger's
                    // name.
                    scriptSyncResult.ScriptAdd1 = mibeDexScriptObject.Script((Trigger)triggerPair.RightEntity, mibeDexScriptOptions.CREATE, Batch1, true, sObjErrorAdd1, leftCompatibility);
                    scriptSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.ADD_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.RightEntity))
                                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.RightEntity.Parent.SqlObjectType))
                                        .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((triggerPair.SyncAction1 & mibeDexSchemaSyncAction.inTblAdd) != 0 && (triggerPair.SyncAction1 & mibeDexSchemaSyncAction.syncDrop) == 0)
                {
                    // An inter-table add without sync drop recreates the left trigger on its own
                    // side with the left compatibility level.
                    scriptSyncResult.ScriptAdd1 = mibeDexScriptObject.Script((Trigger)triggerPair.LeftEntity, mibeDexScriptOptions.CREATE, Batch1, true, sObjErrorAdd1, leftCompatibility);
                    scriptSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.ADD_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.LeftEntity))
                                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.LeftEntity.Parent.SqlObjectType))
                                        .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                // Mirror for direction 2: on alter the left trigger is copied to the right side.
                if ((triggerPair.SyncAction2 & mibeDexSchemaSyncAction.syncAlter) != 0)
                {
                    // inTblDrop means the right trigger was dropped above, so a full add is
                    // scripted.
                    if ((triggerPair.SyncAction2 & mibeDexSchemaSyncAction.inTblDrop) != 0)
                    {
                        scriptSyncResult.ScriptAdd2 = mibeDexScriptObject.Script((Trigger)triggerPair.LeftEntity, mibeDexScriptOptions.CREATE, Batch2, true, sObjErrorAdd2, rightCompatibility);
                        // Logged under the right trigger's name, so both entities must exist here
                        // too.
                        scriptSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.ADD_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.RightEntity))
                                            .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.RightEntity.Parent.SqlObjectType))
                                            .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                    }
                    else
                    {
                        // Otherwise false and the direction 2 alter error text are passed, and an
                        // alter is logged.
                        scriptSyncResult.ScriptAdd2 = mibeDexScriptObject.Script((Trigger)triggerPair.LeftEntity, mibeDexScriptOptions.CREATE, Batch2, false, sObjErrorAlter2, rightCompatibility);
                        scriptSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.ALTER_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.RightEntity))
                                            .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.RightEntity.Parent.SqlObjectType))
                                            .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((triggerPair.SyncAction2 & mibeDexSchemaSyncAction.syncAdd) != 0)
                {
                    // A plain add copies the left trigger to the right side.
                    scriptSyncResult.ScriptAdd2 = mibeDexScriptObject.Script((Trigger)triggerPair.LeftEntity, mibeDexScriptOptions.CREATE, Batch2, true, sObjErrorAdd2, rightCompatibility);
                    scriptSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.ADD_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.LeftEntity))
                                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.LeftEntity.Parent.SqlObjectType))
                                        .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((triggerPair.SyncAction2 & mibeDexSchemaSyncAction.inTblAdd) != 0
                    && (triggerPair.SyncAction2 & mibeDexSchemaSyncAction.syncDrop) == 0)
                {
                    // An inter-table add without sync drop recreates the right trigger on its own
                    // side.
                    scriptSyncResult.ScriptAdd2 = mibeDexScriptObject.Script((Trigger)triggerPair.RightEntity, mibeDexScriptOptions.CREATE, Batch2, true, sObjErrorAdd2, rightCompatibility);
                    scriptSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.ADD_TRIGGER.Replace("%s", mibeDexFormat.FullNameB(triggerPair.RightEntity))
                                        .Replace("%pt", mibeDexObjectConst.GetxSQLCode(triggerPair.RightEntity.Parent.SqlObjectType))
                                        .Replace("%po", mibeDexFormat.ParentFullNameB(triggerPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                return scriptSyncResult;
            }
            catch (SchemaDataException schemaExp)
            {
                // Schema errors pass through unchanged.
                throw schemaExp;
            }
            catch (Exception exp)
            {
                // Other failures are wrapped with the errSCSyncTrigger key, separate from the
                // errSCSyncObject key the two methods above use.
                SchemaDataException schemaDataExp = new SchemaDataException("errSCSyncTrigger", exp);
                throw schemaDataExp;
            }
        }
    }
}
