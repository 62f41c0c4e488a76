namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Describes how a data type is defined
	/// </summary>
	public enum SqlDataTypeDefinition
	{
		/// <summary>
		/// Native Sql Server data type
		/// </summary>
		SqlNativeType = 0,
		/// <summary>
		/// User defined data type
		/// </summary>
		UserDefinedDataType = 1,
		/// <summary>
		/// User defined (CLR) type
		/// </summary>
		UserDefinedType = 2
	}
}
