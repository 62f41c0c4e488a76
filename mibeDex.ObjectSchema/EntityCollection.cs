using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Base class to manipulate a list of objects, e.g. tables or stored procedures.
	/// </summary>
	public class EntityCollection : IEnumerable, ISerializableEntity
	{
		/// <summary>
		/// Internal array to stroe the objects in the collection.
		/// </summary>
		protected System.Collections.ArrayList elements;

		/// <summary>
		/// True if elements inside the collection are sorted.
		/// </summary>
		protected bool isSorted;

		/// <summary>
		/// True if double entries of objects are allowed in the collection.
		/// </summary>
		protected bool allowDoubleEntries;

		/// <summary>
		/// Comparer object that is used to sort the collection.
		/// </summary>
		protected IComparer comparer;

		/// <summary>
		/// Left false by every constructor; BeginUpdate and EndUpdate switch it.
		/// </summary>
		protected bool updateMode;

		/// <summary>
		/// Constructor.
		/// </summary>
		protected EntityCollection()
		{
			elements = new ArrayList();
			isSorted = false;
			allowDoubleEntries = false;
			comparer = null;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">True if the collection elements get sorted.</param>
		protected EntityCollection(bool sortCollection)
		{
			elements = new ArrayList();
			isSorted = sortCollection;
			allowDoubleEntries = false;
			comparer = null;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">True if the collection elements get sorted.</param>
		/// <param name="allowDoubleEntry">True if double enries of objects are allowed.</param>
		protected EntityCollection(bool sortCollection, bool allowDoubleEntry)
		{
			elements = new ArrayList();
			isSorted = sortCollection;
			allowDoubleEntries = allowDoubleEntry;
			comparer = null;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">True if the collection elements get sorted.</param>
		/// <param name="allowDoubleEntry">True if double enries of objects are allowed.</param>
		/// <param name="comparer">Comparer object to sort the collection.</param>
		protected EntityCollection(bool sortCollection, bool allowDoubleEntry, IComparer comparer)
		{
			elements = new ArrayList();
			isSorted = sortCollection;
			allowDoubleEntries = allowDoubleEntry;
			this.comparer = comparer;
		}

		/// <summary>
		/// Use a binary search in the collection to find an entity object.
		/// </summary>
		/// <param name="searchEntity">Entity object to search in the collection.</param>
		/// <returns>The found object, a null reference is returned if the element could not be found.</returns>
		private object BinarySearch(Entity searchEntity)
		{
			// Needs elements in the order of the current comparer, or of the natural order when
			// there is none; otherwise a present element can be missed.
			if (searchEntity == null)
				return null;

			if (elements == null)
				return null;

			int idx;
			if (this.comparer == null)
				idx = elements.BinarySearch(searchEntity);
			else 
				idx = elements.BinarySearch(searchEntity, this.comparer);

			if (idx >= 0)
				return elements[idx];
			else
				return null;
		}

		/// <summary>
		/// Use a regular search in the collection to find an entity object.
		/// </summary>
		/// <param name="searchEntity">Entity object to search in the collection.</param>
		/// <returns>The found object, a null reference is returned if the element could not be found.</returns>
		private object RegularSearch(Entity searchEntity)
		{
			object enitity = null;

			if (searchEntity == null)
				return null;

			if (elements == null)
				return null;
			
			// Returns the first match only; with double entries allowed, later equal elements are
			// never returned.
			foreach (Entity currEntity in elements)
			{
				if (this.comparer == null)
				{
					if (!currEntity.Equals(searchEntity))
						continue;
				}
				else
				{
					if (this.comparer.Compare(currEntity, searchEntity) != 0)
						continue;
				}
				enitity = currEntity;
				break;
			}
	
			return enitity;
		}

		/// <summary>
		/// Returns an element in the collection.
		/// </summary>
		/// <param name="entity">Entity object to search in the collection.</param>
		/// <returns>The found object, a null reference is returned if the element could not be found.</returns>
		protected object GetElement(Entity entity)
		{
			// isSorted decides between binary and linear search, so it must be true only while the
			// list really is in comparer order.
			if (isSorted)
			{	
				return this.BinarySearch(entity);
			}
			else
			{
				return this.RegularSearch(entity);
			}
		}

		/// <summary>
		/// Adds an object to the collection.
		/// </summary>
		/// <param name="entity">Entity object to add to the collection.</param>
		/// <returns>Ordinal number of the inserted object.</returns>
		protected int Add(Entity entity)
		{
			if (!allowDoubleEntries)
			{
				// A duplicate is not added and -1 is returned instead of an index.
				if (GetElement(entity) != null)
					return -1;
			}

			if (!isSorted)
			{
				return elements.Add(entity);
			}
			else
			{
				// In update mode new elements are appended at the end, which can leave the list
				// unsorted while isSorted stays true; calling Sort before lookups restores the
				// order.
				if (updateMode)
				{
					return elements.Add(entity);
				}

				//
				// Search for an entry with a higher value, place
				// the new element infront of that
				//
				int idx = 0;                        
				// The new element goes in front of the first greater element, so equal elements
				// keep their insertion order. Example: adding 3 to [1,3,5] puts it at index 2.
				foreach (Entity element in elements)
				{
					int comp;

					if (comparer != null)
						comp = comparer.Compare(element, entity);
					else
						comp = element.CompareTo(entity);

					if (comp > 0) 
						break;
					idx++;
				}
				elements.Insert(idx, entity);
				
				return idx;
			}
		}

		/// <summary>
		/// Returns an object in the collection.
		/// </summary>
		/// <param name="entity">Entity object to search in the collection.</param>
		/// <returns>The found object, a null reference is returned if the element could not be found.</returns>
		public Entity GetItem(Entity entity)
		{
			return (Entity) GetElement(entity);
		}

		/// <summary>
		/// Returns true if the specified object is in the collection.
		/// </summary>
		/// <param name="entity">Object to search in the collection.</param>
		/// <returns>True if the object is in the collection.</returns>
		public bool Contains(Entity entity)
		{
			return (GetElement(entity) != null);
		}


		/// <summary>
		/// Sorts the collection using the current comparer object.
		/// </summary>
		public void Sort()
		{
			if (elements == null)
				return;
			
			// Sorting does not set isSorted; a collection created unsorted still uses the linear
			// search afterwards.
			if (this.comparer != null)
				elements.Sort(comparer);
			else
				elements.Sort();
		}

		/// <summary>
		/// Clears all entries in the collection.
		/// </summary>
		public void Clear()
		{
			if (elements != null)
				elements.Clear();
		}

		/// <summary>
		/// The number of elements in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				// Throws if elements is null, unlike the other members, which check for null.
				return elements.Count;
			}
		}

		/// <summary>
		/// Enumerator to iterate over the objects in the collection.
		/// </summary>
		/// <returns>IEnumerator object.</returns>
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			if(elements != null)
				return elements.GetEnumerator();
			else
				return null;
		}

		/// <summary>
		/// Ignore sorting while adding elements.
		/// </summary>
		public void BeginUpdate()
		{
			updateMode = true;
		}

		/// <summary>
		/// Restore sorting while adding elements.
		/// </summary>
		public void EndUpdate()
		{
			updateMode = false;
		}

		/// <summary>
		/// Returns an enumeration of the objects in the collection.
		/// </summary>
		/// <returns>String with enumeration of all objects in that colection.</returns>
		public override string ToString()
		{
			StringBuilder buf = new StringBuilder();
			if (elements == null)
				return "";

			foreach (Entity element in elements)
			{
				if (buf.Length == 0)
					buf.Append(element.ToString());
				else
					buf.Append("," + element.ToString());
			}
			return buf.ToString();
		}

		#region serialization
		/// <summary>
		/// Serialize the entity collection to the database schema file.
		/// </summary>
		/// <param name="writer">Binary writer object.</param>
		/// <param name="options">Serializiation options, e.g. binary encryption.</param>
		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			// Writes only the header: the sorted flag, the double-entry flag and the element
			// count. Derived classes write the elements after it.
			oWriter.Write(this.isSorted);
			oWriter.Write(this.allowDoubleEntries);
			oWriter.Write(this.elements.Count);
		}

		/// <summary>
		/// Serialize the entity collection to the database schema file using a collation dictionary.
		/// </summary>
		/// <param name="writer">Binary writer object.</param>
		/// <param name="options">Serializiation options, e.g. binary encryption.</param>
		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, CollationDictionary collationDictionary, mibeDexLogUtil oLog)
		{
			// The collation dictionary is not used here, so this writes the same header as the
			// other overload.
			oWriter.Write(this.isSorted);
			oWriter.Write(this.allowDoubleEntries);
			oWriter.Write(this.elements.Count);
		}
		#endregion
	}
}
