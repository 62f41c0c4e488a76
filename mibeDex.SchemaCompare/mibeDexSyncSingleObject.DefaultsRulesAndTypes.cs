/*
 * Produces SQL drop and add scripts, plus log text, that synchronize defaults, rules, user-defined
 * data types and column-bound defaults between two databases. Each method receives a left/right
 * object pair and two bitmask actions: SyncAction1 drives database 1 through Batch1, and
 * SyncAction2 drives database 2 through Batch2. Every method follows the same order: return early
 * when nothing differs, script the drops, then script at most one of update, add or add-source per
 * database. Script fields are assigned and may be overwritten by a later step, while log fields
 * are appended to. Both using aliases name the same mibeDexSynchronizeAction enum.
 */
using System;
using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using SyncActionType = mibeDex.SchemaCompare.mibeDexSynchronizeAction;
using SyncActionType_Type = mibeDex.SchemaCompare.mibeDexSynchronizeAction;

namespace mibeDex.SchemaCompare {
	internal sealed partial class mibeDexSyncSingleObject {
		/// <summary>
		/// Action code that asks the scripting calls for a drop script, while ScriptActionAdd below
		/// asks for a create script; both kinds go through the same Script/ScriptObject entry
		/// points, so only this value tells them apart.
		/// </summary>
		private const long ScriptActionDrop = 1L;
		private const long ScriptActionAdd = 2L;

		//Default
		internal static mibeDexSyncResult SyncDefault(DefaultPair defaultPair,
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
			SqlServerCompatibility rightCompatibility) {
			// Scripting for defaults goes through the static mibeDexScriptObject.Script with the
			// target database's batch text, and unlike the other methods here it passes no
			// compatibility level.
			mibeDexSyncResult scriptObject = new mibeDexSyncResult();

			try {
				// The early return happens only when each action, taken as a whole value, is
				// Equals or None; for example, SyncAction1 being Equals while SyncAction2 is Add
				// falls through to the flag tests.
				if ((defaultPair.SyncAction1 == (long)SyncActionType.Equals || defaultPair.SyncAction1 == (long)SyncActionType_Type.None) && (defaultPair.SyncAction2 == (long)SyncActionType.Equals || defaultPair.SyncAction2 == (long)SyncActionType_Type.None)) {
					return scriptObject;
				}

				#region Syncronize DataBase1 -----------------------------------------------
				// Drop and DropSource both remove database 1's own left object; the log line ends
				// with one line break and is appended, so log text can build up while the script
				// field is simply set.
				if ((defaultPair.SyncAction1 & (long)SyncActionType.Drop) != 0 || (defaultPair.SyncAction1 & (long)SyncActionType_Type.DropSource) != 0) {
					scriptObject.ScriptDrop1 = mibeDexScriptObject.Script(defaultPair.LeftEntity, ScriptActionDrop, Batch1);
					scriptObject.LogDrop1 += mibeDexSyncScriptLogConst.DROP_DEFAULT.Replace("%s", mibeDexFormat.FullNameB(defaultPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
				}
				if ((defaultPair.SyncAction2 & (long)SyncActionType.Drop) != 0 || (defaultPair.SyncAction2 & (long)SyncActionType_Type.DropSource) != 0) {
					scriptObject.ScriptDrop2 = mibeDexScriptObject.Script(defaultPair.RightEntity, ScriptActionDrop, Batch2);
					scriptObject.LogDrop2 += mibeDexSyncScriptLogConst.DROP_DEFAULT.Replace("%s", mibeDexFormat.FullNameB(defaultPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
				}

				// An update drops the left object and then creates the right object's definition
				// in database 1, logged as an alter; ScriptDrop1 is set again here with the same
				// left drop. The else-if chain scripts only one of update, add or add-source, with
				// update taking precedence.
				if ((defaultPair.SyncAction1 & (long)SyncActionType.UpdateDependence) != 0) {
					scriptObject.ScriptDrop1 = mibeDexScriptObject.Script(defaultPair.LeftEntity, ScriptActionDrop, Batch1);
					scriptObject.ScriptAdd1 = mibeDexScriptObject.Script(defaultPair.RightEntity, ScriptActionAdd, Batch1);
					scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.ALTER_DEFAULT.Replace("%s", mibeDexFormat.FullNameB(defaultPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((defaultPair.SyncAction1 & (long)SyncActionType.Add) != 0) {
					scriptObject.ScriptAdd1 = mibeDexScriptObject.Script(defaultPair.RightEntity, ScriptActionAdd, Batch1);
					scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.ADD_DEFAULT.Replace("%s", mibeDexFormat.FullNameB(defaultPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((defaultPair.SyncAction1 & (long)SyncActionType_Type.AddSource) != 0 && (defaultPair.SyncAction1 & (long)SyncActionType.Drop) == 0) {
					scriptObject.ScriptAdd1 = mibeDexScriptObject.Script(defaultPair.LeftEntity, ScriptActionAdd, Batch1) + mibeDexFormat.FormatLineBreak(1);
					scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.ADD_DEFAULT.Replace("%s", mibeDexFormat.FullNameB(defaultPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
				}
				#endregion

				#region Syncronize DataBase2 -----------------------------------------------
				// Mirror of database 1 with the sides swapped: updates and adds build database 2
				// from the left definition, and add-source re-creates the right object.
				if ((defaultPair.SyncAction2 & (long)SyncActionType.UpdateDependence) != 0) {
					scriptObject.ScriptDrop2 = mibeDexScriptObject.Script(defaultPair.RightEntity, ScriptActionDrop, Batch2);
					scriptObject.ScriptAdd2 = mibeDexScriptObject.Script(defaultPair.LeftEntity, ScriptActionAdd, Batch2);
					scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.ALTER_DEFAULT.Replace("%s", mibeDexFormat.FullNameB(defaultPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((defaultPair.SyncAction2 & (long)SyncActionType.Add) != 0) {
					scriptObject.ScriptAdd2 = mibeDexScriptObject.Script(defaultPair.LeftEntity, ScriptActionAdd, Batch2);
					scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.ADD_DEFAULT.Replace("%s", mibeDexFormat.FullNameB(defaultPair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((defaultPair.SyncAction2 & (long)SyncActionType_Type.AddSource) != 0 && (defaultPair.SyncAction2 & (long)SyncActionType.Drop) == 0) {
					scriptObject.ScriptAdd2 = mibeDexScriptObject.Script(defaultPair.RightEntity, ScriptActionAdd, Batch2) + mibeDexFormat.FormatLineBreak(1);
					scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.ADD_DEFAULT.Replace("%s", mibeDexFormat.FullNameB(defaultPair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
				}
				#endregion
				// The result can carry drop scripts, add scripts and logs for both databases at
				// once; a field no branch touched keeps the value the constructor gave it.
				return scriptObject;
			} catch (SchemaDataException e) {
				// A SchemaDataException raised while scripting passes up unchanged.
				throw e;
			} catch (Exception e) {
				// Any other exception is wrapped with the key "errSCSyncObject" and kept as the
				// inner exception, so callers need to handle only SchemaDataException.
				SchemaDataException ex = new SchemaDataException("errSCSyncObject", e);
				throw ex;
			}
		}

		//Rule
		internal static mibeDexSyncResult SyncRule(RulePair rulePair,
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
			SqlServerCompatibility rightCompatibility) {
			// Same flow as SyncDefault, but each rule scripts itself through ScriptObject and
			// receives the compatibility level of the database the script runs in; for example,
			// the right rule copied into database 1 is scripted with leftCompatibility.
			mibeDexSyncResult scriptObject = new mibeDexSyncResult();

			try {
				// This nested form of the early-exit test still returns only when both actions are
				// Equals or None.
				if (rulePair.SyncAction1 == (long)SyncActionType.Equals || rulePair.SyncAction1 == (long)SyncActionType_Type.None) {
					if (rulePair.SyncAction2 == (long)SyncActionType.Equals || rulePair.SyncAction2 == (long)SyncActionType_Type.None) {
						return scriptObject;
					}
				}

				#region Syncronize DataBase1 -----------------------------------------------
				// Drop or DropSource on either side removes that side's own rule, scripted with
				// that side's own compatibility.
				if ((rulePair.SyncAction1 & (long)SyncActionType.Drop) != 0 || (rulePair.SyncAction1 & (long)SyncActionType_Type.DropSource) != 0) {
					scriptObject.ScriptDrop1 = rulePair.LeftEntity.ScriptObject(ScriptActionDrop, Batch1, leftCompatibility);
					scriptObject.LogDrop1 += mibeDexSyncScriptLogConst.sLogDropRule.Replace("%s", mibeDexFormat.FullNameB(rulePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
				}
				if ((rulePair.SyncAction2 & (long)SyncActionType.Drop) != 0 || (rulePair.SyncAction2 & (long)SyncActionType_Type.DropSource) != 0) {
					scriptObject.ScriptDrop2 = rulePair.RightEntity.ScriptObject(ScriptActionDrop, Batch2, rightCompatibility);
					scriptObject.LogDrop2 += mibeDexSyncScriptLogConst.sLogDropRule.Replace("%s", mibeDexFormat.FullNameB(rulePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
				}

				// For a rule update in database 1, the left rule is dropped and the right rule's
				// definition is created, both with database 1's compatibility, and the step is
				// logged as an alter.
				if ((rulePair.SyncAction1 & (long)SyncActionType.UpdateDependence) != 0) {
					scriptObject.ScriptDrop1 = rulePair.LeftEntity.ScriptObject(ScriptActionDrop, Batch1, leftCompatibility);
					scriptObject.ScriptAdd1 = rulePair.RightEntity.ScriptObject(ScriptActionAdd, Batch1, leftCompatibility);
					scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.sLogAlterRule.Replace("%s", mibeDexFormat.FullNameB(rulePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((rulePair.SyncAction1 & (long)SyncActionType.Add) != 0) {
					scriptObject.ScriptAdd1 = rulePair.RightEntity.ScriptObject(ScriptActionAdd, Batch1, leftCompatibility);
					scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.sLogAddRule.Replace("%s", mibeDexFormat.FullNameB(rulePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((rulePair.SyncAction1 & (long)SyncActionType_Type.AddSource) != 0 && (rulePair.SyncAction1 & (long)SyncActionType.Drop) == 0) {
					scriptObject.ScriptAdd1 = rulePair.LeftEntity.ScriptObject(ScriptActionAdd, Batch1, leftCompatibility) + mibeDexFormat.FormatLineBreak(1);
					scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.sLogAddRule.Replace("%s", mibeDexFormat.FullNameB(rulePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
				}
				#endregion

				#region Syncronize DataBase2 -----------------------------------------------
				// Database 2 mirrors this: the left rule is copied in with rightCompatibility, and
				// add-source re-creates the right rule.
				if ((rulePair.SyncAction2 & (long)SyncActionType.UpdateDependence) != 0) {
					scriptObject.ScriptDrop2 = rulePair.RightEntity.ScriptObject(ScriptActionDrop, Batch2, rightCompatibility);
					scriptObject.ScriptAdd2 = rulePair.LeftEntity.ScriptObject(ScriptActionAdd, Batch2, rightCompatibility);
					scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.sLogAlterRule.Replace("%s", mibeDexFormat.FullNameB(rulePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((rulePair.SyncAction2 & (long)SyncActionType.Add) != 0) {
					scriptObject.ScriptAdd2 = rulePair.LeftEntity.ScriptObject(ScriptActionAdd, Batch2, rightCompatibility);
					scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.sLogAddRule.Replace("%s", mibeDexFormat.FullNameB(rulePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((rulePair.SyncAction2 & (long)SyncActionType_Type.AddSource) != 0 && (rulePair.SyncAction2 & (long)SyncActionType.Drop) == 0) {
					scriptObject.ScriptAdd2 = rulePair.RightEntity.ScriptObject(ScriptActionAdd, Batch2, rightCompatibility) + mibeDexFormat.FormatLineBreak(1);
					scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.sLogAddRule.Replace("%s", mibeDexFormat.FullNameB(rulePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
				}
				#endregion
				return scriptObject;
			} catch (SchemaDataException e) {
				// A SchemaDataException is re-raised as is.
				throw e;
			} catch (Exception e) {
				// Other failures are wrapped in the same way as in SyncDefault.
				SchemaDataException ex = new SchemaDataException("errSCSyncObject", e);
				throw ex;
			}
		}

		//UDDT
		internal static mibeDexSyncResult SyncUDDT(DataTypePair dataTypePair,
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
			SqlServerCompatibility rightCompatibility) {
			// User-defined data types differ from defaults and rules in three ways: drops respond
			// only to the Drop bit, there is no add-source branch, and copying a type can set a
			// warning about its owner.
			mibeDexSyncResult scriptObject = new mibeDexSyncResult();

			try {
				if ((dataTypePair.SyncAction1 == (long)SyncActionType.Equals || dataTypePair.SyncAction1 == (long)SyncActionType_Type.None)
					&& (dataTypePair.SyncAction2 == (long)SyncActionType.Equals || dataTypePair.SyncAction2 == (long)SyncActionType_Type.None)) {
					return scriptObject;
				}

				#region Syncronize DataBase1 -----------------------------------------------
				// DropSource alone produces no drop for a data type, because only the Drop bit is
				// tested.
				if ((dataTypePair.SyncAction1 & (long)SyncActionType.Drop) != 0) {
					scriptObject.ScriptDrop1 = dataTypePair.LeftEntity.ScriptObject(ScriptActionDrop, Batch1, leftCompatibility);
					scriptObject.LogDrop1 += mibeDexSyncScriptLogConst.sLogDropUDDT.Replace("%s", mibeDexFormat.FullNameB(dataTypePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
				}
				if ((dataTypePair.SyncAction2 & (long)SyncActionType.Drop) != 0) {
					scriptObject.ScriptDrop2 = dataTypePair.RightEntity.ScriptObject(ScriptActionDrop, Batch2, rightCompatibility);
					scriptObject.LogDrop2 += mibeDexSyncScriptLogConst.sLogDropUDDT.Replace("%s", mibeDexFormat.FullNameB(dataTypePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
				}

				// For a type update in database 1, the left type is dropped and the right type's
				// definition is created with leftCompatibility.
				if ((dataTypePair.SyncAction1 & (long)SyncActionType.UpdateDependence) != 0) {
					scriptObject.ScriptDrop1 = dataTypePair.LeftEntity.ScriptObject(ScriptActionDrop, Batch1, leftCompatibility);
					scriptObject.ScriptAdd1 = dataTypePair.RightEntity.ScriptObject(ScriptActionAdd, Batch1, leftCompatibility);
					scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.sLogAlterUDDT.Replace("%s", mibeDexFormat.FullNameB(dataTypePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
					// The owner is compared with "dbo" ignoring case under the invariant culture,
					// so "DBO" raises no warning, while an owner such as "sales" sets Warning1
					// because the created type needs that user in database 1. Warning1 is
					// assigned, not appended.
					if (String.Compare(dataTypePair.RightEntity.Owner, "dbo", true, System.Globalization.CultureInfo.InvariantCulture) != 0) {
						scriptObject.Warning1 = "The user-defined data type " + dataTypePair.RightEntity.Name + " requires the existence of the user " + dataTypePair.RightEntity.Owner + "." + mibeDexFormat.FormatLineBreak(1);
					}
				} else if ((dataTypePair.SyncAction1 & (long)SyncActionType.Add) != 0) {
					scriptObject.ScriptAdd1 = dataTypePair.RightEntity.ScriptObject(ScriptActionAdd, Batch1, leftCompatibility);
					scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.sLogAddUDDT.Replace("%s", mibeDexFormat.FullNameB(dataTypePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
					if (String.Compare(dataTypePair.RightEntity.Owner, "dbo", true, System.Globalization.CultureInfo.InvariantCulture) != 0) {
						scriptObject.Warning1 = "The user-defined data type " + dataTypePair.RightEntity.Name + " requires the existence of the user " + dataTypePair.RightEntity.Owner + "." + mibeDexFormat.FormatLineBreak(1);
					}
				}
				#endregion

				#region Syncronize DataBase2 -----------------------------------------------
				// Database 2 mirrors this: the left definition is created there, so the warning
				// checks the left type's owner and sets Warning2.
				if ((dataTypePair.SyncAction2 & (long)SyncActionType.UpdateDependence) != 0) {
					scriptObject.ScriptDrop2 = dataTypePair.RightEntity.ScriptObject(ScriptActionDrop, Batch2, rightCompatibility);
					scriptObject.ScriptAdd2 = dataTypePair.LeftEntity.ScriptObject(ScriptActionAdd, Batch2, rightCompatibility);
					scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.sLogAlterUDDT.Replace("%s", mibeDexFormat.FullNameB(dataTypePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
					if (String.Compare(dataTypePair.LeftEntity.Owner, "dbo", true, System.Globalization.CultureInfo.InvariantCulture) != 0) {
						scriptObject.Warning2 = "The user-defined data type " + dataTypePair.LeftEntity.Name + " requires the existence of the user " + dataTypePair.LeftEntity.Owner + "." + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatLineBreak(1);
					}
				} else if ((dataTypePair.SyncAction2 & (long)SyncActionType.Add) != 0) {
					// Add for database 2 copies the left type with rightCompatibility and warns
					// when its owner is not dbo.
					scriptObject.ScriptAdd2 = dataTypePair.LeftEntity.ScriptObject(ScriptActionAdd, Batch2, rightCompatibility);
					scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.sLogAddUDDT.Replace("%s", mibeDexFormat.FullNameB(dataTypePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
					if (String.Compare(dataTypePair.LeftEntity.Owner, "dbo", true, System.Globalization.CultureInfo.InvariantCulture) != 0) {
						scriptObject.Warning2 = "The user-defined data type " + dataTypePair.LeftEntity.Name + " requires the existence of the user " + dataTypePair.LeftEntity.Owner + "." + mibeDexFormat.FormatLineBreak(1);
					}
				}
				#endregion
				return scriptObject;
			} catch (SchemaDataException e) {
				throw e;
			} catch (Exception e) {
				SchemaDataException ex = new SchemaDataException("errSCSyncObject", e);
				throw ex;
			}
		}

		//Default bound column
		internal static mibeDexSyncResult SyncDefaultBoundColumn(EntityPair entityPair,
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
			SqlServerCompatibility rightCompatibility) {
			// A default bound to a column is handled by treating each entity as a
			// DefaultBoundColumn, whose bound default, parent and own name fill the log templates.
			// Scripts here are generated with an empty batch string instead of Batch1/Batch2.
			mibeDexSyncResult scriptObject = new mibeDexSyncResult();
			DefaultBoundColumn defaultBoundColumnLeft;
			DefaultBoundColumn defaultBoundColumnRight;
			try {
				if ((entityPair.SyncAction1 == (long)SyncActionType.Equals || entityPair.SyncAction1 == (long)SyncActionType_Type.None)
					&& (entityPair.SyncAction2 == (long)SyncActionType.Equals || entityPair.SyncAction2 == (long)SyncActionType_Type.None)) {
					return scriptObject;
				}

				// The casts come after the early exit, so an unchanged pair is never cast. An
				// entity of another type raises InvalidCastException, which the final catch turns
				// into a SchemaDataException.
				defaultBoundColumnLeft = (DefaultBoundColumn)(object)entityPair.LeftEntity;
				defaultBoundColumnRight = (DefaultBoundColumn)(object)entityPair.RightEntity;

				#region Syncronize DataBase1 -----------------------------------------------
				// Unbinding always comes before any rebinding: Drop, UpdateDependence or
				// DropDependence on SyncAction1 each unbind the left binding in database 1.
				if ((entityPair.SyncAction1 & (long)SyncActionType.Drop) != 0 || (entityPair.SyncAction1 & (long)SyncActionType.UpdateDependence) != 0 || (entityPair.SyncAction1 & (long)SyncActionType_Type.DropDependence) != 0) {
					scriptObject.ScriptDrop1 = ((Entity)entityPair.LeftEntity).ScriptObject(ScriptActionDrop, "", leftCompatibility);
					// In these templates, %d takes the bound default's full name, %t the parent's
					// full name and %s the binding entity's own full name; the replacements run in
					// that order.
					scriptObject.LogDrop1 += mibeDexSyncScriptLogConst.sLogUnbindDefault
						.Replace("%d", mibeDexFormat.FullNameB(defaultBoundColumnLeft.BoundDefault))
						.Replace("%t", mibeDexFormat.ParentFullNameB(defaultBoundColumnLeft))
						.Replace("%s", mibeDexFormat.FullNameB(defaultBoundColumnLeft)) + mibeDexFormat.FormatLineBreak(1);
				}
				// Database 2 unbinds its right binding under the same three bits.
				if ((entityPair.SyncAction2 & (long)SyncActionType.Drop) != 0 || (entityPair.SyncAction2 & (long)SyncActionType.UpdateDependence) != 0 || (entityPair.SyncAction2 & (long)SyncActionType_Type.DropDependence) != 0) {
					scriptObject.ScriptDrop2 = ((Entity)entityPair.RightEntity).ScriptObject(ScriptActionDrop, "", rightCompatibility);
					scriptObject.LogDrop2 += mibeDexSyncScriptLogConst.sLogUnbindDefault
						.Replace("%d", mibeDexFormat.FullNameB(defaultBoundColumnRight.BoundDefault))
						.Replace("%t", mibeDexFormat.ParentFullNameB(defaultBoundColumnRight))
						.Replace("%s", mibeDexFormat.FullNameB(defaultBoundColumnRight)) + mibeDexFormat.FormatLineBreak(1);
				}

				// Update or Add binds the right side's default in database 1; because an update
				// also unbinds above, it becomes an unbind followed by a bind.
				if ((entityPair.SyncAction1 & (long)SyncActionType.UpdateDependence) != 0 || (entityPair.SyncAction1 & (long)SyncActionType.Add) != 0) {
					scriptObject.ScriptAdd1 = ((Entity)entityPair.RightEntity).ScriptObject(ScriptActionAdd, "", leftCompatibility);
					scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.sLogBindDefault
						.Replace("%d", mibeDexFormat.FullNameB(defaultBoundColumnRight.BoundDefault))
						.Replace("%t", mibeDexFormat.ParentFullNameB(defaultBoundColumnRight))
						.Replace("%s", mibeDexFormat.FullNameB(defaultBoundColumnRight)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((entityPair.SyncAction1 & (long)SyncActionType_Type.UpdateDependenceSource) != 0 || (entityPair.SyncAction1 & (long)SyncActionType_Type.AddSource) != 0) {
					if ((entityPair.SyncAction1 & (long)SyncActionType.Drop) == 0) {
						scriptObject.ScriptAdd1 = ((Entity)entityPair.LeftEntity).ScriptObject(ScriptActionAdd, "", leftCompatibility);
						scriptObject.LogAdd1 += mibeDexSyncScriptLogConst.sLogBindDefault
							.Replace("%d", mibeDexFormat.FullNameB(defaultBoundColumnLeft.BoundDefault))
							.Replace("%t", mibeDexFormat.ParentFullNameB(defaultBoundColumnLeft))
							.Replace("%s", mibeDexFormat.FullNameB(defaultBoundColumnLeft)) + mibeDexFormat.FormatLineBreak(1);
					}
				}
				#endregion

				#region Syncronize DataBase2 -----------------------------------------------
				// Database 2 mirrors this: update or add binds the left side's default there, and
				// the source-side cases rebind the right default when Drop is clear.
				if ((entityPair.SyncAction2 & (long)SyncActionType.UpdateDependence) != 0 || (entityPair.SyncAction2 & (long)SyncActionType.Add) != 0) {
					scriptObject.ScriptAdd2 = ((Entity)entityPair.LeftEntity).ScriptObject(ScriptActionAdd, "", rightCompatibility);
					scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.sLogBindDefault
						.Replace("%d", mibeDexFormat.FullNameB(defaultBoundColumnLeft.BoundDefault))
						.Replace("%t", mibeDexFormat.ParentFullNameB(defaultBoundColumnLeft))
						.Replace("%s", mibeDexFormat.FullNameB(defaultBoundColumnLeft)) + mibeDexFormat.FormatLineBreak(1);
				} else if ((entityPair.SyncAction2 & (long)SyncActionType_Type.UpdateDependenceSource) != 0 || (entityPair.SyncAction2 & (long)SyncActionType_Type.AddSource) != 0) {
					if ((entityPair.SyncAction2 & (long)SyncActionType.Drop) == 0) {
						scriptObject.ScriptAdd2 = ((Entity)entityPair.RightEntity).ScriptObject(ScriptActionAdd, "", rightCompatibility);
						scriptObject.LogAdd2 += mibeDexSyncScriptLogConst.sLogBindDefault
							.Replace("%d", mibeDexFormat.FullNameB(defaultBoundColumnRight.BoundDefault))
							.Replace("%t", mibeDexFormat.ParentFullNameB(defaultBoundColumnRight))
							.Replace("%s", mibeDexFormat.FullNameB(defaultBoundColumnRight)) + mibeDexFormat.FormatLineBreak(1);
					}
				}
				#endregion
				// Both databases' unbind and bind scripts come back together in one result.
				return scriptObject;
			} catch (SchemaDataException e) {
				// A SchemaDataException, including one from the scripting calls, is re-raised
				// unchanged.
				throw e;
			} catch (Exception e) {
				// Any other exception, such as a failed cast, is wrapped with "errSCSyncObject".
				SchemaDataException ex = new SchemaDataException("errSCSyncObject", e);
				throw ex;
			}
		}
	}
}
