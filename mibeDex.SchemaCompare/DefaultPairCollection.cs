using System;
using System.Collections;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	#region DefaultPairEnumerator Class
	/// <summary>
	/// Walks the collection by index through its indexer, so it reflects whatever the list holds at
	/// each MoveNext; there is no guard against changes made while enumerating.
	/// </summary>
	public class DefaultPairEnumerator : IEnumerator
	{
		int _position;
		DefaultPairCollection _defaultPairs;

		public DefaultPairEnumerator(DefaultPairCollection defaultPairs)
		{
			_defaultPairs = defaultPairs;
			// Starts before the first element, so Current is only valid after the first MoveNext
			// returns true.
			_position = -1;
		} // constructor

		public void Reset()
		{
			_position = -1;
		} // Reset()

		object IEnumerator.Current
		{
			// Before MoveNext or after Reset the position is -1, which the indexer does not reject
			// and passes straight to the list.
			get { return _defaultPairs[_position]; }
		} // Current

		public DefaultPair Current
		{
			get { return _defaultPairs[_position]; }
		} // Current

		public bool MoveNext()
		{
			// Stops at Count-1, so an empty collection yields false on the first call; the
			// position is never advanced past the last element.
			if(_position < _defaultPairs.Count-1)
			{
				_position++;
				return true;
			}
			return false;
		} // MoveNext()
	} // class DefaultPairEnumerator
	#endregion DefaultPairEnumerator Class

	#region DefaultPairCollection Class
	/// <summary>
	///  Collection of DefaultPair.
	/// </summary>
	/// <remarks>
	///	This collection contains DefaultPair objects.
	/// </remarks>
	public class DefaultPairCollection : EntityPairBaseCollection
	{
		#region Private Methods
		/// <summary>
		/// Only meaningful while the list is kept in CompareTo order; on an unsorted list
		/// ArrayList.BinarySearch can miss an element that is present.
		/// </summary>
		private object BinarySearch(DefaultPair searchEntity)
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
			// IComparable interface. DefaultPair class implements
			// IComparable interface.
			int idx = this.oElements.BinarySearch(searchEntity);

			// A negative index is the complement of the insertion point, not a hit, so it is
			// treated as not found.
			if(idx >= 0)
			{
				// return the element from the collection
				retVal = this.oElements[idx];
			}
			#endregion retrieve the value

			// return the element object otherwise null
			return retVal;
		} // BinarySearch()

		/// <summary>
		/// Linear scan using Equals, which for pair types is defined through CompareTo, so it finds
		/// the first pair comparing equal.
		/// </summary>
		private object RegularSearch(DefaultPair searchEntity)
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
			foreach(DefaultPair element in this.oElements)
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

		private object GetElement(DefaultPair entityPair)
		{
			// The search strategy must match how the list was filled; a sorted collection filled
			// in update mode is searched by binary search even though Add appended without
			// ordering.
			if(bSorted)
			{
				return BinarySearch(entityPair);
			}
			else
			{
				return RegularSearch(entityPair);
			}
		} // GetElement()

		/// <summary>
		/// A null includedObjects clears the flag on every pair instead of skipping them.
		/// </summary>
		internal void FlagObjects(DBObjectCollection includedObjects, 
			bool cascadeToChildren)
		{
			DBObject element = null;
			// iterate through each element in the collection
			foreach (DefaultPair element_loopVariable in this.oElements)
			{
				if(includedObjects == null)
				{
					element_loopVariable.IncludeInSynchronization = false;
				}
				else
				{
					element = null;
					// The left side wins when both exist, so only the left object's owner, name
					// and type are looked up; a pair with neither side stays excluded.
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
				} // if
			} // foreach
		} // FlagObjects()

		/// <summary>
		/// A pair is included when its relation shares any bit with the mask, so a mask of zero
		/// excludes every pair.
		/// </summary>
		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			// iterate through each element in the collection
			foreach(DefaultPair element in this.oElements)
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
				} // if
			} // foreach
		} // FlagObjects() 

		#endregion Private Methods

		#region Constructor
		public DefaultPairCollection()
		{
		} // constructor

		public DefaultPairCollection(bool sortCollection)
			: base (sortCollection)
		{
		} // constructor
		#endregion Constructor

		#region Public Properties
		public DefaultPair this[int idx]
		{
			get
			{
				// Only the upper bound is checked; an index at or past Count yields null rather
				// than an exception, while a negative index reaches the list unchecked.
				if(idx >= this.oElements.Count)
				{
					return null;
				}
				else
				{
					return (DefaultPair)this.oElements[idx];
				} // if
			} // get
		} // this

		public bool Contains(DefaultPair defaultPair)
		{
			return (this.GetElement(defaultPair) != null);
		} // Contains()

		public bool Contains(Default defaultObject)
		{
			return (this.GetItem(defaultObject) != null);
		} // Contains()

		public DefaultPair GetItem(
			string owner, 
			string name)
		{
			// An empty or null name returns null without searching; the owner may still be null or
			// empty.
			if(name == null || name == string.Empty)
			{
				return null;
			} // if name is null

			return GetItem(new Default(owner, name));
		} // GetItem()

		public DefaultPair GetItem(Default defaultObject)
		{
			DefaultPair retVal = null;
			// target is both
			DefaultPair match01 = new DefaultPair(defaultObject, defaultObject);
			// target left, match left
			DefaultPair match02 = new DefaultPair(defaultObject, null);
			// target right, match right
			DefaultPair match03 = new DefaultPair(null, defaultObject);

			retVal = (DefaultPair)this.GetElement(match01);
			if(retVal == null)
			{
				retVal = (DefaultPair)this.GetElement(match02);
			} // if

			if(retVal == null)
			{
				retVal = (DefaultPair)this.GetElement(match03);
			} // if

			return retVal;
		} // GetItem();

		public int Add(DefaultPair defaultPair)
		{
			if(!this.bSorted)
			{
				return this.oElements.Add(defaultPair);
			}
			else
			{
				// In update mode items are appended unsorted to skip the per-item scan; order is
				// only kept if something restores it afterwards.
				if(this.bUpdateMode)
				{
					return this.oElements.Add(defaultPair);
				} // if

				// this is fastest way to add since we are not required to sort
				// the whole collection.
				int retVal = 0;
				// IComparable interface monitors the logic
				int flag = 0;
				foreach (DefaultPair item in this.oElements)
				{
					// Stops at the first existing item that sorts after the new one, so equal
					// items keep insertion order and the new one goes after them. Example: with
					// items comparing as 1, 3, 3, 5, adding 3 inserts at index 3 and returns 3.
					flag = item.CompareTo(defaultPair);
					if (flag > 0)
					{
						break;
					} // if item.CompareTo()
					retVal ++;
				} // foreach item

				this.oElements.Insert(retVal, defaultPair);

				// Unlike the unsorted branch, the returned index is where the pair was inserted,
				// which later inserts may shift.
				return retVal;
			} // if this.bSorted
		} // Add()

		public void Remove(DefaultPair defaultPair)
		{
			// ArrayList.Remove matches by Equals, so it removes the first pair comparing equal,
			// not necessarily the same instance.
			this.oElements.Remove(defaultPair);
		} // Remove()

		public DefaultPairEnumerator GetEnumerator()
		{
			return new DefaultPairEnumerator(this);
		} // GetEnumerator()
		#endregion Public Methods
	} // class DefaultPairCollection
	#endregion DefaultPairCollection Class
} // namespace
