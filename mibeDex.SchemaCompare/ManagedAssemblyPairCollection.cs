/*
 * Holds ManagedAssemblyPair objects in CompareTo order when sorted and in arrival order otherwise.
 * GetElement chooses a binary search or a linear Equals scan, and GetItem tries both-sided,
 * left-only and right-only probe pairs in turn. Two FlagObjects overloads set each pair's
 * IncludeInSynchronization, one from a list of included database objects and one from a mask of
 * relation types. Both can push the result down to each pair's extended-property pairs.
 * ManagedAssemblyPairEnumerator walks the list by position through the collection's indexer.
 */
using System;
using System.Collections;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// The position starts at -1, and MoveNext stops after Count - 1, so Current should be read
    /// only after MoveNext has returned true.
    /// </summary>
    public class ManagedAssemblyPairEnumerator : System.Collections.IEnumerator
    {
        private int _position;
        private ManagedAssemblyPairCollection _managedAssemblyPairs;

        public ManagedAssemblyPairEnumerator (ManagedAssemblyPairCollection managedAssemblyPairs)
        {
            _managedAssemblyPairs = managedAssemblyPairs;
            _position = -1;
        }

        public void Reset ()
        {
            _position = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return _managedAssemblyPairs [_position];
            }
        }

        public ManagedAssemblyPair Current
        {
            get
            {
                return _managedAssemblyPairs [_position];
            }
        }

        public bool MoveNext ()
        {
            if (_position < _managedAssemblyPairs.Count - 1)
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

    public class ManagedAssemblyPairCollection : EntityPairBaseCollection
    {
        /// <summary>
        /// Needs the list in CompareTo order, which Add maintains when sorted. No match gives a
        /// negative index and a null result.
        /// </summary>
        private object BinarySearch (ManagedAssemblyPair searchEntity)
        {
            if (searchEntity == null)
            {
                return null;
            }

            if (oElements == null)
            {
                return null;
            }

            int nIndex = oElements.BinarySearch (searchEntity);
            if (nIndex >= 0)
            {
                return oElements [nIndex];
            }

            return null;
        }

        /// <summary>
        /// Returns the first element whose Equals matches the probe, or null.
        /// </summary>
        private object RegularSearch (ManagedAssemblyPair searchEntity)
        {
            object resultEntity = null;

            if (searchEntity == null)
            {
                return resultEntity;
            }

            if (oElements == null)
            {
                return resultEntity;
            }

            foreach (ManagedAssemblyPair cEntity in oElements)
            {
                if (cEntity.Equals (searchEntity))
                {
                    resultEntity = cEntity;
                    break;
                }
            }
            return resultEntity;
        }

        private object GetElement (ManagedAssemblyPair entityPair)
        {
            if (bSorted)
            {
                return BinarySearch (entityPair);
            }
            else
            {
                return RegularSearch (entityPair);
            }
        }

        /// <summary>
        /// A null includedObjects excludes every pair. Otherwise a pair is included only when
        /// includedObjects has an object matching its left assembly's owner, name and SQL object
        /// type, or the right assembly's when the left is null. A pair with neither side set is
        /// excluded.
        /// </summary>
        internal void FlagObjects (DBObjectCollection includedObjects, bool cascadeToChildren)
        {
            DBObject dbObj;

            foreach (ManagedAssemblyPair entityPair in oElements)
            {
                if (includedObjects == null)
                {
                    entityPair.IncludeInSynchronization = false;
                }
                else
                {
                    dbObj = null;
                    if (entityPair.LeftEntity != null)
                    {
                        dbObj = includedObjects.GetItem (((Entity)entityPair.LeftEntity).Owner, ((Entity)entityPair.LeftEntity).Name, ((Entity)entityPair.LeftEntity).SqlObjectType);
                    }
                    else if (entityPair.RightEntity != null)
                    {
                        dbObj = includedObjects.GetItem (((Entity)entityPair.RightEntity).Owner, ((Entity)entityPair.RightEntity).Name, ((Entity)entityPair.RightEntity).SqlObjectType);
                    }

                    if (dbObj == null)
                    {
                        entityPair.IncludeInSynchronization = false;
                    }
                    else
                    {
                        entityPair.IncludeInSynchronization = true;
                    }
                }

                // When cascading, the extended-property pairs receive the same flag as their
                // parent, after the parent's flag has been set above.
                if (cascadeToChildren)
                {
                    mibeDexCollectionHelper.FlagCollectionPairs(entityPair.ExtendedPropertyPairs, entityPair.IncludeInSynchronization);
                }
            }
        }

        /// <summary>
        /// Includes a pair when its ObjectRelation value shares a bit with includeRelationTypes.
        /// For example, with a mask of 6, a relation value of 2 gives 6 &amp; 2 = 2 and is
        /// included, while a value of 1 gives 6 &amp; 1 = 0 and is excluded.
        /// </summary>
        internal void FlagObjects (int includeRelationTypes, bool cascadeToChildren)
        {
            foreach (ManagedAssemblyPair entityPair in oElements)
            {
                if (((int)entityPair.ObjectRelation & includeRelationTypes) != 0)
                {
                    entityPair.IncludeInSynchronization = true;
                }
                else
                {
                    entityPair.IncludeInSynchronization = false;
                }

                // Unlike the other overload, cascading here passes the mask itself to the
                // extended-property collection instead of the parent's flag, and skips a null
                // collection.
                if (cascadeToChildren && entityPair.ExtendedPropertyPairs != null)
                {
                    entityPair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
                }
            }
        }

        public ManagedAssemblyPairCollection ()
            : base ()
        {
        }

        public ManagedAssemblyPairCollection (bool sortCollection)
            : base (sortCollection)
        {
        }

        public ManagedAssemblyPair this [Int32 idx]
        {
            get
            {
                // An index at or beyond Count gives null instead of throwing.
                if (idx >= oElements.Count)
                {
                    return null;
                }
                else
                {
                    return (ManagedAssemblyPair)oElements [idx];
                }
            }
        }

        public bool Contains (ManagedAssemblyPair managedAssemblyPair)
        {
            return GetElement (managedAssemblyPair) != null;
        }

        public bool Contains (ManagedAssembly managedAssembly)
        {
            return GetItem (managedAssembly) != null;
        }

        public ManagedAssemblyPair GetItem (string owner, string name)
        {
            // A null or empty name returns null. Otherwise a probe ManagedAssembly built from
            // owner and name is looked up.
            if ((name == null || name == string.Empty))
            {
                return null;
            }

            return GetItem (new ManagedAssembly (owner, name));
        }

        public ManagedAssemblyPair GetItem (ManagedAssembly managedAssembly)
        {
            ManagedAssemblyPair resultPair = null;
            ManagedAssemblyPair leftPair = new ManagedAssemblyPair (managedAssembly, managedAssembly);
            ManagedAssemblyPair suggestedLeftPair = new ManagedAssemblyPair (managedAssembly, null);
            ManagedAssemblyPair suggestedRitePair = new ManagedAssemblyPair (null, managedAssembly);

            // The first hit wins: a pair with the assembly on both sides, then left only, then
            // right only.
            resultPair = (ManagedAssemblyPair)GetElement (leftPair);
            if (resultPair == null)
            {
                resultPair = (ManagedAssemblyPair)GetElement (suggestedLeftPair);
            }
            if (resultPair == null)
            {
                resultPair = (ManagedAssemblyPair)GetElement (suggestedRitePair);
            }

            return resultPair;
        }

        public int Add (ManagedAssemblyPair managedAssemblyPair)
        {
            // Unsorted collections, and sorted ones while bUpdateMode is set, append without
            // searching for a position.
            if (!bSorted)
            {
                return oElements.Add (managedAssemblyPair);
            }

            if (bUpdateMode)
            {
                return oElements.Add (managedAssemblyPair);
            }

            int index = 0;

            int iResult;
            // Inserts before the first element that compares greater, so equal pairs stay in
            // arrival order. For example, with elements ordered A, C, C and a new C being added,
            // the index reaches 3 and the pair goes last.
            foreach (ManagedAssemblyPair sp in oElements)
            {
                iResult = sp.CompareTo(managedAssemblyPair);
                if (iResult > 0)
                {
                    break;
                }
                index++;
            }

            oElements.Insert (index, managedAssemblyPair);
            return index;
        }

        public void Remove (ManagedAssemblyPair managedAssemblyPair)
        {
            oElements.Remove (managedAssemblyPair);
        }

        public ManagedAssemblyPairEnumerator GetEnumerator ()
        {
            return new ManagedAssemblyPairEnumerator (this);
        }
    }
}
