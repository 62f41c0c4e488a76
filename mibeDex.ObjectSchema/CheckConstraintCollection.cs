using System;
using System.Collections;
using mibeDex.telneLio ;
using System.ComponentModel ;

namespace mibeDex.ObjectSchema
{
	/// <summary>A Check Constraint enumerator class.</summary>
	public class CheckConstraintEnumerator:IEnumerator
	{	private int _position;
		private CheckConstraintCollection _checkConstraints;
		public CheckConstraintEnumerator( CheckConstraintCollection checkConstraints ) 
		{	_checkConstraints = checkConstraints ;
			// The position starts before the first element, so MoveNext must come before Current.
			_position = -1 ;
		}
		/// <summary>Resets the CheckConstraint object enumerator.</summary>
		public void Reset() 
		{	_position = -1 ;
		}

		/// <summary>Gets the current object.</summary>
		object IEnumerator.Current 
		{	get{ return _checkConstraints[_position] ;}
		}
		/// <summary>Gets the current object.</summary>
		public CheckConstraint Current 
		{	get{ return _checkConstraints[_position] ;}
		}

		/// <summary>Moves the current position to the next position in the collection.</summary>
		/// <returns>True if the current position has more elements or false if it reaches the last position.</returns>
		public bool MoveNext() 
		{	if( _position < (_checkConstraints.Count - 1 ) )
			{	_position ++ ;
				return true ;
			}
			// MoveNext only increments while a next element exists, so the position never passes
			// Count - 1.
			return false ;
		}

	}
	/// <summary>A Check Constraint collection class.</summary>
	public class CheckConstraintCollection : EntityCollection 
	{	public CheckConstraintCollection(){}
		/// <summary>
		/// Passing true keeps the collection sorted, so indexes follow the sort order.
		/// </summary>
		public CheckConstraintCollection(bool sortCollection):base(sortCollection){}
		public CheckConstraintCollection(bool sortCollection, bool allowDoubleEntry):
			base(sortCollection, allowDoubleEntry){}
		public CheckConstraintCollection(bool sortCollection, bool allowDoubleEntry,IComparer comparer):
			base(sortCollection, allowDoubleEntry,comparer){}

		/// <summary>Gets the Check Constraint object at the given index. </summary>
		/// <param name="idx">The check constraint index.</param>
		/// <returns>The check constraint object given the index.</returns>
		public CheckConstraint this[int idx]
		{	get
			{	if( idx >= elements.Count ) 
					return null;
				else
					return (CheckConstraint) elements[idx];
			}
		}
		/// <summary>Checks if a check constraint is in the collection.</summary>
		/// <param name="checkConstraint">The check constraint object to check.</param>
		/// <returns>True if check constraint exists, otherwise false.</returns>
		public bool Contains( CheckConstraint checkConstraint )
		{	return ( GetElement(checkConstraint) != null ) ;
		}

		/// <summary>Checks if a check constraint exists in the collection.</summary>
		/// <param name="name">The check constraint name to check.</param>
		/// <returns>True if check constraint exists, otherwise false.</returns>
		public bool Contains( string name )
		{	Entity entity = new Entity("", name,ObjectType.CheckConstraint ) ;
			// The probe uses an empty owner, so a check constraint is matched by name and type
			// only.
			return ( GetElement( entity ) != null ) ;
		}
		/// <summary>Gets the specific check constraint object.</summary>
		/// <param name="name">The check constraint name.</param>
		/// <returns>The specific check constraint object with the given name.</returns>
		public CheckConstraint GetItem( string name )
		{	Entity entity = new Entity("", name,ObjectType.CheckConstraint ) ;
			return ( CheckConstraint ) GetElement( entity ) ;
		}
		/// <summary>Gets the check constraint listed on a column.</summary>
		/// <param name="columnName">The column name.</param>
		/// <returns>The check constraint object set on the given column.</returns>
		public CheckConstraint GetColumnCheckConstraint( string columnName)
		{	foreach( CheckConstraint checkConstraint in elements)
				if( mibeDexFormat.StrCmpCultureIns(checkConstraint.ConstraintColumn, columnName) == 0 )
					return checkConstraint ;
			// The first constraint whose column matches, ignoring case, is returned; null means no
			// match.
			return null ;
		}

		/// <summary>Adds a check constraint to the collection.</summary>
		/// <param name="checkConstraint">The check constraint object to add.</param>
		/// <returns>The number of elements within the collection.</returns>
		public int Add( CheckConstraint checkConstraint )
		{	return base.Add( checkConstraint ) ;
		}
		/// <summary>Remove a check constraint from the collection.</summary>
		/// <param name="checkConstraint">The check constraint to remove.</param>
		public void Remove( CheckConstraint checkConstraint )
		{	elements.Remove( checkConstraint ) ;
		}

		/// <summary>Returns a custom check constraint enumerator to work over the collection.</summary>
		/// <returns>The custom check constraint enumerator object to be used with the collection items.</returns>
		public CheckConstraintEnumerator GetEnumerator()
		{	return new CheckConstraintEnumerator( this ) ;
		}

		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			// The base write puts the sorted flag, the double-entry flag and the count before the
			// constraints, which the reading constructor relies on.
			try
			{
				// Write CheckConstraint Counts
				base.SerializeEntity(oWriter, iOptions, oLog);

				// Now Write all the check constraints
				foreach(CheckConstraint checkConstraintEntry in this.elements)
					checkConstraintEntry.SerializeEntity(oWriter,iOptions, oLog);
			}
			catch( SchemaDataException ex )
			{	throw ex ;
			}
			catch( Exception ex )
			{	SchemaDataException ex2 = new SchemaDataException("errSerializeSaveObjects",ex);
				// Other exceptions are wrapped so only SchemaDataException leaves this method.
				throw ex2;
			}
		}

		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CheckConstraintCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Table oParent, string snapshotVersion)
		{	// Save Sorted and Double Entries properties
			// The comparer is not stored in the stream; the caller must pass the one the snapshot
			// was written with.
			this.comparer			= comparer ;
			this.isSorted			= oReader.ReadBoolean() ;
			this.allowDoubleEntries = oReader.ReadBoolean() ;

			// Unlike the table reader, this one does not filter, and it does not wrap errors in
			// SchemaDataException.
			int checkCount = oReader.ReadInt32() ;
			this.elements	= new ArrayList() ; 
			for( int i=0; i< checkCount; i++ )
				Add(new CheckConstraint( oReader, iOptions, oParent, snapshotVersion)) ;
		}
	}
}
