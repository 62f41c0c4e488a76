using System;
using System.Collections;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	#region ViewPairEnumerator Class
	/// <summary>
	/// Walks the collection by index through its indexer; before MoveNext the position is -1 and is
	/// passed straight to the list.
	/// </summary>
	public class ViewPairEnumerator : IEnumerator
	{
		int _position;
		ViewPairCollection _viewPairs;

		public ViewPairEnumerator(ViewPairCollection viewPairs)
		{
			_viewPairs = viewPairs;
			_position = -1;
		} // constructor

		public void Reset()
		{
			_position = -1;
		} // Reset()

		object IEnumerator.Current
		{
			get { return _viewPairs[_position]; }
		} // Current

		public ViewPair Current
		{
			get { return _viewPairs[_position]; }
		} // Current

		public bool MoveNext()
		{
			// Stops at Count-1, so an empty collection yields false on the first call.
			if(_position < _viewPairs.Count-1)
			{
				_position++;
				return true;
			}
			return false;
		} // MoveNext()
	} // class ViewPairEnumerator
	#endregion ViewPairEnumerator Class

	#region ViewPairCollection Class
	/// <summary>
	///  Collection of ViewPair.
	/// </summary>
	/// <remarks>
	///	This collection contains ViewPair objects.
	/// </remarks>
	public class ViewPairCollection : EntityPairBaseCollection
	{
		#region Private Methods
		/// <summary>
		/// Valid only while the list is kept in CompareTo order; on an unsorted list a present
		/// element can be missed.
		/// </summary>
		private object BinarySearch(ViewPair searchEntity)
		{
			#region initialize variables
			object retVal = null;
			#endregion initialize variables

			#region parameter null checks
			if(searchEntity == null)
			{
				return null;
			} // if parameter is null

			if(this.oElements == null)
			{
				return null;
			} // if collection is null
			#endregion parameter null checks

			#region retrieve the value
			// in order to call BinarySearch() of ArrayList, the
			// elements of this collection need to be inherited from
			// IComparable interface. ViewPair class implements
			// IComparable interface.
			int idx = this.oElements.BinarySearch(searchEntity);

			// A negative index is the complement of the insertion point, not a hit.
			if(idx >= 0)
			{
				// return the element from the collection
				retVal = this.oElements[idx];
			}
			#endregion retrieve the value

			// return the element object otherwise null
			return retVal;
		} // BinarySearch()

		private object RegularSearch(ViewPair searchEntity)
		{
			#region initialize variables
			object retVal = null;
			#endregion initialize variables

			#region parameter null checks
			if(searchEntity == null)
			{
				return null;
			} // if parameter is null

			if(this.oElements == null)
			{
				return null;
			} // if collection is null
			#endregion parameter null checks

			#region retrieve the value
			foreach(ViewPair element in this.oElements)
			{
				if (element.Equals(searchEntity))
				{
					retVal = element;
					break;
				} // if
			} // for
			#endregion retrieve the value

			return retVal;
		} // RegularSearch()

		private object GetElement(ViewPair entityPair)
		{
			// The search strategy follows bSorted, so a sorted collection filled in update mode is
			// still binary-searched.
			if(bSorted)
			{
				return BinarySearch(entityPair);
			}
			else
			{
				return RegularSearch(entityPair);
			}
		} // GetElement()

		internal void FlagObjects(DBObjectCollection includedObjects, 
			bool cascadeToChildren)
		{
			DBObject element = null;
			// iterate through each element in the collection
			foreach (ViewPair element_loopVariable in this.oElements)
			{
				if(includedObjects == null)
				{
					element_loopVariable.IncludeInSynchronization = false;
				}
				else
				{
					element = null;
					// The left side wins when both exist; a pair with neither side stays excluded,
					// and so do its children when cascading.
					if(element_loopVariable.LeftEntity != null)
					{
						element = includedObjects.GetItem(
							element_loopVariable.LeftEntity.Owner,
							element_loopVariable.LeftEntity.Name,
							element_loopVariable.LeftEntity.SqlObjectType);
					}
					else if(element_loopVariable.RightEntity != null)
					{
						element = includedObjects.GetItem(
							element_loopVariable.RightEntity.Owner,
							element_loopVariable.RightEntity.Name,
							element_loopVariable.RightEntity.SqlObjectType);
					} // if

					if(element == null)
					{
						element_loopVariable.IncludeInSynchronization = false;
					}
					else
					{
						element_loopVariable.IncludeInSynchronization = true;
					} // if
				} // if

				// flag children
				if (cascadeToChildren)
				{
					// extended properties
					mibeDexCollectionHelper.
						FlagCollectionPairs(
						element_loopVariable.ExtendedPropertyPairs,
						element_loopVariable.IncludeInSynchronization);

					// indexes
					mibeDexCollectionHelper.
						FlagCollectionPairs(
						element_loopVariable.IndexPairs,
						element_loopVariable.IncludeInSynchronization);

					// triggers
					mibeDexCollectionHelper.
						FlagCollectionPairs(
						element_loopVariable.TriggerPairs,
						element_loopVariable.IncludeInSynchronization);
				} // if
			} // foreach
		} // FlagObjects()

		/// <summary>
		/// A pair is included when its relation shares any bit with the mask; children are flagged
		/// against the same mask, not against the parent's result.
		/// </summary>
		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			// iterate through each element in the collection
			foreach(ViewPair element in this.oElements)
			{
				bool includeRelationFound = 
					(((int)element.ObjectRelation & includeRelationTypes) != 0);
				if(includeRelationFound)
				{
					element.IncludeInSynchronization = true;
				}
				else
				{
					element.IncludeInSynchronization = false;
				} // if

				if(cascadeToChildren)
				{
					// extended properties
					if (element.ExtendedPropertyPairs != null)
					{
						element.ExtendedPropertyPairs.FlagObjects(
							includeRelationTypes);
					} // if

					// indexes
					if (element.IndexPairs != null)
					{
						element.IndexPairs.FlagObjects(
							includeRelationTypes);
					} // if

					// triggers
					if (element.TriggerPairs != null)
					{
						element.TriggerPairs.FlagObjects(
							includeRelationTypes);
					} // if
				} // if
			} // foreach
		} // FlagObjects() 

		#endregion Private Methods

		#region Constructor
		public ViewPairCollection()
		{
		} // constructor

		public ViewPairCollection(bool sortCollection)
			: base (sortCollection)
		{
		} // constructor
		#endregion Constructor

		#region Public Properties
		public ViewPair this[int idx]
		{
			get
			{
				// Indexes at or past Count give null rather than an exception; negative indexes
				// are not checked.
				if(idx >= this.oElements.Count)
				{
					return null;
				}
				else
				{
					return (ViewPair)this.oElements[idx];
				} // if
			} // get
		} // this

		public bool Contains(ViewPair viewPair)
		{
			return (this.GetElement(viewPair) != null);
		} // Contains()

		public bool Contains(View view)
		{
			return (this.GetItem(view) != null);
		} // Contains()

		public ViewPair GetItem(
			string owner, 
			string name)
		{
			// An empty or null name returns null without searching.
			if(name == null || name == string.Empty)
			{
				return null;
			} // if name is null

			return GetItem(new View(owner, name));
		} // GetItem()

		public ViewPair GetItem(View view)
		{
			ViewPair retVal = null;
			// target is both
			ViewPair match01 = new ViewPair(view, view);
			// target left, match left
			ViewPair match02 = new ViewPair(view, null);
			// target right, match right
			ViewPair match03 = new ViewPair(null, view);

			retVal = (ViewPair)this.GetElement(match01);
			if(retVal == null)
			{
				retVal = (ViewPair)this.GetElement(match02);
			} // if

			if(retVal == null)
			{
				retVal = (ViewPair)this.GetElement(match03);
			} // if

			return retVal;
		} // GetItem();

		public int Add(ViewPair viewPair)
		{
			if(!this.bSorted)
			{
				return this.oElements.Add(viewPair);
			}
			else
			{
				// In update mode items are appended unsorted, so binary search is unreliable until
				// the order is restored.
				if(this.bUpdateMode)
				{
					return this.oElements.Add(viewPair);
				} // if

				// this is fastest way to add since we are not required to sort
				// the whole collection.
				int retVal = 0;
				// IComparable interface monitors the logic
				int flag = 0;
				foreach (ViewPair item in this.oElements)
				{
					// Inserts after all items comparing equal, so equal items keep insertion
					// order; the returned value is the insertion index.
					flag = item.CompareTo(viewPair);
					if (flag > 0)
					{
						break;
					} // if item.CompareTo()
					retVal ++;
				} // foreach item

				this.oElements.Insert(retVal, viewPair);

				return retVal;
			} // if this.bSorted
		} // Add()

		public void Remove(ViewPair viewPair)
		{
			// Removes the first pair that compares equal, which may be a different instance.
			this.oElements.Remove(viewPair);
		} // Remove()

		public ViewPairEnumerator GetEnumerator()
		{
			return new ViewPairEnumerator(this);
		} // GetEnumerator()
		#endregion Public Methods
	} // class ViewPairCollection
	#endregion ViewPairCollection Class
} // namespace
