using System;
using System.Collections;

using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Typed implementation of enumerator for ServiceMessagePairCollection.
	/// </summary>
	public class ServiceMessagePairEnumerator:IEnumerator
	{
		/// <summary>
		/// Starts at -1, before the first element, as IEnumerator requires until the first
		/// MoveNext.
		/// </summary>
		private int				_position;		// Current position of enumerator
		private ServiceMessagePairCollection			_serviceMessagePairs;		// Collection of service message pairs

		public ServiceMessagePairEnumerator(ServiceMessagePairCollection serviceMessagePairs)
		{
			_serviceMessagePairs = serviceMessagePairs;
			_position = -1;
		}

		// Declare the Reset method required by IEnumerator:
		public void Reset()
		{
			_position = -1;
		}

		// Declare the Current property required by IEnumerator:
		Object IEnumerator.Current
		{
			get
			{
				// Reading Current before MoveNext, or after it returns false, asks the indexer for
				// -1 or the last index.
				return _serviceMessagePairs[_position];
			}
		}

		// Typed version of IEnumerator.Current
		public ServiceMessagePair Current
		{
			get
			{
				return _serviceMessagePairs[_position];
			}
		}
	
		// Declare the MoveNext method required by IEnumerator:
		public bool MoveNext()
		{
			// Count is read on every call, so items added during enumeration are visited, and
			// removed ones shorten the walk.
			if(_position < _serviceMessagePairs.Count - 1)
			{
				_position++;
				return true;
			}
			// Reached the end of collection
			return false;
		}
	}

	/// <summary>
	/// The collection can be sorted or unsorted. Lookups use binary search only when bSorted is
	/// true, and a linear Equals scan otherwise.
	/// </summary>
	public class ServiceMessagePairCollection:EntityPairBaseCollection
	{
		/// <summary>
		/// Actual search function that performs search with BinarySearch
		/// (collection is always sorted in that case)
		/// </summary>
		/// <param name="searchEntity">
		/// Service messsage being searched.
		/// </param>
		/// <returns>
		///  Returns ServiceMessagePair object if one is found in collection. Exact match must be found.
		///  Returns null otherwise.
		///  </returns>
		private object BinarySearch(ServiceMessagePair searchEntity)
		{
			if(searchEntity == null)
			{
				return null;
			}

			if(oElements == null)
			{
				return null;
			}

			// Collection must be sorted!
			int nIndex = oElements.BinarySearch(searchEntity);
			if(nIndex >= 0)
			{
				return oElements[nIndex];
			}
			return null;
		}
		/// <summary>
		/// Actual search function that performs regular search
		/// (collection may not be sorted in this case).
		/// </summary>
		private object RegularSearch(ServiceMessagePair searchEntity)
		{
			object objRes = null;

			if(searchEntity == null)
			{
				return null;
			}

			if(oElements == null)
			{
				return null;
			}

			foreach (ServiceMessagePair item in oElements)
			{
				// The first equal item wins when the collection holds duplicates.
				if(item.Equals(searchEntity))
				{
					objRes=item;
					break;
				}
			}
			return objRes;
		}


		/// <summary>
		/// Returns element, stored in collection, that matches the one be looking for.
		/// </summary>
		private object GetElement(ServiceMessagePair entityPair)
		{
			if(bSorted)
			{
				return BinarySearch(entityPair);
			}
			else
			{
				return RegularSearch(entityPair);
			}
		}

		/// <summary>
		/// Flags service messages that may be included in synchronization.
		/// </summary>
		/// <param name="includedObjects">
		/// Collection of database objects that may undergo synchronization.
		/// </param>
		/// <param name="cascadeToChildren">
		/// Indicates whether child objects are also need to be flagged.
		/// </param>
		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			foreach(ServiceMessagePair pair in this.oElements)
			{
				// A null includedObjects excludes every pair instead of including all of them.
				if(includedObjects == null)
				{
					pair.IncludeInSynchronization = false;
				}
				else
				{
					DBObject dbObj = null;
					if(pair.LeftEntity != null)
					{
						// The left object is looked up first. The right object is used only for
						// right-only pairs.
						dbObj = includedObjects.GetItem(pair.LeftEntity.Owner, pair.LeftEntity.Name, pair.LeftEntity.SqlObjectType);
					}
					else if(pair.RightEntity != null)
					{
						dbObj = includedObjects.GetItem(pair.RightEntity.Owner, pair.RightEntity.Name, pair.RightEntity.SqlObjectType);
					}
					if(dbObj == null)
					{
						pair.IncludeInSynchronization = false;
					}
					else
					{
						pair.IncludeInSynchronization = true;
					}
				}
				// Cascade to child entities if specified.
				if(cascadeToChildren)
				{
					// Cascade down to extended property pairs
					mibeDexCollectionHelper.FlagCollectionPairs(pair.ExtendedPropertyPairs, pair.IncludeInSynchronization);
				}
			}
		}

		/// <summary>
		/// Flags service messages according to relation type.
		/// </summary>
		/// <param name="includeRelationTypes">
		/// Flags that match ObjectRelation enumeration.
		/// </param>
		/// <param name="cascadeToChildren">
		/// Indicates whether child objects are also need to be flagged.
		/// </param>
		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			foreach(ServiceMessagePair pair in this.oElements)
			{
				// includeRelationTypes is a bit mask. A pair is included if any of its relation
				// bits is set in the mask.
				if(((int)pair.ObjectRelation & includeRelationTypes) != 0)
				{
					pair.IncludeInSynchronization = true;
				}
				else
				{
					pair.IncludeInSynchronization = false;
				}
				// Cascade to child entities if specified.
				if(cascadeToChildren)
				{
					// Cascade down to extended property pairs
					if(pair.ExtendedPropertyPairs != null)
					{
						((EntityPairBaseCollection)pair.ExtendedPropertyPairs).FlagObjects(includeRelationTypes);
					}
				}
			}
		}
	
		public ServiceMessagePairCollection()
			:base()
		{
		}

		public ServiceMessagePairCollection(bool sortCollection)
			:base(sortCollection)
		{
		}

		/// <summary>
		/// Gets pair from collection by its index.
		/// </summary>
		/// <param name="idx">Index of pair in collection that is looked up.</param>
		/// <returns>Returns pait with specified index. If there is no pair with specified index, then null is returned</returns>
		public ServiceMessagePair this[int idx]
		{
			get
			{
				// An index past the end returns null. Only the upper bound is checked, so a
				// negative index reaches the underlying list.
				if(idx >= oElements.Count)
				{
					return null;
				}
				return (ServiceMessagePair)oElements[idx];
			}
		}


		/// <summary>
		/// Checks whether the collection already contains specified service message pair.
		/// Function is used in scripting process.
		/// </summary>
		/// <param name="serviceMessagePair">Service message pair to search for.</param>
		/// <returns>Returns true if the collection contains specified pair. False otherwise.</returns>
		public bool Contains(ServiceMessagePair serviceMessagePair)
		{
			return !(GetElement(serviceMessagePair) == null);
		}


		/// <summary>
		/// Checks whether the collection already contains specified service message pair.
		/// Function is used in APIs.
		/// </summary>
		/// <param name="serviceMessage">Service message pair to search for.</param>
		/// <returns>Returns true if the collection contains specified pair. False otherwise.</returns>
		public bool Contains(ServiceMessageType serviceMessage)
		{
			return !(GetItem(serviceMessage) == null);
		}

		/// <summary>
		/// Gets collection item by owner and name.
		/// </summary>
		/// <param name="owner">Item owner to search for.</param>
		/// <param name="name">Item name to search for.</param>
		/// <returns>Returns pair that is found or null.</returns>
		public ServiceMessagePair GetItem(string owner, string name)
		{
			// A null or empty name returns null without searching.
			if(name == null || name == string.Empty)
			{
				return null;
			}

			return GetItem(new ServiceMessageType(owner, name));
		}

		/// <summary>
		/// Gets collection item service message object.
		/// </summary>
		/// <param name="serviceMessage">Service message object to search for.</param>
		/// <returns>Returns pair that is found or null.</returns>
		public ServiceMessagePair GetItem(ServiceMessageType serviceMessage)
		{
			ServiceMessagePair pair = null;

			// Three probes are built because a stored pair may hold the object on both sides, the
			// left only, or the right only.
			ServiceMessagePair tmpPair1 = new ServiceMessagePair(serviceMessage, serviceMessage);
			ServiceMessagePair tmpPair2 = new ServiceMessagePair(serviceMessage, null);
			ServiceMessagePair tmpPair3 = new ServiceMessagePair(null, serviceMessage);
			
			// The probe order sets precedence: a two-sided pair is preferred over a left-only one,
			// and that over a right-only one.
			pair = (ServiceMessagePair)GetElement(tmpPair1);	// Look for pair that has both left and right object
			if(pair == null)
			{
				pair = (ServiceMessagePair)GetElement(tmpPair2);	// Look for pair that has object in left only
			}
			if(pair == null)
			{
				pair =  (ServiceMessagePair)GetElement(tmpPair3);	// Look for pair that has object in right only
			}

			return pair;
		}


		/// <summary>
		/// Adds new pair to collection.
		/// </summary>
		/// <param name="serviceMessagePair">Pair to add.</param>
		/// <returns>Zero based position of inserted entity.</returns>
		public int Add(ServiceMessagePair serviceMessagePair)
		{
			if(!bSorted)
			{
				return oElements.Add(serviceMessagePair);
			}
			
			// In update mode items are appended unsorted. Sorted lookups are unreliable until the
			// collection is re-sorted.
			if(bUpdateMode)
			{
				// This mode is faster when a bunch of item are added to list.
				return oElements.Add(serviceMessagePair);
			}
			
			// This is slower because we have to figure out where exactly to insert item
			int nPos = 0;
			int nRes;
			// The loop stops at the first item greater than the new pair, so the new pair goes
			// after any equal items. For example, with [a, b, b, c] a new b is inserted at
			// position 3.
			foreach (ServiceMessagePair item in oElements)
			{
				nRes = item.CompareTo(serviceMessagePair);
				if(nRes > 0)
				{
					break;
				}
				nPos++;
			}
			// Insert in exact location
			oElements.Insert(nPos, serviceMessagePair);
			return nPos;
		}

		/// <summary>
		/// Removes pair from collection.
		/// </summary>
		/// <param name="serviceMessagePair">Pair to remove.</param>
		public void Remove(ServiceMessagePair serviceMessagePair)
		{
			// Removal uses the list's equality, which for pairs is CompareTo returning 0.
			oElements.Remove(serviceMessagePair);
		}


		/// <summary>
		/// Returns typed collection enumerator
		/// </summary>
		public ServiceMessagePairEnumerator GetEnumerator()
		{
			return new ServiceMessagePairEnumerator(this);	
		}
	}
}
