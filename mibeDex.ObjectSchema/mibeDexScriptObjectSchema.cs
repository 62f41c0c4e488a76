using System;
using System.ComponentModel;
using System.Text;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Scripts of the schema objects: tables and their columns, keys, constraints and indexes,
	/// modules (views, procedures, functions, triggers), defaults, rules and their bindings,
	/// user-defined data types, permissions, full-text catalogs and indexes. The option bits are
	/// those of <see cref="ScriptOption"/>: 1 drop, 2 create, plus header, existence check,
	/// extended properties and permissions.
	/// </summary>
	public sealed partial class mibeDexScriptObject
	{
		#region Helpers

		private static string BatchSep(string batchSeparator)
		{
			return batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";
		}

		private static bool Has(long options, long bit)
		{
			return (options & bit) != 0;
		}

		private static string Header(Entity entity, long options)
		{
			return Has(options, (long)mibeDexScriptType.ObjectHeader) ? mibeDexScriptSetting.ObjectHeader(entity, true) : "";
		}

		/// <summary>
		/// The statement, followed by the error check text when there is one.
		/// </summary>
		private static string WithCheck(string statement, string errorChecking)
		{
			if (errorChecking == null || errorChecking == "")
			{
				return statement;
			}
			return statement + mibeDexFormat.FormatLineBreak(1) + errorChecking;
		}

		private static string ExistsObject(Entity entity)
		{
			return "IF OBJECT_ID(N'" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(entity)) + "') IS NOT NULL" + mibeDexFormat.FormatLineBreak(1);
		}

		private static string ExistsConstraint(Entity constraint)
		{
			string table = constraint.Parent == null ? "" : mibeDexFormat.FullNameB(constraint.Parent);
			return "IF EXISTS (SELECT * FROM sys.objects WHERE name = N'" + mibeDexFormat.FormatForOutputScript(constraint.Name) +
				"' AND parent_object_id = OBJECT_ID(N'" + mibeDexFormat.FormatForOutputScript(table) + "'))" + mibeDexFormat.FormatLineBreak(1);
		}

		private static string TableOf(Entity child)
		{
			return mibeDexFormat.ParentFullNameB(child);
		}

		private static string Identifier(string name)
		{
			return "[" + (name == null ? "" : name.Replace("]", "]]")) + "]";
		}

		private static string Literal(string value)
		{
			return "N'" + mibeDexFormat.FormatForOutputScript(value) + "'";
		}

		/// <summary>
		/// Extended properties and permissions of an object, after its create statement.
		/// </summary>
		private static void AppendProperties(mibeDexScriptChunk ret, Entity entity, long options, string batchSeparator)
		{
			long extOptions = (long)mibeDexScriptType.CREATE;
			IExtendedProperty withProps = entity as IExtendedProperty;
			if (Has(options, SharedScriptOptions.OP_EXT_PROPERTY) && withProps != null && withProps.ExtendedProperties != null)
			{
				foreach (ExtendedProperty prop in withProps.ExtendedProperties)
				{
					// None asks for sp_addextendedproperty, as the object is new.
					mibeDexScriptChunk chunk = Script(prop, extOptions, batchSeparator, mibeDexScriptType.None,
						entity.SqlServerVersion == SqlServerVersion.SQL2000 ? SqlServerCompatibility.SQL2000 : SqlServerCompatibility.SQL2005);
					if (chunk != null)
					{
						ret += chunk;
					}
				}
			}
			IPermission withPerms = entity as IPermission;
			if (Has(options, SharedScriptOptions.OP_PERMISSIONS) && withPerms != null)
			{
				PermissionCollection perms = withPerms.ListPermissions();
				if (perms != null)
				{
					foreach (Permission perm in perms)
						ret += Script(perm, extOptions, batchSeparator);
				}
			}
		}

		#endregion

		#region Modules: views, procedures, functions, triggers

		/// <summary>
		/// Drop and create (or alter) script of a T-SQL module. With create false the stored CREATE
		/// becomes ALTER.
		/// </summary>
		private static mibeDexScriptChunk ScriptModule(Entity entity, string kind, string text, bool ansiNulls, bool quotedIdentifier,
			bool encrypted, long options, string batchSeparator, bool create, string errorChecking, string errorKey)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (entity == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				string header = Header(entity, options);

				if (Has(options, SharedScriptOptions.OP_DROP))
				{
					ret += header;
					string exists = Has(options, (long)mibeDexScriptType.CheckExistence) ? ExistsObject(entity) : "";
					ret.AppendChunk(WithCheck(exists + "DROP " + kind + " " + mibeDexFormat.FullNameB(entity), errorChecking), sep);
				}

				if (Has(options, SharedScriptOptions.OP_ADD))
				{
					if (!ret.IsBlank)
					{
						ret += mibeDexFormat.FormatLineBreak(1);
					}
					ret += header;
					if (encrypted)
					{
						ret += mibeDexFormat.GetEncryptedMessage(entity);
						return ret;
					}
					ret.AppendChunk("SET QUOTED_IDENTIFIER " + (quotedIdentifier ? "ON" : "OFF"), sep);
					ret.AppendChunk("SET ANSI_NULLS " + (ansiNulls ? "ON" : "OFF"), sep);
					string body = text == null ? "" : text;
					if (!create)
					{
						string head = "", verb = "";
						SqlCommentHelper.ParseHeader(body, ref head, ref verb);
						body = head + "ALTER" + verb;
					}
					// A module's CREATE or ALTER must be alone in its batch: the error check follows
					// in the next one.
					ret.AppendChunk(body.TrimEnd(), sep);
					if (errorChecking != null && errorChecking != "")
					{
						ret.AppendChunk(errorChecking, sep);
					}
					AppendProperties(ret, entity, options, batchSeparator);
				}
				return ret;
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException(errorKey, exc);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(StoredProcedure procedure, long scriptOptions, string batchSeparator, bool createStatement, string errorChecking)
		{
			return ScriptModule(procedure, "PROCEDURE", procedure == null ? "" : procedure.Text, procedure != null && procedure.AnsiNullsOn,
				procedure != null && procedure.QuotedIdentifierOn, procedure != null && procedure.IsEncrypted,
				scriptOptions, batchSeparator, createStatement, errorChecking, "errSCSyncSP");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(View view, long scriptOptions, string batchSeparator, bool createStatement, string errorChecking)
		{
			return ScriptModule(view, "VIEW", view == null ? "" : view.Text, view != null && view.AnsiNullsOn,
				view != null && view.QuotedIdentifierOn, view != null && view.IsEncrypted,
				scriptOptions, batchSeparator, createStatement, errorChecking, "errSCSyncView");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(UserDefinedFunction function, long scriptOptions, string batchSeparator, bool createStatement, string errorChecking)
		{
			return ScriptModule(function, "FUNCTION", function == null ? "" : function.Text, function != null && function.AnsiNullsOn,
				function != null && function.QuotedIdentifierOn, function != null && function.IsEncrypted,
				scriptOptions, batchSeparator, createStatement, errorChecking, "errSCSyncUDF");
		}

		/// <summary>
		/// A DML trigger; it is dropped by its own name, which carries its schema.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Trigger trigger, long scriptOptions, string batchSeparator, bool createStatement, string errorChecking)
		{
			return ScriptModule(trigger, "TRIGGER", trigger == null ? "" : trigger.Text, trigger != null && trigger.AnsiNullsOn,
				trigger != null && trigger.QuotedIdentifierOn, trigger != null && trigger.IsEncrypted,
				scriptOptions, batchSeparator, createStatement, errorChecking, "errSCSyncTrigger");
		}

		#endregion

		#region Tables and columns

		/// <summary>
		/// A column's definition as in CREATE TABLE or ALTER TABLE ADD.
		/// </summary>
		internal static string ColumnDefinition(Column column)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(Identifier(column.Name));
			if (column.IsComputed)
			{
				sb.Append(" AS ").Append(column.ComputedText);
				if (column.IsPersisted)
				{
					sb.Append(" PERSISTED");
				}
				return sb.ToString();
			}
			sb.Append(column.DataType.ToString());
			if (column.IsFileStream)
			{
				sb.Append(" FILESTREAM");
			}
			if (column.Collation != null && column.Collation != "")
			{
				sb.Append(" COLLATE ").Append(column.Collation);
			}
			if (column.IsIdentity)
			{
				sb.Append(" IDENTITY(").Append(column.IdentitySeed).Append(",").Append(column.IdentityIncrement).Append(")");
				if (column.IsNotForReplication)
				{
					sb.Append(" NOT FOR REPLICATION");
				}
			}
			if (column.IsRowGuidCol)
			{
				sb.Append(" ROWGUIDCOL");
			}
			sb.Append(column.AllowNull ? " NULL" : " NOT NULL");
			return sb.ToString();
		}

		/// <summary>
		/// Adds or drops one column of its table.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Column column, long scriptOptions, string batchSeparator)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (column == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				if (Has(scriptOptions, SharedScriptOptions.OP_DROP))
				{
					ret.AppendChunk("ALTER TABLE " + TableOf(column) + " DROP COLUMN " + Identifier(column.Name), sep);
				}
				if (Has(scriptOptions, SharedScriptOptions.OP_ADD))
				{
					if (!ret.IsBlank)
					{
						ret += mibeDexFormat.FormatLineBreak(1);
					}
					ret.AppendChunk("ALTER TABLE " + TableOf(column) + " ADD " + ColumnDefinition(column), sep);
				}
				return ret;
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException("errSCSyncColumn", exc);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Table table, long scriptOptions, string batchSeparator, string errorChecking,
			bool replaceComputedColumns, string fileGroup, string textFileGroup)
		{
			SqlServerCompatibility compatibility = table != null && table.SqlServerVersion == SqlServerVersion.SQL2000 ? SqlServerCompatibility.SQL2000 : SqlServerCompatibility.SQL2005;
			return Script(table, scriptOptions, batchSeparator, errorChecking, compatibility, replaceComputedColumns, fileGroup, textFileGroup);
		}

		/// <summary>
		/// Drop and create script of a table: its columns, then, each with its option bit, their
		/// defaults, the primary key, unique and check constraints inline, indexes, foreign keys and
		/// triggers. A non-empty fileGroup or textFileGroup replaces the table's own.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Table table, long scriptOptions, string batchSeparator, string errorChecking,
			SqlServerCompatibility compatibility, bool replaceComputedColumns, string fileGroup, string textFileGroup)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (table == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				string header = Header(table, scriptOptions);
				string name = mibeDexFormat.FullNameB(table);

				if (Has(scriptOptions, SharedScriptOptions.OP_DROP))
				{
					ret += header;
					string exists = Has(scriptOptions, (long)mibeDexScriptType.CheckExistence) ? ExistsObject(table) : "";
					ret.AppendChunk(WithCheck(exists + "DROP TABLE " + name, errorChecking), sep);
				}

				if (Has(scriptOptions, SharedScriptOptions.OP_ADD))
				{
					if (!ret.IsBlank)
					{
						ret += mibeDexFormat.FormatLineBreak(1);
					}
					ret += header;

					StringBuilder sb = new StringBuilder();
					sb.Append("CREATE TABLE ").Append(name).Append(" (");
					string comma = "";
					foreach (Column column in table.Columns)
					{
						sb.Append(comma).Append(mibeDexFormat.FormatLineBreak(1)).Append(mibeDexFormat.FormatTabs(1));
						// Computed columns may be written as plain columns of their type, e.g. for a
						// copy of the table's data.
						if (replaceComputedColumns && column.IsComputed)
						{
							Column plain = new Column(column.Name);
							plain.DataType = column.DataType;
							plain.AllowNull = true;
							sb.Append(ColumnDefinition(plain));
						}
						else
						{
							sb.Append(ColumnDefinition(column));
						}
						DefaultConstraint def = table.DefaultConstraints == null ? null : table.DefaultConstraints.GetConstraintByColumn(column.Name);
						if (def != null && Has(scriptOptions, (long)ScriptOption.DefaultConstraint))
						{
							sb.Append(" CONSTRAINT ").Append(Identifier(def.Name)).Append(" DEFAULT ").Append(def.Text);
						}
						comma = ",";
					}
					if (Has(scriptOptions, (long)ScriptOption.PrimaryKey) && table.PrimaryKey != null && table.PrimaryKey.KeyColumns != null && table.PrimaryKey.KeyColumns.Count > 0)
					{
						sb.Append(",").Append(mibeDexFormat.FormatLineBreak(1)).Append(mibeDexFormat.FormatTabs(1));
						sb.Append(KeyConstraintClause(table.PrimaryKey.Name, "PRIMARY KEY", table.PrimaryKey.IsClustered, table.PrimaryKey.KeyColumns, table.PrimaryKey.FillFactor, table.PrimaryKey.FileGroup));
					}
					if (Has(scriptOptions, (long)ScriptOption.UniqueConstraint) && table.UniqueConstraints != null)
					{
						foreach (UniqueConstraint uq in table.UniqueConstraints)
						{
							sb.Append(",").Append(mibeDexFormat.FormatLineBreak(1)).Append(mibeDexFormat.FormatTabs(1));
							sb.Append(KeyConstraintClause(uq.Name, "UNIQUE", uq.IsClustered, uq.KeyColumns, uq.FillFactor, uq.FileGroup));
						}
					}
					if (Has(scriptOptions, (long)ScriptOption.CheckConstraint) && table.CheckConstraints != null)
					{
						foreach (CheckConstraint ck in table.CheckConstraints)
						{
							sb.Append(",").Append(mibeDexFormat.FormatLineBreak(1)).Append(mibeDexFormat.FormatTabs(1));
							sb.Append("CONSTRAINT ").Append(Identifier(ck.Name)).Append(" CHECK ").Append(ck.IsNotForReplication ? "NOT FOR REPLICATION " : "").Append(ck.Text);
						}
					}
					sb.Append(mibeDexFormat.FormatLineBreak(1)).Append(")");
					string group = fileGroup != null && fileGroup != "" ? fileGroup : table.TableFileGroup;
					if (group != null && group != "")
					{
						sb.Append(" ON ").Append(Identifier(group));
					}
					string textGroup = textFileGroup != null && textFileGroup != "" ? textFileGroup : table.TextFileGroup;
					if (textGroup != null && textGroup != "")
					{
						sb.Append(" TEXTIMAGE_ON ").Append(Identifier(textGroup));
					}
					ret.AppendChunk(WithCheck(sb.ToString(), errorChecking), sep);

					if (Has(scriptOptions, (long)ScriptOption.Index) && table.Indexes != null)
					{
						foreach (Index index in table.Indexes)
							ret += Script(index, SharedScriptOptions.OP_ADD, batchSeparator, errorChecking, compatibility, "");
					}
					if (Has(scriptOptions, (long)ScriptOption.ForeignKey) && table.ForeignKeys != null)
					{
						foreach (ForeignKey fk in table.ForeignKeys)
							ret += Script(fk, SharedScriptOptions.OP_ADD, batchSeparator, compatibility, true);
					}
					if (Has(scriptOptions, (long)ScriptOption.Trigger) && table.Triggers != null)
					{
						foreach (Trigger trigger in table.Triggers)
							ret += Script(trigger, SharedScriptOptions.OP_ADD, batchSeparator, true, errorChecking);
					}
					AppendProperties(ret, table, scriptOptions, batchSeparator);
				}
				return ret;
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException("errSCSyncTable", exc);
			}
		}

		private static string KeyConstraintClause(string name, string kind, bool clustered, KeyColumnCollection columns, int fillFactor, string fileGroup)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CONSTRAINT ").Append(Identifier(name)).Append(" ").Append(kind).Append(clustered ? " CLUSTERED" : " NONCLUSTERED");
			sb.Append(" (").Append(mibeDexFormat.KeyColumns(columns)).Append(")");
			if (fillFactor > 0 && fillFactor < 100)
			{
				sb.Append(" WITH FILLFACTOR = ").Append(fillFactor);
			}
			if (fileGroup != null && fileGroup != "")
			{
				sb.Append(" ON ").Append(Identifier(fileGroup));
			}
			return sb.ToString();
		}

		#endregion

		#region Keys and constraints

		/// <summary>
		/// The ALTER TABLE that adds or drops a constraint; without fullStatement only the
		/// constraint clause is given, for the caller's own ALTER TABLE ... ADD.
		/// </summary>
		private static mibeDexScriptChunk ScriptConstraint(Entity constraint, string clause, long options, string batchSeparator,
			bool fullStatement, string errorChecking, string errorKey)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (constraint == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				string table = TableOf(constraint);
				if (Has(options, SharedScriptOptions.OP_DROP))
				{
					string exists = Has(options, (long)mibeDexScriptType.CheckExistence) ? ExistsConstraint(constraint) : "";
					string drop = fullStatement ? "ALTER TABLE " + table + " DROP CONSTRAINT " + Identifier(constraint.Name) : "CONSTRAINT " + Identifier(constraint.Name);
					ret.AppendChunk(WithCheck(exists + drop, errorChecking), sep);
				}
				if (Has(options, SharedScriptOptions.OP_ADD))
				{
					if (!ret.IsBlank)
					{
						ret += mibeDexFormat.FormatLineBreak(1);
					}
					string add = fullStatement ? "ALTER TABLE " + table + " ADD " + clause : clause;
					ret.AppendChunk(WithCheck(add, errorChecking), sep);
				}
				return ret;
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException(errorKey, exc);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(PrimaryKey primaryKey, long scriptOptions, string batchSeparator, string fileGroup)
		{
			return Script(primaryKey, scriptOptions, batchSeparator, SqlServerCompatibility.SQL2005, true, fileGroup);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(PrimaryKey primaryKey, long scriptOptions, string batchSeparator, SqlServerCompatibility compatibility,
			bool fullStatement, string fileGroup)
		{
			if (primaryKey == null)
			{
				return new mibeDexScriptChunk();
			}
			return ScriptConstraint(primaryKey, KeyConstraintClause(primaryKey.Name, "PRIMARY KEY", primaryKey.IsClustered, primaryKey.KeyColumns, primaryKey.FillFactor, fileGroup != null && fileGroup != "" ? fileGroup : primaryKey.FileGroup),
				scriptOptions, batchSeparator, fullStatement, "", "errSCSyncPK");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(UniqueConstraint uniqueKey, long scriptOptions, string batchSeparator, string fileGroup)
		{
			return Script(uniqueKey, scriptOptions, batchSeparator, SqlServerCompatibility.SQL2005, fileGroup);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(UniqueConstraint uniqueKey, long scriptOptions, string batchSeparator, SqlServerCompatibility compatibility, string fileGroup)
		{
			if (uniqueKey == null)
			{
				return new mibeDexScriptChunk();
			}
			return ScriptConstraint(uniqueKey, KeyConstraintClause(uniqueKey.Name, "UNIQUE", uniqueKey.IsClustered, uniqueKey.KeyColumns, uniqueKey.FillFactor, fileGroup != null && fileGroup != "" ? fileGroup : uniqueKey.FileGroup),
				scriptOptions, batchSeparator, true, "", "errSCSyncUQ");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(CheckConstraint check, long scriptOptions, string batchSeparator)
		{
			return Script(check, scriptOptions, batchSeparator, SqlServerCompatibility.SQL2005, true);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(CheckConstraint check, long scriptOptions, string batchSeparator, SqlServerCompatibility compatibility, bool fullStatement)
		{
			if (check == null)
			{
				return new mibeDexScriptChunk();
			}
			string clause = "CONSTRAINT " + Identifier(check.Name) + " CHECK " + (check.IsNotForReplication ? "NOT FOR REPLICATION " : "") + check.Text;
			mibeDexScriptChunk ret = ScriptConstraint(check, clause, scriptOptions, batchSeparator, fullStatement, "", "errSCSyncCheck");
			if (fullStatement && Has(scriptOptions, SharedScriptOptions.OP_ADD) && !check.IsEnabled)
			{
				ret.AppendChunk("ALTER TABLE " + TableOf(check) + " NOCHECK CONSTRAINT " + Identifier(check.Name), BatchSep(batchSeparator));
			}
			return ret;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(DefaultConstraint defaultConstraint, long scriptOptions, string batchSeparator, bool fullStatement)
		{
			return Script(defaultConstraint, scriptOptions, batchSeparator, fullStatement, SqlServerCompatibility.SQL2005, false);
		}

		/// <summary>
		/// With checkExistence the drop is only run when the constraint is there.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(DefaultConstraint defaultConstraint, long scriptOptions, string batchSeparator, bool fullStatement,
			SqlServerCompatibility compatibility, bool checkExistence)
		{
			if (defaultConstraint == null)
			{
				return new mibeDexScriptChunk();
			}
			string clause = "CONSTRAINT " + Identifier(defaultConstraint.Name) + " DEFAULT " + defaultConstraint.Text + " FOR " + Identifier(defaultConstraint.ConstraintColumn);
			if (checkExistence)
			{
				scriptOptions |= (long)mibeDexScriptType.CheckExistence;
			}
			return ScriptConstraint(defaultConstraint, clause, scriptOptions, batchSeparator, fullStatement, "", "errSCSyncDefaultConst");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(ForeignKey foreignKey, long scriptOptions, string batchSeparator)
		{
			return Script(foreignKey, scriptOptions, batchSeparator, SqlServerCompatibility.SQL2005, true);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(ForeignKey foreignKey, long scriptOptions, string batchSeparator, SqlServerCompatibility compatibility, bool fullStatement)
		{
			if (foreignKey == null)
			{
				return new mibeDexScriptChunk();
			}
			StringBuilder sb = new StringBuilder();
			sb.Append("CONSTRAINT ").Append(Identifier(foreignKey.Name)).Append(" FOREIGN KEY (");
			sb.Append(ColumnList(foreignKey.KeyColumns)).Append(") REFERENCES ");
			if (foreignKey.ReferencedTableOwner != null && foreignKey.ReferencedTableOwner != "")
			{
				sb.Append(Identifier(foreignKey.ReferencedTableOwner)).Append(".");
			}
			sb.Append(Identifier(foreignKey.ReferencedTableName)).Append(" (").Append(ColumnList(foreignKey.ReferencedColumns)).Append(")");
			sb.Append(ActionClause(" ON DELETE ", foreignKey.DeleteAction)).Append(ActionClause(" ON UPDATE ", foreignKey.UpdateAction));
			if (foreignKey.IsNotForReplication)
			{
				sb.Append(" NOT FOR REPLICATION");
			}
			string clause = sb.ToString();
			mibeDexScriptChunk ret = ScriptConstraint(foreignKey, clause, scriptOptions, batchSeparator, fullStatement, "", "errSCSyncFK");
			if (fullStatement && Has(scriptOptions, SharedScriptOptions.OP_ADD) && !foreignKey.IsEnabled)
			{
				ret.AppendChunk("ALTER TABLE " + TableOf(foreignKey) + " NOCHECK CONSTRAINT " + Identifier(foreignKey.Name), BatchSep(batchSeparator));
			}
			return ret;
		}

		private static string ColumnList(System.Collections.Generic.List<string> columns)
		{
			StringBuilder sb = new StringBuilder();
			if (columns != null)
			{
				foreach (string column in columns)
					sb.Append(sb.Length > 0 ? ", " : "").Append(Identifier(column));
			}
			return sb.ToString();
		}

		private static string ActionClause(string prefix, ForeignKeyActionType action)
		{
			switch (action)
			{
				case ForeignKeyActionType.Cascade: return prefix + "CASCADE";
				case ForeignKeyActionType.SetNull: return prefix + "SET NULL";
				case ForeignKeyActionType.SetDefault: return prefix + "SET DEFAULT";
			}
			return "";
		}

		#endregion

		#region Indexes

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Index index, long scriptOptions, string batchSeparator, string errorChecking, string fileGroup)
		{
			SqlServerCompatibility compatibility = index != null && index.SqlServerVersion == SqlServerVersion.SQL2000 ? SqlServerCompatibility.SQL2000 : SqlServerCompatibility.SQL2005;
			return Script(index, scriptOptions, batchSeparator, errorChecking, compatibility, fileGroup);
		}

		/// <summary>
		/// Drop and create script of an index; a non-empty fileGroup puts it on that file group.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Index index, long scriptOptions, string batchSeparator, string errorChecking,
			SqlServerCompatibility compatibility, string fileGroup)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (index == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				string table = TableOf(index);
				string header = Header(index, scriptOptions);
				if (Has(scriptOptions, SharedScriptOptions.OP_DROP))
				{
					ret += header;
					string drop = compatibility == SqlServerCompatibility.SQL2000
						? "DROP INDEX " + table + "." + Identifier(index.Name)
						: "DROP INDEX " + Identifier(index.Name) + " ON " + table;
					ret.AppendChunk(WithCheck(drop, errorChecking), sep);
				}
				if (Has(scriptOptions, SharedScriptOptions.OP_ADD))
				{
					if (!ret.IsBlank)
					{
						ret += mibeDexFormat.FormatLineBreak(1);
					}
					ret += header;
					StringBuilder sb = new StringBuilder("CREATE ");
					if (index.IsUnique)
					{
						sb.Append("UNIQUE ");
					}
					sb.Append(index.IsClustered ? "CLUSTERED " : "NONCLUSTERED ");
					sb.Append("INDEX ").Append(Identifier(index.Name)).Append(" ON ").Append(table);
					sb.Append(" (").Append(mibeDexFormat.KeyColumns(index.IndexColumns, false)).Append(")");
					string included = mibeDexFormat.KeyColumnsIncluded(index.IndexColumns);
					if (included != "" && compatibility != SqlServerCompatibility.SQL2000)
					{
						sb.Append(" INCLUDE (").Append(included).Append(")");
					}
					if (index.FilterDefinition != null && index.FilterDefinition != "" && compatibility == SqlServerCompatibility.SQL2008)
					{
						sb.Append(" WHERE ").Append(index.FilterDefinition);
					}
					string with = "";
					if (index.PadIndex)
					{
						with += ", PAD_INDEX = ON";
					}
					if (index.FillFactor > 0 && index.FillFactor < 100)
					{
						with += ", FILLFACTOR = " + index.FillFactor;
					}
					if (index.IgnoreDuplicateKeys)
					{
						with += ", IGNORE_DUP_KEY = ON";
					}
					if (index.NoStatisticsRecompute)
					{
						with += ", STATISTICS_NORECOMPUTE = ON";
					}
					if (compatibility != SqlServerCompatibility.SQL2000)
					{
						if (!index.AllowRowLock)
						{
							with += ", ALLOW_ROW_LOCKS = OFF";
						}
						if (!index.AllowPageLock)
						{
							with += ", ALLOW_PAGE_LOCKS = OFF";
						}
					}
					if (with != "")
					{
						sb.Append(" WITH (").Append(with.Substring(2)).Append(")");
					}
					string group = fileGroup != null && fileGroup != "" ? fileGroup : index.FileGroup;
					if (group != null && group != "")
					{
						sb.Append(" ON ").Append(Identifier(group));
					}
					ret.AppendChunk(WithCheck(sb.ToString(), errorChecking), sep);
					if (index.IsDisabled && compatibility != SqlServerCompatibility.SQL2000)
					{
						ret.AppendChunk("ALTER INDEX " + Identifier(index.Name) + " ON " + table + " DISABLE", sep);
					}
					AppendProperties(ret, index, scriptOptions, batchSeparator);
				}
				return ret;
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException("errScriptIndex", exc);
			}
		}

		#endregion

		#region Defaults, rules and their bindings

		private static mibeDexScriptChunk ScriptBoundObject(Entity entity, string kind, string text, long options, string batchSeparator, string errorKey)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (entity == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				string header = Header(entity, options);
				if (Has(options, SharedScriptOptions.OP_DROP))
				{
					ret += header;
					string exists = Has(options, (long)mibeDexScriptType.CheckExistence) ? ExistsObject(entity) : "";
					ret.AppendChunk(exists + "DROP " + kind + " " + mibeDexFormat.FullNameB(entity), sep);
				}
				if (Has(options, SharedScriptOptions.OP_ADD))
				{
					if (!ret.IsBlank)
					{
						ret += mibeDexFormat.FormatLineBreak(1);
					}
					ret += header;
					ret.AppendChunk(text == null ? "" : text.TrimEnd(), sep);
					AppendProperties(ret, entity, options, batchSeparator);
				}
				return ret;
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException(errorKey, exc);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Rule rule, long scriptOptions, string batchSeparator)
		{
			if (rule is Default)
			{
				return Script((Default)rule, scriptOptions, batchSeparator);
			}
			return ScriptBoundObject(rule, "RULE", rule == null ? "" : rule.Text, scriptOptions, batchSeparator, "errSCSyncRule");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Default defaultObject, long scriptOptions, string batchSeparator)
		{
			return ScriptBoundObject(defaultObject, "DEFAULT", defaultObject == null ? "" : defaultObject.Text, scriptOptions, batchSeparator, "errSCSyncDefault");
		}

		/// <summary>
		/// sp_bindefault / sp_bindrule of an object to a column or data type, and the matching
		/// unbind for the drop.
		/// </summary>
		private static mibeDexScriptChunk ScriptBinding(string bindProc, string unbindProc, string boundName, string target, long options, string batchSeparator, string errorKey)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				string sep = BatchSep(batchSeparator);
				if (Has(options, SharedScriptOptions.OP_DROP))
				{
					ret.AppendChunk("EXEC " + unbindProc + " " + Literal(target), sep);
				}
				if (Has(options, SharedScriptOptions.OP_ADD) && boundName != "")
				{
					if (!ret.IsBlank)
					{
						ret += mibeDexFormat.FormatLineBreak(1);
					}
					ret.AppendChunk("EXEC " + bindProc + " " + Literal(boundName) + ", " + Literal(target), sep);
				}
				return ret;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException(errorKey, exc);
			}
		}

		private static string ColumnTarget(Entity binding)
		{
			string table = binding.Parent == null ? "" : binding.Parent.FullName + ".";
			return table + binding.Name;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(DefaultBoundColumn binding, long scriptOptions, string batchSeparator)
		{
			if (binding == null)
			{
				return new mibeDexScriptChunk();
			}
			string def = binding.BoundDefault == null ? "" : binding.BoundDefault.FullName;
			return ScriptBinding("sp_bindefault", "sp_unbindefault", def, ColumnTarget(binding), scriptOptions, batchSeparator, "errSCSyncDefault");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(RuleBoundColumn binding, long scriptOptions, string batchSeparator)
		{
			if (binding == null)
			{
				return new mibeDexScriptChunk();
			}
			string rule = binding.BoundRule == null ? "" : binding.BoundRule.FullName;
			return ScriptBinding("sp_bindrule", "sp_unbindrule", rule, ColumnTarget(binding), scriptOptions, batchSeparator, "errSCSyncRule");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk ScriptDefaultBoundUDDT(UserDefinedDataType dataType, long scriptOptions, string batchSeparator)
		{
			if (dataType == null)
			{
				return new mibeDexScriptChunk();
			}
			DefaultBoundUDDT bound = dataType.BoundDefault;
			string def = bound.DefaultName == "" ? "" : (bound.DefaultOwner != "" ? bound.DefaultOwner + "." : "") + bound.DefaultName;
			return ScriptBinding("sp_bindefault", "sp_unbindefault", def, dataType.FullName, scriptOptions, batchSeparator, "errSCSyncDefault");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk ScriptRuleBoundUDDT(UserDefinedDataType dataType, long scriptOptions, string batchSeparator)
		{
			if (dataType == null)
			{
				return new mibeDexScriptChunk();
			}
			RuleBoundUDDT bound = dataType.BoundRule;
			string rule = bound.RuleName == "" ? "" : (bound.RuleOwner != "" ? bound.RuleOwner + "." : "") + bound.RuleName;
			return ScriptBinding("sp_bindrule", "sp_unbindrule", rule, dataType.FullName, scriptOptions, batchSeparator, "errSCSyncRule");
		}

		/// <summary>
		/// The text compared between two databases: the create script without batch separators.
		/// </summary>
		private static string ForCmp(mibeDexScriptChunk chunk)
		{
			return chunk == null ? "" : chunk.Script;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string ScriptForCmp(Rule rule, long scriptOptions) { return ForCmp(Script(rule, scriptOptions, "")); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string ScriptForCmp(DefaultBoundColumn binding, long scriptOptions) { return ForCmp(Script(binding, scriptOptions, "")); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string ScriptForCmp(RuleBoundColumn binding, long scriptOptions) { return ForCmp(Script(binding, scriptOptions, "")); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string ScriptForCmp(ForeignKey foreignKey, long scriptOptions) { return ForCmp(Script(foreignKey, scriptOptions, "")); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string ScriptForCmp(DefaultBoundUDDT binding, long scriptOptions)
		{
			return ForCmp(ScriptDefaultBoundUDDT(binding.Parent as UserDefinedDataType, scriptOptions, ""));
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string ScriptForCmp(RuleBoundUDDT binding, long scriptOptions)
		{
			return ForCmp(ScriptRuleBoundUDDT(binding.Parent as UserDefinedDataType, scriptOptions, ""));
		}

		#endregion

		#region User-defined data types

		/// <summary>
		/// CREATE TYPE ... FROM from SQL Server 2005 on, sp_addtype on 2000.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(UserDefinedDataType dataType, long scriptOptions, string batchSeparator)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (dataType == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				string header = Header(dataType, scriptOptions);
				bool sql2000 = dataType.SqlServerVersion == SqlServerVersion.SQL2000;
				if (Has(scriptOptions, SharedScriptOptions.OP_DROP))
				{
					ret += header;
					ret.AppendChunk(sql2000 ? "EXEC sp_droptype " + Literal(dataType.Name) : "DROP TYPE " + mibeDexFormat.FullNameB(dataType), sep);
				}
				if (Has(scriptOptions, SharedScriptOptions.OP_ADD))
				{
					if (!ret.IsBlank)
					{
						ret += mibeDexFormat.FormatLineBreak(1);
					}
					ret += header;
					string baseType = dataType.DataType.ToString().Trim();
					if (sql2000)
					{
						ret.AppendChunk("EXEC sp_addtype " + Literal(dataType.Name) + ", " + Literal(baseType) + ", " + Literal(dataType.AllowNull ? "NULL" : "NOT NULL"), sep);
					}
					else
					{
						ret.AppendChunk("CREATE TYPE " + mibeDexFormat.FullNameB(dataType) + " FROM " + baseType + (dataType.AllowNull ? " NULL" : " NOT NULL"), sep);
					}
					AppendProperties(ret, dataType, scriptOptions, batchSeparator);
				}
				return ret;
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException("errSCSyncUDDT", exc);
			}
		}

		#endregion

		#region Permissions

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Permission permission, long scriptType, string batchSeparator)
		{
			return ScriptPermission_2005(permission, scriptType, batchSeparator);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Permission permission, long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			return ScriptPermission_2005(permission, scriptType, batchSeparator);
		}

		#endregion

		#region Full-text

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(FullTextCatalog catalog, long scriptOptions, string batchSeparator, FullTextCatalogScriptingOptions options)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (catalog == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				if (Has(scriptOptions, SharedScriptOptions.OP_DROP))
				{
					// With its dependencies the full-text indexes in the catalog go first.
					if (options == FullTextCatalogScriptingOptions.WithDependencies && catalog.FullTextCatalogItems != null)
					{
						foreach (Table table in catalog.FullTextCatalogItems)
							ret.AppendChunk("DROP FULLTEXT INDEX ON " + mibeDexFormat.FullNameB(table), sep);
					}
					ret.AppendChunk("DROP FULLTEXT CATALOG " + Identifier(catalog.Name), sep);
				}
				if (Has(scriptOptions, SharedScriptOptions.OP_ADD))
				{
					StringBuilder sb = new StringBuilder("CREATE FULLTEXT CATALOG ").Append(Identifier(catalog.Name));
					if (catalog.FileGroup != null && catalog.FileGroup != "")
					{
						sb.Append(" ON FILEGROUP ").Append(Identifier(catalog.FileGroup));
					}
					if (catalog.FullTextCatalogPath != null && catalog.FullTextCatalogPath != "")
					{
						sb.Append(" IN PATH ").Append(Literal(catalog.FullTextCatalogPath));
					}
					sb.Append(" WITH ACCENT_SENSITIVITY = ").Append(catalog.IsAccentSensitive ? "ON" : "OFF");
					if (catalog.IsDefault)
					{
						sb.Append(" AS DEFAULT");
					}
					ret.AppendChunk(sb.ToString(), sep);
				}
				return ret;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException("errSCCompareFTCat", exc);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(FullTextIndex fullTextIndex, long scriptOptions, string batchSeparator, FullTextScriptingOptions options)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (fullTextIndex == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				string table = mibeDexFormat.ParentFullNameB(fullTextIndex);
				string tracking = fullTextIndex.ChangeTracking == ChangeTrackingEnum.Manual ? "MANUAL"
					: fullTextIndex.ChangeTracking == ChangeTrackingEnum.Off ? "OFF"
					: fullTextIndex.ChangeTracking == ChangeTrackingEnum.OffNoPopulation ? "OFF, NO POPULATION" : "AUTO";
				if (options == FullTextScriptingOptions.CreateOnly)
				{
					StringBuilder sb = new StringBuilder("CREATE FULLTEXT INDEX ON ").Append(table).Append(" (");
					string comma = "";
					if (fullTextIndex.IndexColumns != null)
					{
						foreach (FullTextIndexColumn column in fullTextIndex.IndexColumns)
						{
							sb.Append(comma).Append(Identifier(column.Name));
							if (column.TypeColumnName != null && column.TypeColumnName != "")
							{
								sb.Append(" TYPE COLUMN ").Append(Identifier(column.TypeColumnName));
							}
							sb.Append(" LANGUAGE ").Append(column.Lcid);
							comma = ", ";
						}
					}
					sb.Append(") KEY INDEX ").Append(Identifier(fullTextIndex.UniqueIndex));
					sb.Append(" ON ").Append(Identifier(fullTextIndex.CatalogName));
					sb.Append(" WITH CHANGE_TRACKING ").Append(tracking);
					ret.AppendChunk(sb.ToString(), sep);
					if (!fullTextIndex.IsEnabled)
					{
						ret.AppendChunk("ALTER FULLTEXT INDEX ON " + table + " DISABLE", sep);
					}
				}
				else
				{
					ret.AppendChunk("ALTER FULLTEXT INDEX ON " + table + " SET CHANGE_TRACKING " + (tracking == "OFF, NO POPULATION" ? "OFF" : tracking), sep);
					ret.AppendChunk("ALTER FULLTEXT INDEX ON " + table + (fullTextIndex.IsEnabled ? " ENABLE" : " DISABLE"), sep);
				}
				return ret;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException("errSCCompareFTCat", exc);
			}
		}

		#endregion

		#region Extended properties from SQL Server 2005 on

		/// <summary>
		/// sp_addextendedproperty / sp_updateextendedproperty / sp_dropextendedproperty with the
		/// object's level names; from 2005 on the first level of a schema object is SCHEMA.
		/// </summary>
		private static mibeDexScriptChunk ScriptExtendedProperties_2005(ExtendedProperty objExtProp, long scriptOptions, string batchSeparator, mibeDexScriptType scriptType)
		{
			try
			{
				mibeDexScriptChunk ret = new mibeDexScriptChunk();
				if (objExtProp == null)
				{
					return ret;
				}
				string sep = BatchSep(batchSeparator);
				string prefix = "";
				string value = ExtendedPropertyFormatHelper.ToString(objExtProp.PropertyValue, out prefix);
				string levels =
					Level(objExtProp.Level0Type, false) + ", " + Level(objExtProp.Level0Name, true) + ", " +
					Level(objExtProp.Level1Type, false) + ", " + Level(objExtProp.Level1Name, true) + ", " +
					Level(objExtProp.Level2Type, false) + ", " + Level(objExtProp.Level2Name, true);
				string propName = Literal(objExtProp.Name);
				if (Has(scriptOptions, (long)mibeDexScriptType.DROP))
				{
					ret.AppendChunk("EXEC sp_dropextendedproperty " + propName + ", " + levels + mibeDexFormat.FormatLineBreak(), "");
				}
				if (Has(scriptOptions, (long)mibeDexScriptType.CREATE))
				{
					if (!ret.IsBlank)
					{
						ret.AppendChunk("", sep);
					}
					string proc = scriptType == mibeDexScriptType.None ? "sp_addextendedproperty" : "sp_updateextendedproperty";
					ret.AppendChunk(prefix + "EXEC " + proc + " " + propName + ", " + value + ", " + levels, sep);
				}
				return ret;
			}
			catch (Exception exc)
			{
				throw new SchemaDataException("errScriptExtProp", exc);
			}
		}

		private static string Level(string value, bool isName)
		{
			if (value == null || value == string.Empty)
			{
				return "NULL";
			}
			return isName ? Literal(value) : "'" + mibeDexFormat.FormatForOutputScript(value) + "'";
		}

		#endregion
	}
}
