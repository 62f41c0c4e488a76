using System.Collections;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// FunctionPairEnumerator is a custom IEnumerator class for the FunctionPairCollection.
	/// </summary>
	/// <remarks>
	/// FunctionPairEnumerator is a custom IEnumerator class that provides a simple/stateless
	/// interface for enumerating the items in a FunctionPairCollection.  Since FunctionPairEnumerator
	/// is a class contained in schema compare it has access to the private member _functionPairs (a 
	/// FunctionPairCollection object).  FunctionPairEnumerator therefore has access to the Count property in
	/// FunctionPairCollection.  FunctionPairEnumerator provides functionality such as .reset() (sets
	/// the ordinal position to -1) and .MoveNext() (increments the ordinal position) as well as 
	/// properties like .Current (returns Current function pair).  This class also contains thre default methods
	/// <code>Equals</code>, <code>GetHashCode</code> and <code>ToString()</code>.
	/// </remarks>
	public class FunctionPairEnumerator : IEnumerator
	{
		/// <summary>
		/// Starts at -1, before the first item, so the first MoveNext lands on index 0.
		/// </summary>
		private int				_position;
		private FunctionPairCollection	_functionPairs;

		public FunctionPairEnumerator(FunctionPairCollection functionPairs)
		{
			// Setup enumeration pointer.
			_functionPairs = functionPairs;
			_position      = -1;
		}

		public void Reset()
		{
			_position = -1;
		}

		/// <summary>
		/// Reading Current before the first MoveNext uses index -1, which the indexer does not
		/// guard against.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{ 
				return this._functionPairs[_position];
			}
		}

		public FunctionPair Current 
		{
			get
			{ 
				return this._functionPairs[this._position];
			}
		}

		/// <summary>
		/// Stops at Count - 1. On an empty collection it returns false at once and never moves.
		/// </summary>
		public bool MoveNext()
		{ 
			if (_position < (this._functionPairs.Count - 1))
			{
				_position = _position + 1;
				return true;
			}
			else
				return false;
		}
	}
}
