using System;
using System.ComponentModel;

namespace mibeDex.telneLio
{
	/// <summary>
	/// Option bits passed as a byte to every SerializeEntity and loading constructor.
	/// </summary>
	[Flags()]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum mibeDexSerializeOptions : byte
	{
		None = 0,
		ExcludesSerializeSchemaDBIDs = 1,
		// Text and binary data compressed.
		CompressData = 2,
		CompressText = CompressData,
		SerializeCompact = CompressData
	}
}
