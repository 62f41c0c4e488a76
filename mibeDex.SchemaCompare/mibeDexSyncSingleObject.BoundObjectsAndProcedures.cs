/*
 * These methods build the drop and add scripts, with log text, that bring one compared object pair
 * into line across two databases. The pair types are defaults bound to user-defined data types,
 * rules bound to columns, rules bound to user-defined data types, and stored procedures. Each
 * method reads two bit-flag actions. SyncAction1 drives the scripts that run on the left side:
 * they drop LeftEntity and create from RightEntity under Batch1 and leftCompatibility. SyncAction2
 * drives the mirror work for the right side. Results live only in a new mibeDexSyncResult per
 * call, and drop blocks are always tested before add or alter blocks in each direction.
 */
using mibeDexSyncEntityAction = mibeDex.SchemaCompare.mibeDexSynchronizeAction;
namespace mibeDex.SchemaCompare
{
    using System;

    using mibeDex.ObjectSchema;
    using mibeDex.telneLio;

    internal sealed partial class mibeDexSyncSingleObject
    {
        /// <summary>
        /// Returns unbind and bind scripts for a DefaultBoundUDDT pair. The scripts come from each
        /// entity's own ScriptObject, and the log templates get the default name for "%d" and the
        /// type name for "%s".
        /// </summary>
        internal static mibeDexSyncResult SyncDefaultBoundUDDT(EntityPair entityPair,
                                                            System.Int64 Options,
                                                            System.String Batch1,
                                                            System.String Batch2,
                                                            System.String sObjErrorDrop1,
                                                            System.String sObjErrorAdd1,
                                                            System.String sObjErrorAlter1,
                                                            System.String sObjErrorDrop2,
                                                            System.String sObjErrorAdd2,
                                                            System.String sObjErrorAlter2,
                                                            SqlServerCompatibility leftCompatibility,
                                                            SqlServerCompatibility rightCompatibility)
        {
            // Each return path in this method hands back this object. An early exit leaves every
            // script and log field at its initial value.
            mibeDexSyncResult result = new mibeDexSyncResult();

            long scriptOption = 0;

            try
            {
                // Exits only when neither direction has work. If either action holds any other
                // value, both directions go on to the flag tests below.
                if (entityPair.SyncAction1 == (int) mibeDexSyncEntityAction.None || entityPair.SyncAction1 == (int) mibeDexSyncEntityAction.Identical)
                {
                    if (entityPair.SyncAction2 == (int)mibeDexSyncEntityAction.None || entityPair.SyncAction2 == (int)mibeDexSyncEntityAction.Identical)
                    {
                        return result;
                    }
                }

                // Add scripts use option 2, with bit 32768 added when bit 16384 of Options is set.
                // For example, Options = 16384 gives 32770, and Options = 0 leaves 2.
                scriptOption = 2L;

                if ((Options & 16384L) != 0)
                {
                    scriptOption = scriptOption | 32768L;
                }

                // A Drop in direction 1 scripts the left binding with option 1 under Batch1. The
                // cast to DefaultBoundUDDT supplies the default name. If the left entity is
                // another type, the cast throws, and the general catch below rethrows it as
                // "errSCSyncObject".
                if ((entityPair.SyncAction1 & (int)mibeDexSyncEntityAction.Drop) != 0)
                {
                    result.ScriptDrop1 = entityPair.LeftEntity.ScriptObject(1, Batch1, leftCompatibility);

                    result.LogDrop1 = result.LogDrop1 + mibeDexSyncScriptLogConst.sLogUnbindDefaultUDDT.Replace("%d", ((DefaultBoundUDDT)entityPair.LeftEntity).DefaultFullNameB)
                                                                                                    .Replace("%s", mibeDexFormat.FullNameB(entityPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                // This mirrors the Drop block above for direction 2, using the right entity,
                // Batch2 and rightCompatibility.
                if ((entityPair.SyncAction2 & (int)mibeDexSyncEntityAction.Drop) != 0)
                {
                    result.ScriptDrop2 = entityPair.RightEntity.ScriptObject(1, Batch2, rightCompatibility);

                    result.LogDrop2 = result.LogDrop2 + mibeDexSyncScriptLogConst.sLogUnbindDefaultUDDT.Replace("%d", ((DefaultBoundUDDT)entityPair.RightEntity).DefaultFullNameB)
                                                                                                    .Replace("%s", mibeDexFormat.FullNameB(entityPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                // Alter is tested before Add, so a pair flagged with both is treated as an alter.
                // An alter sets ScriptDrop1 itself, even without the Drop bit, and then scripts
                // the right entity's binding for the left server.
                if ((entityPair.SyncAction1 & (int) mibeDexSyncEntityAction.Alter) != 0)
                {
                    result.ScriptDrop1 = entityPair.LeftEntity.ScriptObject(1, Batch1, leftCompatibility);
                    result.ScriptAdd1  = entityPair.RightEntity.ScriptObject(scriptOption, Batch1, leftCompatibility);

                    result.LogDrop1 = result.LogDrop1 + mibeDexSyncScriptLogConst.sLogUnbindDefaultUDDT.Replace("%s", mibeDexFormat.FullNameB(entityPair.LeftEntity))
                                                                                                    + mibeDexFormat.FormatLineBreak(1);
                    result.LogAdd1  = result.LogAdd1 + mibeDexSyncScriptLogConst.sLogBindDefaultUDDT.Replace("%s", mibeDexFormat.FullNameB(entityPair.LeftEntity))
                                                                                                    + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((entityPair.SyncAction1 & (int) mibeDexSyncEntityAction.Add) != 0)
                {
                    // With Add alone, nothing is dropped. The right entity's binding is rendered
                    // with leftCompatibility because the script runs on the left side.
                    result.ScriptAdd1 = entityPair.RightEntity.ScriptObject(scriptOption, Batch1, leftCompatibility);

                    result.LogAdd1 = result.LogAdd1 + mibeDexSyncScriptLogConst.sLogBindDefaultUDDT.Replace("%d", ((DefaultBoundUDDT)entityPair.RightEntity).DefaultFullNameB)
                                                                                                .Replace("%s", mibeDexFormat.FullNameB(entityPair.RightEntity))
                                                                                                + mibeDexFormat.FormatLineBreak(1);
                }

                // In direction 2 the roles swap: the right binding is dropped, and the left entity
                // is scripted as the new one under Batch2 and rightCompatibility.
                if ((entityPair.SyncAction2 & (int) mibeDexSyncEntityAction.Alter) != 0)
                {
                    result.ScriptDrop2 = entityPair.RightEntity.ScriptObject(1, Batch2, rightCompatibility);
                    result.ScriptAdd2  = entityPair.LeftEntity.ScriptObject(scriptOption, Batch2, rightCompatibility);

                    result.LogDrop2 = result.LogDrop2 + mibeDexSyncScriptLogConst.sLogUnbindDefaultUDDT.Replace("%s", mibeDexFormat.FullNameB(entityPair.RightEntity))
                                                                                                    + mibeDexFormat.FormatLineBreak(1);
                    result.LogAdd2  = result.LogAdd2 + mibeDexSyncScriptLogConst.sLogBindDefaultUDDT.Replace("%s", mibeDexFormat.FullNameB(entityPair.RightEntity))
                                                                                                    + mibeDexFormat.FormatLineBreak(1); ;       
                }
                else if ((entityPair.SyncAction2 & (int) mibeDexSyncEntityAction.Add) != 0)
                {
                    // This is the direction-2 add. The left entity is cast to DefaultBoundUDDT for
                    // the default name in the log line, so a wrong type fails here and is wrapped
                    // below.
                    result.ScriptAdd2 = entityPair.LeftEntity.ScriptObject(scriptOption, Batch2, rightCompatibility);
                    result.LogAdd2 = result.LogAdd2 + mibeDexSyncScriptLogConst.sLogBindDefaultUDDT.Replace("%d", ((DefaultBoundUDDT)entityPair.LeftEntity).DefaultFullNameB)
                                                                                                .Replace("%s", mibeDexFormat.FullNameB(entityPair.LeftEntity))
                                                                                                + mibeDexFormat.FormatLineBreak(1);
                }

                return result;
            }
            catch (SchemaDataException se)
            {
                // A SchemaDataException raised inside the scripting calls passes through this
                // catch without being wrapped.
                throw se;
            }
            catch (System.Exception e)
            {
                // Any other failure, including invalid casts, reaches the caller as a
                // SchemaDataException with key "errSCSyncObject" and the original exception
                // inside.
                SchemaDataException s_e = new SchemaDataException("errSCSyncObject", e);
                throw s_e;
            }
        }

        /// <summary>
        /// Returns unbind and bind scripts for a RuleBoundColumn pair. The log templates take the
        /// rule name for "%r", the parent name for "%t" and the column for "%s". Every script here
        /// is built with an empty batch string, not Batch1 or Batch2.
        /// </summary>
        internal static mibeDexSyncResult SyncRuleBoundColumn(EntityPair entityPair,
                                                           System.Int64 Options,
                                                           System.String Batch1,
                                                           System.String Batch2,
                                                           System.String sObjErrorDrop1,
                                                           System.String sObjErrorAdd1,
                                                           System.String sObjErrorAlter1,
                                                           System.String sObjErrorDrop2,
                                                           System.String sObjErrorAdd2,
                                                           System.String sObjErrorAlter2,
                                                           SqlServerCompatibility leftCompatibility,
                                                           SqlServerCompatibility rightCompatibility)
        {
            // The result stays empty when both actions are None or Identical.
            mibeDexSyncResult result = new mibeDexSyncResult();

            RuleBoundColumn leftRuleBoundColumn;
            RuleBoundColumn rightRuleBoundColumn;

            try
            {
                if (entityPair.SyncAction1 == (int) mibeDexSyncEntityAction.None || entityPair.SyncAction1 == (int) mibeDexSyncEntityAction.Identical)
                {
                    if (entityPair.SyncAction2 == (int) mibeDexSyncEntityAction.None || entityPair.SyncAction2 == (int) mibeDexSyncEntityAction.Identical)
                    {
                        return result;
                    }
                }

                // Both entities are cast before any flag test, so a pair with a
                // non-RuleBoundColumn entity on either side fails here, even if that side has no
                // work. The failure is wrapped as "errSCSyncObject".
                leftRuleBoundColumn  = (RuleBoundColumn)entityPair.LeftEntity;
                rightRuleBoundColumn = (RuleBoundColumn)entityPair.RightEntity;

                // Besides Drop and Alter, ParentAltered also unbinds the left rule. For example,
                // SyncAction1 = ParentAltered alone yields ScriptDrop1 only, because ParentAltered
                // is not one of the add conditions below.
                if ((entityPair.SyncAction1 & (int)mibeDexSyncEntityAction.Drop ) != 0 ||
                    (entityPair.SyncAction1   & (int) mibeDexSyncEntityAction.Alter) != 0 ||
                    (entityPair.SyncAction1   & (int)mibeDexSyncEntityAction.ParentAltered) != 0)
                {
                    result.ScriptDrop1 = entityPair.LeftEntity.ScriptObject(1, "", leftCompatibility);

                    result.LogDrop1 = result.LogDrop1 + mibeDexSyncScriptLogConst.sLogUnbindRule.Replace("%r", mibeDexFormat.FullNameB(leftRuleBoundColumn.BoundRule))
                                                                                            .Replace("%t", mibeDexFormat.ParentFullNameB(leftRuleBoundColumn))
                                                                                            .Replace("%s", mibeDexFormat.FullNameB(leftRuleBoundColumn))
                                                                                            + mibeDexFormat.FormatLineBreak(1);
                }

                // Direction 2 uses the same three drop triggers, scripting the right entity with
                // rightCompatibility.
                if ((entityPair.SyncAction2 & (int)mibeDexSyncEntityAction.Drop) != 0 ||
                    (entityPair.SyncAction2 & (int) mibeDexSyncEntityAction.Alter) != 0 ||
                    (entityPair.SyncAction2 & (int)mibeDexSyncEntityAction.ParentAltered) != 0)
                {
                    result.ScriptDrop2 = entityPair.RightEntity.ScriptObject(1,  "", rightCompatibility);

                    result.LogDrop2 = result.LogDrop2 + mibeDexSyncScriptLogConst.sLogUnbindRule.Replace("%r", mibeDexFormat.FullNameB(rightRuleBoundColumn.BoundRule))
                                                                                            .Replace("%t", mibeDexFormat.ParentFullNameB(rightRuleBoundColumn))
                                                                                            .Replace("%s", mibeDexFormat.FullNameB(rightRuleBoundColumn))
                                                                                            + mibeDexFormat.FormatLineBreak(1);
                }

                // Alter or Add binds the right side's rule onto the left with fixed option 2. The
                // log describes the right entity's rule, parent and column.
                if ((entityPair.SyncAction1 & (int) mibeDexSyncEntityAction.Alter) != 0 ||
                    (entityPair.SyncAction1 & (int) mibeDexSyncEntityAction.Add) != 0)
                {
                    result.ScriptAdd1 = entityPair.RightEntity.ScriptObject(2, "", leftCompatibility);

                    result.LogAdd1 = result.LogAdd1 + mibeDexSyncScriptLogConst.sLogBindRule.Replace("%r", mibeDexFormat.FullNameB(rightRuleBoundColumn.BoundRule))
                                                                                        .Replace("%t", mibeDexFormat.ParentFullNameB(rightRuleBoundColumn))
                                                                                        .Replace("%s", mibeDexFormat.FullNameB(rightRuleBoundColumn))
                                                                                        + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((entityPair.SyncAction1 & (int) mibeDexSyncEntityAction.ParentDropped) != 0 || (entityPair.SyncAction1 & (int) mibeDexSyncEntityAction.ParentRecreated) != 0)
                {
                    // When the parent is dropped or recreated but the binding itself is not
                    // dropped, the left entity's own binding is scripted again. For example,
                    // ParentRecreated alone gives ScriptAdd1 from LeftEntity, while ParentDropped
                    // together with Drop adds nothing.
                    if ((entityPair.SyncAction1 & (int) mibeDexSyncEntityAction.Drop) == 0)
                    {
                        result.ScriptAdd1 = entityPair.LeftEntity.ScriptObject(2, "", leftCompatibility);

                        result.LogAdd1 = result.LogAdd1 + mibeDexSyncScriptLogConst.sLogBindRule.Replace("%r", mibeDexFormat.FullNameB(leftRuleBoundColumn.BoundRule))
                                                                                            .Replace("%t", mibeDexFormat.ParentFullNameB(leftRuleBoundColumn))
                                                                                            .Replace("%s", mibeDexFormat.FullNameB(leftRuleBoundColumn))
                                                                                            + mibeDexFormat.FormatLineBreak(1);
                    }
                }

                if ((entityPair.SyncAction2 & (int) mibeDexSyncEntityAction.Alter) != 0 ||
                    (entityPair.SyncAction2 & (int) mibeDexSyncEntityAction.Add) != 0)
                {
                    // The direction-2 add scripts the left entity for the right server, and its
                    // log line names the left rule, parent and column.
                    result.ScriptAdd2 = entityPair.LeftEntity.ScriptObject(2, "", rightCompatibility);

                    result.LogAdd2 = result.LogAdd2 + mibeDexSyncScriptLogConst.sLogBindRule.Replace("%r", mibeDexFormat.FullNameB(leftRuleBoundColumn.BoundRule))
                                                                                        .Replace("%t", mibeDexFormat.ParentFullNameB(leftRuleBoundColumn))
                                                                                        .Replace("%s", mibeDexFormat.FullNameB(leftRuleBoundColumn))
                                                                                        + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((entityPair.SyncAction2 & (int) mibeDexSyncEntityAction.ParentDropped) != 0 || (entityPair.SyncAction2 & (int) mibeDexSyncEntityAction.ParentRecreated) != 0)
                {
                    // This mirrors the rebind case above: the right entity is rescripted when its
                    // parent was dropped or recreated and the Drop bit is clear.
                    if ((entityPair.SyncAction2 & (int) mibeDexSyncEntityAction.Drop) == 0)
                    {
                        result.ScriptAdd2 = entityPair.RightEntity.ScriptObject(2, "", rightCompatibility);

                        result.LogAdd2 = result.LogAdd2 + mibeDexSyncScriptLogConst.sLogBindRule.Replace("%r", mibeDexFormat.FullNameB(rightRuleBoundColumn.BoundRule))
                                                                                            .Replace("%t", mibeDexFormat.ParentFullNameB(rightRuleBoundColumn))
                                                                                            .Replace("%s", mibeDexFormat.FullNameB(rightRuleBoundColumn))
                                                                                            + mibeDexFormat.FormatLineBreak(1);
                    }
                }

                // Both directions have been filled independently, so one call can return scripts
                // for one side, the other side or both.
                return result;
            }
            catch (SchemaDataException se)
            {
                // A SchemaDataException is rethrown as it is, so its own message key reaches the
                // caller.
                throw se;
            }
            catch (System.Exception e)
            {
                // Other exceptions, including a failed RuleBoundColumn cast, are wrapped with key
                // "errSCSyncObject".
                SchemaDataException s_e = new SchemaDataException("errSCSyncObject", e);
                throw s_e;
            }
        }

        /// <summary>
        /// Returns unbind and bind scripts for a RuleBoundUDDT pair. It follows the same flow as
        /// SyncDefaultBoundUDDT, but it uses RuleFullNameB for "%r" and a different Options bit for
        /// the add option.
        /// </summary>
        internal static mibeDexSyncResult SyncRuleBoundUDDT(EntityPair entityPair,
                                                           System.Int64 Options,
                                                           System.String Batch1,
                                                           System.String Batch2,
                                                           System.String sObjErrorDrop1,
                                                           System.String sObjErrorAdd1,
                                                           System.String sObjErrorAlter1,
                                                           System.String sObjErrorDrop2,
                                                           System.String sObjErrorAdd2,
                                                           System.String sObjErrorAlter2,
                                                           SqlServerCompatibility leftCompatibility,
                                                           SqlServerCompatibility rightCompatibility)
        {
            // The result is returned empty when neither action needs work.
            mibeDexSyncResult result = new mibeDexSyncResult();

            // The value set here is replaced before any use, because the early return comes first.
            long scriptOption = 0;

            try
            {
                if (entityPair.SyncAction1 == (int) mibeDexSyncEntityAction.None || entityPair.SyncAction1 == (int) mibeDexSyncEntityAction.Identical)
                {
                    if (entityPair.SyncAction2 == (int) mibeDexSyncEntityAction.None || entityPair.SyncAction2 == (int) mibeDexSyncEntityAction.Identical)
                    {
                        return result;
                    }
                }

                // Add scripts use option 2, with bit 2097152 added when bit 1024 of Options is
                // set. For example, Options = 1024 gives 2097154, and Options = 16384 alone leaves
                // 2.
                scriptOption = 2L;

                if ((Options & 1024L) != 0)
                {
                    scriptOption = scriptOption | 2097152L;
                }

                // A Drop unbinds the left rule under Batch1. The cast to RuleBoundUDDT supplies
                // the rule name, and a pair of another type fails here and is wrapped below.
                if ((entityPair.SyncAction1 & (int)mibeDexSyncEntityAction.Drop) != 0)
                {
                    result.ScriptDrop1 = entityPair.LeftEntity.ScriptObject(1, Batch1, leftCompatibility);

                    result.LogDrop1 = result.LogDrop1 + mibeDexSyncScriptLogConst.sLogUnbindRuleUDDT.Replace("%r", ((RuleBoundUDDT)entityPair.LeftEntity).RuleFullNameB)
                                                                                                    .Replace("%s", mibeDexFormat.FullNameB(entityPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                // This is the direction-2 unbind of the right entity, rendered with
                // rightCompatibility.
                if ((entityPair.SyncAction2 & (int)mibeDexSyncEntityAction.Drop) != 0)
                {
                    result.ScriptDrop2 = entityPair.RightEntity.ScriptObject(1, Batch2, rightCompatibility);

                    result.LogDrop2 = result.LogDrop2 + mibeDexSyncScriptLogConst.sLogUnbindRuleUDDT.Replace("%r", ((RuleBoundUDDT)entityPair.RightEntity).RuleFullNameB)
                                                                                                    .Replace("%s", mibeDexFormat.FullNameB(entityPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                // Alter is tested before Add. It both drops the left binding and scripts the right
                // entity's binding with scriptOption, so ScriptDrop1 is set even when the Drop bit
                // is clear.
                if ((entityPair.SyncAction1 & (int)mibeDexSyncEntityAction.Alter) != 0)
                {
                    result.ScriptDrop1 = entityPair.LeftEntity.ScriptObject(1, Batch1, leftCompatibility);
                    result.ScriptAdd1  = entityPair.RightEntity.ScriptObject(scriptOption, Batch1, leftCompatibility);

                    result.LogDrop1 = result.LogDrop1 + mibeDexSyncScriptLogConst.sLogUnbindRuleUDDT.Replace("%s", mibeDexFormat.FullNameB(entityPair.LeftEntity))
                                                                                                    + mibeDexFormat.FormatLineBreak(1);
                    result.LogAdd1 = result.LogAdd1 + mibeDexSyncScriptLogConst.sLogBindRuleUDDT.Replace("%s", mibeDexFormat.FullNameB(entityPair.LeftEntity))
                                                                                                    + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((entityPair.SyncAction1 & (int)mibeDexSyncEntityAction.Add) != 0) {

                    // A plain Add scripts only the right entity's binding for the left side. The
                    // log line gets both the rule name and the type name.
                    result.ScriptAdd1 = entityPair.RightEntity.ScriptObject(scriptOption, Batch1, leftCompatibility);
            
                    result.LogAdd1 = result.LogAdd1 + mibeDexSyncScriptLogConst.sLogBindRuleUDDT.Replace("%r", ((RuleBoundUDDT)entityPair.RightEntity).RuleFullNameB)
                                                                        .Replace("%s", mibeDexFormat.FullNameB(entityPair.RightEntity))
                                                                        + mibeDexFormat.FormatLineBreak(1);
                }

                // The direction-2 alter drops the right binding and scripts the left entity's
                // binding under Batch2.
                if ((entityPair.SyncAction2 & (int) mibeDexSyncEntityAction.Alter) != 0)
                {
                    result.ScriptDrop2 = entityPair.RightEntity.ScriptObject(1, Batch2, rightCompatibility);
                    result.ScriptAdd2  = entityPair.LeftEntity.ScriptObject(scriptOption, Batch2, rightCompatibility);

                    result.LogDrop2 = result.LogDrop2 + mibeDexSyncScriptLogConst.sLogUnbindRuleUDDT.Replace("%s", mibeDexFormat.FullNameB(entityPair.RightEntity))
                                                                                                    + mibeDexFormat.FormatLineBreak(1);
                    result.LogAdd2  = result.LogAdd2 + mibeDexSyncScriptLogConst.sLogBindRuleUDDT.Replace("%s", mibeDexFormat.FullNameB(entityPair.RightEntity))
                                                                                                    + mibeDexFormat.FormatLineBreak(1); ;
                }
                else if ((entityPair.SyncAction2 & (int)mibeDexSyncEntityAction.Add) != 0)
                {
                    // The direction-2 add takes the left entity's binding and rule name, so the
                    // left entity must be a RuleBoundUDDT.
                    result.ScriptAdd2 = entityPair.LeftEntity.ScriptObject(scriptOption, Batch2, rightCompatibility);
                    result.LogAdd2 = result.LogAdd2 + mibeDexSyncScriptLogConst.sLogBindRuleUDDT.Replace("%r", ((RuleBoundUDDT)entityPair.LeftEntity).RuleFullNameB)
                                                                                                .Replace("%s", mibeDexFormat.FullNameB(entityPair.LeftEntity))
                                                                                                + mibeDexFormat.FormatLineBreak(1);
                }
            
                // Direction 1 fills only the "1" fields and direction 2 only the "2" fields, so
                // neither direction overwrites the other.
                return result;
            }
            catch (SchemaDataException se)
            {
                // This rethrows the exception the scripting layer raised, keeping its own message
                // key.
                throw se;
            }
            catch (System.Exception e)
            {
                // Other failures are wrapped with key "errSCSyncObject", matching the other
                // bound-object methods.
                SchemaDataException s_e = new SchemaDataException("errSCSyncObject", e);
                throw s_e;
            }
        }

        /// <summary>
        /// Builds the drop and create or alter scripts for a stored procedure, in both directions.
        /// These go through mibeDexScriptObject.Script with per-direction error texts, and not
        /// through the entity's own ScriptObject. An invalid-dependency warning is set for any
        /// procedure scripted to the other side.
        /// </summary>
        internal static mibeDexSyncResult SyncSP(ProcedurePair procedurePair, System.Int64 Options, System.String Batch1, System.String Batch2,
            System.String sObjErrorDrop1, System.String sObjErrorAdd1, System.String sObjErrorAlter1, System.String sObjErrorDrop2, 
            System.String sObjErrorAdd2, System.String sObjErrorAlter2, SqlServerCompatibility leftCompatibility, 
            SqlServerCompatibility rightCompatibility)
        {
            // The result is returned untouched when there is no work in either direction.
            mibeDexSyncResult result = new mibeDexSyncResult();

            try
            {
                // Besides None and Identical, a raw action value of 1 also counts as no work. The
                // method returns only when both directions fall in this set.
                if (procedurePair.SyncAction1 == (int) mibeDexSyncEntityAction.None || procedurePair.SyncAction1 == (int) mibeDexSyncEntityAction.Identical ||
                    procedurePair.SyncAction1 == 1)
                {
                    if (procedurePair.SyncAction2 == (int)mibeDexSyncEntityAction.None || procedurePair.SyncAction2 == (int)mibeDexSyncEntityAction.Identical ||
                    procedurePair.SyncAction2 == 1)
                    {
                        return result;
                    }
                }

                // Both SameAsDependent bits force a drop of the left procedure, as the Drop bit
                // does. The Add branch below also reacts to these bits, so such a procedure is
                // dropped and then recreated.
                if ((procedurePair.SyncAction1 & (int)mibeDexSyncEntityAction.Drop) != 0 || (procedurePair.SyncAction1 & (int)mibeDexSyncEntityAction.SameAsDependentAltered) != 0
                    || (procedurePair.SyncAction1 & (int)mibeDexSyncEntityAction.SameAsDependentDropped) != 0)
                {
                    // The drop script goes through mibeDexScriptObject.Script with option 1, true,
                    // and the direction-1 drop error text.
                    result.ScriptDrop1 = mibeDexScriptObject.Script(procedurePair.LeftEntity, 1, Batch1, true, sObjErrorDrop1);

                    result.LogDrop1 = result.LogDrop1 + mibeDexSyncScriptLogConst.sLogDropSP.Replace("%s", mibeDexFormat.FullNameB(procedurePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                if ((procedurePair.SyncAction2 & (int)mibeDexSyncEntityAction.Drop) != 0 || (procedurePair.SyncAction2 & (int)mibeDexSyncEntityAction.SameAsDependentAltered) != 0
                    || (procedurePair.SyncAction2 & (int)mibeDexSyncEntityAction.SameAsDependentDropped) != 0)
                {
                    // For direction 2, the right procedure is dropped with Batch2 and the
                    // direction-2 drop error text.
                    result.ScriptDrop2 = mibeDexScriptObject.Script(procedurePair.RightEntity, 1, Batch2, true, sObjErrorDrop2);


                    result.LogDrop2 = result.LogDrop2 + mibeDexSyncScriptLogConst.sLogDropSP.Replace("%s", mibeDexFormat.FullNameB(procedurePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }


                // Alter is tested before Add and the dependent bits. It scripts the right
                // procedure with false as the fourth argument and the alter error text, while the
                // log line names the left procedure.
                if ((procedurePair.SyncAction1 & (int)mibeDexSyncEntityAction.Alter) != 0)
                {
                    result.ScriptAdd1 = mibeDexScriptObject.Script(procedurePair.RightEntity, 2, Batch1, false, sObjErrorAlter1);

                    result.LogAdd1 = result.LogAdd1 + mibeDexSyncScriptLogConst.sLogAlterSP.Replace("%s", mibeDexFormat.FullNameB(procedurePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);

                    // The warning checks the procedure whose definition is being written, which
                    // here is the right one. Because Warning1 is assigned and not appended, it
                    // holds at most one line.
                    if (procedurePair.RightEntity.DependencyInvalid)
                    {
                        result.Warning1= "Object: " + mibeDexFormat.FullName(procedurePair.RightEntity) + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((procedurePair.SyncAction1 & (int)mibeDexSyncEntityAction.Add) != 0 || (procedurePair.SyncAction1 & (int)mibeDexSyncEntityAction.SameAsDependentAltered) != 0
                    || (procedurePair.SyncAction1 & (int)mibeDexSyncEntityAction.SameAsDependentDropped) != 0)
                {
                    // This branch is reached for Add or either SameAsDependent bit when Alter is
                    // clear. For example, SyncAction1 = SameAsDependentAltered gives ScriptDrop1
                    // above plus a full create of the right procedure here, with true as the
                    // fourth argument and the add error text.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(procedurePair.RightEntity, 2, Batch1, true, sObjErrorAdd1);

                    result.LogAdd1 = result.LogAdd1 + mibeDexSyncScriptLogConst.sLogAddSP.Replace("%s", mibeDexFormat.FullNameB(procedurePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);

                    // This is the same dependency check as in the alter branch. Since only one of
                    // the two branches runs, Warning1 is set at most once.
                    if (procedurePair.RightEntity.DependencyInvalid)
                    {
                        result.Warning1= "Object: " + mibeDexFormat.FullName(procedurePair.RightEntity) + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }


                // The direction-2 alter writes the left procedure's definition for the right side,
                // while the log line names the right procedure.
                if ((procedurePair.SyncAction2 & (int)mibeDexSyncEntityAction.Alter) != 0)
                {
                    result.ScriptAdd2 = mibeDexScriptObject.Script(procedurePair.LeftEntity, 2, Batch2, false, sObjErrorAlter2);


                    result.LogAdd2 = result.LogAdd2 + mibeDexSyncScriptLogConst.sLogAlterSP.Replace("%s", mibeDexFormat.FullNameB(procedurePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);

                    // Warning2 reflects the left procedure, because its definition is what gets
                    // scripted for the right side.
                    if (procedurePair.LeftEntity.DependencyInvalid)
                    {
                        result.Warning2 = "Object: " + mibeDexFormat.FullName(procedurePair.LeftEntity) + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((procedurePair.SyncAction2 & (int)mibeDexSyncEntityAction.Add) != 0 || (procedurePair.SyncAction2 & (int)mibeDexSyncEntityAction.SameAsDependentAltered) != 0
                    || (procedurePair.SyncAction2 & (int)mibeDexSyncEntityAction.SameAsDependentDropped) != 0)
                {
                    // In direction 2, Add or either SameAsDependent bit creates the left procedure
                    // on the right side, after any drop set above.
                    result.ScriptAdd2 = mibeDexScriptObject.Script(procedurePair.LeftEntity, 2, Batch2, true, sObjErrorAdd2);

                    result.LogAdd2 = result.LogAdd2 + mibeDexSyncScriptLogConst.sLogAddSP.Replace("%s", mibeDexFormat.FullNameB(procedurePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);

                    if (procedurePair.LeftEntity.DependencyInvalid)
                    {
                        result.Warning2 = "Object: " + mibeDexFormat.FullName(procedurePair.LeftEntity) + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }

                // Warnings are returned alongside the scripts in the same result and do not stop
                // either script from being produced.
                return result;
            }
            catch (SchemaDataException se)
            {
                throw se;
            }
            catch (System.Exception ex)
            {
                // Non-schema failures from stored procedure scripting are wrapped with their own
                // key, "errSCSyncP", not the "errSCSyncObject" used by the bound-object methods.
                throw new SchemaDataException("errSCSyncSP", ex);
            }
        } 
    }
}
