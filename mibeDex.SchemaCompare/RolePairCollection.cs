/*
 * Keeps RolePair objects in a list that is either ordered or unordered, finds them by pair or by
 * role, and sets their synchronization flags. Every lookup goes through GetElement, which uses
 * binary search when the collection is sorted and an Equals scan otherwise, so Add must insert in
 * CompareTo order for sorted lookups to work. The nested enumerator walks the collection through
 * its indexer, and both FlagObjects overloads can pass each pair's flag on to its role member
 * pairs.
 */
using System;
using System.Collections;

using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Current is meaningful only after MoveNext has returned true; the position starts at -1, and
	/// Reset puts it back there.
	/// </summary>
	public class RolePairEnumerator: IEnumerator
	{
		private int _position;
		private RolePairCollection _rolePairs;
		public RolePairEnumerator(RolePairCollection rolePairs)
		{
			this._rolePairs=rolePairs;
			this._position=-1;
		}
		public void Reset()
		{
			this._position=-1;
		}
		object IEnumerator.Current
		{
			get { return (object)(this._rolePairs[this._position]);}
		}
		public RolePair Current
		{
			get { return(this._rolePairs[this._position]);}
		}
		public bool MoveNext()
		{
			// The loop stops at Count-1, so with three items MoveNext succeeds three times, moving
			// to 0, 1 and 2, and the fourth call returns false.
			if(this._position<this._rolePairs.Count-1)
			{
				this._position++;
				return(true);
			}
			else
			{
				return(false);
			}
		}
	}
	public class RolePairCollection: EntityPairBaseCollection
	{
		private object BinarySearch(RolePair searchEntity)
		{
			if(searchEntity==null)
			{
				return null;
			}
			if(this.oElements==null)
			{
				return null;
			}
			int iPosition;
			// Relies on the list being in CompareTo order; a negative result means not found and
			// is returned as null.
			iPosition=this.oElements.BinarySearch(searchEntity);
			if(iPosition>=0)
			{
				return (this.oElements[iPosition]);
			}
			return null;
		}
		private object RegularSearch(RolePair searchEntity)
		{
			object oFound=null;
			if(searchEntity==null)
			{
				return null;
			}
			if(this.oElements==null)
			{
				return null;
			}
			foreach(RolePair item in this.oElements)
			{
				if(item.Equals(searchEntity))
				{
					oFound=item;
					break;
				}
			}
			return(oFound);
		}
		private object GetElement(RolePair entityPair)
		{
			if(this.bSorted)
			{
				return (this.BinarySearch(entityPair));
			}
			else
			{
				return(this.RegularSearch(entityPair));	
			}
		}
		/// <summary>
		/// Includes a pair only when includedObjects holds an object with the owner, name and type
		/// of its left entity, or of its right entity when the left one is null; a null collection
		/// excludes every pair.
		/// </summary>
		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			foreach(RolePair tempPair in this.oElements)
			{
				if(includedObjects==null)
				{
					tempPair.IncludeInSynchronization=false;
				}
				else
				{
					DBObject object1=null;
					if(tempPair.LeftEntity!=null)
					{
						object1=includedObjects.GetItem(tempPair.LeftEntity.Owner,
						tempPair.LeftEntity.Name,tempPair.LeftEntity.SqlObjectType);
					}
					else if(tempPair.RightEntity!=null)
					{
						object1=includedObjects.GetItem(tempPair.RightEntity.Owner,
						tempPair.RightEntity.Name,tempPair.RightEntity.SqlObjectType);
					}
					if(object1==null)
					{
						tempPair.IncludeInSynchronization=false;
					}
					else
					{	
						tempPair.IncludeInSynchronization=true;
					}
				}
				// Cascading passes the pair's new flag, whether true or false, to the helper for
				// its role member pairs.
				if(cascadeToChildren)
				{
					mibeDexCollectionHelper.FlagCollectionPairs(tempPair.RoleMemberPairs,tempPair.IncludeInSynchronization);
				}
			}
		}
		internal void FlagObjects(int includeRelationTypes,bool cascadeToChildren)
		{
			foreach(RolePair tempPair in this.oElements)
			{
				// Bitmask test: with a mask of 6 and a relation value of 4, 4 & 6 is 4, so the
				// pair is included; a relation value of 1 gives 0, and the pair is excluded.
				if(((int)tempPair.ObjectRelation & includeRelationTypes)!=0)
				{
					tempPair.IncludeInSynchronization=true;
				}
				else
				{
					tempPair.IncludeInSynchronization=false;
				}
				if(cascadeToChildren && tempPair.RoleMemberPairs !=null)
				{
					tempPair.RoleMemberPairs.FlagObjects(includeRelationTypes);
				}
			}
		}
		/// <summary>
		/// Default Constructor for the RolePairCollection.
		/// </summary>
		/// <remarks>
		/// This collection is default to non-sorted.
		/// </remarks>
		public RolePairCollection():base()
		{
		}

		/// <summary>
		/// Constructor for the RolePairCollection that specifies sorted or non-sorted.
		/// </summary>
		/// <param name="sortCollection">boolean to specify sorted.</param>
		public RolePairCollection(bool sortCollection) : base(sortCollection)
		{
		}
		/// <summary>
		/// This is an indexer that returns a RolePair object that exist in the collection at the specified index position.
		/// </summary>
		public RolePair this[int idx] 
		{ 
			get 
			{ 
				// Only an index at or past Count gives null; any other index goes straight to the
				// list.
				if(idx>=this.oElements.Count)
				{
					return(null);
				}
				else
				{
					return((RolePair)(this.oElements[idx]));
				}
			} 
		}

		public bool Contains(RolePair rolePair)
		{
			return(!(this.GetElement(rolePair)==null));
		}

		public bool Contains(Role role)
		{
			return(!(this.GetItem(role)==null));
		}

		public RolePair GetItem(string owner, string name)
		{
			if(name==null || name==string.Empty)
			{
				return null;
			}
			return this.GetItem(new Role(owner,name));
		}
		/// <summary>
		/// Probes three pairs in turn and returns the first match: the role on both sides, then the
		/// role on the left only, then the role on the right only.
		/// </summary>
		public RolePair GetItem(Role role)
		{
			RolePair rtnPair=null;
			RolePair leftPair = new RolePair(role,role);
			RolePair rightPair = new RolePair(role,null);
			RolePair bothPair = new RolePair(null,role);
			rtnPair=(RolePair)this.GetElement(leftPair);
			if(rtnPair==null)
			{
				rtnPair=(RolePair)this.GetElement(rightPair);
			}
			if(rtnPair==null)
			{
				rtnPair=(RolePair)this.GetElement(bothPair);
			}
			return(rtnPair);
		}
		/// <summary>
		/// This function adds the object to the collection.
		/// </summary>
		/// <param name="rolePair">RolePair object to be added to the collection</param>
		/// <returns>
		/// If sorted, an integer indicating the position at which the item has been inserted; 
		/// otherwise the index of the new element.
		/// </returns>
		public int Add(RolePair rolePair)
		{
			int iIndex;
			
			if (!this.bSorted)
			{
				iIndex=this.oElements.Add(rolePair);
			}
			else
			{
				// Update mode appends at the end without looking for the ordered position.
				if(this.bUpdateMode)
				{
					iIndex=this.oElements.Add(rolePair);
				}
				else
				{
					// Scans for the first element that compares greater and inserts before it, so
					// an equal item goes after the existing ones. With elements ordered A, B, D,
					// adding C stops at D and inserts at index 2; an empty list gives index 0.
					int iCounter=0;
					int iCompareResult;
					foreach(RolePair entity in this.oElements)
					{
						iCompareResult=entity.CompareTo(rolePair);
						if(iCompareResult>0)
						{
							break;
						}
						iCounter=iCounter+1;
					}
					this.oElements.Insert(iCounter,rolePair);
					iIndex=iCounter;
				}
			}
			return(iIndex);
		}

		public void Remove(RolePair rolePair) 
		{
			this.oElements.Remove(rolePair);
		}
		public RolePairEnumerator GetEnumerator()
		{
			return(new RolePairEnumerator(this));
		}
	}
}
