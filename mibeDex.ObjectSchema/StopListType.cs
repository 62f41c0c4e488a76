namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Enumerates the full-text stop list types
	/// </summary>
	public enum StopListType : byte
	{
		/// <summary>
		/// No stop list
		/// </summary>
		Off = 0,
		/// <summary>
		/// System stop list
		/// </summary>
		System = 1,
		/// <summary>
		/// Custom stop list
		/// </summary>
		Custom = 2,
		CustomStopListUsed = Custom
	}
}
