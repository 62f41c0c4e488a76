using System.Data;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// One parameter of a catalog query run by <see cref="mibeDexSysQuery"/>.
	/// </summary>
	internal sealed class SysQueryParam
	{
		private string sName;
		private SqlDbType iType;
		private int iLength;
		private object oValue;

		public SysQueryParam(string name, SqlDbType type, int length, object value)
		{
			sName = name;
			iType = type;
			iLength = length;
			oValue = value;
		}

		public string ParaName { get { return sName; } }
		public SqlDbType ParaType { get { return iType; } }
		public int ParaLength { get { return iLength; } }
		public object ParaValue { get { return oValue; } }
	}
}
