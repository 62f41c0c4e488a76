#region Using directives
using Ixrovia.Business;
using Ixrovia.Common;
#endregion

namespace mibeDex.Profiler.SDK
{
	/// <summary>
	///		Enumeration for available comparison operators
	/// </summary>
	public enum ComparisonOperator : int
	{
		/// <summary>
		///		Equals (".Equal.")
		/// </summary>
		Equal = 0,
		/// <summary>
		///		Not equals (".NotEqual.")
		/// </summary>
		NotEqual = 1,
		/// <summary>
		///		Greater Than (".GreaterThan.")
		/// </summary>
		GreaterThan = 2,
		/// <summary>
		///		Less Than (".LessThan.")
		/// </summary>
		LessThan = 3,
		/// <summary>
		///		Greater Than or Equal (".GreaterThanOrEqual.")
		/// </summary>
		GreaterThanOrEqual = 4,
		/// <summary>
		///		Less Than or Equal (".LessThanOrEqual.")
		/// </summary>
		LessThanOrEqual = 5,
		/// <summary>
		///		Like (".Like.")
		/// </summary>
		Like = 6,
		/// <summary>
		///		Not Like (".NotLike.")
		/// </summary>
		NotLike = 7,
		/// <summary>
		///		Regular expression (".RegEx").
		///	</summary>
		RegEx = 8,
		/// <summary>
		///		Is null (".IsNull.")
		/// </summary>
		IsNull = 9,
		/// <summary>
		///		Is not null (".IsNotNull.").
		/// </summary>
		IsNotNull = 10
	}
}
