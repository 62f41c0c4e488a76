using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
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

}
