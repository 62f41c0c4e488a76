using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A CLR user-defined type, implemented by a class of a managed assembly.
	/// </summary>
	public class UserDefinedType : Entity, IExtendedProperty, IPermission
	{
		private string sAssemblySchema;
		private string sAssemblyName;
		private string sClassName;
		private ColumnCollection boundColumns;
		private ExtendedPropertyCollection extendedProperties;

		private void Initialize()
		{
			objectType = ObjectType.UserDefinedType;
			sAssemblySchema = string.Empty;
			sAssemblyName = string.Empty;
			sClassName = string.Empty;
			boundColumns = new ColumnCollection();
			extendedProperties = new ExtendedPropertyCollection();
		}

		public UserDefinedType() : base()
		{
			Initialize();
		}

		public UserDefinedType(string owner, string name) : base(owner, name, ObjectType.UserDefinedType)
		{
			Initialize();
		}

		public string AssemblyOwner { get { return sAssemblySchema; } set { sAssemblySchema = value; } }
		public string AssemblyName { get { return sAssemblyName; } set { sAssemblyName = value; } }
		public string ClassName { get { return sClassName; } set { sClassName = value; } }

		/// <summary>
		/// The table columns of this type.
		/// </summary>
		public ColumnCollection BoundColumns
		{
			get { return boundColumns; }
		}

		public ExtendedPropertyCollection ExtendedProperties
		{
			get { return extendedProperties; }
		}

		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			return mibeDexScriptObject2005.Script(this, scriptType, batchSeparator);
		}

		public override string ScriptObject(long scriptType)
		{
			string batch = "GO";
			if (Parent != null)
			{
				batch = ((Database)Parent).BatchDelimiter;
			}
			mibeDexScriptChunk chunk = mibeDexScriptObject2005.Script(this, scriptType, batch);
			return chunk == null ? "" : chunk.Script;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				if (oLog != null)
				{
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "user-defined type " + FullName));
				}
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write(sAssemblySchema);
				oWriter.Write(sAssemblyName);
				oWriter.Write(sClassName);
				oWriter.Write(boundColumns.Count);
				foreach (Column column in boundColumns)
				{
					oWriter.Write(column.Name);
					oWriter.Write(column.Parent.Owner);
					oWriter.Write(column.Parent.Name);
				}
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeSaveObject", ex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public UserDefinedType(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{
			try
			{
				Initialize();
				Parent = oParent;
				if (oParent != null)
				{
					version = oParent.SqlServerVersion;
				}
				owner = oReader.ReadString();
				name = oReader.ReadString();
				sAssemblySchema = oReader.ReadString();
				sAssemblyName = oReader.ReadString();
				sClassName = oReader.ReadString();
				int count = oReader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					Column column = new Column(oReader.ReadString());
					column.Parent = new Table(oReader.ReadString(), oReader.ReadString());
					boundColumns.Add(column);
				}
				extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeLoadObject", ex);
			}
		}
	}
}
