/*
 * Numbers each predefined system query script with an explicit value, running without gaps from 0
 * to 24 and grouped by what the query reads; EditorBrowsable hides the enum from editor member
 * lists.
 */
using System.Resources;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// This is internal enumeration of all predefined script
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	enum mibeDexSysQueryEnum
	{
		ObjDependencyType1 = 0,
		SPDependencies = 1,

		ObjDependencyDefaultConst = 2,
		ObjDependencyCheckConst = 3,
		ObjDependencyConstraintsAll = 4,

		ObjDependencyComputedCol = 5,
		ObjDependencyComputedColAll = 6,

		DatabaseList = 7,
		DatabaseListAll = 8,
		TableList = 9,

		ServerProperties = 10,
		DatabaseProperties = 11,

		TextPropeties_Rule = 12,
		CheckConstProperties = 13,
		DefaultConstProperties = 14,
		DefaultProperties = 15,

		ColumnBoundDefault = 16,
		DefaultBoundUDDT = 17,
		
		RuleProperties = 18,
		ColumnBoundRule = 19,
		RuleBoundUDDT = 20,
		SchemaBoundObject = 21,

		DBFileGroups = 22,
		DBFiles = 23,
		/// <summary>
		/// A new entry needs its own number, such as 25; reusing one would give two names the same
		/// value.
		/// </summary>
		DBLogFiles = 24
	}
}
