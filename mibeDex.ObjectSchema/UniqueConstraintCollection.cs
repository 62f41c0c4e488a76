using System;
using System.ComponentModel;
using System.Data;
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Enumerator to iterate over items in a unique constraint collection.
	/// </summary>
	public class UniqueConstraintEnumerator : IEnumerator 
	{
		private int _position;
		private UniqueConstraintCollection _uniqueConstraints;

		// The enumerator needs a function to initialize it with the collection.
		public UniqueConstraintEnumerator(UniqueConstraintCollection uniqueConstraints) 
		{
			_uniqueConstraints = uniqueConstraints;
			_position = -1;
		}

		// You need this public property to support IEnumerable.reset().
		public void Reset() {_position = -1;}

		///You also need this private property to support IEnumerable.Current.
		object IEnumerator.Current {get {return _uniqueConstraints[_position];}}
	
		/// <summary>
		/// Access the current unique constraint.
		/// </summary>
		public UniqueConstraint Current {get {return _uniqueConstraints[_position];}}
		
		/// <summary>
		/// To enumerate the collection you need a method that moves to the next position.
		/// </summary>
		public bool MoveNext() 
		{
			if(_position < _uniqueConstraints.Count - 1) 
			{
				_position++;
				return true;
			}
			return false;
		}
	}


	public class UniqueConstraintCollection:EntityCollection
	{		

		/// <summary>
		/// Constructor.
		/// </summary>
		public UniqueConstraintCollection()
			: base()
		{			
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">True if the collection elements get sorted.</param>
		public UniqueConstraintCollection(bool sortCollection)
			: base(sortCollection)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">True if the collection elements get sorted.</param>
		/// <param name="allowDoubleEntry">True if double enries of unique constraints are allowed.</param>
		public UniqueConstraintCollection(bool sortCollection, bool allowDoubleEntry)
			: base(sortCollection, allowDoubleEntry)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">True if the collection elements get sorted.</param>
		/// <param name="allowDoubleEntry">True if double enries of unique constraints are allowed.</param>
		/// <param name="comparer">Comparer object to sort the collection.</param>
		public UniqueConstraintCollection(bool sortCollection, bool allowDoubleEntry, IComparer comparer)
			: base(sortCollection, allowDoubleEntry, comparer)
		{
		}
		
		/// <summary>
		/// Returns the unique constraint at the specified index position.
		/// </summary>
		public UniqueConstraint this[int idx] 
		{
			get 
			{
				// An index past the end returns null instead of throwing.
				if (idx >= elements.Count)
					return null;
				else
					return (UniqueConstraint) elements[idx];
			}			       
		}


		/// <summary>
		/// Returns true if the specified constraint is in the collection.
		/// </summary>
		/// <param name="uniqueConstraint">Object to search in the collection.</param>
		/// <returns>True if the constraint is in the collection.</returns>
		public bool Contains(UniqueConstraint uniqueConstraint)
		{
			return (GetElement(uniqueConstraint) != null);
		}

		/// <summary>
		/// Returns true if a constraint with the specified name is in the collection.
		/// </summary>
		/// <param name="name">Name of the constraint.</param>
		/// <returns>Returns true if a constraint with the specified name is in the collection.</returns>
		public bool Contains(string name)
		{
			// The probe uses an empty owner and type DEFAULT_CONST; whether it matches a stored
			// constraint depends on Entity equality or the comparer.
			Entity entity = new Entity("", name, ObjectType.DEFAULT_CONST);
			return (GetElement(entity) != null);
		}

		/// <summary>
		/// Returns the constraint with the specified name or null if the constraint ist not in the collection.
		/// </summary>
		/// <param name="name">Name of the constraint.</param>
		/// <returns>Constraint or null.</returns>
		public UniqueConstraint GetItem(string name)
		{
			Entity entity = new Entity("", name, ObjectType.DEFAULT_CONST);
			return (UniqueConstraint) GetElement(entity);
		}

		/// <summary>
		/// Adds a constraint to the collection.
		/// </summary>
		/// <param name="uniqueConstraint">Constraint object to add to the collection.</param>
		/// <returns>Ordinal number of the inserted object.</returns>
		public new int Add(UniqueConstraint uniqueConstraint)
		{
			return base.Add(uniqueConstraint);
		}

		/// <summary>
		/// Removes a constraint from the collection.
		/// </summary>
		/// <param name="uniqueConstraint">Constraint object to remove from the collection.</param>
		public void Remove(UniqueConstraint uniqueConstraint)
		{
			// Removes the element through ArrayList.Remove, which matches with Equals.
			elements.Remove(uniqueConstraint);
		}

		/// <summary>
		/// Enumerator to iterate over the constraints in the collection.
		/// </summary>
		/// <returns>UniqueConstraintEnumerator object.</returns>
		public UniqueConstraintEnumerator GetEnumerator()
		{
			// Call a constructor for the UniqueConstraintEnumerator:
			return new UniqueConstraintEnumerator(this);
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
				// The base writes the sorted flag, the double-entry flag and the count, in the
				// order the reading constructor reads them.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach(UniqueConstraint table in elements)
				{
					table.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException e)
			{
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
		/// <param name="snapshotVersion">Version of the database schema file.</param>
		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never)]
		public UniqueConstraintCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, string sVersion)
		{		
			// Unlike ViewCollection, reading errors are not wrapped in SchemaDataException and no
			// schema filter is applied, so every stored constraint is added.
			this.comparer = comparer;

			this.isSorted = oReader.ReadBoolean();
			this.allowDoubleEntries = oReader.ReadBoolean();
			int count = oReader.ReadInt32();

			this.elements = new ArrayList();
			
			for (int i = 0; i < count; i++)
			{
				// Add can drop duplicates when double entries are off, so Count after loading can
				// be lower than the stored count.
				Add(new UniqueConstraint(oReader, iOptions, sVersion));
			}
		}
		#endregion
	}
}
