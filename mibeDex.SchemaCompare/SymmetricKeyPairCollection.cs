using System;
using System.Collections;

using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Typed implementation of enumerator for SymmetricKeyPairCollection.
	/// </summary>
	public class SymmetricKeyPairEnumerator:IEnumerator
	{
		/// <summary>
		/// Starts at -1, before the first element, until the first MoveNext.
		/// </summary>
		private int				_position;		// Current position of enumerator
		private SymmetricKeyPairCollection			_symmetricKeyPairs;		// Collection of symmetric key pairs

		public SymmetricKeyPairEnumerator(SymmetricKeyPairCollection symmetricKeyPairs)
		{
			_symmetricKeyPairs = symmetricKeyPairs;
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
				return _symmetricKeyPairs[_position];
			}
		}

		// Typed version of IEnumerator.Current
		public SymmetricKeyPair Current
		{
			get
			{
				return _symmetricKeyPairs[_position];
			}
		}
	
		// Declare the MoveNext method required by IEnumerator:
		public bool MoveNext()
		{
			// Count is read on every call, so the walk follows additions and removals made during
			// enumeration.
			if(_position < _symmetricKeyPairs.Count - 1)
			{
				_position++;
				return true;
			}
			// Reached the end of collection
			return false;
		}
	}

	/// <summary>
	/// Same search scheme as the other pair collections: binary search when bSorted is true, a
	/// linear Equals scan otherwise.
	/// </summary>
	public class SymmetricKeyPairCollection:EntityPairBaseCollection
	{
		/// <summary>
		/// Actual search function that performs search with BinarySearch
		/// (collection is always sorted in that case)
		/// </summary>
		/// <param name="searchEntity">
		/// Symmetric key being searched.
		/// </param>
		/// <returns>
		///  Returns SymmetricKeyPair object if one is found in collection. Exact match must be found.
		///  Returns null otherwise.
		///  </returns>
		private object BinarySearch(SymmetricKeyPair searchEntity)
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
		private object RegularSearch(SymmetricKeyPair searchEntity)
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

			foreach (SymmetricKeyPair item in oElements)
			{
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
		private object GetElement(SymmetricKeyPair entityPair)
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
		/// Flags symmetric keys that may be included in synchronization.
		/// </summary>
		/// <param name="includedObjects">
		/// Collection of database objects that may undergo synchronization.
		/// </param>
		/// <param name="cascadeToChildren">
		/// Indicates whether child objects are also need to be flagged.
		/// </param>
		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			foreach(SymmetricKeyPair pair in this.oElements)
			{
				// A null includedObjects excludes every key pair.
				if(includedObjects == null)
				{
					pair.IncludeInSynchronization = false;
				}
				else
				{
					DBObject dbObj = null;
					if(pair.LeftEntity != null)
					{
						// The left key is looked up first. The right key is used only for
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
			}
		}

		public SymmetricKeyPairCollection()
			:base()
		{
		}

		public SymmetricKeyPairCollection(bool sortCollection)
			:base(sortCollection)
		{
		}

		/// <summary>
		/// Gets pair from collection by its index.
		/// </summary>
		/// <param name="idx">Index of pair in collection that is looked up.</param>
		/// <returns>Returns pait with specified index. If there is no pair with specified index, then null is returned</returns>
		public SymmetricKeyPair this[int idx]
		{
			get
			{
				// An index past the end returns null, and only the upper bound is checked.
				if(idx >= oElements.Count)
				{
					return null;
				}
				return (SymmetricKeyPair)oElements[idx];
			}
		}


		/// <summary>
		/// Checks whether the collection already contains specified symmetric key pair.
		/// Function is used in scripting process.
		/// </summary>
		/// <param name="symmetricKeyPair">Symmetric key pair to search for.</param>
		/// <returns>Returns true if the collection contains specified pair. False otherwise.</returns>
		public bool Contains(SymmetricKeyPair symmetricKeyPair)
		{
			return !(GetElement(symmetricKeyPair) == null);
		}


		/// <summary>
		/// Checks whether the collection already contains specified symmetric key pair.
		/// Function is used in APIs.
		/// </summary>
		/// <param name="symmetricKey">Symmetric key pair to search for.</param>
		/// <returns>Returns true if the collection contains specified pair. False otherwise.</returns>
		public bool Contains(SymmetricKey symmetricKey)
		{
			return !(GetItem(symmetricKey) == null);
		}

		/// <summary>
		/// Gets collection item by owner and name.
		/// </summary>
		/// <param name="owner">Item owner to search for.</param>
		/// <param name="name">Item name to search for.</param>
		/// <returns>Returns pair that is found or null.</returns>
		public SymmetricKeyPair GetItem(string owner, string name)
		{
			// A null or empty name returns null without searching.
			if(name == null || name == string.Empty)
			{
				return null;
			}

			return GetItem(new SymmetricKey(owner, name));
		}

		/// <summary>
		/// Gets collection item symmetric key object.
		/// </summary>
		/// <param name="symmetricKey">Symmetric key object to search for.</param>
		/// <returns>Returns pair that is found or null.</returns>
		public SymmetricKeyPair GetItem(SymmetricKey symmetricKey)
		{
			SymmetricKeyPair pair = null;

			SymmetricKeyPair tmpPair1 = new SymmetricKeyPair(symmetricKey, symmetricKey);
			SymmetricKeyPair tmpPair2 = new SymmetricKeyPair(symmetricKey, null);
			SymmetricKeyPair tmpPair3 = new SymmetricKeyPair(null, symmetricKey);
			
			// The probe order gives precedence to two-sided pairs, then left-only, then
			// right-only.
			pair = (SymmetricKeyPair)GetElement(tmpPair1);	// Look for pair that has both left and right object
			if(pair == null)
			{
				pair = (SymmetricKeyPair)GetElement(tmpPair2);	// Look for pair that has object in left only
			}
			if(pair == null)
			{
				pair =  (SymmetricKeyPair)GetElement(tmpPair3);	// Look for pair that has object in right only
			}

			return pair;
		}


		/// <summary>
		/// Adds new pair to collection.
		/// </summary>
		/// <param name="symmetricKeyPair">Pair to add.</param>
		/// <returns>Zero based position of inserted entity.</returns>
		public int Add(SymmetricKeyPair symmetricKeyPair)
		{
			if(!bSorted)
			{
				return oElements.Add(symmetricKeyPair);
			}
			
			// In update mode items are appended unsorted until the collection is re-sorted.
			if(bUpdateMode)
			{
				// This mode is faster when a bunch of item are added to list.
				return oElements.Add(symmetricKeyPair);
			}
			
			// This is slower because we have to figure out where exactly to insert item
			int nPos = 0;
			int nRes;
			// Insertion goes after equal items. For example, with [a, b, b, c] a new b lands at
			// position 3.
			foreach (SymmetricKeyPair item in oElements)
			{
				nRes = item.CompareTo(symmetricKeyPair);
				if(nRes > 0)
				{
					break;
				}
				nPos++;
			}
			// Insert in exact location
			oElements.Insert(nPos, symmetricKeyPair);
			return nPos;
		}

		/// <summary>
		/// Removes pair from collection.
		/// </summary>
		/// <param name="symmetricKeyPair">Pair to remove.</param>
		public void Remove(SymmetricKeyPair symmetricKeyPair)
		{
			oElements.Remove(symmetricKeyPair);
		}


		/// <summary>
		/// Returns typed collection enumerator
		/// </summary>
		public SymmetricKeyPairEnumerator GetEnumerator()
		{
			return new SymmetricKeyPairEnumerator(this);	
		}
	}
}
