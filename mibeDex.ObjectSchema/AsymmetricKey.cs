using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// An asymmetric key of a database.
	/// </summary>
	public class AsymmetricKey : Entity, IPermission
	{
		private AsymmetricKeyEncryptionAlgorithm iAlgorithm;
		private PrivateKeyEncryptionType iPKEncType;
		private int iDependencyRank;

		public AsymmetricKey()
		{
			objectType = ObjectType.AsymmetricKey;
			iDependencyRank = DependencyRankDefault.asymmetricKeyRank;
		}

		public AsymmetricKey(string owner, string name)
			: base(owner, name, ObjectType.AsymmetricKey)
		{
			iDependencyRank = DependencyRankDefault.asymmetricKeyRank;
		}

		public AsymmetricKeyEncryptionAlgorithm KeyEncryptionAlgorithm
		{
			get { return iAlgorithm; }
			set { iAlgorithm = value; }
		}

		public PrivateKeyEncryptionType PrivateKeyEncryption
		{
			get { return iPKEncType; }
			set { iPKEncType = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DependencyRank
		{
			get { return iDependencyRank; }
			set { iDependencyRank = value; }
		}

		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}

		public override string ScriptObject(long scriptType)
		{
			string batch = "GO";
			if (Parent != null)
			{
				batch = ((Database)Parent).BatchDelimiter;
			}
			mibeDexScriptChunk scr = mibeDexScriptObject2005.Script(this, scriptType, batch);
			return scr == null ? "" : scr.Script;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				if (oLog != null)
				{
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "asymmetric key " + FullName));
				}
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write((int)iAlgorithm);
				oWriter.Write((int)iPKEncType);
				oWriter.Write(iDependencyRank);
			}
			catch (Exception oException)
			{
				throw new SchemaDataException("errSerializeSaveSchema", oException);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public AsymmetricKey(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{
			try
			{
				objectType = ObjectType.AsymmetricKey;
				owner = oReader.ReadString();
				name = oReader.ReadString();
				parent = oParent;
				iAlgorithm = (AsymmetricKeyEncryptionAlgorithm)oReader.ReadInt32();
				iPKEncType = (PrivateKeyEncryptionType)oReader.ReadInt32();
				iDependencyRank = oReader.ReadInt32();
			}
			catch (Exception oException)
			{
				throw new SchemaDataException("errSerializeLoadSchema", oException);
			}
		}
	}
}
