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

    #endregion
}
