/*
 * Walks a ServiceMessageTypeCollection by index. The position starts before the first item,
 * MoveNext advances it while an item remains, and Current reads the collection's indexer at that
 * position.
 */
using System.Collections;

namespace mibeDex.ObjectSchema
{
    public class ServiceMessageTypeEnumerator : IEnumerator
    {
        int _position;
        ServiceMessageTypeCollection _serviceMessageTypes;

        public ServiceMessageTypeEnumerator(ServiceMessageTypeCollection serviceMessageTypes)
        {
            _serviceMessageTypes = serviceMessageTypes;
     		_position = -1;
        }

		#region IEnumerator Members
        public void Reset()
        {
            _position = -1;
        }

        object IEnumerator.Current
        {
            get
            {
                return _serviceMessageTypes[_position];
            }
        }

        public ServiceMessageType Current
        {
            get
            {
                return _serviceMessageTypes[_position];
            }
        }

        public bool MoveNext()
        {
            // Count is reread on each call. With 2 items the position goes -1→0→1 with true, then
            // stays at 1 and returns false. An empty collection returns false at once.
            if (_position < _serviceMessageTypes.Count - 1)
            {
                _position++;
                return true;
            }
            return false;
        }
        #endregion 
    }
}
