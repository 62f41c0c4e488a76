using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Collection used to store functionPair objects for SchemaCompare.
	/// </summary>
	/// <remarks>
	/// FunctionPairCollection derives from common schema compare class EntityPairBaseCollection.
	/// EntityPairBaseCollection handles common methods used by schema's collection classes.
	/// This class also provides custom sorting support.  The default 
	/// sorting is in the way the objects are added to the functionPair object and finally, to this
	/// collection, but optionally the object may be sorted alphabetically based upon the
	/// name of the left function object and then the right function object. 
	/// </remarks>
	public class FunctionPairCollection : EntityPairBaseCollection 
	{
		#region Internal Search methods
		/// <summary>
		/// Only valid when the list is kept in CompareTo order; Add keeps that order unless update
		/// mode is on, and in update mode the binary search can miss items.
		/// </summary>
		private object BinarySearch(FunctionPair searchEntity)
		{
			// Add check to see if parameter is null or the inner list is null
			if (searchEntity == null)
				return null;
			if (this.oElements == null)
				return null;

			int nFoundOffset = this.oElements.BinarySearch(searchEntity);

			if (nFoundOffset >= 0)
			{
				return this.oElements[nFoundOffset];
			}

			return null;   
		}

		/// <summary>
		/// Linear scan using Equals, which means CompareTo == 0; it returns the first match, so
		/// when pairs are duplicated the earliest one wins.
		/// </summary>
		private object RegularSearch(FunctionPair searchEntity)
		{
			object result = null;

			if (searchEntity == null)
				return null;
			if (this.oElements == null)
				return null;

			foreach(FunctionPair entity in this.oElements)
			{
				if( entity.Equals(searchEntity) )
				{
					result = entity;
					break;
				}
			}

			return result;
		}

		private object GetElement(FunctionPair entityPair)
		{
			if (bSorted == true)
				return this.BinarySearch(entityPair);
			else
				return this.RegularSearch(entityPair);
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Includes a pair when its left function, or if that is null its right function, is found
		/// in includedObjects by owner, name and type. A null includedObjects excludes every pair.
		/// </summary>
		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			foreach(FunctionPair entity in this.oElements)
			{
				if(includedObjects == null)
				{
					entity.IncludeInSynchronization = false;
				}
				else
				{
					DBObject dbObject = null;
					if(entity.LeftEntity != null)
                    {
                        dbObject = includedObjects.GetItem(entity.LeftEntity.Owner, entity.LeftEntity.Name, entity.LeftEntity.SqlObjectType);
                    }
					else if(entity.RightEntity != null)
                    {
                        dbObject = includedObjects.GetItem(entity.RightEntity.Owner, entity.RightEntity.Name, entity.RightEntity.SqlObjectType);
                    }
					if(dbObject != null)
						entity.IncludeInSynchronization = true;
					else
						entity.IncludeInSynchronization = false;
				}

				// Children copy the parent's final flag, so an excluded function also excludes its
				// extended properties.
				if(cascadeToChildren)
				{
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.ExtendedPropertyPairs, entity.IncludeInSynchronization);
				}
			}
		}

		/// <summary>
		/// ObjectRelation is read as a bit flag. For example, a mask of 3 includes pairs whose
		/// relation value has bit 1 or bit 2 set.
		/// </summary>
		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			foreach(FunctionPair entity in this.oElements)
			{
				if(((int)entity.ObjectRelation & includeRelationTypes) != 0)
					entity.IncludeInSynchronization = true;
				else
					entity.IncludeInSynchronization = false;

				if(cascadeToChildren && entity.ExtendedPropertyPairs != null)
				{
					entity.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
				}
			}
		}
		#endregion

		#region Constructors...
		/// <overload>Initialize an empty object</overload>
		/// <summary>Default object constructor.</summary>
		public FunctionPairCollection() : base()
		{
		}

		/// <summary>Overloaded constructor, Accepts a bool.</summary>
		/// <param name="sortCollection">A bool representing if the collection needs to be sorted.</param>
		public FunctionPairCollection(bool sortCollection) : base (sortCollection)
		{
		}
		#endregion 

		#region Public Methods...
		/// <summary>Returns a FunctionPair object from the collection.</summary>
		/// <param name="idx">An integer representing the zero_based index.</param>
		/// <returns>Returns a FunctionPair object from the collection.</returns>
		public FunctionPair this[int idx]
		{
			get 
			{ 
				// Any index past the end returns null instead of throwing; a negative index is not
				// caught here.
				if(idx >= this.oElements.Count)
				{
					return null;
				}
				return (FunctionPair)this.oElements[idx];
			}
		}
	
		/// <summary>
		/// Used to determine if the collection contains a given functionPair. 
		/// </summary>
		public bool Contains(FunctionPair functionPair)
		{
			return !(GetElement(functionPair) == null);
		}

		/// <summary>
		/// Used to determine if the collection contains a given Function. 
		/// </summary>
		public bool Contains(UserDefinedFunction function)
		{
			return !(this.GetItem(function) == null);
		}

		/// <summary>
		/// Used to get the Function pairing that a given object belongs to. 
		/// </summary>
		/// <returns>Returns a functionPair, else null if not found.</returns>
		/// Wrapper for GetItemPairing that takes a schema name and object name instead of an Function object.
		public FunctionPair GetItem(string owner, string name)
		{
			// Null and empty names give null before any probe pair is built.
			if (name == null || name == String.Empty)
				return null;

			return GetItem(new UserDefinedFunction(owner, name));
		}

		/// <summary>
		/// Used to get the Function pairing that a given object belongs to. 
		/// </summary>
		/// <returns>Returns a functionPair, else null if not found.</returns>
		public FunctionPair GetItem(UserDefinedFunction function)
		{
			// Tries a pair with the function on both sides, then on the left only, then on the
			// right only, so the function is found whether it exists on both sides or just one.
			FunctionPair resultPair = null;

			FunctionPair searchPair = new FunctionPair(function, function);
			FunctionPair leftPair   = new FunctionPair(function, null);
			FunctionPair rightPair  = new FunctionPair(null, function);

			resultPair = (FunctionPair)this.GetElement(searchPair);
			if (resultPair == null)
				resultPair = (FunctionPair)this.GetElement(leftPair);
			if (resultPair == null)
				resultPair = (FunctionPair)this.GetElement(rightPair);

			return resultPair;
		}
		
		/// <summary>Wrapper for Add method.</summary>
		/// <remarks>
		/// Inserts the given object into the queue according to the default order or it adds it
		/// to the end if the collection is unsorted.
		/// </remarks>
		public int Add(FunctionPair functionPair)
		{
			// if the list is not sorted then we need to
			//		get out of here with just a simple add.
			if (bSorted == false)
				return this.oElements.Add(functionPair);

			// if the update mode is on
			//		We do NOT check the order - just add.
			if (this.bUpdateMode == true)
				return this.oElements.Add(functionPair);

			// Linear insertion sort: the new item goes before the first existing item that
			// compares greater, so items that compare equal keep the order they were added in.
			int i = 0;
			int result;
			foreach(FunctionPair pair in this.oElements)
			{
				result = pair.CompareTo(functionPair);

				// If the current item is larger then the one passed in we are done.
				if (result > 0)
				{
					break;
				}

				i++;
			}

			// Insert the item in the correct location.
			this.oElements.Insert(i, functionPair);
			return i;
		}

		/// <summary>
		/// Wrapper for remving a FunctionPair from the collection.
		/// </summary>
		public void Remove(FunctionPair functionPair)
		{
			this.oElements.Remove(functionPair);
		}
		
		/// <summary>Wrapper for GetEnumerator method in the Enumerator class.</summary>
		/// <value>Returns a new FunctionPairEnumerator constructed with the current FunctionPairCollection.</value>
		public FunctionPairEnumerator GetEnumerator()
		{
			return new FunctionPairEnumerator(this);
		}
		#endregion
	}
}
