namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// The iteration support class of the DatabaseLogFileCollection class.
	/// </summary>
	public class DBLogFileEnumerator : System.Collections.IEnumerator
	{
		private int					_position;
		private DatabaseLogFileCollection	_logFiles;

		/// <summary>Defines the DBLogFileEnumerator class constructor.</summary>
		public DBLogFileEnumerator(DatabaseLogFileCollection logFiles)
		{
			_logFiles = logFiles;
			// The position must start at -1 so the first MoveNext reaches index 0.
			_position = -1;		// Enumerator constructor should reset the enumerator
		}
		/// <summary>Resets the enumerator to the beginning of the collection.</summary>
		public void Reset()
		{ 
			_position = -1;
		}

		object System.Collections.IEnumerator.Current
		{
			get
			{
				return _logFiles[_position];
			}
		}

		/// <summary>
		/// The Current method returns a DatabaseLogFile object that represents
		/// an element in the DatabaseLogFile collection.
		/// </summary>
		public DatabaseLogFile Current
		{
			get
			{
				return _logFiles[_position];
			}
		}

		/// <summary>The MoveNext method returns true if an element exists at the next
		/// position in the collection.</summary>
		public bool MoveNext()
		{
			// Stops at Count - 1, so an empty collection returns false on the first call.
			if (_position < _logFiles.Count - 1)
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
