using System.Collections;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for PermissionEnumerator
	/// </summary>
	public class PermissionEnumerator : IEnumerator
	{
		#region constructors

		/// <summary>
		/// constructor of the PermissionEnumerator class
		/// </summary>
		/// <param name="procedures"> the object to enumerate</param>
		public PermissionEnumerator(PermissionCollection procedures)
		{
			this._procedures = procedures;
			// Starts before the first element; call MoveNext before reading Current.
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
				// Current before the first MoveNext passes -1 to the indexer, which throws.
				return _procedures[_position];
			}
		}
		/// <summary>
		/// gets the current <see cref="Permission"/>.
		/// </summary>
		public Permission Current
		{
			get
			{
				return _procedures[_position];
			}
		}
		/// <summary>
		/// moves the position of the enumerator to the next <see cref="Permission"/> instance
		/// </summary>
		/// <returns>true, if the enumerator moved to the next element; false, if the end of the collection is reached</returns>
		public bool MoveNext()
		{
			// Count is read on each call, so changes made during iteration are not detected.
			if (_position < _procedures.Count -1)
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
		private PermissionCollection _procedures;
		#endregion

	}
}
