using System;
using System.Collections;

namespace mibeDex.ObjectSchema
{
	public class TableEnumerator : IEnumerator
	{
		private int _position;

		private TableCollection _indexes;
		
		public TableEnumerator(TableCollection indexes)
		{
			_indexes = indexes;
			// Starts before the first item, so the first MoveNext moves to index 0.
			_position = -1;
		}

		public void Reset()
		{
			_position = -1;
		}			
					
		object IEnumerator.Current
		{
			get
			{
				// Before MoveNext or after the end, the indexer returns null for positions past
				// the end and throws for -1.
				return _indexes[_position];
			}
		}

		public Table Current
		{
			get
			{
				return _indexes[_position];
			}
		}


		public bool MoveNext()
		{
			// Count is checked on every call, so items added while iterating are picked up.
			if (_position < _indexes.Count - 1)
			{
				_position++;
				
				return true;
			}

			return false;
		}
	}
}
