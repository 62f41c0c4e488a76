/*
 * Walks a ScriptErrorCollection by index, reading each item through the collection's indexer at
 * the current position.
 */
using System.Collections;
using System.Data.SqlClient;

namespace mibeDex.telneLio
{
	/// <summary>
	/// Summary description for ScriptErrorEnumerator.
	/// </summary>
	/// 
	public class ScriptErrorEnumerator: IEnumerator
	{
		private int _position;
		
		ScriptErrorCollection _errors;
		
		public ScriptErrorEnumerator(ScriptErrorCollection errors)
		{
			_errors = errors;
			
			_position = -1;
		}

		#region IEnumerator Members

		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			get { return _errors[_position]; }
		}

		public ScriptError Current
		{
			get { return this._errors[_position]; }
		}
		/// <summary>
		/// The position starts at -1, so Current is valid only after MoveNext has returned true;
		/// once past the last item, MoveNext keeps returning false until Reset.
		/// </summary>
		public bool MoveNext()
		{
			if (_position < _errors.Count - 1)
			{
				_position++;
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion



  	}
}
