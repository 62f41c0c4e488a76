using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A column of a table or view.
	/// </summary>
	public class Column : Entity, IExtendedProperty
	{
		private SqlDataType dataType;
		private bool bAllowNull;
		private bool bIsIdentity;
		private long lIdentitySeed;
		private long lIdentityIncrement;
		private bool bIsNotForReplication;
		private bool bIsRowGuidCol;
		private bool bIsComputed;
		private bool bIsPersisted;
		private string sComputedText;
		private string sCollation;
		private bool bIsFileStream;
		private int iOrdinal;
		private int iDependencyRank;
		private DefaultConstraint oColumnDefault;
		private ExtendedPropertyCollection extendedProperties;

		private void Init()
		{
			objectType = ObjectType.Column;
			dataType = new SqlDataType();
			bAllowNull = true;
			lIdentitySeed = 1;
			lIdentityIncrement = 1;
			sComputedText = string.Empty;
			sCollation = string.Empty;
			iDependencyRank = DependencyRankDefault.columnRank;
			extendedProperties = new ExtendedPropertyCollection();
		}

		public Column(string name) : base("", name, ObjectType.Column)
		{
			Init();
		}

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

		public bool IsIdentity
		{
			get { return bIsIdentity; }
			set { bIsIdentity = value; }
		}

		public long IdentitySeed
		{
			get { return lIdentitySeed; }
			set { lIdentitySeed = value; }
		}

		public long IdentityIncrement
		{
			get { return lIdentityIncrement; }
			set { lIdentityIncrement = value; }
		}

		public bool IsNotForReplication
		{
			get { return bIsNotForReplication; }
			set { bIsNotForReplication = value; }
		}

		public bool IsRowGuidCol
		{
			get { return bIsRowGuidCol; }
			set { bIsRowGuidCol = value; }
		}

		public bool IsComputed
		{
			get { return bIsComputed; }
			set { bIsComputed = value; }
		}

		public bool IsPersisted
		{
			get { return bIsPersisted; }
			set { bIsPersisted = value; }
		}

		/// <summary>
		/// The expression of a computed column, as SQL Server keeps it.
		/// </summary>
		public string ComputedText
		{
			get { return sComputedText; }
			set { sComputedText = value; }
		}

		/// <summary>
		/// The column's collation; empty when it has none or uses the database default.
		/// </summary>
		public string Collation
		{
			get { return sCollation; }
			set { sCollation = value; }
		}

		public bool IsFileStream
		{
			get { return bIsFileStream; }
			set { bIsFileStream = value; }
		}

		/// <summary>
		/// The column's position in its table, starting at 1.
		/// </summary>
		public int Ordinal
		{
			get { return iOrdinal; }
			set { iOrdinal = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DependencyRank
		{
			get { return iDependencyRank; }
			set { iDependencyRank = value; }
		}

		/// <summary>
		/// The default constraint on the column, or null.
		/// </summary>
		public DefaultConstraint ColumnDefault
		{
			get { return oColumnDefault; }
			set { oColumnDefault = value; }
		}

		public ExtendedPropertyCollection ExtendedProperties
		{
			get { return extendedProperties; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			return mibeDexScriptObject.Script(this, scriptType, batchSeparator);
		}

		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk chunk = ScriptObject(scriptType, "GO", SqlServerCompatibility.Sql2005);
			return chunk == null ? "" : chunk.Script;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, CollationDictionary collationDictionary, mibeDexLogUtil oLog)
		{
			try
			{
				if (oLog != null)
				{
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "column " + name));
				}
				oWriter.Write(name);
				dataType.SerializeEntity(oWriter, iOptions, oLog);
				oWriter.Write(bAllowNull);
				oWriter.Write(bIsIdentity);
				oWriter.Write(lIdentitySeed);
				oWriter.Write(lIdentityIncrement);
				oWriter.Write(bIsNotForReplication);
				oWriter.Write(bIsRowGuidCol);
				oWriter.Write(bIsComputed);
				oWriter.Write(bIsPersisted);
				oWriter.Write(sComputedText);
				// The collation name is kept once per snapshot; the column stores its id.
				if (collationDictionary != null)
				{
					collationDictionary.Add(sCollation);
					oWriter.Write(collationDictionary.GetCollectionID(sCollation));
				}
				else
				{
					oWriter.Write(sCollation);
				}
				oWriter.Write(bIsFileStream);
				oWriter.Write(iOrdinal);
				oWriter.Write(iDependencyRank);
				if (oColumnDefault == null)
				{
					oWriter.Write((string)null);
				}
				else
				{
					oWriter.Write("");
					oColumnDefault.SerializeEntity(oWriter, iOptions, oLog);
				}
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeSaveObject", ex);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			SerializeEntity(oWriter, iOptions, null, oLog);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Column(mibeDexBinaryReader oReader, byte iOptions, Table oParent, string sVersion, CollationDictionary collationDictionary)
		{
			try
			{
				Init();
				parent = oParent;
				if (oParent != null)
				{
					version = oParent.SqlServerVersion;
				}
				name = oReader.ReadString();
				dataType = new SqlDataType(oReader, iOptions);
				bAllowNull = oReader.ReadBoolean();
				bIsIdentity = oReader.ReadBoolean();
				lIdentitySeed = oReader.ReadInt64();
				lIdentityIncrement = oReader.ReadInt64();
				bIsNotForReplication = oReader.ReadBoolean();
				bIsRowGuidCol = oReader.ReadBoolean();
				bIsComputed = oReader.ReadBoolean();
				bIsPersisted = oReader.ReadBoolean();
				sComputedText = oReader.ReadString();
				string collation = oReader.ReadString();
				if (collationDictionary != null)
				{
					collation = collationDictionary[collation];
				}
				sCollation = collation == null ? string.Empty : collation;
				bIsFileStream = oReader.ReadBoolean();
				iOrdinal = oReader.ReadInt32();
				iDependencyRank = oReader.ReadInt32();
				if (oReader.ReadString() != null)
				{
					oColumnDefault = new DefaultConstraint(oReader, iOptions, oParent, sVersion);
					oColumnDefault.Parent = oParent;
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
