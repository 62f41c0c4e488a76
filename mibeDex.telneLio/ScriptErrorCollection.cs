using System;
using System.Data.SqlClient;

namespace mibeDex.telneLio
{
	//! A collection class for script errors.
	public class ScriptErrorCollection: BaseCollection
	{
		public ScriptErrorCollection()
			
		{
		}

		public ScriptError this[int idx]
		{
			get 
			{
				// if request for a ScriptError past last index,
				// return null.
				if (idx >= _elements.Count) return null;
				
				return (ScriptError) _elements[idx]; 
			}
		}
		
		public int Add(ScriptError error)
		{
			return this._elements.Add(error);
		}

		public void Remove(ScriptError error)
		{
			this._elements.Remove(error);
		}
		public ScriptErrorEnumerator GetEnumerator()
		{
			return new ScriptErrorEnumerator(this);
		}

	}
}
