/*
 * Iterates a ServiceRouteCollection by index. MoveNext moves the position forward while an item
 * remains, and Current returns the collection's item at that position.
 */
using System.Collections;

namespace mibeDex.ObjectSchema
{
    public class ServiceRouteEnumerator : IEnumerator
    {
        int _position;
        ServiceRouteCollection _serviceRoutes;

        public ServiceRouteEnumerator(ServiceRouteCollection serviceRoutes)
        {
            _serviceRoutes = serviceRoutes;
     		_position = -1;
        }

		#region IEnumerator Members
        public void Reset()
        {
            // Back to before the first item; the next MoveNext lands on index 0.
            _position = -1;
        }

        object IEnumerator.Current
        {
            get
            {
                return _serviceRoutes[_position];
            }
        }

        public ServiceRoute Current
        {
            get
            {
                return _serviceRoutes[_position];
            }
        }

        public bool MoveNext()
        {
            // Count is read fresh each call. With 3 routes the position goes through 0, 1 and 2,
            // then stays at 2 while MoveNext returns false.
            if (_position < _serviceRoutes.Count - 1)
            {
                _position++;
                return true;
            }
            return false;
        }
        #endregion 
    }
}
