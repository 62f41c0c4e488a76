using System;
using System.Collections.Generic;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// The data compression of a table or index: one item per compressed partition. No item means
	/// no compression.
	/// </summary>
	public sealed class DataCompression : ISerializableEntity
	{
		private List<DataCompressionItem> items;

		public DataCompression()
		{
			items = new List<DataCompressionItem>();
		}

		internal DataCompression(mibeDexBinaryReader reader, byte options, string version)
			: this()
		{
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
				items.Add(new DataCompressionItem(reader, options, version));
		}

		public List<DataCompressionItem> Items
		{
			get { return items; }
		}

		public override bool Equals(object obj)
		{
			DataCompression other = obj as DataCompression;
			if (other == null || other.items.Count != items.Count)
			{
				return false;
			}
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].CompressionType != other.items[i].CompressionType || items[i].PartitionNumber != other.items[i].PartitionNumber)
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			return items.Count;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
			writer.Write(items.Count);
			foreach (DataCompressionItem item in items)
				item.SerializeEntity(writer, options, log);
		}
	}
}
