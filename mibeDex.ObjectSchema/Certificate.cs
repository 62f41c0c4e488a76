using System;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for Certificate.
	/// </summary>
	public class Certificate : Entity, IPermission
	{
		private	PrivateKeyEncryptionType	iPKEncType;
		private	bool						bIsActiveServiceBroker;
		private	DateTime					dStartDate;
		private	DateTime					dExpirationDate;
		private	string						sIssuer;
		private	string						sSubject;
		private int							iDependencyRank;						

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Certificate() 
		{
			// Both plain constructors start from the default dependency rank; only loading may
			// replace it.
			iDependencyRank = DependencyRankDefault.certificateRank;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">Owner of certificate.</param>
		/// <param name="name">Name of certificate.</param>
		public Certificate(string owner, string name)
			: base(owner, name, ObjectType.Certificate)
		{
			iDependencyRank = DependencyRankDefault.certificateRank;
		}
		
		/// <summary>
		/// Gets/Sets the type of private key encryption.
		/// </summary>
		public	PrivateKeyEncryptionType	PrivateKeyEncryption
		{
			get
			{
				return	iPKEncType;
			}
			set
			{
				iPKEncType	= value;
			}
		}

		/// <summary>
		/// Gets/Sets a boolean indicating whether the certificate is active for the service broker system.
		/// </summary>
		public	bool IsActiveForServiceBroker
		{
			get
			{
				return	bIsActiveServiceBroker;
			}
			set
			{
				bIsActiveServiceBroker  = value;
			}				
		}

		/// <summary>
		/// Gets/Sets the beginning day for certificate.
		/// </summary>
		public	DateTime StartDate
		{
			get
			{
				return	dStartDate;
			}
			set
			{
				dStartDate  = value;
			}				
		}
		
		/// <summary>
		/// Gets/Sets the expiration date for the certificate.
		/// </summary>
		public	DateTime ExpirationDate
		{
			get
			{
				return	dExpirationDate;
			}
			set
			{
				dExpirationDate  = value;
			}				
		}
				
		/// <summary>
		/// Gets/Sets the certificate's issuer.
		/// </summary>
		public	string IssuerName
		{
			get
			{
				return	sIssuer;
			}
			set
			{
				sIssuer  = value;
			}				
		}
		
		/// <summary>
		/// Gets/Sets the certificate's subject.
		/// </summary>
		public	string Subject
		{
			get
			{
				return	sSubject;
			}
			set
			{
				sSubject  = value;
			}				
		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Used to sort the Entities in order to export them according to their dependencies.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DependencyRank
		{
			get
			{
				return	iDependencyRank;
			}
			set
			{
				iDependencyRank = value;
			}
		}

		/// <summary>
		/// Similar to the <see cref="Database.Permissions"/> collection, this method iterates the Permissios collection in the database to find all permissions applying to the certificate. This list is only created when calling this method.<br></br>
		/// </summary>
		/// <returns></returns>
		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}

		/// <summary>
		/// Creates a script of an Entity object according to the indicated options.
		/// </summary>
		/// <param name="scriptType">A bitmask, representing the different options that should be scripted, like <b>mibeDexScriptType.CreateTable | mibeDexScriptType.MIBEDEXDependencyInfo</b>.</param>
		/// <returns>A string that represents the script of the object.</returns>
		/// <remarks>Two versions of this method exist - with and without options. The options version can be used to use different options for the script generation from the one given in the call.</remarks>
		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk scr;
			string batch;

			batch = "GO";
			if (Parent != null)	batch = ((Database)Parent).BatchDelimiter;
			scr	= mibeDexScriptObject2005.Script(this, scriptType, batch);
			if (scr != null) return scr.Script;
			return "";
		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Serializes the object.
		/// </summary>
		/// <param name="oWriter">Writer to the serialization engine.</param>
		/// <param name="iOptions">Options when storing.</param>
		/// <param name="oLog">Log for tracing.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			SchemaDataException oEx;
		
			try
			{
				if (oLog != null) oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "certificate " + FullName));
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write((int)iPKEncType);
				oWriter.Write(bIsActiveServiceBroker);
				// Dates are stored as year, month and day only, so the time of day is lost on a
				// round trip.
				oWriter.Write(dStartDate.Year);
				oWriter.Write(dStartDate.Month);
				oWriter.Write(dStartDate.Day);
				oWriter.Write(dExpirationDate.Year);
				oWriter.Write(dExpirationDate.Month);
				oWriter.Write(dExpirationDate.Day);
				// The issuer is written directly before the subject.
				oWriter.Write(sIssuer);
				oWriter.Write(sSubject);
				oWriter.Write(iDependencyRank);
			}
			catch (Exception oException)
			{
				oEx = new SchemaDataException("errSerializeSaveSchema", oException);
				throw oEx;
			}
		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Creates a certificate object based on serialized data.
		/// </summary>
		/// <param name="oReader">Reader to the serialization engine.</param>
		/// <param name="iOptions">Options for serialization.</param>
		/// <param name="oParent">Parent of the object.</param>
		/// <param name="sVersion">Id of version.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Certificate(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion) 
		{
			SchemaDataException	oEx;

			try
			{
				objectType	= ObjectType.Certificate;
				owner	= oReader.ReadString();
				name	= oReader.ReadString();
				parent	= oParent;
				
				iPKEncType					= (PrivateKeyEncryptionType)oReader.ReadInt32();
				bIsActiveServiceBroker		= oReader.ReadBoolean();
				// Arguments run left to right, so the three reads give year, month and day in the
				// order they were written.
				dStartDate					= new DateTime(oReader.ReadInt32(),oReader.ReadInt32(),oReader.ReadInt32());
				dExpirationDate				= new DateTime(oReader.ReadInt32(),oReader.ReadInt32(),oReader.ReadInt32());
				sIssuer						= oReader.ReadString();

				// Streams whose version lacks the service broker flag hold an extra string between
				// issuer and subject, which is read and discarded.
				if (mibeDexSerializationHelper.ContainsSBSystemFlag(sVersion) == false)
					oReader.ReadString( );

				sSubject					= oReader.ReadString();
				// Older streams carry no rank, so the default stays unless the version says a rank
				// follows.
				iDependencyRank				= DependencyRankDefault.certificateRank;
				if (mibeDexSerializationHelper.ContainsDepRankEncryption(sVersion))
					iDependencyRank			= oReader.ReadInt32();
			}
			catch (Exception oException)
			{
				oEx = new SchemaDataException("errSerializeLoadSchema", oException);
				throw oEx;
			}
		}
	}
}
