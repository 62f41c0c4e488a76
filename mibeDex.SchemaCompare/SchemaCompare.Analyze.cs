/*
 * Propagates planned sync actions from changed schema objects onto the objects that depend on
 * them, for each compared side separately: SyncAction1 goes with LeftEntity and LeftDependables,
 * and SyncAction2 with RightEntity and RightDependables. Each method reads the pair collections
 * held by the partial class (procedures, permissions, roles, defaults, rules, tables and
 * user-defined data types), finds dependents by name or key-column matching, adds action bits to
 * them, and records them on the owning pair's dependables list. Most updates OR bits into existing
 * flags, so separate passes over the same pair add to one another. AnalyzeRole and the
 * default-constraint reset in AnalyzeTableDependantObject assign values instead. The table pass
 * also reads schemaOptions and schemaObjects, and its key stages depend on flags set by its own
 * column stage.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using Rule = mibeDex.ObjectSchema.Rule;
using UniqueConstraint = mibeDex.ObjectSchema.UniqueConstraint;
using System.Data.SqlClient;

using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using System.Globalization;
using SchemaCompareFlag = mibeDex.telneLio.ObjectType;
using SchemaCompareOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
    public partial class SchemaCompare
    {
        /// <summary>
        /// When a procedure is recreated or rebuilt on a side, flags that side's extended
        /// properties and its procedure permission grants with SyncRefresh and lists them as the
        /// procedure pair's dependables. The left and right sides are handled by two independent
        /// blocks with the same shape.
        /// </summary>
        private void AnalyzeProcedure()
        {
            if (procedurePairs != null)
            {
                // Declared once and reused for both sides and for every procedure pair, since each
                // use assigns it before reading it.
                Permission permission;
                foreach (ProcedurePair procedurePair in procedurePairs)
                {
                    // These are bit tests, so other bits in SyncAction1 do not block the left
                    // pass; either the recreate bit or the rebuild bit is enough.
                    if ((procedurePair.SyncAction1 & (int)SyncAction.SyncRecreate) != 0 || (procedurePair.SyncAction1 & (int)SyncAction.SyncRebuild) != 0)
                    {
                        if (procedurePair.ExtendedPropertyPairs != null)
                        {
                            // Only this procedure's own extended-property pairs are scanned here,
                            // unlike permissions, which come from the class-wide collection below.
                            foreach (EntityPair sProp in procedurePair.ExtendedPropertyPairs)
                            {
                                // A property missing on the left has nothing to refresh on that
                                // side and is skipped.
                                if (sProp.LeftEntity != null)
                                {
                                    // Properties already carrying SyncCreate on the left keep
                                    // their flags and are not listed as dependables; all others
                                    // get SyncRefresh added on top of their existing bits.
                                    if ((sProp.SyncAction1 & (int)SyncAction.SyncCreate) == 0)
                                    {
                                        sProp.SyncAction1 |= (int)SyncAction.SyncRefresh;
                                        procedurePair.LeftDependables.Add(sProp);
                                    }
                                }
                            }
                        }

                        // The whole permissionPairs collection is scanned for every qualifying
                        // procedure pair, so the work grows as procedures times permissions.
                        if (permissionPairs != null)
                        {
                            foreach (EntityPair permissionPair in permissionPairs)
                            {
                                if (permissionPair.LeftEntity != null)
                                {
                                    // The cast assumes every left entity in permissionPairs is a
                                    // Permission.
                                    permission = (Permission)permissionPair.LeftEntity;
                                    // Grants on non-procedure objects are skipped before the name
                                    // comparison is made.
                                    if (permission.GrantedObject.SqlObjectType == ObjectType.xPROCEDURE)
                                    {
                                        // The grant is tied to this procedure when
                                        // StrCmpCultureIns returns 0 for the procedure's FullName
                                        // against the granted object's FullName.
                                        if (mibeDexFormat.StrCmpCultureIns(procedurePair.LeftEntity.FullName, permission.GrantedObject.FullName, true) == 0)
                                        {
                                            // OR keeps any action the permission pair already had,
                                            // such as one set by an earlier procedure pair.
                                            permissionPair.SyncAction1 |= (int)SyncAction.SyncRefresh;
                                            procedurePair.LeftDependables.Add(permissionPair);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Mirror of the left-side block, driven by SyncAction2 and touching only right
                    // entities, SyncAction2 flags and RightDependables.
                    if ((procedurePair.SyncAction2 & (int)SyncAction.SyncRecreate) != 0 || (procedurePair.SyncAction2 & (int)SyncAction.SyncRebuild) != 0)
                    {
                        if (procedurePair.ExtendedPropertyPairs != null)
                        {
                            foreach (EntityPair sProp in procedurePair.ExtendedPropertyPairs)
                            {
                                if (sProp.RightEntity != null)
                                {
                                    // Same skip rule as on the left: a property already being
                                    // created on the right is left as it is.
                                    if ((sProp.SyncAction2 & (int)SyncAction.SyncCreate) == 0)
                                    {
                                        sProp.SyncAction2 |= (int)SyncAction.SyncRefresh;
                                        procedurePair.RightDependables.Add(sProp);
                                    }
                                }
                            }
                        }

                        if (permissionPairs != null)
                        {
                            foreach (EntityPair permissionPair in permissionPairs)
                            {
                                if (permissionPair.RightEntity != null)
                                {
                                    // The same shared permission variable now holds the right-side
                                    // grant.
                                    permission = (Permission)permissionPair.RightEntity;
                                    if (permission.GrantedObject.SqlObjectType == ObjectType.xPROCEDURE)
                                    {
                                        // The procedure's right FullName is compared here, so a
                                        // procedure renamed between sides matches different grants
                                        // on each side.
                                        if (mibeDexFormat.StrCmpCultureIns(procedurePair.RightEntity.FullName, permission.GrantedObject.FullName, true) == 0)
                                        {
                                            permissionPair.SyncAction2 |= (int)SyncAction.SyncRefresh;
                                            procedurePair.RightDependables.Add(permissionPair);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When a role is created or dropped on a side, copies that exact action and the role's
        /// ObjectRelation onto every role-member pair.
        /// </summary>
        private void AnalyzeRole()
        {
            if (rolePairs != null)
            {
                foreach (RolePair rolePair in rolePairs)
                {
                    // Exact equality, not a bit test: a SyncAction1 that combines SyncCreate with
                    // any other bit does not trigger the copy.
                    if (rolePair.SyncAction1 == (int)SyncAction.SyncCreate || rolePair.SyncAction1 == (int)SyncAction.SyncDrop)
                    {
                        if (rolePair.RoleMemberPairs != null)
                        {
                            foreach (EntityPair roleMemberPair in rolePair.RoleMemberPairs)
                            {
                                // Plain assignment replaces whatever action the member pair had on
                                // the left, so it ends up with exactly the role's create or drop
                                // value.
                                roleMemberPair.SyncAction1 = rolePair.SyncAction1;
                                // ObjectRelation is written by both the left and right blocks;
                                // when both apply, the second write stores the same role value
                                // again.
                                roleMemberPair.ObjectRelation = rolePair.ObjectRelation;
                            }
                        }
                    }
                    // Right side, same equality rule against SyncAction2.
                    if (rolePair.SyncAction2 == (int)SyncAction.SyncCreate || rolePair.SyncAction2 == (int)SyncAction.SyncDrop)
                    {
                        if (rolePair.RoleMemberPairs != null)
                        {
                            foreach (EntityPair roleMemberPair in rolePair.RoleMemberPairs)
                            {
                                // Overwrites the member's right-side action only; the left-side
                                // action set above stays as it was.
                                roleMemberPair.SyncAction2 = rolePair.SyncAction2;
                                roleMemberPair.ObjectRelation = rolePair.ObjectRelation;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When a default object is created or drop-created on a side, finds every table column and
        /// user-defined data type bound to it, adds rebuild bits to those binding pairs, and lists
        /// them as the default pair's dependables. Every table and data type pair is scanned for
        /// every qualifying default pair.
        /// </summary>
        private void AnalyzeDefault()
        {
            if (defaultPairs != null)
            {

                // Reused for each user-defined data type binding to hold the bound default's owner
                // and name, which are stored separately on those bindings.
                string owner, name;
                Default theDefault;

                foreach (DefaultPair defaultPair in defaultPairs)
                {

                    // Exact equality with SyncDropCreate or SyncCreate; a combined flag value does
                    // not match either test.
                    if (defaultPair.SyncAction1 == (int)SyncAction.SyncDropCreate || defaultPair.SyncAction1 == (int)SyncAction.SyncCreate)
                    {   // look for a column binding
                        if (tablePairs != null)
                        {
                            foreach (TablePair tablePair in tablePairs)
                            {
                                if (tablePair.DefaultBoundColumnPairs != null)
                                {
                                    foreach (EntityPair columnPair in tablePair.DefaultBoundColumnPairs)
                                    {
                                        // Only column bindings present on both sides are
                                        // considered; a binding that exists on one side only is
                                        // not touched here.
                                        if (columnPair.LeftEntity != null && columnPair.RightEntity != null)
                                        {
                                            // The left column binding carries the bound default
                                            // object, so its FullName can be compared directly.
                                            theDefault = ((DefaultBoundColumn)columnPair.LeftEntity).BoundDefault;
                                            // The comparison ignores case under the invariant
                                            // culture, so names that differ only in letter case
                                            // still match.
                                            if (string.Compare(theDefault.FullName, defaultPair.LeftEntity.FullName, true, CultureInfo.InvariantCulture) == 0)
                                            {
                                                // Bound columns get both dependent bits OR'd in,
                                                // rather than a plain drop and create of the
                                                // binding.
                                                columnPair.SyncAction1 = columnPair.SyncAction1 | ((int)SyncAction.SyncDropDependent | (int)SyncAction.SyncCreateDependent);
                                                defaultPair.LeftDependables.Add(columnPair);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (uddtPairs != null)
                        {   // look for a udt bindings
                            // Data type bindings are checked separately from column bindings
                            // because they store the default's owner and name instead of a default
                            // object.
                            foreach (DataTypePair dataTypePair in uddtPairs)
                            {
                                if (dataTypePair.DefaultBoundPairs != null)
                                {
                                    foreach (EntityPair bindPair in dataTypePair.DefaultBoundPairs)
                                    {
                                        // As with columns, a data type binding is only considered
                                        // when it is present on both sides.
                                        if (bindPair.LeftEntity != null && bindPair.RightEntity != null)
                                        {
                                            // Owner and name are joined with a dot to form a full
                                            // name. For example, owner sales and name DefQty give
                                            // sales.DefQty, which is compared ignoring case with
                                            // the default's FullName.
                                            owner = ((DefaultBoundUDDT)bindPair.LeftEntity).DefaultOwner;
                                            name = ((DefaultBoundUDDT)bindPair.LeftEntity).DefaultName;
                                            if (string.Compare(owner + "." + name, defaultPair.LeftEntity.FullName, true, CultureInfo.InvariantCulture) == 0)
                                            {
                                                // Data type bindings get SyncDrop and SyncCreate,
                                                // not the dependent variants that column bindings
                                                // receive above.
                                                bindPair.SyncAction1 = bindPair.SyncAction1 | ((int)SyncAction.SyncDrop | (int)SyncAction.SyncCreate);
                                                defaultPair.LeftDependables.Add(bindPair);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Right-side mirror: the same searches, but using SyncAction2, right entities
                    // and RightDependables.
                    if (defaultPair.SyncAction2 == (int)SyncAction.SyncDropCreate || defaultPair.SyncAction2 == (int)SyncAction.SyncCreate)
                    {   // look for a column binding
                        if (tablePairs != null)
                        {
                            foreach (TablePair tablePair in tablePairs)
                            {
                                if (tablePair.DefaultBoundColumnPairs != null)
                                {
                                    foreach (EntityPair columnPair in tablePair.DefaultBoundColumnPairs)
                                    {
                                        // Both sides must still be present, but the bound default
                                        // is now read from the right column entity.
                                        if (columnPair.LeftEntity != null && columnPair.RightEntity != null)
                                        {
                                            // The right column's bound default is compared with
                                            // the default pair's right FullName, so each side is
                                            // matched only against its own names.
                                            theDefault = ((DefaultBoundColumn)columnPair.RightEntity).BoundDefault;
                                            if (string.Compare(theDefault.FullName, defaultPair.RightEntity.FullName, true, CultureInfo.InvariantCulture) == 0)
                                            {
                                                columnPair.SyncAction2 = columnPair.SyncAction2 | ((int)SyncAction.SyncDropDependent | (int)SyncAction.SyncCreateDependent);
                                                defaultPair.RightDependables.Add(columnPair);
                                            }
                                        }
                                    }
                                }
                            }

                        }

                        if (uddtPairs != null)
                        {   // look for a udt bindings
                            foreach (DataTypePair dataTypePair in uddtPairs)
                            {
                                if (dataTypePair.DefaultBoundPairs != null)
                                {
                                    foreach (EntityPair bindPair in dataTypePair.DefaultBoundPairs)
                                    {
                                        if (bindPair.LeftEntity != null && bindPair.RightEntity != null)
                                        {
                                            // Owner and name come from the right-side binding and
                                            // are joined with a dot in the same way as on the
                                            // left.
                                            owner = ((DefaultBoundUDDT)bindPair.RightEntity).DefaultOwner;
                                            name = ((DefaultBoundUDDT)bindPair.RightEntity).DefaultName;
                                            if (string.Compare(owner + "." + name, defaultPair.RightEntity.FullName, true, CultureInfo.InvariantCulture) == 0)
                                            {
                                                // Like the left pass, this ORs SyncDrop and
                                                // SyncCreate onto the binding's right-side action.
                                                bindPair.SyncAction2 = bindPair.SyncAction2 | ((int)SyncAction.SyncDrop | (int)SyncAction.SyncCreate);
                                                defaultPair.RightDependables.Add(bindPair);
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same propagation as AnalyzeDefault, applied to rule objects: column bindings get the
        /// dependent drop and create bits, and data type bindings get drop and create. Every
        /// matching binding is listed on the rule pair's dependables for its side.
        /// </summary>
        private void AnalyzeRule()
        {
            // if any rules are being dropped, we'll look for the rule bindings
            if (rulePairs != null)
            {

                // Holds the rule bound to the current left or right column binding during each
                // comparison.
                Rule theRule;

                foreach (RulePair rulePair in rulePairs)
                {

                    // left
                    if (rulePair.SyncAction1 == (int)SyncAction.SyncDropCreate || rulePair.SyncAction1 == (int)SyncAction.SyncCreate)
                    {   // look for a column binding
                        // Column bindings come from each table pair's RuleBoundColumnPairs. The
                        // loop runs for every qualifying rule pair, so the cost is rules times
                        // bindings.
                        if (tablePairs != null)
                        {
                            foreach (TablePair tablePair in tablePairs)
                            {
                                if (tablePair.RuleBoundColumnPairs != null)
                                {
                                    foreach (EntityPair columnPair in tablePair.RuleBoundColumnPairs)
                                    {
                                        // A rule binding present on only one side is skipped.
                                        if (columnPair.LeftEntity != null && columnPair.RightEntity != null)
                                        {
                                            // The left binding's rule is compared by FullName,
                                            // ignoring case under the invariant culture.
                                            theRule = ((RuleBoundColumn)columnPair.LeftEntity).BoundRule;
                                            if (string.Compare(theRule.FullName, rulePair.LeftEntity.FullName, true, CultureInfo.InvariantCulture) == 0)
                                            {
                                                // OR keeps bits already present on the binding pair,
                                                // such as those set by AnalyzeTableDependantObject.
                                                columnPair.SyncAction1 = columnPair.SyncAction1 | ((int)SyncAction.SyncDropDependent | (int)SyncAction.SyncCreateDependent);
                                                rulePair.LeftDependables.Add(columnPair);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (uddtPairs != null)
                        {   // look for a udt bindings
                            foreach (DataTypePair dataTypePair in uddtPairs)
                            {
                                if (dataTypePair.RuleBoundPairs != null)
                                {
                                    foreach (EntityPair bindPair in dataTypePair.RuleBoundPairs)
                                    {
                                        if (bindPair.LeftEntity != null && bindPair.RightEntity != null)
                                        {
                                            // The data type binding stores the rule's owner and
                                            // name separately; they are joined with a dot before
                                            // the case-insensitive comparison.
                                            if (string.Compare(((RuleBoundUDDT)bindPair.LeftEntity).RuleOwner + "." + ((RuleBoundUDDT)bindPair.LeftEntity).RuleName, rulePair.LeftEntity.FullName, true, CultureInfo.InvariantCulture) == 0)
                                            {
                                                // This ORs in SyncDrop and SyncCreate, matching the
                                                // treatment given to data type bindings of defaults.
                                                bindPair.SyncAction1 = bindPair.SyncAction1 | ((int)SyncAction.SyncDrop | (int)SyncAction.SyncCreate);
                                                rulePair.LeftDependables.Add(bindPair);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // right
                    if (rulePair.SyncAction2 == (int)SyncAction.SyncDropCreate || rulePair.SyncAction2 == (int)SyncAction.SyncCreate)
                    {   // look for a column binding
                        if (tablePairs != null)
                        {
                            foreach (TablePair tablePair in tablePairs)
                            {
                                if (tablePair.RuleBoundColumnPairs != null)
                                {
                                    foreach (EntityPair columnPair in tablePair.RuleBoundColumnPairs)
                                    {
                                        // Both sides must be present even on the right pass; only
                                        // the right entity is read after this check.
                                        if (columnPair.LeftEntity != null && columnPair.RightEntity != null)
                                        {
                                            // The right column's bound rule is compared with the
                                            // rule pair's right-side FullName.
                                            theRule = ((RuleBoundColumn)columnPair.RightEntity).BoundRule;
                                            if (string.Compare(theRule.FullName, rulePair.RightEntity.FullName, true, CultureInfo.InvariantCulture) == 0)
                                            {
                                                // Changes only SyncAction2, so left-side flags on
                                                // the same binding are kept.
                                                columnPair.SyncAction2 = columnPair.SyncAction2 | ((int)SyncAction.SyncDropDependent | (int)SyncAction.SyncCreateDependent);
                                                rulePair.RightDependables.Add(columnPair);
                                            }
                                        }
                                    }
                                }
                            }

                        }

                        if (uddtPairs != null)
                        {   // look for a udt bindings
                            foreach (DataTypePair dataTypePair in uddtPairs)
                            {
                                if (dataTypePair.RuleBoundPairs != null)
                                {
                                    foreach (EntityPair bindPair in dataTypePair.RuleBoundPairs)
                                    {
                                        if (bindPair.LeftEntity != null && bindPair.RightEntity != null)
                                        {
                                            // The owner and name from the right-side binding are
                                            // joined with a dot and compared with the rule's right
                                            // FullName.
                                            if (string.Compare(((RuleBoundUDDT)bindPair.RightEntity).RuleOwner + "." + ((RuleBoundUDDT)bindPair.RightEntity).RuleName, rulePair.RightEntity.FullName, true, CultureInfo.InvariantCulture) == 0)
                                            {
                                                // Adds SyncDrop and SyncCreate to the right-side
                                                // action of the matched data type binding.
                                                bindPair.SyncAction2 = bindPair.SyncAction2 | ((int)SyncAction.SyncDrop | (int)SyncAction.SyncCreate);
                                                rulePair.RightDependables.Add(bindPair);
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs three stages for each table pair. When the table is drop-created, each changed
        /// column marks keys, indexes, constraints, bindings and the full-text index that use it.
        /// Next, when the table is drop-created or synced, a primary key or unique constraint that
        /// is itself being changed pushes drop or create bits onto foreign keys in other tables
        /// that reference it. The key stages read bits the column stage has just set on the same
        /// pairs, so the stage order matters.
        /// </summary>
        private void AnalyzeTableDependantObject()
        {

            // if we're flagging table related objects
            if ((schemaOptions & (long)SchemaCompareOptions.FlagObjectsDependentOnChangedTables) != 0)
            {
                // This only raises a notification when the option is set; the message key is
                // passed as it stands. The analysis below runs whether or not the option is set.
                string message1;
                message1 = "SchemaCompareFlagObjects2";
                OnObjectEvent(message1);
            }

            // These hold the current column's FullName on each side. A side where the column is
            // absent keeps an empty string.
            string column1, column2;
            // Per-side flag masks to OR into dependents. The column stage sets them first, and the
            // key stages reset and recompute them later. tablePairs is iterated without a null
            // check, so it must be set before this method runs.
            int mask1, mask2;

            // for each table pair
            foreach (TablePair tablePair in tablePairs)
            {
                // if this is a table rebuild (drop and create)
                if (tablePair.SyncAction1 == (int)SyncAction.SyncDropCreate || tablePair.SyncAction2 == (int)SyncAction.SyncDropCreate)
                {
                    // look thru the column pairs for column change
                    foreach (EntityPair colPair in tablePair.ColumnPairs)
                    {
                        // Reset for each column so that a name from the previous column cannot
                        // leak into the matching below.
                        column1 = column2 = "";

                        // Containment tests below look for this FullName inside the key and index
                        // column collections.
                        if (colPair.LeftEntity != null) column1 = colPair.LeftEntity.FullName;
                        if (colPair.RightEntity != null) column2 = colPair.RightEntity.FullName;

                        // Zero means that side has no change to propagate for this column.
                        mask1 = mask2 = 0;
                        // a created column drops its dependents, a rebuilt column drops and recreates them
                        if ((colPair.SyncAction1 & (int)SyncAction.SyncCreate) != 0) mask1 = (int)SyncAction.SyncDropDependent;
                        // When both this test and the SyncCreate test above pass, this later
                        // assignment wins, giving both the drop-dependent and create-dependent
                        // bits.
                        if ((colPair.SyncAction1 & (int)SyncAction.SyncDropCreate) != 0) mask1 = (int)SyncAction.SyncDropDependent | (int)SyncAction.SyncCreateDependent;

                        // The right side uses the same two rules applied to SyncAction2.
                        if ((colPair.SyncAction2 & (int)SyncAction.SyncCreate) != 0) mask2 = (int)SyncAction.SyncDropDependent;
                        if ((colPair.SyncAction2 & (int)SyncAction.SyncDropCreate) != 0) mask2 = (int)SyncAction.SyncDropDependent | (int)SyncAction.SyncCreateDependent;

                        // When neither mask is set, the column is unchanged on both sides and none
                        // of the dependent collections are searched.
                        if (mask1 != 0 || mask2 != 0)
                        {   // search FKs for references to any changed column

                            // Foreign keys owned by this table that include the changed column.
                            if (tablePair.ForeignKeyPairs != null)
                            {
                                foreach (EntityPair fkPair in tablePair.ForeignKeyPairs)
                                {
                                    // Each side is tested on its own, so an FK can be marked on
                                    // the left only, the right only, or both. A multi-column key
                                    // that covers two changed columns is passed to Add once for
                                    // each of them.
                                    if (mask1 != 0 && fkPair.LeftEntity != null && ((ForeignKey)fkPair.LeftEntity).KeyColumns.Contains(column1))
                                    {
                                        fkPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(fkPair);
                                    }
                                    if (mask2 != 0 && fkPair.RightEntity != null && ((ForeignKey)fkPair.RightEntity).KeyColumns.Contains(column2))
                                    {
                                        fkPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(fkPair);
                                    }
                                }
                            }
                            // check PK
                            if (tablePair.PrimaryKeyPair != null)
                            {
                                // The primary key is a single pair rather than a collection, so it
                                // is matched by containment in its KeyColumns on each side.
                                if (mask1 != 0 && tablePair.PrimaryKeyPair.LeftEntity != null && ((PrimaryKey)tablePair.PrimaryKeyPair.LeftEntity).KeyColumns.Contains(column1))
                                {
                                    tablePair.PrimaryKeyPair.SyncAction1 |= mask1;
                                    tablePair.LeftDependables.Add(tablePair.PrimaryKeyPair);
                                }
                                if (mask2 != 0 && tablePair.PrimaryKeyPair.RightEntity != null && ((PrimaryKey)tablePair.PrimaryKeyPair.RightEntity).KeyColumns.Contains(column2))
                                {
                                    tablePair.PrimaryKeyPair.SyncAction2 |= mask2;
                                    tablePair.RightDependables.Add(tablePair.PrimaryKeyPair);
                                }
                            }
                            // check UCs
                            if (tablePair.UniqueConstraintPairs != null)
                            {
                                foreach (EntityPair ucPair in tablePair.UniqueConstraintPairs)
                                {
                                    // Unique constraints are matched through their KeyColumns in
                                    // the same way as the primary key.
                                    if (mask1 != 0 && ucPair.LeftEntity != null && ((UniqueConstraint)ucPair.LeftEntity).KeyColumns.Contains(column1))
                                    {
                                        ucPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(ucPair);
                                    }
                                    if (mask2 != 0 && ucPair.RightEntity != null && ((UniqueConstraint)ucPair.RightEntity).KeyColumns.Contains(column2))
                                    {
                                        ucPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(ucPair);
                                    }
                                }
                            }
                            // check ICs
                            if (tablePair.IndexPairs != null)
                            {
                                foreach (EntityPair icPair in tablePair.IndexPairs)
                                {
                                    // Regular indexes are matched through IndexColumns rather than
                                    // KeyColumns.
                                    if (mask1 != 0 && icPair.LeftEntity != null && ((Index)icPair.LeftEntity).IndexColumns.Contains(column1))
                                    {
                                        icPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(icPair);
                                    }
                                    if (mask2 != 0 && icPair.RightEntity != null && ((Index)icPair.RightEntity).IndexColumns.Contains(column2))
                                    {
                                        icPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(icPair);
                                    }
                                }
                            }
                            // check XPs
                            if (tablePair.XmlIndexPairs != null)
                            {
                                foreach (EntityPair xsPair in tablePair.XmlIndexPairs)
                                {
                                    // XML indexes are matched on IndexColumns, with the same
                                    // per-side masks.
                                    if (mask1 != 0 && xsPair.LeftEntity != null && ((XmlIndex)xsPair.LeftEntity).IndexColumns.Contains(column1))
                                    {
                                        xsPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(xsPair);
                                    }
                                    if (mask2 != 0 && xsPair.RightEntity != null && ((XmlIndex)xsPair.RightEntity).IndexColumns.Contains(column2))
                                    {
                                        xsPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(xsPair);
                                    }
                                }
                            }
                            // check spatial indexes
                            if (tablePair.SpatialIndexPairs != null)
                            {
                                foreach (EntityPair xsPair in tablePair.SpatialIndexPairs)
                                {
                                    // Spatial indexes follow the same IndexColumns rule.
                                    if (mask1 != 0 && xsPair.LeftEntity != null && ((SpatialIndex)xsPair.LeftEntity).IndexColumns.Contains(column1))
                                    {
                                        xsPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(xsPair);
                                    }
                                    if (mask2 != 0 && xsPair.RightEntity != null && ((SpatialIndex)xsPair.RightEntity).IndexColumns.Contains(column2))
                                    {
                                        xsPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(xsPair);
                                    }
                                }
                            }
                            // check CKs
                            if (tablePair.CheckConstraintPairs != null)
                            {
                                foreach (EntityPair ckPair in tablePair.CheckConstraintPairs)
                                {
                                    // Check constraints record a single ConstraintColumn, compared
                                    // ignoring case with the current culture rather than the
                                    // invariant culture used elsewhere.
                                    if (mask1 != 0 && ckPair.LeftEntity != null && string.Compare(((CheckConstraint)ckPair.LeftEntity).ConstraintColumn, column1, true) == 0)
                                    {
                                        ckPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(ckPair);
                                    }
                                    if (mask2 != 0 && ckPair.RightEntity != null && string.Compare(((CheckConstraint)ckPair.RightEntity).ConstraintColumn, column2, true) == 0)
                                    {
                                        ckPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(ckPair);
                                    }
                                }
                            }
                            // check DCs
                            if (tablePair.DefaultConstraintPairs != null)
                            {
                                foreach (EntityPair dcPair in tablePair.DefaultConstraintPairs)
                                {
                                    // Default constraints are matched on their single
                                    // ConstraintColumn. The flags set here can be cleared again by
                                    // the reset below in the same column iteration.
                                    if (mask1 != 0 && dcPair.LeftEntity != null && string.Compare(((DefaultConstraint)dcPair.LeftEntity).ConstraintColumn, column1, true) == 0)
                                    {
                                        dcPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(dcPair);
                                    }
                                    if (mask2 != 0 && dcPair.RightEntity != null && string.Compare(((DefaultConstraint)dcPair.RightEntity).ConstraintColumn, column2, true) == 0)
                                    {
                                        dcPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(dcPair);
                                    }
                                }
                            }
                            // check DBs
                            if (tablePair.DefaultBoundColumnPairs != null)
                            {
                                foreach (EntityPair dbPair in tablePair.DefaultBoundColumnPairs)
                                {
                                    // Column default bindings are matched on the binding's Name
                                    // rather than a key-column collection.
                                    if (mask1 != 0 && dbPair.LeftEntity != null && string.Compare(((DefaultBoundColumn)dbPair.LeftEntity).Name, column1, true) == 0)
                                    {
                                        dbPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(dbPair);
                                    }
                                    if (mask2 != 0 && dbPair.RightEntity != null && string.Compare(((DefaultBoundColumn)dbPair.RightEntity).Name, column2, true) == 0)
                                    {
                                        dbPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(dbPair);
                                    }
                                }
                            }
                            // check RBs
                            if (tablePair.RuleBoundColumnPairs != null)
                            {
                                foreach (EntityPair rbPair in tablePair.RuleBoundColumnPairs)
                                {
                                    // Column rule bindings use the same Name comparison as default
                                    // bindings.
                                    if (mask1 != 0 && rbPair.LeftEntity != null && string.Compare(((RuleBoundColumn)rbPair.LeftEntity).Name, column1, true) == 0)
                                    {
                                        rbPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(rbPair);
                                    }
                                    if (mask2 != 0 && rbPair.RightEntity != null && string.Compare(((RuleBoundColumn)rbPair.RightEntity).Name, column2, true) == 0)
                                    {
                                        rbPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(rbPair);
                                    }
                                }
                            }

                            // check full text index
                            if (tablePair.FullTextIndexPair != null)
                            {
                                // The full-text index pair itself is flagged whenever any of its
                                // columns matches, so it can be passed to Add once for each
                                // matching column.
                                foreach (EntityPair ftCol in tablePair.FullTextIndexPair.ColumnPairs)
                                {
                                    // Column names are compared ignoring case under the invariant
                                    // culture.
                                    if (mask1 != 0
                                        && ftCol.LeftEntity != null
                                        && string.Compare(ftCol.LeftEntity.Name, column1, true, CultureInfo.InvariantCulture) == 0)
                                    {
                                        tablePair.FullTextIndexPair.SyncAction1 |= mask1;
                                        tablePair.LeftDependables.Add(tablePair.FullTextIndexPair);
                                    }
                                    // The right side of the full-text check uses column2 and mask2
                                    // in the same way.
                                    if (mask2 != 0
                                        && ftCol.RightEntity != null
                                        && string.Compare(ftCol.RightEntity.Name, column2, true, CultureInfo.InvariantCulture) == 0)
                                    {
                                        tablePair.FullTextIndexPair.SyncAction2 |= mask2;
                                        tablePair.RightDependables.Add(tablePair.FullTextIndexPair);
                                    }
                                }
                            }

                        } // end if (mask1 != 0 || mask2 != 0

                        // if we're changing table attributes, then handle failure to distinuish table invariant DC from column based defaults
                        if ((schemaOptions & (long)SchemaCompareOptions.DoNotRebuildChangedTables) == 0 && ((schemaObjects & (long)SchemaCompareFlag.Granular) != 0))
                        {
                            // Runs only when DoNotRebuildChangedTables is off and the Granular
                            // object flag is set. A column dropped on the left gets SyncAddOnly.
                            // The default constraint found on that column's right entity then has
                            // its left action cleared and is removed from the left dependables.
                            if ((colPair.SyncAction1 & (int)SyncAction.SyncDrop) != 0)
                            {
                                colPair.SyncAction1 |= (int)SyncAction.SyncAddOnly;
                                // Reads the right entity although the left action is being
                                // changed. The cast assumes RightEntity is present whenever
                                // SyncAction1 carries the drop bit.
                                DefaultConstraint dc = ((Column)colPair.RightEntity).ColumnDefault;
                                if (dc != null && tablePair.DefaultConstraintPairs != null)
                                {
                                    // The pair is used without a null check, so the lookup must
                                    // find the constraint in this table's DefaultConstraintPairs.
                                    EntityPair dcPair = tablePair.DefaultConstraintPairs.GetItem(dc);
                                    // Assigning zero clears every left bit, including any mask the
                                    // default-constraint check above just OR'd in for this column.
                                    // This reset therefore has to run after that check.
                                    dcPair.SyncAction1 = 0;
                                    // Removes the entry that the default-constraint check may have
                                    // added to LeftDependables.
                                    tablePair.LeftDependables.Remove(dcPair);
                                }
                            }
                            // Mirror for a column dropped on the right: it reads the left entity's
                            // default and clears that constraint's right-side action.
                            if ((colPair.SyncAction2 & (int)SyncAction.SyncDrop) != 0)
                            {
                                colPair.SyncAction2 |= (int)SyncAction.SyncAddOnly;
                                DefaultConstraint dc = ((Column)colPair.LeftEntity).ColumnDefault;
                                if (dc != null && tablePair.DefaultConstraintPairs != null)
                                {
                                    EntityPair dcPair = tablePair.DefaultConstraintPairs.GetItem(dc);
                                    // Clears every right-side bit on this default constraint,
                                    // overriding anything set earlier in this iteration.
                                    dcPair.SyncAction2 = 0;
                                    tablePair.RightDependables.Remove(dcPair);
                                }
                            }
                        }

                    } // end foreach (EntityPair colPair in tablePair.ColumnPairs)

                } // end if table drop/create


                // this code handles a change to the primary key.
                // due to the way the args will be passed to the object code generator change in the table table,
                // but not in the primary key, the generator will pass the table's reflected version when rebuilding constraints.
                if (tablePair.SyncAction1 == (int)SyncAction.SyncDropCreate ||
                    tablePair.SyncAction1 == (int)SyncAction.SyncSync ||
                    tablePair.SyncAction2 == (int)SyncAction.SyncDropCreate ||
                    tablePair.SyncAction2 == (int)SyncAction.SyncSync)
                {
                    // Derives masks from the primary key's own flags, which may have been set by
                    // the column stage above. Create, DropCreate or DropDependent gives
                    // DropDependent, and DropCreate or CreateDependent gives CreateDependent. For
                    // example, a key marked only SyncDropDependent by a column change gives
                    // DropDependent alone, while a key with SyncDropCreate gets both bits.
                    if (tablePair.PrimaryKeyPair != null)
                    {
                        mask1 = 0;
                        mask2 = 0;

                        if ((tablePair.PrimaryKeyPair.SyncAction1 & (int)SyncAction.SyncCreate) != 0 ||
                            (tablePair.PrimaryKeyPair.SyncAction1 & (int)SyncAction.SyncDropCreate) != 0 ||
                            (tablePair.PrimaryKeyPair.SyncAction1 & (int)SyncAction.SyncDropDependent) != 0)
                        { mask1 |= (int)SyncAction.SyncDropDependent; }
                        if ((tablePair.PrimaryKeyPair.SyncAction1 & (int)SyncAction.SyncDropCreate) != 0 ||
                            (tablePair.PrimaryKeyPair.SyncAction1 & (int)SyncAction.SyncCreateDependent) != 0)
                        { mask1 |= (int)SyncAction.SyncCreateDependent; }
                        if ((tablePair.PrimaryKeyPair.SyncAction2 & (int)SyncAction.SyncCreate) != 0 ||
                            (tablePair.PrimaryKeyPair.SyncAction2 & (int)SyncAction.SyncDropCreate) != 0 ||
                            (tablePair.PrimaryKeyPair.SyncAction2 & (int)SyncAction.SyncDropDependent) != 0)
                        { mask2 |= (int)SyncAction.SyncDropDependent; }
                        if ((tablePair.PrimaryKeyPair.SyncAction2 & (int)SyncAction.SyncDropCreate) != 0 ||
                            (tablePair.PrimaryKeyPair.SyncAction2 & (int)SyncAction.SyncCreateDependent) != 0)
                        { mask2 |= (int)SyncAction.SyncCreateDependent; }

                        // ForeignKeysReferenced on this table's left entity is enumerated to find
                        // FKs that point at this table.
                        if (mask1 != 0 && tablePair.PrimaryKeyPair.LeftEntity != null)
                        {
                            Table theLeftTable = tablePair.LeftEntity;
                            foreach (ForeignKey fk in theLeftTable.ForeignKeysReferenced)
                            {
                                // The FK's ReferencedKey is compared ignoring case, under the
                                // current culture, with the primary key's left FullName.
                                if (string.Compare(fk.ReferencedKey, tablePair.PrimaryKeyPair.LeftEntity.FullName, true) == 0)
                                {
                                    // here we're telling the fk to drop/create along with the reflected primary key
                                    Table referencingTable = (Table)fk.Parent;
                                    // An FK whose Parent is null, or whose cast result is null, is
                                    // skipped.
                                    if (referencingTable != null)
                                    {
                                        // locate the fk up in its own table
                                        TablePair referencingTablePair = tablePairs.GetItem(referencingTable);
                                        // A referencing table with no pair in tablePairs is
                                        // skipped, so only compared tables are changed.
                                        if (referencingTablePair != null)
                                        {
                                            // The FK pair is looked up in the referencing table's
                                            // own ForeignKeyPairs, which this code expects to be
                                            // set.
                                            EntityPair referencingFKPair = referencingTablePair.ForeignKeyPairs.GetItem(fk);
                                            if (referencingFKPair != null)
                                            {
                                                // The bits go onto the FK pair owned by the other
                                                // table, but the pair is recorded as a dependable of
                                                // this, the referenced, table.
                                                referencingFKPair.SyncAction1 |= mask1;
                                                tablePair.LeftDependables.Add(referencingFKPair);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Right-side mirror that enumerates the right table's
                        // ForeignKeysReferenced and uses mask2.
                        if (mask2 != 0 && tablePair.PrimaryKeyPair.RightEntity != null)
                        {
                            Table theRightTable = tablePair.RightEntity;
                            foreach (ForeignKey fk in theRightTable.ForeignKeysReferenced)
                            {
                                // Matches against the primary key's right-side FullName, ignoring
                                // case.
                                if (string.Compare(fk.ReferencedKey, tablePair.PrimaryKeyPair.RightEntity.FullName, true) == 0)
                                {
                                    // here we're telling the fk to drop/create along with the reflected primary key
                                    Table referencingTable = (Table)fk.Parent;
                                    if (referencingTable != null)
                                    {
                                        // locate the fk up in its own table
                                        TablePair referencingTablePair = tablePairs.GetItem(referencingTable);
                                        if (referencingTablePair != null)
                                        {
                                            EntityPair referencingFKPair = referencingTablePair.ForeignKeyPairs.GetItem(fk);
                                            if (referencingFKPair != null)
                                            {
                                                // Adds mask2 to the referencing FK's right-side
                                                // action, and the FK is then listed on this table's
                                                // RightDependables.
                                                referencingFKPair.SyncAction2 |= mask2;
                                                tablePair.RightDependables.Add(referencingFKPair);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // this code handles a change to the unique constraint.
                // due to the way the args will be passed to the object code generator change in the table table,
                // but not in the unique constraint, the generator will pass the table's reflected version when rebuilding constraints.
                if (tablePair.SyncAction1 == (int)SyncAction.SyncDropCreate ||
                    tablePair.SyncAction1 == (int)SyncAction.SyncSync ||
                    tablePair.SyncAction2 == (int)SyncAction.SyncDropCreate ||
                    tablePair.SyncAction2 == (int)SyncAction.SyncSync)
                {
                    // Same propagation as the primary-key stage, applied to each unique constraint
                    // so that FKs referencing it are dropped or recreated with it.
                    if (tablePair.UniqueConstraintPairs != null)
                    {

                        foreach (EntityPair uc in tablePair.UniqueConstraintPairs)
                        {
                            // Reset for each constraint, so the masks reflect only this unique
                            // constraint's own flags.
                            mask1 = 0;
                            mask2 = 0;

                            // Same mapping as for the primary key: Create, DropCreate or
                            // DropDependent adds DropDependent.
                            if ((uc.SyncAction1 & (int)SyncAction.SyncCreate) != 0 ||
                                (uc.SyncAction1 & (int)SyncAction.SyncDropCreate) != 0 ||
                                (uc.SyncAction1 & (int)SyncAction.SyncDropDependent) != 0)
                            { mask1 |= (int)SyncAction.SyncDropDependent; }
                            // DropCreate or CreateDependent adds CreateDependent.
                            if ((uc.SyncAction1 & (int)SyncAction.SyncDropCreate) != 0 ||
                                (uc.SyncAction1 & (int)SyncAction.SyncCreateDependent) != 0)
                            { mask1 |= (int)SyncAction.SyncCreateDependent; }
                            if ((uc.SyncAction2 & (int)SyncAction.SyncCreate) != 0 ||
                                (uc.SyncAction2 & (int)SyncAction.SyncDropCreate) != 0 ||
                                (uc.SyncAction2 & (int)SyncAction.SyncDropDependent) != 0)
                            { mask2 |= (int)SyncAction.SyncDropDependent; }
                            if ((uc.SyncAction2 & (int)SyncAction.SyncDropCreate) != 0 ||
                                (uc.SyncAction2 & (int)SyncAction.SyncCreateDependent) != 0)
                            { mask2 |= (int)SyncAction.SyncCreateDependent; }

                            // Only runs when this constraint exists on the left and has something
                            // to propagate.
                            if (mask1 != 0 && uc.LeftEntity != null)
                            {
                                Table theLeftTable = tablePair.LeftEntity;
                                foreach (ForeignKey fk in theLeftTable.ForeignKeysReferenced)
                                {
                                    // The FK's ReferencedKey is compared with the unique
                                    // constraint's FullName, ignoring case.
                                    if (string.Compare(fk.ReferencedKey, uc.LeftEntity.FullName, true) == 0)
                                    {
                                        // here we're telling the fk to drop/create along with the reflected primary key
                                        Table referencingTable = (Table)fk.Parent;
                                        if (referencingTable != null)
                                        {
                                            // locate the fk up in its own table
                                            TablePair referencingTablePair = tablePairs.GetItem(referencingTable);
                                            if (referencingTablePair != null)
                                            {
                                                // The FK pair is looked up in the referencing
                                                // table's ForeignKeyPairs before bits are added.
                                                EntityPair referencingFKPair = referencingTablePair.ForeignKeyPairs.GetItem(fk);
                                                if (referencingFKPair != null)
                                                {
                                                    // As with the primary key, the bits go on the
                                                    // referencing table's FK pair, and the pair is
                                                    // listed under this table.
                                                    referencingFKPair.SyncAction1 |= mask1;
                                                    tablePair.LeftDependables.Add(referencingFKPair);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Right-side mirror for the same unique constraint.
                            if (mask2 != 0 && uc.RightEntity != null)
                            {
                                Table theRightTable = tablePair.RightEntity;
                                foreach (ForeignKey fk in theRightTable.ForeignKeysReferenced)
                                {
                                    if (string.Compare(fk.ReferencedKey, uc.RightEntity.FullName, true) == 0)
                                    {
                                        // here we're telling the fk to drop/create along with the reflected primary key
                                        Table referencingTable = (Table)fk.Parent;
                                        if (referencingTable != null)
                                        {
                                            // locate the fk up in its own table
                                            TablePair referencingTablePair = tablePairs.GetItem(referencingTable);
                                            if (referencingTablePair != null)
                                            {
                                                EntityPair referencingFKPair = referencingTablePair.ForeignKeyPairs.GetItem(fk);
                                                if (referencingFKPair != null)
                                                {
                                                    // Adds mask2 to the referencing FK's right-side
                                                    // action.
                                                    referencingFKPair.SyncAction2 |= mask2;
                                                    tablePair.RightDependables.Add(referencingFKPair);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }


            } // end foreach(TablePair tablePair in tablePairs)
        }

    } // end class

} // end namespace
