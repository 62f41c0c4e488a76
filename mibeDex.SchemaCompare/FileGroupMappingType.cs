/*
 * Byte-sized codes for three filegroup mapping kinds, hidden from editor browsing.
 */
namespace mibeDex.SchemaCompare
{
	using System.ComponentModel;

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal enum FileGroupMappingType : byte
	{
		UserMapping = 1,
		StrongMapping = 2,
		DynamicMapping = 3,
	}
}
