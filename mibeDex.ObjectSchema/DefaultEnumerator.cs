using System.Collections;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for DefaultEnumerator
	/// </summary>
	public class DefaultEnumerator : IEnumerator
	{
		#region constructors

		/// <summary>
		/// constructor of the DefaultEnumerator class
		/// </summary>
		/// <param name="defaults"> the object to enumerate</param>
		public DefaultEnumerator(DefaultCollection defaults)
		{
			this._defaults = defaults;
			// Starts before the first element; MoveNext must be called before Current.
			_position = -1;
		}

		#endregion

		#region Member Functions and properties

		/// <summary>
		/// sets the enumerator to its initial position
		/// </summary>
		public void Reset()
		{
			_position =-1;
		}
		object IEnumerator.Current
		{
			get
			{
				// Reading Current before MoveNext passes -1 to the indexer, which throws.
				return _defaults[_position];
			}
		}
		/// <summary>
		/// gets the current <see cref="Default"/>.
		/// </summary>
		public Default Current
		{
			get
			{
				return _defaults[_position];
			}
		}
		/// <summary>
		/// moves the position of the enumerator to the next <see cref="Default"/> instance
		/// </summary>
		/// <returns>true, if the enumerator moved to the next element; false, if the end of the collection is reached</returns>
		public bool MoveNext()
		{
			// Count is read again on each call; changing the collection while iterating is not
			// detected.
			if (_position < _defaults.Count -1)
			{
				_position ++;
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region Private Members
		private int _position;
		private DefaultCollection _defaults;
		#endregion

	}
}
