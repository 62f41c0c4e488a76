/*
 * Edition validation that hands the SQL Server 2005 system query's EVCountQuery to
 * EditionValidationBase.
 */
using System.Data.SqlClient;

namespace mibeDex.ObjectSchema
{
	internal class EditionValidationSql2005 : EditionValidationBase
	{
		public EditionValidationSql2005 () : base (SystemQuery2005.Instance.EVCountQuery)
		{
		}
	}
}
