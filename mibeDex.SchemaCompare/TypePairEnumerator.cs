/*
 * Lets foreach walk a TypePairCollection by index. The cursor starts at -1, MoveNext steps it
 * forward while Count allows, and Current returns the collection's indexer value at the cursor.
 */
using System.Collections;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Summary description for TypePairEnumerator.
	/// </summary>
	public class TypePairEnumerator : IEnumerator
	{

		private int _position;

		private TypePairCollection _typePairs;

		public TypePairEnumerator(TypePairCollection typePairs)
		{
			_typePairs =typePairs;
			_position =-1;
		}
 

		#region IEnumerator Members

		public void Reset()
		{
			_position=-1;
		}

		object System.Collections.IEnumerator.Current
		{
			get
			{
				return _typePairs[_position];
			}
		}
		public TypePair Current
		{
			get
			{
				return _typePairs[_position];
			}
		}
		public bool MoveNext()
		{
			// With Count 0, -1 < -1 is false, so an empty collection ends iteration on the first
			// MoveNext.
			if (_position < _typePairs.Count - 1) 
			{
				_position++;
				return true;
			}
			else
				return false;
		}

		#endregion
	}
}
