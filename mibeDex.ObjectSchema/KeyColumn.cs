using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A column as part of a key or an index, with its sort order. Built from a table column it
	/// takes that column's name, parent and properties.
	/// </summary>
	public class KeyColumn : Column
	{
		private SortOrderType sortOrder;
		private bool bIsIncluded;

		public KeyColumn(Column column, SortOrderType sortOrder) : base(column.Name)
		{
			this.sortOrder = sortOrder;
			parent = column.Parent;
			version = column.SqlServerVersion;
			DataType = column.DataType;
			AllowNull = column.AllowNull;
			IsIdentity = column.IsIdentity;
			IsRowGuidCol = column.IsRowGuidCol;
			IsComputed = column.IsComputed;
			ComputedText = column.ComputedText;
			Collation = column.Collation;
			IsFileStream = column.IsFileStream;
			Ordinal = column.Ordinal;
		}

		public KeyColumn(string name, SortOrderType sortOrder) : base(name)
		{
			this.sortOrder = sortOrder;
		}

		public SortOrderType SortOrder
		{
			get { return sortOrder; }
			set { sortOrder = value; }
		}

		/// <summary>
		/// True for a column of an index's INCLUDE list.
		/// </summary>
		public bool IsIncluded
		{
			get { return bIsIncluded; }
			set { bIsIncluded = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			// Only the name and the key settings are kept; the loading table binds the key column
			// to its own column of that name.
			oWriter.Write(name);
			oWriter.Write((int)sortOrder);
			oWriter.Write(bIsIncluded);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public KeyColumn(mibeDexBinaryReader oReader, byte iOptions) : base(oReader.ReadString())
		{
			sortOrder = (SortOrderType)oReader.ReadInt32();
			bIsIncluded = oReader.ReadBoolean();
		}
	}
}
