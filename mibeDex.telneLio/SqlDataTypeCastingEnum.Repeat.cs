namespace mibeDex.telneLio
{
	/// <summary>
	/// Kinds of conversion between Sql Server types.
	/// </summary>
	public enum SqlDataTypeCastingEnum
	{
		/// <summary>
		/// Results from SqlDataTypeHelper.GetDataTypeCasting.
		/// </summary>
		Implicit,
		Explicit,
		NotAllowed,
	}
}
