namespace mibeDex.SchemaCompare
{
	using System;
	using System.Collections;
	using mibeDex.ObjectSchema;

	/// <summary>
	/// Enumerates a maintained collection of service queue pairs. Read-only.
	/// </summary>
	/// <remarks>
	/// Enumerates a maintained collection of service queue pairs. Produced by the <see cref='mibeDexSchemaCompare' /> objects.
	/// </remarks>
	public class ServiceQueuePairEnumerator : IEnumerator
	{
		private int _position;
		private ServiceQueuePairCollection _serviceQueuePairs;

		/// <summary>
		/// Creates a new ServiceQueuePairEnumerator.
		/// </summary>
		/// <param name="serviceQueuePairs">The service queue pair collection.</param>
		public ServiceQueuePairEnumerator(ServiceQueuePairCollection serviceQueuePairs)
		{
			_serviceQueuePairs = serviceQueuePairs;
			// Starts before the first element, so MoveNext must be called before Current is valid.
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
			// At position -1 the indexer is given a negative index, which it does not guard, so
			// this throws.
			get { return _serviceQueuePairs[_position]; }
		}

		/// <summary>
		/// Gets the current service queue pair.
		/// </summary>
		public ServiceQueuePair Current
		{
			get { return _serviceQueuePairs[_position]; }
		}

		/// <summary>
		/// Moves to the next service queue pair in the collection.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			// Advances only while a next element exists. An empty collection yields nothing.
			if (_position < _serviceQueuePairs.Count - 1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
	}

	/// <summary>
	/// Used to store a maintained collection of service queue pairs.
	/// </summary>
	/// <remarks>
	/// Used to store a maintained collection of service queue pairs.
	/// </remarks>
	public class ServiceQueuePairCollection : EntityPairBaseCollection
	{
		#region PRIVATE UTILITY METHODS

		private object BinarySearch(ServiceQueuePair searchEntity)
		{
			if (searchEntity == null)
				return null;

			if (oElements == null)
				return null;

			// This is valid only while the elements are in CompareTo order. Items appended in
			// update mode or to an unsorted list break it.
			int iPos = oElements.BinarySearch(searchEntity);

			if (iPos >= 0)
				return oElements[iPos];

			return null;
		}

		private object RegularSearch(ServiceQueuePair searchEntity)
		{
			object item = null;

			if (searchEntity == null)
				return null;

			if (oElements == null)
				return null;

			foreach (ServiceQueuePair o in oElements)
			{
				// Matching goes through CompareTo == 0, not reference equality.
				if (o.Equals(searchEntity))
				{
					item = o;
					break;
				}
			}

			return item;
		}

		private object GetElement(ServiceQueuePair entityPair)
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
			foreach (ServiceQueuePair sPair in oElements)
			{
				// A null inclusion list excludes every pair.
				if (includedObjects == null)
				{
					sPair.IncludeInSynchronization = false;
				}
				else
				{
					newObj = null;
					// The lookup uses the left object when it is present, otherwise the right. A
					// pair with both sides null stays excluded.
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
			foreach (ServiceQueuePair sPair in oElements)
			{
				// The relation is matched as a bit mask against the included types.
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
		/// Creates a new service queue pair collection, unsorted.
		/// </summary>
		public ServiceQueuePairCollection()
			: base()
		{ }

		/// <summary>
		/// Creates a new service queue pair collection.
		/// </summary>
		/// <param name="sortCollection">Whether to sort the collection when it is updated.</param>
		public ServiceQueuePairCollection(bool sortCollection)
			: base(sortCollection)
		{ }

		/// <summary>
		/// The service queue pair objects in the collection at the specified position.
		/// </summary>
		public ServiceQueuePair this[int idx]
		{
			get
			{
				// An index past the end returns null. A negative index is passed through and
				// throws.
				if (idx >= oElements.Count)
					return null;
				else
					return (ServiceQueuePair)oElements[idx];
			}
		}
		#endregion

		#region PUBLIC METHODS DEFINED ON TOP OF BASE
		/// <summary>
		/// Determines whether a service queue pair is contained in the collection.
		/// </summary>
		/// <param name="serviceQueuePair">The service queue pair to be searched.</param>
		/// <returns>Whether the service queue pair is contained in the collection.</returns>
		public bool Contains(ServiceQueuePair serviceQueuePair)
		{
			return !(GetElement(serviceQueuePair) == null);
		}

		/// <summary>
		/// Determines whether a service queue pair is contained in the collection.
		/// </summary>
		/// <param name="serviceQueue">The service queue to be searched.</param>
		/// <returns>Whether the service queue pair is contained in the collection.</returns>
		public bool Contains(ServiceQueue serviceQueue)
		{
			return !(GetItem(serviceQueue) == null);
		}

		/// <summary>
		/// Gets a service queue pair by the queue's owner and name, if it exists.
		/// </summary>
		/// <param name="owner">The service queue's owner.</param>
		/// <param name="name">The service queue's name.</param>
		/// <returns>The service queue, if it exists in the collection; null otherwise.</returns>
		public ServiceQueuePair GetItem(string owner, string name)
		{
			// A null or empty name short-circuits to null.
			if (name == null || name == string.Empty)
				return null;

			return GetItem(new ServiceQueue(owner, name));
		}

		/// <summary>
		/// Gets a service queue pair by the service queue, if it exists.
		/// </summary>
		/// <param name="serviceQueue">The service queue to search for.</param>
		/// <returns>The service queue pair, if it exists in the collection; null otherwise.</returns>
		public ServiceQueuePair GetItem(ServiceQueue serviceQueue)
		{
			ServiceQueuePair cEntity = null;

			// The queue may be stored on both sides or on only one side of a pair, so three probe
			// shapes are tried in turn.
			ServiceQueuePair cEntity1 = new ServiceQueuePair(serviceQueue, serviceQueue);
			ServiceQueuePair cEntity2 = new ServiceQueuePair(serviceQueue, null);
			ServiceQueuePair cEntity3 = new ServiceQueuePair(null, serviceQueue);

			cEntity = (ServiceQueuePair)GetElement(cEntity1);

			if (cEntity == null)
				cEntity = (ServiceQueuePair)GetElement(cEntity2);

			if (cEntity == null)
				cEntity = (ServiceQueuePair)GetElement(cEntity3);

			return cEntity;
		}

		/// <summary>
		/// Adds a new service queue pair to the collection.
		/// </summary>
		/// <param name="serviceQueuePair"></param>
		/// <returns></returns>
		public int Add(ServiceQueuePair serviceQueuePair)
		{
			if (!bSorted)
				return oElements.Add(serviceQueuePair);

			// Update mode appends without ordering, so binary search is unreliable until the list
			// is reordered.
			if (bUpdateMode)
				return oElements.Add(serviceQueuePair);

			int idx = 0;
			int comp;
			// Inserts before the first greater element. Equal pairs stay in the order they were
			// added.
			foreach (ServiceQueuePair cEntity in oElements)
			{
				comp = cEntity.CompareTo(serviceQueuePair);
				if (comp > 0)
					break;
				idx++;
			}

			oElements.Insert(idx, serviceQueuePair);
			return idx;
		}

		/// <summary>
		/// Removes a service queue pair from the collection.
		/// </summary>
		/// <param name="serviceQueuePair">The service queue pair to remove.</param>
		public void Remove(ServiceQueuePair serviceQueuePair)
		{
			oElements.Remove(serviceQueuePair);
		}

		/// <summary>
		/// Gets an enumerator for the collection.
		/// </summary>
		/// <returns>An enumerator for the collection.</returns>
		public ServiceQueuePairEnumerator GetEnumerator()
		{
			return new ServiceQueuePairEnumerator(this);
		}
		#endregion
	}
}
