using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A view, with its text, indexes and INSTEAD OF triggers.
	/// </summary>
	public class View : Entity, IExtendedProperty, IPermission
	{
		private string sObjText;
		private bool bIsQuotedIdentifierOn;
		private bool bIsAnsiNullsOn;
		private bool bIsEncrypted;
		private bool bIsSchemaBound;
		private int iDependencyRank;
		private bool bDependencyInvalid;
		private DBObjectCollection schemaBoundObjects;
		private IndexCollection indexes;
		private TriggerCollection triggers;
		private ExtendedPropertyCollection extendedProperties;

		private void Initialize()
		{
			objectType = ObjectType.View;
			sObjText = string.Empty;
			iDependencyRank = DependencyRankDefault.viewRank;
			schemaBoundObjects = new DBObjectCollection();
			indexes = new IndexCollection();
			triggers = new TriggerCollection();
			extendedProperties = new ExtendedPropertyCollection();
		}

		public View() : base()
		{
			Initialize();
		}

		public View(string owner, string name) : base(owner, name, ObjectType.View)
		{
			Initialize();
		}

		public string Text
		{
			get { return sObjText; }
			set { sObjText = value; }
		}

		public bool AnsiNullsOn
		{
			get { return bIsAnsiNullsOn; }
			set { bIsAnsiNullsOn = value; }
		}

		public bool QuotedIdentifierOn
		{
			get { return bIsQuotedIdentifierOn; }
			set { bIsQuotedIdentifierOn = value; }
		}

		public bool IsEncrypted
		{
			get { return bIsEncrypted; }
			set { bIsEncrypted = value; }
		}

		public bool IsSchemaBound
		{
			get { return bIsSchemaBound; }
			set { bIsSchemaBound = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DependencyRank
		{
			get { return iDependencyRank; }
			set { iDependencyRank = value; }
		}

		/// <summary>
		/// True when refreshing the view's dependencies failed while reading.
		/// </summary>
		public bool DependencyInvalid
		{
			get { return bDependencyInvalid; }
			set { bDependencyInvalid = value; }
		}

		public DBObjectCollection SchemaBoundObjects
		{
			get { return schemaBoundObjects; }
		}

		public IndexCollection Indexes
		{
			get { return indexes; }
		}

		public TriggerCollection Triggers
		{
			get { return triggers; }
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
			return mibeDexScriptObject.Script(this, scriptType, batchSeparator, true, "");
		}

		public override string ScriptObject(long scriptType)
		{
			string batch = "GO";
			if (Parent != null)
			{
				batch = ((Database)Parent).BatchDelimiter;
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
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "view " + FullName));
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
				oWriter.Write(bIsSchemaBound);
				oWriter.Write(iDependencyRank);
				oWriter.Write(bDependencyInvalid);
				oWriter.Write(schemaBoundObjects.Count);
				foreach (DBObject o in schemaBoundObjects)
					o.SerializeEntity(oWriter, iOptions, oLog);
				indexes.SerializeEntity(oWriter, iOptions, oLog);
				triggers.SerializeEntity(oWriter, iOptions, oLog);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeSaveObject", ex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public View(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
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
				bIsSchemaBound = oReader.ReadBoolean();
				iDependencyRank = oReader.ReadInt32();
				bDependencyInvalid = oReader.ReadBoolean();
				int count = oReader.ReadInt32();
				for (int i = 0; i < count; i++)
					schemaBoundObjects.Add(new DBObject(oReader, iOptions));
				indexes = new IndexCollection(oReader, null, iOptions, sVersion);
				foreach (Index index in indexes)
					index.Parent = this;
				triggers = new TriggerCollection(oReader, null, iOptions, this, sVersion);
				extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeLoadObject", ex);
			}
		}
	}
}
