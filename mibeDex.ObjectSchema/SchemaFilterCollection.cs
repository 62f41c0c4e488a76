using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// The schema filters of a database, at most one per object type. Reading a database keeps
	/// only the objects of a type whose names its filter accepts.
	/// </summary>
	public class SchemaFilterCollection : IEnumerable, ISerializableEntity
	{
		private ArrayList elements;

		public SchemaFilterCollection()
		{
			elements = new ArrayList();
		}

		/// <summary>
		/// Adds a filter; it replaces the filter already held for the same object type.
		/// </summary>
		public void Add(SchemaFilter filter)
		{
			SchemaFilter old = GetFilter(filter.SqlObjectType);
			if (old != null)
			{
				elements.Remove(old);
			}
			elements.Add(filter);
		}

		/// <summary>
		/// The filter for an object type, or null when that type is not filtered.
		/// </summary>
		public SchemaFilter GetFilter(ObjectType objectType)
		{
			foreach (SchemaFilter filter in elements)
				if (filter.SqlObjectType == objectType)
				{
					return filter;
				}
			return null;
		}

		/// <summary>
		/// Replaces the filters with those of another collection; null clears them.
		/// </summary>
		public void CopyFrom(SchemaFilterCollection filters)
		{
			elements.Clear();
			if (filters == null)
			{
				return;
			}
			foreach (SchemaFilter filter in filters)
				elements.Add(filter);
		}

		public IEnumerator GetEnumerator()
		{
			return elements.GetEnumerator();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			oWriter.Write(elements.Count);
			foreach (SchemaFilter filter in elements)
				filter.SerializeEntity(oWriter, iOptions, oLog);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public SchemaFilterCollection(mibeDexBinaryReader oReader, byte iOptions, string snapshotVersion) : this()
		{
			int count = oReader.ReadInt32();
			for (int i = 0; i < count; i++)
				elements.Add(new SchemaFilter(oReader, iOptions, snapshotVersion));
		}
	}
}
