#region Using directives
using Ixrovia.Business;
using Ixrovia.Common;
#endregion

namespace mibeDex.Profiler.SDK
{
	/// <summary>
	/// Enumeration for available logical operators in trace filters.
	/// </summary>
	public enum LogicalOperator : int
	{
		/// <summary>
		///		Stands for AND logical operator (".And.").
		/// </summary>
		And = 0,
		/// <summary>
		///		Stands for OR logical operator (".Or.").
		/// </summary>
		Or = 1
	}
}
