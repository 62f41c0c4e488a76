using System;
using System.Collections;
using mibeDex.telneLio ;
using System.ComponentModel ;

namespace mibeDex.ObjectSchema
{
	/// <summary>A SQL Server enumerator class.</summary>
	public class SqlServerEnumerator:IEnumerator
	{	private int _position;
		private SQLServerCollection _sqlServers;
		public SqlServerEnumerator( SQLServerCollection sqlServers ) 
		{	_sqlServers = sqlServers ;
			// The position starts before the first element, so MoveNext must be called before
			// Current is read.
			_position = -1 ;
		}

		/// <summary>Resets the SQLServer object enumerator.</summary>
		public void Reset() 
		{	_position = -1 ;
		}

		/// <summary>Gets the current object.</summary>
		object IEnumerator.Current 
		{	get{ return _sqlServers[_position] ;}
		}
		/// <summary>Gets the current object.</summary>
		public SQLServer Current 
		{	get{ return _sqlServers[_position] ;}
		}

		/// <summary>Moves the current position to the next position in the collection.</summary>
		/// <returns>True if the current position has more elements or false if it reaches the last position.</returns>
		public bool MoveNext() 
		{	if( _position < (_sqlServers.Count - 1 ) )
			{	_position ++ ;
				// MoveNext only increments while a next element exists, so the position never
				// passes Count - 1.
				return true ;
			}
			return false ;
		}

	}
	/// <summary>A SQL Server collection class.</summary>
	public class SQLServerCollection : EntityCollection 
	{	public SQLServerCollection(){}
		/// <summary>
		/// Passing true keeps the collection sorted, so indexes follow the sort order.
		/// </summary>
		public SQLServerCollection(bool sortCollection):base(sortCollection){}
		public SQLServerCollection(bool sortCollection, bool allowDoubleEntry):
			base(sortCollection, allowDoubleEntry){}

		/// <summary>Gets the SQL Server object at the given index. </summary>
		/// <param name="idx">The SQL Server index.</param>
		/// <returns>The SQL Server object given the index.</returns>
		public SQLServer this[int idx]
		{	get
			{	if( idx >= elements.Count ) 
					return null;
				else
					return (SQLServer) elements[idx];
			}
		}
		/// <summary>Checks if a sql server object exists in the collection.</summary>
		/// <param name="sqlServer">The sql server object to check.</param>
		/// <returns>True if sql server exists, otherwise false.</returns>
		public bool Contains( SQLServer sqlServer )
		{	return ( GetElement(sqlServer) != null ) ;
		}

		/// <summary>Checks if a sql server exists in the collection.</summary>
		/// <param name="name">The sql server name to check.</param>
		/// <returns>True if sql server name exists, otherwise false.</returns>
		public bool Contains( string name )
		{	Entity entity = new Entity("", name,ObjectType.SQLServer ) ;
			// Servers are probed with an empty owner, so the lookup matches on the name and the
			// SQLServer type.
			return ( GetElement( entity ) != null ) ;
		}
		/// <summary>Gets the specific sql server object.</summary>
		/// <param name="name">The sql server name.</param>
		/// <returns>The specific sql server object with the given name.</returns>
		public SQLServer GetItem( string name )
		{	Entity entity = new Entity("", name,ObjectType.SQLServer ) ;
			return ( SQLServer ) GetElement( entity ) ;
		}

		/// <summary>Adds a sql server to the collection.</summary>
		/// <param name="sqlServer">The sql server object to add.</param>
		/// <returns>The number of elements within the collection.</returns>
		public int Add( SQLServer sqlServer )
		{	return base.Add( sqlServer ) ;
		}
		/// <summary>Remove a sql server from the collection.</summary>
		/// <param name="sqlServer">The sql server to remove.</param>
		public void Remove( SQLServer sqlServer )
		{	elements.Remove( sqlServer ) ;
		}

		/// <summary>Returns a custom sql server enumerator to work over the collection.</summary>
		/// <returns>The custom sql server enumerator object to be used with the collection items.</returns>
		public SqlServerEnumerator GetEnumerator()
		{	return new SqlServerEnumerator( this ) ;
		}
		/// <summary>INTERNAL</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
		}
	}
}
