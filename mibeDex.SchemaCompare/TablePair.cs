/*
 * Builds and scripts the comparison of one table across two schemas, the left and the right,
 * either of which may be absent. The constructor stores the two tables and creates empty pair
 * collections. InitComparableObjects then fills those collections by matching each kind of child
 * object left against right, and bits in its compareObjects and compareOptions masks switch most
 * kinds on. GetLeftAsRightScript and GetRightAsLeftScript walk the collections in a fixed order.
 * They append each child pair's drop text, then this pair's own drop and add text, then each child
 * pair's add text. Exclude and the comparison methods work on the same stored tables and pairs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using FirstDbCtx = mibeDex.SchemaCompare.SyncDirection;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Pairs a left Table with a right Table and owns one collection of child pairs per kind of
    /// table object. Ordering and equality come only from the two stored tables, not from the child
    /// pairs. Two TablePair objects holding the same tables therefore compare equal whatever their
    /// child collections contain.
    /// </summary>
    public class TablePair : EntityPairBase, IComparable, IExtendedPropertyPair
	{
        /// <summary>
        /// Either table may be null, meaning the table exists on one side only. Most of the Init
        /// methods branch on which of the two is present.
        /// </summary>
        private Table _leftEntity;
        private Table _rightEntity;

        /// <summary>
        /// Every collection below is created empty by Init and afterwards only appended to. Each
        /// therefore holds what one InitComparableObjects call added, and a second call would add a
        /// second set of pairs beside the first.
        /// </summary>
        private EntityPairCollection _columnPairs;
        /// <summary>
        /// Stays null unless InitComparableObjects was asked to compare primary keys and at least
        /// one side has a key.
        /// </summary>
        private EntityPair _primaryKeyPair;
        private EntityPairCollection _uniqueKeyPairs;
        private EntityPairCollection _indexPairs;
        private EntityPairCollection _xmlIndexPairs;
        private EntityPairCollection _spatialIndexPairs;
        private EntityPairCollection _foreignKeyPairs;
        private EntityPairCollection _checkPairs;
        private EntityPairCollection _defaultPairs;
        /// <summary>
        /// Holds only triggers that pass CreatePair on each side where they exist; see
        /// InitTriggers.
        /// </summary>
        private EntityPairCollection _triggerPairs;
        private EntityPairCollection _defaultBoundPairs;
        private EntityPairCollection _ruleBoundPairs;
        /// <summary>
        /// Filled by InitSchemaBound with SchemaBound wrappers built fresh from each side's
        /// SchemaBoundObjects, not with the DBObjects themselves.
        /// </summary>
        private EntityPairCollection _schemaBoundPairs;
        /// <summary>
        /// Null unless the full-text bit was set and at least one side has a full-text index. Its
        /// ColumnPairs are filled by FullTextColumnPairs.
        /// </summary>
        private FullTextIndexPair _ftIndexPair;
        /// <summary>
        /// Exposed through the internal PermissionPairs property. Both scripts drop and then re-add
        /// whatever it holds.
        /// </summary>
        private EntityPairCollection _permissionPairs;
        /// <summary>
        /// One flat collection for the extended properties of the table itself and of all its
        /// columns, keys, indexes, constraints and triggers, filled by InitExtendedProperties.
        /// </summary>
        private EntityPairCollection _extendedPropertyPairs;

        /// <summary>
        /// Called from the constructor. Every collection field gets a new empty instance, and the
        /// primary-key and full-text pairs start as null. The script methods and Exclude can then
        /// loop over any collection even when InitComparableObjects skipped that kind.
        /// </summary>
        private void Init()
        {
            _primaryKeyPair = null;
            _columnPairs = new EntityPairCollection();
            _uniqueKeyPairs = new EntityPairCollection();
            _indexPairs = new EntityPairCollection();
            _xmlIndexPairs = new EntityPairCollection();
            _spatialIndexPairs = new EntityPairCollection();
            _foreignKeyPairs = new EntityPairCollection();
            _checkPairs = new EntityPairCollection();
            _defaultPairs = new EntityPairCollection();
            _triggerPairs = new EntityPairCollection();
            _defaultBoundPairs = new EntityPairCollection();
            _ruleBoundPairs = new EntityPairCollection();
            _schemaBoundPairs = new EntityPairCollection();
            _ftIndexPair = null;
            _permissionPairs = new EntityPairCollection();
            _extendedPropertyPairs = new EntityPairCollection();
        }

        /// <summary>
        /// Generic matcher for one kind of child object. Each left item is paired with
        /// rightObjects.GetItem(leftItem), which may be null. Each right item for which
        /// leftObjects.Contains is false becomes a right-only pair, so a matched item is added
        /// once, from the left loop. For example, left {A, B} and right {B, C} give (A, null), (B,
        /// B) and (null, C). What counts as a match is decided by the collections' GetItem and
        /// Contains.
        /// </summary>
        private void InitDependantObjects(EntityCollection leftObjects, EntityCollection rightObjects, EntityPairCollection entityPairs)
        {
            // Nothing to pair when neither side has the collection. Empty collections on both
            // sides also yield no pairs, just through empty loops.
            if (leftObjects == null && rightObjects == null)
            {
                return;
            }

            EntityPair newPair;
            if (leftObjects != null)
            {
                Entity rightEntity;
                foreach (Entity leftEntity in leftObjects) //left dependants...we have all those...see if we have matching rights
                {
                    if (rightObjects == null)
                    {
                        // With no right collection at all, every left item becomes a left-only
                        // pair.
                        newPair = new EntityPair(leftEntity, null);
                    }
                    else
                    {
                        rightEntity = rightObjects.GetItem(leftEntity);
                        newPair = new EntityPair(leftEntity, rightEntity);
                    }
                    // Each child pair gets this table pair's SchemaParent at creation. A
                    // SchemaParent assigned to the table pair later is not passed on to pairs
                    // already made.
                    newPair.SchemaParent = this.SchemaParent;
                    // A null entityPairs is tolerated. The pairs are still built but discarded, so
                    // the call then has no effect.
                    if (entityPairs != null)
                    {
                        entityPairs.Add(newPair);
                    }
                }
            }

            //now process right collection
            if (rightObjects != null)
            {
                foreach (Entity rightEntity in rightObjects) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                {
                    if (leftObjects == null)
                    {
                        newPair = new EntityPair(null, rightEntity);
                        newPair.SchemaParent = this.SchemaParent;
                        if (entityPairs != null)
                        {
                            entityPairs.Add(newPair);
                        }
                    }
                    else if (!leftObjects.Contains(rightEntity))
                    {
                        // Only right items with no left counterpart are added here, because
                        // counterparts were already paired in the left loop.
                        newPair = new EntityPair(null, rightEntity);
                        newPair.SchemaParent = this.SchemaParent;
                        if (entityPairs != null)
                        {
                            entityPairs.Add(newPair);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a trigger may take part in a pair. An unencrypted trigger always can. An
        /// encrypted one can only when the tested bit of compareOptions is set.
        /// </summary>
        private bool CreatePair(Trigger trigger, long compareOptions)
        {
            bool returnVal = true;
            if (trigger.IsEncrypted && ((compareOptions & 2147483648L) == 0))
            {
                returnVal = false; //encrypted...and they don't want defintions...so we can't do anything because we can't read it
            }
            return returnVal;
        }

        /// <summary>
        /// Uses the same left-then-right matching as InitDependantObjects, preceded by a pass that
        /// sets DefComparer on every default constraint of both sides. Unlike InitDependantObjects,
        /// entityPairs is used without a null check, so callers must pass a collection. When both
        /// sides are null the method returns before any DefComparer is touched.
        /// </summary>
        private void InitDefaultConstraints(EntityCollection leftObjects, EntityCollection rightObjects, EntityPairCollection entityPairs, long compareOptions)
        {
            if (leftObjects == null && rightObjects == null)
            {
                return;
            }
            EntityPair newPair;
            Entity rightEntity;

            // When the tested bit of compareOptions is clear, every constraint on both sides gets
            // its own new DefaultConstraintComparer. When the bit is set, DefComparer is cleared
            // to null. The change is made on the constraint objects themselves, so it remains
            // after this method returns.
            if ((compareOptions & 17179869184L) == 0)
            {
                if (leftObjects != null)
                {
                    foreach (DefaultConstraint con in leftObjects)
                    {
                        con.DefComparer = new DefaultConstraintComparer();
                    }
                }

                if (rightObjects != null)
                {
                    foreach (DefaultConstraint con in rightObjects)
                    {
                        con.DefComparer = new DefaultConstraintComparer();
                    }
                }
            }
            else
            {
                if (leftObjects != null)
                {
                    foreach (DefaultConstraint con in leftObjects)
                    {
                        con.DefComparer = null;
                    }
                }

                if (rightObjects != null)
                {
                    foreach (DefaultConstraint con in rightObjects)
                    {
                        con.DefComparer = null;
                    }
                }
            }

            // From here the pairing matches InitDependantObjects. Left items are looked up with
            // rightObjects.GetItem, and right items are added only when leftObjects.Contains is
            // false.
            if (leftObjects != null)
            {
                foreach (Entity leftEntity in leftObjects) //left dependants...we have all those...see if we have matching rights
                {
                    if (rightObjects == null)
                    {
                        newPair = new EntityPair(leftEntity, null);
                    }
                    else
                    {
                        rightEntity = rightObjects.GetItem(leftEntity);
                        newPair = new EntityPair(leftEntity, rightEntity);
                    }
                    newPair.SchemaParent = this.SchemaParent;
                    //We don't check for enabled here...because we don't know if it's active a column
                    entityPairs.Add(newPair);
                }
            }

            //now process right collection
            if (rightObjects != null)
            {
                foreach (Entity rightEntity1 in rightObjects) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                {
                    if (leftObjects == null)
                    {
                        newPair = new EntityPair(null, rightEntity1);
                        newPair.SchemaParent = this.SchemaParent;
                        //We don't check for enabled here...because we don't know if it's active a column
                        entityPairs.Add(newPair);
                    }
                    else if (!leftObjects.Contains(rightEntity1))
                    {
                        newPair = new EntityPair(null, rightEntity1);
                        newPair.SchemaParent = this.SchemaParent;
                        //We don't check for enabled here...because we don't know if it's active a column
                        entityPairs.Add(newPair);
                    }
                }
            }
        }

        /// <summary>
        /// Builds _ftIndexPair from each present table's FullTextIndex and then fills its column
        /// pairs. Which constructor argument is null depends on which tables exist. A table that
        /// does exist may still have a null FullTextIndex.
        /// </summary>
        private void InitFullTextIndexes()
        {
            if (_leftEntity != null && _rightEntity != null)
            {
                _ftIndexPair = new FullTextIndexPair(_leftEntity.FullTextIndex, _rightEntity.FullTextIndex);
            }
            else if (_leftEntity != null)
            {
                _ftIndexPair = new FullTextIndexPair(_leftEntity.FullTextIndex, null);
            }
            else if (_rightEntity != null)
            {
                _ftIndexPair = new FullTextIndexPair(null, _rightEntity.FullTextIndex);
            }
            _ftIndexPair.SchemaParent = this.SchemaParent;

            // Tables on both sides with a full-text index on neither give a pair whose two
            // entities are null. That pair is discarded, so FullTextIndexPair reads null and both
            // scripts skip it.
            if (_ftIndexPair.LeftEntity == null && _ftIndexPair.RightEntity == null)
            {
                _ftIndexPair = null; //won't be able to do much, since we don't have left or right
                return;
            }

            List<FullTextIndexColumn> leftColumns;
            List<FullTextIndexColumn> rightColumns;

            leftColumns = null;
            rightColumns = null;
            // The column lists are taken from the tables' full-text indexes. A list stays null for
            // a side that has no table or no full-text index, and FullTextColumnPairs then treats
            // every column on the other side as unmatched.
            if (_leftEntity != null && _leftEntity.FullTextIndex != null)
            {
                leftColumns = _leftEntity.FullTextIndex.IndexColumns;
            }
            if (_rightEntity != null && _rightEntity.FullTextIndex != null)
            {
                rightColumns = _rightEntity.FullTextIndex.IndexColumns;
            }
            // Must come after _ftIndexPair is assigned, because FullTextColumnPairs adds straight
            // into _ftIndexPair.ColumnPairs.
            FullTextColumnPairs(leftColumns, rightColumns);
        }
		
        /// <summary>
        /// Matches full-text index columns by name using nested loops. A match is a
        /// StrCmpCultureIns result of 0 between the two Name values, and the first match wins. Left
        /// columns become matched or left-only pairs. Right columns become right-only pairs only
        /// when no left column has the same name. For example, left {Title, Body} and right {Body,
        /// Summary} give (Title, null), (Body, Body) and (null, Summary).
        /// </summary>
        private void FullTextColumnPairs(List<FullTextIndexColumn> leftColumns, List<FullTextIndexColumn> rightColumns)
        {
            EntityPair newPair;
            Entity rightEntity;
            if (leftColumns != null)
            {
                foreach (FullTextIndexColumn leftColumn in leftColumns)
                {
                    if (rightColumns == null)
                    {
                        newPair = new EntityPair(leftColumn, null);
                    }
                    else
                    {
                        // Reset for each left column so that a match found for the previous column
                        // is not reused.
                        rightEntity = null;
                        foreach (FullTextIndexColumn rightColumn in rightColumns)
                        {
                            if (mibeDexFormat.StrCmpCultureIns(((Entity)leftColumn).Name, ((Entity)rightColumn).Name) == 0)
                            {
                                rightEntity = rightColumn; //found one
                                break;
                            }
                        }
                        newPair = new EntityPair(leftColumn, rightEntity);
                    }
                    newPair.SchemaParent = this.SchemaParent;
                    _ftIndexPair.ColumnPairs.Add(newPair);
                }
            }

            //now process right collection
            if (rightColumns != null)
            {
                foreach (Entity rightColumn in rightColumns) //if left is null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                {
                    if (leftColumns == null)
                    {
                        newPair = new EntityPair(null, rightColumn);
                        newPair.SchemaParent = this.SchemaParent;
                        _ftIndexPair.ColumnPairs.Add(newPair);
                    }
                    else
                    {
                        // In this loop rightEntity holds the left column found for the current
                        // right column. It serves only as a found flag.
                        rightEntity = null;
                        foreach (FullTextIndexColumn leftColumn in leftColumns)
                        {
                            if (mibeDexFormat.StrCmpCultureIns(((Entity)leftColumn).Name, rightColumn.Name) == 0)
                            {
                                rightEntity = leftColumn; //found one
                                break;
                            }
                        }

                        if (rightEntity == null) //only add if this is not in our pairs yet
                        {
                            newPair = new EntityPair(null, rightColumn);
                            newPair.SchemaParent = this.SchemaParent;
                            _ftIndexPair.ColumnPairs.Add(newPair);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs the objects schema-bound to the table on each side, wrapping every DBObject in a
        /// new SchemaBound. A left and a right object match when rightDBOs.GetItem finds the left
        /// object's Owner, Name and SqlObjectType. Right objects for which leftDBOs.Contains with
        /// the same three values is false become right-only pairs. Unlike most kinds, this runs on
        /// every InitComparableObjects call without a mask bit.
        /// </summary>
        private void InitSchemaBound()
        {
            EntityPair pair;
            SchemaBound leftSB;
            SchemaBound rightSB;
            DBObject rightDBO;
            DBObjectCollection leftDBOs = null;
            DBObjectCollection rightDBOs = null;

            if (this._leftEntity != null)
            {
                leftDBOs = this._leftEntity.SchemaBoundObjects;
            }

            if (this._rightEntity != null)
            {
                rightDBOs = this._rightEntity.SchemaBoundObjects;
            }

            if (leftDBOs == null && rightDBOs == null)
            {
                return;
            }
            //if we made it hear, then we have something from the left or right or both...
            //so do the comparison...could be okay to loop as many as 100 times or so

            if (leftDBOs != null)
            {
                foreach (DBObject leftDBO in leftDBOs)
                {
                    //always create as if right null..even if right is null...because we may be dropping
                    leftSB = new SchemaBound(leftDBO);
                    rightSB = null;
                    if (rightDBOs == null)
                    {
                        pair = new EntityPair(leftSB, rightSB);
                    }
                    else
                    {
                        // Owner, Name and SqlObjectType all take part, so objects that share a
                        // name but differ in owner or type stay unmatched.
                        rightDBO = rightDBOs.GetItem(leftDBO.Owner, leftDBO.Name, leftDBO.SqlObjectType); //look through all right items
                        if (rightDBO != null)
                        {
                            rightSB = new SchemaBound(rightDBO);
                        }
                        pair = new EntityPair(leftSB, rightSB);
                    }
                    pair.SchemaParent = this.SchemaParent;
                    this._schemaBoundPairs.Add(pair);
                }
            }

            if (rightDBOs != null)
            {
                foreach (DBObject rightDBO1 in rightDBOs)
                {
                    // A wrapper is built for every right object, even one the Contains test below
                    // rejects; in that case it is simply not used.
                    rightSB = new SchemaBound(rightDBO1);
                    if (leftDBOs == null)
                    {
                        pair = new EntityPair(null, rightSB);
                        pair.SchemaParent = this.SchemaParent;
                        this._schemaBoundPairs.Add(pair);
                    }
                    else if (!leftDBOs.Contains(rightDBO1.Owner, rightDBO1.Name, rightDBO1.SqlObjectType))
                    {
                        pair = new EntityPair(null, rightSB);
                        pair.SchemaParent = this.SchemaParent;
                        this._schemaBoundPairs.Add(pair);
                    }
                }
            }
        }

        /// <summary>
        /// Collects extended-property pairs for the table and for every child kind into the single
        /// _extendedPropertyPairs collection. With only one table present, each child's properties
        /// go to InitDependantObjects with the other side null, so all of them become one-sided
        /// pairs. With both tables present, children are first matched by name (triggers by owner
        /// and name). Only matched children have their properties paired against each other, and an
        /// unmatched child contributes one-sided pairs.
        /// </summary>
        private void InitExtendedProperties()
        {
            Column rightColumn;
            UniqueConstraint rightUnique;
            Index rightIndex;
            XmlIndex rightXmlIndex;
            SpatialIndex rightSpatialIndex;
            CheckConstraint rightCheck;
            DefaultConstraint rightDefault;
            ForeignKey rightFK;
            Trigger rightTrigger;

            // Columns is looped without a null check in all three branches, so a present table
            // needs a non-null Columns collection. Every other child collection is checked for
            // null first.
            if (this._leftEntity != null && this._rightEntity == null) //because both cannot be null (left or right...)
            {
                foreach (Column leftColumn in this._leftEntity.Columns)
                {
                    InitDependantObjects(leftColumn.ExtendedProperties, null, this._extendedPropertyPairs);
                }

                if (this._leftEntity.PrimaryKey != null)
                {
                    InitDependantObjects(this._leftEntity.PrimaryKey.ExtendedProperties, null, this._extendedPropertyPairs);
                }

                if (this._leftEntity.UniqueConstraints != null)
                {
                    foreach (UniqueConstraint leftUnique in this._leftEntity.UniqueConstraints)
                    {
                        InitDependantObjects(leftUnique.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.Indexes != null)
                {
                    foreach (Index leftIndex in this._leftEntity.Indexes)
                    {
                        InitDependantObjects(leftIndex.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.XmlIndexes != null)
                {
                    foreach (XmlIndex leftXmlIndex in this._leftEntity.XmlIndexes)
                    {
                        InitDependantObjects(leftXmlIndex.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.SpatialIndexes != null)
                {
                    foreach (SpatialIndex leftSpatialIndex in this._leftEntity.SpatialIndexes)
                    {
                        InitDependantObjects(leftSpatialIndex.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.CheckConstraints != null)
                {
                    foreach (CheckConstraint leftCheck in this._leftEntity.CheckConstraints)
                    {
                        InitDependantObjects(leftCheck.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }
                
                if (this._leftEntity.DefaultConstraints != null)
                {
                    foreach (DefaultConstraint leftDefault in this._leftEntity.DefaultConstraints)
                    {
                        InitDependantObjects(leftDefault.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.ForeignKeys != null)
                {
                    foreach (ForeignKey leftFK in this._leftEntity.ForeignKeys)
                    {
                        InitDependantObjects(leftFK.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.Triggers != null)
                {
                    foreach (Trigger leftTrigger in this._leftEntity.Triggers)
                    {
                        InitDependantObjects(leftTrigger.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }

                // In each branch the table's own properties are added last, after those of all its
                // children.
                InitDependantObjects(this._leftEntity.ExtendedProperties, null, this._extendedPropertyPairs);
            }
            else if (this._leftEntity == null && this._rightEntity != null)
            {
                foreach (Column rightColumn1 in this._rightEntity.Columns)
                {
                    InitDependantObjects(null, rightColumn1.ExtendedProperties, this._extendedPropertyPairs);
                }

                if (this._rightEntity.PrimaryKey != null)
                {
                    InitDependantObjects(null, this._rightEntity.PrimaryKey.ExtendedProperties, this._extendedPropertyPairs);
                }

                if (this._rightEntity.UniqueConstraints != null)
                {
                    foreach (UniqueConstraint rightUnique1 in this._rightEntity.UniqueConstraints)
                    {
                        InitDependantObjects(null, rightUnique1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._rightEntity.Indexes != null)
                {
                    foreach (Index rightIndex1 in this._rightEntity.Indexes)
                    {
                        InitDependantObjects(null, rightIndex1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._rightEntity.XmlIndexes != null)
                {
                    foreach (XmlIndex rightXmlIndex1 in this._rightEntity.XmlIndexes)
                    {
                        InitDependantObjects(null, rightXmlIndex1.ExtendedProperties, _extendedPropertyPairs);
                    }
                }

                if (this._rightEntity.SpatialIndexes != null)
                {
                    foreach (SpatialIndex rightSpatialIndex1 in this._rightEntity.SpatialIndexes)
                    {
                        InitDependantObjects(null, rightSpatialIndex1.ExtendedProperties, _extendedPropertyPairs);
                    }
                }

                if (this._rightEntity.CheckConstraints != null)
                {
                    foreach (CheckConstraint rightCheck1 in this._rightEntity.CheckConstraints)
                    {
                        InitDependantObjects(null, rightCheck1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._rightEntity.DefaultConstraints != null)
                {
                    foreach (DefaultConstraint rightDefault1 in this._rightEntity.DefaultConstraints)
                    {
                        InitDependantObjects(null, rightDefault1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._rightEntity.ForeignKeys != null)
                {
                    foreach (ForeignKey rightFK1 in this._rightEntity.ForeignKeys)
                    {
                        InitDependantObjects(null, rightFK1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._rightEntity.Triggers != null)
                {
                    foreach (Trigger rightTrigger1 in this._rightEntity.Triggers)
                    {
                        InitDependantObjects(null, rightTrigger1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                InitDependantObjects(null, this._rightEntity.ExtendedProperties, this._extendedPropertyPairs);
            }
            else //have to do the real pairing, not just individual objects
            {
                // Columns match by name through the right table's Columns.GetItem. For a column
                // present on both sides, both property collections go to InitDependantObjects,
                // which then matches the individual properties.
                foreach (Column leftColumn in this._leftEntity.Columns) //left dependants...we have all those...see if we have matching rights
                {
                    rightColumn = this._rightEntity.Columns.GetItem(leftColumn.Name);
                    if (rightColumn == null)
                    {
                        InitDependantObjects(leftColumn.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                    else
                    {
                        InitDependantObjects(leftColumn.ExtendedProperties, rightColumn.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                //now process right collection
                foreach (Column rightColumn1 in this._rightEntity.Columns) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                {
                    // Here rightColumn holds the left column with the same name. Only right
                    // columns without one are added, because matched columns were handled in the
                    // loop above.
                    rightColumn = this._leftEntity.Columns.GetItem(rightColumn1.Name);
                    if (rightColumn == null)
                    {
                        InitDependantObjects(null, rightColumn1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                // PrimaryKey is a single object per table, so it is matched by comparing the two
                // names rather than by a collection lookup.
                if (this._leftEntity.PrimaryKey != null && this._rightEntity.PrimaryKey != null)
                {
                    // Unlike the other name lookups in this method, this call passes a third
                    // argument of true to StrCmpCultureIns. A result of 0 counts as the same key.
                    if (mibeDexFormat.StrCmpCultureIns(this._leftEntity.PrimaryKey.Name, this._rightEntity.PrimaryKey.Name, true) == 0)
                    {
                        InitDependantObjects(this._leftEntity.PrimaryKey.ExtendedProperties, this._rightEntity.PrimaryKey.ExtendedProperties, this._extendedPropertyPairs);
                    }
                    else
                    {
                        // Keys with different names are handled as two unrelated objects. The left
                        // key's properties become left-only pairs and the right key's become
                        // right-only pairs, even if the properties themselves are identical.
                        InitDependantObjects(this._leftEntity.PrimaryKey.ExtendedProperties, null, this._extendedPropertyPairs);
                        InitDependantObjects(null, this._rightEntity.PrimaryKey.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }
                else if (this._leftEntity.PrimaryKey != null)
                {
                    InitDependantObjects(this._leftEntity.PrimaryKey.ExtendedProperties, null, this._extendedPropertyPairs);
                }
                else if (this._rightEntity.PrimaryKey != null)
                {
                    InitDependantObjects(null, this._rightEntity.PrimaryKey.ExtendedProperties, this._extendedPropertyPairs);
                }

                // The same pattern repeats for unique constraints, indexes, XML indexes, spatial
                // indexes, check constraints, default constraints and foreign keys. When both
                // sides have the collection, items are matched by Name, properties of matched
                // items are paired, and the rest get one-sided pairs. When only one side has it,
                // every item's properties are one-sided.
                if (this._leftEntity.UniqueConstraints != null && this._rightEntity.UniqueConstraints != null)
                {
                    foreach (UniqueConstraint leftUnique in this._leftEntity.UniqueConstraints) //left dependants...we have all those...see if we have matching rights
                    {
                        rightUnique = this._rightEntity.UniqueConstraints.GetItem(leftUnique.Name);
                        if (rightUnique == null)
                        {
                            InitDependantObjects(leftUnique.ExtendedProperties, null, this._extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(leftUnique.ExtendedProperties, rightUnique.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }

                    //now process right collection
                    foreach (UniqueConstraint rightUnique1 in this._rightEntity.UniqueConstraints) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                    {
                        rightUnique = this._leftEntity.UniqueConstraints.GetItem(rightUnique1.Name);
                        if (rightUnique == null)
                        {
                            InitDependantObjects(null, rightUnique1.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }
                }
                else if (this._leftEntity.UniqueConstraints != null)
                {
                    foreach (UniqueConstraint leftUnique in this._leftEntity.UniqueConstraints)
                    {
                        InitDependantObjects(leftUnique.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }
                else if (this._rightEntity.UniqueConstraints != null)
                {
                    foreach (UniqueConstraint rightUnique1 in this._rightEntity.UniqueConstraints)
                    {
                        InitDependantObjects(null, rightUnique1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.Indexes != null && this._rightEntity.Indexes != null)
                {
                    foreach (Index leftIndex in this._leftEntity.Indexes) //left dependants...we have all those...see if we have matching rights
                    {
                        rightIndex = this._rightEntity.Indexes.GetItem(leftIndex.Name);
                        if (rightIndex == null)
                        {
                            InitDependantObjects(leftIndex.ExtendedProperties, null, this._extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(leftIndex.ExtendedProperties, rightIndex.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }

                    //now process right collection
                    foreach (Index rightIndex1 in this._rightEntity.Indexes) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                    {
                        rightIndex = this._leftEntity.Indexes.GetItem(rightIndex1.Name);
                        if (rightIndex == null)
                        {
                            InitDependantObjects(null, rightIndex1.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }
                }
                else if (this._leftEntity.Indexes != null)
                {
                    foreach (Index leftIndex in this._leftEntity.Indexes)
                    {
                        InitDependantObjects(leftIndex.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }
                else if (this._rightEntity.Indexes != null)
                {
                    foreach (Index rightIndex1 in this._rightEntity.Indexes)
                    {
                        InitDependantObjects(null, rightIndex1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.XmlIndexes != null && this._rightEntity.XmlIndexes != null)
                {
                    foreach (XmlIndex leftIndex in this._leftEntity.XmlIndexes) //left dependants...we have all those...see if we have matching rights
                    {
                        rightXmlIndex = this._rightEntity.XmlIndexes.GetItem(leftIndex.Name);
                        if (rightXmlIndex == null)
                        {
                            InitDependantObjects(leftIndex.ExtendedProperties, null, this._extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(leftIndex.ExtendedProperties, rightXmlIndex.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }

                    //now process right collection
                    foreach (XmlIndex rightXmlIndex1 in this._rightEntity.XmlIndexes) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                    {
                        rightXmlIndex = this._leftEntity.XmlIndexes.GetItem(rightXmlIndex1.Name);
                        if (rightXmlIndex == null)
                        {
                            InitDependantObjects(null, rightXmlIndex1.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }
                }
                else if (this._leftEntity.XmlIndexes != null)
                {
                    foreach (XmlIndex leftIndex in this._leftEntity.XmlIndexes)
                    {
                        InitDependantObjects(leftIndex.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }
                else if (this._rightEntity.XmlIndexes != null)
                {
                    foreach (XmlIndex rightXmlIndex1 in this._rightEntity.XmlIndexes)
                    {
                        InitDependantObjects(null, rightXmlIndex1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.SpatialIndexes != null && this._rightEntity.SpatialIndexes != null)
                {
                    foreach (SpatialIndex leftIndex in this._leftEntity.SpatialIndexes) //left dependants...we have all those...see if we have matching rights
                    {
                        rightSpatialIndex = this._rightEntity.SpatialIndexes.GetItem(leftIndex.Name);
                        if (rightSpatialIndex == null)
                        {
                            InitDependantObjects(leftIndex.ExtendedProperties, null, this._extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(leftIndex.ExtendedProperties, rightSpatialIndex.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }

                    //now process right collection
                    foreach (SpatialIndex rightSpatialIndex1 in this._rightEntity.SpatialIndexes) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                    {
                        rightSpatialIndex = this._leftEntity.SpatialIndexes.GetItem(rightSpatialIndex1.Name);
                        if (rightSpatialIndex == null)
                        {
                            InitDependantObjects(null, rightSpatialIndex1.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }
                }
                else if (this._leftEntity.SpatialIndexes != null)
                {
                    foreach (SpatialIndex leftIndex in this._leftEntity.SpatialIndexes)
                    {
                        InitDependantObjects(leftIndex.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }
                else if (this._rightEntity.SpatialIndexes != null)
                {
                    foreach (SpatialIndex rightSpatialIndex1 in this._rightEntity.SpatialIndexes)
                    {
                        InitDependantObjects(null, rightSpatialIndex1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.CheckConstraints != null && this._rightEntity.CheckConstraints != null)
                {
                    foreach (CheckConstraint leftCheck in this._leftEntity.CheckConstraints) // left dependants...we have all those...see if we have matching rights
                    {
                        rightCheck = this._rightEntity.CheckConstraints.GetItem(leftCheck.Name);
                        if (rightCheck == null)
                        {
                            InitDependantObjects(leftCheck.ExtendedProperties, null, this._extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(leftCheck.ExtendedProperties, rightCheck.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }

                    //now process right collection
                    foreach (CheckConstraint rightCheck1 in this._rightEntity.CheckConstraints) // if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                    {
                        rightCheck = this._leftEntity.CheckConstraints.GetItem(rightCheck1.Name);
                        if (rightCheck == null)
                        {
                            InitDependantObjects(null, rightCheck1.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }
                }
                else if (this._leftEntity.CheckConstraints != null)
                {
                    foreach (CheckConstraint leftCheck in this._leftEntity.CheckConstraints)
                    {
                        InitDependantObjects(leftCheck.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }
                else if (this._rightEntity.CheckConstraints != null)
                {
                    foreach (CheckConstraint rightCheck1 in this._rightEntity.CheckConstraints)
                    {
                        InitDependantObjects(null, rightCheck1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.DefaultConstraints != null && this._rightEntity.DefaultConstraints != null)
                {
                    foreach (DefaultConstraint leftDefault in this._leftEntity.DefaultConstraints) //left dependants...we have all those...see if we have matching rights
                    {
                        rightDefault = this._rightEntity.DefaultConstraints.GetItem(leftDefault.Name);
                        if (rightDefault == null)
                        {
                            InitDependantObjects(leftDefault.ExtendedProperties, null, this._extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(leftDefault.ExtendedProperties, rightDefault.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }

                    //now process right collection
                    foreach (DefaultConstraint rightDefault1 in this._rightEntity.DefaultConstraints) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                    {
                        rightDefault = this._leftEntity.DefaultConstraints.GetItem(rightDefault1.Name);
                        if (rightDefault == null)
                        {
                            InitDependantObjects(null, rightDefault1.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }
                }
                else if (this._leftEntity.DefaultConstraints != null)
                {
                    foreach (DefaultConstraint leftDefault in this._leftEntity.DefaultConstraints)
                    {
                        InitDependantObjects(leftDefault.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }
                else if (this._rightEntity.DefaultConstraints != null)
                {
                    foreach (DefaultConstraint rightDefault1 in this._rightEntity.DefaultConstraints)
                    {
                        InitDependantObjects(null, rightDefault1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.ForeignKeys != null && this._rightEntity.ForeignKeys != null)
                {
                    foreach (ForeignKey leftFK in this._leftEntity.ForeignKeys) //left dependants...we have all those...see if we have matching rights
                    {
                        rightFK = this._rightEntity.ForeignKeys.GetItem(leftFK.Name);
                        if (rightFK == null)
                        {
                            InitDependantObjects(leftFK.ExtendedProperties, null, this._extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(leftFK.ExtendedProperties, rightFK.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }

                    //now process right collection
                    foreach (ForeignKey rightFK1 in this._rightEntity.ForeignKeys) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                    {
                        rightFK = this._leftEntity.ForeignKeys.GetItem(rightFK1.Name);
                        if (rightFK == null)
                        {
                            InitDependantObjects(null, rightFK1.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }
                }
                else if (this._leftEntity.ForeignKeys != null)
                {
                    foreach (ForeignKey leftFK in this._leftEntity.ForeignKeys)
                    {
                        InitDependantObjects(leftFK.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }
                else if (this._rightEntity.ForeignKeys != null)
                {
                    foreach (ForeignKey rightFK1 in this._rightEntity.ForeignKeys)
                    {
                        InitDependantObjects(null, rightFK1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                if (this._leftEntity.Triggers != null && this._rightEntity.Triggers != null)
                {
                    foreach (Trigger leftTrigger in this._leftEntity.Triggers) //left dependants...we have all those...see if we have matching rights
                    {
                        // Only triggers are looked up by owner and name here. Two same-named
                        // triggers with different owners therefore stay unmatched and their
                        // properties are one-sided.
                        rightTrigger = this._rightEntity.Triggers.GetItem(leftTrigger.Owner, leftTrigger.Name);
                        if (rightTrigger == null)
                        {
                            InitDependantObjects(leftTrigger.ExtendedProperties, null, this._extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(leftTrigger.ExtendedProperties, rightTrigger.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }

                    //now process right collection
                    foreach (Trigger rightTrigger1 in this._rightEntity.Triggers) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                    {
                        rightTrigger = this._leftEntity.Triggers.GetItem(rightTrigger1.Owner, rightTrigger1.Name);
                        if (rightTrigger == null)
                        {
                            InitDependantObjects(null, rightTrigger1.ExtendedProperties, this._extendedPropertyPairs);
                        }
                    }
                }
                else if (this._leftEntity.Triggers != null)
                {
                    foreach (Trigger leftTrigger in this._leftEntity.Triggers)
                    {
                        InitDependantObjects(leftTrigger.ExtendedProperties, null, this._extendedPropertyPairs);
                    }
                }
                else if (this._rightEntity.Triggers != null)
                {
                    foreach (Trigger rightTrigger1 in this._rightEntity.Triggers)
                    {
                        InitDependantObjects(null, rightTrigger1.ExtendedProperties, this._extendedPropertyPairs);
                    }
                }

                // Both tables exist in this branch, so the table-level properties are always
                // paired side by side.
                InitDependantObjects(this._leftEntity.ExtendedProperties, this._rightEntity.ExtendedProperties, this._extendedPropertyPairs);
            }
        }

        /// <summary>
        /// Pairs triggers like InitDependantObjects, but runs each one through CreatePair and looks
        /// it up by owner and name. A left trigger that fails CreatePair is skipped, and so is a
        /// left trigger whose right counterpart fails it; neither side then appears in the pairs. A
        /// right trigger is added only when it passes CreatePair and leftObjects.Contains is false.
        /// A right trigger that Contains reports is therefore never added here, even when the left
        /// loop skipped its counterpart. entityPairs must not be null.
        /// </summary>
        private void InitTriggers(TriggerCollection leftObjects, TriggerCollection rightObjects, EntityPairCollection entityPairs, long compareOptions)
        {
            if (leftObjects == null && rightObjects == null)
            {
                return;
            }

            EntityPair newPair;
            Trigger rightEntity;
            if (leftObjects != null)
            {
                foreach (Trigger leftEntity in leftObjects) //left dependants...we have all those...see if we have matching rights
                {
                    if (CreatePair(leftEntity, compareOptions))
                    {
                        if (rightObjects == null)
                        {
                            rightEntity = null;
                        }
                        else
                        {
                            rightEntity = rightObjects.GetItem(leftEntity.Owner, leftEntity.Name);
                        }

                        // rightEntity is null when there is no right collection or no trigger with
                        // that owner and name, and the pair is then left-only. A right trigger
                        // that was found must also pass CreatePair.
                        if (rightEntity == null || (rightEntity != null && CreatePair(rightEntity, compareOptions))) //we don't have a right, so we don't have a problem yet OR we have a right and we can create it
                        {
                            newPair = new EntityPair(leftEntity, rightEntity);
                            newPair.SchemaParent = this.SchemaParent;
                            entityPairs.Add(newPair);
                        }
                    }
                }
            }

            //now process right collection
            if (rightObjects != null)
            {
                foreach (Trigger rightEntity1 in rightObjects) //if leftObjects == null, then all of our right ones are not matched, otherwise..we found ourselves in loop above
                {
                    // Right triggers that fail CreatePair are dropped before the Contains test is
                    // made.
                    if (CreatePair(rightEntity1, compareOptions))
                    {
                        if (leftObjects == null)
                        {
                            newPair = new EntityPair(null, rightEntity1);
                            newPair.SchemaParent = this.SchemaParent;
                            entityPairs.Add(newPair);
                        }
                        else if (!leftObjects.Contains(rightEntity1))
                        {
                            newPair = new EntityPair(null, rightEntity1);
                            newPair.SchemaParent = this.SchemaParent;
                            entityPairs.Add(newPair);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the tables and creates the empty collections, passing ObjectType.Table to
        /// the base. No matching happens until InitComparableObjects is called.
        /// </summary>
        public TablePair(Table leftTable, Table rightTable) : base(ObjectType.Table)
		{
            _leftEntity = leftTable;
			_rightEntity = rightTable;
			Init();
		}

        public Table LeftEntity
		{
			get
			{
				return _leftEntity;
			}
			// Replacing the table does not rebuild the child pairs. They still reflect the tables
			// that were present when InitComparableObjects ran.
			set
			{
				_leftEntity = value;
			}
		}

		public Table RightEntity
		{
			get
			{
				return _rightEntity;
			}
			// Same as for LeftEntity: the child pairs are not rebuilt on assignment.
			set
			{
				_rightEntity = value;
			}
		}

		public EntityPair PrimaryKeyPair
		{
			get
			{
				return _primaryKeyPair;
			}
		}

		/// <summary>
		/// Empty until InitComparableObjects runs. After that it always holds the column pairs,
		/// because columns are compared regardless of the masks.
		/// </summary>
		public EntityPairCollection ColumnPairs
		{
			get
			{
				return _columnPairs;
			}
		}

		public EntityPairCollection UniqueConstraintPairs
		{
			get
			{
				return _uniqueKeyPairs;
			}
		}

        public EntityPairCollection IndexPairs
        {
            get
            {
                return _indexPairs;
            }
        }

        public EntityPairCollection XmlIndexPairs
		{
			get
			{
				return _xmlIndexPairs;
			}
		}

        public EntityPairCollection SpatialIndexPairs
		{
			get
			{
				return _spatialIndexPairs;
			}
		}

		public EntityPairCollection ForeignKeyPairs
		{
			get
			{
				return _foreignKeyPairs;
			}
		}

		public EntityPairCollection CheckConstraintPairs
		{
			get
			{
				return _checkPairs;
			}
		}

		public EntityPairCollection DefaultConstraintPairs
		{
			get
			{
				return _defaultPairs;
			}
		}

		public EntityPairCollection TriggerPairs
		{
			get
			{
				return _triggerPairs;
			}
		}

        public EntityPairCollection ExtendedPropertyPairs
        {
            get
            {
                return _extendedPropertyPairs;
            }
        }

        public FullTextIndexPair FullTextIndexPair
        {
            get
            {
                return _ftIndexPair;
            }
        }

        /// <summary>
        /// Internal and hidden from editors; both script methods read the permission pairs through
        /// it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal EntityPairCollection PermissionPairs
        {
            get
            {
                return _permissionPairs;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public EntityPairCollection DefaultBoundColumnPairs
        {
            get
            {
                return _defaultBoundPairs;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public EntityPairCollection RuleBoundColumnPairs
        {
            get
            {
                return _ruleBoundPairs;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal EntityPairCollection SchemaBoundPairs
        {
            get
            {
                return this._schemaBoundPairs;
            }
        }

        /// <summary>
        /// Fills the pair collections for one comparison. compareObjects and compareOptions are bit
        /// masks, and single bits switch each kind on. The two booleans further gate XML and
        /// spatial indexes inside the index branch. Column pairs and schema-bound pairs are built
        /// whatever the masks say. SchemaParent and its FileGroupMappingSchema must be set before
        /// the call when primary keys, unique constraints or indexes are compared.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		internal void InitComparableObjects(long compareObjects, long compareOptions, bool compareSql2005OrHigher, bool compareSql2008)
		{
            Table leftEntity;
            Table rightEntity;
			try
			{
                leftEntity = _leftEntity;
                rightEntity = _rightEntity;

				// A missing table is passed as a null collection, so its columns all come out as
				// one-sided pairs from the other table.
				InitDependantObjects(leftEntity == null ? null : leftEntity.Columns,
					rightEntity == null ? null : rightEntity.Columns, this._columnPairs); //always do this one...it's the one the table is based on

                if ((compareObjects & 16384L) != 0) //do it
                {
                    if (leftEntity != null && rightEntity != null)
                    {
                        this._primaryKeyPair = new EntityPair(leftEntity.PrimaryKey, rightEntity.PrimaryKey);
                        // Each primary-key comparison is also registered with the file-group
                        // mapping. A table without a key passes a null PrimaryKey through
                        // unchanged.
                        SchemaParent.FileGroupMappingSchema.AddMapping(leftEntity.PrimaryKey, rightEntity.PrimaryKey);
                    }
                    else if (leftEntity != null)
                    {
                        this._primaryKeyPair = new EntityPair(leftEntity.PrimaryKey, null);
                        SchemaParent.FileGroupMappingSchema.AddMapping(leftEntity.PrimaryKey, null);
                    }
                    else if (rightEntity != null)
                    {
                        this._primaryKeyPair = new EntityPair(null, rightEntity.PrimaryKey);
                        SchemaParent.FileGroupMappingSchema.AddMapping(null, rightEntity.PrimaryKey);
                    }
                    this._primaryKeyPair.SchemaParent = this.SchemaParent;

                    // Both tables present but neither with a primary key leaves a pair of two
                    // nulls. It is dropped so that PrimaryKeyPair reads null and the scripts skip
                    // it.
                    if (this._primaryKeyPair.LeftEntity == null && this._primaryKeyPair.RightEntity == null)
                    {
                        this._primaryKeyPair = null;
                    }
                }

                if ((compareObjects & 32768L) != 0) //do it
                {
                    InitDependantObjects(leftEntity == null ? null : leftEntity.UniqueConstraints,
                        rightEntity == null ? null : rightEntity.UniqueConstraints, this._uniqueKeyPairs);
                    // Every unique-constraint pair, one-sided ones included, is registered with
                    // the file-group mapping. Casting a null side yields null, so the mapping
                    // receives null for the missing side.
                    if (this._uniqueKeyPairs != null)
                    {
                        foreach (EntityPair pair in this._uniqueKeyPairs)
                        {
                            SchemaParent.FileGroupMappingSchema.AddMapping((UniqueConstraint)pair.LeftEntity, (UniqueConstraint)pair.RightEntity);
                        }
                    }
                }

                if ((compareObjects & 8192L) != 0) //do it
                {
                    InitDependantObjects(leftEntity == null ? null : leftEntity.Indexes,
                        rightEntity == null ? null : rightEntity.Indexes, this._indexPairs);
                    if (this._indexPairs != null)
                    {
                        // Index pairs are registered the same way. XML and spatial index pairs
                        // below are not registered with the mapping.
                        foreach (EntityPair pair in this._indexPairs)
                        {
                            SchemaParent.FileGroupMappingSchema.AddMapping((Index)pair.LeftEntity, (Index)pair.RightEntity);
                        }
                    }
                    // XML and spatial indexes are compared only when regular indexes are, and each
                    // also needs its own boolean. With the index bit clear, both are skipped
                    // whatever the booleans say.
                    if (compareSql2005OrHigher) //do it
                    {
                        InitDependantObjects(leftEntity == null ? null : leftEntity.XmlIndexes,
                            rightEntity == null ? null : rightEntity.XmlIndexes,
                            this._xmlIndexPairs);
                    }

                    if (compareSql2008) //do it
                    {
                        InitDependantObjects(leftEntity == null ? null : leftEntity.SpatialIndexes,
                            rightEntity == null ? null : rightEntity.SpatialIndexes,
                            this._spatialIndexPairs);
                    }
				}
				
				if ((compareObjects & 65536L) != 0) //do it
				{
                    InitDependantObjects(leftEntity == null ? null : leftEntity.ForeignKeys,
						rightEntity == null ? null : rightEntity.ForeignKeys, this._foreignKeyPairs);
				}

                if ((compareObjects & 2048L) != 0) //do it
				{
                    InitDependantObjects(leftEntity == null ? null : leftEntity.CheckConstraints,
						rightEntity == null ? null : rightEntity.CheckConstraints, this._checkPairs);
				}

                if ((compareObjects & 1024L) != 0) //do it
                {

                    // Default constraints go through InitDefaultConstraints, which also takes
                    // compareOptions so it can set DefComparer on every constraint before pairing.
                    InitDefaultConstraints(leftEntity == null ? null : leftEntity.DefaultConstraints,
                        rightEntity == null ? null : rightEntity.DefaultConstraints, this._defaultPairs, compareOptions);
                }

                if ((compareObjects & 262144L) != 0) //do it
				{
                    // compareOptions is passed so that CreatePair can decide about encrypted
                    // triggers on each side.
                    InitTriggers(leftEntity == null ? null : leftEntity.Triggers,
                        rightEntity == null ? null : rightEntity.Triggers, this._triggerPairs, compareOptions);
				}

                // Default-bound and rule-bound columns are gated by bits of compareOptions, not of
                // compareObjects like the other kinds.
                if ((compareOptions & 4096L) != 0) //do it
				{
                    InitDependantObjects(leftEntity == null ? null : leftEntity.DefaultBoundToColumns,
						rightEntity == null ? null : rightEntity.DefaultBoundToColumns, this._defaultBoundPairs);
				}

                if ((compareOptions & 256L) != 0) //do it
				{
                    InitDependantObjects(leftEntity == null ? null : leftEntity.RuleBoundToColumns,
						rightEntity == null ? null : rightEntity.RuleBoundToColumns, this._ruleBoundPairs);
				}

                // Runs on every call, with no mask bit.
                InitSchemaBound();

                if ((compareObjects & 4194304L) != 0) //do it
                {
                    // Extended properties are gathered after the dependants above but do not read
                    // their pair collections. InitExtendedProperties matches the children again
                    // directly from the tables.
                    InitExtendedProperties();
                }

                if ((compareObjects & 9007199254740992L) != 0)
                {
                    // Full-text index pairing comes last and does not depend on any other kind.
                    InitFullTextIndexes();
                }
			}
			catch (Exception e)
			{
				// Any failure, including one raised inside a nested pairing call, is rethrown as a
				// SchemaDataException built from the key errSCTablePairInit and the caught
				// exception.
				SchemaDataException ex = new SchemaDataException("errSCTablePairInit", e);
				throw ex;
			}
		}

        /// <summary>
        /// Reports whether the two column collections share at least one column, as judged by
        /// rightColumns.Contains. It stops at the first shared column. It returns false when either
        /// collection is null or the left one is empty. For example, left {Id, Name} and right
        /// {Name, Code} return true on Name.
        /// </summary>
        internal static bool HaveMatchingColumns(ColumnCollection leftColumns, ColumnCollection rightColumns)
        {
            if (leftColumns == null || rightColumns == null)
            {
                return false;
            }
            
            foreach (Column leftColumn in leftColumns)
            {
                if (rightColumns.Contains(leftColumn))
                {
                    return true;
                }
            }
            return false;
        }

        //************** Generate T-SQL Sync strings
		public override string GetLeftAsRightScript()
		{
            // Concatenates, in a fixed order, the LeftAsRightDrop and LeftAsRightAdd text of this
            // pair and of every child pair into one string. The child pairs decide what, if
            // anything, each piece contains.
            StringBuilder sbScript = new StringBuilder();

            // An Equal relation returns an empty string at once, so no description, header or
            // footer is written either.
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return String.Empty;
            }

            // Without a schemaParent the script carries only the object text, with no description,
            // header or footer.
            if (this.schemaParent != null)
            {
                sbScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, this._leftEntity, this._rightEntity, FirstDbCtx.Left));

                // The same SchemaOptions bit controls this header and the footer at the end, so
                // the two are always written together.
                if ((schemaParent.SchemaOptions & 67108864L) != 0)
                {
                    sbScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, FirstDbCtx.Left));
                    sbScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, FirstDbCtx.Left));
                }
            }

            // Permission pairs are read once through the internal property and reused for both the
            // drop and the add phase.
            EntityPairCollection tempPairs = this.PermissionPairs;

            //our order of issuance of objects is: drop / add in
            if (this._ftIndexPair != null)
            {
                // The drop phase runs in this order: full-text index, extended properties,
                // permissions, foreign keys, unique constraints, XML indexes, spatial indexes,
                // indexes, primary key, rule-bound and default-bound columns, triggers, default
                // constraints, check constraints, then columns.
                sbScript.Append(_ftIndexPair.LeftAsRightDrop);
            }
            
            //this drops all extended properties associated with dependant objects, and if there is a drop / add for a dependant object, we still want the properties in place
            if (this._extendedPropertyPairs != null)
            {
                foreach (EntityPair pair in this._extendedPropertyPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            //this drops all permissions associated with dependant objects, and if there is a drop / add for a dependant object, we still want this permissions in place
            if (tempPairs != null)
            {
                foreach (EntityPair pair in tempPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            // Foreign keys are dropped before unique constraints, indexes and the primary key. In
            // the add phase they are re-added after all three.
            if (this._foreignKeyPairs != null)
            {
                foreach (EntityPair pair in this._foreignKeyPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            if (this._uniqueKeyPairs != null)
            {
                foreach (EntityPair pair in this._uniqueKeyPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }
            
            if (this._xmlIndexPairs != null)
            {
                foreach (EntityPair pair in this._xmlIndexPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            if (this._spatialIndexPairs != null)
            {
                foreach (EntityPair pair in this._spatialIndexPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            if (this._indexPairs != null)
            {
                foreach (EntityPair pair in this._indexPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            if (this._primaryKeyPair != null)
            {
                sbScript.Append(this._primaryKeyPair.LeftAsRightDrop);
            }

            if (this._ruleBoundPairs != null)
            {
                foreach (EntityPair pair in this._ruleBoundPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            if (this._defaultBoundPairs != null)
            {
                foreach (EntityPair pair in this._defaultBoundPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            if (this._triggerPairs != null)
            {
                foreach (EntityPair pair in this._triggerPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            if (this._defaultPairs != null)
            {
                foreach (EntityPair pair in this._defaultPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            if (this._checkPairs != null)
            {
                foreach (EntityPair pair in this._checkPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            //this always is here outside of idependant objects check, because the column object can be synced individually

            if (this._columnPairs != null)
            {
                foreach (EntityPair pair in this._columnPairs)
                {
                    sbScript.Append(pair.LeftAsRightDrop);
                }
            }

            // The table pair's own drop and add text, inherited from the base class, sits between
            // the children's drops and their adds.
            sbScript.Append(this.LeftAsRightDrop);
            sbScript.Append(this.LeftAsRightAdd);

            // The add phase runs the drop order backwards, from columns first to the full-text
            // index last. The only exception is that XML indexes still come before spatial
            // indexes, as they do in the drop phase.
            if (this._columnPairs != null)
            {
                foreach (EntityPair pair in this._columnPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._checkPairs != null)
            {
                foreach (EntityPair pair in this._checkPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._defaultPairs != null)
            {
                foreach (EntityPair pair in this._defaultPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._triggerPairs != null)
            {
                foreach (EntityPair pair in this._triggerPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._defaultBoundPairs != null)
            {
                foreach (EntityPair pair in this._defaultBoundPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._ruleBoundPairs != null)
            {
                foreach (EntityPair pair in this._ruleBoundPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            // The primary key comes back before indexes, unique constraints and foreign keys.
            if (this._primaryKeyPair != null)
            {
                sbScript.Append(this._primaryKeyPair.LeftAsRightAdd);
            }

            if (this._indexPairs != null)
            {
                foreach (EntityPair pair in this._indexPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._xmlIndexPairs != null)
            {
                foreach (EntityPair pair in this._xmlIndexPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._spatialIndexPairs != null)
            {
                foreach (EntityPair pair in this._spatialIndexPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._uniqueKeyPairs != null)
            {
                foreach (EntityPair pair in this._uniqueKeyPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._foreignKeyPairs != null)
            {
                foreach (EntityPair pair in this._foreignKeyPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            // Permissions and extended properties, which were dropped first, are restored near the
            // end, after the objects they belong to.
            if (tempPairs != null)
            {
                foreach (EntityPair pair in tempPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._extendedPropertyPairs != null)
            {
                foreach (EntityPair pair in this._extendedPropertyPairs)
                {
                    sbScript.Append(pair.LeftAsRightAdd);
                }
            }

            if (this._ftIndexPair != null)
            {
                sbScript.Append(this._ftIndexPair.LeftAsRightAdd);
            }

            // The footer and the closing text are written only when the header was, under the same
            // SchemaOptions bit.
            if (schemaParent != null)
            {
                if ((schemaParent.SchemaOptions & 67108864L) != 0)
                {
                    sbScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, FirstDbCtx.Left) + mibeDexSyncSetting.SyncScriptVeryEnd());
                }
            }

            return sbScript.ToString();
		}

		public override string GetRightAsLeftScript()
		{
            // Mirror of GetLeftAsRightScript, using the RightAsLeft text of every pair and
            // FirstDbCtx.Right for the helpers. The drop and add orders are identical in both
            // methods, so changing the order in one means changing it in the other to keep them in
            // step.
            StringBuilder sbScript = new StringBuilder();

            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return String.Empty;
            }

            if (this.schemaParent != null)
            {
                // The description receives both tables in the same argument order as in the
                // left-as-right script; only the direction value differs.
                sbScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, this._leftEntity, this._rightEntity, FirstDbCtx.Right));

                if ((schemaParent.SchemaOptions & 67108864L) != 0)
                {
                    sbScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, FirstDbCtx.Right));
                    sbScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, FirstDbCtx.Right));
                }
            }

            EntityPairCollection tempPairs = this.PermissionPairs;

            //our order of issuance of objects is: drop / add in
            if (this._ftIndexPair != null)
            {
                sbScript.Append(_ftIndexPair.RightAsLeftDrop);
            }

            //this drops all extended properties associated with dependant objects, and if there is a drop / add for a dependant object, we still want the properties in place
            if (this._extendedPropertyPairs != null)
            {
                foreach (EntityPair pair in this._extendedPropertyPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            //this drops all permissions associated with dependant objects, and if there is a drop / add for a dependant object, we still want this permissions in place
            if (tempPairs != null)
            {
                foreach (EntityPair pair in tempPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            if (this._foreignKeyPairs != null)
            {
                foreach (EntityPair pair in this._foreignKeyPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            if (this._uniqueKeyPairs != null)
            {
                foreach (EntityPair pair in this._uniqueKeyPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            if (this._xmlIndexPairs != null)
            {
                foreach (EntityPair pair in this._xmlIndexPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            if (this._spatialIndexPairs != null)
            {
                foreach (EntityPair pair in this._spatialIndexPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            if (this._indexPairs != null)
            {
                foreach (EntityPair pair in this._indexPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            if (this._primaryKeyPair != null)
            {
                sbScript.Append(this._primaryKeyPair.RightAsLeftDrop);
            }

            if (this._ruleBoundPairs != null)
            {
                foreach (EntityPair pair in this._ruleBoundPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            if (this._defaultBoundPairs != null)
            {
                foreach (EntityPair pair in this._defaultBoundPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            if (this._triggerPairs != null)
            {
                foreach (EntityPair pair in this._triggerPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }
            
            if (this._defaultPairs != null)
            {
                foreach (EntityPair pair in this._defaultPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            if (this._checkPairs != null)
            {
                foreach (EntityPair pair in this._checkPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            //this always is here outside of idependant objects check, because the column object can be synced individually

            if (this._columnPairs != null)
            {
                foreach (EntityPair pair in this._columnPairs)
                {
                    sbScript.Append(pair.RightAsLeftDrop);
                }
            }

            // As in the left-as-right script, the table's own drop and add sit between the
            // children's drops and their adds.
            sbScript.Append(this.RightAsLeftDrop);
            sbScript.Append(this.RightAsLeftAdd);

            if (this._columnPairs != null)
            {
                foreach (EntityPair pair in this._columnPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._checkPairs != null)
            {
                foreach (EntityPair pair in this._checkPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._defaultPairs != null)
            {
                foreach (EntityPair pair in this._defaultPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._triggerPairs != null)
            {
                foreach (EntityPair pair in this._triggerPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._defaultBoundPairs != null)
            {
                foreach (EntityPair pair in this._defaultBoundPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._ruleBoundPairs != null)
            {
                foreach (EntityPair pair in this._ruleBoundPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._primaryKeyPair != null)
            {
                sbScript.Append(this._primaryKeyPair.RightAsLeftAdd);
            }

            if (this._indexPairs != null)
            {
                foreach (EntityPair pair in this._indexPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._xmlIndexPairs != null)
            {
                foreach (EntityPair pair in this._xmlIndexPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._spatialIndexPairs != null)
            {
                foreach (EntityPair pair in this._spatialIndexPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._uniqueKeyPairs != null)
            {
                foreach (EntityPair pair in this._uniqueKeyPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._foreignKeyPairs != null)
            {
                foreach (EntityPair pair in this._foreignKeyPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (tempPairs != null)
            {
                foreach (EntityPair pair in tempPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._extendedPropertyPairs != null)
            {
                foreach (EntityPair pair in this._extendedPropertyPairs)
                {
                    sbScript.Append(pair.RightAsLeftAdd);
                }
            }

            if (this._ftIndexPair != null)
            {
                sbScript.Append(this._ftIndexPair.RightAsLeftAdd);
            }

            if (schemaParent != null)
            {
                if ((schemaParent.SchemaOptions & 67108864L) != 0)
                {
                    sbScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, FirstDbCtx.Right) + mibeDexSyncSetting.SyncScriptVeryEnd());
                }
            }

            return sbScript.ToString();
        }

        /// <summary>
        /// Equality is CompareTo returning 0, so it depends only on the two stored tables.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			return this.CompareTo(obj) == 0;
		}

        /// <summary>
        /// Any exception, including the InvalidCastException for an object that is not a TablePair,
        /// yields 1, so such objects never compare equal. A null argument casts to a null TablePair
        /// and also yields 1.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj) 
		{
			try
			{
				return this.CompareTo((TablePair)obj);
			}
			catch (Exception)
			{
				return 1;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(TablePair cPair)
		{
			// A null pair always gives 1.
			if (cPair == null)
			{
				return 1;
			}
			else
			{
                // The order comes from EntityPairComparer<Table> over both sides of each pair;
                // child pairs play no part.
                return EntityPairComparer<Table>.Compare(this._leftEntity, this._rightEntity, cPair.LeftEntity, cPair.RightEntity);
			}
		}

        /// <summary>
        /// Marks this table pair as not included. When excludeChildren is true it also sets
        /// IncludeInSynchronization to false on the primary key, unique, check, default, foreign
        /// key, index, XML index, spatial index, trigger, extended-property, full-text and
        /// bound-column pairs. Column, permission and schema-bound pairs are left unchanged, and
        /// nothing here sets any flag back to true.
        /// </summary>
        public void Exclude(bool excludeChildren)
        {
            this.included = false;

            // With excludeChildren false, only the table pair's own flag changes and every child
            // pair keeps its setting.
            if (!excludeChildren)
            {
                return;
            }

            if (this._primaryKeyPair != null)
            {
                this._primaryKeyPair.IncludeInSynchronization = false;
            }

            if (this._uniqueKeyPairs != null)
            {
                foreach (EntityPair pair in this._uniqueKeyPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._checkPairs != null)
            {
                foreach (EntityPair pair in this._checkPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._defaultPairs != null)
            {
                foreach (EntityPair pair in this._defaultPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._foreignKeyPairs != null)
            {
                foreach (EntityPair pair in this._foreignKeyPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._indexPairs != null)
            {
                foreach (EntityPair pair in this._indexPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._xmlIndexPairs != null)
            {
                foreach (EntityPair pair in this._xmlIndexPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._spatialIndexPairs != null)
            {
                foreach (EntityPair pair in this._spatialIndexPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._triggerPairs != null)
            {
                foreach (EntityPair pair in this._triggerPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._extendedPropertyPairs != null)
            {
                foreach (EntityPair pair in this._extendedPropertyPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._ftIndexPair != null)
            {
                this._ftIndexPair.IncludeInSynchronization = false;
            }

            if (this._defaultBoundPairs != null)
            {
                foreach (EntityPair pair in this._defaultBoundPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }

            if (this._ruleBoundPairs != null)
            {
                foreach (EntityPair pair in this._ruleBoundPairs)
                {
                    pair.IncludeInSynchronization = false;
                }
            }
        }

        /// <summary>
        /// The display name is taken from GetName over both stored tables.
        /// </summary>
        public override string ToString() 
        {
            return GetName(this._leftEntity, this._rightEntity);
        }
	}
}
