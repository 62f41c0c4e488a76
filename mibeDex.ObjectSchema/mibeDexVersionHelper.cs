using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// For internal use, do not modify.<br></br>
	/// Helper class to determine some version specific informations.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class mibeDexVersionHelper
	{
		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Determines whether a permission is a valid SQL Server 2005 Permission.
		/// </summary>
		/// <param name="permission">Permission to check.</param>
		/// <returns>True, if this is a SQL Server 2005 permission, false otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool IsSQL2005Permission(Permission permission)
		{
			// Object permissions are judged by the kind of object granted; statement permissions
			// are judged by their action alone.
			if (!permission.IsStatementPermission)
			{
				switch (permission.GrantedObject.SqlObjectType)
				{
					case mibeDex.telneLio.ObjectType.Table:
					case mibeDex.telneLio.ObjectType.View:
						// On tables and views, the classic select, insert, update, delete and
						// references rights count as not 2005-specific. Any other action counts as
						// 2005-specific.
						if (permission.ActionType == PermissionActionType.Select ||
							permission.ActionType == PermissionActionType.Insert ||
							permission.ActionType == PermissionActionType.Update ||
							permission.ActionType == PermissionActionType.Delete ||
							permission.ActionType == PermissionActionType.References)
							return false;
						else
							return true;
					case mibeDex.telneLio.ObjectType.ScalarFunction:
						if (permission.ActionType == PermissionActionType.Execute ||
							permission.ActionType == PermissionActionType.References)
							return false;
						else
							return true;
					case mibeDex.telneLio.ObjectType.StoredProcedure:
						if (permission.ActionType == PermissionActionType.Execute)
							return false;
						else
							return true;
				}
				// Any other object type is always treated as 2005-specific.
				return true;
			}
			else
			{
				switch (permission.ActionType)
				{
					case PermissionActionType.CreateTable:
					case PermissionActionType.CreateView:
					case PermissionActionType.CreateFunction:
					case PermissionActionType.CreateProcedure:
					case PermissionActionType.CreateDefault:
					case PermissionActionType.CreateRule:
					case PermissionActionType.BackupDatabase:
					case PermissionActionType.BackupLog:
					case PermissionActionType.CreateDatabase:
						// These classic statement permissions are not 2005-specific; every other
						// statement permission is.
						return false;
					default:
						return true;
				}
			}
		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Determines whether a permission is a valid SQL Server 2008 Permission.
		/// </summary>
		/// <param name="permission">Permission to check.</param>
		/// <returns>True, if this is a SQL Server 2008 permission, false otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool IsSQL2008Permission(Permission permission)
		{
			// Only the object permission ViewChangeTracking counts as 2008-specific; everything
			// else returns false.
			if (!permission.IsStatementPermission)
				if (permission.ActionType == PermissionActionType.ViewChangeTracking)
					return true;

			return false;
		}
	
	}
}
