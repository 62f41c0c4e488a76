using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Collection used to store tablePair objects for SchemaCompare.
	/// </summary>
	/// <remarks>
	/// TablePairCollection derives from common schema compare class EntityPairBaseCollection.
	/// EntityPairBaseCollection handles common methods used by schema's collection classes.
	/// This class also provides custom sorting support.  The default 
	/// sorting is in the way the objects are added to the tablePair object and finally, to this
	/// collection, but optionally the object may be sorted alphabetically based upon the
	/// name of the left table object and then the right table object. 
	/// </remarks>
	public class TablePairCollection : EntityPairBaseCollection
	{
		#region Internal Search methods
		/// <summary>
		/// Depends on the list being in CompareTo order; items added while update mode was on may
		/// not be found.
		/// </summary>
		private object BinarySearch(TablePair searchEntity)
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
		/// Returns the first item where Equals holds, that is CompareTo == 0.
		/// </summary>
		private object RegularSearch(TablePair searchEntity)
		{
			object result = null;

			if (searchEntity == null)
				return null;
			if (this.oElements == null)
				return null;

			foreach(TablePair entity in this.oElements)
			{
				if( entity.Equals(searchEntity) )
				{
					result = entity;
					break;
				}
			}

			return result;
		}

		private object GetElement(TablePair entityPair)
		{
			if (bSorted == true)
				return this.BinarySearch(entityPair);
			else
				return this.RegularSearch(entityPair);
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Includes a table pair when its left table, or else its right one, is in includedObjects;
		/// a null includedObjects excludes every pair.
		/// </summary>
		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			foreach(TablePair entity in this.oElements)
			{
				if(includedObjects == null)
				{
					entity.IncludeInSynchronization = false;
				}
				else
				{
					DBObject dbObject = null;
					if(entity.LeftEntity != null)
						dbObject = includedObjects.GetItem(entity.LeftEntity.Owner, entity.LeftEntity.Name, entity.LeftEntity.SqlObjectType);
					else if(entity.RightEntity != null)
						dbObject = includedObjects.GetItem(entity.RightEntity.Owner, entity.RightEntity.Name, entity.RightEntity.SqlObjectType);
					if(dbObject != null)
						entity.IncludeInSynchronization = true;
					else
						entity.IncludeInSynchronization = false;
				}
				// Every child collection, including the single primary key and full-text index
				// pairs, copies the table's final flag. Any new child kind has to be added here
				// and in the relation-based overload below.
				if(cascadeToChildren)
				{
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.CheckConstraintPairs, entity.IncludeInSynchronization);
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.DefaultBoundColumnPairs, entity.IncludeInSynchronization);
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.DefaultConstraintPairs, entity.IncludeInSynchronization);
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.ExtendedPropertyPairs, entity.IncludeInSynchronization);
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.ForeignKeyPairs, entity.IncludeInSynchronization);
					if(entity.FullTextIndexPair != null)
						entity.FullTextIndexPair.IncludeInSynchronization = entity.IncludeInSynchronization;
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.IndexPairs, entity.IncludeInSynchronization);
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.XmlIndexPairs, entity.IncludeInSynchronization);
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.SpatialIndexPairs, entity.IncludeInSynchronization);
					if(entity.PrimaryKeyPair != null)
						entity.PrimaryKeyPair.IncludeInSynchronization = entity.IncludeInSynchronization;
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.UniqueConstraintPairs, entity.IncludeInSynchronization);
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.RuleBoundColumnPairs, entity.IncludeInSynchronization);
                    mibeDexCollectionHelper.FlagCollectionPairs(entity.TriggerPairs, entity.IncludeInSynchronization);

				}
			}
		}
        
		/// <summary>
		/// Each child is flagged by its own relation, not by the table's, so an excluded table can
		/// still have included children.
		/// </summary>
		internal void FlagObjects(int includedRelationTypes, bool cascadeToChildren)
		{
			foreach(TablePair entity in this.oElements)
			{
				if(((int)entity.ObjectRelation & includedRelationTypes)!=0)
					entity.IncludeInSynchronization = true;
				else
					entity.IncludeInSynchronization = false;
				if(cascadeToChildren)
				{
					if(entity.CheckConstraintPairs != null)
						entity.CheckConstraintPairs.FlagObjects(includedRelationTypes);
					if(entity.DefaultBoundColumnPairs != null)
						entity.DefaultBoundColumnPairs.FlagObjects(includedRelationTypes);
					if(entity.DefaultConstraintPairs != null)
						entity.DefaultConstraintPairs.FlagObjects(includedRelationTypes);
					if(entity.ExtendedPropertyPairs != null)
						entity.ExtendedPropertyPairs.FlagObjects(includedRelationTypes);
					if(entity.ForeignKeyPairs != null)
						entity.ForeignKeyPairs.FlagObjects(includedRelationTypes);
					if(entity.FullTextIndexPair != null)
					{
						if(((int)entity.FullTextIndexPair.ObjectRelation & includedRelationTypes)!=0)
							entity.FullTextIndexPair.IncludeInSynchronization = true;
						else
							entity.FullTextIndexPair.IncludeInSynchronization = false;				
						// ColumnPairs is used here without a null check, unlike the other child
						// collections.
						entity.FullTextIndexPair.ColumnPairs.FlagObjects(includedRelationTypes);
					}
					if(entity.IndexPairs != null)
						entity.IndexPairs.FlagObjects(includedRelationTypes);
                    if (entity.XmlIndexPairs != null )
                        entity.XmlIndexPairs.FlagObjects(includedRelationTypes);
                    if (entity.SpatialIndexPairs != null )
                        entity.SpatialIndexPairs.FlagObjects(includedRelationTypes);
					if(entity.PrimaryKeyPair != null)
					{
						if(((int)entity.PrimaryKeyPair.ObjectRelation & includedRelationTypes)!=0)
							entity.PrimaryKeyPair.IncludeInSynchronization = true;
						else
							entity.PrimaryKeyPair.IncludeInSynchronization = false;
					}
					if(entity.UniqueConstraintPairs != null)
						entity.UniqueConstraintPairs.FlagObjects(includedRelationTypes);
					if(entity.RuleBoundColumnPairs != null)
						entity.RuleBoundColumnPairs.FlagObjects(includedRelationTypes);
					if(entity.TriggerPairs != null)
						entity.TriggerPairs.FlagObjects(includedRelationTypes);

				}
			}
		}
		#endregion

		#region Constructors...
		/// <overload>Initialize an empty object</overload>
		/// <summary>Default object constructor.</summary>
		public TablePairCollection() : base()
		{
		}

		/// <summary>Overloaded constructor, Accepts a bool.</summary>
		/// <param name="sortCollection">A bool representing if the collection needs to be sorted.</param>
		public TablePairCollection(bool sortCollection) : base (sortCollection)
		{
		}
		#endregion 

		#region Public Methods...
		/// <summary>Returns a TablePair object from the collection.</summary>
		/// <param name="idx">An integer representing the zero_based index.</param>
		/// <returns>Returns a TablePair object from the collection.</returns>
		public TablePair this[int idx]
		{
			get 
			{ 
				// Any index past the end returns null; a negative index is not handled here.
				if(idx >= this.oElements.Count)
				{
					return null;
				}
				return (TablePair)this.oElements[idx];
			}
		}
	
		/// <summary>
		/// Used to determine if the collection contains a given tablePair. 
		/// </summary>
		public bool Contains(TablePair tablePair)
		{
			return !(GetElement(tablePair) == null);
		}

		/// <summary>
		/// Used to determine if the collection contains a given Table. 
		/// </summary>
		public bool Contains(Table table)
		{
			return !(this.GetItem(table) == null);
		}

		/// <summary>
		/// Used to get the Table pairing that a given object belongs to. 
		/// </summary>
		/// <returns>Returns a tablePair, else null if not found.</returns>
		/// Wrapper for GetItemPairing that takes a schema name and object name instead of an Table object.
		public TablePair GetItem(string owner, string name)
		{
			if (name == null || name == String.Empty)
				return null;

			return GetItem(new Table(owner, name));
		}

		/// <summary>
		/// Used to get the Table pairing that a given object belongs to. 
		/// </summary>
		/// <returns>Returns a tablePair, else null if not found.</returns>
		public TablePair GetItem(Table table)
		{
			// Probes with the table on both sides, then on the left only, then on the right only,
			// so a table is found whether it is on both sides or one.
			TablePair resultPair = null;

			TablePair searchPair = new TablePair(table, table);
			TablePair leftPair   = new TablePair(table, null);
			TablePair rightPair  = new TablePair(null, table);

			resultPair = (TablePair)this.GetElement(searchPair);
			if (resultPair == null)
				resultPair = (TablePair)this.GetElement(leftPair);
			if (resultPair == null)
				resultPair = (TablePair)this.GetElement(rightPair);

			return resultPair;
		}
		
		/// <summary>Wrapper for Add method.</summary>
		/// <remarks>
		/// Inserts the given object into the queue according to the default order or it adds it
		/// to the end if the collection is unsorted.
		/// </remarks>
		public int Add(TablePair tablePair)
		{
			// if the list is not sorted then we need to
			//		get out of here with just a simple add.
			if (bSorted == false)
				return this.oElements.Add(tablePair);

			// if the update mode is on
			//		We do NOT check the order - just add.
			if (this.bUpdateMode == true)
				return this.oElements.Add(tablePair);

			// Stable insertion before the first item that compares greater; each add is a linear
			// scan.
			int i = 0;
			int result;
			foreach(TablePair pair in this.oElements)
			{
				result = pair.CompareTo(tablePair);

				// If the current item is larger then the one passed in we are done.
				if (result > 0)
				{
					break;
				}

				i++;
			}

			// Insert the item in the correct location.
			this.oElements.Insert(i, tablePair);
			return i;
		}

		/// <summary>
		/// Wrapper for remving a TablePair from the collection.
		/// </summary>
		public void Remove(TablePair tablePair)
		{
			this.oElements.Remove(tablePair);
		}
		
		/// <summary>Wrapper for GetEnumerator method in the Enumerator class.</summary>
		/// <value>Returns a new TablePairEnumerator constructed with the current TablePairCollection.</value>
		public TablePairEnumerator GetEnumerator()
		{
			return new TablePairEnumerator(this);
		}
		#endregion
	}
}
