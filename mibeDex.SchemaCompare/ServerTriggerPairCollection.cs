using System;

using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// A collection of EntityPair objects
	/// </summary>
	/// <remarks>
	/// Pairs are sorted and unique by LeftEntity then RighEntity reference
	/// </remarks>
	public class ServerTriggerPairCollection : EntityPairBaseCollection
	{
		#region "Private Methods"
		
		/// <summary>
		/// Performs a binary search on the array
		/// </summary>
		/// <param name="searchEntity">Entity object to search for in the parent collection</param>
		/// <returns>The search object if it is found in the parent collection, null otherwise</returns>
		private object BinarySearch(ServerTriggerPair searchEntity)
		{
			// A null search key or an empty backing list means no match.
			if (searchEntity == null)
				return null;
			if (oElements == null)
				return null;

			// Binary search depends on the elements staying in CompareTo order; items appended in
			// update mode can break that.
			int iLoc = oElements.BinarySearch(searchEntity);

			if (iLoc >= 0)
				return this.oElements[iLoc];
			else
				return null;

		}

		/// <summary>
		/// Performs a regular search on the array
		/// </summary>
		/// <param name="searchEntity">Entity object to search for in the parent collection</param>
		/// <returns>The search object if it is found in the parent collection, null otherwise</returns>
		private object RegularSearch(ServerTriggerPair searchEntity)
		{
			object oReturn = null;

			if (searchEntity == null)
				return null;
			if (oElements == null)
				return null;

			// The linear scan returns the first element that Equals the key.
			foreach (ServerTriggerPair o in oElements)
			{
				if (o.Equals(searchEntity))
				{
					oReturn = o;
					break;
				}
			}

			return oReturn;

		}

		private object GetElement(ServerTriggerPair entityPair)
		{
			// The sorted flag decides whether lookups use binary search or a linear scan.
			if (bSorted)
				return BinarySearch(entityPair);
			else
				return RegularSearch(entityPair);
		}

		#endregion

		#region "Internal Methods"

		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			DBObject dbObject;
			foreach (ServerTriggerPair entityPair in oElements)
			{
				// A null include list takes every pair out of synchronization.
				if (includedObjects == null)
				{
					entityPair.IncludeInSynchronization = false;
					continue;
				}

				dbObject = null;
				// The left entity is used for the lookup when present; the right side is used only
				// for right-only pairs.
				if (entityPair.LeftEntity != null)
					dbObject = includedObjects.GetItem(entityPair.LeftEntity.Owner, entityPair.LeftEntity.Name, entityPair.LeftEntity.SqlObjectType);
				else if (entityPair.RightEntity != null)
					dbObject = includedObjects.GetItem(entityPair.RightEntity.Owner, entityPair.RightEntity.Name, entityPair.RightEntity.SqlObjectType);

				// A pair is included only when its owner, name and type are found in the include
				// list. cascadeToChildren is not read.
				if (dbObject == null)
				{
					entityPair.IncludeInSynchronization = false;
					continue;
				}
				else
				{
					entityPair.IncludeInSynchronization = true;
				}
			}
		}

		#endregion

		#region "Construction"
		/// <summary>
		/// Creates a new, unsorted instance of the ServerTriggerPairCollection class with
		/// the default collection capacity.
		/// </summary>
		public ServerTriggerPairCollection() : base()
		{
		}

		/// <summary>
		/// Creates a new instance of the ServerTriggerPairCollection class with
		/// the default capaciy and specified sort setting.
		/// </summary>
		/// <param name="sortCollection">true to enable a Binary Search, false to enable a Sequenctial Array Search</param>
		public ServerTriggerPairCollection(bool sortCollection) : base(sortCollection)
		{
		}

		#endregion

		#region "Public Properties"

		/// <summary>
		/// Gets the EntityPair by index within the collection.
		/// </summary>
		/// <param name="idx">The index to get.</param>
		public ServerTriggerPair this[int idx] 
		{
			get
			{ 
				// An index past the end returns null rather than throwing; a negative index still
				// throws.
				if (idx >= oElements.Count)
				{
					return null;
				}
				else
				{
                    return (ServerTriggerPair)oElements[idx];
				}
			}
		}

		#endregion
		
		#region "Public Methods"
		/// <summary>
		/// Returns true if the element is found in the collection.
		/// </summary>
		/// <returns>A boolean</returns>
		public bool Contains(ServerTriggerPair serverTriggerPair)
		{
			return GetElement(serverTriggerPair) != null;
		}

		/// <summary>
		/// Returns true if the element is found in the collection.
		/// </summary>
		/// <returns>A boolean</returns>
		public bool Contains(ServerTrigger serverTrigger)
		{
			return this.GetItem(serverTrigger) != null;
		}

		/// <summary>
		/// Returns an item from right or left side of the entity pair
		/// </summary>
		/// <returns>The matching pair, null otherwise</returns>
		public ServerTriggerPair GetItem(string name)
		{
			if (name == null || name == string.Empty)
				return null;

			// Lookup by name builds a temporary trigger carrying only that name, so a match
			// depends on what the trigger comparison uses.
			return GetItem(new ServerTrigger(name));
		}

		/// <summary>
		/// Returns an item from right or left side of the entity pair
		/// </summary>
		/// <returns>The matching pair, null otherwise</returns>
		public ServerTriggerPair GetItem(ServerTrigger serverTrigger)
		{
			ServerTriggerPair ep = null;

			// Tries a full pair, then left-only, then right-only, since CompareTo ranks pairs by
			// which sides are present.
			ServerTriggerPair searchDbObject = new ServerTriggerPair(serverTrigger, serverTrigger);
			ServerTriggerPair searchDbObjectLeft = new ServerTriggerPair(serverTrigger, null);
			ServerTriggerPair searchDbObjectRight = new ServerTriggerPair(null, serverTrigger);

			ep = (ServerTriggerPair)GetElement(searchDbObject);
			if (ep == null)
				ep = (ServerTriggerPair)GetElement(searchDbObjectLeft);
			if (ep == null)
				ep = (ServerTriggerPair)GetElement(searchDbObjectRight);

			return ep;
		}

		/// <summary>
		/// Adds an object to the collection.
		/// </summary>
		/// <param name="serverTriggerPair">The pair to be added to the collection.</param>
		/// <returns>The zero-based index at which the pair has been added.</returns>
		public int Add(ServerTriggerPair serverTriggerPair)
		{
			if (!this.bSorted)
				return oElements.Add(serverTriggerPair);
			else if (this.bUpdateMode)
				return this.oElements.Add(serverTriggerPair);
			else
			{
				int iPos = 0;
				int iFlag;

				foreach (ServerTriggerPair o in this.oElements)
				{
					// The new pair goes after every element that compares equal or lower, so equal
					// pairs keep their insertion order. Each insert costs O(n).
					iFlag = o.CompareTo(serverTriggerPair);

					if (iFlag > 0)
						break;

					iPos += 1;
				}

				oElements.Insert(iPos, serverTriggerPair);
				return iPos;
			}

		}

		/// <summary>
		/// Removes the first occurrence of a specific object from the collection.
		/// </summary>
		/// <param name="serverTriggerPair">The pair to remove from the collection.</param>
		public void Remove(ServerTriggerPair serverTriggerPair)
		{
			// Removal matches through Equals, which is the pair comparison.
			oElements.Remove(serverTriggerPair);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		public new ServerTriggerPairEnumerator GetEnumerator()
		{
			return new ServerTriggerPairEnumerator(this);
		}

		#endregion
	}
}
