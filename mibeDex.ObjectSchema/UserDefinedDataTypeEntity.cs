using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A user-defined data type (alias type) over a native type, with the default and rule bound
	/// to it.
	/// </summary>
	public class UserDefinedDataType : Entity, IExtendedProperty, IPermission
	{
		private SqlDataType dataType;
		private bool bAllowNull;
		private DefaultBoundUDDT boundDefault;
		private RuleBoundUDDT boundRule;
		private ExtendedPropertyCollection extendedProperties;

		private void Initialize()
		{
			objectType = ObjectType.UserDefinedDataType;
			dataType = new SqlDataType();
			bAllowNull = true;
			boundDefault = new DefaultBoundUDDT(owner, name);
			boundDefault.Parent = this;
			boundRule = new RuleBoundUDDT(owner, name);
			boundRule.Parent = this;
			extendedProperties = new ExtendedPropertyCollection();
		}

		public UserDefinedDataType() : base()
		{
			Initialize();
		}

		public UserDefinedDataType(string owner, string name) : base(owner, name, ObjectType.UserDefinedDataType)
		{
			Initialize();
		}

		/// <summary>
		/// The native type the data type is based on.
		/// </summary>
		public SqlDataType DataType
		{
			get { return dataType; }
			set { dataType = value; }
		}

		public bool AllowNull
		{
			get { return bAllowNull; }
			set { bAllowNull = value; }
		}

		/// <summary>
		/// The default bound to the data type; its name is empty when none is bound.
		/// </summary>
		public DefaultBoundUDDT BoundDefault
		{
			get { return boundDefault; }
		}

		/// <summary>
		/// The rule bound to the data type; its name is empty when none is bound.
		/// </summary>
		public RuleBoundUDDT BoundRule
		{
			get { return boundRule; }
		}

		public ExtendedPropertyCollection ExtendedProperties
		{
			get { return extendedProperties; }
		}

		/// <summary>
		/// The table columns of the data type's database that are of this type; null when the
		/// type belongs to no database.
		/// </summary>
		public ColumnCollection BoundColumns
		{
			get
			{
				Database database = this.Parent as Database;
				if (database == null || database.Tables == null)
				{
					return null;
				}
				ColumnCollection columns = new ColumnCollection(false, true);
				foreach (Table table in database.Tables)
					foreach (Column column in table.Columns)
						if (column.DataType.DataTypeDefinition == SqlDataTypeDefinition.UserDefinedDataType
							&& string.Compare(column.DataType.FullName, this.FullName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
						{
							columns.Add(column);
						}
				return columns;
			}
		}

		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			return mibeDexScriptObject.Script(this, scriptType, batchSeparator);
		}

		public override string ScriptObject(long scriptType)
		{
			string batch = "GO";
			if (Parent != null)
			{
				batch = ((Database)Parent).BatchDelimiter;
			}
			mibeDexScriptChunk chunk = mibeDexScriptObject.Script(this, scriptType, batch);
			return chunk == null ? "" : chunk.Script;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				if (oLog != null)
				{
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "user-defined data type " + FullName));
				}
				oWriter.Write(owner);
				oWriter.Write(name);
				dataType.SerializeEntity(oWriter, iOptions, oLog);
				oWriter.Write(bAllowNull);
				oWriter.Write(boundDefault.DefaultOwner);
				oWriter.Write(boundDefault.DefaultName);
				oWriter.Write(boundRule.RuleOwner);
				oWriter.Write(boundRule.RuleName);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeSaveObject", ex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public UserDefinedDataType(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{
			try
			{
				owner = oReader.ReadString();
				name = oReader.ReadString();
				Initialize();
				Parent = oParent;
				if (oParent != null)
				{
					version = oParent.SqlServerVersion;
				}
				dataType = new SqlDataType(oReader, iOptions);
				bAllowNull = oReader.ReadBoolean();
				boundDefault.DefaultOwner = oReader.ReadString();
				boundDefault.DefaultName = oReader.ReadString();
				boundRule.RuleOwner = oReader.ReadString();
				boundRule.RuleName = oReader.ReadString();
				extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeLoadObject", ex);
			}
		}
	}
}
