/*
 * Stores user pairs in the inherited list, sorted or not according to the constructor flag, and
 * finds them through GetElement, which uses a binary search on a sorted list and a linear Equals
 * scan otherwise. Add keeps the order by inserting each pair before the first greater one, except
 * when unsorted or in update mode. The FlagObjects overloads mark each pair for synchronization by
 * matching it against schema objects or by a relation bit mask, and they can cascade to the
 * extended property pairs. Lookups by name build a probe user and try three pair shapes.
 */
using System;
using System.Collections;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Forward-only enumerator that re-reads Count and the indexer on each call.
    /// </summary>
    public class UserPairEnumerator : IEnumerator
    {
        int _position;
        UserPairCollection _userPairs;

        public UserPairEnumerator(UserPairCollection userPairs)
        {
            _userPairs = userPairs;
            // Starts before the first item; Current means something only after MoveNext returns
            // true.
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
                return _userPairs[_position];
            }
        }

        public UserPair Current
        {
            get
            {
                return _userPairs[_position];
            }
        }

        public bool MoveNext()
        {
            // With Count 0 the first call returns false and the position stays at -1.
            if (_position < (_userPairs.Count - 1))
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

    public class UserPairCollection : EntityPairBaseCollection
    {
        #region Search Functions
        /// <summary>
        /// Valid only for a list kept in CompareTo order; a negative location from the search means
        /// no match.
        /// </summary>
        private object BinarySearch(UserPair searchEntity)
        {
            if (searchEntity == null) return null; // not found
            if (this.oElements == null) return null; // not found

            int location = this.oElements.BinarySearch(searchEntity);
            if (location >= 0)
                return this.oElements[location];

            return null;
        }

        /// <summary>
        /// Linear scan for the first pair whose Equals, meaning CompareTo == 0, holds; null if
        /// none.
        /// </summary>
        private object RegularSearch(UserPair searchEntity)
        {
            object on = null;

            if (searchEntity == null) return null; // not found

            if (this.oElements == null) return null; // not found

            // use regular find
            foreach (UserPair s in oElements)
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
        /// bSorted decides between binary and linear search; a null search pair returns null either
        /// way.
        /// </summary>
        private object GetElement(UserPair entityPair)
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
            foreach (UserPair objPair in oElements)
            {
                // With no object collection every pair is excluded, and cascading then passes
                // false to the children.
                if (includedObjects == null)
                    objPair.IncludeInSynchronization = false;
                else
                {
                    dbo = null;

                    // find the corresponding object to flag
                    if (objPair.LeftEntity != null)
                    {
                        // The lookup uses owner, name and SQL object type from the left user, or
                        // from the right user when there is no left one; a pair with neither side
                        // is excluded.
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

                // The children get the parent's newly set flag.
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
            foreach (UserPair pair in this.oElements)
            {
                // The flag is set when the relation value and the mask share any bit, so a mask of
                // 0 clears every pair.
                if (((int)pair.ObjectRelation & includeRelationTypes) != 0)
                {
                    pair.IncludeInSynchronization = true;
                }
                else
                {
                    pair.IncludeInSynchronization = false;
                }
                // The same mask cascades, so each extended property pair is flagged by its own
                // relation.
                if (cascadeToChildren && (pair.ExtendedPropertyPairs != null))
                    pair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
            }
        }
        #endregion

        //--------------------------------------------
        //
        // constructors & index
        //
        //--------------------------------------------
        #region UserCollection constructors and special functions
        public UserPairCollection() : base() { }
        public UserPairCollection(bool sortCollection) : base(sortCollection) { }

        public UserPair this[int idx]
        {
            get
            {
                // An index at or past Count returns null.
                if (idx >= this.oElements.Count) return null;
                return (UserPair)oElements[idx];
            }
        }
        #endregion

        //--------------------------------------------------
        //
        // Contains/Item method - by entity and by parameters
        //
        //-------------------------------------------------
        #region Contains
        
        public bool Contains(UserPair userPair)
        {
            return (this.GetElement(userPair) != null);
        }

        public bool Contains(User user)
        {
            return (this.GetItem(user) != null);
        }

        #endregion

        #region GetItem

        public UserPair GetItem(string name)
        {
            // A null or empty name returns null; otherwise a probe user built from the name alone
            // is looked up.
            if (name == null || name == string.Empty) return null;
            return this.GetItem(new User(name));
        }

        public UserPair GetItem(User user)
        {
            UserPair element = null;

            // Probes (u, u), (u, null) and (null, u) in that order. UserPair.CompareTo looks only
            // at each pair's first non-null user, so the first probe already matches any stored
            // pair whose left user, or right user when the left is null, compares equal to u.
            UserPair s1 = new UserPair(user, user);
            UserPair s2 = new UserPair(user, null);
            UserPair s3 = new UserPair(null, user);

            element = (UserPair)GetElement(s1);
            if (element == null)
                element = (UserPair)GetElement(s2);
            if (element == null)
                element = (UserPair)GetElement(s3);

            return element;
        }
        #endregion

        //--------------------------------------------------
        //
        // Add, Remove 
        //
        //-------------------------------------------------
        #region Add/Remove
        public int Add(UserPair userPair)
        {
            // An unsorted collection appends and returns the list's index.
            if (!this.bSorted) // just add a new one
                return this.oElements.Add(userPair);

            // Appending in update mode skips ordering, so the sorted order BinarySearch relies on
            // is not kept on this path.
            if (this.bUpdateMode) // don't need to order it if in update mode
                return this.oElements.Add(userPair);

            // get new list location
            int loc = 0;
            int hr;
            // Linear scan for the first greater element; equal pairs keep their arrival order. For
            // example, with order A, B and a new B, loc passes A and B and reaches 2, so the new B
            // goes last.
            foreach (UserPair trm in oElements)
            {
                hr = trm.CompareTo(userPair);
                if (hr > 0)
                    break;
                loc++;
            }

            oElements.Insert(loc, userPair);
            return loc;
        }

        public void Remove(UserPair userPair)
        {
            this.oElements.Remove(userPair);
        }
        #endregion

        //--------------------------------------------------
        //
        // Enumerator
        //
        //-------------------------------------------------
        #region Enumerator
        public UserPairEnumerator GetEnumerator()
        {
            // Returns a fresh enumerator positioned before the first pair.
            return new UserPairEnumerator(this);
        }
        #endregion


    }
}
