/*
 * Holds synonym pairs in the base collection's list, kept sorted or unsorted according to the flag
 * given at construction. Lookups pass through GetElement, which uses a binary search when sorted
 * and an Equals scan otherwise, and both depend on SynonymPair.CompareTo. Add inserts each pair in
 * order unless the collection is unsorted or in update mode. The FlagObjects overloads set
 * inclusion flags by schema-object match or by relation mask and can cascade to the extended
 * property pairs. The enumerator steps through the indexer from 0 to Count - 1.
 */
using System;
using System.Collections;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Enumerator that reads Count and the indexer on every call, so it reflects changes made to
    /// the collection while a walk is in progress.
    /// </summary>
    public class SynonymPairEnumerator : IEnumerator
    {
        int _position;
        SynonymPairCollection _synonymPairs;

        public SynonymPairEnumerator(SynonymPairCollection synonymPairs)
        {
            _synonymPairs = synonymPairs;
            // The cursor starts before the first item, and MoveNext must return true before
            // Current means anything.
            _position = -1;
        }

        public void Reset()
        {
            _position = -1;
        }

        object IEnumerator.Current
        {
            get
            {
                return _synonymPairs[_position];
            }
        }

        public SynonymPair Current
        {
            get
            {
                return _synonymPairs[_position];
            }
        }

        public bool MoveNext()
        {
            // Advances while a next index exists; with Count 2 the calls move to 0 and 1, and the
            // third call returns false.
            if (_position < (_synonymPairs.Count - 1))
            {
                _position++;
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class SynonymPairCollection : EntityPairBaseCollection
    {
        #region Search Functions
        /// <summary>
        /// Needs the list in CompareTo order; a non-negative location is the index of a match, and
        /// anything else yields null.
        /// </summary>
        private object BinarySearch(SynonymPair searchEntity)
        {
            if (searchEntity == null) return null; // not found
            if (this.oElements == null) return null; // not found

            int location = this.oElements.BinarySearch(searchEntity);
            if (location >= 0)
                return this.oElements[location];

            return null;
        }

        /// <summary>
        /// Returns the first element that Equals the search pair, meaning CompareTo == 0, or null
        /// if none does.
        /// </summary>
        private object RegularSearch(SynonymPair searchEntity)
        {
            object on = null;

            if (searchEntity == null) return null; // not found

            if (this.oElements == null) return null; // not found

            // use regular find
            foreach (SynonymPair s in oElements)
            {
                if (s.Equals(searchEntity))
                {
                    on = s;
                    break;
                }
            }

            return on;
        }

        /// <summary>
        /// The sorted flag chooses binary or linear search; both return null for a null pair.
        /// </summary>
        private object GetElement(SynonymPair entityPair)
        {
            // return element from both collections.
            if (bSorted)
                return BinarySearch(entityPair);
            else
                return RegularSearch(entityPair);
        }
        #endregion

        #region Flag Functions
        /// <summary>
        /// INTERNAL: recursively turn on or off a flag for every pair by a schema Object collection.
        /// This function checks EVERY pair against every object in the schema object collection
        /// </summary>
        /// <param name="includedObjects"></param>
        /// <returns></returns>
        internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
        {
            DBObject dbo;
            foreach (SynonymPair objPair in oElements)
            {
                // A null object collection excludes every pair, and the cascade then pushes false
                // to the children.
                if (includedObjects == null)
                    objPair.IncludeInSynchronization = false;
                else
                {
                    dbo = null;

                    // find the corresponding object to flag
                    if (objPair.LeftEntity != null)
                    {
                        // The left synonym is matched by owner, name and SQL object type, and the
                        // right one is used only when the left is missing; if neither side is set,
                        // the pair is excluded.
                        dbo = includedObjects.GetItem(objPair.LeftEntity.Owner, objPair.LeftEntity.Name, objPair.LeftEntity.SqlObjectType);
                    }
                    else if (objPair.RightEntity != null)
                    {
                        dbo = includedObjects.GetItem(objPair.RightEntity.Owner, objPair.RightEntity.Name, objPair.RightEntity.SqlObjectType);
                    }
                    if (dbo == null)
                    {
                        objPair.IncludeInSynchronization = false;
                    }
                    else
                    {
                        objPair.IncludeInSynchronization = true;
                    }
                }

                // The children take the parent's freshly set flag.
                if (cascadeToChildren)
                {
                    mibeDexCollectionHelper.FlagCollectionPairs(objPair.ExtendedPropertyPairs, objPair.IncludeInSynchronization);
                }
            }

        }


        /// <summary>
        /// INTERNAL: recursively turn on or off a flag on every pair depending on the ObjectRelation Status.
        /// This function checks EVERY pair and evaluates if the object will be in the schema
        /// </summary>
        /// <param name="includeRelationTypes"></param>
        /// <returns></returns>
        internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
        {
            foreach (SynonymPair pair in this.oElements)
            {
                // Included when the relation value and the mask share any bit, so a mask of 0
                // excludes all pairs.
                if (((int)pair.ObjectRelation & includeRelationTypes) != 0)
                {
                    pair.IncludeInSynchronization = true;
                }
                else
                {
                    pair.IncludeInSynchronization = false;
                }
                // The same mask is passed down, so each extended property pair is judged by its
                // own relation rather than inheriting the parent's flag.
                if (cascadeToChildren && (pair.ExtendedPropertyPairs != null))
                    pair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
            }
        }
        #endregion

        //--------------------------------------------
        //
        // constructors
        //
        //--------------------------------------------
        #region Synonym constructors and special functions
        public SynonymPairCollection() : base() { }
        public SynonymPairCollection(bool sortCollection) : base(sortCollection) { }

        public SynonymPair this[int idx]
        {
            get
            {
                // An index at or beyond Count returns null.
                if (idx >= this.oElements.Count) return null;
                return (SynonymPair)oElements[idx];
            }
        }
        #endregion

        //--------------------------------------------------
        //
        // Contains/Item method - by entity and by parameters
        //
        //-------------------------------------------------
        #region Contains
        public bool Contains(SynonymPair synonymPair)
        {
            return (this.GetElement(synonymPair) != null);
        }

        public bool Contains(Synonym synonym)
        {
            return (this.GetItem(synonym) != null);
        }

        #endregion

        #region GetItem

        public SynonymPair GetItem(string owner, string name)
        {
            // A null or empty name returns null; otherwise the lookup uses a probe synonym built
            // from the owner and name.
            if (name == null || name == string.Empty) return null;
            return this.GetItem(new Synonym(owner, name));
        }

        public SynonymPair GetItem(Synonym synonym)
        {
            SynonymPair element = null;

            // Probes (s, s), then (s, null), then (null, s). Because SynonymPair.CompareTo looks
            // only at each pair's first non-null synonym, all three probes reduce to s, so the
            // first probe already matches a stored pair whose left synonym, or right synonym when
            // the left is null, compares equal to s.
            SynonymPair s1 = new SynonymPair(synonym, synonym);
            SynonymPair s2 = new SynonymPair(synonym, null);
            SynonymPair s3 = new SynonymPair(null, synonym);

            element = (SynonymPair)GetElement(s1);
            if (element == null)
                element = (SynonymPair)GetElement(s2);
            if (element == null)
                element = (SynonymPair)GetElement(s3);

            return element;
        }
        #endregion

        //--------------------------------------------------
        //
        // Add, Remove 
        //
        //-------------------------------------------------
        #region Add/Remove
        public int Add(SynonymPair synonymPair)
        {
            // An unsorted collection appends and returns the list's index.
            if (!this.bSorted) // just add a new one
                return this.oElements.Add(synonymPair);

            // Appending in update mode does not keep the sorted order that BinarySearch needs.
            if (this.bUpdateMode) // don't need to order it if in update mode
                return this.oElements.Add(synonymPair);

            // get new list location
            int loc = 0;
            int hr;
            // Stops at the first element greater than the new pair, so equal pairs keep their
            // arrival order. For example, with order A, C and a new B, A compares lower and loc
            // becomes 1, C compares greater and the loop stops, so B is inserted at 1.
            foreach (SynonymPair trm in oElements)
            {
                hr = trm.CompareTo(synonymPair);
                if (hr > 0)
                    break;
                loc++;
            }

            oElements.Insert(loc, synonymPair);
            return loc;
        }

        public void Remove(SynonymPair synonymPair)
        {
            this.oElements.Remove(synonymPair);
        }
        #endregion

        //--------------------------------------------------
        //
        // Enumerator
        //
        //-------------------------------------------------
        #region Enumerator
        public SynonymPairEnumerator GetEnumerator()
        {
            // Each call returns a fresh enumerator positioned before the first item.
            return new SynonymPairEnumerator(this);
        }
        #endregion


    }
}
