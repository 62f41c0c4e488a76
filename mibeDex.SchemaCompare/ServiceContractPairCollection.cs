namespace mibeDex.SchemaCompare
{
	using System;
	using System.Collections;
	using mibeDex.ObjectSchema;

	/// <summary>
	/// Enumerates a maintained collection of service contract pairs. Read-only.
	/// </summary>
	/// <remarks>
	/// Enumerates a maintained collection of service contract pairs. Produced by the <see cref='mibeDexSchemaCompare' /> objects.
	/// </remarks>
	public class ServiceContractPairEnumerator : IEnumerator
	{
		private int _position;
		private ServiceContractPairCollection _serviceContractPairs;

		/// <summary>
		/// Creates a new ServiceContractPairEnumerator.
		/// </summary>
		/// <param name="serviceContractPairs">The service contract pair collection.</param>
		public ServiceContractPairEnumerator(ServiceContractPairCollection serviceContractPairs)
		{
			_serviceContractPairs = serviceContractPairs;
			// Starts before the first element, so MoveNext must be called before Current is read.
			_position = -1;
		}

		/// <summary>
		/// Resets the enumerator.
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			// Before MoveNext the position is -1. The indexer only guards the upper bound, so
			// reading Current at that point throws.
			get { return _serviceContractPairs[_position]; }
		}

		/// <summary>
		/// Gets the current service contract pair.
		/// </summary>
		public ServiceContractPair Current
		{
			get { return _serviceContractPairs[_position]; }
		}

		/// <summary>
		/// Moves to the next service contract pair in the collection.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			// Stops at Count - 1. An empty collection returns false on the first call.
			if (_position < _serviceContractPairs.Count - 1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
	}

	/// <summary>
	/// Used to store a maintained collection of service contract pairs.
	/// </summary>
	/// <remarks>
	/// Used to store a maintained collection of service contract pairs.
	/// </remarks>
	public class ServiceContractPairCollection : EntityPairBaseCollection
	{
		#region PRIVATE UTILITY METHODS

		private object BinarySearch(ServiceContractPair searchEntity)
		{
			if (searchEntity == null)
				return null;

			if (oElements == null)
				return null;

			// The list must be kept in CompareTo order for the search to be valid. Only Add in
			// sorted, non-update mode guarantees that order.
			int iPos = oElements.BinarySearch(searchEntity);

			if (iPos >= 0)
				return oElements[iPos];

			return null;
		}

		private object RegularSearch(ServiceContractPair searchEntity)
		{
			object item = null;

			if (searchEntity == null)
				return null;

			if (oElements == null)
				return null;

			foreach (ServiceContractPair o in oElements)
			{
				// This uses Equals, which is CompareTo == 0, so it matches on the pair order, not
				// on reference identity.
				if (o.Equals(searchEntity))
				{
					item = o;
					break;
				}
			}

			return item;
		}

		private object GetElement(ServiceContractPair entityPair)
		{
			if (bSorted)
				return BinarySearch(entityPair);
			else
				return RegularSearch(entityPair);
		}
		#endregion

		#region INTERNAL METHODS

		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			DBObject newObj;
			foreach (ServiceContractPair sPair in oElements)
			{
				// A null inclusion list excludes every pair.
				if (includedObjects == null)
				{
					sPair.IncludeInSynchronization = false;
				}
				else
				{
					newObj = null;
					// The pair is looked up by the left object when it exists, otherwise by the
					// right. A pair with both sides null is excluded.
					if (sPair.LeftEntity != null)
						newObj = includedObjects.GetItem(sPair.LeftEntity.Owner, sPair.LeftEntity.Name, sPair.LeftEntity.SqlObjectType);
					else if (sPair.RightEntity != null)
						newObj = includedObjects.GetItem(sPair.RightEntity.Owner, sPair.RightEntity.Name, sPair.RightEntity.SqlObjectType);
					if (newObj == null)
						sPair.IncludeInSynchronization = false;
					else
						sPair.IncludeInSynchronization = true;
				}

				if (cascadeToChildren)
					mibeDexCollectionHelper.FlagCollectionPairs(sPair.ExtendedPropertyPairs, sPair.IncludeInSynchronization);
			}
		}

		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			foreach (ServiceContractPair sPair in oElements)
			{
				// The relation is tested as a bit flag, so several relation types can be included
				// at once.
				if (((int)sPair.ObjectRelation & includeRelationTypes) != 0)
					sPair.IncludeInSynchronization = true;
				else
					sPair.IncludeInSynchronization = false;

				if (cascadeToChildren && sPair.ExtendedPropertyPairs != null)
					sPair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
			}
		}
		#endregion

		#region CONSTRUCTORS & PROPERTIES

		/// <summary>
		/// Creates a new service contract pair collection, unsorted.
		/// </summary>
		public ServiceContractPairCollection()
			: base()
		{ }

		/// <summary>
		/// Creates a new service contract pair collection.
		/// </summary>
		/// <param name="sortCollection">Whether to sort the collection when it is updated.</param>
		public ServiceContractPairCollection(bool sortCollection)
			: base(sortCollection)
		{ }

		/// <summary>
		/// The service contract pair objects in the collection at the specified position.
		/// </summary>
		public ServiceContractPair this[int idx]
		{
			get
			{
				// An index at or past Count returns null instead of throwing. A negative index is
				// not caught here.
				if (idx >= oElements.Count)
					return null;
				else
					return (ServiceContractPair)oElements[idx];
			}
		}
		#endregion

		#region PUBLIC METHODS DEFINED ON TOP OF BASE
		/// <summary>
		/// Determines whether a service contrat pair is contained in the collection.
		/// </summary>
		/// <param name="serviceContractPair">The service contract pair to be searched.</param>
		/// <returns>Whether the service contract pair is contained in the collection.</returns>
		public bool Contains(ServiceContractPair serviceContractPair)
		{
			return !(GetElement(serviceContractPair) == null);
		}

		/// <summary>
		/// Determines whether a service contrat pair is contained in the collection.
		/// </summary>
		/// <param name="serviceContract">The service contract to be searched.</param>
		/// <returns>Whether the service contract pair is contained in the collection.</returns>
		public bool Contains(ServiceContract serviceContract)
		{
			return !(GetItem(serviceContract) == null);
		}

		/// <summary>
		/// Gets a service contract pair by the contract's owner and name, if it exists.
		/// </summary>
		/// <param name="owner">The service contract's owner.</param>
		/// <param name="name">The service contract's name.</param>
		/// <returns>The service contract, if it exists in the collection; null otherwise.</returns>
		public ServiceContractPair GetItem(string owner, string name)
		{
			// A null or empty name returns null without searching.
			if (name == null || name == string.Empty)
				return null;

			return GetItem(new ServiceContract(owner, name));
		}

		/// <summary>
		/// Gets a service contract pair by the service contract, if it exists.
		/// </summary>
		/// <param name="serviceContract">The service contract to search for.</param>
		/// <returns>The service contract pair, if it exists in the collection; null otherwise.</returns>
		public ServiceContractPair GetItem(ServiceContract serviceContract)
		{
			ServiceContractPair cEntity = null;

			// The collection stores pairs that may be one-sided. The search tries the object on
			// both sides first, then left only, then right only.
			ServiceContractPair cEntity1 = new ServiceContractPair(serviceContract, serviceContract);
			ServiceContractPair cEntity2 = new ServiceContractPair(serviceContract, null);
			ServiceContractPair cEntity3 = new ServiceContractPair(null, serviceContract);

			cEntity = (ServiceContractPair)GetElement(cEntity1);

			if (cEntity == null)
				cEntity = (ServiceContractPair)GetElement(cEntity2);

			if (cEntity == null)
				cEntity = (ServiceContractPair)GetElement(cEntity3);

			return cEntity;
		}

		/// <summary>
		/// Adds a new service contract pair to the collection.
		/// </summary>
		/// <param name="serviceContractPair"></param>
		/// <returns></returns>
		public int Add(ServiceContractPair serviceContractPair)
		{
			if (!bSorted)
				return oElements.Add(serviceContractPair);

			// In update mode items are appended unsorted. Binary search is only valid once the
			// collection has been reordered.
			if (bUpdateMode)
				return oElements.Add(serviceContractPair);

			int idx = 0;
			int comp;
			// This is a linear scan for the first element greater than the new one. Equal elements
			// keep their insertion order, and the new item goes after them.
			foreach (ServiceContractPair cEntity in oElements)
			{
				comp = cEntity.CompareTo(serviceContractPair);
				if (comp > 0)
					break;
				idx++;
			}

			oElements.Insert(idx, serviceContractPair);
			return idx;
		}

		/// <summary>
		/// Removes a service contract pair from the collection.
		/// </summary>
		/// <param name="serviceContractPair">The service contract pair to remove.</param>
		public void Remove(ServiceContractPair serviceContractPair)
		{
			oElements.Remove(serviceContractPair);
		}

		/// <summary>
		/// Gets an enumerator for the collection.
		/// </summary>
		/// <returns>An enumerator for the collection.</returns>
		public ServiceContractPairEnumerator GetEnumerator()
		{
			return new ServiceContractPairEnumerator(this);
		}
		#endregion
	}
}
