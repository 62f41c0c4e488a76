using System;
using System.ComponentModel;
using System.Data.SqlClient;
using mibeDex.telneLio;
using mibeDex.Licensing;

/// <summary>
/// Contains mibeDex.ObjectSchema base class and obejects.
/// </summary>
namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents sql server symmetric key.
	/// </summary>
	public class SymmetricKey : Entity, IPermission
	{
		#region Members

		/// <summary>
		/// Algorithm and encryption type are written and read back as Int32, so the enum member
		/// values must stay fixed once snapshots exist.
		/// </summary>
		private SymmetricKeyEncryptionAlgorithm	iEncAlgorithm;
		private SymmetricKeyEncryptionType		iEncType;
		/// <summary>
		/// The key GUID is never written by SerializeEntity, so a key loaded from a snapshot keeps
		/// Guid.Empty.
		/// </summary>
		private Guid							keyGuid;
		private int								iKeyLength;
		private string							sEncryptedByKeyName;
		private int								iDependencyRank;
		
		#endregion Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SymmetricKey/> class.
		/// </summary>
		public SymmetricKey() : base()
		{
			// An empty string, not null, so the encrypted-by name can be written to a snapshot
			// from a freshly built key.
			this.sEncryptedByKeyName = String.Empty;
			// Keys start at the shared symmetric-key rank; snapshots of newer formats may carry a
			// different stored rank.
			this.iDependencyRank= DependencyRankDefault.symmetricKeyRank;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SymmetricKey/> class.
		/// </summary>
		/// <param name="owner">SymmetricKey owner</param>
		/// <param name="name">SymmetricKey name</param>
		public SymmetricKey(string owner, string name) :
			base(owner, name, ObjectType.SymmetricKey)
		{
			this.sEncryptedByKeyName = String.Empty;
			this.iDependencyRank=DependencyRankDefault.symmetricKeyRank;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the sucrity key encryption algorithm.
		/// </summary>
		/// <value>The sucrity key encryption algorithm.</value>
		public SymmetricKeyEncryptionAlgorithm KeyEncryptionAlgorithm
		{
			get
			{
				return this.iEncAlgorithm;
			}
			set
			{
				this.iEncAlgorithm = value;
			}
		}

		/// <summary>
		/// Gets or sets the security key encryption type.
		/// </summary>
		/// <value>The security key encryption type.</value>
		public SymmetricKeyEncryptionType KeyEncryptionType
		{
			get
			{
				return this.iEncType;
			}
			set
			{
				this.iEncType = value;
			}
		}

		/// <summary>
		/// Gets or sets the security key length.
		/// </summary>
		/// <value>The security key length.</value>
		public int KeyLength
		{
			get
			{
				return this.iKeyLength;
			}
			set
			{
				this.iKeyLength = value;
			}
		}


		/// <summary>
		/// Gets or sets the security key GUID.
		/// </summary>
		/// <value>The security key GUID.</value>
		public Guid KeyGuid
		{
			get
			{
				return this.keyGuid;
			}
			set
			{
				this.keyGuid = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of key used to encrypt this key.
		/// </summary>
		/// <value>Name of key used to encrypt this key.</value>
		public string EncryptedByKey
		{
			get
			{
				return this.sEncryptedByKeyName;
			}
			set
			{
				this.sEncryptedByKeyName = value;
			}
		}

		/// <summary>
		/// Gets or sets the rank used in column sorting by dependencies.
		/// </summary>
		/// <value>The dependency rank.</value>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int DependencyRank
		{
			get
			{
				return this.iDependencyRank;
			}
			set
			{
				this.iDependencyRank = value;
			}
		}
		
		#endregion Properties

		#region IPermission Members

		/// <summary>
		/// List the prmission made on this database object.
		/// </summary>
		/// <returns>List of permissions defined on this object.</returns>
		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}

		#endregion

		#region Entity implementation

		/// <summary>
		/// Script database object whith includes drop and create script.
		/// </summary>
		/// <param name="scriptType">DDL scripting options.</param>
		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk scrChunk;
			// "GO" is used when the key has no parent database to supply its own delimiter.
			string sBatchDelimiter = "GO";

			if(this.parent != null)
			{
				// The parent must be a Database, or the cast throws an InvalidCastException.
				sBatchDelimiter=((Database)this.parent).BatchDelimiter;
			}
			
			scrChunk = mibeDexScriptObject2005.Script(this, scriptType, sBatchDelimiter);

			if(scrChunk !=null)
			{
				return scrChunk.Script;
			}
		
			// An empty string, never null, is returned when the scripter produces no chunk.
			return "";
		}

		#endregion Entity implementation

		#region ISerializable implementation

		/// <summary>
		/// Serialize database object.
		/// </summary>
		/// <param name="oWriter">Writer instance.</param>
		/// <param name="iOptions">Serialization options.</param>
		/// <param name="oLog">Log instance.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void SerializeEntity( mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog )
		{
			try
			{
				if(oLog != null)
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject","symmetric key " + this.FullName));
				// The field order here must match the snapshot constructor exactly, because the
				// reader consumes values by position.
				oWriter.Write( owner );
				oWriter.Write( name );
				oWriter.Write( (int)iEncAlgorithm );
				oWriter.Write( (int)iEncType );
				oWriter.Write( iKeyLength );
				oWriter.Write( sEncryptedByKeyName );
				// The rank is written last so that older readers that check for it can stop before
				// it.
				oWriter.Write( iDependencyRank );
			}
			catch(Exception ex)
			{
				// Any write failure surfaces as one SchemaDataException, with the cause kept as
				// the inner exception.
				SchemaDataException oEx = new SchemaDataException( "errSerializeSaveSchema", ex );
				throw oEx;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SymmetricKey/> class.
		/// </summary>
		/// <param name="oReader">Reader instance.</param>
		/// <param name="iOptions">Serialization options.</param>
		/// <param name="oParent">Specifies parent object.</param>
		/// <param name="sVersion">Serialization file version.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public SymmetricKey(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{
			try
			{
				// This sets the object type to SymmetricKey, as the named constructor does with
				// ObjectType.SymmetricKey.
				objectType=ObjectType.SymmetricKey;
				owner = oReader.ReadString();
				name = oReader.ReadString();
				parent = oParent;
				// oParent must not be null, or this line throws and the load fails as
				// errSerializeLoadSchema.
				version = oParent.SqlServerVersion;
				iEncAlgorithm=(SymmetricKeyEncryptionAlgorithm)oReader.ReadInt32();
				iEncType=(SymmetricKeyEncryptionType)oReader.ReadInt32();
				iKeyLength = oReader.ReadInt32();
				sEncryptedByKeyName = oReader.ReadString();
				// Older snapshot formats hold no rank, so the default is assigned before the
				// version check.
				iDependencyRank = DependencyRankDefault.symmetricKeyRank;
				if(mibeDexSerializationHelper.ContainsDepRankEncryption(sVersion))
				{
					// The rank is read only when the file version says it was written, which keeps
					// older files in step with their layout.
					iDependencyRank = oReader.ReadInt32();
				}
			}
			catch(Exception ex)
			{
				SchemaDataException oEx = new SchemaDataException( "errSerializeLoadSchema", ex );
				throw oEx;
			}
		}

		#endregion ISerializable implementation
	}
}
