/*
 * Builds the synchronization scripts, log lines and warnings for several kinds of objects compared
 * between two sides: database and server triggers, partition functions and schemes, schemas,
 * synonyms, XML schema collections and certificates. Each SyncEntity overload takes the left and
 * right entities and two action bit sets from a pair. It fills one new mibeDexSyncResult whose
 * side-1 fields (ScriptDrop1, ScriptAdd1, LogDrop1, LogAdd1, Warning1) change the left side and
 * whose side-2 fields change the right side. Drop scripts are generated from the entity already on
 * the side being changed, and add or alter scripts mostly from the opposite side's entity, so each
 * side is brought toward the other. Script text comes from mibeDexScriptObject2005.Script and log
 * text from mibeDexSyncScriptLogConst; the overloads share no state, so they can be called in any
 * order.
 */
namespace mibeDex.SchemaCompare
{
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

internal sealed partial class mibeDexSyncSingleObject
{
    /// <summary>
    /// Produces the scripts for a database trigger pair. Action values are bit sets tested with
    /// &amp;, so one side can request a drop and an add together. Within each side an alter bit
    /// wins over an add bit because of the else-if. Example: iSyncAction1 holding SyncDrop and
    /// SyncAlter yields ScriptDrop1 from the left trigger and ScriptAdd1 as an Alter script built
    /// from the right trigger, both written with Batch1.
    /// </summary>
    internal static mibeDexSyncResult SyncEntity(DatabaseTriggerPair dbTriggerPair, Int64 Options, String Batch1, String Batch2, String sObjErrorDrop1, String sObjErrorAdd1, String sObjErrorAlter1, String sObjErrorDrop2, String sObjErrorAdd2, String sObjErrorAlter2)
    {
	    mibeDexSyncResult oSyncResult;
	    DatabaseTrigger oDatabaseTrigger1;
	    DatabaseTrigger oDatabaseTrigger2;
	    Int32 iSyncAction1;
	    Int32 iSyncAction2;

	    // A newly constructed result is returned even when nothing is scripted, so the early exit
	    // below still gives the caller an object rather than null.
	    oSyncResult = new mibeDexSyncResult();
	    oDatabaseTrigger1 = dbTriggerPair.LeftEntity;
	    oDatabaseTrigger2 = dbTriggerPair.RightEntity;

	    // SyncAction1 governs changes to the left side and SyncAction2 changes to the right side;
	    // each holds mibeDexSynchronizeAction flags cast to Int32.
	    iSyncAction1 = dbTriggerPair.SyncAction1;
	    iSyncAction2 = dbTriggerPair.SyncAction2;

	    // The method returns early only when both sides hold exactly None, Ignore or SyncAccept.
	    // These are equality tests, so a value combining one of them with another flag falls
	    // through to the bit tests. If only one side is idle, processing continues for both sides.
	    if ((iSyncAction1 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.Ignore) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.SyncAccept))
		    if ((iSyncAction2 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.Ignore) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.SyncAccept))
			    return oSyncResult;

	    // The side-1 drop is scripted from the left trigger, the object currently on side 1, using
	    // the drop error text. In this file every drop call passes 1L and every add or alter call
	    // passes 2L. Script fields are assigned, while log fields are appended to with +=.
	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oDatabaseTrigger1, 1L, Batch1, mibeDexScriptType.Drop, sObjErrorDrop1);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oDatabaseTrigger1, mibeDexSynchronizeAction.SyncDrop);
	    }

	    // Mirrors the side-1 drop using the right trigger, Batch2 and sObjErrorDrop2.
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oDatabaseTrigger2, 1L, Batch2, mibeDexScriptType.Drop, sObjErrorDrop2);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oDatabaseTrigger2, mibeDexSynchronizeAction.SyncDrop);
	    }

	    // Alter is tested before add, so when both SyncAlter and SyncAdd are set only the Alter
	    // script is produced. The script is built from the right trigger, the definition side 1
	    // should take. The log entry names the left trigger that is being changed.
	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    // Alter output is stored in ScriptAdd1, the same field an add uses. Because of the
		    // else-if, the two branches never overwrite each other within one call.
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oDatabaseTrigger2, 2L, Batch1, mibeDexScriptType.Alter, sObjErrorAlter1);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oDatabaseTrigger1, mibeDexSynchronizeAction.SyncAlter);
	    }
	    else if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    // For a plain add, the script is again built from the right trigger, passed with
		    // mibeDexScriptType.Drop, 2L and the add error text. The log names the right trigger,
		    // the one being created on side 1.
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oDatabaseTrigger2, 2L, Batch1, mibeDexScriptType.Drop, sObjErrorAdd1);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oDatabaseTrigger2, mibeDexSynchronizeAction.SyncAdd);
	    }

	    // Side 2 mirrors side 1 with the entities swapped: scripts come from the left trigger and
	    // go with Batch2, and an alter still takes precedence over an add.
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oDatabaseTrigger1, 2L, Batch2, mibeDexScriptType.Alter, sObjErrorAlter2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oDatabaseTrigger2, mibeDexSynchronizeAction.SyncAlter);
	    }
	    else if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oDatabaseTrigger1, 2L, Batch2, mibeDexScriptType.Drop, sObjErrorAdd2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oDatabaseTrigger1, mibeDexSynchronizeAction.SyncAdd);
	    }

	    return oSyncResult;
    }

    /// <summary>
    /// Applies the same flow as the database trigger overload to server triggers. Both sides must
    /// be None, Ignore or SyncAccept for the early exit. Each side's drop is scripted from its own
    /// trigger, and alter is preferred over add, with the opposite side's trigger as the source.
    /// </summary>
    internal static mibeDexSyncResult SyncEntity(ServerTriggerPair srvTriggerPair, Int64 Options, String Batch1, String Batch2, String sObjErrorDrop1, String sObjErrorAdd1, String sObjErrorAlter1, String sObjErrorDrop2, String sObjErrorAdd2, String sObjErrorAlter2)
    {
	    mibeDexSyncResult oSyncResult;
	    ServerTrigger oServerTrigger1;
	    ServerTrigger oServerTrigger2;
	    Int32 iSyncAction1;
	    Int32 iSyncAction2;

	    oSyncResult = new mibeDexSyncResult();
	    oServerTrigger1 = srvTriggerPair.LeftEntity;
	    oServerTrigger2 = srvTriggerPair.RightEntity;

	    iSyncAction1 = srvTriggerPair.SyncAction1;
	    iSyncAction2 = srvTriggerPair.SyncAction2;

	    if ((iSyncAction1 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.Ignore) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.SyncAccept))
		    if ((iSyncAction2 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.Ignore) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.SyncAccept))
			    return oSyncResult;

	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oServerTrigger1, 1L, Batch1, mibeDexScriptType.Drop, sObjErrorDrop1);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oServerTrigger1, mibeDexSynchronizeAction.SyncDrop);
	    }

	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oServerTrigger2, 1L, Batch2, mibeDexScriptType.Drop, sObjErrorDrop2);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oServerTrigger2, mibeDexSynchronizeAction.SyncDrop);
	    }

	    // As with database triggers, the alter script comes from the right trigger while the log
	    // line names the left trigger. An add instead logs the right trigger.
	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oServerTrigger2, 2L, Batch1, mibeDexScriptType.Alter, sObjErrorAlter1);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oServerTrigger1, mibeDexSynchronizeAction.SyncAlter);
	    }
	    else if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oServerTrigger2, 2L, Batch1, mibeDexScriptType.Drop, sObjErrorAdd1);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oServerTrigger2, mibeDexSynchronizeAction.SyncAdd);
	    }

	    // Side 2 uses the left trigger as the source for both alter and add, with Batch2 and the
	    // side-2 error texts.
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oServerTrigger1, 2L, Batch2, mibeDexScriptType.Alter, sObjErrorAlter2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oServerTrigger2, mibeDexSynchronizeAction.SyncAlter);
	    }
	    else if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oServerTrigger1, 2L, Batch2, mibeDexScriptType.Drop, sObjErrorAdd2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oServerTrigger1, mibeDexSynchronizeAction.SyncAdd);
	    }

	    return oSyncResult;
    }

    /// <summary>
    /// For partition functions, an alter is produced as a drop of the side's own function followed
    /// by an add from the opposite side's function, not as an Alter script. Script is called with
    /// only the entity, the step number and the batch.
    /// </summary>
    internal static mibeDexSyncResult SyncEntity(PartitionFunctionPair pfPair, Int64 Options, String Batch1, String Batch2, String sObjErrorDrop1, String sObjErrorAdd1, String sObjErrorAlter1, String sObjErrorDrop2, String sObjErrorAdd2, String sObjErrorAlter2)
    {
	    mibeDexSyncResult oSyncResult;
	    PartitionFunction oPartitionFunction1;
	    PartitionFunction oPartitionFunction2;
	    Int32 iSyncAction1;
	    Int32 iSyncAction2;

	    oSyncResult = new mibeDexSyncResult();
	    oPartitionFunction1 = pfPair.LeftEntity;
	    oPartitionFunction2 = pfPair.RightEntity;

	    iSyncAction1 = pfPair.SyncAction1;
	    iSyncAction2 = pfPair.SyncAction2;

	    // Unlike the trigger overloads, only None and Ignore lead to the early return; a
	    // SyncAccept value continues to the bit tests.
	    if ((iSyncAction1 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.Ignore))
		    if ((iSyncAction2 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.Ignore))
			    return oSyncResult;

	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oPartitionFunction1, 1L, Batch1);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oPartitionFunction1, mibeDexSynchronizeAction.SyncDrop);
	    }
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oPartitionFunction2, 1L, Batch2);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oPartitionFunction2, mibeDexSynchronizeAction.SyncDrop);
	    }

	    // The alter branch reassigns ScriptDrop1 but appends to LogDrop1. Example: iSyncAction1 =
	    // SyncDrop | SyncAlter gives one ScriptDrop1 script, two drop log lines from the two
	    // branches, and one ScriptAdd1 built from the right function.
	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oPartitionFunction1, 1L, Batch1);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oPartitionFunction1, mibeDexSynchronizeAction.SyncDrop);
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oPartitionFunction2, 2L, Batch1);
		    // The add log for an alter names the left function, the one being replaced, rather
		    // than the right function used as the source.
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oPartitionFunction1, mibeDexSynchronizeAction.SyncAdd);
	    }
	    else if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    // A plain add creates the right function in Batch1 and logs that right function.
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oPartitionFunction2, 2L, Batch1);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oPartitionFunction2, mibeDexSynchronizeAction.SyncAdd);
	    }

	    // Side 2 repeats the drop-then-add replacement with the functions swapped and Batch2 as
	    // the target.
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oPartitionFunction2, 1L, Batch2);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oPartitionFunction2, mibeDexSynchronizeAction.SyncDrop);
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oPartitionFunction1, 2L, Batch2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oPartitionFunction2, mibeDexSynchronizeAction.SyncAdd);
	    }
	    else if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oPartitionFunction1, 2L, Batch2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oPartitionFunction1, mibeDexSynchronizeAction.SyncAdd);
	    }

	    return oSyncResult;
    }

    /// <summary>
    /// Partition schemes also take the two Database objects so that the filegroups named by an
    /// incoming scheme can be checked on the destination. A drop is scripted for SyncDrop,
    /// SyncRecreate or SyncAlter, and an add from the opposite scheme for SyncAdd or SyncAlter.
    /// Otherwise SyncReAdd re-creates the side's own scheme. Each script call passes String.Empty
    /// as its final argument.
    /// </summary>
    internal static mibeDexSyncResult SyncEntity(PartitionSchemePair psPair, Int64 Options, String Batch1, String Batch2, Database oDatabase1, Database oDatabase2, String sObjErrorDrop1, String sObjErrorAdd1, String sObjErrorAlter1, String sObjErrorDrop2, String sObjErrorAdd2, String sObjErrorAlter2)
    {
	    mibeDexSyncResult oSyncResult;
	    PartitionScheme oPartitionScheme1;
	    PartitionScheme oPartitionScheme2;
	    Int32 iSyncAction1;
	    Int32 iSyncAction2;

	    oSyncResult = new mibeDexSyncResult();
	    oPartitionScheme1 = psPair.LeftEntity;
	    oPartitionScheme2 = psPair.RightEntity;

	    iSyncAction1 = psPair.SyncAction1;
	    iSyncAction2 = psPair.SyncAction2;

	    if ((iSyncAction1 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.Ignore))
		    if ((iSyncAction2 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.Ignore))
			    return oSyncResult;

	    // SyncRecreate and SyncAlter both remove the existing scheme first, so they share the drop
	    // branch with SyncDrop.
	    if ((((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)) || (((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncRecreate) != 0)) || (((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)))
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oPartitionScheme1, 1L, Batch1, mibeDexScriptType.Drop, String.Empty);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oPartitionScheme1, mibeDexSynchronizeAction.SyncDrop);
	    }
	    if ((((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)) || ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncRecreate) != 0) || (((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)))
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oPartitionScheme2, 1L, Batch2, mibeDexScriptType.Drop, String.Empty);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oPartitionScheme2, mibeDexSynchronizeAction.SyncDrop);
	    }

	    // Adds and alters both create the scheme from the right side's definition in Batch1. An
	    // alter is therefore the drop above plus this add.
	    if ((((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)) || (((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)))
	    {
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oPartitionScheme2, 2L, Batch1, mibeDexScriptType.Drop, String.Empty);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oPartitionScheme2, mibeDexSynchronizeAction.SyncAdd);

		    // The filegroup check runs only when the source scheme lists filegroups and both the
		    // destination database and its filegroup collection are present; otherwise no warning
		    // is produced. Each listed name missing from oDatabase1 appends one warning line. A
		    // name listed more than once is checked, and warned about, once per occurrence.
		    if ((oPartitionScheme2.FileGroups != null) && (oDatabase1 != null) && (oDatabase1.FileGroups != null))
		    {
			    foreach (String sFileGroupName in oPartitionScheme2.FileGroups)
			    {
				    if (oDatabase1.FileGroups.GetItem(sFileGroupName) == null)
				    {
					    oSyncResult.Warning1 += "Filegroup " + sFileGroupName + " of the partition scheme " + oPartitionScheme2.FullName + " has not been found on the destination database." + mibeDexFormat.FormatLineBreak();
				    }
			    }
		    }	
	    }
	    else
            if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncReAdd) != 0)
    	    {
                // Reached only when neither SyncAdd nor SyncAlter is set. SyncReAdd re-creates
                // scheme 1 itself, and only when SyncDrop is not also set. Example: SyncRecreate |
                // SyncReAdd drops scheme 1 in the branch above and then re-adds the same scheme in
                // Batch1. SyncDrop | SyncReAdd gives the drop only.
                if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncDrop) == 0)
                {
                    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oPartitionScheme1, 2L, Batch1, mibeDexScriptType.Drop, String.Empty);
                    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oPartitionScheme1, mibeDexSynchronizeAction.SyncAdd);
                }
	    }

	    // Side 2 mirrors side 1: the left scheme is scripted into Batch2 and its filegroups are
	    // checked against oDatabase2, with any warnings appended to Warning2.
	    if ((((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)) || (((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)))
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oPartitionScheme1, 2L, Batch2, mibeDexScriptType.Drop, String.Empty);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oPartitionScheme1, mibeDexSynchronizeAction.SyncAdd);

		    if ((oPartitionScheme1.FileGroups != null) && (oDatabase2 != null) && (oDatabase2.FileGroups != null))
		    {
			    foreach (String fileGroup2Name in oPartitionScheme1.FileGroups)
			    {
				    if (oDatabase2.FileGroups.GetItem(fileGroup2Name) == null)
				    {
					    oSyncResult.Warning2 += "Filegroup " + fileGroup2Name + " of the partition scheme " + oPartitionScheme1.FullName + " has not been found on the destination database." + mibeDexFormat.FormatLineBreak();
				    }
			    }
		    }	
	    }
	    else
		if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncReAdd) != 0)
		{
                    // The side-2 re-add uses the right scheme itself and is subject to the same
                    // SyncDrop exclusion.
                    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncDrop) == 0)
                    {
    			oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oPartitionScheme2, 2L, Batch2, mibeDexScriptType.Drop, String.Empty);
    			oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oPartitionScheme2, mibeDexSynchronizeAction.SyncAdd);
                    }
		}

	    return oSyncResult;
    }

    /// <summary>
    /// Schemas skip any pair in which either present side is a system schema; this check runs after
    /// the None/Ignore exit. Here SyncAdd is tested before SyncAlter, the reverse of the trigger
    /// overloads. An alter is generated from the side's own schema, with the other side's Owner
    /// passed as the final argument.
    /// </summary>
    internal static mibeDexSyncResult SyncEntity(SchemaPair schemaPair, Int64 Options, String Batch1, String Batch2, String sObjErrorDrop1, String sObjErrorAdd1, String sObjErrorAlter1, String sObjErrorDrop2, String sObjErrorAdd2, String sObjErrorAlter2)
    {
	    mibeDexSyncResult oSyncResult;
	    Schema oSchema1;
	    Schema oSchema2;
	    Int32 iSyncAction1;
	    Int32 iSyncAction2;

	    oSyncResult = new mibeDexSyncResult();
	    oSchema1 = schemaPair.LeftEntity;
	    oSchema2 = schemaPair.RightEntity;

	    iSyncAction1 = schemaPair.SyncAction1;
	    iSyncAction2 = schemaPair.SyncAction2;

	    if ((iSyncAction1 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.Ignore))
		    if ((iSyncAction2 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.Ignore))
			    return oSyncResult;

	    // A null side is tolerated here, and the system-schema test applies only to non-null
	    // entities. Either side being a system schema stops all scripting for both sides and
	    // returns the unfilled result.
	    if (schemaPair.LeftEntity != null)
		    if (schemaPair.LeftEntity.IsSystemSchema)
			    return oSyncResult;
	    if (schemaPair.RightEntity != null)
		    if (schemaPair.RightEntity.IsSystemSchema)
			    return oSyncResult;

	    // Drops use each side's own schema and pass String.Empty as the final argument.
	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oSchema1, 1L, Batch1, mibeDexScriptType.Drop, String.Empty);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oSchema1, mibeDexSynchronizeAction.SyncDrop);
	    }
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oSchema2, 1L, Batch2, mibeDexScriptType.Drop, String.Empty);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oSchema2, mibeDexSynchronizeAction.SyncDrop);
	    }

	    // An add creates the right schema in Batch1. When SyncAdd is set, the alter branch is
	    // skipped even if SyncAlter is also set.
	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oSchema2, 2L, Batch1, mibeDexScriptType.Drop, String.Empty);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oSchema2, mibeDexSynchronizeAction.SyncAdd);
	    }
	    else
            if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
		    {
		        // The alter script is generated from the existing schema 1, with schema 2's Owner
		        // passed as the last argument. oSchema2 must be non-null on this path, or reading
		        // Owner throws.
		        oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oSchema1, 2L, Batch1, mibeDexScriptType.Alter, oSchema2.Owner);
			    // The alter log is built by substituting mibeDexFormat.FullNameB of schema 1 for
			    // %s in the sLogAlterSchema template and then appending a line break, instead of
			    // calling GetLog.
			    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.sLogAlterSchema.Replace("%s", mibeDexFormat.FullNameB(oSchema1));
			    oSyncResult.LogAdd1 += mibeDexFormat.FormatLineBreak();
		    }
	
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oSchema1, 2L, Batch2, mibeDexScriptType.Drop, String.Empty);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oSchema1, mibeDexSynchronizeAction.SyncAdd);
	    }
	    else
            if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
		    {
		        // The side-2 alter mirrors side 1, with schema 2 as the source and schema 1's
		        // Owner, so oSchema1 must be non-null here.
		        oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oSchema2, 2L, Batch2, mibeDexScriptType.Alter, oSchema1.Owner);
			    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.sLogAlterSchema.Replace("%s", mibeDexFormat.FullNameB(oSchema2));
			    oSyncResult.LogAdd2 += mibeDexFormat.FormatLineBreak();
		    }

	    return oSyncResult;
    }

    /// <summary>
    /// Synonyms use the same replacement approach as partition functions. An alter becomes a drop
    /// of the side's own synonym plus an add from the opposite synonym, both written to that side's
    /// batch. An alter takes precedence over a plain add.
    /// </summary>
    internal static mibeDexSyncResult SyncEntity(SynonymPair synonymPair, Int64 Options, String Batch1, String Batch2, String sObjErrorDrop1, String sObjErrorAdd1, String sObjErrorAlter1, String sObjErrorDrop2, String sObjErrorAdd2, String sObjErrorAlter2)
    {
	    mibeDexSyncResult oSyncResult;
	    Synonym oSynonym1;
	    Synonym oSynonym2;
	    Int32 iSyncAction1;
	    Int32 iSyncAction2;

	    oSyncResult = new mibeDexSyncResult();
	    oSynonym1 = synonymPair.LeftEntity;
	    oSynonym2 = synonymPair.RightEntity;

	    iSyncAction1 = synonymPair.SyncAction1;
	    iSyncAction2 = synonymPair.SyncAction2;

	    if ((iSyncAction1 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.Ignore))
		    if ((iSyncAction2 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.Ignore))
			    return oSyncResult;

	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oSynonym1, 1L, Batch1);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oSynonym1, mibeDexSynchronizeAction.SyncDrop);
	    }
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oSynonym2, 1L, Batch2);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oSynonym2, mibeDexSynchronizeAction.SyncDrop);
	    }

	    // Because ScriptDrop1 is assigned rather than appended, SyncDrop together with SyncAlter
	    // still leaves a single drop script. LogDrop1 receives one drop entry from each branch.
	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oSynonym1, 1L, Batch1);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oSynonym1, mibeDexSynchronizeAction.SyncDrop);

		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oSynonym2, 2L, Batch1);
		    // The add log for an alter names the left synonym being replaced; a plain add below
		    // logs the right synonym being created.
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oSynonym1, mibeDexSynchronizeAction.SyncAdd);
	    }
	    else if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oSynonym2, 2L, Batch1);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oSynonym2, mibeDexSynchronizeAction.SyncAdd);
	    }

	    // Side 2 performs the same replacement with the synonyms swapped, writing to Batch2.
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oSynonym2, 1L, Batch2);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oSynonym2, mibeDexSynchronizeAction.SyncDrop);

		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oSynonym1, 2L, Batch2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oSynonym2, mibeDexSynchronizeAction.SyncAdd);
	    }
	    else if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oSynonym1, 2L, Batch2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oSynonym1, mibeDexSynchronizeAction.SyncAdd);
	    }

	    return oSyncResult;
    }

    /// <summary>
    /// XML schema collections follow the synonym pattern. Drops come from each side's own
    /// collection, and adds come from the opposite collection. An alter is a drop followed by an
    /// add, preferred over a plain add.
    /// </summary>
    internal static mibeDexSyncResult SyncEntity(SqlXmlSchemaPair xmlSchemaPair, Int64 Options, String Batch1, String Batch2, String sObjErrorDrop1, String sObjErrorAdd1, String sObjErrorAlter1, String sObjErrorDrop2, String sObjErrorAdd2, String sObjErrorAlter2)
    {
	    mibeDexSyncResult oSyncResult;
	    SqlXmlSchema oSqlXmlSchema1;
	    SqlXmlSchema oSqlXmlSchema2;
	    Int32 iSyncAction1;
	    Int32 iSyncAction2;

	    oSyncResult = new mibeDexSyncResult();
	    oSqlXmlSchema1 = xmlSchemaPair.LeftEntity;
	    oSqlXmlSchema2 = xmlSchemaPair.RightEntity;

	    iSyncAction1 = xmlSchemaPair.SyncAction1;
	    iSyncAction2 = xmlSchemaPair.SyncAction2;

	    if ((iSyncAction1 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.Ignore))
		    if ((iSyncAction2 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.Ignore))
			    return oSyncResult;

	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oSqlXmlSchema1, 1L, Batch1);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oSqlXmlSchema1, mibeDexSynchronizeAction.SyncDrop);
	    }
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0)
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oSqlXmlSchema2, 1L, Batch2);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oSqlXmlSchema2, mibeDexSynchronizeAction.SyncDrop);
	    }

	    // An alter is emitted as a drop of the left collection followed by an add of the right
	    // one, both in Batch1. The add log names the left collection.
	    if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oSqlXmlSchema1, 1L, Batch1);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oSqlXmlSchema1, mibeDexSynchronizeAction.SyncDrop);

		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oSqlXmlSchema2, 2L, Batch1);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oSqlXmlSchema1, mibeDexSynchronizeAction.SyncAdd);
	    }
	    else if ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oSqlXmlSchema2, 2L, Batch1);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oSqlXmlSchema2, mibeDexSynchronizeAction.SyncAdd);
	    }

	    // Side 2 mirrors this with the right collection dropped, the left collection added, and
	    // Batch2 as the target.
	    if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0)
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oSqlXmlSchema2, 1L, Batch2);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oSqlXmlSchema2, mibeDexSynchronizeAction.SyncDrop);

		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oSqlXmlSchema1, 2L, Batch2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oSqlXmlSchema2, mibeDexSynchronizeAction.SyncAdd);
	    }
	    else if ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0)
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oSqlXmlSchema1, 2L, Batch2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oSqlXmlSchema1, mibeDexSynchronizeAction.SyncAdd);
	    }

	    return oSyncResult;
    }

    /// <summary>
    /// Certificates produce warnings as well as scripts. A SyncAccept side is reported as not
    /// synchronizable, and every add or alter warns that a master key must be created or opened
    /// first. Alter runs both the drop and the add branches, because these are separate if
    /// statements rather than an else-if chain.
    /// </summary>
    internal static mibeDexSyncResult SyncEntity(CertificatePair certificatePair, Int64 Options, String Batch1, String Batch2, String sObjErrorDrop1, String sObjErrorAdd1, String sObjErrorAlter1, String sObjErrorDrop2, String sObjErrorAdd2, String sObjErrorAlter2)
    {
	    mibeDexSyncResult oSyncResult;
	    Certificate oCertificate1;
	    Certificate oCertificate2;
	    Int32 iSyncAction1;
	    Int32 iSyncAction2;

	    oSyncResult = new mibeDexSyncResult();
	    oCertificate1 = certificatePair.LeftEntity;
	    oCertificate2 = certificatePair.RightEntity;

	    iSyncAction1 = certificatePair.SyncAction1;
	    iSyncAction2 = certificatePair.SyncAction2;

	    if ((iSyncAction1 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction1 == (Int32)mibeDexSynchronizeAction.Ignore))
		    if ((iSyncAction2 == (Int32)mibeDexSynchronizeAction.None) || (iSyncAction2 == (Int32)mibeDexSynchronizeAction.Ignore))
			    return oSyncResult;

	    // SyncAccept is matched by equality and, unlike in the trigger overloads, does not end the
	    // method; it only adds a warning. The name comes from the left certificate when present,
	    // otherwise from the right one, so at least one side must be non-null.
	    if (iSyncAction1 == (Int32)mibeDexSynchronizeAction.SyncAccept)
	    {
		    if (oCertificate1 != null)
		    {
			    oSyncResult.Warning1 += "Certificate [" + oCertificate1.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak();
		    }
		    else
		    {
			    oSyncResult.Warning1 += "Certificate [" + oCertificate2.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak();
		    }
	    }

	    // The side-2 warning uses the same left-first name choice as side 1.
	    if (iSyncAction2 == (Int32)mibeDexSynchronizeAction.SyncAccept)
	    {
		    if (oCertificate1 != null)
		    {
			    oSyncResult.Warning2 += "Certificate [" + oCertificate1.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak();
		    }
		    else
		    {
			    oSyncResult.Warning2 += "Certificate [" + oCertificate2.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak();
		    }
	    }

	    // Drop covers both SyncDrop and SyncAlter, which gives the first half of an alter. With
	    // both bits set, the drop is still scripted and logged once.
	    if (((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0) || ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0))
	    {
		    oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(oCertificate1, 1L, Batch1);
		    oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(oCertificate1, mibeDexSynchronizeAction.SyncDrop);
	    }
	    if (((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncDrop) != 0) || ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0))
	    {
		    oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(oCertificate2, 1L, Batch2);
		    oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(oCertificate2, mibeDexSynchronizeAction.SyncDrop);
	    }

	    // Add covers SyncAdd and SyncAlter and builds the script from the right certificate into
	    // Batch1. A master key warning naming that certificate is appended each time this branch
	    // runs. Example: iSyncAction1 = SyncAlter gives ScriptDrop1 from the left certificate,
	    // ScriptAdd1 from the right one, one drop and one add log line, and one master key
	    // warning.
	    if (((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0) || ((iSyncAction1 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0))
	    {
		    oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(oCertificate2, 2L, Batch1);
		    oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(oCertificate2, mibeDexSynchronizeAction.SyncAdd);
		    oSyncResult.Warning1 += "Please create a master key using CREATE MASTER KEY or open the master key using OPEN MASTER KEY before creating the certificate " + oCertificate2.Name + "." + mibeDexFormat.FormatLineBreak();
	    }

	    // Side 2 mirrors this with the left certificate as the source, Batch2 as the target and
	    // Warning2 for the master key message.
	    if (((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAdd) != 0) || ((iSyncAction2 & (Int32)mibeDexSynchronizeAction.SyncAlter) != 0))
	    {
		    oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(oCertificate1, 2L, Batch2);
		    oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(oCertificate1, mibeDexSynchronizeAction.SyncAdd);
		    oSyncResult.Warning2 += "Please create a master key using CREATE MASTER KEY or open the master key using OPEN MASTER KEY before creating the certificate " + oCertificate1.Name + "." + mibeDexFormat.FormatLineBreak();
	    }

	    return oSyncResult;
    }
}
}
