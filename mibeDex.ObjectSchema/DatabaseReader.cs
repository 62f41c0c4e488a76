using System;
using System.Data;
using System.Data.SqlClient;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Reading a database's schema from the catalog views of SQL Server 2005 and later. Every
	/// query takes its values as parameters.
	/// </summary>
	public partial class Database
	{
		/// <summary>
		/// Reads the object kinds whose <see cref="ObjectType"/> bits are set in schemaObjects,
		/// replacing what the model held. schemaOptions with RaiseObjectsEvents reports progress
		/// through <see cref="DBObjectEvent"/>.
		/// </summary>
		public void ReadSchemaInformation(long schemaObjects, long schemaOptions)
		{
			// A database loaded from a snapshot already holds its schema.
			if (bLoadedFromSnapshot)
			{
				return;
			}
			if (oConnection == null)
			{
				throw new SchemaDataException("errNoConnection");
			}

			ClearCollections();
			bLoadedFromSnapshot = false;
			bool report = (schemaOptions & (long)SchemaCompareOption.RaiseObjectsEvents) != 0;
			SqlConnection conn = null;
			try
			{
				conn = oConnection.OpenConnection(name);
				if (conn == null || conn.State != ConnectionState.Open)
				{
					throw new SchemaDataException("errNoConnection");
				}

				ReadOptions(conn);
				Read(conn, schemaObjects, ObjectType.Schema, report, "schemas", ReadSchemas);
				Read(conn, schemaObjects, ObjectType.User, report, "users", ReadUsers);
				Read(conn, schemaObjects, ObjectType.Role, report, "roles", ReadRoles);
				Read(conn, schemaObjects, ObjectType.FileGroup, report, "file groups", ReadFileGroups);
				Read(conn, schemaObjects, ObjectType.DBLogFile, report, "log files", ReadLogFiles);
				Read(conn, schemaObjects, ObjectType.UserDefinedDataType, report, "user-defined data types", ReadDataTypes);
				Read(conn, schemaObjects, ObjectType.Default, report, "defaults", ReadDefaults);
				Read(conn, schemaObjects, ObjectType.Rule, report, "rules", ReadRules);
				Read(conn, schemaObjects, ObjectType.Table, report, "tables", ReadTables);
				Read(conn, schemaObjects, ObjectType.View, report, "views", ReadViews);
				Read(conn, schemaObjects, (ObjectType)((long)ObjectType.Table | (long)ObjectType.View), report, "triggers", ReadTriggers);
				Read(conn, schemaObjects, ObjectType.Table, report, "bound defaults and rules", ReadBindings);
				if ((schemaObjects & (long)ObjectType.Table) != 0)
				{
					Read(conn, schemaObjects, ObjectType.FullTextIndex, report, "full-text indexes", ReadFullTextIndexes);
				}
				Read(conn, schemaObjects, ObjectType.StoredProcedure, report, "stored procedures", ReadProcedures);
				Read(conn, schemaObjects, ObjectType.UserDefinedFunction, report, "functions", ReadFunctions);
				Read(conn, schemaObjects, ObjectType.Synonym, report, "synonyms", ReadSynonyms);
				ReadOtherObjects(conn, schemaObjects, report);
				Read(conn, schemaObjects, ObjectType.ExtendedProperty, report, "extended properties", ReadExtendedProperties);
				Read(conn, schemaObjects, ObjectType.Permission, report, "permissions", ReadPermissions);

				// Views, functions and procedures are ranked by their dependencies when asked to be
				// ordered so.
				long ordered = 0;
				if ((schemaOptions & (long)SchemaCompareOption.OrderViewsByDependency) != 0)
				{
					ordered |= (long)ObjectType.View;
				}
				if ((schemaOptions & (long)SchemaCompareOption.OrderFunctionsByDependency) != 0)
				{
					ordered |= (long)ObjectType.UserDefinedFunction;
				}
				if ((schemaOptions & (long)SchemaCompareOption.OrderProceduresByDependency) != 0)
				{
					ordered |= (long)ObjectType.StoredProcedure;
				}
				ordered &= schemaObjects;
				if (ordered != 0)
				{
					new DependencyHelper(this, ordered, report ? oObjectEvent : null).BuildDependencies(conn, oConnection.CommandTimeout > 0 ? oConnection.CommandTimeout : 30, version);
				}
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errReadObject", ex);
			}
			finally
			{
				if (conn != null && conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}

		private delegate void Reader(SqlConnection conn);

		private void Read(SqlConnection conn, long schemaObjects, ObjectType kind, bool report, string what, Reader reader)
		{
			if ((schemaObjects & (long)kind) == 0)
			{
				return;
			}
			if (report)
			{
				OnObjectEvent(mibeDexSchemaEventMessages.GetMessage("SchemaReadObjects").Replace("%s", what));
			}
			reader(conn);
		}

		#region Query helpers

		private DataTable Query(SqlConnection conn, string sql, params SqlParameter[] parameters)
		{
			SqlCommand cmd = new SqlCommand(sql, conn);
			cmd.CommandType = CommandType.Text;
			cmd.CommandTimeout = oConnection.CommandTimeout > 0 ? oConnection.CommandTimeout : 30;
			foreach (SqlParameter parameter in parameters)
				cmd.Parameters.Add(parameter);
			DataTable table = new DataTable();
			using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				adapter.Fill(table);
			return table;
		}

		private static string Str(DataRow row, string column)
		{
			object value = row[column];
			return value == DBNull.Value ? string.Empty : Convert.ToString(value);
		}

		private static int Int(DataRow row, string column)
		{
			object value = row[column];
			return value == DBNull.Value ? 0 : Convert.ToInt32(value);
		}

		private static bool Bool(DataRow row, string column)
		{
			object value = row[column];
			return value != DBNull.Value && Convert.ToInt32(value) != 0;
		}

		private bool Wanted(ObjectType kind, string objectName)
		{
			SchemaFilter filter = schemaFilters.GetFilter(kind);
			return filter == null || filter.IsValid(objectName);
		}

		#endregion

		#region Database options, schemas and principals

		private void ReadOptions(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT is_auto_create_stats_on, is_auto_update_stats_on, is_auto_close_on, is_auto_shrink_on, \n" +
				"is_ansi_null_default_on, is_ansi_nulls_on, is_ansi_warnings_on, is_ansi_padding_on, is_arithabort_on, \n" +
				"is_concat_null_yields_null_on, is_cursor_close_on_commit_on, is_local_cursor_default, is_numeric_roundabort_on, \n" +
				"is_quoted_identifier_on, is_recursive_triggers_on, recovery_model_desc, is_broker_enabled, \n" +
				"snapshot_isolation_state, is_read_committed_snapshot_on, page_verify_option_desc, is_parameterization_forced, \n" +
				"is_fulltext_enabled, collation_name \n" +
				"FROM sys.databases WHERE name = @DatabaseName",
				new SqlParameter("@DatabaseName", name));
			if (t.Rows.Count == 0)
			{
				return;
			}
			DataRow r = t.Rows[0];
			oOption.AutoCreateStat = Bool(r, "is_auto_create_stats_on");
			oOption.AutoUpdateStat = Bool(r, "is_auto_update_stats_on");
			oOption.AutoClose = Bool(r, "is_auto_close_on");
			oOption.AutoShrink = Bool(r, "is_auto_shrink_on");
			oOption.AnsiNullDefault = Bool(r, "is_ansi_null_default_on");
			oOption.AnsiNulls = Bool(r, "is_ansi_nulls_on");
			oOption.AnsiWarnings = Bool(r, "is_ansi_warnings_on");
			oOption.AnsiPadding = Bool(r, "is_ansi_padding_on");
			oOption.ArithmeticAbort = Bool(r, "is_arithabort_on");
			oOption.ConcatNull = Bool(r, "is_concat_null_yields_null_on");
			oOption.CursorCloseOnCommit = Bool(r, "is_cursor_close_on_commit_on");
			oOption.DefaultToLocalCursor = Bool(r, "is_local_cursor_default");
			oOption.NumericRoundAbort = Bool(r, "is_numeric_roundabort_on");
			oOption.QuotedIdentifier = Bool(r, "is_quoted_identifier_on");
			oOption.RecursiveTriggers = Bool(r, "is_recursive_triggers_on");
			oOption.Recovery = Str(r, "recovery_model_desc");
			oOption.BrokerEnabled = Bool(r, "is_broker_enabled");
			oOption.AllowSnapshotIsolation = Int(r, "snapshot_isolation_state") == 1;
			oOption.ReadCommitedSnapshot = Bool(r, "is_read_committed_snapshot_on");
			oOption.PageVerify = Str(r, "page_verify_option_desc");
			oOption.IsParameterizationForced = Bool(r, "is_parameterization_forced");
			string collation = Str(r, "collation_name");
			oOption.IsCaseSensitive = collation.IndexOf("_CS", StringComparison.OrdinalIgnoreCase) >= 0;
			bFulltextEnabled = Bool(r, "is_fulltext_enabled");
		}

		private void ReadSchemas(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.schema_id, s.name, p.name AS owner_name FROM sys.schemas s \n" +
				"LEFT JOIN sys.database_principals p ON p.principal_id = s.principal_id \n" +
				"WHERE s.schema_id < 16384 AND s.name NOT IN (N'sys', N'INFORMATION_SCHEMA', N'guest') ORDER BY s.name");
			foreach (DataRow r in t.Rows)
			{
				Schema schema = new Schema(Str(r, "owner_name"), Str(r, "name"));
				schema.ID = Int(r, "schema_id");
				schema.Parent = this;
				schemas.Add(schema);
			}
		}

		private void ReadUsers(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT p.name, p.type, p.default_schema_name, l.name AS login_name \n" +
				"FROM sys.database_principals p LEFT JOIN sys.server_principals l ON l.sid = p.sid \n" +
				"WHERE p.type IN ('S', 'U', 'G', 'C', 'K') AND p.principal_id > 4 ORDER BY p.name");
			foreach (DataRow r in t.Rows)
			{
				string userName = Str(r, "name");
				if (!Wanted(ObjectType.User, userName))
				{
					continue;
				}
				User user = new User(userName);
				user.Parent = this;
				user.UserLogin = Str(r, "login_name");
				user.DefaultSchema = Str(r, "default_schema_name");
				switch (Str(r, "type").Trim())
				{
					case "U": user.LoginType = UserLoginType.WindowsUser; break;
					case "G": user.LoginType = UserLoginType.WindowsGroup; break;
					case "C": user.LoginType = UserLoginType.Certificate; break;
					case "K": user.LoginType = UserLoginType.AsymmetricKey; break;
					default: user.LoginType = UserLoginType.SqlServerLogin; break;
				}
				users.Add(user);
			}
		}

		private void ReadRoles(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT r.name, r.type, r.is_fixed_role, o.name AS owner_name FROM sys.database_principals r \n" +
				"LEFT JOIN sys.database_principals o ON o.principal_id = r.owning_principal_id \n" +
				"WHERE r.type IN ('R', 'A') AND r.name <> N'public' ORDER BY r.name");
			foreach (DataRow r in t.Rows)
			{
				string roleName = Str(r, "name");
				if (!Wanted(ObjectType.Role, roleName))
				{
					continue;
				}
				Role role = new Role(Str(r, "owner_name"), roleName);
				role.Parent = this;
				role.IsApplicationRole = Str(r, "type").Trim() == "A";
				role.IsFixedRole = Bool(r, "is_fixed_role");
				roles.Add(role);
			}

			DataTable m = Query(conn,
				"SELECT r.name AS role_name, p.name AS member_name, p.type AS member_type FROM sys.database_role_members rm \n" +
				"INNER JOIN sys.database_principals r ON r.principal_id = rm.role_principal_id \n" +
				"INNER JOIN sys.database_principals p ON p.principal_id = rm.member_principal_id");
			foreach (DataRow r in m.Rows)
			{
				Role role = roles.GetItem(Str(r, "role_name"));
				if (role == null)
				{
					continue;
				}
				string memberName = Str(r, "member_name");
				string memberType = Str(r, "member_type").Trim();
				if (memberType == "R" || memberType == "A")
				{
					Role memberRole = roles.GetItem(memberName);
					if (memberRole != null)
					{
						role.Members.Add(memberRole);
						memberRole.MemberIn.Add(role);
					}
				}
				else
				{
					User user = users.GetItem(memberName);
					if (user != null)
					{
						role.Members.Add(user);
						user.Roles.Add(role);
					}
				}
			}
		}

		private void ReadFileGroups(SqlConnection conn)
		{
			DataTable t = Query(conn, "SELECT name, is_default, is_read_only, type FROM sys.filegroups ORDER BY name");
			foreach (DataRow r in t.Rows)
			{
				FileGroup group = new FileGroup(Str(r, "name"));
				group.Parent = this;
				group.Primary = Str(r, "name") == "PRIMARY";
				group.Default = Bool(r, "is_default");
				group.ReadOnly = Bool(r, "is_read_only");
				fileGroups.Add(group);
			}
		}

		private void ReadLogFiles(SqlConnection conn)
		{
			mibeDexSysQueryLogFile query = new mibeDexSysQueryLogFile(version);
			DataTable t = query.ReadSystemQuery(conn, oConnection.CommandTimeout > 0 ? oConnection.CommandTimeout : 30);
			foreach (DataRow r in t.Rows)
			{
				DatabaseLogFile file = (DatabaseLogFile)query.InitObject(r, (object[])null);
				file.Parent = this;
				logFiles.Add(file);
			}
		}

		#endregion

		#region Data types, defaults and rules

		private static SqlDataType ReadDataType(DataRow r, string typeColumn, string baseColumn)
		{
			string typeName = Str(r, typeColumn);
			string baseName = Str(r, baseColumn);
			bool userType = Bool(r, "is_user_defined");
			// CLR types of the user; the system's own (hierarchyid, geometry...) are written as native.
			bool assemblyType = userType && Bool(r, "is_assembly_type");
			SqlDataType type = new SqlDataType(userType ? Str(r, "type_schema") : "", typeName);
			int maxLength = Int(r, "max_length");
			string native = baseName;
			if (maxLength == -1 && (native == "varchar" || native == "nvarchar" || native == "varbinary"))
			{
				native = native + "(max)";
				if (!userType)
				{
					type.Name = native;
				}
			}
			type.NativeType = assemblyType ? "" : native;
			if (native == "nchar" || native == "nvarchar")
			{
				maxLength = maxLength / 2;
			}
			type.Length = maxLength;
			type.NumericPrecision = Int(r, "precision");
			type.NumericScale = Int(r, "scale");
			if (assemblyType)
			{
				type.DataTypeDefinition = SqlDataTypeDefinition.UserDefinedType;
			}
			else if (userType)
			{
				type.DataTypeDefinition = SqlDataTypeDefinition.UserDefinedDataType;
			}
			if (native == "xml" && Str(r, "xml_collection") != "")
			{
				type.XmlSchemaCollectionName = Str(r, "xml_collection");
				type.XmlSchemaCollectionOwner = Str(r, "xml_collection_schema");
				type.IsXmlDocument = Bool(r, "is_xml_document");
			}
			return type;
		}

		private void ReadDataTypes(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.name AS type_schema, t.name AS type_name, b.name AS base_name, t.max_length, t.precision, t.scale, \n" +
				"t.is_nullable, t.is_user_defined, t.is_assembly_type, CAST(0 AS bit) AS is_xml_document, N'' AS xml_collection, N'' AS xml_collection_schema, \n" +
				"ds.name AS default_schema, d.name AS default_name, rs.name AS rule_schema, ru.name AS rule_name \n" +
				"FROM sys.types t INNER JOIN sys.schemas s ON s.schema_id = t.schema_id \n" +
				"INNER JOIN sys.types b ON b.user_type_id = t.system_type_id \n" +
				"LEFT JOIN sys.objects d ON d.object_id = t.default_object_id LEFT JOIN sys.schemas ds ON ds.schema_id = d.schema_id \n" +
				"LEFT JOIN sys.objects ru ON ru.object_id = t.rule_object_id LEFT JOIN sys.schemas rs ON rs.schema_id = ru.schema_id \n" +
				"WHERE t.is_user_defined = 1 AND t.is_assembly_type = 0 ORDER BY s.name, t.name");
			foreach (DataRow r in t.Rows)
			{
				string typeName = Str(r, "type_name");
				if (!Wanted(ObjectType.UserDefinedDataType, typeName))
				{
					continue;
				}
				UserDefinedDataType uddt = new UserDefinedDataType(Str(r, "type_schema"), typeName);
				uddt.Parent = this;
				uddt.SqlServerVersion = version;
				SqlDataType baseType = ReadDataType(r, "base_name", "base_name");
				baseType.Owner = "";
				baseType.DataTypeDefinition = SqlDataTypeDefinition.SqlNativeType;
				if (baseType.NativeType.EndsWith("(max)"))
				{
					baseType.Name = baseType.NativeType;
				}
				uddt.DataType = baseType;
				uddt.AllowNull = Bool(r, "is_nullable");
				uddt.BoundDefault.DefaultOwner = Str(r, "default_schema");
				uddt.BoundDefault.DefaultName = Str(r, "default_name");
				uddt.BoundRule.RuleOwner = Str(r, "rule_schema");
				uddt.BoundRule.RuleName = Str(r, "rule_name");
				userDefinedDataTypes.Add(uddt);
			}
		}

		private DataTable ReadModules(SqlConnection conn, string types)
		{
			return Query(conn,
				"SELECT o.object_id, s.name AS schema_name, o.name, RTRIM(o.type) AS type, m.definition, m.uses_ansi_nulls, m.uses_quoted_identifier, \n" +
				"CAST(CASE WHEN m.definition IS NULL THEN 1 ELSE 0 END AS bit) AS is_encrypted, \n" +
				"CAST(ISNULL(OBJECTPROPERTY(o.object_id, N'IsSchemaBound'), 0) AS bit) AS is_schema_bound, \n" +
				"CAST(ISNULL(m.is_schema_bound, 0) AS bit) AS module_schema_bound, o.parent_object_id \n" +
				"FROM sys.objects o INNER JOIN sys.schemas s ON s.schema_id = o.schema_id \n" +
				"LEFT JOIN sys.sql_modules m ON m.object_id = o.object_id \n" +
				"WHERE o.is_ms_shipped = 0 AND CHARINDEX(N',' + RTRIM(o.type) + N',', @Types) > 0 ORDER BY s.name, o.name",
				new SqlParameter("@Types", "," + types + ","));
		}

		private void ReadDefaults(SqlConnection conn)
		{
			foreach (DataRow r in ReadModules(conn, "D").Rows)
			{
				if (Int(r, "parent_object_id") != 0 || !Wanted(ObjectType.Default, Str(r, "name")))
				{
					continue;
				}
				Default item = new Default(Str(r, "schema_name"), Str(r, "name"));
				item.Parent = this;
				item.Text = Str(r, "definition");
				defaults.Add(item);
			}
			// The data types read before, bound to these defaults.
			foreach (UserDefinedDataType uddt in userDefinedDataTypes)
			{
				Default item = defaults.GetItem(uddt.BoundDefault.DefaultOwner, uddt.BoundDefault.DefaultName);
				if (item != null)
				{
					item.BoundDataTypes.Add(DataTypeItem(uddt));
				}
			}
		}

		private static PropertyContainer DataTypeItem(UserDefinedDataType uddt)
		{
			PropertyContainer item = new PropertyContainer(2);
			item[0] = uddt.Owner;
			item[1] = uddt.Name;
			return item;
		}

		private void ReadRules(SqlConnection conn)
		{
			foreach (DataRow r in ReadModules(conn, "R").Rows)
			{
				if (!Wanted(ObjectType.Rule, Str(r, "name")))
				{
					continue;
				}
				Rule item = new Rule(Str(r, "schema_name"), Str(r, "name"));
				item.Parent = this;
				item.Text = Str(r, "definition");
				rules.Add(item);
			}
			foreach (UserDefinedDataType uddt in userDefinedDataTypes)
			{
				Rule item = rules.GetItem(uddt.BoundRule.RuleOwner, uddt.BoundRule.RuleName);
				if (item != null)
				{
					item.BoundDataTypes.Add(DataTypeItem(uddt));
				}
			}
		}

		#endregion

		#region Tables

		private void ReadTables(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT t.object_id, s.name AS schema_name, t.name, t.uses_ansi_nulls, ds.name AS file_group, lob.name AS text_file_group \n" +
				"FROM sys.tables t INNER JOIN sys.schemas s ON s.schema_id = t.schema_id \n" +
				"LEFT JOIN sys.indexes i ON i.object_id = t.object_id AND i.index_id < 2 \n" +
				"LEFT JOIN sys.data_spaces ds ON ds.data_space_id = i.data_space_id \n" +
				"LEFT JOIN sys.data_spaces lob ON lob.data_space_id = t.lob_data_space_id \n" +
				"WHERE t.is_ms_shipped = 0 ORDER BY s.name, t.name");
			System.Collections.Hashtable byId = new System.Collections.Hashtable();
			foreach (DataRow r in t.Rows)
			{
				string tableName = Str(r, "name");
				if (!Wanted(ObjectType.Table, tableName))
				{
					continue;
				}
				Table table = new Table(Str(r, "schema_name"), tableName);
				table.Parent = this;
				table.SqlServerVersion = version;
				table.AnsiNullsOn = Bool(r, "uses_ansi_nulls");
				table.TableFileGroup = Str(r, "file_group");
				table.TextFileGroup = Str(r, "text_file_group");
				tables.Add(table);
				byId[Int(r, "object_id")] = table;
			}
			if (byId.Count == 0)
			{
				return;
			}

			ReadColumns(conn, byId);
			ReadDefaultConstraints(conn, byId);
			ReadKeysAndIndexes(conn, byId);
			ReadForeignKeys(conn, byId);
			ReadCheckConstraints(conn, byId);
		}

		private void ReadColumns(SqlConnection conn, System.Collections.Hashtable tablesById)
		{
			DataTable t = Query(conn,
				"SELECT c.object_id, c.column_id, c.name, ts.name AS type_schema, ty.name AS type_name, bt.name AS base_name, \n" +
				"c.max_length, c.precision, c.scale, c.is_nullable, c.is_identity, c.is_rowguidcol, c.is_computed, c.collation_name, \n" +
				"ty.is_user_defined, ty.is_assembly_type, c.is_xml_document, xc.name AS xml_collection, xs.name AS xml_collection_schema, \n" +
				"CAST(ISNULL(ic.seed_value, 1) AS bigint) AS seed_value, CAST(ISNULL(ic.increment_value, 1) AS bigint) AS increment_value, \n" +
				"CAST(ISNULL(ic.is_not_for_replication, 0) AS bit) AS is_not_for_replication, \n" +
				"cc.definition AS computed_text, CAST(ISNULL(cc.is_persisted, 0) AS bit) AS is_persisted \n" +
				"FROM sys.columns c INNER JOIN sys.tables tb ON tb.object_id = c.object_id \n" +
				"INNER JOIN sys.types ty ON ty.user_type_id = c.user_type_id INNER JOIN sys.schemas ts ON ts.schema_id = ty.schema_id \n" +
				"LEFT JOIN sys.types bt ON bt.user_type_id = c.system_type_id \n" +
				"LEFT JOIN sys.identity_columns ic ON ic.object_id = c.object_id AND ic.column_id = c.column_id \n" +
				"LEFT JOIN sys.computed_columns cc ON cc.object_id = c.object_id AND cc.column_id = c.column_id \n" +
				"LEFT JOIN sys.xml_schema_collections xc ON xc.xml_collection_id = c.xml_collection_id AND c.xml_collection_id <> 0 \n" +
				"LEFT JOIN sys.schemas xs ON xs.schema_id = xc.schema_id \n" +
				"WHERE tb.is_ms_shipped = 0 ORDER BY c.object_id, c.column_id");
			foreach (DataRow r in t.Rows)
			{
				Table table = (Table)tablesById[Int(r, "object_id")];
				if (table == null)
				{
					continue;
				}
				Column column = new Column(Str(r, "name"));
				column.SqlServerVersion = version;
				column.DataType = ReadDataType(r, "type_name", Bool(r, "is_user_defined") ? "base_name" : "type_name");
				column.AllowNull = Bool(r, "is_nullable");
				column.IsIdentity = Bool(r, "is_identity");
				column.IdentitySeed = Convert.ToInt64(r["seed_value"]);
				column.IdentityIncrement = Convert.ToInt64(r["increment_value"]);
				column.IsNotForReplication = Bool(r, "is_not_for_replication");
				column.IsRowGuidCol = Bool(r, "is_rowguidcol");
				column.IsComputed = Bool(r, "is_computed");
				column.ComputedText = Str(r, "computed_text");
				column.IsPersisted = Bool(r, "is_persisted");
				column.Collation = Str(r, "collation_name");
				column.Ordinal = Int(r, "column_id");
				table.AddObjectToCollection(column);
			}
		}

		private void ReadDefaultConstraints(SqlConnection conn, System.Collections.Hashtable tablesById)
		{
			DataTable t = Query(conn,
				"SELECT d.parent_object_id, d.name, d.definition, c.name AS column_name FROM sys.default_constraints d \n" +
				"INNER JOIN sys.columns c ON c.object_id = d.parent_object_id AND c.column_id = d.parent_column_id \n" +
				"WHERE d.is_ms_shipped = 0");
			foreach (DataRow r in t.Rows)
			{
				Table table = (Table)tablesById[Int(r, "parent_object_id")];
				if (table == null)
				{
					continue;
				}
				DefaultConstraint def = new DefaultConstraint(Str(r, "name"));
				def.SqlServerVersion = version;
				def.Text = Str(r, "definition");
				def.ConstraintColumn = Str(r, "column_name");
				table.AddObjectToCollection(def);
				Column column = table.Columns.GetItem(def.ConstraintColumn);
				if (column != null)
				{
					column.ColumnDefault = def;
				}
			}
		}

		private void ReadKeysAndIndexes(SqlConnection conn, System.Collections.Hashtable tablesById)
		{
			DataTable t = Query(conn,
				"SELECT i.object_id, i.index_id, i.name, i.type, i.is_unique, i.is_primary_key, i.is_unique_constraint, i.ignore_dup_key, \n" +
				"i.fill_factor, i.is_padded, i.is_disabled, i.allow_row_locks, i.allow_page_locks, ds.name AS file_group \n" +
				"FROM sys.indexes i INNER JOIN sys.tables tb ON tb.object_id = i.object_id \n" +
				"LEFT JOIN sys.data_spaces ds ON ds.data_space_id = i.data_space_id \n" +
				"WHERE tb.is_ms_shipped = 0 AND i.type IN (1, 2, 3) AND i.is_hypothetical = 0 ORDER BY i.object_id, i.index_id");
			DataTable xml = Query(conn, "SELECT object_id, index_id, secondary_type FROM sys.xml_indexes");
			DataTable cols = Query(conn,
				"SELECT ic.object_id, ic.index_id, c.name, ic.is_descending_key, ic.is_included_column FROM sys.index_columns ic \n" +
				"INNER JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id \n" +
				"INNER JOIN sys.tables tb ON tb.object_id = ic.object_id WHERE tb.is_ms_shipped = 0 \n" +
				"ORDER BY ic.object_id, ic.index_id, ic.is_included_column, ic.key_ordinal, ic.index_column_id");
			foreach (DataRow r in t.Rows)
			{
				Table table = (Table)tablesById[Int(r, "object_id")];
				if (table == null)
				{
					continue;
				}
				KeyColumnCollection keyColumns = new KeyColumnCollection();
				foreach (DataRow c in cols.Select("object_id = " + Int(r, "object_id") + " AND index_id = " + Int(r, "index_id")))
				{
					Column column = table.Columns.GetItem(Str(c, "name"));
					if (column == null)
					{
						continue;
					}
					KeyColumn key = new KeyColumn(column, Bool(c, "is_descending_key") ? SortOrderType.DESC : SortOrderType.ASC);
					key.IsIncluded = Bool(c, "is_included_column");
					keyColumns.Add(key);
				}
				bool clustered = Int(r, "type") == 1;
				if (Int(r, "type") == 3)
				{
					// An XML index; a secondary one names its kind (P path, V value, R property).
					XmlIndex xmlIndex = new XmlIndex(Str(r, "name"));
					DataRow[] kind = xml.Select("object_id = " + Int(r, "object_id") + " AND index_id = " + Int(r, "index_id"));
					string secondary = kind.Length == 0 ? "" : Str(kind[0], "secondary_type").Trim();
					xmlIndex.SecondaryXmlIndexType = secondary == "P" ? SecondaryXmlIndexType.Path
						: secondary == "V" ? SecondaryXmlIndexType.Value
						: secondary == "R" ? SecondaryXmlIndexType.Property : SecondaryXmlIndexType.None;
					xmlIndex.FillFactor = Int(r, "fill_factor");
					xmlIndex.PadIndex = Bool(r, "is_padded");
					xmlIndex.AllowRowLock = Bool(r, "allow_row_locks");
					xmlIndex.AllowPageLock = Bool(r, "allow_page_locks");
					foreach (KeyColumn key in keyColumns)
						xmlIndex.IndexColumns.Add(key);
					table.AddObjectToCollection(xmlIndex);
				}
				else if (Bool(r, "is_primary_key"))
				{
					PrimaryKey pk = new PrimaryKey(Str(r, "name"));
					pk.IsClustered = clustered;
					pk.FillFactor = Int(r, "fill_factor");
					pk.FileGroup = Str(r, "file_group");
					foreach (KeyColumn key in keyColumns)
						pk.KeyColumns.Add(key);
					table.AddObjectToCollection(pk);
				}
				else if (Bool(r, "is_unique_constraint"))
				{
					UniqueConstraint uq = new UniqueConstraint(Str(r, "name"));
					uq.IsClustered = clustered;
					uq.FillFactor = Int(r, "fill_factor");
					uq.FileGroup = Str(r, "file_group");
					foreach (KeyColumn key in keyColumns)
						uq.KeyColumns.Add(key);
					table.AddObjectToCollection(uq);
				}
				else
				{
					Index index = new Index(Str(r, "name"));
					index.SqlServerVersion = version;
					index.IsClustered = clustered;
					index.IsUnique = Bool(r, "is_unique");
					index.IgnoreDuplicateKeys = Bool(r, "ignore_dup_key");
					index.FillFactor = Int(r, "fill_factor");
					index.PadIndex = Bool(r, "is_padded");
					index.IsDisabled = Bool(r, "is_disabled");
					index.AllowRowLock = Bool(r, "allow_row_locks");
					index.AllowPageLock = Bool(r, "allow_page_locks");
					index.FileGroup = Str(r, "file_group");
					foreach (KeyColumn key in keyColumns)
						index.IndexColumns.Add(key);
					table.AddObjectToCollection(index);
				}
			}
		}

		private void ReadForeignKeys(SqlConnection conn, System.Collections.Hashtable tablesById)
		{
			DataTable t = Query(conn,
				"SELECT f.object_id, f.parent_object_id, f.referenced_object_id, f.name, rs.name AS ref_schema, rt.name AS ref_table, ri.name AS ref_key, \n" +
				"f.is_disabled, f.is_not_trusted, f.is_not_for_replication, f.delete_referential_action, f.update_referential_action \n" +
				"FROM sys.foreign_keys f INNER JOIN sys.tables rt ON rt.object_id = f.referenced_object_id \n" +
				"INNER JOIN sys.schemas rs ON rs.schema_id = rt.schema_id \n" +
				"LEFT JOIN sys.indexes ri ON ri.object_id = f.referenced_object_id AND ri.index_id = f.key_index_id \n" +
				"WHERE f.is_ms_shipped = 0 ORDER BY f.parent_object_id, f.name");
			DataTable cols = Query(conn,
				"SELECT fc.constraint_object_id, pc.name AS column_name, rc.name AS ref_column_name FROM sys.foreign_key_columns fc \n" +
				"INNER JOIN sys.columns pc ON pc.object_id = fc.parent_object_id AND pc.column_id = fc.parent_column_id \n" +
				"INNER JOIN sys.columns rc ON rc.object_id = fc.referenced_object_id AND rc.column_id = fc.referenced_column_id \n" +
				"ORDER BY fc.constraint_object_id, fc.constraint_column_id");
			foreach (DataRow r in t.Rows)
			{
				Table table = (Table)tablesById[Int(r, "parent_object_id")];
				if (table == null)
				{
					continue;
				}
				ForeignKey fk = new ForeignKey(Str(r, "name"));
				fk.ReferencedTableOwner = Str(r, "ref_schema");
				fk.ReferencedTableName = Str(r, "ref_table");
				fk.ReferencedKey = Str(r, "ref_key");
				fk.IsEnabled = !Bool(r, "is_disabled");
				fk.IsChecked = !Bool(r, "is_not_trusted");
				fk.IsNotForReplication = Bool(r, "is_not_for_replication");
				fk.DeleteAction = (ForeignKeyActionType)Int(r, "delete_referential_action");
				fk.UpdateAction = (ForeignKeyActionType)Int(r, "update_referential_action");
				foreach (DataRow c in cols.Select("constraint_object_id = " + Int(r, "object_id")))
				{
					fk.KeyColumns.Add(Str(c, "column_name"));
					fk.ReferencedColumns.Add(Str(c, "ref_column_name"));
				}
				table.AddObjectToCollection(fk);
				// the referenced table knows the keys that point at it
				Table referenced = (Table)tablesById[Int(r, "referenced_object_id")];
				if (referenced != null)
				{
					referenced.ForeignKeysReferenced.Add(fk);
				}
			}
		}

		private void ReadCheckConstraints(SqlConnection conn, System.Collections.Hashtable tablesById)
		{
			DataTable t = Query(conn,
				"SELECT k.parent_object_id, k.name, k.definition, k.is_disabled, k.is_not_trusted, k.is_not_for_replication, \n" +
				"c.name AS column_name FROM sys.check_constraints k \n" +
				"LEFT JOIN sys.columns c ON c.object_id = k.parent_object_id AND c.column_id = k.parent_column_id \n" +
				"WHERE k.is_ms_shipped = 0 ORDER BY k.parent_object_id, k.name");
			foreach (DataRow r in t.Rows)
			{
				Table table = (Table)tablesById[Int(r, "parent_object_id")];
				if (table == null)
				{
					continue;
				}
				CheckConstraint check = new CheckConstraint(Str(r, "name"));
				check.Text = Str(r, "definition");
				check.IsEnabled = !Bool(r, "is_disabled");
				check.IsChecked = !Bool(r, "is_not_trusted");
				check.IsNotForReplication = Bool(r, "is_not_for_replication");
				check.ConstraintColumn = Str(r, "column_name");
				check.ConstraintType = check.ConstraintColumn == "" ? CheckConstraintType.Table : CheckConstraintType.Column;
				table.AddObjectToCollection(check);
			}
		}

		/// <summary>
		/// DML triggers of the tables and views read.
		/// </summary>
		private void ReadTriggers(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.name AS schema_name, tr.name, ps.name AS parent_schema, po.name AS parent_name, RTRIM(po.type) AS parent_type, \n" +
				"m.definition, m.uses_ansi_nulls, m.uses_quoted_identifier, \n" +
				"CAST(CASE WHEN m.definition IS NULL THEN 1 ELSE 0 END AS bit) AS is_encrypted \n" +
				"FROM sys.triggers tr INNER JOIN sys.objects o ON o.object_id = tr.object_id \n" +
				"INNER JOIN sys.schemas s ON s.schema_id = o.schema_id \n" +
				"INNER JOIN sys.objects po ON po.object_id = tr.parent_id INNER JOIN sys.schemas ps ON ps.schema_id = po.schema_id \n" +
				"LEFT JOIN sys.sql_modules m ON m.object_id = tr.object_id \n" +
				"WHERE tr.parent_class = 1 AND tr.is_ms_shipped = 0 ORDER BY tr.name");
			foreach (DataRow r in t.Rows)
			{
				Table table = null;
				View view = null;
				if (Str(r, "parent_type") == "U")
				{
					table = tables.GetItem(Str(r, "parent_schema"), Str(r, "parent_name"));
				}
				else
				{
					view = views.GetItem(Str(r, "parent_schema"), Str(r, "parent_name"));
				}
				if (table == null && view == null)
				{
					continue;
				}
				Trigger trigger = new Trigger(Str(r, "schema_name"), Str(r, "name"));
				trigger.SqlServerVersion = version;
				trigger.Text = Str(r, "definition");
				trigger.AnsiNullsOn = Bool(r, "uses_ansi_nulls");
				trigger.QuotedIdentifierOn = Bool(r, "uses_quoted_identifier");
				trigger.IsEncrypted = Bool(r, "is_encrypted");
				if (table != null)
				{
					table.AddObjectToCollection(trigger);
				}
				else
				{
					trigger.Parent = view;
					view.Triggers.Add(trigger);
				}
			}
		}

		#endregion

		/// <summary>
		/// Stand-alone defaults and rules bound to table columns, kept on both the table and the
		/// default or rule.
		/// </summary>
		private void ReadBindings(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.name AS ObjOwner, o.name AS ObjName, c.name AS ColName, \n" +
				"ds.name AS DefOwner, d.name AS DefName, rs.name AS RuleOwner, ru.name AS RuleName \n" +
				"FROM sys.columns c INNER JOIN sys.tables o ON o.object_id = c.object_id INNER JOIN sys.schemas s ON s.schema_id = o.schema_id \n" +
				"LEFT JOIN sys.objects d ON d.object_id = c.default_object_id AND d.parent_object_id = 0 \n" +
				"LEFT JOIN sys.schemas ds ON ds.schema_id = d.schema_id \n" +
				"LEFT JOIN sys.objects ru ON ru.object_id = c.rule_object_id LEFT JOIN sys.schemas rs ON rs.schema_id = ru.schema_id \n" +
				"WHERE o.is_ms_shipped = 0 AND (d.object_id IS NOT NULL OR ru.object_id IS NOT NULL)");
			foreach (DataRow r in t.Rows)
			{
				Table table = tables.GetItem(Str(r, "ObjOwner"), Str(r, "ObjName"));
				if (table == null)
				{
					continue;
				}
				PropertyContainer column = new PropertyContainer(3);
				column[0] = Str(r, "ObjOwner");
				column[1] = Str(r, "ObjName");
				column[2] = Str(r, "ColName");
				if (Str(r, "DefName") != "")
				{
					Default def = defaults.GetItem(Str(r, "DefOwner"), Str(r, "DefName"));
					if (def == null)
					{
						def = new Default(Str(r, "DefOwner"), Str(r, "DefName"));
					}
					else
					{
						def.BoundColumns.Add(column);
					}
					table.AddObjectToCollection(new DefaultBoundColumn(Str(r, "ColName"), def));
				}
				if (Str(r, "RuleName") != "")
				{
					Rule rule = rules.GetItem(Str(r, "RuleOwner"), Str(r, "RuleName"));
					if (rule == null)
					{
						rule = new Rule(Str(r, "RuleOwner"), Str(r, "RuleName"));
					}
					else
					{
						rule.BoundColumns.Add(column);
					}
					table.AddObjectToCollection(new RuleBoundColumn(Str(r, "ColName"), rule));
				}
			}
		}

		/// <summary>
		/// The full-text index of each table read.
		/// </summary>
		private void ReadFullTextIndexes(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.name AS schema_name, o.name AS table_name, c.name AS catalog_name, i.name AS key_index, \n" +
				"i2.change_tracking_state, i2.is_enabled FROM sys.fulltext_indexes i2 \n" +
				"INNER JOIN sys.tables o ON o.object_id = i2.object_id INNER JOIN sys.schemas s ON s.schema_id = o.schema_id \n" +
				"INNER JOIN sys.fulltext_catalogs c ON c.fulltext_catalog_id = i2.fulltext_catalog_id \n" +
				"INNER JOIN sys.indexes i ON i.object_id = i2.object_id AND i.index_id = i2.unique_index_id");
			DataTable cols = Query(conn,
				"SELECT s.name AS schema_name, o.name AS table_name, c.name AS column_name, fc.language_id, tc.name AS type_column \n" +
				"FROM sys.fulltext_index_columns fc INNER JOIN sys.tables o ON o.object_id = fc.object_id \n" +
				"INNER JOIN sys.schemas s ON s.schema_id = o.schema_id \n" +
				"INNER JOIN sys.columns c ON c.object_id = fc.object_id AND c.column_id = fc.column_id \n" +
				"LEFT JOIN sys.columns tc ON tc.object_id = fc.object_id AND tc.column_id = fc.type_column_id");
			foreach (DataRow r in t.Rows)
			{
				Table table = tables.GetItem(Str(r, "schema_name"), Str(r, "table_name"));
				if (table == null)
				{
					continue;
				}
				FullTextIndex index = new FullTextIndex(table);
				index.CatalogName = Str(r, "catalog_name");
				index.UniqueIndex = Str(r, "key_index");
				index.IsEnabled = Bool(r, "is_enabled");
				string tracking = Str(r, "change_tracking_state").Trim();
				index.ChangeTracking = tracking == "M" ? ChangeTrackingEnum.Manual : tracking == "O" ? ChangeTrackingEnum.Off : ChangeTrackingEnum.Auto;
				foreach (DataRow c in cols.Rows)
				{
					if (Str(c, "schema_name") != table.Owner || Str(c, "table_name") != table.Name)
					{
						continue;
					}
					FullTextIndexColumn column = new FullTextIndexColumn(Str(c, "column_name"), "", Str(c, "type_column"));
					column.Lcid = Int(c, "language_id");
					index.IndexColumns.Add(column);
				}
				table.FullTextIndex = index;
			}
		}

		#region Views, procedures, functions, synonyms

		private void ReadViews(SqlConnection conn)
		{
			foreach (DataRow r in ReadModules(conn, "V").Rows)
			{
				if (!Wanted(ObjectType.View, Str(r, "name")))
				{
					continue;
				}
				View view = new View(Str(r, "schema_name"), Str(r, "name"));
				view.Parent = this;
				view.SqlServerVersion = version;
				view.Text = Str(r, "definition");
				view.AnsiNullsOn = Bool(r, "uses_ansi_nulls");
				view.QuotedIdentifierOn = Bool(r, "uses_quoted_identifier");
				view.IsEncrypted = Bool(r, "is_encrypted");
				view.IsSchemaBound = Bool(r, "module_schema_bound");
				views.Add(view);
			}
		}

		private void ReadProcedures(SqlConnection conn)
		{
			foreach (DataRow r in ReadModules(conn, "P").Rows)
			{
				if (!Wanted(ObjectType.StoredProcedure, Str(r, "name")))
				{
					continue;
				}
				StoredProcedure procedure = new StoredProcedure(Str(r, "schema_name"), Str(r, "name"));
				procedure.Parent = this;
				procedure.SqlServerVersion = version;
				NumberedProcedureText text = new NumberedProcedureText();
				text.Number = 1;
				text.Text = Str(r, "definition");
				procedure.NumberedProcedureText.Add(text);
				procedure.AnsiNullsOn = Bool(r, "uses_ansi_nulls");
				procedure.QuotedIdentifierOn = Bool(r, "uses_quoted_identifier");
				procedure.IsEncrypted = Bool(r, "is_encrypted");
				storedProcedures.Add(procedure);
			}
		}

		private void ReadFunctions(SqlConnection conn)
		{
			foreach (DataRow r in ReadModules(conn, "FN,IF,TF").Rows)
			{
				if (!Wanted(ObjectType.UserDefinedFunction, Str(r, "name")))
				{
					continue;
				}
				UserDefinedFunction function = new UserDefinedFunction(Str(r, "schema_name"), Str(r, "name"));
				function.Parent = this;
				function.SqlServerVersion = version;
				function.Text = Str(r, "definition");
				function.AnsiNullsOn = Bool(r, "uses_ansi_nulls");
				function.QuotedIdentifierOn = Bool(r, "uses_quoted_identifier");
				function.IsEncrypted = Bool(r, "is_encrypted");
				function.IsSchemaBound = Bool(r, "module_schema_bound");
				string type = Str(r, "type");
				function.FunctionType = type == "FN" ? FunctionType.UDF_Scalar : type == "IF" ? FunctionType.UDF_Inline : FunctionType.UDF_Table;
				userDefinedFunctions.Add(function);
			}
		}

		private void ReadSynonyms(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.name AS schema_name, y.name, y.base_object_name, \n" +
				"PARSENAME(y.base_object_name, 1) AS ref_name, PARSENAME(y.base_object_name, 2) AS ref_schema, \n" +
				"PARSENAME(y.base_object_name, 3) AS ref_database, PARSENAME(y.base_object_name, 4) AS ref_server \n" +
				"FROM sys.synonyms y INNER JOIN sys.schemas s ON s.schema_id = y.schema_id ORDER BY s.name, y.name");
			foreach (DataRow r in t.Rows)
			{
				Synonym synonym = new Synonym(Str(r, "schema_name"), Str(r, "name"));
				synonym.Parent = this;
				synonym.ReferencedName = Str(r, "ref_name");
				synonym.ReferencedSchema = Str(r, "ref_schema");
				synonym.ReferencedDatabase = Str(r, "ref_database");
				synonym.ReferencedServer = Str(r, "ref_server");
				synonyms.Add(synonym);
			}
		}

		#endregion

		#region Extended properties and permissions

		private void ReadExtendedProperties(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT ep.class, ep.name, ep.value, s.name AS schema_name, o.name AS object_name, RTRIM(o.type) AS object_type, \n" +
				"c.name AS column_name \n" +
				"FROM sys.extended_properties ep \n" +
				"LEFT JOIN sys.objects o ON ep.class = 1 AND o.object_id = ep.major_id \n" +
				"LEFT JOIN sys.schemas s ON s.schema_id = o.schema_id \n" +
				"LEFT JOIN sys.columns c ON ep.class = 1 AND ep.minor_id > 0 AND c.object_id = ep.major_id AND c.column_id = ep.minor_id \n" +
				"WHERE ep.class IN (0, 1)");
			foreach (DataRow r in t.Rows)
			{
				ExtendedProperty prop = new ExtendedProperty(Str(r, "name"));
				prop.PropertyValue = r["value"] == DBNull.Value ? null : r["value"];
				if (Int(r, "class") == 0)
				{
					prop.Parent = this;
					extendedProperties.Add(prop);
					continue;
				}
				string schemaName = Str(r, "schema_name");
				string objectName = Str(r, "object_name");
				string columnName = Str(r, "column_name");
				Entity owner = null;
				string level1 = null;
				switch (Str(r, "object_type"))
				{
					case "U": owner = tables.GetItem(schemaName, objectName); level1 = "TABLE"; break;
					case "V": owner = views.GetItem(schemaName, objectName); level1 = "VIEW"; break;
					case "P": owner = storedProcedures.GetItem(schemaName, objectName); level1 = "PROCEDURE"; break;
					case "FN": case "IF": case "TF": owner = userDefinedFunctions.GetItem(schemaName, objectName); level1 = "FUNCTION"; break;
				}
				if (owner == null)
				{
					continue;
				}
				prop.Level0Type = "SCHEMA";
				prop.Level0Name = schemaName;
				prop.Level1Type = level1;
				prop.Level1Name = objectName;
				if (columnName != "")
				{
					Table table = owner as Table;
					Column column = table == null ? null : table.Columns.GetItem(columnName);
					if (column == null)
					{
						continue;
					}
					prop.Level2Type = "COLUMN";
					prop.Level2Name = columnName;
					prop.Parent = column;
					column.ExtendedProperties.Add(prop);
				}
				else
				{
					prop.Parent = owner;
					((IExtendedProperty)owner).ExtendedProperties.Add(prop);
				}
			}
		}

		private void ReadPermissions(SqlConnection conn)
		{
			// Object permissions (class 1) and database permissions (class 0).
			foreach (int securableClass in new int[] { 0, 1 })
			{
				DataTable t = Query(conn, SystemQuery2005.Instance.Perm_Objects, new SqlParameter("@SecurableClass", (byte)securableClass));
				foreach (DataRow r in t.Rows)
				{
					int action = Array.IndexOf(PermissionHelper.ActionCodes, Str(r, "PermType").Trim());
					if (action < 0)
					{
						continue;
					}
					Permission permission = new Permission();
					permission.Parent = this;
					permission.SqlServerVersion = version;
					permission.ActionType = (PermissionActionType)action;
					switch (Str(r, "PermState").Trim())
					{
						case "G": permission.ProtectType = PermissionProtectType.Grant; break;
						case "W": permission.ProtectType = PermissionProtectType.Grant_With_Option; break;
						case "D": permission.ProtectType = PermissionProtectType.Deny; break;
						default: permission.ProtectType = PermissionProtectType.Revoke; break;
					}
					permission.Grantee.Name = Str(r, "Grantee");
					string granteeType = Str(r, "GranteeType").Trim();
					permission.Grantee.SqlObjectType = granteeType == "R" || granteeType == "A" ? ObjectType.Role : ObjectType.User;
					permission.Grantor = Str(r, "Grantor");
					if (securableClass == 0)
					{
						permission.SecurableClass = PermissionSecurableClass.Database;
						permission.GrantedObject.Name = name;
						permission.GrantedObject.SqlObjectType = ObjectType.Database;
					}
					else
					{
						permission.SecurableClass = PermissionSecurableClass.Object;
						permission.GrantedObject.Owner = Str(r, "ObjOwner");
						permission.GrantedObject.Name = Str(r, "ObjName");
						permission.GrantedObject.Column = Str(r, "ColName");
						Entity granted = (Entity)tables.GetItem(permission.GrantedObject.Owner, permission.GrantedObject.Name)
							?? (Entity)views.GetItem(permission.GrantedObject.Owner, permission.GrantedObject.Name)
							?? (Entity)storedProcedures.GetItem(permission.GrantedObject.Owner, permission.GrantedObject.Name)
							?? userDefinedFunctions.GetItem(permission.GrantedObject.Owner, permission.GrantedObject.Name);
						permission.GrantedObject.SqlObjectType = granted == null ? ObjectType.Unknown : granted.SqlObjectType;
					}
					permissions.Add(permission);
				}
			}
		}

		#endregion
	}
}
