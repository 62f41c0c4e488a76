namespace mibeDex.SchemaCompare
{
	using System;
	using System.Collections;
	using mibeDex.ObjectSchema;

	/// <summary>
	/// Enumerates a maintained collection of procedure pairs. Read-only.
	/// </summary>
	/// <remarks>
	/// Enumerates a maintained collection of procedure pairs. Produced by the <see cref='mibeDexSchemaCompare' /> objects.
	/// </remarks>
	public class ProcedurePairEnumerator : IEnumerator
	{
		private int _position;
		private ProcedurePairCollection _procedurePairs;

		/// <summary>
		/// Creates a new ProcedurePairEnumerator.
		/// </summary>
		/// <param name="procedurePairs">The procedure pair collection.</param>
		public ProcedurePairEnumerator(ProcedurePairCollection procedurePairs)
		{
			_procedurePairs = procedurePairs;
			// The position starts at -1, so the first MoveNext lands on index 0.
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
			// Reading Current before MoveNext passes index -1, which the indexer does not guard
			// against.
			get { return _procedurePairs[_position]; }
		}

		/// <summary>
		/// Gets the current procedure pair.
		/// </summary>
		public ProcedurePair Current
		{
			get { return _procedurePairs[_position]; }
		}

		/// <summary>
		/// Moves to the next procedure pair in the collection.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			// An empty collection returns false on the first call.
			if (_position < _procedurePairs.Count - 1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
	}

	/// <summary>
	/// Used to store a maintained collection of procedure pairs.
	/// </summary>
	/// <remarks>
	/// Used to store a maintained collection of procedure pairs.
	/// </remarks>
	public class ProcedurePairCollection : EntityPairBaseCollection
	{
		#region PRIVATE UTILITY METHODS

		private object BinarySearch(ProcedurePair searchEntity)
		{
			if (searchEntity == null)
				return null;

			if (oElements == null)
				return null;

			// Requires the list to be in CompareTo order. Only sorted, non-update Add maintains
			// that.
			int iPos = oElements.BinarySearch(searchEntity);

			if (iPos >= 0)
				return oElements[iPos];

			return null;
		}

		private object RegularSearch(ProcedurePair searchEntity)
		{
			object item = null;

			if (searchEntity == null)
				return null;

			if (oElements == null)
				return null;

			foreach (ProcedurePair o in oElements)
			{
				// Equality comes from CompareTo == 0 over both sides of the pair.
				if (o.Equals(searchEntity))
				{
					item = o;
					break;
				}
			}

			return item;
		}

		private object GetElement(ProcedurePair entityPair)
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
			foreach (ProcedurePair sPair in oElements)
			{
				// A null inclusion list excludes all pairs.
				if (includedObjects == null)
				{
					sPair.IncludeInSynchronization = false;
				}
				else
				{
					newObj = null;
					// The left object is preferred for the lookup. A pair with both sides null is
					// excluded.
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
			foreach (ProcedurePair sPair in oElements)
			{
				// Relation types are combined as bit flags.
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
		/// Creates a new procedure pair collection, unsorted.
		/// </summary>
		public ProcedurePairCollection()
			: base()
		{ }

		/// <summary>
		/// Creates a new procedure pair collection.
		/// </summary>
		/// <param name="sortCollection">Whether to sort the collection when it is updated.</param>
		public ProcedurePairCollection(bool sortCollection)
			: base(sortCollection)
		{ }

		/// <summary>
		/// The procedure pair objects in the collection at the specified position.
		/// </summary>
		public ProcedurePair this[int idx]
		{
			get
			{
				// Returns null at or beyond Count. A negative index throws.
				if (idx >= oElements.Count)
					return null;
				else
					return (ProcedurePair)oElements[idx];
			}
		}
		#endregion

		#region PUBLIC METHODS DEFINED ON TOP OF BASE
		/// <summary>
		/// Determines whether a procedure pair is contained in the collection.
		/// </summary>
		/// <param name="procedurePair">The procedure pair to be searched.</param>
		/// <returns>Whether the procedure pair is contained in the collection.</returns>
		public bool Contains(ProcedurePair procedurePair)
		{
			return !(GetElement(procedurePair) == null);
		}

		/// <summary>
		/// Determines whether a procedure pair is contained in the collection.
		/// </summary>
		/// <param name="procedure">The procedure to be searched.</param>
		/// <returns>Whether the procedure pair is contained in the collection.</returns>
		public bool Contains(StoredProcedure procedure)
		{
			return !(GetItem(procedure) == null);
		}

		/// <summary>
		/// Gets a procedure pair by the procedure's owner and name, if it exists.
		/// </summary>
		/// <param name="owner">The procedure's owner.</param>
		/// <param name="name">The procedure's name.</param>
		/// <returns>The procedure, if it exists in the collection; null otherwise.</returns>
		public ProcedurePair GetItem(string owner, string name)
		{
			// A null or empty name returns null without a search.
			if (name == null || name == string.Empty)
				return null;

			return GetItem(new StoredProcedure(owner, name));
		}

		/// <summary>
		/// Gets a procedure pair by the procedure, if it exists.
		/// </summary>
		/// <param name="procedure">The procedure to search for.</param>
		/// <returns>The procedure pair, if it exists in the collection; null otherwise.</returns>
		public ProcedurePair GetItem(StoredProcedure procedure)
		{
			ProcedurePair cEntity = null;

			// The procedure is searched on both sides first, then on the left only, then on the
			// right only, matching how one-sided pairs are stored.
			ProcedurePair cEntity1 = new ProcedurePair(procedure, procedure);
			ProcedurePair cEntity2 = new ProcedurePair(procedure, null);
			ProcedurePair cEntity3 = new ProcedurePair(null, procedure);

			cEntity = (ProcedurePair)GetElement(cEntity1);

			if (cEntity == null)
				cEntity = (ProcedurePair)GetElement(cEntity2);

			if (cEntity == null)
				cEntity = (ProcedurePair)GetElement(cEntity3);

			return cEntity;
		}

		/// <summary>
		/// Adds a new procedure pair to the collection.
		/// </summary>
		/// <param name="procedurePair"></param>
		/// <returns></returns>
		public int Add(ProcedurePair procedurePair)
		{
			if (!bSorted)
				return oElements.Add(procedurePair);

			// Update mode appends unsorted, which leaves binary search invalid until the list is
			// reordered.
			if (bUpdateMode)
				return oElements.Add(procedurePair);

			int idx = 0;
			int comp;
			// This is a linear scan for the insertion point. Equal elements keep their insertion
			// order.
			foreach (ProcedurePair cEntity in oElements)
			{
				comp = cEntity.CompareTo(procedurePair);
				if (comp > 0)
					break;
				idx++;
			}

			oElements.Insert(idx, procedurePair);
			return idx;
		}

		/// <summary>
		/// Removes a procedure pair from the collection.
		/// </summary>
		/// <param name="procedurePair">The procedure pair to remove.</param>
		public void Remove(ProcedurePair procedurePair)
		{
			oElements.Remove(procedurePair);
		}

		/// <summary>
		/// Gets an enumerator for the collection.
		/// </summary>
		/// <returns>An enumerator for the collection.</returns>
		public ProcedurePairEnumerator GetEnumerator()
		{
			return new ProcedurePairEnumerator(this);
		}
		#endregion
	}
}
