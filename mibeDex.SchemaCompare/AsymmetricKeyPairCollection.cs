using System;
using System.Collections;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	#region AsymmetricKeyPairEnumerator Class
	/// <summary>
	/// Walks the collection by index through its indexer; before MoveNext the position is -1 and is
	/// passed straight to the list.
	/// </summary>
	public class AsymmetricKeyPairEnumerator : IEnumerator
	{
		int _position;
		AsymmetricKeyPairCollection _asymmetricKeyPairs;

		public AsymmetricKeyPairEnumerator(AsymmetricKeyPairCollection asymmetricKeyPairs)
		{
			_asymmetricKeyPairs = asymmetricKeyPairs;
			_position = -1;
		} // constructor

		public void Reset()
		{
			_position = -1;
		} // Reset()

		object IEnumerator.Current
		{
			get { return _asymmetricKeyPairs[_position]; }
		} // Current

		public AsymmetricKeyPair Current
		{
			get { return _asymmetricKeyPairs[_position]; }
		} // Current

		public bool MoveNext()
		{
			// Stops at Count-1, so an empty collection yields false on the first call.
			if(_position < _asymmetricKeyPairs.Count-1)
			{
				_position++;
				return true;
			}
			return false;
		} // MoveNext()
	} // class AsymmetricKeyPairEnumerator
	#endregion AsymmetricKeyPairEnumerator Class

	#region AsymmetricKeyPairCollection Class
	/// <summary>
	///  Collection of AsymmetricKeyPair.
	/// </summary>
	/// <remarks>
	///	This collection contains AsymmetricKeyPair objects.
	/// </remarks>
	public class AsymmetricKeyPairCollection : EntityPairBaseCollection
	{
		#region Private Methods
		/// <summary>
		/// Valid only while the list is kept in CompareTo order; on an unsorted list a present
		/// element can be missed.
		/// </summary>
		private object BinarySearch(AsymmetricKeyPair searchEntity)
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
			// IComparable interface. AsymmetricKeyPair class implements
			// IComparable interface.
			int idx = this.oElements.BinarySearch(searchEntity);

			// A negative index is the complement of the insertion point, not a hit.
			if(idx >= 0)
			{
				// return the element from the collection
				retVal = this.oElements[idx];
			} // if idx
			#endregion retrieve the value

			// return the element object otherwise null
			return retVal;
		} // BinarySearch()

		private object RegularSearch(AsymmetricKeyPair searchEntity)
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
			foreach(AsymmetricKeyPair element in this.oElements)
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

		/// <summary>
		/// The search strategy follows bSorted, so a sorted collection filled in update mode is
		/// still binary-searched.
		/// </summary>
		private object GetElement(AsymmetricKeyPair entityPair)
		{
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
		/// The cascade flag is accepted but unused here; only the pairs themselves are flagged.
		/// </summary>
		internal void FlagObjects(DBObjectCollection includedObjects, 
			bool cascadeToChildren)
		{
			DBObject element = null;
			// iterate through each element in the collection
			foreach (AsymmetricKeyPair element_loopVariable in this.oElements)
			{
				if(includedObjects == null)
				{
					element_loopVariable.IncludeInSynchronization = false;
				}
				else
				{
					element = null;
					// The left side wins when both exist; a pair with neither side stays excluded.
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
			} // foreach
		} // FlagObjects()

		#endregion Private Methods

		#region Constructor
		public AsymmetricKeyPairCollection()
		{
		} // constructor

		public AsymmetricKeyPairCollection(bool sortCollection)
			: base (sortCollection)
		{
		} // constructor
		#endregion Constructor

		#region Public Properties
		public AsymmetricKeyPair this[int idx]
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
					return (AsymmetricKeyPair)this.oElements[idx];
				} // if
			} // get
		} // this

		public bool Contains(AsymmetricKeyPair asymmetricKeyPair)
		{
			return (this.GetElement(asymmetricKeyPair) != null);
		} // Contains()

		public bool Contains(AsymmetricKey asymmetricKey)
		{
			return (this.GetItem(asymmetricKey) != null);
		} // Contains()

		public AsymmetricKeyPair GetItem(
			string owner, 
			string name)
		{
			// An empty or null name returns null without searching.
			if(name == null || name == string.Empty)
			{
				return null;
			} // if name is null

			return GetItem(new AsymmetricKey(owner, name));
		} // GetItem()

		public AsymmetricKeyPair GetItem(AsymmetricKey asymmetricKey)
		{
			AsymmetricKeyPair retVal = null;
			// target is both
			AsymmetricKeyPair match01 = new AsymmetricKeyPair(asymmetricKey, asymmetricKey);
			// target left, match left
			AsymmetricKeyPair match02 = new AsymmetricKeyPair(asymmetricKey, null);
			// target right, match right
			AsymmetricKeyPair match03 = new AsymmetricKeyPair(null, asymmetricKey);

			retVal = (AsymmetricKeyPair)this.GetElement(match01);
			if(retVal == null)
			{
				retVal = (AsymmetricKeyPair)this.GetElement(match02);
			} // if

			if(retVal == null)
			{
				retVal = (AsymmetricKeyPair)this.GetElement(match03);
			} // if

			return retVal;
		} // GetItem();

		public int Add(AsymmetricKeyPair asymmetricKeyPair)
		{
			if(!this.bSorted)
			{
				return this.oElements.Add(asymmetricKeyPair);
			}
			else
			{
				// In update mode items are appended unsorted, so binary search is unreliable until
				// the order is restored.
				if(this.bUpdateMode)
				{
					return this.oElements.Add(asymmetricKeyPair);
				} // if

				// this is fastest way to add since we are not required to sort
				// the whole collection.
				int retVal = 0;
				// IComparable interface monitors the logic
				int flag = 0;
				foreach (AsymmetricKeyPair item in this.oElements)
				{
					// Inserts after all items comparing equal, so equal items keep insertion
					// order; the returned value is the insertion index.
					flag = item.CompareTo(asymmetricKeyPair);
					if (flag > 0)
					{
						break;
					} // if item.CompareTo()
					retVal ++;
				} // foreach item

				this.oElements.Insert(retVal, asymmetricKeyPair);

				return retVal;
			} // if this.bSorted
		} // Add()

		public void Remove(AsymmetricKeyPair asymmetricKeyPair)
		{
			// Removes the first pair that compares equal, which may be a different instance.
			this.oElements.Remove(asymmetricKeyPair);
		} // Remove()

		public AsymmetricKeyPairEnumerator GetEnumerator()
		{
			return new AsymmetricKeyPairEnumerator(this);
		} // GetEnumerator()
		#endregion Public Methods
	} // class AsymmetricKeyPairCollection
	#endregion AsymmetricKeyPairCollection Class
} // namespace
