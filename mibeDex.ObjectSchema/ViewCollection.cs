using System;
using System.ComponentModel;
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Enumerator to iterate over objects in a view collection.
	/// </summary>
	public class ViewEnumerator : IEnumerator 
	{
		private int _position;
		private ViewCollection _views;

		// The enumerator needs a function to initialize it with the collection.
		public ViewEnumerator(ViewCollection views) 
		{
			_views = views;
			_position = -1;
		}

		// You need this public property to support IEnumerable.reset().
		public void Reset() {_position = -1;}

		///You also need this private property to support IEnumerable.Current.
		object IEnumerator.Current {get {return _views[_position];}}
	
		/// <summary>
		/// Access the current view.
		/// </summary>
		public View Current {get {return _views[_position];}}
		
		/// <summary>
		/// To enumerate the collection you need a method that moves to the next position.
		/// </summary>
		public bool MoveNext() 
		{
			// Count is read on every call, so adding or removing views while enumerating changes
			// what is visited and no error is raised.
			if(_position < _views.Count - 1) 
			{
				_position++;
				return true;
			}
			return false;
		}
	}


	/// <summary>
	/// Collection class for tsql views.
	/// </summary>
	public class ViewCollection:EntityCollection
	{		

		/// <summary>
		/// Constructor.
		/// </summary>
		public ViewCollection()
			: base()
		{			
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">True if the collection elements get sorted.</param>
		public ViewCollection(bool sortCollection)
			: base(sortCollection)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">True if the collection elements get sorted.</param>
		/// <param name="allowDoubleEntry">True if double enries of views are allowed.</param>
		public ViewCollection(bool sortCollection, bool allowDoubleEntry)
			: base(sortCollection, allowDoubleEntry)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">True if the collection elements get sorted.</param>
		/// <param name="allowDoubleEntry">True if double enries of views are allowed.</param>
		/// <param name="comparer">Comparer object to sort the collection.</param>
		public ViewCollection(bool sortCollection, bool allowDoubleEntry, IComparer comparer)
			: base(sortCollection, allowDoubleEntry, comparer)
		{
		}
		
		/// <summary>
		/// Returns the view at the specified index position.
		/// </summary>
		public View this[int idx] 
		{
			get 
			{
				// An index past the end returns null instead of throwing; a negative index still
				// throws from the ArrayList.
				if (idx >= elements.Count)
					return null;
				else
					return (View) elements[idx];
			}			       
		}


		/// <summary>
		/// Returns true if the specified view is in the collection.
		/// </summary>
		/// <param name="view">Object to search in the collection.</param>
		/// <returns>True if the view is in the collection.</returns>
		public bool Contains(View view)
		{
			return (GetElement(view) != null);
		}

		/// <summary>
		/// Returns true if a view with the specified name is in the collection.
		/// </summary>
		/// <param name="owner">Owner of the view.</param>
		/// <param name="name">Name of the view.</param>
		/// <returns>Returns true if a view with the specified name is in the collection.</returns>
		public bool Contains(string owner, string name)
		{
			// Builds a temporary VIEW entity only to match against; equality or the comparer
			// decides which fields count.
			Entity entity = new Entity(owner, name, ObjectType.VIEW);
			return (GetElement(entity) != null);
		}

		/// <summary>
		/// Returns the view with the specified owner and name or null if the view ist not in the collection.
		/// </summary>
		/// <param name="owner">Owner of the view.</param>
		/// <param name="name">Name of the view.</param>
		/// <returns>View or null.</returns>
		public View GetItem(string owner, string name)
		{
			Entity entity = new Entity(owner, name, ObjectType.VIEW);
			return (View) GetElement(entity);
		}

		/// <summary>
		/// Returns the view with the specified name and owner dbo or null if the view ist not in the collection.
		/// </summary>
		/// <param name="name">Name of the view.</param>
		/// <returns>View or null.</returns>
		public View GetItem(string name)
		{
			// Only views owned by dbo are found by this overload.
			Entity entity = new Entity("dbo", name, ObjectType.VIEW);
			return (View) GetElement(entity);
		}
		/// <summary>
		/// Adds a view to the collection.
		/// </summary>
		/// <param name="view">View object to add to the collection.</param>
		/// <returns>Ordinal number of the inserted object.</returns>
		public new int Add(View view)
		{
			return base.Add(view);
		}

		/// <summary>
		/// Removes a view from the collection.
		/// </summary>
		/// <param name="view">View object to remove from the collection.</param>
		public void Remove(View view)
		{
			// Removes the element through ArrayList.Remove, which matches with Equals and skips
			// the sorted and double-entry logic of Add.
			elements.Remove(view);
		}

		/// <summary>
		/// Sorts the collection using the specified comparer class.
		/// </summary>
		/// <param name="comparer">Comparer object to use.</param>
		public void Sort(IComparer comparer)
		{
			if (comparer == null)
				return;
			// The elements are reordered with the given comparer, but the stored comparer stays
			// unchanged. isSorted is set to false, so later lookups scan the whole list and later
			// adds append at the end.
			elements.Sort(comparer);
			isSorted = false;
		}

	
		/// <summary>
		/// Enumerator to iterate over the views in the collection.
		/// </summary>
		/// <returns>ViewEnumerator object.</returns>
		public ViewEnumerator GetEnumerator()
		{
			// Call a constructor for the ViewEnumerator:
			return new ViewEnumerator(this);
		}

		#region serialization
		/// <summary>
		/// Serialize the entity collection to the database schema file.
		/// </summary>
		/// <param name="writer">Binary writer object.</param>
		/// <param name="options">Serializiation options, e.g. binary encryption.</param>
		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// The base writes the sorted flag, the double-entry flag and the count first; the
				// reading constructor expects those three values before the views.
				base.SerializeEntity(oWriter, iOptions, oLog);
				// The count is written before the loop, so a view whose serialization fails leaves
				// a partial, unreadable record; the error is passed on as errSerializeSaveObjects.
				foreach(View view in elements)
				{
					view.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException e)
			{
				// SchemaDataException is rethrown so it is not wrapped a second time by the
				// general catch below.
				throw e;
			} 
			catch (Exception e)
			{
				SchemaDataException s = new SchemaDataException("errSerializeSaveObjects", e);
				throw s;
			}
		}


		/// <summary>
		/// Restore a collection of sql objects from a database schema file.
		/// </summary>
		/// <param name="reader">Binary reader object.</param>
		/// <param name="comparer">Comparer object.</param>
		/// <param name="options">Serializiation options, e.g. binary encryption.</param>
		/// <param name="parent">Parent database.</param>
		/// <param name="schemaFilter">Schema filter that is used to load the objects.</param>
		/// <param name="snapshotVersion">Version of the database schema file.</param>
		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never)]
		public ViewCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, SchemaFilter schemaFilter, string sVersion)
		{
			try
			{
				// Fields are set directly because this constructor calls no base constructor;
				// updateMode keeps its default of false.
				this.comparer = comparer;

				this.isSorted = oReader.ReadBoolean();
				this.allowDoubleEntries = oReader.ReadBoolean();
				// The count covers every stored view, including views the filter drops below, so
				// all of them must be read to keep the stream in step.
				int count = oReader.ReadInt32();

				this.elements = new ArrayList();

				for (int i = 0; i < count; i++)
				{
					// A view is always read before the filter is checked; skipping the read would
					// misalign the stream for later data.
					View view = new View( oReader, iOptions, oParent, sVersion);
					if (schemaFilter == null || schemaFilter.IsValid(view.Name))
					{
						// Add applies the stored sorted and double-entry flags, so the loaded
						// order and duplicates can differ from what was saved.
						Add( view);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			} 
			catch (Exception e)
			{
				SchemaDataException s = new SchemaDataException("errSerializeLoadObjects", e);
				throw s;
			}

		}
		#endregion

	}
}
