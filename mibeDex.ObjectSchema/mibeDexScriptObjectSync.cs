using System;
using System.ComponentModel;
using System.Text;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// The scripts the schema synchronization asks of single objects: columns added, altered,
	/// dropped or unbound from their user-defined type, keys as table clauses, triggers,
	/// full-text catalogs and indexes by step, a table's change tracking and data compression,
	/// and a new database.
	/// </summary>
	public sealed partial class mibeDexScriptObject
	{
		#region Columns

		/// <summary>
		/// A column's definition for a CREATE TABLE list, without its default (the table's rebuild
		/// adds the defaults); computed columns may be written as plain columns of their type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Column column, long scriptOptions, string batchSeparator, SqlServerCompatibility compatibility, bool replaceComputedColumns)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (column == null)
			{
				return ret;
			}
			if (replaceComputedColumns && column.IsComputed)
			{
				return ScriptUnbindColumn(column, batchSeparator, false, ColumnActionEnum.Add, true);
			}
			ret += ColumnDefinition(column);
			return ret;
		}

		/// <summary>
		/// Drops a column; with the existence option only when the column is there.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Column column, long scriptOptions, string batchSeparator, bool fullStatement,
			ColumnActionEnum action, bool fullDefinition)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (column == null || !Has(scriptOptions, SharedScriptOptions.OP_DROP))
			{
				return ret;
			}
			string exists = Has(scriptOptions, (long)mibeDexScriptType.CheckExistence)
				? "IF COL_LENGTH(N'" + mibeDexFormat.FormatForOutputScript(TableOf(column)) + "', N'" + mibeDexFormat.FormatForOutputScript(column.Name) + "') IS NOT NULL" + mibeDexFormat.FormatLineBreak(1)
				: "";
			ret.AppendChunk(exists + "ALTER TABLE " + TableOf(column) + " DROP COLUMN " + Identifier(column.Name), BatchSep(batchSeparator));
			return ret;
		}

		/// <summary>
		/// Adds a column (with its default when the DefaultConstraint bit is set) or alters one to
		/// this definition.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Column column, long scriptOptions, string batchSeparator, bool fullStatement,
			ColumnActionEnum action, SqlServerCompatibility compatibility, bool fullDefinition)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (column == null || !Has(scriptOptions, SharedScriptOptions.OP_ADD))
			{
				return ret;
			}
			StringBuilder sb = new StringBuilder("ALTER TABLE ").Append(TableOf(column));
			if (action == ColumnActionEnum.Alter)
			{
				sb.Append(" ALTER COLUMN ").Append(ColumnDefinition(column));
			}
			else
			{
				sb.Append(" ADD ").Append(ColumnDefinition(column));
				DefaultConstraint def = column.ColumnDefault;
				if (def != null && Has(scriptOptions, (long)ScriptOption.DefaultConstraint))
				{
					sb.Append(" CONSTRAINT ").Append(Identifier(def.Name)).Append(" DEFAULT ").Append(def.Text);
				}
			}
			ret.AppendChunk(sb.ToString(), BatchSep(batchSeparator));
			return ret;
		}

		/// <summary>
		/// A column's definition on the native type under its user-defined type, or, for a
		/// computed column, as a plain nullable column of its type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk ScriptUnbindColumn(Column column, string batchSeparator, bool fullStatement,
			ColumnActionEnum action, bool replaceComputedColumns)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (column == null)
			{
				return ret;
			}
			Column plain = new Column(column.Name);
			SqlDataType type = column.DataType;
			if (type.NativeType != null && type.NativeType != "" && type.DataTypeDefinition != SqlDataTypeDefinition.SqlNativeType)
			{
				SqlDataType native = new SqlDataType("", type.NativeType);
				native.NativeType = type.NativeType;
				native.Length = type.Length;
				native.NumericPrecision = type.NumericPrecision;
				native.NumericScale = type.NumericScale;
				type = native;
			}
			plain.DataType = type;
			plain.AllowNull = column.IsComputed || column.AllowNull;
			if (!column.IsComputed)
			{
				plain.Collation = column.Collation;
				plain.IsIdentity = column.IsIdentity;
				plain.IdentitySeed = column.IdentitySeed;
				plain.IdentityIncrement = column.IdentityIncrement;
				plain.IsRowGuidCol = column.IsRowGuidCol;
			}
			ret += ColumnDefinition(plain);
			return ret;
		}

		#endregion

		#region Keys and triggers

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(PrimaryKey primaryKey, long scriptOptions, string batchSeparator, bool fullStatement, string fileGroup)
		{
			return Script(primaryKey, scriptOptions, batchSeparator, SqlServerCompatibility.SQL2005, fullStatement, fileGroup);
		}

		/// <summary>
		/// The primary key as a clause of its table's CREATE TABLE (fullStatement false) or as
		/// ALTER TABLE.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk ScriptPK_2005(PrimaryKey primaryKey, long scriptOptions, string batchSeparator, bool fullStatement,
			string fileGroup, bool checkExistence)
		{
			long options = checkExistence ? scriptOptions | (long)mibeDexScriptType.CheckExistence : scriptOptions;
			return Script(primaryKey, options, batchSeparator, SqlServerCompatibility.SQL2005, fullStatement, fileGroup);
		}

		/// <summary>
		/// The unique constraint as a clause of its table's CREATE TABLE.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk ScriptUQ_2005(UniqueConstraint uniqueKey, long scriptOptions, string batchSeparator, string errorChecking, bool fullStatement)
		{
			if (uniqueKey == null)
			{
				return new mibeDexScriptChunk();
			}
			return ScriptConstraint(uniqueKey, KeyConstraintClause(uniqueKey.Name, "UNIQUE", uniqueKey.IsClustered, uniqueKey.KeyColumns, uniqueKey.FillFactor, uniqueKey.FileGroup),
				scriptOptions, batchSeparator, fullStatement, errorChecking, "errSCSyncUQ");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Trigger trigger, long scriptOptions, string batchSeparator, bool createStatement, string errorChecking,
			SqlServerCompatibility compatibility)
		{
			return Script(trigger, scriptOptions, batchSeparator, createStatement, errorChecking);
		}

		#endregion

		#region Tables and databases

		/// <summary>
		/// Turns change tracking of the table on, with its column tracking, or off.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk ScriptAlterChangeTracking(Table table, string batchSeparator, bool fullStatement, bool trackColumnsUpdated)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (table == null)
			{
				return ret;
			}
			string statement = "ALTER TABLE " + mibeDexFormat.FullNameB(table) + (table.ChangeTrackingEnabled ? " ENABLE" : " DISABLE") + " CHANGE_TRACKING";
			if (table.ChangeTrackingEnabled && trackColumnsUpdated)
			{
				statement += " WITH (TRACK_COLUMNS_UPDATED = " + (table.ChangeTrackingColumnsUpdateEnabled ? "ON" : "OFF") + ")";
			}
			ret.AppendChunk(statement, BatchSep(batchSeparator));
			return ret;
		}

		/// <summary>
		/// Rebuilds the table with its data compression, partition by partition.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk ScriptAlterDataCompression(Table table, string batchSeparator)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (table == null)
			{
				return ret;
			}
			string name = mibeDexFormat.FullNameB(table);
			if (table.DataCompression.Items.Count == 0)
			{
				ret.AppendChunk("ALTER TABLE " + name + " REBUILD WITH (DATA_COMPRESSION = NONE)", BatchSep(batchSeparator));
			}
			foreach (DataCompressionItem item in table.DataCompression.Items)
				ret.AppendChunk("ALTER TABLE " + name + " REBUILD PARTITION = " + item.PartitionNumber + " WITH (DATA_COMPRESSION = "
					+ item.CompressionType.ToString().ToUpperInvariant() + ")", BatchSep(batchSeparator));
			return ret;
		}

		/// <summary>
		/// Creates the database under its name and makes it the current one for the rest of the
		/// script.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(Database database, long scriptOptions, string batchSeparator)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (database != null && Has(scriptOptions, SharedScriptOptions.OP_ADD))
			{
				ret.AppendChunk("CREATE DATABASE " + Identifier(database.Name), BatchSep(batchSeparator));
				ret.AppendChunk("USE " + Identifier(database.Name), BatchSep(batchSeparator));
			}
			return ret;
		}

		#endregion

		#region Full-text by step

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(FullTextCatalog catalog, long scriptOptions, string batchSeparator, SqlServerCompatibility compatibility,
			FullTextCatalogScriptingOptions options)
		{
			switch (options)
			{
				case FullTextCatalogScriptingOptions.DropFullTextCatalog:
					return Script(catalog, SharedScriptOptions.OP_DROP, batchSeparator, FullTextCatalogScriptingOptions.DomainIntegrityChecks);
				case FullTextCatalogScriptingOptions.AddFullTextCatalog:
					return Script(catalog, SharedScriptOptions.OP_ADD, batchSeparator, FullTextCatalogScriptingOptions.DomainIntegrityChecks);
			}
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (catalog == null)
			{
				return ret;
			}
			string statement = "ALTER FULLTEXT CATALOG " + Identifier(catalog.Name);
			if (options == FullTextCatalogScriptingOptions.AlterFullTextCatalogSetToDefault)
			{
				statement += " AS DEFAULT";
			}
			else
			{
				statement += " REBUILD WITH ACCENT_SENSITIVITY = " + (catalog.IsAccentSensitive ? "ON" : "OFF");
			}
			ret.AppendChunk(statement, BatchSep(batchSeparator));
			return ret;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(FullTextIndex fullTextIndex, long scriptOptions, string batchSeparator, SqlServerCompatibility compatibility,
			FullTextScriptingOptions options)
		{
			if (options == FullTextScriptingOptions.AddFullTextIndex)
			{
				return Script(fullTextIndex, scriptOptions, batchSeparator, FullTextScriptingOptions.CreateOnly);
			}
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (fullTextIndex == null)
			{
				return ret;
			}
			string table = mibeDexFormat.ParentFullNameB(fullTextIndex);
			string statement;
			switch (options)
			{
				case FullTextScriptingOptions.DropFullTextIndex:
					statement = "DROP FULLTEXT INDEX ON " + table;
					break;
				case FullTextScriptingOptions.AlterFullTextIndexWithActivation:
					statement = "ALTER FULLTEXT INDEX ON " + table + (fullTextIndex.IsEnabled ? " ENABLE" : " DISABLE");
					break;
				case FullTextScriptingOptions.AlterFullTextIndexWithStoplist:
					statement = "ALTER FULLTEXT INDEX ON " + table + " SET STOPLIST "
						+ (fullTextIndex.StopListType == StopListType.Custom ? Identifier(fullTextIndex.CustomStopListName) : fullTextIndex.StopListType == StopListType.System ? "SYSTEM" : "OFF");
					break;
				default:
					statement = "ALTER FULLTEXT INDEX ON " + table + " SET CHANGE_TRACKING "
						+ (fullTextIndex.ChangeTracking == ChangeTrackingEnum.Manual ? "MANUAL" : fullTextIndex.ChangeTracking == ChangeTrackingEnum.Auto ? "AUTO" : "OFF");
					break;
			}
			ret.AppendChunk(statement, BatchSep(batchSeparator));
			return ret;
		}

		/// <summary>
		/// Adds a column to a full-text index (scriptOptions 2) or drops one from it (1).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static mibeDexScriptChunk Script(FullTextIndex fullTextIndex, FullTextIndexColumn column, long scriptOptions, string batchSeparator,
			SqlServerCompatibility compatibility)
		{
			mibeDexScriptChunk ret = new mibeDexScriptChunk();
			if (fullTextIndex == null || column == null)
			{
				return ret;
			}
			string statement = "ALTER FULLTEXT INDEX ON " + mibeDexFormat.ParentFullNameB(fullTextIndex);
			if (Has(scriptOptions, SharedScriptOptions.OP_DROP))
			{
				statement += " DROP (" + Identifier(column.Name) + ")";
			}
			else
			{
				statement += " ADD (" + Identifier(column.Name);
				if (column.TypeColumnName != null && column.TypeColumnName != "")
				{
					statement += " TYPE COLUMN " + Identifier(column.TypeColumnName);
				}
				statement += " LANGUAGE " + column.Lcid + ")";
			}
			ret.AppendChunk(statement, BatchSep(batchSeparator));
			return ret;
		}

		#endregion
	}
}
