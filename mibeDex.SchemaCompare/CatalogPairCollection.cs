using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Summary description for CatalogPairCollection.
	/// </summary>
	public class CatalogPairCollection : EntityPairBaseCollection
	{

		/// <summary>
		/// search the index assuming it is pre-sorted
		/// </summary>
		/// <param name="searchEntity"></param>
		/// <returns></returns>
		private object BinarySearch(CatalogPair searchEntity)
		{
			if (searchEntity==null)
				return null;

			if (this.oElements==null)
				return null;

			// Correct only while the list is in CompareTo order, which the sorted Add keeps.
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
		private object RegularSearch(CatalogPair searchEntity)
		{

			object entityFound=null;

			if (searchEntity==null)
				return null;

			if (this.oElements==null)
				return null;

			// The first match by Equals wins, so with duplicates the earliest one added is
			// returned.
			foreach(CatalogPair entity in this.oElements)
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
		private object GetElement(CatalogPair entityPair)
		{
			if (this.bSorted)
				return this.BinarySearch(entityPair);
			else
				return this.RegularSearch(entityPair);
		}
		
		/// <summary>
		/// Included only if the catalog's owner, name and SQL type are found in includedObjects,
		/// and a null list excludes all. Unlike types, there are no child pairs to cascade to, and
		/// the cascade flag is not read.
		/// </summary>
		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			DBObject dbObject;
			foreach (CatalogPair catalogPair in this.oElements)
			{
				if (includedObjects==null)
				{
					catalogPair.IncludeInSynchronization=false;
				}
				else
				{
					dbObject=null;
					// Left side first; the right side is looked up only for right-only catalogs.
					if (catalogPair.LeftEntity!=null)
					{
						dbObject=includedObjects.GetItem(catalogPair.LeftEntity.Owner,catalogPair.LeftEntity.Name,catalogPair.LeftEntity.SqlObjectType);
					}
					else if (catalogPair.RightEntity!=null)
					{
						dbObject=includedObjects.GetItem(catalogPair.RightEntity.Owner,catalogPair.RightEntity.Name,catalogPair.RightEntity.SqlObjectType);
					}
					if (dbObject==null)
					{
						catalogPair.IncludeInSynchronization=false;
					}
					else
					{
						catalogPair.IncludeInSynchronization=true;
					}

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
		public CatalogPairCollection()
		{
		}

		public CatalogPairCollection(bool sortCollection):base(sortCollection)
		{
		}
		#endregion

		/// <summary>
		/// Returns the CatalogPair object and index that is stored in a particular zero-based
		/// index in the enumerator; we do some type-casting
		/// </summary>
		public CatalogPair this[int idx]
		{
			get 
			{
				// An index past the end gives null; a negative index throws from the ArrayList.
				if (idx>=oElements.Count)
					return null;
				else
					return (CatalogPair)(oElements[idx]);
			}
		}

		public bool Contains(CatalogPair catalogPair)
		{
			// If entityPair is not located within the current enumerator, 
			// return failure.
			bool found=(this.GetElement(catalogPair)!=null);	

			return found;

		}
		public bool Contains(FullTextCatalog catalog)
		{
			return GetItem(catalog)!=null;
		}
		
		public CatalogPair GetItem(string name)
		{
			// A null or empty name returns null without building a catalog.
			if (name == null || name==string.Empty)
				return null;
			else
				return this.GetItem(new FullTextCatalog(name));
		}

		/// <summary>
		/// Matches a pair on both sides first, then left-only, then right-only.
		/// </summary>
		public CatalogPair GetItem(FullTextCatalog catalog)
		{
			CatalogPair pairFound=null;
			CatalogPair similarPairOnLeft=new CatalogPair(catalog,catalog);
			CatalogPair leftUnique=new CatalogPair(catalog,null);
			CatalogPair rightUnique=new CatalogPair(null,catalog);

			pairFound=(CatalogPair)GetElement(similarPairOnLeft);
			if (pairFound==null)
			{
				pairFound=(CatalogPair)GetElement(leftUnique);
			}
			if (pairFound==null)
			{
				pairFound=(CatalogPair)GetElement(rightUnique);
			}

			return pairFound;

		}

		public int Add(CatalogPair catalogPair)
		{
			// In this scenario, we just a better add performance
			if (!this.bSorted)
			{
				return this.oElements.Add(catalogPair);
			}
			// In this scenario, we don't care about add performance
			// We like to add the pair at the last possible location
			if (this.bUpdateMode)
			{
				return this.oElements.Add(catalogPair);
			}
			int idx=0;
			int comparisonResult;
			// Inserts before the first greater element, so equal pairs keep the order they were
			// added. Example: adding B to [A, B, C] goes to index 2.
			foreach(CatalogPair currentCatalogPair in this.oElements)
			{
				// here, we need to find the correct place to insert
				comparisonResult=currentCatalogPair.CompareTo(catalogPair);
				// add catalog pair here
				if (comparisonResult>0)
					break;
				idx++;
			}
			this.oElements.Insert(idx,catalogPair);
			return idx;
		}

		public void Remove(CatalogPair catalogPair)
		{
			this.oElements.Remove(catalogPair);
		}
		public CatalogPairEnumerator GetEnumerator()
		{
			return new CatalogPairEnumerator(this);
		}
	}
}
