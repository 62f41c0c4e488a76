/*
 * Builds the synchronization scripts for a single table column, index or XML index. Each method
 * takes an EntityPair holding a left and a right entity plus two independent action flag sets,
 * SyncAction1 and SyncAction2. Side 1 brings the left database in line with the right: it drops
 * the left entity and scripts the right entity's definition under the left compatibility level.
 * Side 2 does the mirror image under the right compatibility level. Each method fills a fresh
 * mibeDexSyncResult with drop and add scripts, matching log lines and optional warnings, and sets
 * a field only when its flags ask for it; unexpected exceptions are wrapped in a
 * SchemaDataException whose key names the method.
 */
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using System.Data;
using mibeDex.Licensing;
using CreateScriptCommandFlagCT = mibeDex.SchemaCompare.mibeDexScriptOptions;
using DiffActionsCT = mibeDex.SchemaCompare.mibeDexActionFlagHelper;
using DropScriptCommandFlagCT = mibeDex.SchemaCompare.mibeDexScriptOptions;

namespace mibeDex.SchemaCompare
{
    internal sealed partial class mibeDexSyncSingleObject
    {
        /// <summary>
        /// Scripts a column drop, add or alter for each side. The add and alter branches of one
        /// side are exclusive, so ScriptAdd1 or ScriptAdd2 holds either an add script or an alter
        /// script, never both.
        /// </summary>
        internal static mibeDexSyncResult SyncColumn(EntityPair columnPair, Int64 schemaOptions, string batch1, string batch2, string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1, string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2, SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
        {
            bool fullDefinition;
            mibeDexSyncResult syncResult = new mibeDexSyncResult();
            SchemaDataException sde;
            Column leftColumn;
            Column rightColumn;

            try
            {
                // The computed-column option bit is read once and passed to every Script call
                // below, so the drop, add and alter scripts for both sides agree on how a computed
                // column is rendered.
                fullDefinition = ((schemaOptions & mibeDexSchemaOptions.ScriptComputedColumnsFullDefinition) != 0);
                // Both casts assume the pair holds Column objects; any other entity type throws
                // InvalidCastException, which the catch turns into errSCSyncColumn.
                leftColumn = (Column)columnPair.LeftEntity;
                rightColumn = (Column)columnPair.RightEntity;

                // --------------------------------------------------------------
                // DROP refers to drop the column itself
                // --------------------------------------------------------------
                if (((Int32)columnPair.SyncAction1 & (Int32)DiffActionsCT.AllowSyncDrop) != 0)
                {
                    // Side 1 drops the left column, since side 1 changes the left database. The
                    // log line substitutes the column name for %s and the parent's name for %po,
                    // then appends one line break.
                    syncResult.ScriptDrop1 = mibeDexScriptObject.Script(leftColumn, (Int32)DropScriptCommandFlagCT.IfThen, "", true, ColumnActionEnum.Add, fullDefinition);
                    syncResult.LogDrop1 = mibeDexSyncScriptLogConst.DROP_COLUMN.Replace("%s", mibeDexFormat.FullName(leftColumn)).Replace("%po", mibeDexFormat.ParentFullNameB(leftColumn)) + mibeDexFormat.FormatLineBreak(1);
                }

                if (((Int32)columnPair.SyncAction2 & (Int32)DiffActionsCT.AllowSyncDrop) != 0)
                {
                    // Mirror of the side 1 drop: the right column is dropped and logged the same
                    // way.
                    syncResult.ScriptDrop2 = mibeDexScriptObject.Script(rightColumn, (Int32)DropScriptCommandFlagCT.IfThen, "", true, ColumnActionEnum.Add, fullDefinition);
                    syncResult.LogDrop2 = mibeDexSyncScriptLogConst.DROP_COLUMN.Replace("%s", mibeDexFormat.FullName(rightColumn)).Replace("%po", mibeDexFormat.ParentFullNameB(rightColumn)) + mibeDexFormat.FormatLineBreak(1);
                }

                // Add is tested before alter, so when both flags are set on side 1 only the add
                // script is produced. The script is built from the right column because that
                // column exists on the right and is being created on the left.
                if ((columnPair.SyncAction1 & DiffActionsCT.AllowSyncAdd) != 0)
                {
                    // The add action is converted into an add-alter to allow
                    // schema enforcment to work (triggers NOT FOR REPLICATION check)
                    if (((Int32)columnPair.SyncAction1 & 4096) == 0)
                    {
                        // The flag value passed to Script depends on bit 4096 of SyncAction1:
                        // clear gives 2, set gives 34, and the rest of the call is identical.
                        syncResult.ScriptAdd1 = mibeDexScriptObject.Script(rightColumn, 2L, "", true, ColumnActionEnum.Add, leftCompatibility, fullDefinition);
                    }
                    else
                    {
                        syncResult.ScriptAdd1 = mibeDexScriptObject.Script(rightColumn, 34L, "", true, ColumnActionEnum.Add, leftCompatibility, fullDefinition);
                    }
                    // The add log names the right column, because the new left column takes its
                    // name and parent from it.
                    syncResult.LogAdd1 = mibeDexSyncScriptLogConst.ADD_COLUMN.Replace("%s", mibeDexFormat.FullName(rightColumn)).Replace("%po", mibeDexFormat.ParentFullNameB(rightColumn)) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((columnPair.SyncAction1 & DiffActionsCT.AllowSyncAlter) != 0)
                {
                    // An alter is scripted from the right column's definition, with the left
                    // compatibility level governing the output, while the log line names the
                    // existing left column.
                    syncResult.ScriptAdd1 = mibeDexScriptObject.Script(rightColumn, 2L, "", true, ColumnActionEnum.Alter, leftCompatibility, fullDefinition);
                    syncResult.LogAdd1 = mibeDexSyncScriptLogConst.ALTER_COLUMN.Replace("%s", mibeDexFormat.FullName(leftColumn)).Replace("%po", mibeDexFormat.ParentFullNameB(leftColumn)) + mibeDexFormat.FormatLineBreak(1);
                    // Data-loss check: the warning needs both a shorter right length and equal
                    // native types. Example: left varchar(50) and right varchar(20) give 20 < 50
                    // with matching native types, so Warning1 reads "from varchar(50) to
                    // varchar(20)". If the native types differ, for instance nvarchar against
                    // varchar, no warning is raised whatever the lengths.
                    if (rightColumn.DataType.Length < leftColumn.DataType.Length)
                    {
                        if (mibeDexFormat.StrCmpCultureIns(rightColumn.DataType.NativeType, leftColumn.DataType.NativeType, true) == 0)
                        {
                            // Warning1 is assigned rather than appended, so it holds at most this
                            // one message for the column.
                            syncResult.Warning1 = "Data may be lost converting the column " + leftColumn.Parent.FullName + "." + leftColumn.FullName + " from " + leftColumn.DataType.Name + "(" + leftColumn.DataType.Length.ToString() + ") to " + rightColumn.DataType.Name + "(" + rightColumn.DataType.Length.ToString() + ")." + mibeDexFormat.FormatLineBreak(1);
                        }
                    }                    
                }

                // Side 2 mirrors side 1 with the roles swapped: the left column is created or
                // altered in the right database under the right compatibility level.
                if ((columnPair.SyncAction2 & DiffActionsCT.AllowSyncAdd) != 0)
                {
                    // The add action is converted into an add-alter to allow
                    // schema enforcment to work (triggers NOT FOR REPLICATION check)
                    if (((Int32)columnPair.SyncAction2 & 4096) == 0)
                    {
                        // As on side 1, bit 4096 of SyncAction2 selects flag value 34 instead of
                        // 2.
                        syncResult.ScriptAdd2 = mibeDexScriptObject.Script(leftColumn, 2L, "", true, ColumnActionEnum.Add, rightCompatibility, fullDefinition);
                    }
                    else
                    {
                        syncResult.ScriptAdd2 = mibeDexScriptObject.Script(leftColumn, 34L, "", true, ColumnActionEnum.Add, rightCompatibility, fullDefinition);
                    }
                    syncResult.LogAdd2 = mibeDexSyncScriptLogConst.ADD_COLUMN.Replace("%s", mibeDexFormat.FullName(leftColumn)).Replace("%po", mibeDexFormat.ParentFullNameB(leftColumn)) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((columnPair.SyncAction2 & DiffActionsCT.AllowSyncAlter) != 0)
                {
                    // The alter takes the left column's definition, while the log line names the
                    // right column, which is the one being altered.
                    syncResult.ScriptAdd2 = mibeDexScriptObject.Script(leftColumn, 2L, "", true, ColumnActionEnum.Alter, rightCompatibility, fullDefinition);
                    syncResult.LogAdd2 = mibeDexSyncScriptLogConst.ALTER_COLUMN.Replace("%s", mibeDexFormat.FullName(rightColumn)).Replace("%po", mibeDexFormat.ParentFullNameB(rightColumn)) + mibeDexFormat.FormatLineBreak(1);

                    // Same shrink test with the comparison reversed. Example: right char(10) and
                    // left char(4) give 4 < 10 with equal native types, so Warning2 reports the
                    // change from char(10) to char(4).
                    if (leftColumn.DataType.Length < rightColumn.DataType.Length)
                    {
                        if (mibeDexFormat.StrCmpCultureIns(leftColumn.DataType.NativeType, rightColumn.DataType.NativeType, true) == 0)
                        {
                            syncResult.Warning2 = "Data may be lost converting the column " + rightColumn.Parent.FullName + "." + rightColumn.FullName + " from " + rightColumn.DataType.Name + "(" + rightColumn.DataType.Length.ToString() + ") to " + leftColumn.DataType.Name + "(" + leftColumn.DataType.Length.ToString() + ")" + mibeDexFormat.FormatLineBreak(1);
                        }
                    }

                }

                return syncResult;
            }
            catch (Exception e)
            {
                // Any exception, including a failed cast or a missing DataType, leaves through
                // this wrapper with the errSCSyncColumn key and the original as inner exception,
                // so no partial result is returned.
                sde = new SchemaDataException("errSCSyncColumn", e);
                throw sde;
            }
        }

        /// <summary>
        /// Scripts index changes for both sides, covering plain drops and adds, dependency-driven
        /// and inter-table drop and re-add, and optional redirection of an added index to a mapped
        /// file group.
        /// </summary>
        internal static mibeDexSyncResult SyncIndex(EntityPair entityPair, Int64 schemaOptions, string batch1, string batch2, string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1, string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2, SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
        {
            String sLog1 = "";
            String sLog2 = "";
            String sLogInTable1 = "";
            String sLogInTable2 = "";
            Index leftIndex;
            Index rightIndex;

            mibeDexSyncResult result = new mibeDexSyncResult();
            bool enforceFileGroupTranslation;

            SchemaDataException e;

            FileGroupTranslation fileGroupMapping;
            FileGroupMapping mapping;
            String alterToTargetTargetFileGroup;

            try
            {
                /////////////
                // VALIDATE
                /////////////
                if (mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction1) && mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction2))
                {
                    // When neither side has relevant flags, the empty result is returned before
                    // the entities are cast or the file-group mapping is read.
                    return result;
                }

                // The file-group mapping comes from the pair's schema parent and is consulted only
                // in the add branches. Translation also needs the TranslateFileGroupDynamically
                // option bit read on the next line.
                fileGroupMapping = entityPair.SchemaParent.FileGroupMappingSchema;
                enforceFileGroupTranslation = ((schemaOptions & mibeDexSchemaOptions.TranslateFileGroupDynamically) != 0);
                leftIndex = (Index)entityPair.LeftEntity;
                rightIndex = (Index)entityPair.RightEntity;

                /////////////
                // LOGS
                /////////////
                if (leftIndex != null)
                {
                    // All four log lines are prepared up front: sLog1 and sLog2 are the drop and
                    // add lines for the left index, and sLogInTable1 and sLogInTable2 are the same
                    // for the right index. %o and %pt take the SQL type codes of the index and its
                    // parent, and %s and %po take the names. A null side leaves its two strings
                    // empty.
                    sLog1 = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(leftIndex.SqlObjectType)).Replace("%s", mibeDexFormat.FullNameB(leftIndex)).Replace("%pt", mibeDexObjectConst.GetxSQLCode(leftIndex.Parent.SqlObjectType)).Replace("%po", mibeDexFormat.ParentFullNameB(leftIndex)) + mibeDexFormat.FormatLineBreak(1);
                    sLog2 = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(leftIndex.SqlObjectType)).Replace("%s", mibeDexFormat.FullNameB(leftIndex)).Replace("%pt", mibeDexObjectConst.GetxSQLCode(leftIndex.Parent.SqlObjectType)).Replace("%po", mibeDexFormat.ParentFullNameB(leftIndex)) + mibeDexFormat.FormatLineBreak(1);
                }
                if (rightIndex != null)
                {
                    sLogInTable1 = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(rightIndex.SqlObjectType)).Replace("%s", mibeDexFormat.FullNameB(rightIndex)).Replace("%pt", mibeDexObjectConst.GetxSQLCode(rightIndex.Parent.SqlObjectType)).Replace("%po", mibeDexFormat.ParentFullNameB(rightIndex)) + mibeDexFormat.FormatLineBreak(1);
                    sLogInTable2 = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o", mibeDexObjectConst.GetxSQLCode(rightIndex.SqlObjectType)).Replace("%s", mibeDexFormat.FullNameB(rightIndex)).Replace("%pt", mibeDexObjectConst.GetxSQLCode(rightIndex.Parent.SqlObjectType)).Replace("%po", mibeDexFormat.ParentFullNameB(rightIndex)) + mibeDexFormat.FormatLineBreak(1);
                }

                /////////////
                // DROP
                /////////////
                if (mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction1))
                {
                    // Besides a plain sync drop, the drop also fires for sync alter and for
                    // dependency or inter-table drops, so an altered index is removed before the
                    // add branch recreates it. It drops the left index, passing batch1 and the
                    // side 1 drop error string to Script.
                    result.ScriptDrop1 = mibeDexScriptObject.Script((Index)entityPair.LeftEntity, (Int32)DropScriptCommandFlagCT.IfThen, batch1, sObjErrorDrop1, "");
                    result.LogDrop1 = sLog1;
                }

                // Same rule for side 2: the right index is dropped and logged with its own drop
                // line.
                if (mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction2))
                {
                    result.ScriptDrop2 = mibeDexScriptObject.Script((Index)entityPair.RightEntity, (Int32)DropScriptCommandFlagCT.IfThen, batch2, sObjErrorDrop2, "");
                    result.LogDrop2 = sLogInTable1;
                }

                /////////////
                // ADD
                /////////////
                if (mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction1) || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction1)) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1))
                {
                    // Because && binds tighter than ||, the not-sync-drop test guards only the
                    // inter-table add term, so a sync alter or sync add enters this branch even
                    // when a sync drop is also set. The branch recreates the right index's
                    // definition on the left. The target file group starts empty and stays so
                    // unless a mapping is found.
                    alterToTargetTargetFileGroup = "";
                    if (fileGroupMapping.RightToLeftMappingRequired)
                    {
                        // Translation is skipped for partitioned indexes and when the right index
                        // is null. In those cases, and whenever no mapping is required, the add
                        // script is still produced with the empty file group.
                        if (enforceFileGroupTranslation && rightIndex != null && !rightIndex.IsPartitioned)
                        {
                            // Verify FileGroup is a known mapping 
                            mapping = fileGroupMapping.GetRightToLeftMapping(rightIndex.FileGroup);
                            if (mapping == null)
                            {
                                // If the mapping is null, still add but warn
                                result.Warning1 += String.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupNotMapped"), "index", rightIndex.Parent.FullName + "." + rightIndex.Name, rightIndex.FileGroup) + mibeDexFormat.FormatLineBreak(1);
                            }
                            else
                            {
                                // A found mapping redirects the index to the left file group
                                // paired with the right index's file group. A static mapping does
                                // this silently, and a dynamic one also warns. Warnings here are
                                // appended, so several can build up in Warning1.
                                alterToTargetTargetFileGroup = mapping.LeftFileGroup;
                                if (mapping.MappingType == FileGroupMappingType.DynamicMapping)
                                {
                                    // Always warn if dynamic mapping
                                    result.Warning1 += String.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupTranslated"), "Index", rightIndex.Parent.FullName + "." + rightIndex.Name, alterToTargetTargetFileGroup, rightIndex.FileGroup) + mibeDexFormat.FormatLineBreak(1);
                                }
                            }
                        }
                    }

                    // Built from the right index with the Constraint and DefaultName script
                    // options, batch1, the side 1 add error string and the left compatibility
                    // level.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(rightIndex, (Int32)(CreateScriptCommandFlagCT.Constraint | CreateScriptCommandFlagCT.DefaultName), batch1, sObjErrorAdd1, leftCompatibility, alterToTargetTargetFileGroup);
                    result.LogAdd1 = sLogInTable2;
                }
                else if (mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction1) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1))
                {
                    // Dependency add recreates the left index from its own definition after a
                    // dependency drop removed it. It is reached only when the first add branch is
                    // not taken and no sync drop is set. No file-group translation applies here,
                    // and the log is appended rather than assigned.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(leftIndex, (Int32)(CreateScriptCommandFlagCT.Constraint | CreateScriptCommandFlagCT.DefaultName), batch1, sObjErrorAdd1, leftCompatibility, "");
                    result.LogAdd1 += sLog2;
                }

                // Side 2 add uses the same condition and operator precedence as side 1, with left
                // and right swapped.
                if (mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction2) || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction2)) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2))
                {
                    alterToTargetTargetFileGroup = "";
                    // Uses the left-to-right direction: the left index's file group is looked up
                    // and, when mapped, replaced by the paired right file group.
                    if (fileGroupMapping.LeftToRightMappingRequired)
                    {
                        if (enforceFileGroupTranslation && leftIndex != null && !leftIndex.IsPartitioned)
                        {
                            // Verify FileGroup is a known mapping 
                            mapping = fileGroupMapping.GetLeftToRightMapping(leftIndex.FileGroup);
                            if (mapping == null)
                            {
                                // If the mapping is null, still add but warn
                                result.Warning2 += String.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupNotMapped"), "index", leftIndex.Parent.FullName + "." + leftIndex.Name, leftIndex.FileGroup) + mibeDexFormat.FormatLineBreak(1);
                            }
                            else
                            {
                                alterToTargetTargetFileGroup = mapping.RightFileGroup;
                                if (mapping.MappingType == FileGroupMappingType.DynamicMapping)
                                {
                                    // Always warn if dynamic mapping
                                    result.Warning2 += String.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupTranslated"), "Index", leftIndex.Parent.FullName + "." + leftIndex.Name, alterToTargetTargetFileGroup, leftIndex.FileGroup) + mibeDexFormat.FormatLineBreak(1);
                                }
                            }
                        }
                    }

                    // The left index definition is scripted into the right database, logged with
                    // the left index's add line.
                    result.ScriptAdd2 = mibeDexScriptObject.Script(leftIndex, (Int32)(CreateScriptCommandFlagCT.Constraint | CreateScriptCommandFlagCT.DefaultName), batch2, sObjErrorAdd2, rightCompatibility, alterToTargetTargetFileGroup);
                    result.LogAdd2 += sLog2;
                }
                else if (mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction2) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2))
                {
                    // Dependency add on side 2 recreates the right index from its own definition.
                    result.ScriptAdd2 = mibeDexScriptObject.Script(rightIndex, (Int32)(CreateScriptCommandFlagCT.Constraint | CreateScriptCommandFlagCT.DefaultName), batch2, sObjErrorAdd2, rightCompatibility, "");
                    result.LogAdd2 += sLogInTable2;
                }

                return result;
            }
            catch (SchemaDataException sde)
            {
                // A SchemaDataException raised by the scripting calls passes through instead of
                // being wrapped a second time below.
                throw sde;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped with the errSCSyncIndex key.
                e = new SchemaDataException("errSCSyncIndex", ex);
                throw e;
            }
        }

        /// <summary>
        /// Applies the same drop and add decision rules as SyncIndex to XML indexes, without
        /// file-group translation or compatibility levels.
        /// </summary>
        internal static mibeDexSyncResult SyncXmlIndex(EntityPair entityPair, Int64 schemaOptions, string batch1, string batch2, string objErrorDrop1, string objErrorAdd1, string objErrorAlter1, string objErrorDrop2, string objErrorAdd2, string objErrorAlter2, SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
        {
            String sLog1 = "";
            String sLog2 = "";
            String sLogInTable1 = "";
            String sLogInTable2 = "";
            XmlIndex leftIndex;
            XmlIndex rightIndex;
            mibeDexSyncResult result = new mibeDexSyncResult();

            try
            {
                /////////////
                // VALIDATE
                /////////////
                if (mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction1) && mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction2))
                {
                    return result;
                }

                // The casts assume XmlIndex entities; a mismatch throws and ends up as
                // errSCSyncXmlIndex.
                leftIndex = (XmlIndex)entityPair.LeftEntity;
                rightIndex = (XmlIndex)entityPair.RightEntity;

                /////////////
                // LOGS
                /////////////
                if (leftIndex != null)
                {
                    // The log lines use the literal object type "xml index" where SyncIndex looks
                    // up a type code; the parent's type code is still looked up.
                    sLog1 = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o", "xml index").Replace("%s", mibeDexFormat.FullNameB(leftIndex)).Replace("%pt", mibeDexObjectConst.GetxSQLCode(leftIndex.Parent.SqlObjectType)).Replace("%po", mibeDexFormat.ParentFullNameB(leftIndex)) + mibeDexFormat.FormatLineBreak(1);
                    sLog2 = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o", "xml index").Replace("%s", mibeDexFormat.FullNameB(leftIndex)).Replace("%pt", mibeDexObjectConst.GetxSQLCode(leftIndex.Parent.SqlObjectType)).Replace("%po", mibeDexFormat.ParentFullNameB(leftIndex)) + mibeDexFormat.FormatLineBreak(1);
                }
                if (rightIndex != null)
                {
                    sLogInTable1 = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o", "xml index").Replace("%s", mibeDexFormat.FullNameB(rightIndex)).Replace("%pt", mibeDexObjectConst.GetxSQLCode(rightIndex.Parent.SqlObjectType)).Replace("%po", mibeDexFormat.ParentFullNameB(rightIndex)) + mibeDexFormat.FormatLineBreak(1);
                    sLogInTable2 = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o", "xml index").Replace("%s", mibeDexFormat.FullNameB(rightIndex)).Replace("%pt", mibeDexObjectConst.GetxSQLCode(rightIndex.Parent.SqlObjectType)).Replace("%po", mibeDexFormat.ParentFullNameB(rightIndex)) + mibeDexFormat.FormatLineBreak(1);
                }

                /////////////
                // DROP
                /////////////
                if (mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction1))
                {
                    // XML indexes are scripted through mibeDexScriptObject2005, whose calls here
                    // take no compatibility or file-group argument.
                    result.ScriptDrop1 = mibeDexScriptObject2005.Script((XmlIndex)entityPair.LeftEntity, (Int32)DropScriptCommandFlagCT.IfThen, batch1, objErrorDrop1);
                    // The drop log pairs with the entity dropped, here the left index's line on
                    // side 1.
                    result.LogDrop1 = sLog1;
                }

                if (mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction2))
                {
                    // Side 2 drops the right XML index and logs it with the right index's drop
                    // line.
                    result.ScriptDrop2 = mibeDexScriptObject2005.Script((XmlIndex)entityPair.RightEntity, (Int32)DropScriptCommandFlagCT.IfThen, batch2, objErrorDrop2);
                    result.LogDrop2 = sLogInTable1;
                }

                /////////////
                // ADD
                /////////////
                if (mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction1) || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction1)) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1))
                {
                    // Same precedence as in SyncIndex: the not-sync-drop test applies only to the
                    // inter-table add term. The right index definition is created on the left with
                    // batch1 and the side 1 add error string.
                    result.ScriptAdd1 = mibeDexScriptObject2005.Script(rightIndex, (Int32)(CreateScriptCommandFlagCT.Constraint | CreateScriptCommandFlagCT.DefaultName), batch1, objErrorAdd1);
                    result.LogAdd1 = sLogInTable2;
                }
                else if (mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction1) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1))
                {
                    // Dependency add recreates the left XML index from its own definition.
                    result.ScriptAdd1 = mibeDexScriptObject2005.Script(leftIndex, (Int32)(CreateScriptCommandFlagCT.Constraint | CreateScriptCommandFlagCT.DefaultName), batch1, objErrorAdd1);
                    result.LogAdd1 += sLog2;
                }

                if (mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction2) || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction2)) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2))
                {
                    // Side 2 creates the left XML index's definition on the right.
                    result.ScriptAdd2 = mibeDexScriptObject2005.Script(leftIndex, (Int32)(CreateScriptCommandFlagCT.Constraint | CreateScriptCommandFlagCT.DefaultName), batch2, objErrorAdd2);
                    result.LogAdd2 += sLog2;
                }
                else if (mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction2) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2))
                {
                    // Side 2 dependency add recreates the right XML index from its own definition.
                    result.ScriptAdd2 = mibeDexScriptObject2005.Script(rightIndex, (Int32)(CreateScriptCommandFlagCT.Constraint | CreateScriptCommandFlagCT.DefaultName), batch2, objErrorAdd2);
                    result.LogAdd2 += sLogInTable2;
                }

                return result;
            }
            catch (SchemaDataException sde)
            {
                // Already-wrapped schema errors pass through, and other exceptions get the
                // errSCSyncXmlIndex key below.
                throw sde;
            }
            catch (Exception ex)
            {
                throw new SchemaDataException("errSCSyncXmlIndex", ex);
            }
        }
    }
}
