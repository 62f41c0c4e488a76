/*
 * Keeps objects in a protected ArrayList that subclasses add to, and gives them a shared count,
 * clearing, non-generic enumeration and a comma-joined text form.
 */
using System.Collections;
using System.Text;

// Base collection of objects


namespace mibeDex.telneLio
{
	/// <summary>
	/// Summary description for BaseCollection.
	/// </summary>
	public abstract class BaseCollection : IEnumerable
	{
		protected ArrayList _elements;

		public BaseCollection ()
		{
			_elements = new ArrayList ();		
		}

		public int Count
		{
			get { return _elements.Count; }
		}

		public void Clear()
		{
			if (_elements != null) _elements.Clear();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			if (_elements != null) return _elements.GetEnumerator();
			else return null;
		}

		public override string ToString()
		{
			StringBuilder buffer = new StringBuilder();
			if (_elements == null)
			{
				return "";
			}
			// A comma goes before every element except the first, so elements "a" and "b" give
			// "a,b", with no spaces.
			foreach (object o in _elements)
				if (buffer.Length == 0)
					buffer.Append(o.ToString());
				else
					buffer.Append("," + o.ToString());
			return buffer.ToString();
		}
	}
}
