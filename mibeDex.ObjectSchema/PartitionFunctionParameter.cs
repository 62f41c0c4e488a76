/*
 * Holds the collation and SQL data type of one partition function parameter and round-trips them
 * through the binary stream. The collation comes first and the data type's own serialized form
 * follows, so the reader constructor must read them in that same order.
 */
namespace mibeDex.ObjectSchema
{
	using System.ComponentModel;
	using mibeDex.telneLio;

	public class PartitionFunctionParameter : ISerializableEntity
	{
		private string sCollation;
		private SqlDataType dataType;

		public PartitionFunctionParameter()
		{
			sCollation = string.Empty;
			dataType = new SqlDataType();
		}

		public SqlDataType DataType
		{
			get
			{
				return dataType;
			}
		}

		public string Collation
		{
			get
			{
				return sCollation;
			}
			set
			{
				sCollation = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			oWriter.Write(sCollation);
			dataType.SerializeEntity(oWriter, iOptions, oLog);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public PartitionFunctionParameter(mibeDexBinaryReader oReader, byte iOptions)
		{
			sCollation = oReader.ReadString();
			dataType = new SqlDataType(oReader, iOptions); 
		}

	} //PartitionFunctionParameter
}
