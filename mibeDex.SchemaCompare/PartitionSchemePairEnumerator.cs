using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    #region PartitionSchemePairEnumerator

    /// <summary>
    /// The PartitionSchemePairEnumerator class implements the System.Collections.IEnumerator interface
    /// to support foreach calls in the Schema Comparison objects.
    /// </summary>
    public class PartitionSchemePairEnumerator : System.Collections.IEnumerator
    {
        private int _position;
        private PartitionSchemePairCollection _partitionSchemePairs;

        public PartitionSchemePairEnumerator(PartitionSchemePairCollection partitionSchemePairs)
        {
            _partitionSchemePairs = partitionSchemePairs;
            _position = -1;
        }

        public void Reset()
        {
            _position = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return (_partitionSchemePairs[_position]);
            }
        }

        /// <summary>
        /// Get the current object.
        /// </summary>
        public PartitionSchemePair Current
        {
            get
            {
                return (_partitionSchemePairs[_position]);
            }
        }

        /// <summary>
        /// Move to the next element in the collection.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // Stops at the last index; Current is valid only after MoveNext has returned true.
            if (_position < _partitionSchemePairs.Count - 1)
            {
                _position++;
                return (true);
            }
            else
            {
                return (false);
            }
        }
    }
    #endregion
}
