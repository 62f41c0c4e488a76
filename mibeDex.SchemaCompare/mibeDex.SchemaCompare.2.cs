using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    #region EntityPairBaseCollection-derived Collections

    #region SchemaPairEnumerator

    /// <summary>
    /// The EntityPairEnumerator class implements the System.Collections.IEnumerator interface 
    /// to support foreach calls in the Schema Comparison objects.
    /// </summary>
    public class SchemaPairEnumerator : System.Collections.IEnumerator
    {
        private int _position;
        private SchemaPairCollection _schemaPairs;
        public SchemaPairEnumerator(SchemaPairCollection schemaPairs)
        {
            _schemaPairs = schemaPairs;
            _position = -1;
        }

        public void Reset()
        {
            _position = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return (_schemaPairs[_position]);
            }
        }

        /// <summary>
        /// Get the current object.
        /// </summary>
        public SchemaPair Current
        {
            get
            {
                return (_schemaPairs[_position]);
            }
        }

        /// <summary>
        /// Move to the next element in the collection.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // The position only advances while a next element exists, so Current is valid only
            // after MoveNext has returned true. Before the first MoveNext the position is -1 and
            // reading Current throws.
            if (_position < _schemaPairs.Count - 1)
            {
                _position++;
                return (true);
            }
            else
            {
                return (false);
            }
        }
    }
    #endregion

    #region SchemaPairCollection
    /// <summary>
    /// The SchemaEntityPair class holds Schema objects for Comparison.
    /// </summary>
    public class SchemaPairCollection : EntityPairBaseCollection
    {
        private object BinarySearch(SchemaPair searchEntity)
        {
            if (searchEntity == null)
                return null;

            if (oElements == null)
                return null;

            // ArrayList.BinarySearch gives a valid result only if the elements are in CompareTo
            // order; pairs added in update mode are appended unsorted and can make this search
            // miss them.
            int idx = oElements.BinarySearch(searchEntity);
            if (idx >= 0)
                return oElements[idx];
            else
                return null;
        }

        private object RegularSearch(SchemaPair searchEntity)
        {
            object retval = null;

            if (searchEntity == null)
                return null;

            if (oElements == null)
                return null;

            foreach (SchemaPair sp in oElements)
            {
                if (sp.Equals(searchEntity))
                {
                    retval = sp;
                    break;
                }
            }

            return retval;
        }

        private object GetElement(SchemaPair entityPair)
        {
            if (bSorted)
                return BinarySearch(entityPair);
            else
                return RegularSearch(entityPair);
        }

        internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
        {
            DBObject foundObject;

            // With a null includedObjects every pair is excluded; otherwise a pair is included
            // only when its left entity, or, if the left is missing, its right entity, is found by
            // owner, name and type.
            foreach (SchemaPair sPair in oElements)
            {
                if (includedObjects == null)
                {
                    sPair.IncludeInSynchronization = false;
                }
                else
                {
                    foundObject = null;

                    // The left entity takes priority; the right entity is looked up only when the
                    // left is null, so a left entity that is absent from the list excludes the
                    // pair even if the right one is listed.
                    if (sPair.LeftEntity != null)
                        foundObject = (DBObject)(includedObjects.GetItem(sPair.LeftEntity.Owner, sPair.LeftEntity.Name, sPair.LeftEntity.SqlObjectType));
                    else if (sPair.RightEntity != null)
                        foundObject = (DBObject)(includedObjects.GetItem(sPair.RightEntity.Owner, sPair.RightEntity.Name, sPair.RightEntity.SqlObjectType));

                        if (foundObject == null)
                        {
                            sPair.IncludeInSynchronization = false;
                        }
                        else
                        {
                            sPair.IncludeInSynchronization = true;
                        }
                }

                // Extended property pairs follow the flag just set on the parent, so this cascade
                // must come after the include decision.
                if (cascadeToChildren)
                {
                    mibeDexCollectionHelper.FlagCollectionPairs(sPair.ExtendedPropertyPairs, sPair.IncludeInSynchronization);
                }
            }
        }

        internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
        {
            foreach (SchemaPair sPair in oElements)
            {
                // ObjectRelation is treated as bit flags; a pair is included when any of its bits
                // is set in includeRelationTypes, and a mask of 0 excludes everything.
                if (((int)sPair.ObjectRelation & includeRelationTypes) != 0)
                {
                    sPair.IncludeInSynchronization = true;
                }
                else
                {
                    sPair.IncludeInSynchronization = false;
                }

                // When cascading, child extended properties are filtered by the same relation mask
                // rather than copying the parent's flag, unlike the DBObjectCollection overload.
                if (cascadeToChildren && sPair.ExtendedPropertyPairs != null)
                {
                    sPair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
                }
            }
        }

        #region Constructors

        /// <summary>
        /// Constructor sets the collection to unsorted by default.
        /// </summary>
        public SchemaPairCollection()
        {

        }

        /// <summary>
        /// Constructor lets user specify if the collection is sorted.
        /// </summary>
        /// <param name="sortCollection"></param>
        public SchemaPairCollection(bool sortCollection)
            : base(sortCollection)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// The indexer returns the item in the list in the specified index position.
        /// This makes it possible to access the list programmatically.
        /// </summary>
        public SchemaPair this[int idx]
        {
            get
            {
                // Indexes at or past Count return null instead of throwing, but a negative index
                // still reaches the ArrayList and throws.
                if (idx >= oElements.Count)
                    return null;
                else
                    return (SchemaPair)oElements[idx];
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Checks if the collection contains the entity pair.  
        /// Uses a b-search if the pairs are sorted.
        /// </summary>
        /// <param name="schemaPair">Type of SchemaPair got compare.</param>        
        public bool Contains(SchemaPair schemaPair)
        {
            return (GetElement(schemaPair) != null ? true : false);
        }

        /// <summary>
        /// Checks if the collection contains the entity definition in either the left or the right side of the pair.
        /// Uses a b-search if the pairs are sorted.
        /// </summary>
        /// <param name="schema">Kind of entity to search for in the Left or Right side of the entity.</param>
        public bool Contains(Schema schema)
        {
            return (GetItem(schema) != null ? true : false);
        }

        /// <summary>
        /// Allows user to search for an entity pair by name.
        /// </summary>
        /// <param name="name">The name of the schema.</param>
        public SchemaPair GetItem(String owner, String name)
        {
            // A null or empty name returns null without searching; a null owner is passed on to
            // the Schema probe unchanged.
            if (name == null || name == String.Empty)
                return null;
            else
                return GetItem(new Schema(owner, name));
        }

        /// <summary>
        /// Allows user to search for an entity pair by entity.
        /// </summary>
        /// <param name="schema">The entity to search for on the left or right side of the pair.</param>
        public SchemaPair GetItem(Schema schema)
        {
            SchemaPair retVal = null;

            // Three probes are tried in order: both sides set, left only, then right only. A pair
            // is found only if it compares equal to one of these shapes, so a pair whose two sides
            // hold different entities of the same name may not match any probe.
            SchemaPair spPair = new SchemaPair(schema, schema);
            SchemaPair spLeft = new SchemaPair(schema, null);
            SchemaPair spRight = new SchemaPair(null, schema);

            retVal = (SchemaPair)GetElement(spPair);
            if (retVal == null)
                retVal = (SchemaPair)GetElement(spLeft);
            if (retVal == null)
                retVal = (SchemaPair)GetElement(spRight);

            return retVal;
        }

        /// <summary>
        /// Adds a pair to the collection
        /// </summary>
        /// <param name="schemaPair"></param>
        public int Add(SchemaPair schemaPair)
        {
            int idx = 0;
            int compVal;

            // An unsorted collection just appends and returns the new index from ArrayList.Add.
            if (!bSorted)
                return oElements.Add(schemaPair);

            // Speed add for update...
            // We just want to remember who we're updating for now
            if (bUpdateMode)
                return oElements.Add(schemaPair);

            // A linear scan finds the first element that sorts after the new pair; equal pairs go
            // after the existing ones, so inserts with equal keys keep their arrival order. Adding
            // n pairs costs O(n²) comparisons.
            foreach (SchemaPair spTmp in oElements)
            {
                compVal = spTmp.CompareTo(schemaPair);
                if (compVal > 0)
                {
                    // Incoming schema pair sorts before this one
                    break;
                }
                idx++;
            }

            // If no element sorts after the new pair, idx equals Count and Insert appends at the
            // end. Example: with keys A, C, E, adding D stops at E, so idx is 2.
            oElements.Insert(idx, schemaPair);
            return idx;
        }

        /// <summary>
        /// Remove the selected schema pair.
        /// </summary>
        /// <param name="schemaPair"></param>
        public void Remove(SchemaPair schemaPair)
        {
            oElements.Remove(schemaPair);
        }

        /// <summary>
        /// Gets an enumerator for the collection.
        /// </summary>
        /// <returns></returns>
        public SchemaPairEnumerator GetEnumerator()
        {
            return new SchemaPairEnumerator(this);
        }
        #endregion
    }
    #endregion

    #region PartitionFunctionPairEnumerator

    /// <summary>
    /// The EntityPairEnumerator class implements the System.Collections.IEnumerator interface 
    /// to support foreach calls in the Schema Comparison objects.
    /// </summary>
    public class PartitionFunctionPairEnumerator : System.Collections.IEnumerator
    {
        private int _position;
        private PartitionFunctionPairCollection _partitionFunctionPairs;

        public PartitionFunctionPairEnumerator(PartitionFunctionPairCollection partitionFunctionPairs)
        {
            _partitionFunctionPairs = partitionFunctionPairs;
            _position = -1;
        }

        public void Reset()
        {
            _position = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return (_partitionFunctionPairs[_position]);
            }
        }

        /// <summary>
        /// Get the current object.
        /// </summary>
        public PartitionFunctionPair Current
        {
            get
            {
                return (_partitionFunctionPairs[_position]);
            }
        }

        /// <summary>
        /// Move to the next element in the collection.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // Stops at Count - 1; the collection is read live, so changes to it during enumeration
            // are not detected.
            if (_position < _partitionFunctionPairs.Count - 1)
            {
                _position++;
                return (true);
            }
            else
            {
                return (false);
            }
        }
    }
    #endregion

    #region PartitionFunctionPairCollection
    /// <summary>
    /// The PartitionFunctionEntityPair class holds PartitionFunction objects for Comparison.
    /// </summary>
    public class PartitionFunctionPairCollection : EntityPairBaseCollection
    {
        private object BinarySearch(PartitionFunctionPair searchEntity)
        {
            if (searchEntity == null)
                return null;

            if (oElements == null)
                return null;

            // The binary search assumes CompareTo order; pairs appended while in update mode can
            // break that order.
            int idx = oElements.BinarySearch(searchEntity);
            if (idx >= 0)
                return oElements[idx];
            else
                return null;
        }

        private object RegularSearch(PartitionFunctionPair searchEntity)
        {
            object retval = null;

            if (searchEntity == null)
                return null;

            if (oElements == null)
                return null;

            foreach (PartitionFunctionPair pfp in oElements)
            {
                if (pfp.Equals(searchEntity))
                {
                    retval = pfp;
                    break;
                }
            }

            return retval;
        }

        private object GetElement(PartitionFunctionPair entityPair)
        {
            if (bSorted)
                return BinarySearch(entityPair);
            else
                return RegularSearch(entityPair);
        }

        internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
        {
            DBObject foundObject;

            // A null includedObjects clears every flag; otherwise the left entity is looked up
            // first and the right only when the left is null.
            foreach (PartitionFunctionPair pfPair in oElements)
            {
                if (includedObjects == null)
                {
                    pfPair.IncludeInSynchronization = false;
                }
                else
                {
                    foundObject = null;

                    if (pfPair.LeftEntity != null)
                        foundObject = (DBObject)(includedObjects.GetItem(pfPair.LeftEntity.Owner, pfPair.LeftEntity.Name, pfPair.LeftEntity.SqlObjectType));
                    else if (pfPair.RightEntity != null)
                        foundObject = (DBObject)(includedObjects.GetItem(pfPair.RightEntity.Owner, pfPair.RightEntity.Name, pfPair.RightEntity.SqlObjectType));

                    if (foundObject == null)
                    {
                        pfPair.IncludeInSynchronization = false;
                    }
                    else
                    {
                        pfPair.IncludeInSynchronization = true;
                    }
                }

                // Child extended property pairs take the parent's final flag, so this must run
                // after it is set.
                if (cascadeToChildren)
                {
                    mibeDexCollectionHelper.FlagCollectionPairs(pfPair.ExtendedPropertyPairs, pfPair.IncludeInSynchronization);
                }
            }
        }

        internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
        {
            foreach (PartitionFunctionPair pfp in oElements)
            {
                // A pair is included when its relation shares any bit with the mask.
                if (((int)pfp.ObjectRelation & includeRelationTypes) != 0)
                {
                    pfp.IncludeInSynchronization = true;
                }
                else
                {
                    pfp.IncludeInSynchronization = false;
                }

                if (cascadeToChildren && pfp.ExtendedPropertyPairs != null)
                {
                    pfp.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
                }
            }
        }

        #region Constructors

        /// <summary>
        /// Constructor sets the collection to unsorted by default.
        /// </summary>
        public PartitionFunctionPairCollection()
        {
        }

        /// <summary>
        /// Constructor lets user specify if the collection is sorted.
        /// </summary>
        /// <param name="sortCollection"></param>
        public PartitionFunctionPairCollection(bool sortCollection)
            : base(sortCollection)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// The indexer returns the item in the list in the specified index position.
        /// This makes it possible to access the list programmatically.
        /// </summary>
        public PartitionFunctionPair this[int idx]
        {
            get
            {
                if (idx >= oElements.Count)
                    return null;
                else
                    return (PartitionFunctionPair)oElements[idx];
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Checks if the collection contains the entity pair.  
        /// Uses a b-search if the pairs are sorted.
        /// </summary>
        /// <param name="partitionFunctionPair">Type of PartitionFunctionPair got compare.</param>        
        public bool Contains(PartitionFunctionPair partitionFunctionPair)
        {
            return (GetElement(partitionFunctionPair) != null ? true : false);
        }

        /// <summary>
        /// Checks if the collection contains the entity definition in either the left or the right side of the pair.
        /// Uses a b-search if the pairs are sorted.
        /// </summary>
        /// <param name="partitionFunction">Kind of entity to search for in the Left or Right side of the entity.</param>
        public bool Contains(PartitionFunction partitionFunction)
        {
            return (GetItem(partitionFunction) != null ? true : false);
        }

        /// <summary>
        /// Allows user to search for an entity pair by name.
        /// </summary>
        /// <param name="name">The name of the partitionFunction.</param>
        public PartitionFunctionPair GetItem(String name)
        {
            // A null or empty name short-circuits to null.
            if (name == null || name == String.Empty)
                return null;
            else
                return GetItem(new PartitionFunction(name));
        }

        /// <summary>
        /// Allows user to search for an entity pair by entity.
        /// </summary>
        /// <param name="partitionFunction">The entity to search for on the left or right side of the pair.</param>
        public PartitionFunctionPair GetItem(PartitionFunction partitionFunction)
        {
            PartitionFunctionPair retVal = null;

            // Probes are tried as both sides, then left only, then right only; the first hit wins.
            PartitionFunctionPair pfPair = new PartitionFunctionPair(partitionFunction, partitionFunction);
            PartitionFunctionPair pfLeft = new PartitionFunctionPair(partitionFunction, null);
            PartitionFunctionPair pfRight = new PartitionFunctionPair(null, partitionFunction);

            retVal = (PartitionFunctionPair)GetElement(pfPair);
            if (retVal == null)
                retVal = (PartitionFunctionPair)GetElement(pfLeft);
            if (retVal == null)
                retVal = (PartitionFunctionPair)GetElement(pfRight);

            return retVal;
        }

        /// <summary>
        /// Adds a pair to the collection
        /// </summary>
        /// <param name="partitionFunctionPair"></param>
        public int Add(PartitionFunctionPair partitionFunctionPair)
        {
            int idx = 0;
            int compVal;

            if (!bSorted)
                return oElements.Add(partitionFunctionPair);
            
            // Speed add for update...
            // We just want to remember who we're updating for now
            if (bUpdateMode)
                return oElements.Add(partitionFunctionPair);

            // Scans for the first element greater than the new pair; ties go after existing equal
            // pairs, and reaching the end gives idx equal to Count, which makes Insert an append.
            foreach (PartitionFunctionPair pfTmp in oElements)
            {
                compVal = pfTmp.CompareTo(partitionFunctionPair);
                if (compVal > 0)
                {
                    // Incoming pair sorts before this one
                    break;
                }
                idx++;
            }

            oElements.Insert(idx, partitionFunctionPair);
            return idx;
        }

        /// <summary>
        /// Remove the selected partition function pair.
        /// </summary>
        /// <param name="partitionFunctionPair"></param>
        public void Remove(PartitionFunctionPair partitionFunctionPair)
        {
            oElements.Remove(partitionFunctionPair);
        }

        /// <summary>
        /// Gets an enumerator for the collection.
        /// </summary>
        /// <returns></returns>
        public PartitionFunctionPairEnumerator GetEnumerator()
        {
            return new PartitionFunctionPairEnumerator(this);
        }
        #endregion
    }
    #endregion

    #region DependableDictionary

    internal class DependableDictionary:             
        System.Collections.ObjectModel.KeyedCollection<Guid, EntityPairBase>
    {
        /// <summary>
        /// Pairs are keyed by their Id, so two pairs with the same Id cannot both be added.
        /// </summary>
        protected override Guid GetKeyForItem(EntityPairBase item)
        {
            return item.Id;
        }
    } 
    #endregion
    #region DatabaseTriggerPairEnumerator

    /// <summary>
    /// The EntityPairEnumerator class implements the System.Collections.IEnumerator interface 
    /// to support foreach calls in the Schema Comparison objects.
    /// </summary>
    public class DatabaseTriggerPairEnumerator : System.Collections.IEnumerator
    {
        private int _position;
        private DatabaseTriggerPairCollection _databaseTriggerPairs;
        public DatabaseTriggerPairEnumerator(DatabaseTriggerPairCollection databaseTriggerPairs)
        {
            _databaseTriggerPairs = databaseTriggerPairs;
            _position = -1;
        }

        public void Reset()
        {
            _position = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return (_databaseTriggerPairs[_position]);
            }
        }

        /// <summary>
        /// Get the current object.
        /// </summary>
        public DatabaseTriggerPair Current
        {
            get
            {
                return (_databaseTriggerPairs[_position]);
            }
        }

        /// <summary>
        /// Move to the next element in the collection.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // Advances only while another element exists; reading Current at position -1 throws.
            if (_position < _databaseTriggerPairs.Count - 1)
            {
                _position++;
                return (true);
            }
            else
            {
                return (false);
            }
        }
    }
    #endregion

    #region DatabaseTriggerPairCollection
    /// <summary>
    /// The DatabaseTriggerEntityPair class holds DatabaseTrigger objects for Comparison.
    /// </summary>
    public class DatabaseTriggerPairCollection : EntityPairBaseCollection
    {
        private object BinarySearch(DatabaseTriggerPair searchEntity)
        {
            if (searchEntity == null)
                return null;

            if (oElements == null)
                return null;

            // Correct only while oElements stays in CompareTo order; update-mode appends skip the
            // ordered insert.
            int idx = oElements.BinarySearch(searchEntity);
            if (idx >= 0)
                return oElements[idx];
            else
                return null;
        }

        private object RegularSearch(DatabaseTriggerPair searchEntity)
        {
            object retval = null;

            if (searchEntity == null)
                return null;

            if (oElements == null)
                return null;

            foreach (DatabaseTriggerPair dtp in oElements)
            {
                if (dtp.Equals(searchEntity))
                {
                    retval = dtp;
                    break;
                }
            }

            return retval;
        }

        private object GetElement(DatabaseTriggerPair entityPair)
        {
            if (bSorted)
                return BinarySearch(entityPair);
            else
                return RegularSearch(entityPair);
        }

        internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
        {
            DBObject foundObject;
            
            // With no inclusion list every trigger pair is excluded; otherwise inclusion depends
            // on finding the left entity, or the right one when there is no left.
            foreach (DatabaseTriggerPair dtPair in oElements)
            {
                if (includedObjects == null)
                {
                    dtPair.IncludeInSynchronization = false;
                }
                else
                {
                    foundObject = null;

                    if (dtPair.LeftEntity != null)
                        foundObject = (DBObject)(includedObjects.GetItem(dtPair.LeftEntity.Owner, dtPair.LeftEntity.Name, dtPair.LeftEntity.SqlObjectType));
                    else if (dtPair.RightEntity != null)
                        foundObject = (DBObject)(includedObjects.GetItem(dtPair.RightEntity.Owner, dtPair.RightEntity.Name, dtPair.RightEntity.SqlObjectType));

                    if (foundObject == null)
                    {
                        dtPair.IncludeInSynchronization = false;
                    }
                    else
                    {
                        dtPair.IncludeInSynchronization = true;
                    }
                }

                if (cascadeToChildren)
                {
                    mibeDexCollectionHelper.FlagCollectionPairs(dtPair.ExtendedPropertyPairs, dtPair.IncludeInSynchronization);
                }
            }
        }

        internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
        {
            foreach (DatabaseTriggerPair pair in oElements)
            {
                // Any shared bit between the pair's relation and the mask includes it; a mask of 0
                // includes nothing.
                if (((int)pair.ObjectRelation & includeRelationTypes) != 0)
                {
                    pair.IncludeInSynchronization = true;
                }
                else
                {
                    pair.IncludeInSynchronization = false;
                }

                if (cascadeToChildren && pair.ExtendedPropertyPairs != null)
                {
                    pair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
                }
            }
        }

        #region Constructors

        /// <summary>
        /// Constructor sets the collection to unsorted by default.
        /// </summary>
        public DatabaseTriggerPairCollection()
        {
        }

        /// <summary>
        /// Constructor lets user specify if the collection is sorted.
        /// </summary>
        /// <param name="sortCollection"></param>
        public DatabaseTriggerPairCollection(bool sortCollection)
            : base(sortCollection)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// The indexer returns the item in the list in the specified index position.
        /// This makes it possible to access the list programmatically.
        /// </summary>
        public DatabaseTriggerPair this[int idx]
        {
            get
            {
                if (idx >= oElements.Count)
                    return null;
                else
                    return (DatabaseTriggerPair)oElements[idx];
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Checks if the collection contains the entity pair.  
        /// Uses a b-search if the pairs are sorted.
        /// </summary>
        /// <param name="databaseTriggerPair">Type of DatabaseTriggerPair got compare.</param>        
        public bool Contains(DatabaseTriggerPair databaseTriggerPair)
        {
            return (GetElement(databaseTriggerPair) != null ? true : false);
        }

        /// <summary>
        /// Checks if the collection contains the entity definition in either the left or the right side of the pair.
        /// Uses a b-search if the pairs are sorted.
        /// </summary>
        /// <param name="databaseTrigger">Kind of entity to search for in the Left or Right side of the entity.</param>
        public bool Contains(DatabaseTrigger databaseTrigger)
        {
            return (GetItem(databaseTrigger) != null ? true : false);
        }

        /// <summary>
        /// Allows user to search for an entity pair by name.
        /// </summary>
        /// <param name="name">The name of the databaseTrigger.</param>
        public DatabaseTriggerPair GetItem(String name)
        {
            // A null or empty name returns null without building a probe.
            if (name == null || name == String.Empty)
                return null;
            else
                return GetItem(new DatabaseTrigger(name));
        }

        /// <summary>
        /// Allows user to search for an entity pair by entity.
        /// </summary>
        /// <param name="databaseTrigger">The entity to search for on the left or right side of the pair.</param>
        public DatabaseTriggerPair GetItem(DatabaseTrigger databaseTrigger)
        {
            DatabaseTriggerPair retVal = null;

            // Probes run both-sided, then left-only, then right-only; the first match is returned.
            DatabaseTriggerPair dtPair = new DatabaseTriggerPair(databaseTrigger, databaseTrigger);
            DatabaseTriggerPair dtLeft = new DatabaseTriggerPair(databaseTrigger, null);
            DatabaseTriggerPair dtRight = new DatabaseTriggerPair(null, databaseTrigger);

            retVal = (DatabaseTriggerPair)GetElement(dtPair);
            if (retVal == null)
                retVal = (DatabaseTriggerPair)GetElement(dtLeft);
            if (retVal == null)
                retVal = (DatabaseTriggerPair)GetElement(dtRight);

            return retVal;
        }

        /// <summary>
        /// Adds a pair to the collection
        /// </summary>
        /// <param name="databaseTriggerPair"></param>
        public int Add(DatabaseTriggerPair databaseTriggerPair)
        {
            int idx = 0;
            int compVal;


            if (!bSorted)
                return oElements.Add(databaseTriggerPair);

            // Speed add for update...
            // We just want to remember who we're updating for now
            if (bUpdateMode)
                return oElements.Add(databaseTriggerPair);

            // The first element that compares greater sets the insert point; if none does, idx is
            // Count and the pair goes last.
            foreach (DatabaseTriggerPair dtTmp in oElements)
            {
                compVal = dtTmp.CompareTo(databaseTriggerPair);
                if (compVal > 0)
                {
                    // Incoming pair sorts before this one
                    break;
                }
                idx++;
            }

            oElements.Insert(idx, databaseTriggerPair);

            return idx;
        }

        /// <summary>
        /// Remove the selected database trigger pair.
        /// </summary>
        /// <param name="databaseTriggerPair"></param>
        public void Remove(DatabaseTriggerPair databaseTriggerPair)
        {
            oElements.Remove(databaseTriggerPair);
        }

        /// <summary>
        /// Gets an enumerator for the collection.
        /// </summary>
        /// <returns></returns>
        public DatabaseTriggerPairEnumerator GetEnumerator()
        {
            return new DatabaseTriggerPairEnumerator(this);
        }
        #endregion
    }
    #endregion
    #endregion
    #region AggregatePair
    /// <summary>
    /// Summary description for AggregatePair.
    /// </summary>
    public class AggregatePair : EntityPairBase, System.IComparable, IExtendedPropertyPair
    {
        #region Private member fields
        private UserDefinedAggregate _leftEntity;
        private UserDefinedAggregate _rightEntity;
        private EntityPairCollection _permissionPairs;
        private EntityPairCollection _extendedPropertyPairs;
        #endregion
        #region Constructors
        public AggregatePair(UserDefinedAggregate leftAggregate, UserDefinedAggregate rightAggregate)
            : base(ObjectType.Aggregate)
        {
            _leftEntity = leftAggregate;
            _rightEntity = rightAggregate;

            _permissionPairs = new EntityPairCollection();
            _extendedPropertyPairs = new EntityPairCollection();
        }
        #endregion

        #region Properties

        public UserDefinedAggregate LeftEntity
        {
            get { return _leftEntity; }
            set { _leftEntity = value; }
        }

        public UserDefinedAggregate RightEntity
        {
            get { return _rightEntity; }
            set { _rightEntity = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal EntityPairCollection PermissionPairs
        {
            get { return _permissionPairs; }
        }

        public EntityPairCollection ExtendedPropertyPairs
        {
            get { return _extendedPropertyPairs; }
        }

        #endregion
        #region Methods

        public override string GetLeftAsRightScript()
        {
            StringBuilder sb = new StringBuilder();
            // Pairs whose sides are equal produce an empty script, with no description, header or
            // footer.
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, (Entity)_leftEntity, (Entity)_rightEntity, 1));

                // Bit 67108864 (0x4000000, bit 26) of SchemaOptions switches on the SET options,
                // script header and matching footer; the same test repeats after the body, so
                // header and footer always come as a pair.
                if ((schemaParent.SchemaOptions & 67108864L) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 1));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 1));
                }
            }

            // The side argument 1 marks the left-as-right direction; the drop and add scripts come
            // before the extended property and permission pairs are scripted by the helper.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb,
                LeftAsRightDrop,
                LeftAsRightAdd,
                _extendedPropertyPairs, _permissionPairs, 1);

            // The footer is appended only under the same condition that added the header, keeping
            // the script balanced; with no schemaParent neither is written.
            if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 1) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

            return sb.ToString();
        }

        public override string GetRightAsLeftScript()
        {
            StringBuilder sb = new StringBuilder();
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, (Entity)_leftEntity, (Entity)_rightEntity, 2));

                if ((schemaParent.SchemaOptions & 67108864L) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 2));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 2));
                }
            }

            // The side argument 2 marks the right-as-left direction and must match the 2 passed to
            // the description, options and header calls above.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb,
                RightAsLeftDrop,
                RightAsLeftAdd,
                _extendedPropertyPairs, _permissionPairs, 2);

            if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 2) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

            return sb.ToString();
        }

        #endregion

        #region IComparable Members
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            return (CompareTo(obj) == 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            // Any failure in the typed comparison, including a cast from a foreign type, is
            // reported as 1, so a mismatched object never compares equal.
            try
            {
                return CompareTo((AggregatePair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(AggregatePair cPair)
        {
            if (cPair == null)
                return 1;

            // Ordering and equality come only from the left and right entities; the permission and
            // extended property pairs take no part.
            return EntityPairComparer<UserDefinedAggregate>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
        }
        #endregion
        public override string ToString()
        {
            return GetName(_leftEntity, _rightEntity);
        }
    }
    #endregion
    #region SqlXmlSchemaPair
    /// <summary>
    /// Summary description for SqlXmlSchemaPair.
    /// </summary>
    public class SqlXmlSchemaPair : EntityPairBase, System.IComparable, IExtendedPropertyPair
    {
        #region Private member fields
        private SqlXmlSchema _leftEntity;
        private SqlXmlSchema _rightEntity;
        private EntityPairCollection _permissionPairs;
        private EntityPairCollection _extendedPropertyPairs;
        #endregion
        #region Constructors
        public SqlXmlSchemaPair(SqlXmlSchema leftXmlSchema, SqlXmlSchema rightXmlSchema)
            : base(ObjectType.XmlSchema)
        {
            _leftEntity = leftXmlSchema;
            _rightEntity = rightXmlSchema;

            _permissionPairs = new EntityPairCollection();
            _extendedPropertyPairs = new EntityPairCollection();
        }
        #endregion

        #region Properties

        public SqlXmlSchema LeftEntity
        {
            get { return _leftEntity; }
            set { _leftEntity = value; }
        }

        public SqlXmlSchema RightEntity
        {
            get { return _rightEntity; }
            set { _rightEntity = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal EntityPairCollection PermissionPairs
        {
            get { return _permissionPairs; }
        }

        public EntityPairCollection ExtendedPropertyPairs
        {
            get { return _extendedPropertyPairs; }
        }

        #endregion
        #region Methods
        public override string GetLeftAsRightScript()
        {
            StringBuilder sb = new StringBuilder();
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, (Entity)_leftEntity, (Entity)_rightEntity, 1));

                // Bit 67108864 of SchemaOptions controls the SET options, header and footer; the
                // footer check below repeats this test so the two always appear together.
                if ((schemaParent.SchemaOptions & 67108864L) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 1));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 1));
                }
            }

            // Side 1 scripts the left-as-right direction; drop and add come before the extended
            // property and permission pairs.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb,
                LeftAsRightDrop,
                LeftAsRightAdd,
                _extendedPropertyPairs, _permissionPairs, 1);

            if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 1) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

            return sb.ToString();
        }

        public override string GetRightAsLeftScript()
        {
            StringBuilder sb = new StringBuilder();
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, (Entity)_leftEntity, (Entity)_rightEntity, 2));

                if ((schemaParent.SchemaOptions & 67108864L) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 2));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 2));
                }
            }

            // Side 2 scripts the right-as-left direction and must agree with the 2 used in the
            // description and header calls.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb,
                RightAsLeftDrop,
                RightAsLeftAdd,
                _extendedPropertyPairs, _permissionPairs, 2);

            if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 2) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

            return sb.ToString();
        }

        #endregion

        #region IComparable Members
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            return (CompareTo(obj) == 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            // A failed cast or comparison yields 1, so objects of other types never compare equal
            // to this pair.
            try
            {
                return CompareTo((SqlXmlSchemaPair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(SqlXmlSchemaPair cPair)
        {
            if (cPair == null)
                return 1;

            // Only the two entities decide the order; child pair collections are ignored.
            return EntityPairComparer<SqlXmlSchema>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
        }
        #endregion
        public override string ToString()
        {
            return GetName(_leftEntity, _rightEntity);
        }
    }
    #endregion
    #region PartitionSchemePairEnumerator

    /// <summary>
    /// The PartitionSchemePairEnumerator class implements the System.Collections.IEnumerator interface
    /// to support foreach calls in the Schema Comparison objects.
    /// </summary>
    public class PartitionSchemePairEnumerator : System.Collections.IEnumerator
    {
        private int _position;
        private PartitionSchemePairCollection _partitionSchemePairs;

        public PartitionSchemePairEnumerator(PartitionSchemePairCollection partitionSchemePairs)
        {
            _partitionSchemePairs = partitionSchemePairs;
            _position = -1;
        }

        public void Reset()
        {
            _position = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return (_partitionSchemePairs[_position]);
            }
        }

        /// <summary>
        /// Get the current object.
        /// </summary>
        public PartitionSchemePair Current
        {
            get
            {
                return (_partitionSchemePairs[_position]);
            }
        }

        /// <summary>
        /// Move to the next element in the collection.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // Stops at the last index; Current is valid only after MoveNext has returned true.
            if (_position < _partitionSchemePairs.Count - 1)
            {
                _position++;
                return (true);
            }
            else
            {
                return (false);
            }
        }
    }
    #endregion
}
