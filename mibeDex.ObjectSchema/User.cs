using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents an SQL Server user.
	/// </summary>
	public class User : Entity, IExtendedProperty, IPermission
	{
		#region Data members
		
		private string			sLoginName;
		private RoleCollection	colRoles;
		private ExtendedPropertyCollection extendedProperties;

		/// <summary>
		/// SQL Server 2005 features
		/// </summary>
		private UserLoginType loginType;
		/// <summary>
		/// These are populated from the stream by the reading constructor, which does not call
		/// InitMembers.
		/// </summary>
		private string userAsymmetricKey;
		private string userCertificate;
		private string defaultSchema;
		private bool hasDBAccess;
		private int iDependencyRank;

		#endregion

		#region Constructors
		
		/// <summary>
		/// Initializes the class members.
		/// </summary>
		private void InitMembers() 
		{
			// Initialize the object type
			objectType = mibeDex.telneLio.ObjectType.User;

			// Initialize data members
			sLoginName = "";
			colRoles = new RoleCollection();

			// Additional properties
			extendedProperties = new ExtendedPropertyCollection();

			// SQL Server 2005 additions
			loginType = UserLoginType.Unknown;
			userAsymmetricKey = "";
			userCertificate = "";
			defaultSchema = "";
			// New users default to having database access.
			hasDBAccess = true;
			// This default is also what an old snapshot without the rank field loads with.
			iDependencyRank = DependencyRankDefault.userRank;
		}
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public User() 
		{
			InitMembers();
		}
		
		/// <summary>
		/// Primary constructor
		/// </summary>
		/// <param name="UserName"></param>
		public User(string UserName) :
			base("", UserName, mibeDex.telneLio.ObjectType.User)
		{
			InitMembers();
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Collection of roles this user belongs to.
		/// </summary>
		public RoleCollection Roles
		{
			get { return colRoles; }
		}

		/// <summary>
		/// The user login name (SQL Server 2000 compatibility)
		/// </summary>
		public string UserLogin
		{
			get { return sLoginName; }
			set { sLoginName = value; }
		}

		/// <summary>
		/// Indicates what type this login is (SQL Server 2005).
		/// </summary>
		public UserLoginType LoginType 
		{
			get { return loginType; }
			set { loginType = value; }
		}

		/// <summary>
		/// Specifies the asymmetric key name that secures this user.
		/// </summary>
		public string AsymmetricKeyName 
		{
			get { return userAsymmetricKey; }
			set { userAsymmetricKey = value; }
		}

		/// <summary>
		/// Specifies the certificate name that secures this user.
		/// </summary>
		public string CertificateName 
		{
			get { return userCertificate; }
			set { userCertificate = value; }
		}

		/// <summary>
		/// Specifies what schema is bound to this user.
		/// </summary>
		public string DefaultSchema
		{
			get { return defaultSchema; }
			set { defaultSchema = value; }
		}

		/// <summary>
		/// Specifies whether this user has access to the database.
		/// </summary>
		public bool HasDatabaseAccess
		{
			get { return hasDBAccess; }
			set { hasDBAccess = value; }
		}

		/// <summary>
		/// Additional Properties
		/// </summary>
		public ExtendedPropertyCollection ExtendedProperties 
		{
			get { return extendedProperties; }
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DependencyRank 
		{
			get { return iDependencyRank; }
			set { iDependencyRank = value; }
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Script this user.
		/// </summary>
		/// <param name="scriptType">A value indicating what kind of script is required.</param>
		/// <returns></returns>
		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk oScriptChunk;
			
			string strBatchDelimiter;
			
			// This object type always gets the "go" keyword, but it might be changed
			// by options
			strBatchDelimiter = "GO";

			if(null != Parent) 
			{
				strBatchDelimiter = ((Database)Parent).BatchDelimiter;
			}
			
			
			oScriptChunk = mibeDexScriptObject.Script(this, scriptType, strBatchDelimiter, true);
			
			if(null != oScriptChunk) 
			{
				return oScriptChunk.Script;
			}
			else 
			{
				return "";
			}
		}
		
		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="oWriter"></param>
		/// <param name="iOptions"></param>
		/// <param name="oLog"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, 
			byte iOptions, mibeDexLogUtil oLog) 
		{
			try 
			{
				if(null != oLog) 
				{
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "user " + FullName));
				}
			
				// First, Entity specific properties
				oWriter.Write(owner);
				oWriter.Write(name);
				// Written as Int32 between name and login, and read back with ReadInt32 in the
				// same position.
				oWriter.Write(version);

				// Can be empty and thus overwrite the base (auto-generated) one
				oWriter.Write(sLoginName);

				// New 2005 features
				oWriter.Write((byte)loginType);
				oWriter.Write(userAsymmetricKey);
				oWriter.Write(userCertificate);
				oWriter.Write(defaultSchema);
				oWriter.Write(hasDBAccess);
				// Always written, but read back only when the format version reports the
				// dependency rank field.
				oWriter.Write(iDependencyRank);
				
				// Now serialize related role names
				if(colRoles.Count == 0) 
				{
					oWriter.Write((string)null);
				}
				else 			
				{
					if(null != oLog) 
					{
						oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "membership to roles"));
					}
					oWriter.Write("");
					oWriter.Write(colRoles.Count);
					foreach(Role role in colRoles) 
					{
						oWriter.Write(role.Owner);
						oWriter.Write(role.Name);
					}
				}
			
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);

			} 
			catch(Exception e)
			{
				SchemaDataException oException = new 
					SchemaDataException("errSerializeSaveObject", 
					e);
				throw oException;
			}
		}
	
		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="iOptions"></param>
		/// <param name="sVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public User(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion) 
		{
			int iCount;
			try 
			{
				// This constructor does not call InitMembers, so the fields are set here before
				// reading. That keeps them valid if a read throws midway.
				sLoginName = "";
				colRoles = new RoleCollection();
				
				objectType = mibeDex.telneLio.ObjectType.User;
				Parent = oParent;

				// The output of this function populates the object
				owner = oReader.ReadString();
				name = oReader.ReadString();
				version = oReader.ReadInt32();

				// Can be empty out and thus overwrite the base (auto-generated) one
				sLoginName = oReader.ReadString();

				// New 2005 features
				loginType = (UserLoginType) oReader.ReadByte();
				userAsymmetricKey = oReader.ReadString();
				userCertificate = oReader.ReadString();
				defaultSchema = oReader.ReadString();
				hasDBAccess = oReader.ReadBoolean();
				
				// Back compatibility. The field is not available for old versions.
				// The default is more or less a typical value for a typical SQL Server
				// database, and so a mediocre one as far and not too dumb.
				iDependencyRank = DependencyRankDefault.userRank;
				// Without this version check, an old stream would have its role marker read as the
				// rank.
				if(mibeDexSerializationHelper.ContainsDepRankEncryption(sVersion)) 
				{
					iDependencyRank = oReader.ReadInt32();
				}

				// Next read related role names
				if(null != oReader.ReadString()) 
				{
					iCount = oReader.ReadInt32();
				
					for(int i=0; i<iCount; i++) 
					{
						// C# evaluates arguments left to right, so the first read is the value
						// written from role.Owner and the second is role.Name.
						colRoles.Add(new Role(oReader.ReadString(), oReader.ReadString()));
					}
				}

				extendedProperties = new ExtendedPropertyCollection(
					oReader, null, iOptions, this, sVersion);

			} 
			catch(Exception e)
			{
				SchemaDataException oException = new 
					SchemaDataException("errSerializeLoadObject", 
					e);
				throw oException;
			}
		}
		
		/// <summary>
		/// Returns all permissions this user holds to database objects.
		/// </summary>
		/// <returns></returns>
		public PermissionCollection ListPermissions() 
		{
			// Returns null, never an empty collection, when there is no parent, the database has
			// no permissions, nothing matches, or anything throws.
			PermissionCollection colDBPerms;
			PermissionCollection colRetVal = null;

			try 
			{
				if(null == Parent) 
				{
					return null;
				}

				colDBPerms = ((Database)Parent).Permissions;
				
				if(null == colDBPerms) 
				{
					return null;
				}

				colRetVal = new PermissionCollection();
				foreach(Permission oPerm in colDBPerms) 
				{
					// Keeps only object permissions whose granted object is a User with a name
					// equal to this user's name, as judged by mibeDexFormat.StrCmpCultureIns
					// returning 0.
					if(false == oPerm.IsStatementPermission &&
						0 == mibeDexFormat.StrCmpCultureIns(Name, oPerm.GrantedObject.Name) &&
						(long)mibeDex.telneLio.ObjectType.User == (long)oPerm.GrantedObject.SqlObjectType) 
					{
						colRetVal.Add(oPerm);
					}
				}

				if(0 == colRetVal.Count) 
				{
					return null;
				}

				return colRetVal;
			} 
			catch(Exception) 
			{
				// Callers cannot tell a failure from "no permissions". Both yield null.
				return null;
			}
		}
		#endregion	
	}
}
