/*
 * Holds the text templates used to describe synchronization steps in a script log, and builds a
 * one-line entry for a whole entity from its action, object type code and full name. The templates
 * use two placeholder styles: percent tokens such as %s, %po or %r, which the code using them has
 * to replace itself, and composite-format indices such as {0}, which suit string.Format. The
 * fields are static and not readonly, so code in the assembly can reassign them.
 */
using mibeDex.telneLio;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	internal sealed class mibeDexSyncScriptLogConst
	{
		/// <summary>
		/// The table-level templates in this first group carry a single %s token.
		/// </summary>
		internal static string DROP_TABLE="Drop table %s";
		internal static string ADD_TABLE="Add table %s";
		internal static string ALTER_TABLE="Alter table %s";
		/// <summary>
		/// From here, the rebuild, compression and change-tracking templates switch to indexed
		/// placeholders; the two unbind-column templates take three arguments, {0} to {2}, so a
		/// formatting call must pass at least that many.
		/// </summary>
		internal static string REBUILD_TABLE="Alter the definition of the table {0} with an intermediate table.";
		internal static string REBUILD_TABLE_UNBIND_UDDTCOLUMNS = "Alter table {0}, unbind column {1} from data type {2}.";
		internal static string REBUILD_TABLE_UNBIND_COMPUTEDCOLUMNS = "Alter table {0}, bind computed column {1} to a native Sql Server type.";
		internal static string REBUILD_TABLE_DEFAULT_FILEGROUP="Rebuild the table {0} on the default filegroup.";
		internal static string REBUILD_TABLE_PARTITION_SCHEME="Rebuild the table {0} on the partition scheme {1}.";
		internal static string ALTER_DATA_COMPRESSION="Alter data compression of the table {0}.";
		internal static string ALTER_CHANGE_TRACKING="Alter change tracking of the table {0}.";
		/// <summary>
		/// The column templates pair %s with a second token, %po.
		/// </summary>
		internal static string DROP_COLUMN="Drop column %s from %po";
		internal static string UNBIND_COLUMN_UDDT="Unbind column %s from user define data type %po";
		internal static string ADD_COLUMN="Add column %s to %po";
		internal static string BIND_COLUMN_UDDT="Bind column %s to user define data type %po";
		internal static string ALTER_COLUMN="Alter column %s on %po";
		/// <summary>
		/// The constraint and trigger templates use up to four tokens, %o, %s, %pt and %po; the
		/// trigger forms fix the kind word in the text and leave out %o.
		/// </summary>
		internal static string DROP_CONSTRAINT="Drop %o %s from %pt %po";
		internal static string ADD_CONSTRAINT="Add %o %s to %pt %po";
		internal static string ALTER_CONSTRAINT="Alter %o %s on %pt %po";
		internal static string DROP_TRIGGER="Drop trigger %s from %pt %po";
		internal static string ADD_TRIGGER="Add trigger %s to %pt %po";
		internal static string ALTER_TRIGGER="Alter trigger %s on %pt %po";
		internal static string DROP_DEFAULT="Drop default %s";
		internal static string ALTER_DEFAULT="Alter default %s";
		internal static string ADD_DEFAULT="Add default %s";
		internal static string sLogDropRule="Drop rule %s";
		internal static string sLogAlterRule="Alter rule %s";
		internal static string sLogAddRule="Add rule %s";
		/// <summary>
		/// The default and rule binding templates use %d or %r besides %s, and the column forms
		/// also use %t; the user-defined data type forms below them replace %t.%s with %s alone.
		/// </summary>
		internal static string sLogUnbindDefault="Unbind default %d from column: %t.%s";
		internal static string sLogBindDefault="Bind default %d to column: %t.%s";
		internal static string sLogUnbindRule="Unbind rule %r from table column: %t.%s";
		internal static string sLogBindRule="Bind rule %r to table column: %t.%s";

		internal static string sLogUnbindDefaultUDDT="Unbind default %d from user-defined data type: %s";
		internal static string sLogBindDefaultUDDT="Bind default %d to user-defined data type: %s";
		internal static string sLogUnbindRuleUDDT="Unbind rule %r from user-defined data type: %s";
		internal static string sLogBindRuleUDDT="Bind rule %r to user-defined data type: %s";

		internal static string sLogDropUDDT="Drop user defined data type %s";
		internal static string sLogAlterUDDT="Alter user defined data type %s";
		internal static string sLogAddUDDT="Add user defined data type %s";

		internal static string sLogDropSP="Drop stored procedure %s";
		internal static string sLogAlterSP="Alter stored procedure %s";
		internal static string sLogAddSP="Add stored procedure %s";

		internal static string sLogDropUDF="Drop user defined function %s";
		internal static string sLogAlterUDF="Alter user defined function %s";
		internal static string sLogAlterUDFDropSchema="Alter user defined function %s, remove SCHEMABINDING option";
		internal static string sLogAlterUDFAddSchema="Alter user defined function %s, add SCHEMABINDING option";
		internal static string sLogAddUDF="Add user defined function %s";

		internal static string sLogDropView="Drop view %s";
		internal static string sLogAlterView="Alter view %s";
		internal static string sLogAlterViewDropSchema="Alter view %s, remove SCHEMABINDING option";
		internal static string sLogAlterViewAddSchema="Alter view %s, add SCHEMABINDING option";
		internal static string sLogAddView="Add view %s";

		internal static string sLogDropRole="Drop role %s from database";
		internal static string sLogAddRole="Add role %s to database";
		internal static string sLogDropUser="Remove user %s from database";
		internal static string sLogAddUser="Grant database access to user %s";
		/// <summary>
		/// This is the only template here whose tokens are closed by a second percent sign,
		/// %old_sch% and %new_sch%, next to the usual %s.
		/// </summary>
		internal static string sLogAlterUserSchema="Alter default schema of the user %s from %old_sch% to %new_sch%";

		internal static string sLogDropUserFromRole="Drop database user %s from role %r";
		internal static string sLogDropRoleFromRole="Drop database role %s from role %r";
		internal static string sLogAddUserToRole="Add database user %s to role %r";
		internal static string sLogAddRoleToRole="Add database role %s to role %r";

		/// <summary>
		/// The permission templates use %p and %a along with %o and %s; the revoke forms write
		/// REVOKE as literal text in place of %p.
		/// </summary>
		internal static string sLogGrantObjPerm="%p %a permission on %o to %s";
		internal static string sLogRevokeObjPerm="REVOKE %a permission from %o to %s";
		internal static string sLogGrantStmtPerm="%p statement permission to %s";
		internal static string sLogRevokeStmtPerm="REVOKE statement permission for %s";

		internal static string DROP_EXT_PROPERTY="Drop extended property %s from object %o";
		internal static string ADD_EXT_PROPERTY="Add extended property %s to object %o";
		internal static string ALTER_EXT_PROPERTY="Alter extended property %s on object %o";
		internal static string DISABLE_DATABASE_FULLTEXT = "Disable full-text searching on the database %s";
		internal static string ENABLE_DATABASE_FULLTEXT = "Enable full-text searching on the database %s";

		internal static string DROP_FULLTEXT_CATALOG = "Drop full-text catalog {0}";
		internal static string ADD_FULLTEXT_CATALOG = "Add full-text catalog {0}";
		internal static string ALTER_FULLTEXT_CATALOG = "Alter full-text catalog {0}";

		internal static string DROP_FULLTEXT_INDEX="Remove the full-text index from the table {0}";
		internal static string ADD_FULLTEXT_INDEX="Create a full-text index on the table {0}";
		internal static string ACTIVATE_FULLTEXT_INDEX="Activate the full-text index on the table {0}";
		internal static string DEACTIVATE_FULLTEXT_INDEX="Deactivate the full-text index on the table {0}";
		internal static string CHANGE_TRACKING_FULLTEXT_INDEX="Alter CHANGE_TRACKING property of the full-text index on the table {0}";
		internal static string STOPLIST_FULLTEXT_INDEX="Alter STOPLIST property of the full-text index on the table {0}";

		/// <summary>
		/// The template itself wraps {1} in square brackets, and {0} is placed before the dot as
		/// given.
		/// </summary>
		internal static string DROP_FULLTEXT_INDEX_COLUMN="Remove column {0}.[{1}] from the full-text index.";
		internal static string ADD_FULLTEXT_INDEX_COLUMN="Add column {0}.[{1}] to the full-text index.";

		/// <summary>
		/// One form serves every Service Broker object, with %o before the colon and %s after it.
		/// </summary>
		internal static string sLogDropSBObject="Drop Service Broker %o: %s";
		internal static string sLogAlterSBObject="Alter Service Broker %o: %s";
		internal static string sLogAddSBObject="Add Service Broker %o: %s";

		internal static string sLogAlterSchema="Alter the owner of database schema %s.";
		/// <summary>
		/// Returns a log line for an action on a whole entity, or an empty string when entity is
		/// null.
		/// </summary>
		internal static string GetLog(Entity entity,mibeDexSynchronizeAction syncType)
		{		
			string sLog=string.Empty;
			// Only SyncAlter and SyncAdd get their own verb; any other action value, not only a
			// drop, is logged as "Drop".
			string sSyncType=(syncType==mibeDexSynchronizeAction.SyncAlter?"Alter":syncType==mibeDexSynchronizeAction.SyncAdd?"Add":"Drop");

			if(entity==null)
			{
				return sLog;
			}
			// The line is the verb, a space, the code for the entity's SqlObjectType, a space, the
			// full name, and then one line break; for SyncAdd it starts with "Add ".
			sLog=sSyncType+" "+mibeDexObjectConst.GetxSQLCode(entity.SqlObjectType)+" "+mibeDexFormat.FullNameB((Entity)entity)+mibeDexFormat.FormatLineBreak(1);
			return sLog;
		}
	}
}
