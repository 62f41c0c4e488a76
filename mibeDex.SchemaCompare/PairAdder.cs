/*
 * Delegate type for adding one pair to a pair collection.
 */
namespace mibeDex.SchemaCompare
{
	internal delegate void AddPair<TPairEntity, TPairEntityCollection>(TPairEntity pair, TPairEntityCollection pairs);
}
