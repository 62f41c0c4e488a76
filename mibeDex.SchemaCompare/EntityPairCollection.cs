/*
 * Holds EntityPair objects and lets callers add, remove, find and flag them for synchronization.
 * The list is kept in CompareTo order when the collection is sorted, and in arrival order
 * otherwise. Lookups go through GetElement, which uses a binary search on a sorted list and a
 * linear Equals scan on an unsorted one. GetItem tries a both-sided probe pair, then a left-only
 * one, then a right-only one. EntityPairEnumerator walks the same list by position through the
 * indexer, so foreach sees elements in stored order.
 */
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using System;
using System.Collections;
using mibeDex.Licensing;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// The position moves from -1 up to Count - 1, so Current reads the indexer only after MoveNext
    /// has returned true.
    /// </summary>
    public class EntityPairEnumerator : System.Collections.IEnumerator
    {
        private int _position;
        private EntityPairCollection _entityPairs;

        public EntityPairEnumerator (EntityPairCollection entityPairs)
        {
            _entityPairs = entityPairs;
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
                return _entityPairs [_position];
            }
        }

        public EntityPair Current
        {
            get
            {
                return _entityPairs [_position];
            }
        }

        public bool MoveNext ()
        {
            if (_position < _entityPairs.Count - 1)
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

    public class EntityPairCollection : EntityPairBaseCollection
    {
        /// <summary>
        /// This relies on the elements being in CompareTo order, which Add keeps when the
        /// collection is sorted. A negative result from the list's BinarySearch means no match, and
        /// null is returned.
        /// </summary>
        private object BinarySearch (EntityPair searchEntity)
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
        /// Used when the collection is unsorted. It returns the first element whose Equals matches
        /// the probe, or null.
        /// </summary>
        private object RegularSearch (EntityPair searchEntity)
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

            foreach (EntityPair cEntity in oElements)
            {
                if (cEntity.Equals (searchEntity))
                {
                    resultEntity = cEntity;
                    break;
                }
            }
            return resultEntity;
        }

        private object GetElement (EntityPair entityPair)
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
        /// Sets IncludeInSynchronization on each pair. A null includedObjects excludes every pair.
        /// Otherwise a pair is included only if includedObjects holds an object with the owner,
        /// name and SQL object type of its left entity, or of its right entity when the left is
        /// null. A pair with neither side set finds nothing and is excluded.
        /// </summary>
        internal void FlagObjects (DBObjectCollection includedObjects)
        {
            DBObject dbObj;

            foreach (EntityPair entityPair in oElements)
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
                        dbObj = includedObjects.GetItem (entityPair.LeftEntity.Owner, entityPair.LeftEntity.Name, entityPair.LeftEntity.SqlObjectType);
                    }
                    else if (entityPair.RightEntity != null)
                    {
                        dbObj = includedObjects.GetItem (entityPair.RightEntity.Owner, entityPair.RightEntity.Name, entityPair.RightEntity.SqlObjectType);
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
            }
        }

        public EntityPairCollection ()
            : base ()
        {
        }

        public EntityPairCollection (bool sortCollection)
            : base (sortCollection)
        {
        }

        public EntityPair this [Int32 idx]
        {
            get
            {
                // An index at or past Count yields null rather than an exception.
                if (idx >= oElements.Count)
                {
                    return null;
                }
                else
                {
                    return (EntityPair)oElements [idx];
                }
            }
        }

        public bool Contains (EntityPair entityPair)
        {
            return GetElement (entityPair) != null;
        }

        public bool Contains (Entity entity)
        {
            return GetItem (entity) != null;
        }

        public EntityPair GetItem (string owner, string name)
        {
            // A null or empty name returns null without searching. Otherwise a probe Entity built
            // from owner and name is matched through GetItem(Entity).
            if ((name == null || name == string.Empty))
            {
                return null;
            }

            return GetItem (new Entity (owner, name, 0));
        }

        public EntityPair GetItem (Entity entity)
        {
            EntityPair resultPair = null;
            EntityPair leftPair = new EntityPair (entity, entity);
            EntityPair suggestedLeftPair = new EntityPair (entity, null);
            EntityPair suggestedRitePair = new EntityPair (null, entity);

            // Probes in a fixed order and stops at the first hit: a pair holding the entity on
            // both sides, then left only, then right only.
            resultPair = (EntityPair)GetElement (leftPair);
            if (resultPair == null)
            {
                resultPair = (EntityPair)GetElement (suggestedLeftPair);
            }
            if (resultPair == null)
            {
                resultPair = (EntityPair)GetElement (suggestedRitePair);
            }

            return resultPair;
        }

        public int Add (EntityPair entityPair)
        {
            // Unsorted collections, and sorted ones in update mode, append at the end and return
            // the list's index for the new element.
            if (!bSorted)
            {
                return oElements.Add (entityPair);
            }

            if (bUpdateMode)
            {
                return oElements.Add (entityPair);
            }

            int index = 0;

            int iResult;
            // Scans for the first element that compares greater and inserts the new pair just
            // before it, after any equal ones. For example, with existing order A, B, D and C
            // being added: A and B compare lower, so index reaches 2; D compares greater; C is
            // inserted at 2.
            foreach (EntityPair ep in oElements)
            {
                iResult = ep.CompareTo(entityPair);
                if (iResult > 0)
                {
                    break;
                }
                index++;
            }

            oElements.Insert (index, entityPair);
            return index;
        }

        public void Remove (EntityPair entityPair)
        {
            oElements.Remove (entityPair);
        }

        public EntityPairEnumerator GetEnumerator ()
        {
            return new EntityPairEnumerator (this);
        }
    }
}
