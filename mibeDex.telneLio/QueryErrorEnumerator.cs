/*
 * Walks a QueryErrorCollection by index, reading each item from the collection at the current
 * position.
 */
using System.Collections;
using System.Data.SqlClient;

namespace mibeDex.telneLio
{
	/// <summary>
	/// Summary description for QueryErrorEnumerator.
	/// </summary>
	/// 
	public class QueryErrorEnumerator: IEnumerator
	{
		private int _position;
		
		QueryErrorCollection _errors;
		
		public QueryErrorEnumerator(QueryErrorCollection errors)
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

		public QueryError Current
		{
			get { return this._errors[_position]; }
		}
		/// <summary>
		/// With three items, the first three calls return true and later ones return false; read
		/// Current only after a true result, since the position starts at -1.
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
