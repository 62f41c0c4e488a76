/*
 * Builds the per-object synchronization scripts for a schema comparison: given a pair of databases
 * or tables, it decides for each of two directions whether to drop, rebuild, add or alter, and
 * fills a mibeDexSyncResult with the script, a log line and any warnings. Result fields ending in
 * 1 receive changes aimed at the left object, built from the right definition with batch1, the *1
 * error strings and leftCompatibility; fields ending in 2 mirror this for the right object. Within
 * one call the two directions are evaluated independently and share only the result object and the
 * decoded schemaOptions bits. Scripting itself is delegated to mibeDexScriptObject, and unexpected
 * failures in the table methods surface as SchemaDataException.
 */
using System;

using mibeDex.ObjectSchema;
using mibeDex.telneLio;


namespace mibeDex.SchemaCompare
{
    internal sealed partial class mibeDexSyncSingleObject
    {
        /// <summary>
        /// Handles a database that exists on only one side: the side that lacks it receives a
        /// create script of the other database, produced with mode 2L and that database's own
        /// BatchDelimiter, plus a CREATE DATABASE log line. When both databases exist or both are
        /// null, the result is returned empty, so differences between two existing databases
        /// produce nothing here.
        /// </summary>
        internal static mibeDexSyncResult SyncDatabase(Database oDB1, Database oDB2, long options)
        {
            mibeDexSyncResult result = new mibeDexSyncResult();
            if (oDB1 == null && oDB2 != null)
            {
                result.ScriptAdd1 = mibeDexScriptObject.Script(oDB2, 2L, oDB2.BatchDelimiter);
                result.LogAdd1 = "CREATE DATABASE " + oDB2.Name;
            }
            else if (oDB1 != null && oDB2 == null)
            {
                // Mirror case: only the left database exists, so its create script goes into the
                // side 2 fields.
                result.ScriptAdd2 = mibeDexScriptObject.Script(oDB1, 2L, oDB1.BatchDelimiter);
                result.LogAdd2 = "CREATE DATABASE " + oDB1.Name;

            }
            return result;
        }

        /// <summary>
        /// Produces the table scripts for both directions of a TablePair. For each side the checks
        /// form an else-if chain, so at most one action is taken, in the order drop, rebuild
        /// through SyncWithRebuild, add, then the data compression bit. A SyncAction that carries
        /// both a drop flag and an add flag therefore only drops. Side 1 drops LeftEntity or
        /// scripts from RightEntity, and side 2 does the reverse.
        /// </summary>
        internal static mibeDexSyncResult SyncTable(TablePair tablePair, long schemaOptions, string batch1, string batch2,
            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1, string sObjErrorDrop2, string sObjErrorAdd2,
            string sObjErrorAlter2, SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
        {
            bool bIgnoreExistsTable;
            bool bTranslationExists;
            FileGroupTranslation fileGroupTranslation;

            mibeDexSyncResult result = new mibeDexSyncResult();
            try
            {
                // Neither direction has anything to do, so an empty result is returned before
                // schemaOptions or the filegroup schema are read.
                if (mibeDexActionFlagHelper.NotInterested(tablePair.SyncAction1 )
                    && mibeDexActionFlagHelper.NotInterested(tablePair.SyncAction2) )
                {
                     return result ;                
                }
                
                // Both option bits are decoded once and shared by the two directions. The first is
                // passed to every drop and add Script call, and the second gates filegroup
                // translation for adds.
                bIgnoreExistsTable = ((schemaOptions & 137438953472L) != 0 ? true : false);
                bTranslationExists = ((schemaOptions & 274877906944L) != 0 ? true : false);
                // If SchemaParent is null, the resulting NullReferenceException is caught below
                // and wrapped as errSCSyncTable.
                fileGroupTranslation = tablePair.SchemaParent.FileGroupMappingSchema;
                

                // Drop of the left table uses mode 1L with empty filegroup arguments, because no
                // filegroup placement applies to a drop. The log line puts the FullNameB form of
                // the name into the %s of DROP_TABLE.
                if (mibeDexActionFlagHelper.HasSyncDrop(tablePair.SyncAction1) )
                {
                    result.ScriptDrop1 = mibeDexScriptObject.Script(tablePair.LeftEntity , 1L, batch1,
                                                sObjErrorDrop1, bIgnoreExistsTable, "", "");
                    result.LogDrop1 = mibeDexSyncScriptLogConst.DROP_TABLE.Replace("%s", mibeDexFormat.FullNameB(tablePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1) ;
                }
                else if ( mibeDexActionFlagHelper.HasInterTbl(tablePair.SyncAction1) || mibeDexActionFlagHelper.HasInterTblDrop(tablePair.SyncAction1)  )
                {
                    // Rebuild-style changes for side 1 are delegated entirely to SyncWithRebuild.
                    // It receives this result object and side number 1, together with the side 1
                    // batch, error strings and compatibility.
                    SyncWithRebuild(tablePair, result, 1, schemaOptions, batch1, sObjErrorDrop1, sObjErrorAdd1, sObjErrorAlter1, leftCompatibility);
                }
                else if (mibeDexActionFlagHelper.HasSyncAdd(tablePair.SyncAction1) )
                {
                    // Both mappings stay empty unless a mapping is found. Empty strings are what
                    // Script receives when no translation applies, for example for partitioned
                    // tables or when the translation bit in schemaOptions is clear.
                    string leftFGMapping = ""; string leftTextFGMapping = "";
                    if (fileGroupTranslation.RightToLeftMappingRequired == true)
                    {
                        if (bTranslationExists == true && (tablePair.RightEntity.IsPartitioned == false))
                        {
                            FileGroupMapping fgMap = fileGroupTranslation.GetRightToLeftMapping(tablePair.RightEntity.TableFileGroup);
                            // An unmapped filegroup is not treated as an error: a warning line is
                            // appended and the add script is still produced with the empty
                            // mapping.
                            if (fgMap == null)
                            {
                                result.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("tblFileGroupNotMapped"), tablePair.RightEntity.FullName, tablePair.RightEntity.TableFileGroup) + mibeDexFormat.FormatLineBreak(1);
                            }
                            else
                            {
                                leftFGMapping = fgMap.LeftFileGroup;
                                // A dynamic mapping is used, but it is also reported, naming the
                                // table, the chosen left filegroup and the original right one.
                                if (fgMap.MappingType == FileGroupMappingType.DynamicMapping )
                                {
                                    result.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("tblFileGroupTranslated"), tablePair.RightEntity.FullName, leftFGMapping, tablePair.RightEntity.TableFileGroup) + mibeDexFormat.FormatLineBreak(1);
                                }
                            }
                            // The text filegroup is looked up separately, and only when it is set.
                            // Example: a table on FG_A, dynamically mapped to FG_B, with no text
                            // filegroup gives leftFGMapping FG_B, one translation warning and an
                            // empty leftTextFGMapping.
                            if (tablePair.RightEntity.TextFileGroup != "")
                            {
                                FileGroupMapping textfgMap = fileGroupTranslation.GetRightToLeftMapping(tablePair.RightEntity.TextFileGroup);
                                if (textfgMap == null)
                                {
                                    result.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("txtFileGroupNotMapped"), tablePair.RightEntity.FullName, tablePair.RightEntity.TextFileGroup) + mibeDexFormat.FormatLineBreak(1);
                                }
                                else
                                {
                                    leftTextFGMapping = textfgMap.LeftFileGroup;
                                    if (textfgMap.MappingType == FileGroupMappingType.DynamicMapping)
                                    {
                                        result.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("txtFileGroupTranslated"), tablePair.RightEntity.FullName, leftTextFGMapping, tablePair.RightEntity.TextFileGroup) + mibeDexFormat.FormatLineBreak(1);
                                    }
                                }
                            }
                        }
                    }
                    // The right table's definition is scripted as an add for the left side, using
                    // leftCompatibility and the translated filegroups.
                    result.ScriptAdd1 = mibeDexScriptObject.Script(tablePair.RightEntity, 2L, batch1,
                                                sObjErrorAdd1, leftCompatibility, bIgnoreExistsTable, leftFGMapping, leftTextFGMapping);
                    result.LogAdd1 = mibeDexSyncScriptLogConst.ADD_TABLE.Replace("%s", mibeDexFormat.FullNameB(tablePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((tablePair.SyncAction1 & 4194304) != 0 ) 
                {
                    // When only the data compression bit is set, an ALTER for compression is
                    // scripted from the right table's settings instead of a full add. The log uses
                    // string.Format, so ALTER_DATA_COMPRESSION carries a composite-format
                    // placeholder rather than %s.
                    result.ScriptAdd1 = mibeDexScriptObject.ScriptAlterDataCompression(tablePair.RightEntity, batch1);
                    result.LogAdd1 = string.Format(mibeDexSyncScriptLogConst.ALTER_DATA_COMPRESSION, mibeDexFormat.FullNameB(tablePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);

                }

                // Side 2 repeats the same chain with the entity roles swapped, using batch2, the
                // *2 error strings and rightCompatibility. Its outcome does not depend on which
                // branch side 1 took.
                if (mibeDexActionFlagHelper.HasSyncDrop(tablePair.SyncAction2 )) 
                {
                    result.ScriptDrop2= mibeDexScriptObject.Script(tablePair.RightEntity , 1L, batch2,
                                                sObjErrorDrop2, bIgnoreExistsTable, "", "");
                    result.LogDrop2 = mibeDexSyncScriptLogConst.DROP_TABLE.Replace("%s", mibeDexFormat.FullNameB(tablePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ( mibeDexActionFlagHelper.HasInterTbl(tablePair.SyncAction2) || mibeDexActionFlagHelper.HasInterTblDrop(tablePair.SyncAction2)  )
                {
                    SyncWithRebuild(tablePair, result, 2, schemaOptions, batch2, sObjErrorDrop2, sObjErrorAdd2, sObjErrorAlter2, rightCompatibility);
                }
                else if (mibeDexActionFlagHelper.HasSyncAdd(tablePair.SyncAction2) )
                {
                    string leftFGMapping = ""; string leftTextFGMapping = "";
                    if (fileGroupTranslation.LeftToRightMappingRequired == true)
                    {
                        if (bTranslationExists == true && (tablePair.LeftEntity.IsPartitioned == false))
                        {
                            FileGroupMapping fgMap = fileGroupTranslation.GetLeftToRightMapping(tablePair.LeftEntity.TableFileGroup);
                            if (fgMap == null)
                            {
                                result.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("tblFileGroupNotMapped"), tablePair.LeftEntity.FullName, tablePair.LeftEntity.TableFileGroup) + mibeDexFormat.FormatLineBreak(1);
                            }
                            else
                            {
                                // In this direction the lookup runs left to right, so the variable
                                // receives the mapping's RightFileGroup, which is the placement
                                // used on the right side.
                                leftFGMapping = fgMap.RightFileGroup;
                                if (fgMap.MappingType == FileGroupMappingType.DynamicMapping)
                                {
                                    result.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("tblFileGroupTranslated"), tablePair.LeftEntity.FullName, leftFGMapping, tablePair.LeftEntity.TableFileGroup) + mibeDexFormat.FormatLineBreak(1);
                                }
                            }
                            if (tablePair.LeftEntity.TextFileGroup != "")
                            {
                                FileGroupMapping textfgMap = fileGroupTranslation.GetLeftToRightMapping(tablePair.LeftEntity.TextFileGroup);
                                if (textfgMap == null)
                                {
                                    result.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("txtFileGroupNotMapped"), tablePair.LeftEntity.FullName, tablePair.LeftEntity.TextFileGroup) + mibeDexFormat.FormatLineBreak(1);
                                }
                                else
                                {
                                    leftTextFGMapping = textfgMap.RightFileGroup;
                                    if (textfgMap.MappingType == FileGroupMappingType.DynamicMapping)
                                    {
                                        result.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("txtFileGroupTranslated"), tablePair.LeftEntity.FullName, leftTextFGMapping, tablePair.LeftEntity.TextFileGroup) + mibeDexFormat.FormatLineBreak(1);
                                    }
                                }
                            }
                        }
                    }
                    // The left table is scripted as an add for the right side with
                    // rightCompatibility and the right-side filegroups found above.
                    result.ScriptAdd2 = mibeDexScriptObject.Script(tablePair.LeftEntity , 2L, batch2,
                                                sObjErrorAdd2, rightCompatibility, bIgnoreExistsTable, leftFGMapping, leftTextFGMapping);
                    result.LogAdd2 = mibeDexSyncScriptLogConst.ADD_TABLE.Replace("%s", mibeDexFormat.FullNameB(tablePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                else if ((tablePair.SyncAction2 & 4194304) != 0 ) 
                {
                    // The compression ALTER is scripted from the left table's settings and placed
                    // in the side 2 fields.
                    result.ScriptAdd2 = mibeDexScriptObject.ScriptAlterDataCompression(tablePair.LeftEntity, batch2);
                    result.LogAdd2 = string.Format(mibeDexSyncScriptLogConst.ALTER_DATA_COMPRESSION, mibeDexFormat.FullNameB(tablePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                }
                return result;
            }
            catch (SchemaDataException cEx)
            {
                // A SchemaDataException raised during scripting is passed on as is, so the general
                // handler below does not wrap it a second time.
                throw cEx;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped in a SchemaDataException under the errSCSyncTable
                // key, with the caught exception passed along.
                SchemaDataException cEx = new SchemaDataException("errSCSyncTable", ex);
                throw cEx;
            }
        }
        
        /// <summary>
        /// Adds change tracking scripts for a TablePair in the same two directions as SyncTable,
        /// with the same else-if shape on each side. The first two branches cover a table being
        /// added or rebuilt, and they script only when the target compatibility is Katmai, a
        /// further schemaOptions bit is set and the source table has change tracking enabled. The
        /// third branch reacts to a dedicated SyncAction bit and needs only the Katmai check. Every
        /// branch that scripts writes ScriptAdd and LogAdd and appends a changeTracking warning.
        /// </summary>
        internal static mibeDexSyncResult SyncChangeTracking(TablePair tablePair, long schemaOptions, string batch1, string batch2,
                                            string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1, string sObjErrorDrop2, string sObjErrorAdd2, 
                                            string sObjErrorAlter2, SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility) 
        {
            mibeDexSyncResult result = new mibeDexSyncResult();
            try
            {
                // If HasSyncAdd matches but the inner condition fails, nothing is scripted for
                // side 1, even when the 2097152 bit is also set. The else-if chain stops at the
                // first flag test that matches.
                if (mibeDexActionFlagHelper.HasSyncAdd(tablePair.SyncAction1 ) )
                {
                    // Example: leftCompatibility is Katmai, the option bit is set and
                    // RightEntity.ChangeTrackingEnabled is true, which yields an ALTER built from
                    // the right table. If any of the three is false, ScriptAdd1 keeps the result's
                    // initial value.
                    if (leftCompatibility == SqlServerCompatibility.Katmai && (schemaOptions & 1099511627776L) != 0 && tablePair.RightEntity.ChangeTrackingEnabled )
                    {
                        result.ScriptAdd1 = mibeDexScriptObject.ScriptAlterChangeTracking(tablePair.RightEntity, batch1, false, true);
                        result.LogAdd1 = string.Format(mibeDexSyncScriptLogConst.ALTER_CHANGE_TRACKING, mibeDexFormat.FullNameB(tablePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                        result.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("changeTracking"), mibeDexFormat.FullNameB(tablePair.RightEntity))
                                + mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if (mibeDexActionFlagHelper.HasInterTbl(tablePair.SyncAction1) || mibeDexActionFlagHelper.HasInterTblAdd(tablePair.SyncAction1))
                {
                    if (leftCompatibility == SqlServerCompatibility.Katmai && (schemaOptions & 1099511627776L) != 0 && tablePair.RightEntity.ChangeTrackingEnabled )
                    {
                        result.ScriptAdd1 = mibeDexScriptObject.ScriptAlterChangeTracking(tablePair.RightEntity, batch1, false, true);
                        result.LogAdd1 = string.Format(mibeDexSyncScriptLogConst.ALTER_CHANGE_TRACKING, mibeDexFormat.FullNameB(tablePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                        result.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("changeTracking"), mibeDexFormat.FullNameB(tablePair.RightEntity)) +
                                    mibeDexFormat.FormatLineBreak(1);

                    }
                }
                else if ((tablePair.SyncAction1 & 2097152) != 0 && (leftCompatibility == SqlServerCompatibility.Katmai) )
                {
                    // This branch has no ChangeTrackingEnabled check and no option check. The bit
                    // in SyncAction1 alone, with Katmai on the left, triggers the alter built from
                    // the right table.
                    result.ScriptAdd1 = mibeDexScriptObject.ScriptAlterChangeTracking(tablePair.RightEntity, batch1, false, true);
                    result.LogAdd1 = string.Format(mibeDexSyncScriptLogConst.ALTER_CHANGE_TRACKING, mibeDexFormat.FullNameB(tablePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                    result.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("changeTracking"), mibeDexFormat.FullNameB(tablePair.LeftEntity)) +
                                mibeDexFormat.FormatLineBreak(1);

                }


                

                // Side 2 mirrors side 1, using the left table as the source and rightCompatibility
                // for the target check.
                if (mibeDexActionFlagHelper.HasSyncAdd(tablePair.SyncAction2 ) ) 
                {
                    if (rightCompatibility == SqlServerCompatibility.Katmai && (schemaOptions & 1099511627776L) != 0 && tablePair.LeftEntity.ChangeTrackingEnabled )
                    {
                        result.ScriptAdd2 = mibeDexScriptObject.ScriptAlterChangeTracking(tablePair.LeftEntity, batch2, false, true);
                        result.LogAdd2 = string.Format(mibeDexSyncScriptLogConst.ALTER_CHANGE_TRACKING, mibeDexFormat.FullNameB(tablePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                        result.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("changeTracking"), mibeDexFormat.FullNameB(tablePair.LeftEntity)) +
                                mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if (mibeDexActionFlagHelper.HasInterTbl(tablePair.SyncAction2 ) || mibeDexActionFlagHelper.HasInterTblAdd(tablePair.SyncAction2)) 
                {
                    if (rightCompatibility == SqlServerCompatibility.Katmai && (schemaOptions & 1099511627776L) != 0 && tablePair.LeftEntity.ChangeTrackingEnabled )
                    {
                        result.ScriptAdd2 = mibeDexScriptObject.ScriptAlterChangeTracking(tablePair.LeftEntity, batch2, false, true);
                        result.LogAdd2 = string.Format(mibeDexSyncScriptLogConst.ALTER_CHANGE_TRACKING, mibeDexFormat.FullNameB(tablePair.LeftEntity)) + mibeDexFormat.FormatLineBreak(1);
                        result.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("changeTracking"), mibeDexFormat.FullNameB(tablePair.LeftEntity)) +
                                mibeDexFormat.FormatLineBreak(1);
                    }
                }
                else if ((tablePair.SyncAction2 & 2097152)  != 0 && (rightCompatibility == SqlServerCompatibility.Katmai) )
                {
                    // The alter is built from the left table and stored in the side 2 fields.
                    result.ScriptAdd2 = mibeDexScriptObject.ScriptAlterChangeTracking(tablePair.LeftEntity, batch2, false, true);
                    result.LogAdd2 = string.Format(mibeDexSyncScriptLogConst.ALTER_CHANGE_TRACKING, mibeDexFormat.FullNameB(tablePair.RightEntity)) + mibeDexFormat.FormatLineBreak(1);
                    result.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("changeTracking"), mibeDexFormat.FullNameB(tablePair.RightEntity)) +
                                mibeDexFormat.FormatLineBreak(1);

                }



                // The result may be empty when no branch applied or a compatibility check failed,
                // and it is returned in either case.
                return result;
            }
            catch (SchemaDataException cEx)
            {
                throw cEx;
            }
            catch (Exception ex)
            {
                // Failures here are wrapped under the same errSCSyncTable key that SyncTable uses.
                SchemaDataException cEx = new SchemaDataException("errSCSyncTable", ex);
                throw cEx;
            }
        }

        


    }
}
