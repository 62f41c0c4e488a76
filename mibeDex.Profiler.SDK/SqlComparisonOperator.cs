namespace mibeDex.Profiler.SDK
{
	/// <summary>
	/// Defines the operators that can be used in WHERE clause when comparing column/field and value.
	/// </summary>
	public enum SqlComparisonOperator : int
	{
		/// <summary>
		/// '='
		/// </summary>
		Equal = 0,

		/// <summary>
		/// '&lt;&gt;'
		/// </summary>
		NotEqual = 1,

		/// <summary>
		/// '>'
		/// </summary>
		GreaterThan = 2,

		/// <summary>
		/// '&lt;'
		/// </summary>
		LessThan = 3,

		/// <summary>
		/// '>='
		/// </summary>
		GreaterThanOrEqual = 4,

		/// <summary>
		/// '&lt;='
		/// </summary>
		LessThanOrEqual = 5,

		/// <summary>
		/// 'LIKE'
		/// </summary>
		Like = 6,

		/// <summary>
		/// 'NOT LIKE'
		/// </summary>
		NotLike = 7,
	}
}
