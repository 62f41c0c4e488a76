using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Summary description for TypePairCollection.
	/// </summary>
	public class TypePairCollection : EntityPairBaseCollection
	{

		/// <summary>
		/// search the index assuming it is pre-sorted
		/// </summary>
		/// <param name="searchEntity"></param>
		/// <returns></returns>
		private object BinarySearch(TypePair searchEntity)
		{
			if (searchEntity==null)
				return null;

			if (this.oElements==null)
				return null;

			// ArrayList.BinarySearch relies on the elements' CompareTo and gives a correct answer
			// only if the list is kept in that same order, as the sorted Add does.
			int index=this.oElements.BinarySearch(searchEntity);
			if (index>=0)
				return oElements[index];

			return null;

		}

		/// <summary>
		/// search each element in the collection object
		/// </summary>
		/// <param name="searchEntity"></param>
		/// <returns></returns>
		private object RegularSearch(TypePair searchEntity)
		{

			object entityFound=null;

			if (searchEntity==null)
				return null;

			if (this.oElements==null)
				return null;

			// Linear scan for unsorted collections; the first element whose Equals matches wins,
			// so with duplicates the earliest one added is returned.
			foreach(TypePair entity in this.oElements)
			{
				if (entity.Equals(searchEntity))
				{
					entityFound=entity;
					break;
				}
			}

			return entityFound;
		}

		/// <summary>
		/// Get an element in the collection using Binary or Regular Search
		/// </summary>
		/// <param name="entityPair">entity to find</param>
		/// <returns></returns>
		private object GetElement(TypePair entityPair)
		{
			// The search mode follows the collection's sort flag, which the constructor sets.
			if (this.bSorted)
				return this.BinarySearch(entityPair);
			else
				return this.RegularSearch(entityPair);
		}
		
		/// <summary>
		/// Marks each pair as included only if its object, looked up by owner, name and SQL object
		/// type, is in includedObjects. A null list excludes every pair.
		/// </summary>
		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			DBObject dbObject;
			foreach (TypePair typePair in this.oElements)
			{
				if (includedObjects==null)
				{
					typePair.IncludeInSynchronization=false;
				}
				else
				{
					dbObject=null;
					// The left side is looked up first. The right side is looked up only for pairs
					// that exist on the right alone.
					if (typePair.LeftEntity!=null)
					{
						dbObject=includedObjects.GetItem(typePair.LeftEntity.Owner,typePair.LeftEntity.Name,typePair.LeftEntity.SqlObjectType);
					}
					else if (typePair.RightEntity!=null)
					{
						dbObject=includedObjects.GetItem(typePair.RightEntity.Owner,typePair.RightEntity.Name,typePair.RightEntity.SqlObjectType);
					}
					if (dbObject==null)
					{
						typePair.IncludeInSynchronization=false;
					}
					else
					{
						typePair.IncludeInSynchronization=true;
					}

				}
				// Extended properties take on the parent's include flag, so children are never
				// synced apart from their type.
				if (cascadeToChildren)
				{
					mibeDexCollectionHelper.FlagCollectionPairs(typePair.ExtendedPropertyPairs,typePair.IncludeInSynchronization);
				}
			}
		}

		/// <summary>
		/// includeRelationTypes is a bit mask of ObjectRelation values. A pair is included when any
		/// of its relation bits is set in the mask, and a mask of 0 excludes everything.
		/// </summary>
		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			foreach (TypePair typePair in this.oElements)
			{
				if (((int)typePair.ObjectRelation & includeRelationTypes) !=0)
				{
					typePair.IncludeInSynchronization=true;
				}
				else
				{
					typePair.IncludeInSynchronization=false;
				}
				if (cascadeToChildren&&typePair.ExtendedPropertyPairs!=null)
				{
					typePair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
				}
			}
		}

		#region Constructors

		/// <summary>
		/// Creates a new instance of this class with the ability to set the 
		/// SortCollection capability for overal performance.
		/// </summary>
		/// <param name="sortCollection"></param>
		/// <remarks>
		/// Setting the flag to true, would improve the Add method performance with the
		/// process of finding the correct location to insert the new element. In this
		/// case, the search process is sequential.
		/// </remarks>
		public TypePairCollection()
		{
		}

		public TypePairCollection(bool sortCollection):base(sortCollection)
		{
		}
		#endregion

		/// <summary>
		/// Returns the TypePair object and index that is stored in a particular zero-based
		/// index in the enumerator; we do some type-casting
		/// </summary>
		public TypePair this[int idx]
		{
			get 
			{
				// An index at or past Count returns null rather than throwing. A negative index
				// still reaches the ArrayList and throws.
				if (idx>=oElements.Count)
					return null;
				else
					return (TypePair)(oElements[idx]);
			}
		}

		public bool Contains(TypePair typePair)
		{
			// If entityPair is not located within the current enumerator, 
			// return failure.
			bool found=(this.GetElement(typePair)!=null);	

			return found;

		}

		public bool Contains(UserDefinedType udType)
		{
			return GetItem(udType)!=null;
		}

		public TypePair GetItem(string owner, string name)
		{
			// A null or empty name returns null before any object is built.
			if (name == null || name==string.Empty)
				return null;
			else
				return this.GetItem(new UserDefinedType(owner,name));
		}

		/// <summary>
		/// Tries the pair with the type on both sides first, then left-only, then right-only, so a
		/// matched pair is preferred over a one-sided one.
		/// </summary>
		public TypePair GetItem(UserDefinedType udType)
		{
			TypePair pairFound=null;
			TypePair similarPairOnLeft=new TypePair(udType,udType);
			TypePair leftUnique=new TypePair(udType,null);
			TypePair rightUnique=new TypePair(null,udType);

			pairFound=(TypePair)GetElement(similarPairOnLeft);
			if (pairFound==null)
			{
				pairFound=(TypePair)GetElement(leftUnique);
			}
			if (pairFound==null)
			{
				pairFound=(TypePair)GetElement(rightUnique);
			}

			return pairFound;

		}

		public int Add(TypePair typePair)
		{
			// In this scenario, we just a better add performance
			if (!this.bSorted)
			{
				return this.oElements.Add(typePair);
			}
			// In this scenario, we don't care about add performance
			// We like to add the pair at the last possible location
			if (this.bUpdateMode)
			{
				return this.oElements.Add(typePair);
			}
			int idx=0;
			int comparisonResult;
			// Linear scan for the first element greater than the new one. Equal elements stay in
			// front, so among duplicates the newest is inserted last. Example: adding B to [A, B,
			// C] inserts at index 2.
			foreach(TypePair currentTypePair in this.oElements)
			{
				// here, we need to find the correct place to insert
				comparisonResult=currentTypePair.CompareTo(typePair);
				// add type pair here
				if (comparisonResult>0)
					break;
				idx++;
			}
			this.oElements.Insert(idx,typePair);
			return idx;
		}

		public void Remove(TypePair typePair)
		{
			this.oElements.Remove(typePair);
		}
		public TypePairEnumerator GetEnumerator()
		{
			return new TypePairEnumerator(this);
		}
	}
}
