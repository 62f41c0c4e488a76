using System.Collections;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// TablePairEnumerator is a custom IEnumerator class for the TablePairCollection.
	/// </summary>
	/// <remarks>
	/// TablePairEnumerator is a custom IEnumerator class that provides a simple/stateless
	/// interface for enumerating the items in a TablePairCollection.  Since TablePairEnumerator
	/// is a class contained in schema compare it has access to the private member _tablePairs (a 
	/// TablePairCollection object).  TablePairEnumerator therefore has access to the Count property in
	/// TablePairCollection.  TablePairEnumerator provides functionality such as .reset() (sets
	/// the ordinal position to -1) and .MoveNext() (increments the ordinal position) as well as 
	/// properties like .Current (returns Current table pair).  This class also contains thre default methods
	/// <code>Equals</code>, <code>GetHashCode</code> and <code>ToString()</code>.
	/// </remarks>
	public class TablePairEnumerator : IEnumerator
	{
		/// <summary>
		/// Starts at -1 so the first MoveNext moves to index 0.
		/// </summary>
		private int				_position;
		private TablePairCollection	_tablePairs;

		public TablePairEnumerator(TablePairCollection tablePairs)
		{
			// Setup enumeration pointer.
			_tablePairs = tablePairs;
			_position      = -1;
		}

		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			get
			{ 
				return this._tablePairs[_position];
			}
		}

		public TablePair Current 
		{
			get
			{ 
				return this._tablePairs[this._position];
			}
		}

		public bool MoveNext()
		{ 
			// Stops at Count - 1; an empty collection returns false at once.
			if (_position < (this._tablePairs.Count - 1))
			{
				_position = _position + 1;
				return true;
			}
			else
				return false;
		}
	}
}
