/*
 * Keeps remote service binding pairs in the list inherited from the base collection, which is
 * sorted or unsorted depending on a flag given at construction. Lookups go through GetElement,
 * which uses a binary search on a sorted list and a linear Equals scan otherwise, and both rely on
 * the pair's CompareTo. Add keeps sorted order by inserting each new pair at its place, except in
 * update mode. The two FlagObjects overloads set each pair's inclusion flag, either by matching
 * the pair against a collection of schema objects or by testing its relation against a bit mask,
 * and they can push the result down to the extended property pairs. The enumerator walks the
 * indexer from 0 to Count - 1.
 */
using System;
using System.Collections;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Forward-only enumerator that reads Count and the indexer on every call, so items added or
    /// removed during a walk change what later calls return.
    /// </summary>
    public class RemoteServiceBindingPairEnumerator : IEnumerator
    {
        int _position;
        RemoteServiceBindingPairCollection _serviceBindingPairs;

        public RemoteServiceBindingPairEnumerator(RemoteServiceBindingPairCollection serviceBindingPairs)
        {
            _serviceBindingPairs = serviceBindingPairs;
            // -1 puts the cursor before the first item; Current gives a meaningful result only
            // after MoveNext has returned true.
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
                return _serviceBindingPairs[_position];
            }
        }

        public RemoteServiceBindingPair Current
        {
            get
            {
                return _serviceBindingPairs[_position];
            }
        }

        public bool MoveNext()
        {
            // Advances only while a next index exists. With Count 3, successive calls move to
            // positions 0, 1 and 2, and the fourth call returns false and leaves the position at
            // 2.
            if (_position < (_serviceBindingPairs.Count - 1))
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

    public class RemoteServiceBindingPairCollection : EntityPairBaseCollection
    {
        #region Search Functions
        /// <summary>
        /// Correct only while the list is in CompareTo order; a non-negative location is the index
        /// of a matching element, and a negative one means no match.
        /// </summary>
        private object BinarySearch(RemoteServiceBindingPair searchEntity)
        {
            if (searchEntity == null) return null; // not found
            if (this.oElements == null) return null; // not found

            int location = this.oElements.BinarySearch(searchEntity);
            if (location >= 0)
                return this.oElements[location];

            return null;
        }

        /// <summary>
        /// Linear scan that returns the first element whose Equals, meaning CompareTo == 0, holds
        /// for the search pair, or null if none does.
        /// </summary>
        private object RegularSearch(RemoteServiceBindingPair searchEntity)
        {
            object on = null;

            if (searchEntity == null) return null; // not found

            if (this.oElements == null) return null; // not found

            // use regular find
            foreach (RemoteServiceBindingPair s in oElements)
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
        /// bSorted picks the strategy, and both strategies return null for a null search pair.
        /// </summary>
        private object GetElement(RemoteServiceBindingPair entityPair)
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
            foreach (RemoteServiceBindingPair objPair in oElements)
            {
                // A null object collection excludes every pair, and the cascade below still runs,
                // passing false to the children.
                if (includedObjects == null)
                    objPair.IncludeInSynchronization = false;
                else
                {
                    dbo = null;

                    // find the corresponding object to flag
                    if (objPair.LeftEntity != null)
                    {
                        // The left binding is the lookup key, and the right one is used only when
                        // the left is missing; the match is by owner, name and SQL object type. A
                        // pair with neither side leaves dbo null and is excluded.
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

                // The children receive the flag just set on the parent, so the cascade always
                // follows this pass's decision.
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
            foreach (RemoteServiceBindingPair pair in this.oElements)
            {
                // A pair is included when its relation value shares at least one bit with the
                // mask, so a mask of 0 excludes every pair.
                if (((int)pair.ObjectRelation & includeRelationTypes) != 0)
                {
                    pair.IncludeInSynchronization = true;
                }
                else
                {
                    pair.IncludeInSynchronization = false;
                }
                // This cascade hands the same mask to the child collection, so each extended
                // property pair is judged by its own relation and not by the parent's flag, which
                // differs from the other overload.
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
        #region RemoteServiceBinding constructors and special functions
        public RemoteServiceBindingPairCollection() : base() { }
        public RemoteServiceBindingPairCollection(bool sortCollection) : base(sortCollection) { }

        public RemoteServiceBindingPair this[int idx]
        {
            get
            {
                // An index at or past Count returns null instead of reaching the list.
                if (idx >= this.oElements.Count) return null;
                return (RemoteServiceBindingPair)oElements[idx];
            }
        }
        #endregion

        //--------------------------------------------------
        //
        // Contains/Item method - by entity and by parameters
        //
        //-------------------------------------------------
        #region Contains
        public bool Contains(RemoteServiceBindingPair serviceBindingPair)
        {
            return (this.GetElement(serviceBindingPair) != null);
        }

        public bool Contains(RemoteServiceBinding serviceBinding)
        {
            return (this.GetItem(serviceBinding) != null);
        }

        #endregion

        #region GetItem

        public RemoteServiceBindingPair GetItem(string owner, string name)
        {
            if (name == null || name == string.Empty) return null;
            // A null or empty name returns null without searching; otherwise a probe binding built
            // from the owner and name is looked up.
            return this.GetItem(new RemoteServiceBinding(owner, name));
        }

        public RemoteServiceBindingPair GetItem(RemoteServiceBinding serviceBinding)
        {
            RemoteServiceBindingPair element = null;

            // Tries three probes in turn: present on both sides, left only and right only. The
            // pair's CompareTo checks which sides are present before anything else, so each probe
            // can match only stored pairs of the same shape, and the first probe that finds a pair
            // wins.
            RemoteServiceBindingPair s1 = new RemoteServiceBindingPair(serviceBinding, serviceBinding);
            RemoteServiceBindingPair s2 = new RemoteServiceBindingPair(serviceBinding, null);
            RemoteServiceBindingPair s3 = new RemoteServiceBindingPair(null, serviceBinding);

            element = (RemoteServiceBindingPair)GetElement(s1);
            if (element == null)
                element = (RemoteServiceBindingPair)GetElement(s2);
            if (element == null)
                element = (RemoteServiceBindingPair)GetElement(s3);

            return element;
        }
        #endregion

        //--------------------------------------------------
        //
        // Add, Remove 
        //
        //-------------------------------------------------
        #region Add/Remove
        public int Add(RemoteServiceBindingPair serviceBindingPair)
        {
            // An unsorted collection just appends, and the index returned by the list's Add is
            // passed back.
            if (!this.bSorted) // just add a new one
                return this.oElements.Add(serviceBindingPair);

            // Update mode appends without ordering, so this path does not keep the sorted order
            // that BinarySearch depends on.
            if (this.bUpdateMode) // don't need to order it if in update mode
                return this.oElements.Add(serviceBindingPair);

            // get new list location
            int loc = 0;
            int hr;
            // Finds the first element that compares greater than the new pair and inserts before
            // it, so equal pairs keep their arrival order. For example, with existing order A, B,
            // B, C and a new B, loc passes A and both Bs, stops at C with loc 3, and the new B
            // goes to index 3. Each insert scans the list linearly.
            foreach (RemoteServiceBindingPair trm in oElements)
            {
                hr = trm.CompareTo(serviceBindingPair);
                if (hr > 0)
                    break;
                loc++;
            }

            oElements.Insert(loc, serviceBindingPair);
            return loc;
        }

        public void Remove(RemoteServiceBindingPair serviceBindingPair)
        {
            this.oElements.Remove(serviceBindingPair);
        }
        #endregion

        //--------------------------------------------------
        //
        // Enumerator
        //
        //-------------------------------------------------
        #region Enumerator
        public RemoteServiceBindingPairEnumerator GetEnumerator()
        {
            // Returns the typed enumerator so foreach gets the typed Current; each call starts a
            // new walk before the first item.
            return new RemoteServiceBindingPairEnumerator(this);
        }
        #endregion


    }
}
