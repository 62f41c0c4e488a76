/*
 * Walks an AggregatePairCollection by position so it can be used with foreach. The position starts
 * at -1, and MoveNext advances it while another element exists. Both Current properties read the
 * collection's indexer at that position. Reset returns the position to -1, so Current is only
 * meaningful after a successful MoveNext.
 */
using System.Collections;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    public class AggregatePairEnumerator : System.Collections.IEnumerator
    {
        private int _position;
        private AggregatePairCollection _aggregatePairs;

        public AggregatePairEnumerator (AggregatePairCollection aggregatePairs)
        {
            _aggregatePairs = aggregatePairs;
            _position = -1;
        }

        public void Reset ()
        {
            _position = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return _aggregatePairs [_position];
            }
        }

        public AggregatePair Current
        {
            get
            {
                return _aggregatePairs [_position];
            }
        }

        public bool MoveNext ()
        {
            if (_position < _aggregatePairs.Count - 1)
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
