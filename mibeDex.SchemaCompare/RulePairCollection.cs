/*
 * Keeps RulePair objects in a list that can be sorted or unsorted, finds them by pair or by rule,
 * and sets which of them take part in synchronization. Lookups run through GetElement, which picks
 * binary search on a sorted collection and a linear Equals scan on an unsorted one, so sorted Adds
 * must keep CompareTo order. The nested enumerator reads items through the indexer, and
 * FlagObjects can push each pair's flag down to its extended property pairs.
 */
using System;
using System.Collections;

using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Reading Current is valid only after a MoveNext call that returned true; the position begins
	/// at -1, and Reset returns it there.
	/// </summary>
	public class RulePairEnumerator: IEnumerator
	{
		private int _position;
		private RulePairCollection _rulePairs;
		public RulePairEnumerator(RulePairCollection rulePairs)
		{
			this._rulePairs=rulePairs;
			this._position=-1;
		}
		public void Reset()
		{
			this._position=-1;
		}
		object IEnumerator.Current
		{
			get { return (object)(this._rulePairs[this._position]);}
		}
		public RulePair Current
		{
			get { return(this._rulePairs[this._position]);}
		}
		public bool MoveNext()
		{
			// The position only advances while it is below Count-1: with two items, MoveNext
			// returns true twice and then false.
			if(this._position<this._rulePairs.Count-1)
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
	public class RulePairCollection: EntityPairBaseCollection
	{
		private object BinarySearch(RulePair searchEntity)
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
			// A correct result needs the list to be in CompareTo order; a negative index means no
			// match, and null is returned.
			iPosition=this.oElements.BinarySearch(searchEntity);
			if(iPosition>=0)
			{
				return (this.oElements[iPosition]);
			}
			return null;
		}
		private object RegularSearch(RulePair searchEntity)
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
			foreach(RulePair item in this.oElements)
			{
				if(item.Equals(searchEntity))
				{
					oFound=item;
					break;
				}
			}
			return(oFound);
		}
		private object GetElement(RulePair entityPair)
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
		/// A pair is included when includedObjects has an object matching the owner, name and type
		/// of its left entity, falling back to its right entity when the left is null; with a null
		/// includedObjects, every pair is excluded.
		/// </summary>
		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			foreach(RulePair tempPair in this.oElements)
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
				// When cascading, the pair's resulting flag goes to the helper along with its
				// extended property pairs, even when the flag is false.
				if(cascadeToChildren)
				{
					mibeDexCollectionHelper.FlagCollectionPairs(tempPair.ExtendedPropertyPairs,tempPair.IncludeInSynchronization);
				}
			}
		}
		internal void FlagObjects(int includeRelationTypes,bool cascadeToChildren)
		{
			foreach(RulePair tempPair in this.oElements)
			{
				// The relation value is ANDed with the mask: a relation value of 2 against a mask
				// of 3 gives 2, so the pair is included; against a mask of 4 it gives 0, and the
				// pair is excluded.
				if(((int)tempPair.ObjectRelation & includeRelationTypes)!=0)
				{
					tempPair.IncludeInSynchronization=true;
				}
				else
				{
					tempPair.IncludeInSynchronization=false;
				}
				if(cascadeToChildren && tempPair.ExtendedPropertyPairs !=null)
				{
					tempPair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
				}
			}
		}
		/// <summary>
		/// Default Constructor for the RulePairCollection.
		/// </summary>
		/// <remarks>
		/// This collection is default to non-sorted.
		/// </remarks>
		public RulePairCollection():base()
		{
		}

		/// <summary>
		/// Constructor for the RulePairCollection that specifies sorted or non-sorted.
		/// </summary>
		/// <param name="sortCollection">boolean to specify sorted.</param>
		public RulePairCollection(bool sortCollection) : base(sortCollection)
		{
		}
		/// <summary>
		/// This is an indexer that returns a RulePair object that exist in the collection at the specified index position.
		/// </summary>
		public RulePair this[int idx] 
		{ 
			get 
			{ 
				// A null result comes only from an index of Count or more; other indexes read the
				// list directly.
				if(idx>=this.oElements.Count)
				{
					return(null);
				}
				else
				{
					return((RulePair)(this.oElements[idx]));
				}
			} 
		}

		public bool Contains(RulePair rulePair)
		{
			return(!(this.GetElement(rulePair)==null));
		}

		public bool Contains(Rule rule)
		{
			return(!(this.GetItem(rule)==null));
		}

		public RulePair GetItem(string owner, string name)
		{
			if(name==null || name==string.Empty)
			{
				return null;
			}
			return this.GetItem(new Rule(owner,name));
		}
		/// <summary>
		/// Tries three probes and stops at the first hit: the rule on both sides, then the rule on
		/// the left side alone, then the rule on the right side alone.
		/// </summary>
		public RulePair GetItem(Rule rule)
		{
			RulePair rtnPair=null;
			RulePair leftPair = new RulePair(rule,rule);
			RulePair rightPair = new RulePair(rule,null);
			RulePair bothPair = new RulePair(null,rule);
			rtnPair=(RulePair)this.GetElement(leftPair);
			if(rtnPair==null)
			{
				rtnPair=(RulePair)this.GetElement(rightPair);
			}
			if(rtnPair==null)
			{
				rtnPair=(RulePair)this.GetElement(bothPair);
			}
			return(rtnPair);
		}
		/// <summary>
		/// This function adds the object to the collection.
		/// </summary>
		/// <param name="rulePair">RulePair object to be added to the collection</param>
		/// <returns>
		/// If sorted, an integer indicating the position at which the item has been inserted; 
		/// otherwise the index of the new element.
		/// </returns>
		public int Add(RulePair rulePair)
		{
			int iIndex;
			
			if (!this.bSorted)
			{
				iIndex=this.oElements.Add(rulePair);
			}
			else
			{
				// In update mode the pair is simply appended, and its ordered position is not
				// searched for.
				if(this.bUpdateMode)
				{
					iIndex=this.oElements.Add(rulePair);
				}
				else
				{
					// Walks the list until an element compares greater than the new pair and
					// inserts there, which places equal pairs after existing ones. If the list
					// holds A, C, E and D is added, the scan stops at E, and D goes in at index 2.
					int iCounter=0;
					int iCompareResult;
					foreach(RulePair entity in this.oElements)
					{
						iCompareResult=entity.CompareTo(rulePair);
						if(iCompareResult>0)
						{
							break;
						}
						iCounter=iCounter+1;
					}
					this.oElements.Insert(iCounter,rulePair);
					iIndex=iCounter;
				}
			}
			return(iIndex);
		}

		public void Remove(RulePair rulePair) 
		{
			this.oElements.Remove(rulePair);
		}
		public RulePairEnumerator GetEnumerator()
		{
			return(new RulePairEnumerator(this));
		}
	}
}
