/*
 * Declares delegate shapes for finding a row related to a given row in a table, and for supplying
 * a related table.
 */
using System.Data;

namespace Ixrovia.Business {
	public delegate DataRow GetRelatedRowDelgate(DataTable table, DataRow row);

#pragma warning disable 1591
	/// <summary>
	/// Silences the code-analysis naming rule that objects to the Delegate suffix on the next
	/// delegate's name.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public delegate DataTable GetRelatedTableDelegate();
#pragma warning restore
}
