/*
 * Steps through a StoredProcedureCollection by index. MoveNext advances the position while an item
 * remains, and Current returns the collection's item at the current position.
 */
using System.Collections;

namespace mibeDex.ObjectSchema
{
    public class StoredProcedureEnumerator : IEnumerator
    {
        int _position;
        StoredProcedureCollection _procedures;

        public StoredProcedureEnumerator(StoredProcedureCollection procedures)
        {
            _procedures = procedures;
     		_position = -1;
        }

		#region IEnumerator Members
        public void Reset()
        {
            // Returns to before the first item, so iteration can start again.
            _position = -1;
        }

        object IEnumerator.Current
        {
            get
            {
                return _procedures[_position];
            }
        }

        public StoredProcedure Current
        {
            get
            {
                return _procedures[_position];
            }
        }

        public bool MoveNext()
        {
            // Count is reread each call. With one procedure, MoveNext moves -1→0 and returns true,
            // then stays at 0 and returns false. With none, it returns false immediately.
            if (_position < _procedures.Count - 1)
            {
                _position++;
                return true;
            }
            return false;
        }
        #endregion 
    }
}
