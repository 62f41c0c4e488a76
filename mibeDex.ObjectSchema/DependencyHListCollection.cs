using System;
using System.Collections;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Implements the IEnumerator interface for DependencyHListCollection
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class DependencyHListEnumerator : System.Collections.IEnumerator
	{
		private int _position;
		private DependencyHListCollection _depHLists;
		/// <summary>
		/// Initializes an instance of the DependencyHListEnumerator class
		/// </summary>
		/// <param name="depHLists">The dependency node list collection for this enumerator</param>
		public DependencyHListEnumerator(DependencyHListCollection depHLists)
		{
			_depHLists = depHLists;
			_position = -1;
		}
		/// <summary>
		/// Resets the dependency node list enumerator to the reset position
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			get 
			{
				return _depHLists[_position];
			}
		}

		/// <summary>
		/// Gets the dependency node list from the collection on which the enumerator currently is positioned
		/// </summary>
		internal DependencyHList Current
		{
			get 
			{
				return _depHLists[_position];
			}
		}
		/// <summary>
		/// Moves the position to the next element
		/// </summary>
		/// <returns>False if the enumerator moved past the end of the dependency node list</returns>
		public bool MoveNext()
			{
				// Count is read on every call; the position never exceeds Count - 1.
				if (_position < _depHLists.Count - 1)
				{
					_position++;
					return true;
				}
				else
				{
					return false;
				}
			}
	}
	/// <summary>
	/// Represents a collection of dependency node list in the dependency hierarchy list
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class DependencyHListCollection : IEnumerable 
	{
		private ArrayList oElements;
		private bool bUpdateMode;

		/// <summary>
		/// Performs a binary search on the dependency node list collection and returns the dependency node list element instance.
		/// </summary>
		/// <param name="searchEntity">The dependency node list instance to search for</param>
		/// <returns>The dependency node list instance, null if the element could not be found</returns>
		object BinarySearch(DependencyHList searchEntity)
		{
			if ( searchEntity == null )
				return null;
			if ( oElements == null )
				return null;
			// ArrayList.BinarySearch relies on the elements' own CompareTo and on the list being
			// sorted in that order. A negative result means no match.
			int intPos = oElements.BinarySearch(searchEntity);
			if ( intPos < 0 )
				return null;
			else
				return oElements[intPos];
		}

		/// <summary>
		/// Initializes an instance of the DependencyHListCollection class
		/// </summary>
		internal DependencyHListCollection()
		{
			oElements = new ArrayList();
			bUpdateMode = false;
		}
		/// <summary>
		/// Gets the dependency node list of the collection located at the specified index
		/// </summary>
		internal DependencyHList this[int idx]
		{
			get 
			{
				if (idx >= oElements.Count)
					return null;
				else
					return (DependencyHList)oElements[idx];
			}
		}

		/// <summary>
		/// Checks whether the given dependency node list is present in the collection
		/// </summary>
		/// <param name="depHList">The dependency node list to check for</param>
		/// <returns>Whether the dependency node list is present in the collection</returns>
		internal bool Contains( DependencyHList depHList )
		{
			return(this.BinarySearch( depHList )!=null);
		}

		/// <summary>
		/// Gets a dependency node list with the given input parameter
		/// </summary>
		/// <param name="depHList">The dependency node list to search for</param>
		/// <returns>The dependency node list with the given name, null if no such dependency node list exists</returns>
		internal DependencyHList  GetItem( DependencyHList depHList )
		{
			return (DependencyHList)this.BinarySearch( depHList );
		}
		/// <summary>
		/// Adds a dependency node list to the collection
		/// </summary>
		/// <param name="depHList">The dependency node list to add</param>
		internal int Add( DependencyHList depHList )
		{
			// In update mode, items are appended unordered. Sort must run before Contains or
			// GetItem can trust the binary search.
			if ( bUpdateMode == true )
				return oElements.Add ( depHList );
			int iPos = 0;
			int iRetCode;
			// This is a linear scan for the insertion point, stopping only at the first larger
			// element. Equal items keep insertion order, e.g. adding 3 to [1,3,3,5] inserts at
			// position 3.
			foreach ( DependencyHList loopDepH in oElements)
			{
				iRetCode = loopDepH.CompareTo ( depHList );
				if ( iRetCode > 0 )
					break;
				iPos++;
			}
			oElements.Insert ( iPos, depHList );
			return ( iPos );
		}
		/// <summary>
		/// Removes a dependency node list from the collection
		/// </summary>
		internal void Remove( DependencyHList depHList )
		{
			// ArrayList.Remove matches by Equals with a linear scan, and removing does not disturb
			// the sort order.
			oElements.Remove( depHList );
		}
		/// <summary>
		/// Returns an enumerator for the collection
		/// </summary>
		internal DependencyHListEnumerator GetEnumerator()
		{
			return new DependencyHListEnumerator(this );
		}
		/// <summary>
		/// Clears the collection
		/// </summary>
		internal void Clear()
		{
			if ( oElements != null )
				oElements.Clear();
		}
		/// <summary>
		/// Gets the number of elements in the collection.
		/// </summary>
		/// <value>The number of elements in the collection</value>
		internal int Count
		{
			get 
			{
				return(oElements.Count);
			}
		}
		/// <summary>
		/// Begins the list update mode. This mehtod should be used before adding elements to the collection directly 
		/// and no the (binary) Add() is not appreciated.
		/// </summary>
		internal void BeginUpdate()
		{
			bUpdateMode = true;
		}
		/// <summary>
		/// This method ends the list update mode and can be used after modifying the colelction directly.
		/// </summary>
		internal void EndUpdate()
		{
			bUpdateMode = false;
		}
		/// <summary>
		/// This method sorts the collection to reestablish its binary search capabilities.
		/// </summary>
		internal void Sort()
		{
			if ( oElements == null )
				return;
			// ArrayList.Sort uses each element's CompareTo and is not stable, so equal items may
			// change order.
			oElements.Sort();
		}
		/// <summary>
		/// Returns an enumerator for collection
		/// </summary>
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// The enumerator here is the ArrayList's own, unlike GetEnumerator, which returns a
			// DependencyHListEnumerator.
			if ( oElements != null )
				return(oElements.GetEnumerator());
			else
				return null;
		}
	}
}
