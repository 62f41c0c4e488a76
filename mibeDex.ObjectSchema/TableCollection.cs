using System;
using System.Collections;
using mibeDex.telneLio ;
using System.ComponentModel ;

namespace mibeDex.ObjectSchema
{
	/// <summary>A Table collection class.</summary>
	public class TableCollection : EntityCollection 
	{	public TableCollection(){}
		/// <summary>
		/// Passing true keeps the collection sorted, so indexes follow the sort order rather than
		/// insertion order.
		/// </summary>
		public TableCollection( bool sortCollection ):base( sortCollection ){}
		public TableCollection(bool sortCollection, bool allowDoubleEntry):
			base( sortCollection, allowDoubleEntry ){}
		public TableCollection(bool sortCollection, bool allowDoubleEntry,IComparer comparer):
			base( sortCollection, allowDoubleEntry, comparer ){}
		/// <summary>Gets the table object at the given index. </summary>
		/// <param name="idx">The table index.</param>
		/// <returns>The table object given the index.</returns>
		public Table this[int idx]
		{	get
			{	if( idx >= elements.Count ) 
					return null;
				else
					return (Table) elements[idx];
			}
		}
		/// <summary>Checks if a table is in the collection.</summary>
		/// <param name="table">The table object to check.</param>
		/// <returns>True if the object exist, otherwise false.</returns>
		public bool Contains( Table table )
		{	return ( GetElement(table) != null ) ;
		}

		/// <summary>Checks if a table exists in the collection.</summary>
		/// <param name="owner">The table owner.</param>
		/// <param name="name">The table name.</param>
		/// <returns>True if the object exist, otherwise false.</returns>
		public bool Contains( string owner, string name )
		{	Entity entity = new Entity(owner,name, telneLio.ObjectType.Table ) ;
			// Lookup builds a probe entity of type Table, so a match depends on how the base
			// collection compares owner, name and type.
			return ( GetElement( entity ) != null ) ;
		}

		/// <summary>Gets the specific Table object.</summary>
		/// <param name="owner">The table owner.</param>
		/// <param name="name">The table name.</param>
		/// <returns>The specific Table object with the given name.</returns>
		public Table GetItem( string owner, string name )
		{	Entity entity = new Entity(owner,name, telneLio.ObjectType.Table ) ;
			return ( Table ) GetElement( entity ) ;
		}
		/// <summary>Gets the specific Table object.</summary>
		/// <param name="name">The table name.</param>
		/// <returns>The specific Table object with the given name.</returns>
		public Table GetItem( string name )
		{	Entity entity = new Entity("dbo",name, telneLio.ObjectType.Table ) ;
			// The owner is fixed to "dbo"; a table under any other owner is not found by this
			// overload.
			return ( Table ) GetElement( entity ) ;
		}

		/// <summary>Adds a Table to the collection.</summary>
		/// <param name="table">The Table object to add.</param>
		/// <returns>The number of elements within the collection.</returns>
		public int Add( Table table )
		{	return base.Add( table ) ;
		}

		/// <summary>Remove a Table from the collection.</summary>
		/// <param name="table">The Table to remove.</param>
		public void Remove( Table table )
		{	elements.Remove( table ) ;
		}

		/// <summary>Returns a custom table enumerator to work over the collection.</summary>
		/// <returns>The custom table enumerator object to be used with the collection items.</returns>
		public TableEnumerator GetEnumerator()
		{	return new TableEnumerator( this ) ;
		}
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, CollationDictionary collationDictionary, mibeDexLogUtil oLog){
			// The base write must come first because the reading constructor expects the sorted
			// flag, the double-entry flag and the count before any table.
			try
			{
				// Write Table Counts
				base.SerializeEntity(oWriter, iOptions, oLog);
				// Now Write all the tables
				foreach(Table tableEntry in this.elements)
					tableEntry.SerializeEntity(oWriter, iOptions, collationDictionary, oLog);

			}
			catch( SchemaDataException ex )
			{	throw ex ;
			} 
			catch( Exception ex )
			{	SchemaDataException ex2 = new SchemaDataException("errSerializeSaveObjects",ex);
				// Any exception that is not a SchemaDataException is wrapped, so callers only ever
				// see SchemaDataException from here.
				throw ex2;
			} 
		}
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TableCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, SchemaFilter schemaFilter, string snapshotVersion, CollationDictionary collationDictionary)
		{	try
			{	// Save Sorted and Double Entries properties
				// The comparer is not stored in the stream, so the caller must pass the same
				// comparer used when the snapshot was written.
				this.comparer			= comparer ;
				this.isSorted			= oReader.ReadBoolean() ;
				this.allowDoubleEntries = oReader.ReadBoolean() ;
				Table tableEntry ;

				// This count is taken from the stream before filtering, so every table is read to
				// keep the reader aligned even when it is later dropped.
				int tableCount = oReader.ReadInt32() ;
				this.elements	= new ArrayList() ; 
				for( int i=0; i< tableCount; i++ )
				{	tableEntry = new Table(oReader, iOptions, oParent, snapshotVersion, collationDictionary) ;
					// A null filter keeps all tables; otherwise tables whose names fail the filter
					// are read and then discarded, so Count can be less than the stored count.
					if( schemaFilter == null || schemaFilter.IsValid(tableEntry.Name) )
						Add( tableEntry ) ;
				}
			}
			catch( SchemaDataException ex )
			{	throw ex ; 
			}
			catch( Exception ex )
			{	throw new SchemaDataException("errSerializeLoadObjects",ex) ; 
			}
		}
	}
}
