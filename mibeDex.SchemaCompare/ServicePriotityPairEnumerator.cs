/*
 * Walks a ServicePriorityPairCollection by position and reads items through its indexer, which
 * returns null for any index at or past Count.
 */
using System.Collections;

namespace mibeDex.SchemaCompare
{
	public class ServicePriotityPairEnumerator : IEnumerator
	{
		private int _position;

		private ServicePriorityPairCollection _servicePriorityPairs;

		public ServicePriotityPairEnumerator(ServicePriorityPairCollection servicePriorityPairs)
		{
			_servicePriorityPairs = servicePriorityPairs;
			_position = -1;
		}

		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			get { return _servicePriorityPairs[_position]; }
		}

		public ServicePriorityPair Current
		{
			get { return _servicePriorityPairs[_position]; }
		}

		public bool MoveNext()
		{
			// With Count 2, MoveNext succeeds twice (positions 0 and 1) and then returns false
			// without moving.
			if (_position < _servicePriorityPairs.Count - 1)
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
}
