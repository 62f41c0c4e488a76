/*
 * Marks pairs of matched schema objects for synchronization and runs the comparison for several
 * object categories inside the partial SchemaCompare class. Each EntityPair holds a left and a
 * right entity and two bit-flag integers, SyncAction1 and SyncAction2. Direction 1 writes
 * SyncAction1 and any other direction writes SyncAction2; FlagObjectBoundWithSchema is the one
 * exception, as it accepts only 1 or 2. The flag methods walk a table pair's child pairs, the
 * class-wide permission pairs, foreign keys on other tables that point at the table, and
 * schema-bound views and functions, and record the affected pairs in the LeftDependables or
 * RightDependables list of the owning pair. The CompareEntity overloads share one shape: skip null
 * or empty input, optionally raise a category event, pass every pair to
 * mibeDexCompareObject.Compare, and wrap unexpected exceptions in SchemaDataException.
 */
using System;
using System.Globalization;

using mibeDex.telneLio;
using mibeDex.Licensing;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
    public partial class SchemaCompare
    {
        #region FLAG FUNCTIONS

        /// <summary>
        /// Goes over every foreign key in table.ForeignKeysReferenced and ORs flag into that key's
        /// pair, in SyncAction1 for direction 1 and SyncAction2 for any other value, so bits set
        /// earlier stay set. A null table, or a key whose owning table, table pair or key pair
        /// cannot be found, changes nothing for that key. No pair is added to any dependables list
        /// by this method.
        /// </summary>
        private void FlagFKReferencingTable(Table table, int direction, mibeDexSynchronizeAction flag, Dependables dependables)
        {
            if (table == null)
            {
                return;
            }
            foreach (ForeignKey fkey in table.ForeignKeysReferenced)
            {
                // The key is looked up below in this table's ForeignKeyPairs, so Parent is the
                // table that holds the key, not the table passed in.
                Table refTbl = (Table)fkey.Parent;

                if (refTbl == null)
                {
                    continue;
                }

                // A table with no pair in this.tablePairs is skipped rather than treated as an
                // error.
                TablePair refTblPair = this.tablePairs.GetItem(refTbl);

                if (refTblPair == null)
                {
                    continue;
                }

                EntityPair fkPair = refTblPair.ForeignKeyPairs.GetItem(fkey);

                if (fkPair == null)
                {
                    continue;
                }

                // Worked example: with SyncAction1 at 2 and a flag of 64, the result is 2 | 64 =
                // 66, and ORing the same flag again leaves 66.
                if (direction == 1)
                {
                    fkPair.SyncAction1 = fkPair.SyncAction1 | (int)flag;
                }
                else
                {
                    fkPair.SyncAction2 = fkPair.SyncAction2 | (int)flag;
                }
            }
        }

        /// <summary>
        /// Marks each child pair of a table pair with Add on one side. Direction 1 checks the right
        /// entity and writes SyncAction1; any other value checks the left entity and writes
        /// SyncAction2. Primary keys, unique constraints and the three index kinds are flagged only
        /// when the matching mibeDexCompareObject comparability check passes for the current
        /// options and server-version switches. Every flag here is a plain assignment, so any bits
        /// set earlier on that side are replaced by Add rather than combined with it.
        /// </summary>
        private void FlagTblDependandsForSyncAdd(TablePair tablePair, int direction)
        {
            if (tablePair.PrimaryKeyPair != null)
            {
                if (direction == 1)
                {
                    // The right entity is cast to PrimaryKey with no null check, so for direction
                    // 1 the pair must have a right-side key.
                    if (mibeDexCompareObject.IsPKComparable((PrimaryKey)tablePair.PrimaryKeyPair.RightEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                    {
                        tablePair.PrimaryKeyPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                    }
                }
                else
                {
                    if (mibeDexCompareObject.IsPKComparable((PrimaryKey)tablePair.PrimaryKeyPair.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                    {
                        tablePair.PrimaryKeyPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                    }
                }
            }

            // Each child collection is null-checked on its own; a null collection contributes no
            // flags and does not stop the others.
            if (tablePair.UniqueConstraintPairs != null)
            {
                foreach (EntityPair uqPair in tablePair.UniqueConstraintPairs)
                {
                    if (direction == 1)
                    {
                        if (mibeDexCompareObject.IsUQComparable((UniqueConstraint)uqPair.RightEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                        {
                            uqPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                    else
                    {
                        if (mibeDexCompareObject.IsUQComparable((UniqueConstraint)uqPair.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                        {
                            uqPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                }
            }

            if (tablePair.IndexPairs != null)
            {
                foreach (EntityPair idxPair in tablePair.IndexPairs)
                {
                    if (direction == 1)
                    {
                        // The checked entity must be an Index; an entity of another type in this
                        // collection makes the cast throw InvalidCastException.
                        if (mibeDexCompareObject.IsIndexComparable((Index)idxPair.RightEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                        {
                            idxPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                    else
                    {
                        if (mibeDexCompareObject.IsIndexComparable((Index)idxPair.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                        {
                            idxPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                }
            }

            if (tablePair.XmlIndexPairs != null)
            {
                foreach (EntityPair idxPair in tablePair.XmlIndexPairs)
                {
                    if (direction == 1)
                    {
                        // XML indexes reuse IsIndexComparable through their own cast, with the
                        // same option and version arguments as ordinary indexes.
                        if (mibeDexCompareObject.IsIndexComparable((XmlIndex)idxPair.RightEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                        {
                            idxPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                    else
                    {
                        if (mibeDexCompareObject.IsIndexComparable((XmlIndex)idxPair.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                        {
                            idxPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                }
            }

            if (tablePair.SpatialIndexPairs != null)
            {
                foreach (EntityPair idxPair in tablePair.SpatialIndexPairs)
                {
                    if (direction == 1)
                    {
                        // Spatial indexes follow the same rule as XML indexes, each cast to
                        // SpatialIndex before the check.
                        if (mibeDexCompareObject.IsIndexComparable((SpatialIndex)idxPair.RightEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                        {
                            idxPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                    else
                    {
                        if (mibeDexCompareObject.IsIndexComparable((SpatialIndex)idxPair.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008))
                        {
                            idxPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                }
            }

            // Check constraints are flagged without any comparability check and without reading
            // either entity.
            if (tablePair.CheckConstraintPairs != null)
            {
                foreach (EntityPair chkPair in tablePair.CheckConstraintPairs)
                {
                    if (direction == 1)
                    {
                        chkPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                    }
                    else
                    {
                        chkPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                    }
                }
            }

            // Default constraints, like check constraints, are flagged for Add with no check.
            if (tablePair.DefaultConstraintPairs != null)
            {
                foreach (EntityPair defPair in tablePair.DefaultConstraintPairs)
                {
                    if (direction == 1)
                    {
                        defPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                    }
                    else
                    {
                        defPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                    }
                }
            }

            // Foreign keys declared on this table are flagged for Add with no check; keys on other
            // tables that refer to it are not touched here.
            if (tablePair.ForeignKeyPairs != null)
            {
                foreach (EntityPair fkPair in tablePair.ForeignKeyPairs)
                {
                    if (direction == 1)
                    {
                        fkPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                    }
                    else
                    {
                        fkPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                    }
                }
            }

            if (tablePair.TriggerPairs != null)
            {
                foreach (EntityPair trgPair in tablePair.TriggerPairs)
                {
                    if (direction == 1)
                    {
                        // Triggers pass only the 2005-or-higher switch, not the 2008 switch used
                        // for keys and indexes.
                        if (mibeDexCompareObject.IsTriggerComparable((Trigger)trgPair.RightEntity, this.schemaOptions, this.compareSql2005OrHigher))
                        {
                            trgPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                    else
                    {
                        if (mibeDexCompareObject.IsTriggerComparable((Trigger)trgPair.LeftEntity, this.schemaOptions, this.compareSql2005OrHigher))
                        {
                            trgPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                        }
                    }
                }
            }

            // Default-bound and rule-bound column pairs are flagged for Add with no check.
            if (tablePair.DefaultBoundColumnPairs != null)
            {
                foreach (EntityPair cdPair in tablePair.DefaultBoundColumnPairs)
                {
                    if (direction == 1)
                    {
                        cdPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                    }
                    else
                    {
                        cdPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                    }
                }
            }

            if (tablePair.RuleBoundColumnPairs != null)
            {
                foreach (EntityPair crPair in tablePair.RuleBoundColumnPairs)
                {
                    if (direction == 1)
                    {
                        crPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                    }
                    else
                    {
                        crPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                    }
                }
            }

            // The full-text index is a single pair, not a collection, and is flagged whenever it
            // is present.
            if (tablePair.FullTextIndexPair != null)
            {
                if (direction == 1)
                {
                    tablePair.FullTextIndexPair.SyncAction1 = (int)mibeDexSynchronizeAction.Add;
                }
                else
                {
                    tablePair.FullTextIndexPair.SyncAction2 = (int)mibeDexSynchronizeAction.Add;
                }
            }
        }

        /// <summary>
        /// Flags a table pair's dependents for drop and re-add on the side where they exist, and
        /// records each flagged pair in that side's dependables list. After the table's own
        /// children, it does the same for foreign keys on other tables that point at this table.
        /// Direction 1 reads left entities and writes SyncAction1 and LeftDependables; any other
        /// value uses right entities, SyncAction2 and RightDependables. Flags are ORed in, so
        /// earlier bits survive, except for columns, which have three bits cleared, and default
        /// constraints, which are reset to None and not recorded.
        /// </summary>
        private void FlagTblDependandsForSyncInter(TablePair tablePair, int direction)
        {
            // ColumnPairs is enumerated without a null check, so the table pair must carry a
            // non-null column collection.
            foreach (EntityPair colPair in tablePair.ColumnPairs) 
            {
                if (direction == 1)
                {
                    // Clears the bits with values 2, 4 and 8 and keeps the rest: a SyncAction1 of
                    // 15 becomes 1, and a value of 6 becomes 0.
                    colPair.SyncAction1 = colPair.SyncAction1 & ~2 & ~4 & ~8;
                }
                else
                {
                    colPair.SyncAction2 = colPair.SyncAction2 & ~2 & ~4 & ~8;
                }
            }

            if (tablePair.PrimaryKeyPair != null)
            {
                if (direction == 1)
                {
                    // A child is flagged and recorded only if its entity exists on the side being
                    // processed; a key present only on the other side is skipped.
                    if (tablePair.PrimaryKeyPair.LeftEntity != null)
                    {
                        // ORing keeps earlier bits. The same pair is also added to
                        // LeftDependables, which ties it to this table's pair.
                        tablePair.PrimaryKeyPair.SyncAction1 = tablePair.PrimaryKeyPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                        tablePair.LeftDependables.Add(tablePair.PrimaryKeyPair);
                    }
                }
                else
                {
                    if (tablePair.PrimaryKeyPair.RightEntity != null)
                    {
                        tablePair.PrimaryKeyPair.SyncAction2 = tablePair.PrimaryKeyPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                        tablePair.RightDependables.Add(tablePair.PrimaryKeyPair);
                    }
                }
            }

            // Unique constraints, the three index kinds, check constraints, foreign keys and
            // rule-bound columns below follow the same rule as the primary key: an entity must
            // exist on this side, DropAndAdd is ORed in, and the pair is recorded.
            if (tablePair.UniqueConstraintPairs != null)
            {
                foreach (EntityPair uqPair in tablePair.UniqueConstraintPairs)
                {
                    if (direction == 1)
                    {
                        if (uqPair.LeftEntity != null)
                        {
                            uqPair.SyncAction1 = uqPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.LeftDependables.Add(uqPair);
                        }
                    }
                    else
                    {
                        if (uqPair.RightEntity != null)
                        {
                            uqPair.SyncAction2 = uqPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.RightDependables.Add(uqPair);
                        }
                    }
                }
            }
            
            if (tablePair.IndexPairs != null)
            {
                foreach (EntityPair idxPair in tablePair.IndexPairs)
                {
                    if (direction == 1)
                    {
                        if (idxPair.LeftEntity != null)
                        {
                            idxPair.SyncAction1 = idxPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.LeftDependables.Add(idxPair);
                        }
                    }
                    else
                    {
                        if (idxPair.RightEntity != null)
                        {
                            idxPair.SyncAction2 = idxPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.RightDependables.Add(idxPair);
                        }
                    }
                }
            }

            if (tablePair.XmlIndexPairs != null)
            {
                foreach (EntityPair idxPair in tablePair.XmlIndexPairs)
                {
                    if (direction == 1)
                    {
                        if (idxPair.LeftEntity != null)
                        {
                            idxPair.SyncAction1 = idxPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.LeftDependables.Add(idxPair);
                        }
                    }
                    else
                    {
                        if (idxPair.RightEntity != null)
                        {
                            idxPair.SyncAction2 = idxPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.RightDependables.Add(idxPair);
                        }
                    }
                }
            }

            if (tablePair.SpatialIndexPairs != null)
            {
                foreach (EntityPair idxPair in tablePair.SpatialIndexPairs)
                {
                    if (direction == 1)
                    {
                        if (idxPair.LeftEntity != null)
                        {
                            idxPair.SyncAction1 = idxPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.LeftDependables.Add(idxPair);
                        }
                    }
                    else
                    {
                        if (idxPair.RightEntity != null)
                        {
                            idxPair.SyncAction2 = idxPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.RightDependables.Add(idxPair);
                        }
                    }
                }
            }
            
            if (tablePair.CheckConstraintPairs != null)
            {
                foreach (EntityPair chkPair in tablePair.CheckConstraintPairs)
                {
                    if (direction == 1)
                    {
                        if (chkPair.LeftEntity != null)
                        {
                            chkPair.SyncAction1 = chkPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.LeftDependables.Add(chkPair);
                        }
                    }
                    else
                    {
                        if (chkPair.RightEntity != null)
                        {
                            chkPair.SyncAction2 = chkPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.RightDependables.Add(chkPair);
                        }
                    }
                }
            }
            
            if (tablePair.DefaultConstraintPairs != null)
            {
                foreach (EntityPair defPair in tablePair.DefaultConstraintPairs)
                {
                    if (direction == 1)
                    {
                        // Default constraints are not marked for drop and re-add. Their action on
                        // this side is overwritten with None, which clears any earlier bits, and
                        // they are not added to the dependables list.
                        defPair.SyncAction1 = (int)mibeDexSynchronizeAction.None;
                    }
                    else
                    {
                        defPair.SyncAction2 = (int)mibeDexSynchronizeAction.None;
                    }
                }
            }
            
            if (tablePair.ForeignKeyPairs != null)
            {
                foreach (EntityPair fKeyPair in tablePair.ForeignKeyPairs)
                {
                    if (direction == 1)
                    {
                        if (fKeyPair.LeftEntity != null)
                        {
                            fKeyPair.SyncAction1 = fKeyPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.LeftDependables.Add(fKeyPair);
                        }
                    }
                    else
                    {
                        if (fKeyPair.RightEntity != null)
                        {
                            fKeyPair.SyncAction2 = fKeyPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.RightDependables.Add(fKeyPair);
                        }
                    }
                }
            }
            
            if (tablePair.TriggerPairs != null)
            {
                foreach (EntityPair trgPair in tablePair.TriggerPairs)
                {
                    if (direction == 1)
                    {
                        if (trgPair.LeftEntity != null)
                        {
                            // Triggers receive the 1024 bit together with DropAndAdd; no other
                            // child kind in this method gets that bit.
                            trgPair.SyncAction1 = trgPair.SyncAction1
                                | 1024
                                | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.LeftDependables.Add(trgPair);
                        }
                    }
                    else
                    {
                        if (trgPair.RightEntity != null)
                        {
                            trgPair.SyncAction2 = trgPair.SyncAction2
                                | 1024
                                | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.RightDependables.Add(trgPair);
                        }
                    }
                }
            }

            if (tablePair.RuleBoundColumnPairs != null)
            {
                foreach (EntityPair crPair in tablePair.RuleBoundColumnPairs)
                {
                    if (direction == 1)
                    {
                        if (crPair.LeftEntity != null)
                        {
                            crPair.SyncAction1 = crPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.LeftDependables.Add(crPair);
                        }
                    }
                    else
                    {
                        if (crPair.RightEntity != null)
                        {
                            crPair.SyncAction2 = crPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.RightDependables.Add(crPair);
                        }
                    }
                }
            }
            
            if (tablePair.ExtendedPropertyPairs != null)
            {
                foreach (EntityPair exPair in tablePair.ExtendedPropertyPairs)
                {
                    if (direction == 1)
                    {
                        // An extended property whose bit 2 is already set on this side is left
                        // untouched and not recorded. For example, 3 & 2 is 2, so the property is
                        // skipped, while 5 & 2 is 0, so it is flagged.
                        if ((exPair.SyncAction1 & 2) == 0
                            && (exPair.LeftEntity != null))
                        {
                            exPair.SyncAction1 = exPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                            tablePair.LeftDependables.Add(exPair);
                        }
                    }
                    else
                    {
                        if ((exPair.SyncAction2 & 2) == 0
                            && (exPair.RightEntity != null))
                        {
                            exPair.SyncAction2 = exPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd; 
                            tablePair.RightDependables.Add(exPair);
                        }
                    }
                }
            }
            
            // Permission pairs are held for the whole comparison in this.permissionPairs, not per
            // table, so every permission pair is scanned and matched to this table by name.
            if (this.permissionPairs != null)
            {
                foreach (EntityPair pmPair in this.permissionPairs)
                {
                    if (direction == 1)
                    {
                        if (pmPair.LeftEntity != null)
                        {
                            Permission pm = (Permission)pmPair.LeftEntity;
                            // Only permissions granted on a table object are considered;
                            // GrantedObject is read without a null check.
                            if (pm.GrantedObject.SqlObjectType == ObjectType.Table)
                            {
                                string fullName = pm.GrantedObject.FullName;
                                // Names are compared after ToUpper with the invariant culture, so
                                // dbo.Orders and DBO.ORDERS match. tablePair.LeftEntity is
                                // dereferenced here, so it must be non-null whenever a table-typed
                                // permission exists.
                                if (tablePair.LeftEntity.FullName.ToUpper(CultureInfo.InvariantCulture) == fullName.ToUpper(CultureInfo.InvariantCulture))
                                {
                                    pmPair.SyncAction1 = pmPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                                    tablePair.LeftDependables.Add(pmPair);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (pmPair.RightEntity != null)
                        {
                            Permission pm = (Permission)pmPair.RightEntity;
                            if (pm.GrantedObject.SqlObjectType == ObjectType.Table)
                            {
                                string fullName = pm.GrantedObject.FullName;
                                // The right-side match uses the same case-insensitive full-name
                                // comparison against tablePair.RightEntity.
                                if (tablePair.RightEntity.FullName.ToUpper(CultureInfo.InvariantCulture) == fullName.ToUpper(CultureInfo.InvariantCulture))
                                {
                                    pmPair.SyncAction2 = pmPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                                    tablePair.RightDependables.Add(pmPair);
                                }
                            }
                        }
                    }
                }
            }

            // Unlike the other children, the full-text index is flagged and recorded without
            // checking that an entity exists on this side.
            if (tablePair.FullTextIndexPair != null)
            {
                if (direction == 1)
                {
                    tablePair.FullTextIndexPair.SyncAction1 = tablePair.FullTextIndexPair.SyncAction1 | (int)mibeDexSynchronizeAction.DropAndAdd;
                    tablePair.LeftDependables.Add(tablePair.FullTextIndexPair);
                }
                else
                {
                    tablePair.FullTextIndexPair.SyncAction2 = tablePair.FullTextIndexPair.SyncAction2 | (int)mibeDexSynchronizeAction.DropAndAdd;
                    tablePair.RightDependables.Add(tablePair.FullTextIndexPair);
                }
            }

            // Starts the pass over foreign keys on other tables that refer to this table. The list
            // comes from the table entity on the current side, and a null entity leaves refTables
            // null so nothing is flagged.
            ForeignKeyCollection refTables = null;
            if (direction == 1)
            {
                if (tablePair.LeftEntity != null) refTables = tablePair.LeftEntity.ForeignKeysReferenced;
            }
            else
            {
                if (tablePair.RightEntity != null) refTables = tablePair.RightEntity.ForeignKeysReferenced;
            }

            if (refTables != null)
            {
                foreach (ForeignKey fKey in refTables)
                {
                    // Parent is the table that holds the key. Its pair is looked up first and then
                    // the key's pair inside it, and a miss at any step skips that key.
                    Table refTbl = (Table)fKey.Parent;

                    if (refTbl == null)
                    {
                        continue;
                    }

                    TablePair refTblPair = this.tablePairs.GetItem(refTbl);

                    if (refTblPair == null)
                    {
                        continue;
                    }

                    EntityPair fkPair = refTblPair.ForeignKeyPairs.GetItem(fKey);

                    if (fkPair == null)
                    {
                        continue;
                    }

                    if (direction == 1)
                    {
                        // The 32 and 64 bits are ORed in, so a SyncAction1 of 0 becomes 96. The
                        // key pair is recorded in this table's dependables, not in the dependables
                        // of the table that declares the key.
                        fkPair.SyncAction1 = fkPair.SyncAction1
                            | 32
                            | 64;
                        tablePair.LeftDependables.Add(fkPair);
                    }
                    else
                    {
                        fkPair.SyncAction2 = fkPair.SyncAction2
                            | 32
                            | 64;
                        tablePair.RightDependables.Add(fkPair);
                    }
                }
            }
        }

        /// <summary>
        /// Flags the views and functions named by the schema-bound entries of pair, then repeats
        /// for entries bound to those objects, depth first. Each entry is a SchemaBound entity
        /// giving the owner, name and type of the object to flag. Only View and Function types are
        /// looked up, by owner and name, in this.viewPairs and this.udfPairs. Unlike the other flag
        /// methods, direction must be exactly 1 or 2; with any other value every entry is skipped.
        /// </summary>
        private void FlagObjectBoundWithSchema(EntityPairBase pair, EntityPairCollection schemaBoundColumns, int direction)
        {
            if (schemaBoundColumns == null)
            {
                return;
            }
            if (schemaBoundColumns.Count == 0)
            {
                return;
            }

            foreach (EntityPair cPair in schemaBoundColumns)
            {
                // An entry is used only when its entity exists on the chosen side, so the else
                // branch below is reached only for direction 2.
                if ((direction == 1 && cPair.LeftEntity != null) 
                    || (direction == 2 && cPair.RightEntity != null))
                {
                    string owner;
                    string name;
                    ObjectType type;

                    if (direction == 1)
                    {
                        owner = ((SchemaBound)cPair.LeftEntity).DependObjectOwner;
                        name = ((SchemaBound)cPair.LeftEntity).DependObjectName;
                        type = ((SchemaBound)cPair.LeftEntity).DependObjectType;
                    }
                    else
                    {
                        owner = ((SchemaBound)cPair.RightEntity).DependObjectOwner;
                        name = ((SchemaBound)cPair.RightEntity).DependObjectName;
                        type = ((SchemaBound)cPair.RightEntity).DependObjectType;
                    }
                    
                    // DependObjectType values other than View and Function are ignored.
                    if (type == ObjectType.View)
                    {
                        ViewPair viewPair = this.viewPairs.GetItem(owner, name);
                        if (viewPair != null)
                        {
                            if (direction == 1)
                            {
                                // A view whose bit 2 is already set on this side is neither
                                // flagged again nor recorded. Otherwise the 128 and 256 bits are
                                // ORed in, so 0 becomes 384, and the view is added to the
                                // dependables of the pair passed in.
                                if ((viewPair.SyncAction1 & 2) == 0)
                                {
                                    viewPair.SyncAction1 = viewPair.SyncAction1
                                        | 128
                                        | 256;
                                    pair.LeftDependables.Add(viewPair);
                                }
                            }
                            else
                            {
                                if ((viewPair.SyncAction2 & 2) == 0)
                                {
                                    viewPair.SyncAction2 = viewPair.SyncAction2
                                        | 128
                                        | 256;
                                    pair.RightDependables.Add(viewPair);
                                }
                            }

                            // Recursion runs even when the view was skipped above, and the view
                            // becomes the parent. For example, if view V is bound to table T and
                            // function F is bound to V, then V goes into T's list and F goes into
                            // V's list.
                            if (viewPair.SchemaBoundPairs != null && viewPair.SchemaBoundPairs.Count != 0)
                            {
                                FlagObjectBoundWithSchema(viewPair, viewPair.SchemaBoundPairs, direction);
                            }
                        }
                    }
                    else if (type == ObjectType.Function)
                    {
                        // Functions are handled exactly like views, looked up by owner and name in
                        // this.udfPairs.
                        FunctionPair udfPair = this.udfPairs.GetItem(owner, name);
                        if (udfPair != null)
                        {
                            if (direction == 1)
                            {
                                if ((udfPair.SyncAction1 & 2) == 0)
                                {
                                    udfPair.SyncAction1 = udfPair.SyncAction1
                                        | 128
                                        | 256;
                                    pair.LeftDependables.Add(udfPair);
                                }
                            }
                            else
                            {
                                if ((udfPair.SyncAction2 & 2) == 0)
                                {
                                    udfPair.SyncAction2 = udfPair.SyncAction2
                                        | 128
                                        | 256;
                                    pair.RightDependables.Add(udfPair);
                                }
                            }

                            if (udfPair.SchemaBoundPairs != null && udfPair.SchemaBoundPairs.Count != 0)
                            {
                                // As with views, a function's own schema-bound entries are
                                // processed with the function as the parent pair.
                                FlagObjectBoundWithSchema(udfPair, udfPair.SchemaBoundPairs, direction);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Compares every remote service binding pair. A null or empty collection returns at once
        /// without raising any event. When the bit with value 268435456 is set in
        /// this.schemaOptions, a SchemaCompareCategory event carrying the RemoteServiceBinding
        /// collection code is raised first. Each pair is then passed to
        /// mibeDexCompareObject.Compare together with this.schemaObjects and the options.
        /// </summary>
        private void CompareEntity(RemoteServiceBindingPairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareServiceBindings";

            try
            {
                if (entityPairs == null)
                {
                    return;
                } 
                
                if (entityPairs.Count == 0)
                {
                    return;
                }

                // The category event is raised at most once per collection, before any pair is
                // compared.
                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.RemoteServiceBinding));
                }

                foreach (RemoteServiceBindingPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                // A SchemaDataException from the comparison is passed on unwrapped, so it keeps
                // its own caption.
                throw ex;
            }
            catch (Exception e)
            {
                // Any other exception is passed, together with this method's caption, to a new
                // SchemaDataException, so callers only have to catch that one type.
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }

        /// <summary>
        /// Has the same shape as the service binding overload, for service priority pairs. Failures
        /// that are not SchemaDataException are wrapped under errSCCompareServicePriorities.
        /// </summary>
        private void CompareEntity(ServicePriorityPairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareServicePriorities";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                // An empty collection returns without the category event, the same as null.
                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.ServicePriority));
                }

                foreach (ServicePriorityPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }

        /// <summary>
        /// Compares managed assembly pairs using the Assembly collection code for the event and
        /// errSCCompareAssembly for wrapped failures.
        /// </summary>
        private void CompareEntity(ManagedAssemblyPairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareAssembly";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.Assembly));
                }

                // Pairs are compared in the collection's enumeration order; the first exception
                // stops the loop, and later pairs are not compared.
                foreach (ManagedAssemblyPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }
        
        /// <summary>
        /// Compares aggregate pairs with the shared pattern. The event code comes from
        /// ObjectType.Aggregate and errors are wrapped under errSCCompareAggregate.
        /// </summary>
        private void CompareEntity(AggregatePairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareAggregate";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.Aggregate));
                }

                foreach (AggregatePair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }

        /// <summary>
        /// Compares user-defined type pairs, using the UserDefinedType collection code and
        /// errSCCompareUDT.
        /// </summary>
        private void CompareEntity(TypePairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareUDT";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.UserDefinedType));
                }

                foreach (TypePair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }

        /// <summary>
        /// Compares partition function pairs, using the PartitionFunction collection code and
        /// errSCComparePartFunct.
        /// </summary>
        private void CompareEntity(PartitionFunctionPairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCComparePartFunct";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.PartitionFunction));
                }

                foreach (PartitionFunctionPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }

        /// <summary>
        /// Compares partition scheme pairs, using the PartitionScheme collection code and
        /// errSCComparePartScheme.
        /// </summary>
        private void CompareEntity(PartitionSchemePairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCComparePartScheme";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }
                
                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.PartitionScheme));
                }

                // Every pair shares this.schemaObjects and this.schemaOptions, so all pairs in one
                // call are compared under the same settings.
                foreach (PartitionSchemePair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 
            #endregion
        }

        /// <summary>
        /// Compares database trigger pairs, using the DatabaseTrigger collection code and
        /// errSCCompareDBTrigger.
        /// </summary>
        private void CompareEntity(DatabaseTriggerPairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareDBTrigger";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.DatabaseTrigger));
                }

                foreach (DatabaseTriggerPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }

        /// <summary>
        /// Compares server trigger pairs, using the ServerTrigger collection code and
        /// errSCCompareSrvTrigger.
        /// </summary>
        private void CompareEntity(ServerTriggerPairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareSrvTrigger";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.ServerTrigger));
                }

                foreach (ServerTriggerPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }

        /// <summary>
        /// Compares synonym pairs, using the Synonym collection code and errSCCompareSynonym.
        /// </summary>
        private void CompareEntity(SynonymPairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareSynonym";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.Synonym));
                }

                foreach (SynonymPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }

        /// <summary>
        /// Compares XML schema collection pairs, using the XmlSchema collection code and
        /// errSCCompareXmlSchema.
        /// </summary>
        private void CompareEntity(SqlXmlSchemaPairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareXmlSchema";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }
                
                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.XmlSchema));
                }

                foreach (SqlXmlSchemaPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }
        
        /// <summary>
        /// Compares certificate pairs, using the Certificate collection code and
        /// errSCCompareCertificate.
        /// </summary>
        private void CompareEntity(CertificatePairCollection entityPairs)
        {
            #region compare implementation
            
            const string errCaption = "errSCCompareCertificate";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.Certificate));
                }

                foreach (CertificatePair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }
        
        /// <summary>
        /// Compares symmetric key pairs, using the SymmetricKey collection code and
        /// errSCCompareSymmKey.
        /// </summary>
        private void CompareEntity(SymmetricKeyPairCollection entityPairs)
        {
            #region compare implementation

            const string errCaption = "errSCCompareSymmKey";

            try
            {
                if (entityPairs == null)
                {
                    return;
                } 
                
                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.SymmetricKey));
                }

                foreach (SymmetricKeyPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }

        /// <summary>
        /// Compares asymmetric key pairs, using the AsymmetricKey collection code and
        /// errSCCompareAsymmKey.
        /// </summary>
        private void CompareEntity(AsymmetricKeyPairCollection entityPairs)
        {
            #region compare implementaion

            const string errCaption = "errSCCompareAsymmKey";

            try
            {
                if (entityPairs == null)
                {
                    return;
                }

                if (entityPairs.Count == 0)
                {
                    return;
                }

                if ((this.schemaOptions & 268435456L) != 0)
                {
                    OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.AsymmetricKey));
                }

                // Each element is enumerated as AsymmetricKeyPair, so an element of another type
                // makes the loop throw InvalidCastException. That exception is then wrapped by the
                // general catch below.
                foreach (AsymmetricKeyPair pair in entityPairs)
                {
                    mibeDexCompareObject.Compare(pair, this.schemaObjects, this.schemaOptions);
                }
            }
            catch (SchemaDataException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                SchemaDataException ex = new SchemaDataException(errCaption, e);
                throw ex;
            } 

            #endregion
        }
    }
}
