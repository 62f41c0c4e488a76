namespace mibeDex.SchemaCompare
{
	using System;
	using System.Collections;
	using mibeDex.ObjectSchema;

	/// <summary>
	/// Enumerates a maintained collection of service pairs. Read-only.
	/// </summary>
	/// <remarks>
	/// Enumerates a maintained collection of service pairs. Produced by the <see cref='mibeDexSchemaCompare' /> objects.
	/// </remarks>
	public class ServiceInstancePairEnumerator : IEnumerator
	{
		private int _position;
		private ServiceInstancePairCollection _serviceInstancePairs;

		/// <summary>
		/// Creates a new ServiceInstancePairEnumerator.
		/// </summary>
		/// <param name="serviceInstancePairs">The service pair collection.</param>
		public ServiceInstancePairEnumerator(ServiceInstancePairCollection serviceInstancePairs)
		{
			_serviceInstancePairs = serviceInstancePairs;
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
			get { return _serviceInstancePairs[_position]; }
		}

		/// <summary>
		/// Gets the current service pair.
		/// </summary>
		public ServiceInstancePair Current
		{
			get { return _serviceInstancePairs[_position]; }
		}

		/// <summary>
		/// Moves to the next service pair in the collection.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			// Advances only while a next element exists. An empty collection yields nothing.
			if (_position < _serviceInstancePairs.Count - 1)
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

	/// <summary>
	/// Used to store a maintained collection of service pairs.
	/// </summary>
	/// <remarks>
	/// Used to store a maintained collection of service pairs.
	/// </remarks>
	public class ServiceInstancePairCollection : EntityPairBaseCollection
	{
		#region PRIVATE UTILITY METHODS

		private object BinarySearch(ServiceInstancePair searchEntity)
		{
			if (searchEntity == null)
			{
				return null;
			}

			if (oElements == null)
			{
				return null;
			}

			// This is valid only while the elements are in CompareTo order. Items appended in
			// update mode or to an unsorted list break it.
			int iPos = oElements.BinarySearch(searchEntity);

			if (iPos >= 0)
			{
				return oElements[iPos];
			}

			return null;
		}

		private object RegularSearch(ServiceInstancePair searchEntity)
		{
			object item = null;

			if (searchEntity == null)
			{
				return null;
			}

			if (oElements == null)
			{
				return null;
			}

			foreach (ServiceInstancePair o in oElements)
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

		private object GetElement(ServiceInstancePair entityPair)
		{
			if (bSorted)
			{
				return BinarySearch(entityPair);
			}
			else
			{
				return RegularSearch(entityPair);
			}
		}
		#endregion

		#region INTERNAL METHODS

		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			DBObject newObj;
			foreach (ServiceInstancePair sPair in oElements)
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
					{
						newObj = includedObjects.GetItem(sPair.LeftEntity.Owner, sPair.LeftEntity.Name, sPair.LeftEntity.SqlObjectType);
					}
					else if (sPair.RightEntity != null)
					{
						newObj = includedObjects.GetItem(sPair.RightEntity.Owner, sPair.RightEntity.Name, sPair.RightEntity.SqlObjectType);
					}
					if (newObj == null)
					{
						sPair.IncludeInSynchronization = false;
					}
					else
					{
						sPair.IncludeInSynchronization = true;
					}
				}

				if (cascadeToChildren)
				{
					mibeDexCollectionHelper.FlagCollectionPairs(sPair.ExtendedPropertyPairs, sPair.IncludeInSynchronization);
				}
			}
		}

		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			foreach (ServiceInstancePair sPair in oElements)
			{
				// The relation is matched as a bit mask against the included types.
				if (((int)sPair.ObjectRelation & includeRelationTypes) != 0)
				{
					sPair.IncludeInSynchronization = true;
				}
				else
				{
					sPair.IncludeInSynchronization = false;
				}

				if (cascadeToChildren && sPair.ExtendedPropertyPairs != null)
				{
					sPair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
				}
			}
		}
		#endregion

		#region CONSTRUCTORS & PROPERTIES

		/// <summary>
		/// Creates a new service pair collection, unsorted.
		/// </summary>
		public ServiceInstancePairCollection()
			: base()
		{ }

		/// <summary>
		/// Creates a new service pair collection.
		/// </summary>
		/// <param name="sortCollection">Whether to sort the collection when it is updated.</param>
		public ServiceInstancePairCollection(bool sortCollection)
			: base(sortCollection)
		{ }

		/// <summary>
		/// The service pair objects in the collection at the specified position.
		/// </summary>
		public ServiceInstancePair this[int idx]
		{
			get
			{
				// An index past the end returns null. A negative index is passed through and
				// throws.
				if (idx >= oElements.Count)
				{
					return null;
				}
				else
				{
					return (ServiceInstancePair)oElements[idx];
				}
			}
		}
		#endregion

		#region PUBLIC METHODS DEFINED ON TOP OF BASE
		/// <summary>
		/// Determines whether a service pair is contained in the collection.
		/// </summary>
		/// <param name="serviceInstancePair">The service pair to be searched.</param>
		/// <returns>Whether the service pair is contained in the collection.</returns>
		public bool Contains(ServiceInstancePair serviceInstancePair)
		{
			return !(GetElement(serviceInstancePair) == null);
		}

		/// <summary>
		/// Determines whether a service pair is contained in the collection.
		/// </summary>
		/// <param name="serviceInstance">The service to be searched.</param>
		/// <returns>Whether the service pair is contained in the collection.</returns>
		public bool Contains(ServiceInstance serviceInstance)
		{
			return !(GetItem(serviceInstance) == null);
		}

		/// <summary>
		/// Gets a service pair by the service's owner and name, if it exists.
		/// </summary>
		/// <param name="owner">The service's owner.</param>
		/// <param name="name">The service's name.</param>
		/// <returns>The service, if it exists in the collection; null otherwise.</returns>
		public ServiceInstancePair GetItem(string owner, string name)
		{
			// A null or empty name short-circuits to null.
			if (name == null || name == string.Empty)
			{
				return null;
			}

			return GetItem(new ServiceInstance(owner, name));
		}

		/// <summary>
		/// Gets a service pair by the service, if it exists.
		/// </summary>
		/// <param name="serviceInstance">The service to search for.</param>
		/// <returns>The service pair, if it exists in the collection; null otherwise.</returns>
		public ServiceInstancePair GetItem(ServiceInstance serviceInstance)
		{
			ServiceInstancePair cEntity = null;

			// The service may be stored on both sides or on only one side of a pair, so three probe
			// shapes are tried in turn.
			ServiceInstancePair cEntity1 = new ServiceInstancePair(serviceInstance, serviceInstance);
			ServiceInstancePair cEntity2 = new ServiceInstancePair(serviceInstance, null);
			ServiceInstancePair cEntity3 = new ServiceInstancePair(null, serviceInstance);

			cEntity = (ServiceInstancePair)GetElement(cEntity1);

			if (cEntity == null)
			{
				cEntity = (ServiceInstancePair)GetElement(cEntity2);
			}

			if (cEntity == null)
			{
				cEntity = (ServiceInstancePair)GetElement(cEntity3);
			}

			return cEntity;
		}

		/// <summary>
		/// Adds a new service pair to the collection.
		/// </summary>
		/// <param name="serviceInstancePair"></param>
		/// <returns></returns>
		public int Add(ServiceInstancePair serviceInstancePair)
		{
			if (!bSorted)
			{
				return oElements.Add(serviceInstancePair);
			}

			// Update mode appends without ordering, so binary search is unreliable until the list
			// is reordered.
			if (bUpdateMode)
			{
				return oElements.Add(serviceInstancePair);
			}

			int idx = 0;
			int comp;
			// Inserts before the first greater element. Equal pairs stay in the order they were
			// added.
			foreach (ServiceInstancePair cEntity in oElements)
			{
				comp = cEntity.CompareTo(serviceInstancePair);
				if (comp > 0)
				{
					break;
				}
				idx++;
			}

			oElements.Insert(idx, serviceInstancePair);
			return idx;
		}

		/// <summary>
		/// Removes a service pair from the collection.
		/// </summary>
		/// <param name="serviceInstancePair">The service pair to remove.</param>
		public void Remove(ServiceInstancePair serviceInstancePair)
		{
			oElements.Remove(serviceInstancePair);
		}

		/// <summary>
		/// Gets an enumerator for the collection.
		/// </summary>
		/// <returns>An enumerator for the collection.</returns>
		public ServiceInstancePairEnumerator GetEnumerator()
		{
			return new ServiceInstancePairEnumerator(this);
		}
		#endregion
	}
}
