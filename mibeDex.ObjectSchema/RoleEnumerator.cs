using System.Collections;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for RoleEnumerator
	/// </summary>
	public class RoleEnumerator : IEnumerator
	{
		#region constructors

		/// <summary>
		/// constructor of the RoleEnumerator class
		/// </summary>
		/// <param name="roles"> the object to enumerate</param>
		public RoleEnumerator(RoleCollection roles)
		{
			this._roles = roles;
			// Starts before the first element; Current is only valid after MoveNext has returned
			// true.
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
				// At position -1 this passes -1 to the collection indexer, which throws.
				return _roles[_position];
			}
		}
		/// <summary>
		/// gets the current <see cref="Role"/>.
		/// </summary>
		public Role Current
		{
			get
			{
				return _roles[_position];
			}
		}
		/// <summary>
		/// moves the position of the enumerator to the next <see cref="Role"/> instance
		/// </summary>
		/// <returns>true, if the enumerator moved to the next element; false, if the end of the collection is reached</returns>
		public bool MoveNext()
		{
			// Reads Count on every call, so changes to the collection during enumeration are not
			// detected.
			if (_position < _roles.Count -1)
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
		private RoleCollection _roles;
		#endregion

	}
}
