using System;
using System.ComponentModel;
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>A Schema filter item enumerator class.</summary>
	public class SchemaFilterItemEnumerator : IEnumerator 
	{	private int _position;
		private SchemaFilterItemCollection _schemaFilterItems;
		public SchemaFilterItemEnumerator( SchemaFilterItemCollection schemaFilterItems ) 
		{	_schemaFilterItems = schemaFilterItems ;
			// The position starts before the first element, so MoveNext must run before Current is
			// read.
			_position = -1 ;
		}
		/// <summary>Resets a SchemaFilterItem enumerator per the collection of objects.</summary>
		public void Reset() 
		{	_position = -1 ;
		}

		/// <summary>
		/// Returns null rather than throwing once the index reaches Count, because the indexer does
		/// the bounds test.
		/// </summary>
		object IEnumerator.Current 
		{	get{ return _schemaFilterItems[_position] ;}
		}
		/// <summary>Gets a SchemaFilterItem object that represents the current position in the collection.</summary>
		public SchemaFilterItem Current 
		{	get{ return _schemaFilterItems[_position] ;}
		}

		/// <summary>Moves the current position to the next position in the collection.</summary>
		/// <returns>True if the current position has more elements or false if it reaches the last position.</returns>
		public bool MoveNext() 
		{	if( _position < (_schemaFilterItems.Count - 1) )
			{	_position ++ ;
				return true ;
			}
			return false ;
		}
	}

	/// <summary>A Schema filter item collection class.</summary>
	public class SchemaFilterItemCollection : BaseCollection 
	{	private SchemaFilter parentFilter ;
		/// <summary>Creates new instance of the SchemaFilterItemCollection class with all private members initialized.</summary>
		public SchemaFilterItemCollection(){}

		/// <summary>Gets a SchemaFilterItem object given the collection index. </summary>
		/// <param name="idx">Index of the element to return.</param>
		/// <returns>The SchemaFilterItem object.</returns>
		public SchemaFilterItem this[int idx]
		{	get
			{	if( idx >= _elements.Count ) 
					return null;
				else
					return (SchemaFilterItem) _elements[idx];
			}
		}

		/// <summary>Add a SchemaFilterItem object to the collection.</summary>
		/// <param name="schemaFilterItem">SchemaFilterItem to add to the collection.</param>
		/// <returns>The position of the object in the collection.</returns>
		public int Add( SchemaFilterItem schemaFilterItem )
		{	return this._elements.Add( schemaFilterItem ) ;
		}
		
		/// <summary>Returns a SchemaFilterItemEnumerator object to work with the objects in the collection.</summary>
		/// <returns>A SchemaFilterItemEnumerator object.</returns>
		public SchemaFilterItemEnumerator GetEnumerator()
		{	return new SchemaFilterItemEnumerator( this ) ;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SchemaFilter ParentFilter
		{	set{ parentFilter = value;}
		}

		/// <summary>ToString returns the text representation of the object.</summary>
		/// <returns>A string that represents the schema filter item object.</returns>
		public override string ToString()
		{	System.Text.StringBuilder filterText = new System.Text.StringBuilder(); 
			// A null element list yields an empty string instead of an exception.
			if( this._elements == null )
				return "" ;
			
			string opOperator ;
			// parentFilter must be set first, through ParentFilter or the reading constructor, or
			// this line throws.
			if( this.parentFilter.FilterValidationMethod == SchemaFilterValidation.OR )
				opOperator = " OR " ;
			else 
				opOperator = " AND " ;

			// The operator goes only between items, so three items give "A OR, line break, B OR,
			// line break, C".
			foreach( object o in this._elements )
				if( filterText.Length == 0 )
					filterText.Append( o.ToString() ) ;
				else
					filterText.Append( opOperator + mibeDexFormat.FormatLineBreak(1) + o.ToString() ) ;
			return filterText.ToString() ;
		}
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog ){
			// The count is written first so the reading constructor knows how many items follow.
			oWriter.Write( _elements.Count ) ;
			foreach( SchemaFilterItem filterItem in _elements  )
				filterItem.SerializeEntity( oWriter, iOptions, oLog ) ;
		}
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SchemaFilterItemCollection(mibeDexBinaryReader oReader, byte iOptions, SchemaFilter oParent, string snapshotVersion ){
			// The parent is set before the items are read so ToString can find the filter's
			// validation method.
			parentFilter = oParent ;
			int iCount = oReader.ReadInt32() ;
			this._elements = new ArrayList() ;
			for( int i = 0 ; i < iCount ; i ++ )
				this.Add( new SchemaFilterItem( oReader, iOptions, snapshotVersion ) ) ;
		}
	}
}
