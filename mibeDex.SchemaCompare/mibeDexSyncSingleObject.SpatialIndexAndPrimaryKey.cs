/*
 * Builds the drop and add scripts, log lines and warnings that bring one spatial index or one
 * primary key into line between a left and a right schema, in two directions at once. Side 1
 * results drop the left object and add the right object's definition using batch1; side 2 does the
 * reverse with batch2, except that a dependency-only add re-creates the side's own object. Each
 * method reads the pair's SyncAction1 and SyncAction2 flags, prepares log text for both objects,
 * then scripts drops before adds. For adds it checks the schema's file-group mapping and appends
 * warnings, returning everything in one mibeDexSyncResult.
 */
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
  internal sealed partial class mibeDexSyncSingleObject
  {
    /// <summary>
    /// Produces the two-direction sync result for a spatial index pair; the file-group mapping is
    /// checked only to raise warnings, and every add script here is produced through
    /// mibeDexScriptObject2005.Script.
    /// </summary>
    internal static mibeDexSyncResult SyncSpatialIndex(EntityPair entityPair, long schemaOptions, string batch1, string batch2, string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1, string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2, SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
    {
      // Log strings start empty so that a side whose object is null contributes an empty log line
      // rather than null.
      string logDrop1 = "";
      string logAdd1 = "";
      string logDrop2 = "";
      string logAdd2 = "";
      SpatialIndex leftObject;
      SpatialIndex rightObject;
      // Returned unchanged, with no scripts, logs or warnings, when neither side's flags are of
      // interest.
      mibeDexSyncResult retVal = new mibeDexSyncResult();
      bool bPreserveFileGrups;
      FileGroupTranslation fileGroupTranslation;
      FileGroupMapping map;
      string todFileGroup;

      try
      {
        // Both sides must be of no interest to skip; if either side has work, the whole method
        // runs.
        if(mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction1) && mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction2))
        {
          return retVal;
        }

        fileGroupTranslation = entityPair.SchemaParent.FileGroupMappingSchema;
        // Worked case: if schemaOptions has the mask bit set, the AND is nonzero and
        // bPreserveFileGrups is true; with schemaOptions 0 it is false and no mapping lookups or
        // warnings happen.
        bPreserveFileGrups = ((schemaOptions & 274877906944L) == 0)? false : true;
        // Either side may be null when the index exists in only one schema; the null checks below
        // keep the log text empty for that side.
        leftObject = (SpatialIndex)entityPair.LeftEntity;
        rightObject = (SpatialIndex)entityPair.RightEntity;

        if(leftObject != null)
        {
          // Fills the template placeholders in order: %o with the fixed text, %s with the index
          // name, %pt with the parent's type code and %po with the parent's name, then ends the
          // line.
          logDrop1 = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o",
            "spatial index").Replace("%s", mibeDexFormat.FullNameB((Entity)leftObject)).Replace("%pt",
            mibeDexObjectConst.GetxSQLCode(leftObject.Parent.SqlObjectType)).Replace("%po",
            mibeDexFormat.ParentFullNameB((Entity)leftObject)) + mibeDexFormat.FormatLineBreak(1);

          // The left object's add log is used both for side 2 adds, which create the left
          // definition, and for side 1 dependency re-adds.
          logAdd1 = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o",
            "spatial index").Replace("%s", mibeDexFormat.FullNameB((Entity)leftObject)).Replace("%pt",
            mibeDexObjectConst.GetxSQLCode(leftObject.Parent.SqlObjectType)).Replace("%po",
            mibeDexFormat.ParentFullNameB((Entity)leftObject)) + mibeDexFormat.FormatLineBreak(1);
        }

        if(rightObject != null)
        {
          // Same two templates for the right object; logAdd2 goes with any script built from the
          // right definition.
          logDrop2 = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o",
            "spatial index").Replace("%s", mibeDexFormat.FullNameB((Entity)rightObject)).Replace("%pt",
            mibeDexObjectConst.GetxSQLCode(rightObject.Parent.SqlObjectType)).Replace("%po",
            mibeDexFormat.ParentFullNameB((Entity)rightObject)) + mibeDexFormat.FormatLineBreak(1);

          logAdd2 = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o",
            "spatial index").Replace("%s", mibeDexFormat.FullNameB((Entity)rightObject)).Replace("%pt",
            mibeDexObjectConst.GetxSQLCode(rightObject.Parent.SqlObjectType)).Replace("%po",
            mibeDexFormat.ParentFullNameB((Entity)rightObject)) + mibeDexFormat.FormatLineBreak(1);
        }

        // Alter sits in both this drop test and the add test below, so an alter on side 1 becomes
        // a drop of the left index followed by an add of the right one.
        if( mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1)
         || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1)
         || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction1)
         || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction1))
        {
          // Option value 1 is the one every drop script in this file passes; the add scripts all
          // pass 134217730.
          retVal.ScriptDrop1 = mibeDexScriptObject2005.Script((SpatialIndex)entityPair.LeftEntity, 1L,
            batch1, sObjErrorDrop1);
          retVal.LogDrop1 = logDrop1;
        }

        if( mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2)
         || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2)
         || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction2)
         || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction2))
        {
          retVal.ScriptDrop2 = mibeDexScriptObject2005.Script((SpatialIndex)entityPair.RightEntity, 1L,
            batch2, sObjErrorDrop2);
          retVal.LogDrop2 = logDrop2;
        }

        // Worked case: flags InterTblAdd plus SyncDrop fail this test and the else-if below, so
        // only the drop runs; InterTblAdd alone passes and adds the right index.
        if(mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction1)
          || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction1) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1)))
        {
          todFileGroup = "";
          // Mapping is looked up only when the translation says right-to-left mapping is needed,
          // the preserve option is set and a right object exists.
          if(fileGroupTranslation.RightToLeftMappingRequired)
          {
            if(bPreserveFileGrups && (rightObject != null))
            {
              //check that we have mapping for file group
              map = fileGroupTranslation.GetRightToLeftMapping(rightObject.FileGroup);
              // No mapping for the right index's file group: a not-mapped warning is appended to
              // Warning1 and todFileGroup stays empty.
              if(map == null)
              {
                retVal.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupNotMapped"),
                  "index", rightObject.Parent.FullName + "." + rightObject.Name, rightObject.FileGroup) + mibeDexFormat.FormatLineBreak(1);
              }
              else
              {
                todFileGroup = map.LeftFileGroup;
                // A dynamic mapping still supplies the target group but also adds a translated
                // warning naming the target and the source group.
                if(map.MappingType == FileGroupMappingType.DynamicMapping)
                {
                  retVal.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupTranslated"),
                    "Index", rightObject.Parent.FullName + "." + rightObject.Name, todFileGroup, rightObject.FileGroup)
                    + mibeDexFormat.FormatLineBreak(1);
                }
              }
            }
          }
          // Scripts the right object with side 1's batch and add-error text; its log is logAdd2
          // because the text describes the right object.
          retVal.ScriptAdd1 = mibeDexScriptObject2005.Script(rightObject,
            134217730L, batch1, sObjErrorAdd1);
          retVal.LogAdd1 = logAdd2;
        }
        else if(mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction1) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1))
        {
          // Reached only when the add test failed and there is a dependency add without sync drop;
          // re-creates the left index itself.
          retVal.ScriptAdd1 = mibeDexScriptObject2005.Script(leftObject, 134217730L,
            batch1, sObjErrorAdd1);
          retVal.LogAdd1 += logAdd1;
        }

        // Side 2 mirror of the side 1 add test, with left and right swapped and warnings going to
        // Warning2.
        if(mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction2)
          || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction2) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2)))
        {
          todFileGroup = "";
          if(fileGroupTranslation.LeftToRightMappingRequired)
          {
            if(bPreserveFileGrups && (leftObject != null))
            {
              //check that we have mapping for file group
              map = fileGroupTranslation.GetLeftToRightMapping(leftObject.FileGroup);
              if(map == null)
              {
                retVal.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupNotMapped"),
                  "index", leftObject.Parent.FullName + "." + leftObject.Name, leftObject.FileGroup) + mibeDexFormat.FormatLineBreak(1);
              }
              else
              {
                todFileGroup = map.RightFileGroup;
                if(map.MappingType == FileGroupMappingType.DynamicMapping)
                {
                  retVal.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupTranslated"),
                    "Index", leftObject.Parent.FullName + "." + leftObject.Name, todFileGroup, leftObject.FileGroup)
                    + mibeDexFormat.FormatLineBreak(1);
                }
              }
            }
          }
          // Adds the left definition on side 2 and logs it with logAdd1.
          retVal.ScriptAdd2 = mibeDexScriptObject2005.Script(leftObject,
            134217730L, batch2, sObjErrorAdd2);
          retVal.LogAdd2 += logAdd1;
        }
        else if(mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction2) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2))
        {
          // Dependency-only re-add of the right index on side 2.
          retVal.ScriptAdd2 = mibeDexScriptObject2005.Script(rightObject, 134217730L,
            batch2, sObjErrorAdd2);
          retVal.LogAdd2 += logAdd2;
        }

        // Warnings accumulate with += and each ends in a line break, so several can build up in
        // one result.
        return retVal;
      }
      catch (SchemaDataException ex)
      {
        // A SchemaDataException is passed on as is; any other exception is wrapped below with the
        // spatial-index error key.
        throw ex;
      }
      catch (Exception ex)
      {
        SchemaDataException newEx = new SchemaDataException("errSCSyncSpatialIndex", ex);
        throw newEx;
      }
    }

    /// <summary>
    /// Same flow as SyncSpatialIndex for a primary key pair, but logs name the key's own object
    /// type, adds need the source entity to be non-null, partitioned keys skip file-group mapping,
    /// and the mapped name plus the target side's compatibility go into the add script.
    /// </summary>
    internal static mibeDexSyncResult SyncPrimaryKey(EntityPair entityPair, long schemaOptions, string batch1, string batch2, string sObjErrorDrop1, string sObjErrorAdd1, string sObjErrorAlter1, string sObjErrorDrop2, string sObjErrorAdd2, string sObjErrorAlter2, SqlServerCompatibility leftCompatibility, SqlServerCompatibility rightCompatibility)
    {
      string logDrop1 = "";
      string logAdd1 = "";
      string logDrop2 = "";
      string logAdd2 = "";
      PrimaryKey leftObject;
      PrimaryKey rightObject;
      mibeDexSyncResult retVal = new mibeDexSyncResult();
      bool bPreserveFileGrups;
      FileGroupTranslation fileGroupTranslation;
      string todPartitionScheme;

      try
      {
        if(mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction1) && mibeDexActionFlagHelper.NotInterested(entityPair.SyncAction2))
        {
          return retVal;
        }
        fileGroupTranslation = entityPair.SchemaParent.FileGroupMappingSchema;
        // Same single-bit test on schemaOptions as in the spatial index method.
        bPreserveFileGrups = ((schemaOptions & 274877906944L) == 0)? false : true;
        leftObject = (PrimaryKey)entityPair.LeftEntity;
        rightObject = (PrimaryKey)entityPair.RightEntity;

        if(leftObject != null)
        {
          // Unlike the spatial index logs, %o here is the object type code of the key itself.
          logDrop1 = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o",
            mibeDexObjectConst.GetxSQLCode(leftObject.SqlObjectType)).Replace("%s", mibeDexFormat.FullNameB((Entity)leftObject)).Replace("%pt",
            mibeDexObjectConst.GetxSQLCode(leftObject.Parent.SqlObjectType)).Replace("%po",
            mibeDexFormat.ParentFullNameB((Entity)leftObject)) + mibeDexFormat.FormatLineBreak(1);

          logAdd1 = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o",
            mibeDexObjectConst.GetxSQLCode(leftObject.SqlObjectType)).Replace("%s", mibeDexFormat.FullNameB((Entity)leftObject)).Replace("%pt",
            mibeDexObjectConst.GetxSQLCode(leftObject.Parent.SqlObjectType)).Replace("%po",
            mibeDexFormat.ParentFullNameB((Entity)leftObject)) + mibeDexFormat.FormatLineBreak(1);
        }

        if(rightObject != null)
        {
          logDrop2 = mibeDexSyncScriptLogConst.DROP_CONSTRAINT.Replace("%o",
            mibeDexObjectConst.GetxSQLCode(rightObject.SqlObjectType)).Replace("%s", mibeDexFormat.FullNameB((Entity)rightObject)).Replace("%pt",
            mibeDexObjectConst.GetxSQLCode(rightObject.Parent.SqlObjectType)).Replace("%po",
            mibeDexFormat.ParentFullNameB((Entity)rightObject)) + mibeDexFormat.FormatLineBreak(1);

          logAdd2 = mibeDexSyncScriptLogConst.ADD_CONSTRAINT.Replace("%o",
            mibeDexObjectConst.GetxSQLCode(rightObject.SqlObjectType)).Replace("%s", mibeDexFormat.FullNameB((Entity)rightObject)).Replace("%pt",
            mibeDexObjectConst.GetxSQLCode(rightObject.Parent.SqlObjectType)).Replace("%po",
            mibeDexFormat.ParentFullNameB((Entity)rightObject)) + mibeDexFormat.FormatLineBreak(1);
        }

        if( mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1)
         || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1)
         || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction1)
         || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction1))
        {
          // Drop scripts go through mibeDexScriptObject.Script with option 1, true and an empty
          // final string.
          retVal.ScriptDrop1 = mibeDexScriptObject.Script(leftObject, 1L,
            batch1, true, "");
          retVal.LogDrop1 += logDrop1;
        }

        if( mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2)
         || mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2)
         || mibeDexActionFlagHelper.HasDependencyDrop(entityPair.SyncAction2)
         || mibeDexActionFlagHelper.HasInterTblDrop(entityPair.SyncAction2))
        {
          retVal.ScriptDrop2 = mibeDexScriptObject.Script(rightObject, 1L,
            batch2, true, "");
          retVal.LogDrop2 += logDrop2;
        }

        if(mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction1) || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction1)
          || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction1) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1)))
        {
          // Without a right entity nothing is added on side 1, and because the if already matched,
          // the dependency-add branch is not tried either.
          if(entityPair.RightEntity != null)
          {
            todPartitionScheme = "";
            if(fileGroupTranslation.RightToLeftMappingRequired)
            {
              // A partitioned right key is skipped here, so todPartitionScheme stays empty for it.
              if(bPreserveFileGrups && (rightObject != null) && !rightObject.IsPartitioned)
              {
                //check that we have mapping for file group
                FileGroupMapping map = fileGroupTranslation.GetRightToLeftMapping(rightObject.FileGroup);
                          if(map == null)
                          {
                  // Not-mapped warning for the key's file group; todPartitionScheme remains empty
                  // in this case.
                  retVal.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupNotMapped"),
                    "primary key", rightObject.Parent.FullName + "." + rightObject.Name, rightObject.FileGroup) + mibeDexFormat.FormatLineBreak(1);
                          }
                          else
                          {
                  // Worked case: a mapping whose LeftFileGroup is G sets todPartitionScheme to G,
                  // which is passed as the last Script argument below.
                  todPartitionScheme = map.LeftFileGroup;
                  if(map.MappingType == FileGroupMappingType.DynamicMapping)
                  {
                    retVal.Warning1 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupTranslated"),
                      "Primary key", rightObject.Parent.FullName + "." + rightObject.Name, todPartitionScheme, rightObject.FileGroup)
                      + mibeDexFormat.FormatLineBreak(1);
                  }
                }
              }
            }
            // Scripts the right key for the left side using leftCompatibility and the mapped name,
            // or an empty string when no mapping applied.
            retVal.ScriptAdd1 = mibeDexScriptObject.Script(rightObject, 
              134217730L, 
              batch1, leftCompatibility, true, todPartitionScheme);
            retVal.LogAdd1 += logAdd2;
          }
        }
        else if(mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction1) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction1))
        {
          // Dependency-only re-add of the left key; this overload takes no compatibility and an
          // empty final string.
          retVal.ScriptAdd1 = mibeDexScriptObject.Script(leftObject, 134217730L,
            batch1, true, "");
          retVal.LogAdd1 += logAdd1;
        }

        if(mibeDexActionFlagHelper.HasSyncAlter(entityPair.SyncAction2) || mibeDexActionFlagHelper.HasSyncAdd(entityPair.SyncAction2)
          || (mibeDexActionFlagHelper.HasInterTblAdd(entityPair.SyncAction2) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2)))
        {
          // Side 2 mirror: needs a left entity, maps left-to-right and uses rightCompatibility.
          if(entityPair.LeftEntity != null)
          {
            todPartitionScheme = "";
            if(fileGroupTranslation.LeftToRightMappingRequired)
            {
              // Only a non-partitioned left key has its file group looked up for the right side.
              if(bPreserveFileGrups && (leftObject != null) && !leftObject.IsPartitioned)
              {
                //check that we have mapping for file group
                FileGroupMapping map = fileGroupTranslation.GetLeftToRightMapping(leftObject.FileGroup);
                if(map == null)
                {
                  retVal.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupNotMapped"),
                    "primary key", leftObject.Parent.FullName + "." + leftObject.Name, leftObject.FileGroup) + mibeDexFormat.FormatLineBreak(1);
                            }
                            else
                            {
                  // The right-side file group from the mapping becomes the name passed to the side
                  // 2 add script.
                  todPartitionScheme = map.RightFileGroup;
                  if(map.MappingType == FileGroupMappingType.DynamicMapping)
                  {
                    retVal.Warning2 += string.Format(mibeDexSchemaCompareWarnings.GetMessage("depFileGroupTranslated"),
                      "Primary key", leftObject.Parent.FullName + "." + leftObject.Name, todPartitionScheme, leftObject.FileGroup)
                      + mibeDexFormat.FormatLineBreak(1);
                        }
                      }
                    }
            }
            // Adds the left key's definition on side 2 and logs it with logAdd1.
            retVal.ScriptAdd2 = mibeDexScriptObject.Script(leftObject, 
              134217730L, 
              batch2, rightCompatibility, true, todPartitionScheme);
            retVal.LogAdd2 += logAdd1;
          }
        }
        else if(mibeDexActionFlagHelper.HasDependencyAdd(entityPair.SyncAction2) && !mibeDexActionFlagHelper.HasSyncDrop(entityPair.SyncAction2))
        {
          // Dependency-only re-add of the right key on side 2 with its own log line.
          retVal.ScriptAdd2 = mibeDexScriptObject.Script(rightObject, 134217730L,
            batch2, true, "");
          retVal.LogAdd2 += logAdd2;
        }

        return retVal;
      }
      catch (SchemaDataException ex)
      {
        throw ex;
      }
      catch (Exception ex)
      {
        // Non-schema exceptions are wrapped with the generic sync-object error key and the
        // original kept as the inner exception.
        SchemaDataException newEx = new SchemaDataException("errSCSyncObject", ex);
        throw newEx;
      }
    }

  }
}
