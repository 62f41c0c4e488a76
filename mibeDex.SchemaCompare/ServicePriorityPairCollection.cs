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
	public class ServicePriorityPairCollection : EntityPairBaseCollection
	{
		#region "Private Methods"
		
		/// <summary>
		/// Performs a binary search on the array
		/// </summary>
		/// <param name="searchEntity">Entity object to search for in the parent collection</param>
		/// <returns>The search object if it is found in the parent collection, null otherwise</returns>
		private object BinarySearch(ServicePriorityPair searchEntity)
		{
			// A null key or an empty backing list gives no match.
			if (searchEntity == null)
				return null;
			if (oElements == null)
				return null;

			// Binary search is correct only while elements stay in CompareTo order; appends made
			// in update mode can break it.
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
		private object RegularSearch(ServicePriorityPair searchEntity)
		{
			object oReturn = null;

			if (searchEntity == null)
				return null;
			if (oElements == null)
				return null;

			// The linear scan returns the first element that Equals the key.
			foreach (ServicePriorityPair o in oElements)
			{
				if (o.Equals(searchEntity))
				{
					oReturn = o;
					break;
				}
			}

			return oReturn;

		}

		private object GetElement(ServicePriorityPair entityPair)
		{
			// The sorted flag chooses binary search over a linear scan.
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
			foreach (ServicePriorityPair entityPair in oElements)
			{
				// A null include list excludes every pair.
				if (includedObjects == null)
				{
					entityPair.IncludeInSynchronization = false;
					continue;
				}

				dbObject = null;
				// The left entity is used for the lookup when present, otherwise the right.
				if (entityPair.LeftEntity != null)
					dbObject = includedObjects.GetItem(entityPair.LeftEntity.Owner, entityPair.LeftEntity.Name, entityPair.LeftEntity.SqlObjectType);
				else if (entityPair.RightEntity != null)
					dbObject = includedObjects.GetItem(entityPair.RightEntity.Owner, entityPair.RightEntity.Name, entityPair.RightEntity.SqlObjectType);

				// A pair is included only when owner, name and type are found in the list;
				// cascadeToChildren is not read.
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

		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			foreach (ServicePriorityPair entityPair in oElements)
			{
				// includeRelationTypes is a bit mask of relation values; a pair is included when
				// any of its relation bits are set. A mask of 0 excludes everything.
				if (((int)entityPair.ObjectRelation & includeRelationTypes) != 0)
					entityPair.IncludeInSynchronization = true;
				else
					entityPair.IncludeInSynchronization = false;
			}
		}

		#endregion

		#region "Construction"
		/// <summary>
		/// Creates a new, unsorted instance of the ServicePriorityPairCollection class with
		/// the default collection capacity.
		/// </summary>
		public ServicePriorityPairCollection() : base()
		{
		}

		/// <summary>
		/// Creates a new instance of the ServicePriorityPairCollection class with
		/// the default capaciy and specified sort setting.
		/// </summary>
		/// <param name="sortCollection">true to enable a Binary Search, false to enable a Sequenctial Array Search</param>
		public ServicePriorityPairCollection(bool sortCollection) : base(sortCollection)
		{
		}

		#endregion

		#region "Public Properties"

		/// <summary>
		/// Gets the EntityPair by index within the collection.
		/// </summary>
		/// <param name="idx">The index to get.</param>
		public ServicePriorityPair this[int idx] 
		{
			get
			{ 
				// An index past the end gives null; a negative index still throws.
				if (idx >= oElements.Count)
				{
					return null;
				}
				else
				{
                    return (ServicePriorityPair)oElements[idx];
				}
			}
		}

		#endregion
		
		#region "Public Methods"
		/// <summary>
		/// Returns true if the element is found in the collection.
		/// </summary>
		/// <returns>A boolean</returns>
		public bool Contains(ServicePriorityPair servicePriorityPair)
		{
			return GetElement(servicePriorityPair) != null;
		}

		/// <summary>
		/// Returns true if the element is found in the collection.
		/// </summary>
		/// <returns>A boolean</returns>
		public bool Contains(ServicePriority servicePrioriy)
		{
			return this.GetItem(servicePrioriy) != null;
		}

		/// <summary>
		/// Returns an item from right or left side of the entity pair
		/// </summary>
		/// <returns>The matching pair, null otherwise</returns>
		public ServicePriorityPair GetItem(string name)
		{
			if (name == null || name == string.Empty)
				return null;

			// Lookup by name builds a temporary priority carrying only that name, so a match
			// depends on what the priority comparison uses.
			return GetItem(new ServicePriority(name));
		}

		/// <summary>
		/// Returns an item from right or left side of the entity pair
		/// </summary>
		/// <returns>The matching pair, null otherwise</returns>
		public ServicePriorityPair GetItem(ServicePriority servicePriority)
		{
			ServicePriorityPair ep = null;

			// Tries a full pair, then left-only, then right-only, since presence of sides affects
			// ordering and equality.
			ServicePriorityPair searchDbObject = new ServicePriorityPair(servicePriority, servicePriority);
			ServicePriorityPair searchDbObjectLeft = new ServicePriorityPair(servicePriority, null);
			ServicePriorityPair searchDbObjectRight = new ServicePriorityPair(null, servicePriority);

			ep = (ServicePriorityPair)GetElement(searchDbObject);
			if (ep == null)
				ep = (ServicePriorityPair)GetElement(searchDbObjectLeft);
			if (ep == null)
				ep = (ServicePriorityPair)GetElement(searchDbObjectRight);

			return ep;
		}

		/// <summary>
		/// Adds an object to the collection.
		/// </summary>
		/// <param name="servicePriorityPair">The pair to be added to the collection.</param>
		/// <returns>The zero-based index at which the pair has been added.</returns>
		public int Add(ServicePriorityPair servicePriorityPair)
		{
			if (!this.bSorted)
				return oElements.Add(servicePriorityPair);
			else if (this.bUpdateMode)
				return this.oElements.Add(servicePriorityPair);
			else
			{
				int iPos = 0;
				int iFlag;

				foreach (ServicePriorityPair o in this.oElements)
				{
					// Inserts after every element that compares equal or lower, so equal pairs
					// keep their insertion order; each insert costs O(n).
					iFlag = o.CompareTo(servicePriorityPair);

					if (iFlag > 0)
						break;

					iPos += 1;
				}

				oElements.Insert(iPos, servicePriorityPair);
				return iPos;
			}

		}

		/// <summary>
		/// Removes the first occurrence of a specific object from the collection.
		/// </summary>
		/// <param name="servicePriorityPair">The pair to remove from the collection.</param>
		public void Remove(ServicePriorityPair servicePriorityPair)
		{
			// Removal matches by Equals, that is, by pair comparison.
			oElements.Remove(servicePriorityPair);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		public new ServicePriotityPairEnumerator GetEnumerator()
		{
			return new ServicePriotityPairEnumerator(this);
		}

		#endregion
	}
}
