/*
 * Produces the synchronization result for one symmetric or asymmetric key pair, with one
 * SyncEntity overload per key type and the same steps in both. Each overload reads the pair's two
 * sync actions and returns an empty result when neither direction has work. Otherwise it records a
 * warning for an alter request, then fills the drop and add scripts and logs. Direction 1 drops
 * Left and creates Right using Batch1, and direction 2 drops Right and creates Left using Batch2.
 * The alias lets the ScriptDrop and ScriptAdd values of mibeDexScriptOptions be passed to the
 * scripter as script actions.
 */
using mibeDexScriptAction = mibeDex.SchemaCompare.mibeDexScriptOptions;
namespace mibeDex.SchemaCompare
{
	using System;
	using System.ComponentModel;
	using mibeDex.ObjectSchema;
	using mibeDex.telneLio;

	internal sealed partial class mibeDexSyncSingleObject
	{
		/// <summary>
		/// Takes a symmetric key pair and returns a new mibeDexSyncResult holding only the
		/// warnings, scripts and logs that its two actions call for.
		/// </summary>
		internal static mibeDexSyncResult SyncEntity(SymmetricKeyPair symKeyPair, long Options, string Batch1, string Batch2,
			string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
			string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
		{
			mibeDexSyncResult oSyncResult = new mibeDexSyncResult();

			SymmetricKey Left = symKeyPair.LeftEntity;
			SymmetricKey Right = symKeyPair.RightEntity;
			int iDatabaseDropAndCreate1 = symKeyPair.SyncAction1;
			int iDatabaseDropAndCreate2 = symKeyPair.SyncAction2;

			// The early exit compares whole values, not bits, so it is taken only when both
			// actions are exactly SyncCompleteOverImmutable or SyncNone. For example, SyncNone
			// with SyncAlter goes on and records only Warning2.
			if (iDatabaseDropAndCreate1 == (int)mibeDexSynchronizeAction.SyncCompleteOverImmutable
				|| iDatabaseDropAndCreate1 == (int)mibeDexSynchronizeAction.SyncNone)
				if (iDatabaseDropAndCreate2 == (int)mibeDexSynchronizeAction.SyncCompleteOverImmutable
					|| iDatabaseDropAndCreate2 == (int)mibeDexSynchronizeAction.SyncNone)
					return oSyncResult;

			// Alter is also matched by equality. The warning names Left when it exists and Right
			// otherwise, and it adds text only, not a script.
			if (iDatabaseDropAndCreate1 == (int)mibeDexSynchronizeAction.SyncAlter)
				if (Left != null)
					oSyncResult.Warning1 += "Symmetric key [" + Left.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak(1);
				else
					oSyncResult.Warning1 += "Symmetric key [" + Right.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak(1);

			if (iDatabaseDropAndCreate2 == (int)mibeDexSynchronizeAction.SyncAlter)
				if (Left != null)
					oSyncResult.Warning2 += "Symmetric key [" + Left.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak(1);
				else
					oSyncResult.Warning2 += "Symmetric key [" + Right.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak(1);


			// These are bit tests, so a SyncAction1 carrying the SyncDropAndAdd bit enters both
			// this block and the add block below. ScriptDrop1 then drops Left and ScriptAdd1
			// creates Right, both in Batch1.
			if ((iDatabaseDropAndCreate1 & (int)mibeDexSynchronizeAction.SyncDrop) != 0
				|| (iDatabaseDropAndCreate1 & (int)mibeDexSynchronizeAction.SyncDropAndAdd) != 0)
			{
				// In direction 1 the left object is the one removed, because the left side is
				// being made to match the right.
				oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(Left, (int)mibeDexScriptAction.ScriptDrop, Batch1);
				oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(Left, mibeDexSynchronizeAction.SyncDrop);
			}

			// Direction 2 mirrors direction 1: the right key is dropped in Batch2.
			if ((iDatabaseDropAndCreate2 & (int)mibeDexSynchronizeAction.SyncDrop) != 0
				|| (iDatabaseDropAndCreate2 & (int)mibeDexSynchronizeAction.SyncDropAndAdd) != 0)
			{
				oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(Right, (int)mibeDexScriptAction.ScriptDrop, Batch2);
				oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(Right, mibeDexSynchronizeAction.SyncDrop);
			}

			if ((iDatabaseDropAndCreate1 & (int)mibeDexSynchronizeAction.SyncAdd) != 0
				|| (iDatabaseDropAndCreate1 & (int)mibeDexSynchronizeAction.SyncDropAndAdd) != 0)
			{
				// Direction 1 creates the right key's definition so that it exists on the left
				// side.
				oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(Right, (int)mibeDexScriptAction.ScriptAdd, Batch1);
				oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(Right, mibeDexSynchronizeAction.SyncAdd);
			}

			if ((iDatabaseDropAndCreate2 & (int)mibeDexSynchronizeAction.SyncAdd) != 0
				|| (iDatabaseDropAndCreate2 & (int)mibeDexSynchronizeAction.SyncDropAndAdd) != 0)
			{
				// Direction 2 creates the left key's definition, again using Batch2.
				oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(Left, (int)mibeDexScriptAction.ScriptAdd, Batch2);
				oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(Left, mibeDexSynchronizeAction.SyncAdd);
			}

			// Drop and add scripts are stored in separate fields, so their run order is set by
			// whoever reads the result, not by the order of the blocks here.
			return oSyncResult;
		}

		/// <summary>
		/// Takes an asymmetric key pair and returns a result built exactly as in the symmetric
		/// overload, with only the key type and warning text changed.
		/// </summary>
		internal static mibeDexSyncResult SyncEntity(AsymmetricKeyPair asymKeyPair, long Options, string Batch1, string Batch2,
			string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1,
			string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2)
		{
			mibeDexSyncResult oSyncResult = new mibeDexSyncResult();

			AsymmetricKey Left = asymKeyPair.LeftEntity;
			AsymmetricKey Right = asymKeyPair.RightEntity;
			int iDatabaseDropAndCreate1 = asymKeyPair.SyncAction1;
			int iDatabaseDropAndCreate2 = asymKeyPair.SyncAction2;

			// Both actions must be SyncCompleteOverImmutable or SyncNone by exact value for the
			// empty result to be returned.
			if (iDatabaseDropAndCreate1 == (int)mibeDexSynchronizeAction.SyncCompleteOverImmutable
				|| iDatabaseDropAndCreate1 == (int)mibeDexSynchronizeAction.SyncNone)
				if (iDatabaseDropAndCreate2 == (int)mibeDexSynchronizeAction.SyncCompleteOverImmutable
					|| iDatabaseDropAndCreate2 == (int)mibeDexSynchronizeAction.SyncNone)
					return oSyncResult;

			if (iDatabaseDropAndCreate1 == (int)mibeDexSynchronizeAction.SyncAlter)
				if (Left != null)
					oSyncResult.Warning1 += "Asymmetric key [" + Left.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak(1);
				else
					oSyncResult.Warning1 += "Asymmetric key [" + Right.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak(1);

			if (iDatabaseDropAndCreate2 == (int)mibeDexSynchronizeAction.SyncAlter)
				if (Left != null)
					oSyncResult.Warning2 += "Asymmetric key [" + Left.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak(1);
				else
					oSyncResult.Warning2 += "Asymmetric key [" + Right.Name + "] cannot be synchronized." + mibeDexFormat.FormatLineBreak(1);


			// This test also accepts the SyncDropAndAdd bit, so one action value can produce both
			// a drop and an add script for the same direction.
			if ((iDatabaseDropAndCreate1 & (int)mibeDexSynchronizeAction.SyncDrop) != 0
				|| (iDatabaseDropAndCreate1 & (int)mibeDexSynchronizeAction.SyncDropAndAdd) != 0)
			{
				oSyncResult.ScriptDrop1 = mibeDexScriptObject2005.Script(Left, (int)mibeDexScriptAction.ScriptDrop, Batch1);
				oSyncResult.LogDrop1 += mibeDexSyncScriptLogConst.GetLog(Left, mibeDexSynchronizeAction.SyncDrop);
			}

			if ((iDatabaseDropAndCreate2 & (int)mibeDexSynchronizeAction.SyncDrop) != 0
				|| (iDatabaseDropAndCreate2 & (int)mibeDexSynchronizeAction.SyncDropAndAdd) != 0)
			{
				oSyncResult.ScriptDrop2 = mibeDexScriptObject2005.Script(Right, (int)mibeDexScriptAction.ScriptDrop, Batch2);
				oSyncResult.LogDrop2 += mibeDexSyncScriptLogConst.GetLog(Right, mibeDexSynchronizeAction.SyncDrop);
			}

			if ((iDatabaseDropAndCreate1 & (int)mibeDexSynchronizeAction.SyncAdd) != 0
				|| (iDatabaseDropAndCreate1 & (int)mibeDexSynchronizeAction.SyncDropAndAdd) != 0)
			{
				oSyncResult.ScriptAdd1 = mibeDexScriptObject2005.Script(Right, (int)mibeDexScriptAction.ScriptAdd, Batch1);
				oSyncResult.LogAdd1 += mibeDexSyncScriptLogConst.GetLog(Right, mibeDexSynchronizeAction.SyncAdd);
			}

			// As in the symmetric overload, direction 2 creates Left using Batch2 and appends its
			// add log to LogAdd2.
			if ((iDatabaseDropAndCreate2 & (int)mibeDexSynchronizeAction.SyncAdd) != 0
				|| (iDatabaseDropAndCreate2 & (int)mibeDexSynchronizeAction.SyncDropAndAdd) != 0)
			{
				oSyncResult.ScriptAdd2 = mibeDexScriptObject2005.Script(Left, (int)mibeDexScriptAction.ScriptAdd, Batch2);
				oSyncResult.LogAdd2 += mibeDexSyncScriptLogConst.GetLog(Left, mibeDexSynchronizeAction.SyncAdd);
			}

			return oSyncResult;
		}
		
	}

}
