/*
 * Adds typed access to the shared base list: one collection holds QueryError items and enumerates
 * them with QueryErrorEnumerator, while the other holds any object and offers lookup by equality,
 * search and sorting.
 */
using System;
using System.Data.SqlClient;
using System.Collections;

namespace mibeDex.telneLio
{
	public class QueryErrorCollection: BaseCollection
	{
		public QueryErrorCollection()			
		{
		}

		public QueryError this[int idx]
		{
			get { return (QueryError) _elements[idx]; }
			set { _elements[idx] = value; }
		}
		
		public int Add(QueryError schemaError)
		{
			return this._elements.Add(schemaError);
		}

		public void Remove(QueryError schemaError)
		{
			this._elements.Remove(schemaError);
		}
		public QueryErrorEnumerator GetEnumerator()
		{
			return new QueryErrorEnumerator(this);
		}

	}

	public class mibeDexCollection: BaseCollection
	{
		public mibeDexCollection()			
		{
		}

		public object this[int index]
		{
			get { return _elements[index]; }
			set { _elements[index] = value; }
		}
		public void Add(object element)
		{
			_elements.Add(element);
		}
		public bool Contains(object element)
		{
			return _elements.Contains(element);
		}

		/// <summary>
		/// Returns the stored element that Equals the argument, which may be a different instance
		/// from the one passed in, or null if none matches.
		/// </summary>
		public object GetItem(object element)
		{
			if (_elements == null) return null;
			foreach (Object o in _elements)
				if (o.Equals(element))
					return o;
			return null;
		}	

		public void Remove(object element)
		{
			_elements.Remove(element);
		}

		public void Sort(IComparer comparer)
		{
			if (comparer == null) return;

			_elements.Sort(comparer);
		}

		public object this[object obj]
		{
			get
			{
				// IndexOf gives -1 when obj is absent, and the ArrayList indexer then throws
				// ArgumentOutOfRangeException.
				return _elements[_elements.IndexOf(obj)];
			}
		}

		public int IndexOf(object element)
		{
			return _elements.IndexOf(element);
		}
	}
}
