/*
 * Holds PartitionSchemePair items in the inherited oElements list, either in insertion order or
 * kept sorted by CompareTo when bSorted is set. Lookups go through GetElement, which uses a binary
 * search on a sorted list and a linear scan otherwise. GetItem tries a probe pair with the scheme
 * on both sides, then on the left only, then on the right only. FlagObjects sets each pair's
 * IncludeInSynchronization, either from membership in an object collection or from a relation
 * bitmask, and can pass the result down to the extended property pairs.
 */
using System;

using mibeDex.telneLio;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	public class PartitionSchemePairCollection : EntityPairBaseCollection
	{
		private object BinarySearch(PartitionSchemePair searchEntity)
		{
			if(searchEntity == null)
			{
				return null;
			}

			if(oElements == null)
			{
				return null;
			}
			
			// The binary search only works while the list stays ordered by the pairs' CompareTo; a
			// negative result means no match and becomes null.
			int lookupRet = oElements.BinarySearch(searchEntity);

			if(lookupRet >= 0)
			{
				return oElements[lookupRet];
			}

			return null;			
		}

		private object RegularSearch(PartitionSchemePair searchEntity)
		{
			object oRet = null;

			if(searchEntity == null)
			{
				return null;
			}

			if(oElements == null)
			{
				return null;
			}

			foreach(PartitionSchemePair tmpPair in oElements)
			{
				// Returns the first pair that matches, in list order.
				if(tmpPair.Equals(searchEntity))
				{
					oRet = tmpPair;
					break;
				}
			}
			
			return oRet;			
		}

		private object GetElement(PartitionSchemePair entityPair)
		{
			if(bSorted)
			{
				return BinarySearch(entityPair);
			}
			else
			{			
				return RegularSearch(entityPair);
			}
		}

		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			DBObject s = null;

			foreach(PartitionSchemePair p in oElements)
			{
				// A null object collection clears the flag on every pair; it does not include them
				// all.
				if(includedObjects == null)
				{
					p.IncludeInSynchronization = false;
				}
				else
				{
					s = null;

					// The lookup uses the left entity's owner, name and type when there is a left
					// entity, and otherwise falls back to the right one, so a one-sided pair can
					// still be matched.
					if(p.LeftEntity != null)
					{
						s = includedObjects.GetItem(p.LeftEntity.Owner, p.LeftEntity.Name, p.LeftEntity.SqlObjectType);
					}
					else if(p.RightEntity != null)
					{
						s = includedObjects.GetItem(p.RightEntity.Owner, p.RightEntity.Name, p.RightEntity.SqlObjectType);
					}
					
					if(s == null)
					{					
						p.IncludeInSynchronization = false;
					}
					else
					{
						p.IncludeInSynchronization = true;
					}
				}


				// Cascading gives the extended property pairs the flag this pair has just
				// received.
				if(cascadeToChildren)
					mibeDexCollectionHelper.FlagCollectionPairs(p.ExtendedPropertyPairs, p.IncludeInSynchronization);

			}
		}


		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			foreach(PartitionSchemePair p in oElements)
			{
				// The relation is tested as a bit against the mask. For example, a mask that
				// combines two relation values includes a pair with either relation.
				if(((int)p.ObjectRelation & includeRelationTypes) != 0)
				{
					p.IncludeInSynchronization = true;
				}
				else
				{
					p.IncludeInSynchronization = false;
				}

				if(cascadeToChildren)
					if(p.ExtendedPropertyPairs!= null)
						((EntityPairBaseCollection)p.ExtendedPropertyPairs).FlagObjects(includeRelationTypes);

			}
		}


		public PartitionSchemePairCollection() : base()
		{}

		public PartitionSchemePairCollection(bool sortCollection) : base(sortCollection)
		{}

		public PartitionSchemePair this[int idx] 
		{ 
			get 
			{ 
				// An index at or past Count returns null and does not throw; a negative index
				// still reaches the list.
				if(idx >= this.oElements.Count) 
					return null; 
				return (PartitionSchemePair)oElements[idx]; 
			}
		}


		public bool Contains(PartitionSchemePair partitionSchemePair)
		{
			return (GetElement(partitionSchemePair) != null);
		}

		public bool Contains(PartitionScheme partitionScheme)
		{
			return (GetItem(partitionScheme) != null);
		}

		public PartitionSchemePair GetItem(string name)
		{
			// A null or empty name returns null without building a probe scheme.
			if(name == null || name == String.Empty)
			{
				return null;
			}
			
			return GetItem(new PartitionScheme(name));
		}				

		public PartitionSchemePair GetItem(PartitionScheme partitionScheme)
		{
			PartitionSchemePair retObj = null;
			
			// Three probes are needed because a stored pair may hold the scheme on both sides or
			// on only one side, and each case matches a different probe.
			PartitionSchemePair lookupBoth = new PartitionSchemePair(partitionScheme, partitionScheme);
			PartitionSchemePair lookupLeft = new PartitionSchemePair(partitionScheme, null);
			PartitionSchemePair lookupRight = new PartitionSchemePair(null, partitionScheme);

			retObj = GetElement(lookupBoth) as PartitionSchemePair;
			
			if(retObj == null)
			{
				retObj = GetElement(lookupLeft) as PartitionSchemePair;
			}

			if(retObj == null)
			{
				retObj = GetElement(lookupRight) as PartitionSchemePair;
			}
			
			return retObj;
		}		

		public int Add(PartitionSchemePair partitionSchemePair)
		{
			// Unsorted collections and update mode append to the end without keeping the order
			// that BinarySearch lookups depend on.
			if(!bSorted)
			{					
				return oElements.Add(partitionSchemePair);
			}			
			
			if(bUpdateMode)
			{				
				return oElements.Add(partitionSchemePair);
			}			
			
			int idx = 0;
			int compVal;

			// Finds the first element greater than the new one and inserts before it, so items
			// that compare equal keep their insertion order. For example, with A and C stored and
			// B added, A is not greater but C is, so B goes to index 1.
			foreach(PartitionSchemePair t in oElements)
			{
				compVal = t.CompareTo(partitionSchemePair);				
				if(compVal > 0)
				{
					break;
				}
				idx++;
			}

			oElements.Insert(idx, partitionSchemePair);
			return idx;
		}

		public void Remove(PartitionSchemePair partitionSchemePair)
		{
			oElements.Remove(partitionSchemePair);
		}	
	
		public PartitionSchemePairEnumerator GetEnumerator()
		{
			return new PartitionSchemePairEnumerator(this);
		}
	}
}
