using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using SchemaOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
    public class ServiceRoutePairEnumerator : IEnumerator
    {
        private int _position;
        private ServiceRoutePairCollection _serviceRoutePairs;

        public ServiceRoutePairEnumerator(ServiceRoutePairCollection serviceRoutePairs)
        {
            _serviceRoutePairs = serviceRoutePairs;
            // Starts before the first element, as IEnumerator requires. Current must not be read
            // until MoveNext has returned true.
            _position = -1;
        }

        public void Reset()
        {
            _position = -1;
        }

        object IEnumerator.Current
        {
            get { return _serviceRoutePairs[_position]; }
        }

        public ServiceRoutePair Current
        {
            get { return _serviceRoutePairs[_position]; }
        }

        public bool MoveNext()
        {
            // The enumerator reads the live collection by index. Items added or removed during
            // enumeration are not detected, so elements may be skipped or repeated.
            if (_position < _serviceRoutePairs.Count - 1)
            {
                _position++;
                return true;
            }
            return false;
        }
    }

    public class ServiceRoutePairCollection : EntityPairBaseCollection
    {
        public ServiceRoutePairCollection()
        {
        }

        public ServiceRoutePairCollection(bool sortCollection) : base(sortCollection)
        {
        }

        public ServiceRoutePair this[int idx]
        {
            get
            {
                // An index past the end returns null instead of throwing. A negative index still
                // throws.
                if (idx >= oElements.Count)
                {
                    return null;
                }
                return (ServiceRoutePair)oElements[idx];
            }
        }

        private object BinarySearch(ServiceRoutePair searchEntity)
        {
            if (searchEntity == null)
            {
                return null;
            }
            if (oElements == null)
            {
                return null;
            }
            // ArrayList.BinarySearch uses the elements' IComparable, so this only gives correct
            // results while the list is kept in CompareTo order by Add.
            int inx = oElements.BinarySearch(searchEntity);
            if (inx >= 0)
            {
                return oElements[inx];
            }
            return null;
        }

        private object RegularSearch(ServiceRoutePair searchEntity)
        {
            object res = null;
            if (searchEntity == null)
            {
                return null;
            }
            if (oElements == null)
            {
                return null;
            }
            foreach (ServiceRoutePair ele in oElements)
            {
                if (ele.Equals(searchEntity))
                {
                    res = ele;
                    break;
                }
            }
            return res;
        }

        private object GetElement(ServiceRoutePair entityPair)
        {
            if (bSorted)
            {
                return BinarySearch(entityPair);
            }
            return RegularSearch(entityPair);
        }

        public bool Contains(ServiceRoutePair serviceRoutePair)
        {
            return GetElement(serviceRoutePair) != null;
        }

        public bool Contains(ServiceRoute serviceRoute)
        {
            return GetItem(serviceRoute) != null;
        }

        public ServiceRoutePair GetItem(string owner, string name)
        {
            // A null or empty name returns null without searching. The owner is not checked.
            if (name == null || name == string.Empty)
            {
                return null;
            }
            ServiceRoute eP = new ServiceRoute(owner, name);
            return GetItem(eP);
        }

        public ServiceRoutePair GetItem(ServiceRoute serviceRoute)
        {
            ServiceRoutePair result = null;
            // Lookup tries the three shapes a pair for this route can have: present on both sides,
            // only on the left, then only on the right. Pair equality compares both sides, so a
            // single probe would miss one-sided pairs.
            ServiceRoutePair sP1 = new ServiceRoutePair(serviceRoute, serviceRoute);
            ServiceRoutePair sP2 = new ServiceRoutePair(serviceRoute, null);
            ServiceRoutePair sP3 = new ServiceRoutePair(null, serviceRoute);
            result = (ServiceRoutePair)GetElement(sP1);
            if (result == null) result = (ServiceRoutePair)GetElement(sP2);
            if (result == null) result = (ServiceRoutePair)GetElement(sP3);
            return result;
        }

        public int Add(ServiceRoutePair serviceRoutePair)
        {
            if (!bSorted)
            {
                return oElements.Add(serviceRoutePair);
            }
            // In update mode the pair is appended without ordering. This leaves the list unsorted,
            // which BinarySearch relies on, until the base class restores the order.
            if (bUpdateMode)
            {
                return oElements.Add(serviceRoutePair);
            }
            // Sorted insert: the pair goes before the first element that compares greater than it,
            // so equal pairs keep their insertion order. This is a linear scan, O(n) per add.
            int inx = 0;
            int comp;
            foreach (ServiceRoutePair element in oElements)
            {
                comp = element.CompareTo(serviceRoutePair);
                if (comp > 0) break;
                inx++;
            }
            oElements.Insert(inx, serviceRoutePair);
            return inx;
        }

        public void Remove(ServiceRoutePair serviceRoutePair)
        {
            oElements.Remove(serviceRoutePair);
        }

        public ServiceRoutePairEnumerator GetEnumerator()
        {
            return new ServiceRoutePairEnumerator(this);
        }

        internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
        {
            DBObject tempObject;
            foreach (ServiceRoutePair ele in oElements)
            {
                // A null set of included objects excludes every pair. If cascading is on, their
                // child pairs are still flagged, and they are flagged as excluded.
                if ((object)includedObjects == null)
                {
                    ele.IncludeInSynchronization = false;
                }
                else
                {
                    tempObject = null;
                    // The left entity's identity is used when it exists, and the right one only
                    // for right-only pairs. A pair with neither side set ends up excluded.
                    if ((object)ele.LeftEntity != null)
                    {
                        // A pair is included only if an object with the same owner, name and SQL
                        // object type is found in includedObjects.
                        tempObject = includedObjects.GetItem(ele.LeftEntity.Owner, ele.LeftEntity.Name, ele.LeftEntity.SqlObjectType);
                    }
                    else if ((object)ele.RightEntity != null)
                    {
                        tempObject = includedObjects.GetItem(ele.RightEntity.Owner, ele.RightEntity.Name, ele.RightEntity.SqlObjectType);
                    }
                    if ((object)tempObject == null)
                    {
                        ele.IncludeInSynchronization = false;
                    }
                    else
                    {
                        ele.IncludeInSynchronization = true;
                    }
                }
                if (cascadeToChildren)
                {
                    mibeDexCollectionHelper.FlagCollectionPairs(ele.ExtendedPropertyPairs, ele.IncludeInSynchronization);
                }
            }
        }

        internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
        {
            foreach (ServiceRoutePair ele in oElements)
            {
                // includeRelationTypes is a bit mask of ObjectRelation values. A pair is included
                // when its relation shares any bit with the mask, so 0 excludes everything.
                if (((int)ele.ObjectRelation & includeRelationTypes) != 0)
                {
                    ele.IncludeInSynchronization = true;
                }
                else
                {
                    ele.IncludeInSynchronization = false;
                }
                // Child extended property pairs are filtered by the same relation mask,
                // independent of whether the parent was included.
                if (cascadeToChildren && ele.ExtendedPropertyPairs != null)
                {
                    ((EntityPairBaseCollection)ele.ExtendedPropertyPairs).FlagObjects(includeRelationTypes);
                }
            }
        }
    }

}
