/*
 * Delegate type that builds one pair object from left and right entities.
 */
namespace mibeDex.SchemaCompare
{
	internal delegate TPairEntity CreatePairInstance<TEntity, TPairEntity>(TEntity leftEntity, TEntity rightEntity);
}
