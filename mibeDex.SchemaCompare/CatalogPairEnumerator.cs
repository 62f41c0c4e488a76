/*
 * Lets foreach walk a CatalogPairCollection by index. The cursor starts at -1, MoveNext advances
 * it while another element remains, and both Current properties read the collection's indexer at
 * the cursor.
 */
using System.Collections;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Summary description for CatalogPairEnumerator.
	/// </summary>
	public class CatalogPairEnumerator : IEnumerator
	{

		private int _position;

		private CatalogPairCollection _catalogPairs;

		public CatalogPairEnumerator(CatalogPairCollection catalogPairs)
		{
			_catalogPairs =catalogPairs;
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
				return _catalogPairs[_position];
			}
		}
		public CatalogPair Current
		{
			get
			{
				return _catalogPairs[_position];
			}
		}
		public bool MoveNext()
		{
			// With Count 3 the cursor reaches 0, 1 and 2; at 2 the test 2 < 2 fails, so MoveNext
			// returns false.
			if (_position < _catalogPairs.Count - 1) 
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
