using mibeDex.telneLio;
using mibeDex.ObjectSchema;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Delegete defines validate table procedure
	/// </summary>
	public delegate bool ValidateTableDelegate(string owner, string name);


	/// <summary>
	/// Describes the comment type
	/// </summary>
	enum SqlCommentType
	{
		/// <summary>
		/// Values are explicit and not in declaration order, so keep them if the members are
		/// reordered.
		/// </summary>
		SingleLine = 2,
		MultiLine  = 1
	}
}
