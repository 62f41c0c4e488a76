/*
 * Turns the comparison outcome for one pair of matched objects (functions, views or database
 * roles) into synchronization scripts for both directions. Each method reads the pair's
 * SyncAction1 and SyncAction2 bit flags and fills one mibeDexSyncResult with drop scripts, add or
 * alter scripts, appended log lines and warnings. Side 1 drops or rewrites the left entity from
 * the right one through Batch1, and side 2 does the mirror through Batch2. Functions and views are
 * scripted through mibeDexScriptObject.Script, while roles script themselves or get a hand-built
 * ALTER AUTHORIZATION chunk quoted by QuoteIdentifier. In every method the drop checks for both
 * sides run before the add checks, and any failure leaves the method as a SchemaDataException.
 */
using System;

using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using ScriptSettings = mibeDex.SchemaCompare.mibeDexScriptOptions;


namespace mibeDex.SchemaCompare
{
    internal sealed partial class mibeDexSyncSingleObject
    {
        //
        //SyncUDFSingle
        //
        internal static mibeDexSyncResult SyncUDF(
            FunctionPair functionPair, 
            long Options, 
            string Batch1, 
            string Batch2,
            string sObjErrorDrop1,
            string sObjErrorAdd1,
            string sObjErrorAlter1,
            string sObjErrorDrop2,
            string sObjErrorAdd2,
            string sObjErrorAlter2,
            SqlServerCompatibility leftCompatibility,
            SqlServerCompatibility rightCompatibility)
        {
            // This object is returned as is when the early check below applies, so callers get a
            // result, never null.
            mibeDexSyncResult result = new mibeDexSyncResult();
           
            // The skip test compares with ==, not with bit masks, so it only applies when a whole
            // action value is exactly Eq, Error or Warning; an action holding any extra bit goes
            // on to the flag checks.
            try
            {
                //ignore
                if (functionPair.SyncAction1 == (long)CompareResult.Eq ||
                    functionPair.SyncAction1 == (long)CompareResult.Error ||
                    functionPair.SyncAction1 == (long)CompareResult.Warning)
                {
                    // Both sides must be idle to skip. If only one is, the method goes on and both
                    // sides go through every flag check below.
                    if (functionPair.SyncAction2 == (long)CompareResult.Eq ||
                        functionPair.SyncAction2 == (long)CompareResult.Error ||
                        functionPair.SyncAction2 == (long)CompareResult.Warning)
                    {
                        return result;
                    }
                }
                //drop

                if ((functionPair.SyncAction1 & (long)CompareResult.Dif) != 0 ||
                    (functionPair.SyncAction1 & (long)CompareResult.NextIteration) != 0)
                {
                    // Dif or NextIteration drops the left function with ssDefault and the drop
                    // error text. With NextIteration and no Add, the add pass also takes the
                    // dN/NextIteration branch, so one action both drops and re-adds the function.
                    result.ScriptDrop1 = mibeDexScriptObject.Script(functionPair.LeftEntity, (long)ScriptSettings.ssDefault, Batch1, true, sObjErrorDrop1);
                    result.LogDrop1 += mibeDexSyncScriptLogConst.sLogDropUDF.Replace("%s", mibeDexFormat.FullNameB(functionPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((functionPair.SyncAction1 & (long)CompareResult.DifSchemaOnly) != 0)
                {
                    // Reached only when neither Dif nor NextIteration is set; it scripts with
                    // ssOnlySchemaBind and logs an alter rather than a drop, pairing with the
                    // AddSchemaOnly branch below.
                    result.ScriptDrop1 = mibeDexScriptObject.Script(functionPair.LeftEntity, (long)ScriptSettings.ssOnlySchemaBind, Batch1, true, sObjErrorDrop1);
                    result.LogDrop1 += mibeDexSyncScriptLogConst.sLogAlterUDFDropSchema.Replace("%s", mibeDexFormat.FullNameB(functionPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                if ((functionPair.SyncAction2 & (long)CompareResult.Dif) != 0 ||
                     (functionPair.SyncAction2 & (long)CompareResult.NextIteration) != 0)
                {
                    // Mirror of side 1, using the right entity, Batch2 and the side-2 drop error
                    // string; it does not depend on what side 1 chose.
                    result.ScriptDrop2 = mibeDexScriptObject.Script(functionPair.RightEntity, (long)ScriptSettings.ssDefault, Batch2, true, sObjErrorDrop2);
                    result.LogDrop2 += mibeDexSyncScriptLogConst.sLogDropUDF.Replace("%s", mibeDexFormat.FullNameB(functionPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((functionPair.SyncAction2 & (long)CompareResult.DifSchemaOnly) != 0)
                {
                    result.ScriptDrop2 = mibeDexScriptObject.Script(functionPair.RightEntity, (long)ScriptSettings.ssOnlySchemaBind, Batch2, true, sObjErrorDrop2);
                    result.LogDrop2 += mibeDexSyncScriptLogConst.sLogAlterUDFDropSchema.Replace("%s", mibeDexFormat.FullNameB(functionPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                //add || alter
                if ((functionPair.SyncAction1 & (long)CompareResult.Add) != 0)
                {
                    // Add rewrites the left function with the right definition: the script is
                    // built from RightEntity with false and the alter error text, but the log line
                    // names LeftEntity. Add is checked first, so it wins over dN and
                    // NextIteration.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(functionPair.RightEntity, (long)ScriptSettings.ssDefaultAlter, Batch1, false, sObjErrorAlter1);
                    result.LogAdd1 += mibeDexSyncScriptLogConst.sLogAlterUDF.Replace("%s", mibeDexFormat.FullNameB(functionPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                    // The dependency check is made on the entity whose definition is scripted.
                    // Warning1 is assigned, not appended, so each side keeps at most one warning.
                    if (functionPair.RightEntity.DependencyInvalid)
                    {
                        result.Warning1 = "Object: " + mibeDexFormat.FullName(functionPair.RightEntity) + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((functionPair.SyncAction1 & (long)CompareResult.dN) != 0 ||
                         (functionPair.SyncAction1 & (long)CompareResult.NextIteration) != 0)
                {
                    // Taken for dN or NextIteration without Add; scripts RightEntity with true and
                    // the add error text, and logs it as an added function.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(functionPair.RightEntity, (long)ScriptSettings.ssDefaultAlter, Batch1, true, sObjErrorAdd1);
                    result.LogAdd1 +=  mibeDexSyncScriptLogConst.sLogAddUDF.Replace("%s", mibeDexFormat.FullNameB(functionPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                    if (functionPair.RightEntity.DependencyInvalid)
                    {
                        result.Warning1 = "Object: " + mibeDexFormat.FullName(functionPair.RightEntity) + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((functionPair.SyncAction1 & (long)CompareResult.AddSchemaOnly) != 0)
                {
                    // AddSchemaOnly rescripts the left function from its own definition, which
                    // puts back what the ssOnlySchemaBind drop took away. It is checked last, so
                    // dN and NextIteration take precedence over it.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(functionPair.LeftEntity, (long)ScriptSettings.ssDefaultAlter, Batch1, false, sObjErrorAlter1);
                    result.LogAdd1 += mibeDexSyncScriptLogConst.sLogAlterUDFAddSchema.Replace("%s", mibeDexFormat.FullNameB(functionPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                if ((functionPair.SyncAction2 & (long)CompareResult.Add) != 0)
                {
                    // Side 2 alter: the left definition goes into Batch2, and the log names the
                    // right function as the object being changed.
                    result.ScriptAdd2 = mibeDexScriptObject.Script(functionPair.LeftEntity, (long)ScriptSettings.ssDefaultAlter, Batch2, false, sObjErrorAlter2);
                    result.LogAdd2 +=  mibeDexSyncScriptLogConst.sLogAlterUDF.Replace("%s", mibeDexFormat.FullNameB(functionPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                    if (functionPair.LeftEntity.DependencyInvalid)
                    {
                        result.Warning2 = "Object: " + mibeDexFormat.FullName(functionPair.LeftEntity) + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((functionPair.SyncAction2 & (long)CompareResult.dN) != 0 ||
                         (functionPair.SyncAction2 & (long)CompareResult.NextIteration) != 0)
                {
                    // Taken for dN or NextIteration on side 2 without Add; the left function is
                    // scripted with true and the side-2 add error text.
                    result.ScriptAdd2 = mibeDexScriptObject.Script(functionPair.LeftEntity, (long)ScriptSettings.ssDefaultAlter, Batch2, true, sObjErrorAdd2);
                    result.LogAdd2 +=  mibeDexSyncScriptLogConst.sLogAddUDF.Replace("%s", mibeDexFormat.FullNameB(functionPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                    if (functionPair.LeftEntity.DependencyInvalid)
                    {
                        result.Warning2 = "Object: " + mibeDexFormat.FullName(functionPair.LeftEntity) + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((functionPair.SyncAction2 & (long)CompareResult.AddSchemaOnly) != 0)
                {
                    // Side 2 schema-only re-add: the right function is rescripted from its own
                    // definition.
                    result.ScriptAdd2 = mibeDexScriptObject.Script(functionPair.RightEntity, (long)ScriptSettings.ssDefaultAlter, Batch2, false, sObjErrorAlter2);
                    result.LogAdd2 +=  mibeDexSyncScriptLogConst.sLogAlterUDFAddSchema.Replace("%s", mibeDexFormat.FullNameB(functionPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }

                return result;
            }
            catch (SchemaDataException sde)
            {
                // A SchemaDataException from deeper calls is thrown again without wrapping, so the
                // key it already carries reaches the caller.
                throw sde;
            }
            catch (Exception e)
            {
                // Any other exception is wrapped under the errSCSyncUDF key, with the caught
                // exception passed along.
                SchemaDataException sde = new SchemaDataException("errSCSyncUDF", e);
                throw sde;
            }
        }

        //
        //SyncViewSingle
        //
        internal static mibeDexSyncResult SyncView(
            ViewPair viewPair, 
            long Options, 
            string Batch1, 
            string Batch2,
            string sObjErrorDrop1,
            string sObjErrorAdd1,
            string sObjErrorAlter1,
            string sObjErrorDrop2,
            string sObjErrorAdd2,
            string sObjErrorAlter2,
            SqlServerCompatibility leftCompatibility,
            SqlServerCompatibility rightCompatibility)
        {
            // Views use the same drop-then-add layout as functions, with two differences:
            // AddSchemaOnly is checked before dN and NextIteration, and the schema-only drop also
            // raises a dependency warning.
            mibeDexSyncResult result = new mibeDexSyncResult();

            try
            {
                if (viewPair.SyncAction1 == (long)CompareResult.Eq ||
                    viewPair.SyncAction1 == (long)CompareResult.Error ||
                    viewPair.SyncAction1 == (long)CompareResult.Warning)
                {
                    if (viewPair.SyncAction2 == (long)CompareResult.Eq ||
                        viewPair.SyncAction2 == (long)CompareResult.Error ||
                        viewPair.SyncAction2 == (long)CompareResult.Warning)
                    {
                        return result;
                    }
                }

                // Names are built once before branching. The plain forms go into warning text, and
                // the B forms replace %s in the log templates.
                string ltfn = mibeDexFormat.FullName(viewPair.LeftEntity);
                string rtfn = mibeDexFormat.FullName(viewPair.RightEntity);

                string ltfnB = mibeDexFormat.FullNameB(viewPair.LeftEntity);
                string rtfnB = mibeDexFormat.FullNameB(viewPair.RightEntity);

                // Dif or NextIteration drops the left view outright with ssDefault; DifSchemaOnly
                // below uses ssOnlySchemaBind instead.
                if ((viewPair.SyncAction1 & (long)CompareResult.Dif) != 0 ||
                    (viewPair.SyncAction1 & (long)CompareResult.NextIteration) != 0)
                {
                    result.ScriptDrop1 = mibeDexScriptObject.Script(viewPair.LeftEntity, (long)ScriptSettings.ssDefault, Batch1, true, sObjErrorDrop1);
                    result.LogDrop1 += mibeDexSyncScriptLogConst.sLogDropView.Replace("%s", ltfnB) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((viewPair.SyncAction1 & (long)CompareResult.DifSchemaOnly) != 0)
                {
                    result.ScriptDrop1 = mibeDexScriptObject.Script(viewPair.LeftEntity, (long)ScriptSettings.ssOnlySchemaBind, Batch1, true, sObjErrorDrop1);
                    result.LogDrop1 += mibeDexSyncScriptLogConst.sLogAlterViewDropSchema.Replace("%s", ltfnB) + mibeDexFormat.FormatLineBreak(1);

                    // Warning for the schema-only drop. If an add branch on side 1 fires later, it
                    // assigns Warning1 again and replaces this text.
                    if (viewPair.LeftEntity.DependencyInvalid)
                    {
                        result.Warning1 = "Object: " + ltfn + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }

                }
                // Side 2 drop checks, the same as side 1's but on the right view with Batch2.
                if ((viewPair.SyncAction2 & (long)CompareResult.Dif) != 0 ||
                     (viewPair.SyncAction2 & (long)CompareResult.NextIteration) != 0)
                {
                    result.ScriptDrop2 = mibeDexScriptObject.Script(viewPair.RightEntity, (long)ScriptSettings.ssDefault, Batch2, true, sObjErrorDrop2);
                    result.LogDrop2 +=  mibeDexSyncScriptLogConst.sLogDropView.Replace("%s", rtfnB) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((viewPair.SyncAction2 & (long)CompareResult.DifSchemaOnly) != 0)
                {
                    result.ScriptDrop2 = mibeDexScriptObject.Script(viewPair.RightEntity, (long)ScriptSettings.ssOnlySchemaBind, Batch2, true, sObjErrorDrop2);
                    result.LogDrop2 +=  mibeDexSyncScriptLogConst.sLogAlterViewDropSchema.Replace("%s", rtfnB) + mibeDexFormat.FormatLineBreak(1);
                    if (viewPair.RightEntity.DependencyInvalid)
                    {
                        result.Warning2 = "Object: " + rtfn + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }

                }
                //add || alter
                if ((viewPair.SyncAction1 & (long)CompareResult.Add) != 0)
                {
                    // The left view is rewritten from the right definition, logged under the left
                    // view's name, with false and the alter error text.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(viewPair.RightEntity, (long)ScriptSettings.ssDefaultAlter, Batch1, false, sObjErrorAlter1);
                    result.LogAdd1 += mibeDexSyncScriptLogConst.sLogAlterView.Replace("%s", ltfnB) + mibeDexFormat.FormatLineBreak(1);
                    if (viewPair.RightEntity.DependencyInvalid)
                    {
                        result.Warning1 = "Object: " + rtfn + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((viewPair.SyncAction1 & (long)CompareResult.AddSchemaOnly) != 0)
                {
                    // Here AddSchemaOnly outranks dN and NextIteration, the reverse of the
                    // function order. For example, an action with NextIteration and AddSchemaOnly
                    // drops the left view and then rescripts the left view's own definition, not
                    // the right one.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(viewPair.LeftEntity, (long)ScriptSettings.ssDefaultAlter, Batch1, false, sObjErrorAlter1);
                    result.LogAdd1 +=  mibeDexSyncScriptLogConst.sLogAlterViewAddSchema.Replace("%s", ltfnB) + mibeDexFormat.FormatLineBreak(1);
                    if (viewPair.LeftEntity.DependencyInvalid)
                    {
                        result.Warning1 = "Object: " + ltfn + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((viewPair.SyncAction1 & (long)CompareResult.dN) != 0 ||
                         (viewPair.SyncAction1 & (long)CompareResult.NextIteration) != 0)
                {
                    // Reached only without Add and AddSchemaOnly; the right view is added with
                    // true and the add error text.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(viewPair.RightEntity, (long)ScriptSettings.ssDefaultAlter, Batch1, true, sObjErrorAdd1);
                    result.LogAdd1 += mibeDexSyncScriptLogConst.sLogAddView.Replace("%s", rtfnB) + mibeDexFormat.FormatLineBreak(1);
                    if (viewPair.RightEntity.DependencyInvalid)
                    {
                        result.Warning1 = "Object: " + rtfn + " has invalid dependencies. The script for this object might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                // Side 2 alter: the right view is rewritten from the left definition in Batch2.
                if ((viewPair.SyncAction2 & (long)CompareResult.Add) != 0)
                {
                    result.ScriptAdd2 = mibeDexScriptObject.Script(viewPair.LeftEntity, (long)ScriptSettings.ssDefaultAlter, Batch2, false, sObjErrorAlter2);
                    result.LogAdd2 += mibeDexSyncScriptLogConst.sLogAlterView.Replace("%s", rtfnB) + mibeDexFormat.FormatLineBreak(1);
                    if (viewPair.LeftEntity.DependencyInvalid)
                    {
                        result.Warning2 = "Object: " + ltfn + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((viewPair.SyncAction2 & (long)CompareResult.AddSchemaOnly) != 0)
                {
                    // Side 2 schema-only re-add: the right view is rescripted from its own
                    // definition, and a warning is raised if it has invalid dependencies.
                    result.ScriptAdd2 = mibeDexScriptObject.Script(viewPair.RightEntity, (long)ScriptSettings.ssDefaultAlter, Batch2, false, sObjErrorAlter2);
                    result.LogAdd2 +=  mibeDexSyncScriptLogConst.sLogAlterViewAddSchema.Replace("%s", rtfnB) + mibeDexFormat.FormatLineBreak(1);
                    if (viewPair.RightEntity.DependencyInvalid)
                    {
                        result.Warning2 = "Object: " + rtfn + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((viewPair.SyncAction2 & (long)CompareResult.dN) != 0 ||
                         (viewPair.SyncAction2 & (long)CompareResult.NextIteration) != 0)
                {
                    // Side 2 add from the left definition, with true and the side-2 add error
                    // text.
                    result.ScriptAdd2 = mibeDexScriptObject.Script(viewPair.LeftEntity, (long)ScriptSettings.ssDefaultAlter, Batch2, true, sObjErrorAdd2);
                    result.LogAdd2 +=  mibeDexSyncScriptLogConst.sLogAddView.Replace("%s", ltfnB) + mibeDexFormat.FormatLineBreak(1);
                    if (viewPair.LeftEntity.DependencyInvalid)
                    {
                        result.Warning2 = "Object: " + ltfn + " has invalid dependencies. Synchronization script might fail." + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                return result;
            }
            catch (SchemaDataException sde)
            {
                // A SchemaDataException is thrown again as is, the same as in SyncUDF.
                throw sde;
            }
            catch (Exception e)
            {
                // Other exceptions are wrapped under the errSCSyncView key.
                SchemaDataException sde = new SchemaDataException("errSCSyncView", e);
                throw sde;
            }
        }
              
        //
        //SyncRoleSingle
        //
        internal static mibeDexSyncResult SyncRole(
            RolePair rolePair, 
            long Options, 
            string Batch1, 
            string Batch2,
            string sObjErrorDrop1,
            string sObjErrorAdd1,
            string sObjErrorAlter1,
            string sObjErrorDrop2,
            string sObjErrorAdd2,
            string sObjErrorAlter2,
            SqlServerCompatibility leftCompatibility,
            SqlServerCompatibility rightCompatibility)
        {
            // For roles the skip test lists only Eq and Error. Warning is not one of its cases, so
            // an action equal to Warning goes on to the flag checks.
            mibeDexSyncResult result = new mibeDexSyncResult();
            // Stays null unless an ALTER AUTHORIZATION chunk is built for one side.
            mibeDexScriptChunk sc = null;
            // Versions stay 0 when the matching entity is null, so the version-9 owner branch
            // cannot fire for that side.
            int iVersionL = 0;
            int iVersionR = 0;

            try
            {
                if (rolePair.SyncAction1 == (long)CompareResult.Eq ||
                    rolePair.SyncAction1 == (long)CompareResult.Error)
                {
                    if (rolePair.SyncAction2 == (long)CompareResult.Eq ||
                        rolePair.SyncAction2 == (long)CompareResult.Error)
                    {
                        return result;
                    }
                }
                // Fixed roles are never scripted. If either side is fixed, the method returns at
                // once, even when the other side differs.
                if (rolePair.LeftEntity != null)
                {
                    if (rolePair.LeftEntity.IsFixedRole == true)
                    {
                        return result;
                    }
                }
                if (rolePair.RightEntity != null)
                {
                    if (rolePair.RightEntity.IsFixedRole == true)
                    {
                        return result;
                    }
                }
                if (rolePair.LeftEntity != null)
                {
                    // The major version comes from the entity's parent; only the value 9 is tested
                    // below.
                    iVersionL = rolePair.LeftEntity.Parent.SqlServerMajorVersion;
                }
                if (rolePair.RightEntity != null)
                {
                    iVersionR = rolePair.RightEntity.Parent.SqlServerMajorVersion;
                }

                // Dif drops the left role through the role's own ScriptObject with
                // leftCompatibility, not through mibeDexScriptObject.Script.
                if ((rolePair.SyncAction1 & (long)CompareResult.Dif) != 0)
                {
                    result.ScriptDrop1 = rolePair.LeftEntity.ScriptObject((long)ScriptSettings.ssDefault, Batch1, leftCompatibility);
                    result.LogDrop1 += mibeDexSyncScriptLogConst.sLogDropRole.Replace("%s", mibeDexFormat.Name(rolePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                if ((rolePair.SyncAction1 & (long)CompareResult.Add) != 0)
                {
                    
                    // On a left server with major version 9 and owners that differ under
                    // StrCmpCultureIns, the role is kept and only its owner changes. Both entities
                    // are read here, so Add needs both sides present. Example: role r, left owner
                    // dbo, right owner sales gives ALTER AUTHORIZATION ON ROLE::[r] TO [sales]
                    // followed by GO.
                    if (iVersionL == 9 && 
                        mibeDexFormat.StrCmpCultureIns(rolePair.LeftEntity.Owner, rolePair.RightEntity.Owner, true) != 0)
                    {
                        sc = new mibeDexScriptChunk();
                        // Names go through QuoteIdentifier so a bracket inside a name cannot end
                        // the identifier; GO between line breaks is passed as the chunk's second
                        // argument.
                        sc.AppendChunk("ALTER AUTHORIZATION ON ROLE::" 
                            + QuoteIdentifier(rolePair.LeftEntity.Name) 
                            + " TO " 
                            + QuoteIdentifier(rolePair.RightEntity.Owner), mibeDexFormat.FormatLineBreak(1) + "GO" + mibeDexFormat.FormatLineBreak(1));
                        result.ScriptAdd1 = sc;
                        result.LogAdd1 += "Alter authorization of the role " + rolePair.LeftEntity.Name + " to "
                            + rolePair.RightEntity.Owner + mibeDexFormat.FormatLineBreak(1);
                    }
                    else
                    {
                        // Otherwise the role is dropped and recreated from the right definition.
                        // This assigns ScriptDrop1 again, so when Dif is also set the earlier drop
                        // script is replaced, while both log lines stay because the log is
                        // appended.
                        result.ScriptDrop1 = rolePair.LeftEntity.ScriptObject((long)ScriptSettings.ssDefault, Batch1, leftCompatibility);
                        result.LogDrop1 += mibeDexSyncScriptLogConst.sLogDropRole.Replace("%s", mibeDexFormat.Name(rolePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);

                        // Application role passwords are not part of the generated script, so a
                        // warning is raised whenever the recreated role is one.
                        if (rolePair.RightEntity.IsApplicationRole == true)
                        {
                            result.Warning1 = "The password for the application role " + rolePair.RightEntity.Name + " cannot be scripted." + mibeDexFormat.FormatLineBreak(1);
                        }
                        result.ScriptAdd1 = rolePair.RightEntity.ScriptObject((long)ScriptSettings.ssDefaultAlter, Batch1, leftCompatibility);
                        result.LogAdd1 += mibeDexSyncScriptLogConst.sLogAddRole.Replace("%s", mibeDexFormat.Name(rolePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                    }
                }

                // This is a separate if, not an else-if. When Add and dN are both set, its script
                // and warning replace the ones from the Add branch, and its log line is appended
                // after them.
                if ((rolePair.SyncAction1 & (long)CompareResult.dN) != 0)
                {
                    if (rolePair.RightEntity.IsApplicationRole == true)
                    {
                        result.Warning1 = "The password for the application role " + rolePair.RightEntity.Name + " cannot be scripted." + mibeDexFormat.FormatLineBreak(1);
                    }
                    // Scripts for side 1 use leftCompatibility because they run against the left
                    // database.
                    result.ScriptAdd1 = rolePair.RightEntity.ScriptObject((long)ScriptSettings.ssDefaultAlter, Batch1, leftCompatibility);
                    result.LogAdd1 += mibeDexSyncScriptLogConst.sLogAddRole.Replace("%s", mibeDexFormat.Name(rolePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }


                // Side 2 mirrors side 1 with the right role, Batch2 and rightCompatibility.
                if ((rolePair.SyncAction2 & (long)CompareResult.Dif) != 0)
                {
                    result.ScriptDrop2 = rolePair.RightEntity.ScriptObject((long)ScriptSettings.ssDefault, Batch2, rightCompatibility);
                    result.LogDrop2 += mibeDexSyncScriptLogConst.sLogDropRole.Replace("%s", mibeDexFormat.Name(rolePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                if ((rolePair.SyncAction2 & (long)CompareResult.Add) != 0)
                {
                   
                    // Uses the right server's version. The owner comparison is the same call as on
                    // side 1, and the right role is handed to the left owner.
                    if (iVersionR == 9 &&
                        mibeDexFormat.StrCmpCultureIns(rolePair.LeftEntity.Owner, rolePair.RightEntity.Owner, true) != 0)
                    {
                        sc = new mibeDexScriptChunk();
                        sc.AppendChunk("ALTER AUTHORIZATION ON ROLE::"
                            + QuoteIdentifier(rolePair.RightEntity.Name)
                            + " TO "
                            + QuoteIdentifier(rolePair.LeftEntity.Owner), mibeDexFormat.FormatLineBreak(1) + "GO" + mibeDexFormat.FormatLineBreak(1));
                        result.ScriptAdd2 = sc;
                        result.LogAdd2 += "Alter authorization of the role " + rolePair.RightEntity.Name + " to "
                            + rolePair.LeftEntity.Owner + mibeDexFormat.FormatLineBreak(1);
                    }
                    else
                    {
                        // Drop and recreate on side 2 from the left definition. As on side 1, this
                        // can replace a drop script already set by Dif.
                        result.ScriptDrop2 = rolePair.RightEntity.ScriptObject((long)ScriptSettings.ssDefault, Batch2, rightCompatibility);
                        result.LogDrop2 += mibeDexSyncScriptLogConst.sLogDropRole.Replace("%s", mibeDexFormat.Name(rolePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);

                        if (rolePair.LeftEntity.IsApplicationRole == true)
                        {
                            result.Warning2 = "The password for the application role " + rolePair.LeftEntity.Name + " cannot be scripted." + mibeDexFormat.FormatLineBreak(1);
                        }
                        result.ScriptAdd2 = rolePair.LeftEntity.ScriptObject((long)ScriptSettings.ssDefaultAlter, Batch2, rightCompatibility);
                        result.LogAdd2 += mibeDexSyncScriptLogConst.sLogAddRole.Replace("%s", mibeDexFormat.Name(rolePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                // Also a separate if. With both Add and dN set, this replaces ScriptAdd2 and
                // Warning2.
                if ((rolePair.SyncAction2 & (long)CompareResult.dN) != 0)
                {
                    if (rolePair.LeftEntity.IsApplicationRole == true)
                    {
                        result.Warning2 = "The password for the application role " + rolePair.LeftEntity.Name + " cannot be scripted." + mibeDexFormat.FormatLineBreak(1);
                    }
                    // The left role's definition is scripted for the right side with
                    // rightCompatibility.
                    result.ScriptAdd2 = rolePair.LeftEntity.ScriptObject((long)ScriptSettings.ssDefaultAlter, Batch2, rightCompatibility);
                    result.LogAdd2 += mibeDexSyncScriptLogConst.sLogAddRole.Replace("%s", mibeDexFormat.Name(rolePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                return result;
            }
            catch (SchemaDataException sde)
            {
                // A SchemaDataException is thrown again as is.
                throw sde;
            }
            catch (Exception e)
            {
                // Other exceptions are wrapped under the general errSCSyncObject key.
                SchemaDataException sde = new SchemaDataException("errSCSyncObject", e);
                throw sde;
            }
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles each closing bracket inside it, so a]b
        /// becomes [a]]b]; null is treated as empty and gives [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }
    }
}
