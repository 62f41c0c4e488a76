/*
 * Walks a service contract collection by index. The cursor starts at -1, MoveNext steps forward
 * until the last element and then returns false, and both forms of Current read through the
 * collection's indexer.
 */
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema {
    public class ServiceContractEnumerator : System.Collections.IEnumerator {
        private int _position = -1;
        private ServiceContractCollection _serviceContracts;

        public ServiceContractEnumerator(ServiceContractCollection serviceContracts) {
            _serviceContracts = serviceContracts;
            this._position = -1;
        }

        /// <summary>
        /// Puts the cursor back before the first element, so Current is valid again only after
        /// MoveNext returns true.
        /// </summary>
        public void Reset() {
            this._position = -1;
        }

        object System.Collections.IEnumerator.Current {
            get {
                return _serviceContracts[_position];
            }
        }

        public ServiceContract Current {
            get {
                return _serviceContracts[_position];
            }
        }

        public bool MoveNext() {
            if (this._position < (this._serviceContracts.Count - 1)) {
                this._position++;
                return true;
            } else
                return false;
        }
    }
}
