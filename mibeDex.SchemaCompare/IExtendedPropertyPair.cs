namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Interface to allow looping over entity pairs with extended properties.
	/// </summary>
	public interface IExtendedPropertyPair
	{
		/// <summary>
		/// Read-only, so callers can loop over the pairs but cannot replace the collection.
		/// </summary>
		EntityPairCollection ExtendedPropertyPairs{get;}
	}
}
