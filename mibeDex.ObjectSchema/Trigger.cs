using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A DML trigger on a table or view, written in T-SQL or implemented in an assembly.
	/// </summary>
	public class Trigger : Entity, IExtendedProperty, IClrImplementation
	{
		private string sObjText;
		private bool bIsQuotedIdentifierOn;
		private bool bIsAnsiNullsOn;
		private bool bIsEncrypted;
		private bool bClrObject;
		private string sAssemblySchema;
		private string sAssemblyName;
		private string sClassName;
		private string sMethodName;
		private ExtendedPropertyCollection extendedProperties;

		private void Initialize()
		{
			objectType = ObjectType.Trigger;
			sObjText = string.Empty;
			sAssemblySchema = string.Empty;
			sAssemblyName = string.Empty;
			sClassName = string.Empty;
			sMethodName = string.Empty;
			extendedProperties = new ExtendedPropertyCollection();
		}

		public Trigger() : base()
		{
			Initialize();
		}

		public Trigger(string owner, string name) : base(owner, name, ObjectType.Trigger)
		{
			Initialize();
		}

		public string Text { get { return sObjText; } set { sObjText = value; } }
		public bool AnsiNullsOn { get { return bIsAnsiNullsOn; } set { bIsAnsiNullsOn = value; } }
		public bool QuotedIdentifierOn { get { return bIsQuotedIdentifierOn; } set { bIsQuotedIdentifierOn = value; } }
		public bool IsEncrypted { get { return bIsEncrypted; } set { bIsEncrypted = value; } }
		public bool IsClrImplemented { get { return bClrObject; } set { bClrObject = value; } }
		public string AssemblyOwner { get { return sAssemblySchema; } set { sAssemblySchema = value; } }
		public string AssemblyName { get { return sAssemblyName; } set { sAssemblyName = value; } }
		public string ClassName { get { return sClassName; } set { sClassName = value; } }
		public string MethodName { get { return sMethodName; } set { sMethodName = value; } }

		public ExtendedPropertyCollection ExtendedProperties
		{
			get { return extendedProperties; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			return mibeDexScriptObject.Script(this, scriptType, batchSeparator, true, "");
		}

		public override string ScriptObject(long scriptType)
		{
			string batch = "GO";
			if (Parent != null && Parent.Parent is Database)
			{
				batch = ((Database)Parent.Parent).BatchDelimiter;
			}
			mibeDexScriptChunk chunk = mibeDexScriptObject.Script(this, scriptType, batch, true, "");
			return chunk == null ? "" : chunk.Script;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				if (oLog != null)
				{
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "trigger " + FullName));
				}
				oWriter.Write(owner);
				oWriter.Write(name);
				if ((iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0)
				{
					byte[] bytes = mibeDexCompress.CompressData(sObjText);
					oWriter.Write(bytes.Length);
					oWriter.Write(bytes);
				}
				else
				{
					oWriter.Write(sObjText);
				}
				oWriter.Write(bIsQuotedIdentifierOn);
				oWriter.Write(bIsAnsiNullsOn);
				oWriter.Write(bIsEncrypted);
				oWriter.Write(bClrObject);
				oWriter.Write(sAssemblySchema);
				oWriter.Write(sAssemblyName);
				oWriter.Write(sClassName);
				oWriter.Write(sMethodName);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeSaveObject", ex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Trigger(mibeDexBinaryReader oReader, byte iOptions, Entity oParent, string sVersion)
		{
			try
			{
				Initialize();
				parent = oParent;
				if (oParent != null)
				{
					version = oParent.SqlServerVersion;
				}
				owner = oReader.ReadString();
				name = oReader.ReadString();
				if ((iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0)
				{
					sObjText = mibeDexCompress.ExpandData(oReader.ReadBytes(oReader.ReadInt32()));
				}
				else
				{
					sObjText = oReader.ReadString();
				}
				bIsQuotedIdentifierOn = oReader.ReadBoolean();
				bIsAnsiNullsOn = oReader.ReadBoolean();
				bIsEncrypted = oReader.ReadBoolean();
				bClrObject = oReader.ReadBoolean();
				sAssemblySchema = oReader.ReadString();
				sAssemblyName = oReader.ReadString();
				sClassName = oReader.ReadString();
				sMethodName = oReader.ReadString();
				extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeLoadObject", ex);
			}
		}
	}
}
