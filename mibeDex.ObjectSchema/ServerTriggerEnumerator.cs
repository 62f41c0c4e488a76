using System.Collections;

namespace mibeDex.ObjectSchema
{
    /// <summary>
    ///   When declared in the context of a server, this is a straight
    ///   IEnumerator implement.
    /// </summary>
	public class ServerTriggerEnumerator : IEnumerator
	{
        /// <summary>
        ///   Constructor.
        /// </summary>
		public ServerTriggerEnumerator ( ServerTriggerCollection serverTriggers )
		{
			_serverTriggers = serverTriggers;
			_position = -1;
		}

        /// <summary>
        ///   Resets the enumerator.
        /// </summary>
		public void Reset ()
		{
			_position = -1;
		}

        /// <summary>
        ///   The current object of the enumerator.
        /// </summary>
		object IEnumerator.Current
		{
			get { return _serverTriggers[_position]; }
		}

        /// <summary>
        ///   The current object of the enumerator.
        /// </summary>
		public ServerTrigger Current
		{
			get { return _serverTriggers[_position]; }
		}

        /// <summary>
        ///   Moves to the next element of the collection.
        /// </summary>
		public bool MoveNext ()
		{
			// Advances only while a next element exists. Current is valid only after MoveNext has
			// returned true.
			if ( _position < _serverTriggers.Count - 1 )
			{
				_position++;
				return true;
			}

			return false;
		}

		/// <summary> Current position in enumerator </summary>
		private int _position;
		/// <summary> Private enumerator </summary>
		private ServerTriggerCollection _serverTriggers;
	}
}
