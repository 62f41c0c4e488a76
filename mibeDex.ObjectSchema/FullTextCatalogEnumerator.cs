using System.Collections;
using System.Diagnostics.CodeAnalysis;
using mibeDex;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Implements the <see cref="System.Collections.IEnumerator"></see> interface for <see cref="FullTextCatalogCollection"/>
	/// </summary>
	public class FullTextCatalogEnumerator : System.Collections.IEnumerator
	{
		private int _position;
		private FullTextCatalogCollection _procedures;
		/// <summary>
		/// Initializes an instance of the FullTextCatalogEnumerator class
		/// </summary>
		/// <param name="procedures">The ftcatlog collection for this enumerator</param>
		public FullTextCatalogEnumerator (FullTextCatalogCollection procedures)
		{
			_procedures = procedures;
			_position = -1;
		}
		/// <summary>
		/// Resets the ftcatalog enumerator to the reset position
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			get 
			{
				// Before the first MoveNext the position is -1, which the collection indexer
				// passes to the ArrayList.
				return _procedures[_position];
			}
		}

		/// <summary>
		/// Gets the fulltext catalog from the collection on which the enumerator currently is positioned
		/// </summary>
		public FullTextCatalog Current
		{
			get 
			{
				// Once MoveNext returns false the position stays on the last catalog, so Current
				// keeps returning it.
				return _procedures[_position];
			}
		}
		/// <summary>
		/// Moves the position to the next element
		/// </summary>
		/// <returns>False if the enumerator moved past the end of the ftcatalog list</returns>
		public bool MoveNext()
		{
			// Count is read on every call; the position never exceeds Count - 1.
			if (_position < _procedures.Count - 1)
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
