using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A CLR user-defined aggregate function, implemented by a class of a managed assembly.
	/// </summary>
	public class UserDefinedAggregate : Entity, IExtendedProperty, IPermission
	{
		private string sAssemblySchema;
		private string sAssemblyName;
		private string sClassName;
		private SqlEntityParameterCollection parameters;
		private SqlDataType returnType;
		private ExtendedPropertyCollection extendedProperties;

		private void Initialize()
		{
			objectType = ObjectType.UserDefinedAggregate;
			sAssemblySchema = string.Empty;
			sAssemblyName = string.Empty;
			sClassName = string.Empty;
			parameters = new SqlEntityParameterCollection();
			returnType = new SqlDataType();
			extendedProperties = new ExtendedPropertyCollection();
		}

		public UserDefinedAggregate() : base()
		{
			Initialize();
		}

		public UserDefinedAggregate(string owner, string name) : base(owner, name, ObjectType.UserDefinedAggregate)
		{
			Initialize();
		}

		public string AssemblyOwner { get { return sAssemblySchema; } set { sAssemblySchema = value; } }
		public string AssemblyName { get { return sAssemblyName; } set { sAssemblyName = value; } }
		public string ClassName { get { return sClassName; } set { sClassName = value; } }

		/// <summary>
		/// The aggregate's input parameters, in order.
		/// </summary>
		public SqlEntityParameterCollection Parameters
		{
			get { return parameters; }
		}

		public SqlDataType ReturnType
		{
			get { return returnType; }
			set { returnType = value; }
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
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "user-defined aggregate " + FullName));
				}
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write(sAssemblySchema);
				oWriter.Write(sAssemblyName);
				oWriter.Write(sClassName);
				parameters.SerializeEntity(oWriter, iOptions, oLog);
				returnType.SerializeEntity(oWriter, iOptions, oLog);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeSaveObject", ex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public UserDefinedAggregate(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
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
				parameters = new SqlEntityParameterCollection(oReader, null, iOptions, this);
				returnType = new SqlDataType(oReader, iOptions);
				extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeLoadObject", ex);
			}
		}
	}
}
