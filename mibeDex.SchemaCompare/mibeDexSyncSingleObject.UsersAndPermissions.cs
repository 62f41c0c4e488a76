/*
 * Turns the compare results for database users, role memberships, permissions and extended
 * properties into drop and create scripts, plus log and warning text, for both databases of a
 * pair. Every method reads two bit sets. SyncAction1 drives the Script*1, Log*1 and Warning*1
 * fields, built with Batch1 and the left compatibility; SyncAction2 drives the *2 fields with
 * Batch2 and the right compatibility. A drop script on one side is generated from that side's own
 * entity, while an add script normally comes from the opposite side's entity, so each side is made
 * to match the other. Each method returns a fresh result with nothing set when neither bit set
 * asks for work, and turns any failure that is not already a SchemaDataException into one keyed
 * "errSCSyncObject".
 */
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using SqlObjectType = mibeDex.telneLio.ObjectType;

namespace mibeDex.SchemaCompare
{
	internal sealed partial class mibeDexSyncSingleObject
	{
		// The action bits of users, role members, permissions and extended properties.
		private const int SA_NO_ACTION = (int)mibeDexSynchronizeAction.Nothing, SA_IGNORED_OBJECT = (int)mibeDexSynchronizeAction.NoActionNonComparable,
			SA_DROP_OBJECT = (int)mibeDexSynchronizeAction.SyncDrop, SA_ADD_OBJECT = (int)mibeDexSynchronizeAction.SyncAdd,
			SA_INVALIDATED_OBJECT = (int)mibeDexSynchronizeAction.SyncAlter, SA_DELETED_DEPENDENT_OBJECT = (int)mibeDexSynchronizeAction.DependencyDrop,
			SA_BECOMING_OBJECT = (int)mibeDexSynchronizeAction.DependencyAdd;

		#region Database Syncing Methods
		
        #region Sync User
		
		/// <summary>
		/// Scripts user drops, creates and default-schema changes for both sides and collects
		/// warnings about logins. On each side the drop test runs before the add test, so an alter
		/// (SA_INVALIDATED_OBJECT) yields both a drop of the current user and a create from the
		/// other side's definition. The extra bits 64 and 262144 are only looked at when neither
		/// the add bit nor the alter bit is set.
		/// </summary>
		internal static mibeDexSyncResult
				SyncUser(
						UserPair userPair,
						long Options,
						string Batch1,
						string Batch2,
						string sObjErrorDrop1,
						string sObjErrorAdd1,
						string sObjErrorAlter1,
						string sObjErrorDrop2,
						string sObjErrorAdd2,
						string sObjErrorAlter2,
						SqlServerCompatibility leftCompatibility,
						SqlServerCompatibility rightCompatibility
					)
		{
			// Script fields are assigned once per branch, while Log and Warning fields are
			// concatenated onto, so several branches firing on one side add up to several log
			// lines.
			mibeDexSyncResult _iwSQLSyncResult = new mibeDexSyncResult();
			// The initial 8 only stands until the parent database of each present entity supplies
			// its SqlServerMajorVersion. major2 is read only in the side 1 add branch and major1
			// only in the side 2 add branch, and both of those branches dereference that same
			// entity.
			int major1 = 8, major2 = 8;
			
			try
			{
				// return if operation is neither add nor delete
				if(userPair.SyncAction1 == SA_NO_ACTION
						||
					userPair.SyncAction1 == SA_IGNORED_OBJECT)
				{
					// These are equality tests, not bit tests: the early exit happens only when
					// both action values are exactly Nothing or NonComparable. For example,
					// SyncAction1 = Nothing with SyncAction2 = SyncDrop goes on to script the
					// right-side drop.
					if(userPair.SyncAction2 == SA_NO_ACTION
							||
						userPair.SyncAction2 == SA_IGNORED_OBJECT)
					{
						return _iwSQLSyncResult;
					}
				}

				if (userPair.LeftEntity != null)
				{
					// The entity's Parent is cast to Database to read the server major version; a
					// parent of another type throws InvalidCastException, which the general catch
					// below wraps.
					major1 = ((Database)userPair.LeftEntity.Parent).SqlServerMajorVersion;
				}
				if (userPair.RightEntity != null)
				{
					major2 = ((Database)userPair.RightEntity.Parent).SqlServerMajorVersion;
				}

				// 1. case, left db has user missing in the right db
				if ((userPair.SyncAction1 & SA_DROP_OBJECT) != 0
						|| (userPair.SyncAction1 & SA_INVALIDATED_OBJECT) != 0
						|| (userPair.SyncAction1 & SA_DELETED_DEPENDENT_OBJECT) != 0)
				{
					// Side 1 drop runs for a plain drop, an alter and a dependency drop alike. It
					// always scripts the left user from its own definition with Batch1 and the
					// left compatibility.
					_iwSQLSyncResult.ScriptDrop1 =
									mibeDexScriptObject.Script(userPair.LeftEntity,
											(long)mibeDexScriptType.Drop,
											Batch1,
											leftCompatibility,
											true
										);
					
					// The "%s" placeholder of the log template gets the formatted user name, then
					// one line break keeps each entry on its own line. The userDrop warning that
					// follows assigns Warning1 outright; it is the first writer of that field, and
					// the add branch appends after it.
					_iwSQLSyncResult.LogDrop1 =
									_iwSQLSyncResult.LogDrop1+
									mibeDexSyncScriptLogConst.sLogDropUser
										.Replace("%s",mibeDexFormat.Name(userPair.LeftEntity))+
									mibeDexFormat.FormatLineBreak(1);

					// add warning (will be ignore in upper level
					_iwSQLSyncResult.Warning1 = string
							.Format(mibeDexSchemaCompareWarnings.GetMessage("userDrop"),
										userPair.LeftEntity.Name)
							+ mibeDexFormat.FormatLineBreak(1);
				}
				// 1. case, rigth db has user missing in the left db
				if ((userPair.SyncAction1 & SA_ADD_OBJECT) != 0
						|| (userPair.SyncAction1 & SA_INVALIDATED_OBJECT) != 0)
				{
					// Side 1 add or alter creates the user on the left from the right side's
					// definition, so for an alter this follows the drop above and rebuilds the
					// user to match the right database.
					_iwSQLSyncResult.ScriptAdd1 =
									mibeDexScriptObject.Script(
											userPair.RightEntity,
											(long)mibeDexScriptType.Create,
											Batch1,
											leftCompatibility,
											true
										);
					
					// After this log line, a warning may be appended to Warning1, but only when
					// the right side is Sql2000-compatible or its server major version is 8.
					// "userNoLogin" is added when the right user's UserLogin is empty, and
					// "userCreateLogin", with login and user names, when its LoginType is NewLogin
					// and the login is not empty. Because one test needs an empty login and the
					// other a non-empty one, at most one of the two is added per call.
					_iwSQLSyncResult.LogAdd1 =
									_iwSQLSyncResult.LogAdd1+
									mibeDexSyncScriptLogConst.sLogAddUser
										.Replace("%s",mibeDexFormat.Name(userPair.RightEntity))+
									mibeDexFormat.FormatLineBreak(1);

					// test if the user to be added have login
					if (userPair.RightEntity.UserLogin == string.Empty)
					{
						// if target database is flushable by user then target server is 2000, warn the user about login name
						if (rightCompatibility == SqlServerCompatibility.Sql2000 || major2 == 8)
							_iwSQLSyncResult.Warning1 = _iwSQLSyncResult.Warning1 + 
								string.Format(mibeDexSchemaCompareWarnings.GetMessage("userNoLogin"),
								userPair.RightEntity.Name)
									+ mibeDexFormat.FormatLineBreak(1);
					}
					
					// warn if login is to be created
					if ((userPair.RightEntity.LoginType == UserLoginType.NewLogin
						&& userPair.RightEntity.UserLogin != string.Empty)
							&& (rightCompatibility == SqlServerCompatibility.Sql2000 || major2 == 8))
					{
						_iwSQLSyncResult.Warning1 = _iwSQLSyncResult.Warning1 + 
							string.Format(mibeDexSchemaCompareWarnings.GetMessage("userCreateLogin"),userPair.RightEntity.UserLogin,
							userPair.RightEntity.Name)
							+ mibeDexFormat.FormatLineBreak(1);
					}
				}
				else if((userPair.SyncAction1 & 64) != 0)
				{
					// Reached only when neither the add bit nor the alter bit is set but bit 64
					// is. The left user is then scripted as a create from its own left definition,
					// with no login warnings.
					_iwSQLSyncResult.ScriptAdd1 =
									mibeDexScriptObject.Script(
											userPair.LeftEntity,
											(long)mibeDexScriptType.Create,
											Batch1,
											leftCompatibility,
											true
										);

					_iwSQLSyncResult.LogAdd1 =
									_iwSQLSyncResult.LogAdd1+
									mibeDexSyncScriptLogConst.sLogAddUser
										.Replace("%s",mibeDexFormat.Name(userPair.LeftEntity))+
									mibeDexFormat.FormatLineBreak(1);
				}
				else if((userPair.SyncAction1 & 262144) != 0
						&& leftCompatibility != SqlServerCompatibility.Sql2000)
				{
					// Reached only when the add, alter and 64 bits are all clear, bit 262144 is
					// set and the left side is not Sql2000-compatible. The right user's definition
					// is scripted for the left side with false instead of true as the last
					// argument, and logged as a default schema change.
					_iwSQLSyncResult.ScriptAdd1 = mibeDexScriptObject.Script(
											userPair.RightEntity,
											(long)mibeDexScriptType.Create,
											Batch1,
											leftCompatibility,
											false
											);

					// The log names the left user, fills %old_sch% with the left default schema
					// and fills %new_sch% with the right one. For example, a left schema of "dbo"
					// and a right schema of "sales" read as a change from dbo to sales.
					_iwSQLSyncResult.LogAdd1 = _iwSQLSyncResult.LogAdd1 +
						mibeDexSyncScriptLogConst.sLogAlterUserSchema
							.Replace("%s", mibeDexFormat.Name(userPair.LeftEntity))
							.Replace("%old_sch%", userPair.LeftEntity.DefaultSchema)
							.Replace("%new_sch%", userPair.RightEntity.DefaultSchema) +
						mibeDexFormat.FormatLineBreak(1);
				}
                
                // same as 1. but for RightEntity
				if ((userPair.SyncAction2 & SA_DROP_OBJECT) != 0
						|| (userPair.SyncAction2 & SA_INVALIDATED_OBJECT) != 0
                        || (userPair.SyncAction2 & SA_DELETED_DEPENDENT_OBJECT) != 0)
				{
					// issue drop command
					_iwSQLSyncResult.ScriptDrop2 =
									mibeDexScriptObject.Script(
										userPair.RightEntity,
											(long)mibeDexScriptType.Drop,
											Batch2,
											rightCompatibility,
											true
										);
					
					// Mirror of the side 1 drop: the right user is dropped on the right with
					// Batch2 and the right compatibility, and Warning2 is then set outright to the
					// userDrop warning.
					_iwSQLSyncResult.LogDrop2 =
									_iwSQLSyncResult.LogDrop2+
									mibeDexSyncScriptLogConst.sLogDropUser
										.Replace("%s",mibeDexFormat.Name(userPair.RightEntity))+
									mibeDexFormat.FormatLineBreak(1);

					// add warning (will be ignore in upper level
					_iwSQLSyncResult.Warning2 = string
							.Format(mibeDexSchemaCompareWarnings.GetMessage("userDrop"),
										userPair.RightEntity.Name)
							+ mibeDexFormat.FormatLineBreak(1);
				}
				// 1. case, rigth db has user missing in the left db
				if ((userPair.SyncAction2 & SA_ADD_OBJECT) != 0
						|| (userPair.SyncAction2 & SA_INVALIDATED_OBJECT) != 0)
				{
					// Side 2 add or alter creates the user on the right from the left side's
					// definition.
					_iwSQLSyncResult.ScriptAdd2 =
									mibeDexScriptObject.Script(
											userPair.LeftEntity,
											(long)mibeDexScriptType.Create,
											Batch2,
											rightCompatibility,
											true
										);
					
					// The login warnings appended to Warning2 after this line test the left user's
					// login together with the left compatibility or major1, mirroring side 1.
					_iwSQLSyncResult.LogAdd2 =
									_iwSQLSyncResult.LogAdd2+
									mibeDexSyncScriptLogConst.sLogAddUser
										.Replace("%s",mibeDexFormat.Name(userPair.LeftEntity))+
									mibeDexFormat.FormatLineBreak(1);

					// test if the user to be added have login
					if (userPair.LeftEntity.UserLogin == string.Empty)
					{
						// if target database is flushable by user then target server is 2000, warn the user about login name
						if (leftCompatibility == SqlServerCompatibility.Sql2000 || major1 == 8)
							_iwSQLSyncResult.Warning2 = _iwSQLSyncResult.Warning2 + 
								string.Format(mibeDexSchemaCompareWarnings.GetMessage("userNoLogin"),
								userPair.LeftEntity.Name)
									+ mibeDexFormat.FormatLineBreak(1);
					}
					
					// warn if login is to be created
					if ((userPair.LeftEntity.LoginType == UserLoginType.NewLogin
						&& userPair.LeftEntity.UserLogin != string.Empty)
							&& (leftCompatibility == SqlServerCompatibility.Sql2000 || major1 == 8))
					{
						_iwSQLSyncResult.Warning2 = _iwSQLSyncResult.Warning2 + 
							string.Format(mibeDexSchemaCompareWarnings.GetMessage("userCreateLogin"),userPair.LeftEntity.UserLogin,
							userPair.LeftEntity.Name)
							+ mibeDexFormat.FormatLineBreak(1);
					}
				}
				else if((userPair.SyncAction2 & 64) != 0)
				{
					// Bit 64 on side 2, with add and alter clear, re-creates the right user from
					// its own definition.
					_iwSQLSyncResult.ScriptAdd2 =
									mibeDexScriptObject.Script(
											userPair.RightEntity,
											(long)mibeDexScriptType.Create,
											Batch2,
											rightCompatibility,
											true
										);

					_iwSQLSyncResult.LogAdd2 =
									_iwSQLSyncResult.LogAdd2 +
									mibeDexSyncScriptLogConst.sLogAddUser
										.Replace("%s",mibeDexFormat.Name(userPair.RightEntity))+
									mibeDexFormat.FormatLineBreak(1);
				}
				else if((userPair.SyncAction2 & 262144) != 0
						&& rightCompatibility != SqlServerCompatibility.Sql2000)
				{
					// Bit 262144 on side 2 applies only when add, alter and 64 are clear and the
					// right side is not Sql2000-compatible. The left definition is then scripted
					// for the right side.
					_iwSQLSyncResult.ScriptAdd2 =
									mibeDexScriptObject.Script(
											userPair.LeftEntity,
											(long)mibeDexScriptType.Create,
											Batch2,
											rightCompatibility,
											false
										);

					// Here the old schema is the right user's and the new one the left user's, the
					// reverse of the side 1 log.
					_iwSQLSyncResult.LogAdd2 =
						_iwSQLSyncResult.LogAdd2 +
						mibeDexSyncScriptLogConst.sLogAlterUserSchema
							.Replace("%s", mibeDexFormat.Name(userPair.RightEntity))
							.Replace("%old_sch%", userPair.RightEntity.DefaultSchema)
							.Replace("%new_sch%", userPair.LeftEntity.DefaultSchema) +
						mibeDexFormat.FormatLineBreak(1);
				}

				return _iwSQLSyncResult;

			}
			catch(SchemaDataException iSDE)
			{
				// A SchemaDataException raised inside passes out as is, so the general catch does
				// not wrap it a second time.
				throw iSDE;
			}
			catch(Exception iExc)
			{
				// Any other exception, such as a failed cast or a null entity dereference, becomes
				// a SchemaDataException with the "errSCSyncObject" key and the original as its
				// inner exception.
				SchemaDataException _iwSDE = new SchemaDataException("errSCSyncObject", iExc);
				throw _iwSDE;
			}
		}
		#endregion
		
		
		#region SyncRoleObject
		/// <summary>
		/// Scripts adding a member (user or role) to a role, and removing one from it, on both
		/// sides, using the member pair in entityPair and the owning role pair in ParentPairObject.
		/// Unlike SyncUser, it takes no compatibility, and only the drop and alter bits trigger a
		/// drop; the dependency-drop bit is not tested. An alter again produces a drop followed by
		/// an add.
		/// </summary>
		internal static mibeDexSyncResult
				SyncRoleMember(
						EntityPair entityPair,
						RolePair  ParentPairObject,
						string Batch1,
						string Batch2
					)
		{
			mibeDexSyncResult _iwSQLSyncResult = new mibeDexSyncResult();

			
			try
			{
				// return if operation is neither add nor delete
				if(entityPair.SyncAction1 == SA_NO_ACTION
						||
					entityPair.SyncAction1 == SA_IGNORED_OBJECT)
				{
					if(entityPair.SyncAction2 == SA_NO_ACTION
							||
						entityPair.SyncAction2 == SA_IGNORED_OBJECT)
					{
						return _iwSQLSyncResult;
					}
				}

				// Declared unassigned and reused by the side 1 drop and the side 2 add, each of
				// which assigns both before use, which satisfies definite assignment.
				Entity LeftEntity;
				Role LeftParent;

				// 1. case, left db has user missing in the right db
				if ((entityPair.SyncAction1 & SA_DROP_OBJECT) != 0
						||
					(entityPair.SyncAction1 & SA_INVALIDATED_OBJECT) != 0
					)
				{	
					// The member and its role come from the same left side, so the drop script
					// removes the left member from the left role.
					LeftEntity = entityPair.LeftEntity;
					LeftParent = ParentPairObject.LeftEntity;
					_iwSQLSyncResult.ScriptDrop1 =
									mibeDexScriptObject.Script(
											LeftEntity,
											LeftParent,
											(long)mibeDexScriptType.Drop,
											Batch1
										);
					// The log template depends on the member kind: PERM_ROLE_MEMBER takes the
					// user-from-role wording and any other type the role-from-role wording. "%s"
					// gets the member name and "%r" the role name.
					if(LeftEntity.SqlObjectType ==
							(SqlObjectType.PERM_ROLE_MEMBER))
					{
						_iwSQLSyncResult.LogDrop1 =
											_iwSQLSyncResult.LogDrop1+
											mibeDexSyncScriptLogConst.sLogDropUserFromRole
												.Replace("%s",LeftEntity.Name)
												.Replace("%r",LeftParent.Name)+
											mibeDexFormat.FormatLineBreak(1);
					}
					else
					{
						_iwSQLSyncResult.LogDrop1 =
											_iwSQLSyncResult.LogDrop1+
											mibeDexSyncScriptLogConst.sLogDropRoleFromRole
												.Replace("%s",LeftEntity.Name)
												.Replace("%r",LeftParent.Name)+
											mibeDexFormat.FormatLineBreak(1);
					}
				}
				// 1. case, rigth db has user missing in the left db
				// in that side add all users of left db
				if ((entityPair.SyncAction1 & SA_ADD_OBJECT) != 0
							||
						(entityPair.SyncAction1 & SA_INVALIDATED_OBJECT) != 0)
				{
					Entity RightEntity;
					Role RightParent;
					
					RightEntity = entityPair.RightEntity;
					RightParent = ParentPairObject.RightEntity;
					// Side 1 add scripts the right member and right role with Batch1, so the
					// membership found on the right is created on the left.
					_iwSQLSyncResult.ScriptAdd1 =
									mibeDexScriptObject.Script(
											RightEntity,
											RightParent,
											(long)mibeDexScriptType.Create,
											Batch1
										);
					// Same member-kind choice as the drop log, here with the add templates.
					if(RightEntity.SqlObjectType ==
							(SqlObjectType.PERM_ROLE_MEMBER))
					{
						_iwSQLSyncResult.LogAdd1 =
											_iwSQLSyncResult.LogAdd1+
											mibeDexSyncScriptLogConst.sLogAddUserToRole
												.Replace("%s",RightEntity.Name)
												.Replace("%r",RightParent.Name)+
											mibeDexFormat.FormatLineBreak(1);
					}
					else
					{
						_iwSQLSyncResult.LogAdd1 =
											_iwSQLSyncResult.LogAdd1+
											mibeDexSyncScriptLogConst.sLogAddRoleToRole
												.Replace("%s",RightEntity.Name)
												.Replace("%r",RightParent.Name)+
											mibeDexFormat.FormatLineBreak(1);
					}
				}

				// same as 1. but for RightEntity
				if ((entityPair.SyncAction2 & SA_DROP_OBJECT) != 0
						||
					(entityPair.SyncAction2 & SA_INVALIDATED_OBJECT) != 0)
				{
					Entity RightEntity;
					Role RightParent;

					// Side 2 drop uses the right member and the right role with Batch2.
					RightEntity = entityPair.RightEntity;
					RightParent = ParentPairObject.RightEntity;
					
					// issue drop command
					_iwSQLSyncResult.ScriptDrop2 =
									mibeDexScriptObject.Script(
											RightEntity,
											RightParent,
											(long)mibeDexScriptType.Drop,
											Batch2
										);
					if(RightEntity.SqlObjectType ==
							(SqlObjectType.PERM_ROLE_MEMBER))
					{
						_iwSQLSyncResult.LogDrop2 =
											_iwSQLSyncResult.LogDrop2+
											mibeDexSyncScriptLogConst.sLogDropUserFromRole
												.Replace("%s",RightEntity.Name)
												.Replace("%r",RightParent.Name)+
											mibeDexFormat.FormatLineBreak(1);
					}
					else
					{
						_iwSQLSyncResult.LogDrop2 =
											_iwSQLSyncResult.LogDrop2+
											mibeDexSyncScriptLogConst.sLogDropRoleFromRole
												.Replace("%s",RightEntity.Name)
												.Replace("%r",RightParent.Name)+
											mibeDexFormat.FormatLineBreak(1);
					}
				}
				if ((entityPair.SyncAction2 & SA_ADD_OBJECT) != 0
							||
						(entityPair.SyncAction2 & SA_INVALIDATED_OBJECT) != 0)
				{
					LeftEntity = entityPair.LeftEntity;
					LeftParent = ParentPairObject.LeftEntity;
					
					// Side 2 add scripts the left membership with Batch2 so the right database
					// gains it.
					_iwSQLSyncResult.ScriptAdd2 =
									mibeDexScriptObject.Script(
											LeftEntity,
											LeftParent,
											(long)mibeDexScriptType.Create,
											Batch2
										);
					
					if(LeftEntity.SqlObjectType ==
							(SqlObjectType.PERM_ROLE_MEMBER))
					{
						_iwSQLSyncResult.LogAdd2 =
											_iwSQLSyncResult.LogAdd2+
											mibeDexSyncScriptLogConst.sLogAddUserToRole
												.Replace("%s",LeftEntity.Name)
												.Replace("%r",LeftParent.Name)+
											mibeDexFormat.FormatLineBreak(1);
					}
					else
					{
						_iwSQLSyncResult.LogAdd2 =
											_iwSQLSyncResult.LogAdd2+
											mibeDexSyncScriptLogConst.sLogAddRoleToRole
												.Replace("%s",LeftEntity.Name)
												.Replace("%r",LeftParent.Name)+
											mibeDexFormat.FormatLineBreak(1);
					}
				}
	
				return _iwSQLSyncResult;
			}
			catch(SchemaDataException iSDE)
			{
				throw iSDE;
			}
			catch(Exception iExc)
			{
				SchemaDataException _iwSDE = new SchemaDataException("errSCSyncObject", iExc);
				throw _iwSDE;
			}
		}
		#endregion

		#region SyncPermission
		/// <summary>
		/// Scripts revoke and grant statements for one permission on each side. Each branch casts
		/// the chosen entity to Permission and does nothing at all when
		/// PermissionHelper.IsScriptable rejects it. Only the drop bit produces a drop script, so
		/// an alter produces just an add from the other side. The dependency-add bit produces an
		/// add of the side's own permission, and only when add and alter are both clear.
		/// </summary>
		internal static mibeDexSyncResult
				SyncPermission(
						EntityPair entityPair,
						long Options,
						string Batch1,
						string Batch2,
						string sObjErrorDrop1,
						string sObjErrorAdd1,
						string sObjErrorAlter1,
						string sObjErrorDrop2,
						string sObjErrorAdd2,
						string sObjErrorAlter2,
						SqlServerCompatibility leftCompatibility,
						SqlServerCompatibility rightCompatibility
					)
		{
			mibeDexSyncResult _iwSQLSyncResult = new mibeDexSyncResult();

			try
			{
				// return if operation is neither add nor delete
				if(entityPair.SyncAction1 == SA_NO_ACTION
						||
					entityPair.SyncAction1 == SA_IGNORED_OBJECT)
				{
					if(entityPair.SyncAction2 == SA_NO_ACTION
							||
						entityPair.SyncAction2 == SA_IGNORED_OBJECT)
					{
						return _iwSQLSyncResult;
					}
				}

				Permission thePermission;
				string ObjName;
				// Script-kind codes handed to ScriptObject: DROP for the two drop branches and ADD
				// for every add branch.
				long DROP = 134217729L;
				long ADD  = 134217730L;
				// Reassigned in every branch before use; the names come from the permission's
				// ActionType and ProtectType through PermissionHelper.
				string protectAction = "";
				string objectAction = "";

				// 1. case, left db has permission missing in the right db
				if ((entityPair.SyncAction1 & SA_DROP_OBJECT) != 0)
				{	
					// Side 1 drop scripts the left permission with DROP for the left side.
					thePermission = (Permission)entityPair.LeftEntity;
					if(PermissionHelper.IsScriptable(thePermission))
					{
						objectAction = PermissionHelper.GetActionName(thePermission.ActionType);
						protectAction = PermissionHelper.GetProtectName(thePermission.ProtectType);

						_iwSQLSyncResult.ScriptDrop1 =
								entityPair.LeftEntity.ScriptObject(DROP,Batch1,leftCompatibility);

						// Statement permissions log only the action name; object permissions also
						// log the granted object and the grantee.
						if(thePermission.IsStatementPermission)
						{
							_iwSQLSyncResult.LogDrop1 =
										_iwSQLSyncResult.LogDrop1+
										mibeDexSyncScriptLogConst.sLogRevokeStmtPerm
											.Replace("%s",objectAction)+
										mibeDexFormat.FormatLineBreak(1);
						}
						else
						{
							// The object name gets ".column" appended only when the granted object
							// has a column. For example, FullName "dbo.Orders" with Column "Price"
							// gives "dbo.Orders.Price", while an empty Column leaves "dbo.Orders".
							ObjName = thePermission.GrantedObject.FullName +
										(thePermission.GrantedObject.Column != "" ? ("."+thePermission.GrantedObject.Column) : "");
							_iwSQLSyncResult.LogDrop1 =
										_iwSQLSyncResult.LogDrop1+
										mibeDexSyncScriptLogConst.sLogRevokeObjPerm
											.Replace("%a",objectAction)
											.Replace("%o",ObjName)
											.Replace("%s",thePermission.Grantee.Name)+
										mibeDexFormat.FormatLineBreak(1);
						}
					}
				}
				if ((entityPair.SyncAction1 & SA_ADD_OBJECT) != 0
						||
					(entityPair.SyncAction1 & SA_INVALIDATED_OBJECT) != 0
				)
				{	
					// Side 1 add or alter grants the right permission on the left.
					thePermission = (Permission)entityPair.RightEntity;
					if(PermissionHelper.IsScriptable(thePermission))
					{
						objectAction = PermissionHelper.GetActionName(thePermission.ActionType);
						protectAction = PermissionHelper.GetProtectName(thePermission.ProtectType);

						_iwSQLSyncResult.ScriptAdd1 =
									entityPair.RightEntity.ScriptObject(ADD,Batch1,leftCompatibility);

						if(thePermission.IsStatementPermission)
						{
							// Grant logs also fill "%p" with the protect name, which the revoke
							// logs do not take.
							_iwSQLSyncResult.LogAdd1 =
											_iwSQLSyncResult.LogAdd1+
											mibeDexSyncScriptLogConst.sLogGrantStmtPerm
												.Replace("%p",protectAction)
												.Replace("%s",objectAction)+
											mibeDexFormat.FormatLineBreak(1);
						}
						else
						{
							ObjName = thePermission.GrantedObject.FullName +
								(thePermission.GrantedObject.Column != "" ? ("."+thePermission.GrantedObject.Column) : "");
							_iwSQLSyncResult.LogAdd1 =
											_iwSQLSyncResult.LogAdd1+
											mibeDexSyncScriptLogConst.sLogGrantObjPerm
												.Replace("%p",protectAction)
												.Replace("%a",objectAction)
												.Replace("%o",ObjName)
												.Replace("%s",thePermission.Grantee.Name)+
											mibeDexFormat.FormatLineBreak(1);
						}
					}
				}
				else if((entityPair.SyncAction1 & SA_BECOMING_OBJECT) != 0)
				{
					// Dependency-add on side 1, with add and alter clear, re-scripts the left
					// permission with ADD from its own definition.
					thePermission = (Permission)entityPair.LeftEntity;
					if(PermissionHelper.IsScriptable(thePermission))
					{
						objectAction = PermissionHelper.GetActionName(thePermission.ActionType);
						protectAction = PermissionHelper.GetProtectName(thePermission.ProtectType);

						_iwSQLSyncResult.ScriptAdd1 =
									entityPair.LeftEntity.ScriptObject(ADD,Batch1,leftCompatibility);

						if(thePermission.IsStatementPermission)
						{
							_iwSQLSyncResult.LogAdd1 =
											_iwSQLSyncResult.LogAdd1+
											mibeDexSyncScriptLogConst.sLogGrantStmtPerm
												.Replace("%p",protectAction)
												.Replace("%s",objectAction)+
											mibeDexFormat.FormatLineBreak(1);
						}
						else
						{
							ObjName = thePermission.GrantedObject.FullName +
								(thePermission.GrantedObject.Column != "" ? ("."+thePermission.GrantedObject.Column) : "");
							_iwSQLSyncResult.LogAdd1 =
											_iwSQLSyncResult.LogAdd1+
											mibeDexSyncScriptLogConst.sLogGrantObjPerm
												.Replace("%p",protectAction)
												.Replace("%a",objectAction)
												.Replace("%o",ObjName)
												.Replace("%s",thePermission.Grantee.Name)+
											mibeDexFormat.FormatLineBreak(1);
						}
					}
				}

				// same as 1. but for RightEntity
				if ((entityPair.SyncAction2 & SA_DROP_OBJECT) != 0)
				{
					// Side 2 drop scripts the right permission with DROP and Batch2.
					thePermission = (Permission)entityPair.RightEntity;
					if(PermissionHelper.IsScriptable(thePermission))
					{
						objectAction = PermissionHelper.GetActionName(thePermission.ActionType);
						protectAction = PermissionHelper.GetProtectName(thePermission.ProtectType);

						_iwSQLSyncResult.ScriptDrop2 =
									entityPair.RightEntity.ScriptObject(DROP,Batch2,rightCompatibility);
				
						if(thePermission.IsStatementPermission)
						{
							_iwSQLSyncResult.LogDrop2 =
											_iwSQLSyncResult.LogDrop2+
											mibeDexSyncScriptLogConst.sLogRevokeStmtPerm
												.Replace("%s",objectAction)+
											mibeDexFormat.FormatLineBreak(1);
						}
						else
						{
							ObjName = thePermission.GrantedObject.FullName +
								(thePermission.GrantedObject.Column != "" ? ("."+thePermission.GrantedObject.Column) : "");
							_iwSQLSyncResult.LogDrop2 =
											_iwSQLSyncResult.LogDrop2+
											mibeDexSyncScriptLogConst.sLogRevokeObjPerm
												.Replace("%a",objectAction)
												.Replace("%o",ObjName)
												.Replace("%s",thePermission.Grantee.Name)+
											mibeDexFormat.FormatLineBreak(1);
						}
					}
				}
				if ((entityPair.SyncAction2 & SA_ADD_OBJECT) != 0
							||
						(entityPair.SyncAction2 & SA_INVALIDATED_OBJECT) != 0
					)
				{
					// Side 2 add or alter grants the left permission on the right.
					thePermission = (Permission)entityPair.LeftEntity;
					if(PermissionHelper.IsScriptable(thePermission))
					{
						objectAction = PermissionHelper.GetActionName(thePermission.ActionType);
						protectAction = PermissionHelper.GetProtectName(thePermission.ProtectType);

						_iwSQLSyncResult.ScriptAdd2 =
									entityPair.LeftEntity.ScriptObject(ADD,Batch2,rightCompatibility);
					
						if(thePermission.IsStatementPermission)
						{
							_iwSQLSyncResult.LogAdd2 =
											_iwSQLSyncResult.LogAdd2+
											mibeDexSyncScriptLogConst.sLogGrantStmtPerm
												.Replace("%p",protectAction)
												.Replace("%s",objectAction)+
											mibeDexFormat.FormatLineBreak(1);
						}
						else
						{
							ObjName = thePermission.GrantedObject.FullName +
								(thePermission.GrantedObject.Column != "" ? ("."+thePermission.GrantedObject.Column) : "");
							_iwSQLSyncResult.LogAdd2 =
											_iwSQLSyncResult.LogAdd2+
											mibeDexSyncScriptLogConst.sLogGrantObjPerm
												.Replace("%p",protectAction)
												.Replace("%a",objectAction)
												.Replace("%o",ObjName)
												.Replace("%s",thePermission.Grantee.Name)+
											mibeDexFormat.FormatLineBreak(1);
						}
					}
				}
				else if ((entityPair.SyncAction2 & SA_BECOMING_OBJECT) != 0)
				{
					// Dependency-add on side 2 re-scripts the right permission with ADD.
					thePermission = (Permission)entityPair.RightEntity;
					if(PermissionHelper.IsScriptable(thePermission))
					{
						objectAction = PermissionHelper.GetActionName(thePermission.ActionType);
						protectAction = PermissionHelper.GetProtectName(thePermission.ProtectType);

						_iwSQLSyncResult.ScriptAdd2 =
							entityPair.RightEntity.ScriptObject(ADD, Batch2, rightCompatibility);

						if (thePermission.IsStatementPermission)
						{
							_iwSQLSyncResult.LogAdd2 =
											_iwSQLSyncResult.LogAdd2+
											mibeDexSyncScriptLogConst.sLogGrantStmtPerm
												.Replace("%p",protectAction)
												.Replace("%s",objectAction)+
											mibeDexFormat.FormatLineBreak(1);
						}
						else
						{
							ObjName = thePermission.GrantedObject.FullName +
								(thePermission.GrantedObject.Column != "" ? ("."+thePermission.GrantedObject.Column) : "");
							_iwSQLSyncResult.LogAdd2 =
											_iwSQLSyncResult.LogAdd2+
											mibeDexSyncScriptLogConst.sLogGrantObjPerm
												.Replace("%p",protectAction)
												.Replace("%a",objectAction)
												.Replace("%o",ObjName)
                                                .Replace("%s", thePermission.Grantee.Name)+
											mibeDexFormat.FormatLineBreak(1);
						}
					}
				}
	
				return _iwSQLSyncResult;
			}
			catch(SchemaDataException iSDE)
			{
				throw iSDE;
			}
			catch(Exception iExc)
			{
				SchemaDataException _iwSDE = new SchemaDataException("errSCSyncObject", iExc);
				throw _iwSDE;
			}
		}
		#endregion

		#region SyncExtProperty
		/// <summary>
		/// Scripts extended property drops, adds and alters for both sides through the Script
		/// overload that takes a second mibeDexScriptType: None for drops and adds, Drop for
		/// alters. The add and dependency-add tests are separate ifs writing the same ScriptAdd
		/// field. When both bits are set, the later assignment replaces the first script while both
		/// log lines remain. Alter is tested only when dependency-add is clear.
		/// </summary>
		internal static mibeDexSyncResult
				SyncExtProperty(
						EntityPair entityPair,
						long Options,
						string Batch1,
						string Batch2,
						string sObjErrorDrop1,
						string sObjErrorAdd1,
						string sObjErrorAlter1,
						string sObjErrorDrop2,
						string sObjErrorAdd2,
						string sObjErrorAlter2,
						SqlServerCompatibility leftCompatibility,
						SqlServerCompatibility rightCompatibility
					)
		{
			mibeDexSyncResult _iwSQLSyncResult = new mibeDexSyncResult();

			
			try
			{
				// return if operation is neither add nor delete
				if(entityPair.SyncAction1 == SA_NO_ACTION
						||
					entityPair.SyncAction1 == SA_IGNORED_OBJECT)
				{
					if(entityPair.SyncAction2 == SA_NO_ACTION
							||
						entityPair.SyncAction2 == SA_IGNORED_OBJECT)
					{
						return _iwSQLSyncResult;
					}
				}

				// 1. case, left db has property missing in the right db
				if ((entityPair.SyncAction1 & SA_DROP_OBJECT) != 0)
				{				
					// Side 1 drop scripts the left property; the log fills "%s" with the property
					// name and "%o" with its PropertyFullName.
					_iwSQLSyncResult.ScriptDrop1 =
									mibeDexScriptObject.Script(
											(ExtendedProperty)entityPair.LeftEntity,
											(long)mibeDexScriptType.Drop,
											Batch1,
											mibeDexScriptType.None,
											leftCompatibility
										);
					_iwSQLSyncResult.LogDrop1 =
										_iwSQLSyncResult.LogDrop1+
										mibeDexSyncScriptLogConst.DROP_EXT_PROPERTY
											.Replace("%s",entityPair.LeftEntity.Name)
											.Replace("%o",((ExtendedProperty)entityPair.LeftEntity).PropertyFullName)+
										mibeDexFormat.FormatLineBreak(1);
				}
				// 1. case, rigth db has property missing in the left db
				if ((entityPair.SyncAction1 & SA_ADD_OBJECT) != 0)
				{
					// Side 1 add scripts the right property for the left side.
					_iwSQLSyncResult.ScriptAdd1 =
									mibeDexScriptObject.Script(
											(ExtendedProperty)entityPair.RightEntity,
											(long)mibeDexScriptType.Create,
											Batch1,
											mibeDexScriptType.None,
											leftCompatibility
										);
					_iwSQLSyncResult.LogAdd1 =
									_iwSQLSyncResult.LogAdd1+
									mibeDexSyncScriptLogConst.ADD_EXT_PROPERTY
										.Replace("%s",entityPair.RightEntity.Name)
										.Replace("%o",((ExtendedProperty)entityPair.RightEntity).PropertyFullName)+
									mibeDexFormat.FormatLineBreak(1);
				}
				if((entityPair.SyncAction1 & SA_BECOMING_OBJECT) != 0)
				{
					// Dependency-add on side 1 scripts the right property, while its log line
					// takes the name and full name from the left property.
					_iwSQLSyncResult.ScriptAdd1 =
									mibeDexScriptObject.Script(
											(ExtendedProperty)entityPair.RightEntity,
											(long)mibeDexScriptType.Create,
											Batch1,
											mibeDexScriptType.None,
											leftCompatibility
										);
					_iwSQLSyncResult.LogAdd1 =
							_iwSQLSyncResult.LogAdd1+
							mibeDexSyncScriptLogConst.ADD_EXT_PROPERTY
								.Replace("%s",entityPair.LeftEntity.Name)
								.Replace("%o",((ExtendedProperty)entityPair.LeftEntity).PropertyFullName)+
							mibeDexFormat.FormatLineBreak(1);
				}
				else if ((entityPair.SyncAction1 & SA_INVALIDATED_OBJECT) != 0)
				{
					// Alter on side 1 scripts the right property as a create with Drop as the
					// extra script type, and logs it with the alter template naming the left
					// property.
					_iwSQLSyncResult.ScriptAdd1 =
									mibeDexScriptObject.Script(
											(ExtendedProperty)entityPair.RightEntity,
											(long)mibeDexScriptType.Create,
											Batch1,
											mibeDexScriptType.Drop,
											leftCompatibility
										);
					_iwSQLSyncResult.LogAdd1 =
							_iwSQLSyncResult.LogAdd1+
							mibeDexSyncScriptLogConst.ALTER_EXT_PROPERTY
								.Replace("%s",entityPair.LeftEntity.Name)
								.Replace("%o",((ExtendedProperty)entityPair.LeftEntity).PropertyFullName)+
							mibeDexFormat.FormatLineBreak(1);
				}


				// same as 1. but for RightEntity
				if ((entityPair.SyncAction2 & SA_DROP_OBJECT) != 0)
				{
					// Side 2 drop scripts the right property with Batch2 and the right
					// compatibility.
					_iwSQLSyncResult.ScriptDrop2 =
									mibeDexScriptObject.Script(
											(ExtendedProperty)entityPair.RightEntity,
											(long)mibeDexScriptType.Drop,
											Batch2,
											mibeDexScriptType.None,
											rightCompatibility
										);
					_iwSQLSyncResult.LogDrop2 =
									_iwSQLSyncResult.LogDrop2+
									mibeDexSyncScriptLogConst.DROP_EXT_PROPERTY
										.Replace("%s",entityPair.RightEntity.Name)
										.Replace("%o",((ExtendedProperty)entityPair.RightEntity).PropertyFullName)+
									mibeDexFormat.FormatLineBreak(1);
				}
				
				if ((entityPair.SyncAction2 & SA_ADD_OBJECT) != 0 )
				{
					// Side 2 add scripts the left property for the right side.
					_iwSQLSyncResult.ScriptAdd2 =
									mibeDexScriptObject.Script(
											(ExtendedProperty)entityPair.LeftEntity,
											(long)mibeDexScriptType.Create,
											Batch2,
											mibeDexScriptType.None,
											rightCompatibility
										);
					_iwSQLSyncResult.LogAdd2 =
									_iwSQLSyncResult.LogAdd2+
									mibeDexSyncScriptLogConst.ADD_EXT_PROPERTY
										.Replace("%s",entityPair.LeftEntity.Name)
										.Replace("%o",((ExtendedProperty)entityPair.LeftEntity).PropertyFullName)+
									mibeDexFormat.FormatLineBreak(1);
				}
				if((entityPair.SyncAction2 & SA_BECOMING_OBJECT) != 0)
				{
					// Dependency-add on side 2 scripts the left property, while the log names the
					// right property.
					_iwSQLSyncResult.ScriptAdd2 =
									mibeDexScriptObject.Script(
											(ExtendedProperty)entityPair.LeftEntity,
											(long)mibeDexScriptType.Create,
											Batch2,
											mibeDexScriptType.None,
											rightCompatibility
										);
					_iwSQLSyncResult.LogAdd2 =
									_iwSQLSyncResult.LogAdd2+
									mibeDexSyncScriptLogConst.ADD_EXT_PROPERTY
										.Replace("%s",entityPair.RightEntity.Name)
										.Replace("%o",((ExtendedProperty)entityPair.RightEntity).PropertyFullName)+
									mibeDexFormat.FormatLineBreak(1);
				}
				else if ((entityPair.SyncAction2 & SA_INVALIDATED_OBJECT) != 0)
				{
					// Alter on side 2 mirrors side 1, scripting the left property with Drop as the
					// extra type and logging the right property's names.
					_iwSQLSyncResult.ScriptAdd2 =
									mibeDexScriptObject.Script(
											(ExtendedProperty)entityPair.LeftEntity,
											(long)mibeDexScriptType.Create,
											Batch2,
											mibeDexScriptType.Drop,
											rightCompatibility
										);
					_iwSQLSyncResult.LogAdd2 =
									_iwSQLSyncResult.LogAdd2+
									mibeDexSyncScriptLogConst.ALTER_EXT_PROPERTY
										.Replace("%s",entityPair.RightEntity.Name)
										.Replace("%o",((ExtendedProperty)entityPair.RightEntity).PropertyFullName)+
									mibeDexFormat.FormatLineBreak(1);
				}

				return _iwSQLSyncResult;
			}
			catch(SchemaDataException iSDE)
			{
				throw iSDE;
			}
			catch(Exception iExc)
			{
				SchemaDataException _iwSDE = new SchemaDataException("errSCSyncObject", iExc);
				throw _iwSDE;
			}
		}
		#endregion

		#endregion
	}
}
