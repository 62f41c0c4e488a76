using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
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
}
