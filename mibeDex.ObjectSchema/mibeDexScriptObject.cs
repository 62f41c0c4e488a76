/*
 * Generates T-SQL text for security objects (permissions, database roles, role memberships, users
 * and extended properties) as mibeDexScriptChunk values built up with += and AppendChunk. Each
 * public Script overload takes a schema object and a long bit mask of mibeDexScriptType flags.
 * Overloads without an explicit SqlServerCompatibility derive one from the object's
 * SqlServerVersion and forward to the overload that picks a SQL 2000 branch (system stored
 * procedures) or a 2005 branch (DDL statements). Role and user scripts call the Entity/Role member
 * overload to drop memberships before the main DROP/CREATE and re-add them after it, and user
 * scripts also call each ExtendedProperty's ScriptObject. Other exceptions are wrapped in a
 * SchemaDataException carrying a resource-style key.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Provides functionality for scripting Security Schema
	/// like permissions, users, roles and extended properties
	/// </summary>
	public sealed partial class mibeDexScriptObject
	{
		#region Script Permissions

		/// <summary>
		/// Builds REVOKE and/or GRANT/DENY text for one permission from the DROP, CREATE and
		/// CheckExistence bits of scriptType. The securable clause is strClassName followed by
		/// strSchemaName. Statement permissions have no ON clause at all.
		/// </summary>
		private static mibeDexScriptChunk ScriptPermission_2005(
			Permission objPermission,
			long scriptType,
			string batchSeparator)
		{

			mibeDexScriptChunk ret;
			string strClassName = "";
			string strActionName = "";
			string strProtectName = "";
			string strSchemaName = "";
			try
			{
				ret = new mibeDexScriptChunk();
				if (batchSeparator != "") mibeDexFormat.FormatBatchSep1LB(batchSeparator);
				// A null permission yields an empty chunk rather than an exception.
				if (objPermission == null) return ret;

				// Get values for strClassName, strActionName and strProtectName
				strActionName = PermissionHelper.GetActionName(objPermission.ActionType);
				strProtectName = PermissionHelper.GetProtectName(objPermission.ProtectType);
				strClassName = PermissionHelper.GetClassName(objPermission);

                strSchemaName = "";

				// Only object permissions need a securable name. The three branches below choose
				// between a bare name and an owner-qualified name, each with an optional column.
				if (!objPermission.IsStatementPermission)
				{
					if (objPermission.GrantedObject.Owner != "")
					{
						// These securable classes are addressed by their bracketed name alone,
						// even when an owner is set, and never carry a column.
						if (objPermission.SecurableClass == PermissionSecurableClass.DatabasePrincipal ||
							objPermission.SecurableClass == PermissionSecurableClass.Schema ||
							objPermission.SecurableClass == PermissionSecurableClass.ManagedAssembly ||
							objPermission.SecurableClass == PermissionSecurableClass.SymmetricKey ||
							objPermission.SecurableClass == PermissionSecurableClass.AsymmetricKey ||
							objPermission.SecurableClass == PermissionSecurableClass.Certificate ||
							objPermission.SecurableClass == PermissionSecurableClass.FullTextCatalog ||
							objPermission.SecurableClass == PermissionSecurableClass.MessageType ||
							objPermission.SecurableClass == PermissionSecurableClass.ServiceRoute ||
							objPermission.SecurableClass == PermissionSecurableClass.ServiceContract ||
							objPermission.SecurableClass == PermissionSecurableClass.Service ||
							objPermission.SecurableClass == PermissionSecurableClass.RemoteServiceBinding)
						{
							strSchemaName = "[" + objPermission.GrantedObject.Name + "]";
						}
						else
						{
							// Example: Owner "dbo", Name "T", Column "C" gives "[dbo].[T](C)".
							// With an empty Column it gives "[dbo].[T]". The column itself is not
							// bracketed.
							strSchemaName = "[" + objPermission.GrantedObject.Owner + "].[" + objPermission.GrantedObject.Name + "]" +
								(objPermission.GrantedObject.Column != "" ? "(" + objPermission.GrantedObject.Column + ")" : "");
						}
					}
					else
					{
						// With no owner the name stands alone, but a column suffix is still added
						// when present.
						strSchemaName = "[" + objPermission.GrantedObject.Name + "]" +
							(objPermission.GrantedObject.Column != "" ? "(" + objPermission.GrantedObject.Column + ")" : "");
					}
				}


				// For a grant made WITH GRANT OPTION, the revoke adds CASCADE so that rights the
				// grantee passed on are revoked too.
				if ((scriptType & (long)mibeDexScriptType.DROP) != 0)
				{
					// The guard is a T-SQL IF, so it covers only the single REVOKE statement that
					// follows. It tests the grantee, not the securable.
					if ((scriptType & (long)mibeDexScriptType.CheckExistence) != 0)
					{
						ret += "if exists (select * from sys.database_principals where name = N'" + mibeDexFormat.FormatForOutputScript(objPermission.Grantee.Name) + "')" + mibeDexFormat.FormatLineBreak();
					}
					if (objPermission.IsStatementPermission)
					{
						ret += "REVOKE " + strActionName + " FROM [" + objPermission.Grantee.Name + "]" + 
							(objPermission.ProtectType == PermissionProtectType.Grant_With_Option ? " CASCADE" : "");
					}
					else
					{
						ret += "REVOKE " + strActionName + " ON " + strClassName + strSchemaName + " TO [" + objPermission.Grantee.Name + "]" +
							(objPermission.ProtectType == PermissionProtectType.Grant_With_Option ? " CASCADE" : "");
					}
				}

				if ((scriptType & (long)mibeDexScriptType.CREATE) != 0)
				{
					// When DROP and CREATE are both requested, this line break puts the GRANT on
					// its own line after the REVOKE.
					if (ret.Script != "") ret += mibeDexFormat.FormatLineBreak();
					if ((scriptType & (long)mibeDexScriptType.CheckExistence) != 0)
					{
						ret += "if exists (select * from sys.database_principals where name = N'" + mibeDexFormat.FormatForOutputScript(objPermission.Grantee.Name) + "')" + mibeDexFormat.FormatLineBreak();
					}
					if (objPermission.IsStatementPermission)
					{
						// Grant_With_Option hard-codes the GRANT keyword and appends WITH GRANT
						// OPTION instead of using strProtectName.
						if (objPermission.ProtectType == PermissionProtectType.Grant_With_Option)
						{
							ret += "GRANT " + strActionName + " TO [" + objPermission.Grantee.Name + "] WITH GRANT OPTION";
						}
						else
						{
							ret += strProtectName + " " + strActionName + " TO [" + objPermission.Grantee.Name + "]";
						}
					}
					else
					{
						if (objPermission.ProtectType == PermissionProtectType.Grant_With_Option)
						{
							ret += "GRANT " + strActionName + " ON " + strClassName + strSchemaName + " TO [" + objPermission.Grantee.Name + "] WITH GRANT OPTION";
						}
						else if (objPermission.ProtectType == PermissionProtectType.Deny)
						{
							ret += strProtectName + " " + strActionName + " ON " + strClassName + strSchemaName + " TO [" + objPermission.Grantee.Name + "] CASCADE";
						}
						else
						{
							ret += strProtectName + " " + strActionName + " ON " + strClassName + strSchemaName + " TO [" + objPermission.Grantee.Name + "]";
						}
					}
				}

				return ret;
			}
			catch (System.Exception exc)
			{
				// Every failure, including a SchemaDataException from a helper, is wrapped under
				// the errScriptPermission key.
				SchemaDataException schemaExc = new SchemaDataException("errScriptPermission", exc);
				throw schemaExc;
			}
		}

		#endregion		  

		#region Script Roles

		/// <summary>
		/// Creates a script for a role object
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(
			Role objRole,
			long scriptType,
			string batchSeparator)
		{
			// Version mapping: SQL2000 gives SQL2000, SQL2005 gives SQL2005, and any other version
			// gives SQL2008.
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (objRole == null) return ret;
			//get server version of the object provider
			SqlServerCompatibility compatibility = 
				(objRole.SqlServerVersion == SqlServerVersion.SQL2000) ? 
				SqlServerCompatibility.SQL2000 : ((objRole.SqlServerVersion == SqlServerVersion.SQL2005)?
					SqlServerCompatibility.SQL2005 :SqlServerCompatibility.SQL2008);
				
			return Script(objRole, scriptType, batchSeparator, compatibility);
		}

		/// <summary>
		/// The 2000 branch is chosen if either the role itself or the requested compatibility is
		/// SQL2000. For example, a SQL2000 role scripted with SQL2008 compatibility still gets
		/// sp_addrole/sp_droprole.
		/// </summary>
		public static mibeDexScriptChunk Script(
			Role objRole,
			long scriptType,
			string batchSeparator,
			SqlServerCompatibility compatibility)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
            if (objRole == null) 
                return ret;
            //server version for the ddl object dependens on the 
			//server version for the provider not of the object
			if (objRole.SqlServerVersion == SqlServerVersion.SQL2000 || compatibility == SqlServerCompatibility.SQL2000)
			{
				return ScriptRole_2000(objRole, scriptType, batchSeparator);
			}
			else 
			{
				return ScriptRole_2005(objRole, scriptType, batchSeparator);
			}
		}

		/// <summary>
		/// Emits, in order: membership drops (MEMBERS flag), the role drop (DROP), the role
		/// creation (CREATE), and membership adds (ROLES flag). Application roles skip both
		/// membership steps.
		/// </summary>
		private static mibeDexScriptChunk ScriptRole_2000(
			Role objRole,
			long scriptType,
			string batchSeparator)
		{
			// BATCH SEPARATOR
			string strBatchSep = "";

			string strHeader = "";
			string strFooter = "";

			mibeDexScriptChunk ret;
			try
			{
				ret = new mibeDexScriptChunk();
				if (batchSeparator != "") strBatchSep = mibeDexFormat.FormatBatchSep1LB(batchSeparator);
				if (objRole == null) return ret;

				strHeader = "";
				strFooter = "";
				// The same header text is written before the DROP block and again before the
				// CREATE block, so DROP|CREATE repeats it.
				if ((scriptType & (long)mibeDexScriptType.ObjectHeader) != 0)
				{
					strHeader = mibeDexScriptSetting.ObjectHeader(objRole);
				}

				// drop, create
				if ((scriptType & (long)mibeDexScriptType.MEMBERS) != 0
					&& !objRole.IsApplicationRole)
				{
					foreach (Entity objMember in objRole.Members)
					{
						// The raw batchSeparator is passed, not strBatchSep, because the member
						// overload formats it itself. A SchemaDataException from that call is
						// rethrown unchanged below.
						ret += mibeDexScriptObject.Script(objMember, objRole, (long)mibeDexScriptType.DROP, batchSeparator);
					}
				}

				if ((scriptType & (long)mibeDexScriptType.DROP) != 0)
				{
					ret += strHeader;
					ret += strFooter;
					// Database roles and application roles are removed with different system
					// procedures.
					if (!objRole.IsApplicationRole)
						ret.AppendChunk("EXEC sp_droprole N'" + mibeDexFormat.FormatForOutputScript(objRole.Name) + "'", strBatchSep);
					else if (objRole.IsApplicationRole)
						ret.AppendChunk("EXEC sp_dropapprole N'" + mibeDexFormat.FormatForOutputScript(objRole.Name) + "'", strBatchSep);
				}

				if ((scriptType & (long)mibeDexScriptType.CREATE) != 0)
				{
					// IsBlank is true only when nothing has been written yet. The break separates
					// the create from any drop text already in the chunk.
					if (!ret.IsBlank)
						ret += mibeDexFormat.FormatLineBreak();
					ret += strHeader;
					if (!objRole.IsApplicationRole)
						ret.AppendChunk("EXEC sp_addrole N'" + mibeDexFormat.FormatForOutputScript(objRole.Name) + "', N'" + mibeDexFormat.FormatForOutputScript(objRole.Owner) + "'", strBatchSep);
					else if (objRole.IsApplicationRole)
						ret.AppendChunk("EXEC sp_addapprole N'" + mibeDexFormat.FormatForOutputScript(objRole.Name) + "', N'''" + "'", strBatchSep);
				}

				// Memberships come back only after the role exists again, because sp_addrolemember
				// needs the role.
				if ((scriptType & (long)mibeDexScriptType.ROLES) != 0
					&& !objRole.IsApplicationRole)
				{
					foreach (Entity objMember in objRole.Members)
					{
						ret += mibeDexScriptObject.Script(objMember, objRole, (long)mibeDexScriptType.CREATE, batchSeparator);
					}
				}

				return ret;
			}
			catch (SchemaDataException exc)
			{
				// SchemaDataException passes through, so a member-script error keeps its
				// errScriptRoleMember key instead of being wrapped again as errScriptRole.
				throw exc;
			}
			catch (System.Exception exc)
			{
				SchemaDataException schemaExc = new SchemaDataException("errScriptRole", exc);
				throw schemaExc;
			}
		}

		/// <summary>
		/// Follows the same flag order as the 2000 version but uses DROP ROLE and CREATE ROLE ...
		/// AUTHORIZATION with the owner. IsApplicationRole only affects the membership steps here,
		/// and there is no existence check or footer.
		/// </summary>
		private static mibeDexScriptChunk ScriptRole_2005(
			Role objRole,
			long scriptType,
			string batchSeparator)
		{
			// BATCH SEPARATOR
			string strBatchSep = "";

			string strHeader = "";

			mibeDexScriptChunk ret;
			try
			{
				ret = new mibeDexScriptChunk();
				if (batchSeparator != "") strBatchSep = mibeDexFormat.FormatBatchSep1LB(batchSeparator);
				if (objRole == null) return ret;

				strHeader = "";
				if ((scriptType & (long)mibeDexScriptType.ObjectHeader) != 0)
				{
					strHeader = mibeDexScriptSetting.ObjectHeader(objRole);
				}

				// drop, create
				if ((scriptType & (long)mibeDexScriptType.MEMBERS) != 0
					&& !objRole.IsApplicationRole)
				{
					foreach (Entity objMember in objRole.Members)
					{
						ret += mibeDexScriptObject.Script(objMember, objRole, (long)mibeDexScriptType.DROP, batchSeparator);
					}
				}

				if ((scriptType & (long)mibeDexScriptType.DROP) != 0)
				{
					ret += strHeader;
					// AppendChunk writes the statement followed by the formatted batch separator,
					// which may be empty.
					ret.AppendChunk("DROP ROLE [" + objRole.Name + "]", strBatchSep);
				}

				if ((scriptType & (long)mibeDexScriptType.CREATE) != 0)
				{
					if (!ret.IsBlank)
						ret += mibeDexFormat.FormatLineBreak();

					ret += strHeader;
					ret.AppendChunk("CREATE ROLE [" + objRole.Name + "] AUTHORIZATION [" + objRole.Owner + "]", strBatchSep);
				}

				if ((scriptType & (long)mibeDexScriptType.ROLES) != 0
					&& !objRole.IsApplicationRole)
				{
					foreach (Entity objMember in objRole.Members)
					{
						ret += mibeDexScriptObject.Script(objMember, objRole, (long)mibeDexScriptType.CREATE, batchSeparator);
					}
				}

				return ret;
			}
			catch (SchemaDataException exc)
			{
				throw exc;
			}
			catch (System.Exception exc)
			{
				SchemaDataException schemaExc = new SchemaDataException("errScriptRole", exc);
				throw schemaExc;
			}
		}

		#endregion

		#region Script Users

		/// <summary>
		/// Creates a script for a User object
		/// </summary>
		/// <param name="objUser">A User object</param>
		/// <param name="scriptType">-</param>
		/// <param name="batchSeparator">-</param>
		/// <param name="createStatement">true, if a CREATE USER script should be generated; false for an ALTER USER</param>
		/// <returns>-</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(
			User objUser,
			long scriptType,
			string batchSeparator,
			bool createStatement)
		{
			// Version mapping is the same as for roles: SQL2000 and SQL2005 map directly, and
			// anything else maps to SQL2008.
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (objUser == null) return ret;
			//get server version of the object provider
			SqlServerCompatibility compatibility = 
				(objUser.SqlServerVersion == SqlServerVersion.SQL2000) ? 
				SqlServerCompatibility.SQL2000 : ((objUser.SqlServerVersion == SqlServerVersion.SQL2005)?
					SqlServerCompatibility.SQL2005 :SqlServerCompatibility.SQL2008);
			return Script(objUser, scriptType, batchSeparator, 
				compatibility, createStatement);
		}

		/// <summary>
		/// Creates a script for a User object
		/// </summary>
		/// <param name="objUser">A User object</param>
		/// <param name="scriptType">-</param>
		/// <param name="batchSeparator">-</param>
		/// <param name="createStatement">true, if a CREATE USER script should be generated; false for an ALTER USER</param>
		/// <returns>-</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(
			User objUser,
			long scriptType,
			string batchSeparator,
			SqlServerCompatibility compatibility,
			bool createStatement)
		{
			// createStatement only reaches the 2005 branch. The 2000 branch always scripts
			// sp_grantdbaccess for CREATE.
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (objUser == null) return ret;
			//server version for the ddl object dependens on the 
			//server version for the provider not of the object
			if (objUser.SqlServerVersion == SqlServerVersion.SQL2000 || compatibility == SqlServerCompatibility.SQL2000)
			{
				return ScriptUsers_2000(objUser, scriptType, batchSeparator);
			}
			else 
			{
				return ScriptUsers_2005(objUser, scriptType, batchSeparator, createStatement);
			}
		}

		/// <summary>
		/// Creates a script string from a  member object.</summary>
		/// <param name="objMember">The object to script.</param>
		/// <param name="oRole">The owner of the object.</param>
		/// <param name="ScriptType">Possible options: mibeDexScriptType.CREATE, mibeDexScriptType.DROP
		/// or their combination.
		/// </param>
		/// <param name="BatchSeparator">If this parameter is not empty, than the generated script
		/// contains the batch separator text. E.g. this is the string "GO" in case of MS SQL Server. 
		/// </param>
		/// <returns>Returns the generatet script. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(
			Entity objMember,
			Role oRole,
			long ScriptType,
			string BatchSeparator)
		{
			// BATCH SEPERATOR
			string strBatchSep = "";

			// Scripts one role membership. Users are passed here as the member Entity from the
			// user scripts, and role members from the role scripts.
			mibeDexScriptChunk ret;
			try
			{
				ret = new mibeDexScriptChunk();
				// The separator is formatted once and then appended after each statement by
				// AppendChunk.
				if (BatchSeparator != "") strBatchSep = mibeDexFormat.FormatBatchSep1LB(BatchSeparator);
				if (objMember == null) return ret;

				if ((ScriptType & (long)mibeDexScriptType.DROP) != 0)
				{
					// oRole is dereferenced here without a null check, so a null role throws
					// inside the try and surfaces as errScriptRoleMember. Argument order is role
					// first, then member.
					ret.AppendChunk("EXEC sp_droprolemember N'" + mibeDexFormat.FormatForOutputScript(oRole.Name) + "', N'" + mibeDexFormat.FormatForOutputScript(objMember.Name) + "'", strBatchSep);
				}
				if ((ScriptType & (long)mibeDexScriptType.CREATE) != 0)
				{
					// When DROP and CREATE are both set, the add statement starts on a new line
					// after the drop.
					if (ret.Script != "") ret += mibeDexFormat.FormatLineBreak();
					ret.AppendChunk("EXEC sp_addrolemember N'" + mibeDexFormat.FormatForOutputScript(oRole.Name) + "', N'" + mibeDexFormat.FormatForOutputScript(objMember.Name) + "'", strBatchSep);
				}
				return ret;
			}
			catch (System.Exception exc)
			{
				SchemaDataException schemaExc = new SchemaDataException("errScriptRoleMember", exc);
				throw schemaExc;
			}
		}

		/// <summary>
		/// Emits, in order: membership drops (MEMBERS flag), sp_revokedbaccess (DROP), then for
		/// CREATE a guarded login creation, sp_grantdbaccess and optional extended properties, and
		/// finally membership adds (ROLES flag).
		/// </summary>
		private static mibeDexScriptChunk ScriptUsers_2000(
			User objUser,
			long scriptType,
			string batchSeparator)
		{
			mibeDexScriptChunk ret, extendedProperties;

			// BATCH SEPERATOR
			string strBatchSep = "";

			string strHeader = "";
			string strExistanceCheck = "";

			string strCreateLogin;

			try
			{
				ret = new mibeDexScriptChunk();
				if (batchSeparator != "") strBatchSep = mibeDexFormat.FormatBatchSep1LB(batchSeparator);
				if (objUser == null) return ret;

				strHeader = "";
				strExistanceCheck = "";
				// The existence check is only prepended to the DROP statement. The CREATE path
				// never uses it.
				if ((scriptType & (long)mibeDexScriptType.CheckExistence) != 0)
				{
					strExistanceCheck = "if exists (select * from dbo.sysusers where name = N'" + mibeDexFormat.FormatForOutputScript(objUser.Name) + "')" + mibeDexFormat.FormatLineBreak();
				}
				if ((scriptType & (long)mibeDexScriptType.ObjectHeader) != 0)
				{
					strHeader = mibeDexScriptSetting.ObjectHeader(objUser);
				}

				// drop, create
				if ((scriptType & (long)mibeDexScriptType.MEMBERS) != 0)
				{
					foreach (Role objRole in objUser.Roles)
					{
						ret += mibeDexScriptObject.Script(objUser, objRole, (long)mibeDexScriptType.DROP, batchSeparator);
					}
				}

				if ((scriptType & (long)mibeDexScriptType.DROP) != 0)
				{
					ret += strHeader;
					ret += strExistanceCheck;
					ret.AppendChunk("EXEC sp_revokedbaccess N'" + mibeDexFormat.FormatForOutputScript(objUser.Name) + "'", strBatchSep);
				}

				if ((scriptType & (long)mibeDexScriptType.CREATE) != 0)
				{
					if (!ret.IsBlank)
						ret += mibeDexFormat.FormatLineBreak();

					ret += strHeader;

					#region Login
					//* Login
					if (objUser.UserLogin != string.Empty)
					{
						strCreateLogin = string.Empty;
						if (objUser.UserLogin != string.Empty)
						{
							if (objUser.LoginType == UserLoginType.WindowsLogin)
							{
								// Windows logins are granted with sp_grantlogin on the bracketed
								// name. FormatTabs indents the EXEC under its IF.
								strCreateLogin = "IF NOT EXISTS (SELECT * FROM master.dbo.syslogins WHERE loginname='" +
									mibeDexFormat.FormatForOutputScript(objUser.UserLogin) + "')" + mibeDexFormat.FormatLineBreak() +
									mibeDexFormat.FormatTabs() + "EXEC sp_grantlogin [" + objUser.UserLogin + "]";
							}
							else
							{
								// Other logins are created with sp_addlogin, passing an empty
								// second argument.
								strCreateLogin = "IF NOT EXISTS (SELECT * FROM master.dbo.syslogins WHERE loginname='" +
									mibeDexFormat.FormatForOutputScript(objUser.UserLogin) + "')" + mibeDexFormat.FormatLineBreak() +
									mibeDexFormat.FormatTabs() + "EXEC sp_addlogin '" + mibeDexFormat.FormatForOutputScript(objUser.UserLogin) + "', ''";
							}

							ret.AppendChunk(strCreateLogin, strBatchSep);
						}
					}
					#endregion

					//* user
					if (objUser.UserLogin != string.Empty)
					{
						ret.AppendChunk("EXEC sp_grantdbaccess N'" + mibeDexFormat.FormatForOutputScript(objUser.UserLogin) + "', N'" + mibeDexFormat.FormatForOutputScript(objUser.Name) + "'", strBatchSep);
					}
					else
					{
						ret.AppendChunk("EXEC sp_grantdbaccess N'" + mibeDexFormat.FormatForOutputScript(objUser.Name) + "'", strBatchSep);
					}

					// Extended properties are collected in a separate chunk so the leading line
					// break is added only when at least one property produced text.
					extendedProperties = new mibeDexScriptChunk();

					if ((scriptType & (long)mibeDexScriptType.ExtProps) != 0)
					{
						if (objUser.ExtendedProperties != null)
						{
                            foreach (ExtendedProperty objExtProp in objUser.ExtendedProperties)
                            {
                                // Each property is scripted as CREATE with SQL2000 compatibility,
                                // whatever the outer flags, and with the raw batchSeparator.
                                extendedProperties += objExtProp.ScriptObject((long)mibeDexScriptType.CREATE, batchSeparator, SqlServerCompatibility.SQL2000);
                            }
                        }
						if (!extendedProperties.IsBlank)
						{
							ret += mibeDexFormat.FormatLineBreak();
							ret += extendedProperties;
						}
					}
				}

				// Role memberships are restored last, after the user exists in the database.
				if ((scriptType & (long)mibeDexScriptType.ROLES) != 0)
				{
					foreach (Role objRole in objUser.Roles)
					{
						ret += mibeDexScriptObject.Script(objUser, objRole, (long)mibeDexScriptType.CREATE, batchSeparator);
					}
				}

				return ret;
			}
			catch (SchemaDataException exc)
			{
				throw exc;
			}
			catch (System.Exception exc)
			{
				SchemaDataException schemaExc = new SchemaDataException("errScriptUser", exc);
				throw schemaExc;
			}
		}

		/// <summary>
		/// Uses the same flag order as the 2000 version but with DROP USER and CREATE USER or ALTER
		/// USER. Logins are never created on this path.
		/// </summary>
		private static mibeDexScriptChunk ScriptUsers_2005(
			User objUser,
			long scriptType,
			string batchSeparator,
			bool createStatement)
		{
			mibeDexScriptChunk ret, extendedProperties;

			// BATCH SEPERATOR
			string strBatchSep = "";

			string strHeader = "";
			string strExistanceCheck = "";

			try
			{
				ret = new mibeDexScriptChunk();
				if (batchSeparator != "") strBatchSep = mibeDexFormat.FormatBatchSep1LB(batchSeparator);
				if (objUser == null) return ret;

				strHeader = "";
				strExistanceCheck = "";
				// The existence check looks the user name up in sys.database_principals and guards
				// only the DROP USER statement.
				if ((scriptType & (long)mibeDexScriptType.CheckExistence) != 0)
				{
					strExistanceCheck = "if exists (select * from sys.database_principals where name = N'" + mibeDexFormat.FormatForOutputScript(objUser.Name) + "')" + mibeDexFormat.FormatLineBreak();
				}
				if ((scriptType & (long)mibeDexScriptType.ObjectHeader) != 0)
				{
					strHeader = mibeDexScriptSetting.ObjectHeader(objUser);
				}

				// drop, create
				if ((scriptType & (long)mibeDexScriptType.MEMBERS) != 0)
				{
					foreach (Role objRole in objUser.Roles)
					{
						ret += mibeDexScriptObject.Script(objUser, objRole, (long)mibeDexScriptType.DROP, batchSeparator);
					}
				}

				if ((scriptType & (long)mibeDexScriptType.DROP) != 0)
				{
					ret += strHeader;
					ret += strExistanceCheck;
					ret.AppendChunk("DROP USER [" + objUser.Name + "]", strBatchSep);
				}

				if ((scriptType & (long)mibeDexScriptType.CREATE) != 0)
				{
					if (!ret.IsBlank)
						ret += mibeDexFormat.FormatLineBreak();

					ret += strHeader;

					// The mapping clause depends on LoginType. Example: Name "u1", SqlServerLogin,
					// UserLogin "l1", DefaultSchema "s" gives "CREATE USER [u1] FOR LOGIN [l1]
					// WITH DEFAULT_SCHEMA=[s]". A login-type user with an empty UserLogin becomes
					// WITHOUT LOGIN.
					if (createStatement)
					{
						string mappingDesc = String.Empty;
						if ( objUser.LoginType == UserLoginType.WindowsGroup || objUser.LoginType == UserLoginType.WindowsLogin ||
							objUser.LoginType == UserLoginType.SqlServerLogin )
						{
							if ( objUser.UserLogin != String.Empty )
								mappingDesc = "FOR LOGIN [" + objUser.UserLogin + "]";
							else
								mappingDesc = "WITHOUT LOGIN";
						}
						else if (objUser.LoginType == UserLoginType.AsymmetricKey)
						{
							mappingDesc = "FOR ASYMMETRIC KEY [" + objUser.AsymmetricKeyName + "]";
						}
						else if (objUser.LoginType == UserLoginType.Certificate)
						{
							mappingDesc = "FOR CERTIFICATE [" + objUser.CertificateName + "]";
						}
						else
						{
							// Unlisted login types get no mapping clause, leaving "CREATE USER
							// [name] " with a trailing space.
							mappingDesc = "";
						}

						ret.AppendChunk("CREATE USER [" + objUser.Name + "] " + mappingDesc + ( objUser.DefaultSchema != String.Empty ? " WITH DEFAULT_SCHEMA=[" + objUser.DefaultSchema + "]" : ""), strBatchSep);
					}
					else
					{
						// In ALTER mode the only change scripted is the default schema. With an
						// empty DefaultSchema, nothing is written for the user itself.
						if (objUser.DefaultSchema != String.Empty)
							ret.AppendChunk("ALTER USER [" + objUser.Name + "] WITH DEFAULT_SCHEMA=[" + objUser.DefaultSchema + "]", strBatchSep);
					}

					extendedProperties = new mibeDexScriptChunk();

					if ((scriptType & (long)mibeDexScriptType.ExtProps) != 0)
					{
						if (objUser.ExtendedProperties != null)
						{
							foreach (ExtendedProperty objExtProp in objUser.ExtendedProperties)
							{
								// Properties are scripted as CREATE with SQL2005 compatibility on
								// this path.
								extendedProperties += objExtProp.ScriptObject((long)mibeDexScriptType.CREATE, batchSeparator, SqlServerCompatibility.SQL2005);
							}
						}
						if (!extendedProperties.IsBlank)
						{
							ret += mibeDexFormat.FormatLineBreak();
							ret += extendedProperties;
						}
					}
				}

				// Memberships are re-added through the shared member overload with the CREATE flag
				// only.
				if ((scriptType & (long)mibeDexScriptType.ROLES) != 0)
				{
					foreach (Role objRole in objUser.Roles)
					{
						ret += mibeDexScriptObject.Script(objUser, objRole, (long)mibeDexScriptType.CREATE, batchSeparator);
					}
				}

				return ret;
			}
			catch (SchemaDataException exc)
			{
				throw exc;
			}
			catch (System.Exception exc)
			{
				SchemaDataException schemaExc = new SchemaDataException("errScriptUser", exc);
				throw schemaExc;
			}
		}

		#endregion

		#region Script Extended Properties

		/// <summary>
		/// Creates a script for an ExtendedProperty object
		/// </summary>
		/// <param name="objExtProp"></param>
		/// <param name="scriptType">-</param>
		/// <param name="batchSeparator">-</param>
		/// <returns>-</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(
			ExtendedProperty objExtProp,
			long scriptOptions,
			string batchSeparator,
			mibeDexScriptType scriptType)
		{
			// Here scriptOptions is the DROP/CREATE bit mask. scriptType is a single value that is
			// passed through to the worker methods, where the 2000 worker uses it to choose
			// between add and update.
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (objExtProp == null) return ret;
			//get server version of the object provider
			SqlServerCompatibility compatibility = 
				(objExtProp.SqlServerVersion == SqlServerVersion.SQL2000) ? 
				SqlServerCompatibility.SQL2000 : ((objExtProp.SqlServerVersion == SqlServerVersion.SQL2005)?
					SqlServerCompatibility.SQL2005 : SqlServerCompatibility.SQL2008);
			
			return Script(objExtProp, scriptOptions, batchSeparator, scriptType, compatibility);
		}

		/// <summary>
		/// Creates a script for an ExtendedProperty object
		/// </summary>
		/// <param name="objExtProp"></param>
		/// <param name="scriptType">-</param>
		/// <param name="batchSeparator">-</param>
		/// <returns>-</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(
			ExtendedProperty objExtProp,
			long scriptOptions,
			string batchSeparator,
			mibeDexScriptType scriptType,
			SqlServerCompatibility compatibility)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
            if (objExtProp == null)
                return ret;
            //server version for the ddl object dependens on the 
			//server version for the provider not of the object
			if (objExtProp.SqlServerVersion == SqlServerVersion.SQL2000 || compatibility == SqlServerCompatibility.SQL2000)
			{
				return ScriptExtendedProperties_2000(objExtProp, scriptOptions, batchSeparator, scriptType);
			}
			else 
			{
				return ScriptExtendedProperties_2005(objExtProp, scriptOptions, batchSeparator, scriptType);
			}
		}

		#endregion

		/// <summary>
		/// Builds sp_dropextendedproperty and/or sp_addextendedproperty or
		/// sp_updateextendedproperty calls. The positional arguments are name, then value (add and
		/// update only), then level-0, level-1 and level-2 type/name pairs.
		/// </summary>
		private static mibeDexScriptChunk ScriptExtendedProperties_2000(
			ExtendedProperty objExtProp,
			long scriptOptions,
			string batchSeparator,
			mibeDexScriptType scriptType)
		{
			// EXECSTR
			string strLevel0Type = ""; // User
			string strLevel1Type = "";
			string strLevel2Type = "";
			string strLevel0Name = ""; // Name
			string strLevel1Name = "";
			string strLevel2Name = "";
			string strExtPropName = "";
			string strValue = "";
			string strUDDTExecAs = "";
			string strUDDTResetAs = "";
			string strFormattedExecStr = "";

			// BATCH SEPARATOR
			string strBatchSep = "";

			mibeDexScriptChunk ret;
			try
			{
				ret = new mibeDexScriptChunk();
				if (batchSeparator != "") strBatchSep = mibeDexFormat.FormatBatchSep1LB(batchSeparator);
				if (objExtProp == null) return ret;

				// EXECSTR
				strExtPropName = "N'" + mibeDexFormat.FormatForOutputScript(objExtProp.Name) + "'";
				// The helper returns the value literal and, through the out parameter, text that
				// is placed directly before the EXEC in the add and update statements.
				strValue = ExtendedPropertyFormatHelper.ToString(objExtProp.PropertyValue, out strFormattedExecStr);
				// User
				if (objExtProp.Level0Type == string.Empty)
				{
					strLevel0Type = "NULL";
				}
				else if (objExtProp.Level0Type == "SCHEMA")
				{
					strLevel0Type = "'USER'";
				}
				else
				{
					strLevel0Type = "'" + mibeDexFormat.FormatForOutputScript(objExtProp.Level0Type) + "'";
				}

				if (objExtProp.Level1Type == string.Empty)
				{
					strLevel1Type = "NULL";
				}
				else
				{
					strLevel1Type = "'" + mibeDexFormat.FormatForOutputScript(objExtProp.Level1Type) + "'";
				}
				if (objExtProp.Level2Type == string.Empty)
				{
					strLevel2Type = "NULL";
				}
				else
				{
					strLevel2Type = "'" + mibeDexFormat.FormatForOutputScript(objExtProp.Level2Type) + "'";
				}
				// Name
				if (objExtProp.Level0Name == string.Empty)
				{
					strLevel0Name = "NULL";
				}
				else
				{
					strLevel0Name = "N'" + mibeDexFormat.FormatForOutputScript(objExtProp.Level0Name) + "'";
				}

				if (objExtProp.Level1Name == string.Empty)
				{
					strLevel1Name = "NULL";
				}
				else
				{
					strLevel1Name = "N'" + mibeDexFormat.FormatForOutputScript(objExtProp.Level1Name) + "'";
				}
				if (objExtProp.Level2Name == string.Empty)
				{
					strLevel2Name = "NULL";
				}
				else
				{
					strLevel2Name = "N'" + mibeDexFormat.FormatForOutputScript(objExtProp.Level2Name) + "'";
				}

				// FINAL
				if (objExtProp.Parent.SqlObjectType == ObjectType.Column
					&& objExtProp.UDDTOwner != "dbo" && objExtProp.UDDTOwner != string.Empty)
				{
					strUDDTExecAs = "SETUSER '" + mibeDexFormat.FormatForOutputScript(objExtProp.UDDTOwner) + "'";
					strUDDTResetAs = "SETUSER ";
				}

				if ((scriptOptions & (long)mibeDexScriptType.DROP) != 0)
				{
					// The drop is followed by a line break but no batch separator. A separator is
					// inserted only when a CREATE follows.
					ret.AppendChunk("EXEC sp_dropextendedproperty " + strExtPropName + ", " + strLevel0Type + ", " + strLevel0Name + ", " + strLevel1Type + ", " + strLevel1Name + ", " + strLevel2Type + ", " + strLevel2Name + mibeDexFormat.FormatLineBreak(), "");
				}

				if ((scriptOptions & (long)mibeDexScriptType.CREATE) != 0)
				{
					if (!ret.IsBlank)
					{
						// Appending an empty statement with the separator plus a line break closes
						// the drop batch before the add. Example: DROP|CREATE gives the drop, the
						// formatted separator, then the add.
						ret.AppendChunk("", strBatchSep + mibeDexFormat.FormatLineBreak());
					}
					if (strUDDTExecAs != "")
					{
						ret.AppendChunk(strUDDTExecAs, strBatchSep);
					}
					// None selects sp_addextendedproperty. Any other scriptType value scripts
					// sp_updateextendedproperty with the same arguments.
					if (scriptType == mibeDexScriptType.None)
					{
						ret.AppendChunk(strFormattedExecStr + "EXEC sp_addextendedproperty " + strExtPropName + ", " + strValue + ", " + strLevel0Type + ", " + strLevel0Name + ", " + strLevel1Type + ", " + strLevel1Name + ", " + strLevel2Type + ", " + strLevel2Name, strBatchSep);
					}
					else
					{
						ret.AppendChunk(strFormattedExecStr + "EXEC sp_updateextendedproperty " + strExtPropName + ", " + strValue + ", " + strLevel0Type + ", " + strLevel0Name + ", " + strLevel1Type + ", " + strLevel1Name + ", " + strLevel2Type + ", " + strLevel2Name, strBatchSep);
					}
					if (strUDDTResetAs != "")
					{
						// The reset is added with += rather than AppendChunk, so no batch
						// separator follows it.
						ret += strUDDTResetAs;
					}
				}

				return ret;
			}
			catch (System.Exception exc)
			{
				// Every failure here, including a SchemaDataException from the format helper, is
				// wrapped under the errScriptExtProp key.
				SchemaDataException schemaExc = new SchemaDataException("errScriptExtProp", exc);
				throw schemaExc;
			}
		}
	}
}
