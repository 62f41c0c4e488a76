using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Implements the IEnumerator interface for SqlEntityParameterCollection
	/// </summary>
	public class SqlEntityParameterEnumerator : System.Collections.IEnumerator
	{
		private int _position;
		private SqlEntityParameterCollection _sqlEntityParameters;
		/// <summary>
		/// Initializes an instance of the SqlEntityParameterEnumerator class
		/// </summary>
		/// <param name="sqlEntityParameters">The sql entity parameter collection for this enumerator</param>
		public SqlEntityParameterEnumerator (SqlEntityParameterCollection sqlEntityParameters)
		{
			_sqlEntityParameters = sqlEntityParameters;
			// Starts before the first element. Current is meaningful only after MoveNext has
			// returned true.
			_position = -1;
		}
		/// <summary>
		/// Resets the SQL entity parameter enumerator to the reset position
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			get 
			{
				return _sqlEntityParameters[_position];
			}
		}

		/// <summary>
		/// Gets the SQL entity parameter from the collection on which the enumerator currently is positioned
		/// </summary>
		public SqlEntityParameter Current
		{
			get 
			{
				// Past the end, MoveNext leaves the position on the last element, so Current keeps
				// returning that element.
				return _sqlEntityParameters[_position];
			}
		}
		/// <summary>
		/// Moves the position to the next element
		/// </summary>
		/// <returns>False, if the enumerator moved past the end of the SQL entity parameter list</returns>
		public bool MoveNext()
		{
			// Count is read on every call, so elements added during enumeration are still visited.
			// The position never exceeds Count - 1.
			if (_position < _sqlEntityParameters.Count - 1)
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
