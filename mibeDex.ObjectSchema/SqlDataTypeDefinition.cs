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
		UserDefinedType = 2,
		/// <summary>
		/// The same kinds under the names the schema compare uses, and an XML type.
		/// </summary>
		User = UserDefinedDataType,
		Corel = UserDefinedType,
		Xml = 3
	}
}
