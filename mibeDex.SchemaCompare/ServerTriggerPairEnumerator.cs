/*
 * Walks a ServerTriggerPairCollection by position and reads each item through the collection's own
 * indexer, so every call sees the collection's current contents.
 */
using System.Collections;

namespace mibeDex.SchemaCompare
{
	public class ServerTriggerPairEnumerator : IEnumerator
	{
		private int _position;

		private ServerTriggerPairCollection _serverTriggerPairs;

		public ServerTriggerPairEnumerator(ServerTriggerPairCollection serverTriggerPairs)
		{
			_serverTriggerPairs = serverTriggerPairs;
			_position = -1;
		}

		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			get { return _serverTriggerPairs[_position]; }
		}

		public ServerTriggerPair Current
		{
			get { return _serverTriggerPairs[_position]; }
		}

		public bool MoveNext()
		{
			// With Count 3, the position moves -1, 0, 1, 2, then stays at 2 while MoveNext returns
			// false.
			if (_position < _serverTriggerPairs.Count - 1)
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
