using System;
using System.ComponentModel;


using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for Role.
	/// </summary>
	public class Role : Entity, IPermission	   
	{
		/// <summary>
		/// Role data saved by SerializeEntity and restored by the reader constructor; the field
		/// order written must match the order read.
		/// </summary>
		private bool				bIsAppRole;
		private bool				bIsFixedRole;
		private mibeDexCollection		colMembers;
		private RoleCollection		colRoles;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Role() 
		{
			objectType	= ObjectType.Role;
			colMembers	= new mibeDexCollection();
			colRoles	= new RoleCollection();
			// Roles compare by name only, so owner plays no part when sorting or matching roles.
			comparer	= new mibeDexNameComparer();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">Owner of the role.</param>
		/// <param name="name">Name of the role.</param>
		public Role(string owner, string name)
			: base(owner, name, ObjectType.Role) 
		{
			colMembers	= new mibeDexCollection();
			colRoles	= new RoleCollection();
			comparer	= new mibeDexNameComparer();
		}

		/// <summary>
		/// Gets/sets if the role is an application role.
		/// </summary>
		public bool IsApplicationRole 
		{
			get
			{
				return bIsAppRole;
			}
			set
			{
				bIsAppRole = value;
			}
		}

		/// <summary>
		/// Gets/sets if the role is a fixed role (only applies to SQL Server 2000).
		/// </summary>
		public bool IsFixedRole 
		{
			get
			{
				return bIsFixedRole;
			}
			set
			{
				bIsFixedRole = value;
			}
		}
		
		/// <summary>
		/// Gets the memebers collection.
		/// </summary>
		public mibeDexCollection Members 
		{
			get
			{
				return colMembers;
			}
		}

		/// <summary>
		/// Gets the MemberIn collection.
		/// </summary>
		public RoleCollection MemberIn 
		{
			get
			{
				return colRoles;
			}
		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// </summary>
		/// <remarks>
		/// 	<para>Creates a script of an object according to the indicated options.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			return mibeDexScriptObject.Script(this, scriptType, batchSeparator, compatibility);	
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
			// Falls back to "GO" when the role is not attached to a database; otherwise the
			// database's batch delimiter is used.
			if (Parent != null)	batch = ((Database)Parent).BatchDelimiter;
			scr	= mibeDexScriptObject.Script(this, scriptType, batch);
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
		/// <remarks>
		/// <para>The members and memberof collections don't support double enties and have to be sorted and are therefore serialized separately.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			SchemaDataException oEx;

			try
			{
				// Write order is owner, name, version, the two flags, members, then memberships;
				// the reader constructor reads in exactly this order.
				if (oLog != null) oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "role " + FullName));
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write(version);
				oWriter.Write(bIsAppRole);
				oWriter.Write(bIsFixedRole);
				// serialize members
				if (colMembers.Count == 0) oWriter.Write((string)null);
				else
				{
					if (oLog != null) oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "role members"));
					// marker to indicate that there is a object here
					oWriter.Write("");
					oWriter.Write(colMembers.Count);
					foreach (Entity oRole in colMembers)
					{
						oWriter.Write(oRole.Owner);
						oWriter.Write(oRole.Name);
						// The object type is written as a long so the reader can rebuild each
						// member as a User or a Role.
						oWriter.Write((long)oRole.SqlObjectType);
					}
				}
				// Memberships use the same null or marker scheme but store only owner and name,
				// since every entry is a Role.
				if (colRoles.Count == 0) oWriter.Write((string)null);
				else
				{
					if (oLog != null) oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "membership to other roles"));
					// marker to indicate that there is a object here
					oWriter.Write("");
					oWriter.Write(colRoles.Count);
					foreach (Role oRole in colRoles)
					{
						oWriter.Write(oRole.Owner);
						oWriter.Write(oRole.Name);
					}
				}
			}
			catch (Exception oException)
			{
				// Any failure is wrapped, so callers only ever see a SchemaDataException from
				// saving.
				oEx = new SchemaDataException("errSerializeSaveObject", oException);
				throw oEx;
			}

		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Creates a role object based on serialized data.
		/// </summary>
		/// <param name="oReader">Reader to the serialization engine.</param>
		/// <param name="iOptions">Options for serialization.</param>
		/// <param name="oParent">Parent of the object.</param>
		/// <param name="sVersion">Id of version.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Role(mibeDexBinaryReader oReader, byte iOptions, 
			Database oParent, string sVersion) 
		{
			int iCnt;
			string sOwner, sName;
			ObjectType iObjectType;
			SchemaDataException oEx;

			try
			{
				colMembers	= new mibeDexCollection();
				colRoles	= new RoleCollection();
				owner	= oReader.ReadString();
				name	= oReader.ReadString();
				// Version is read as an Int32, so the writer's version field must stay a 32-bit
				// value.
				version	= oReader.ReadInt32();
				objectType	= ObjectType.Role;
				// As in the other constructors, roles compare by name only.
				comparer	= new mibeDexNameComparer();
				Parent		= oParent;
				bIsAppRole	= oReader.ReadBoolean();
				bIsFixedRole	= oReader.ReadBoolean();
				// Any non-null string, including the empty marker, means a count and entries
				// follow.
				if (oReader.ReadString() != null)
				{
					iCnt = oReader.ReadInt32();
					for (int i = 0; i < iCnt; i++)
					{
						sOwner	= oReader.ReadString();
						sName	= oReader.ReadString();
						iObjectType	= (ObjectType)oReader.ReadInt64();
						// Members of any type other than User come back as Role, so other member
						// types are not preserved.
						if (iObjectType == ObjectType.User) colMembers.Add(new User(sName));
						else colMembers.Add(new Role(sOwner, sName));
					}
				}
				if (oReader.ReadString() != null)
				{
					iCnt = oReader.ReadInt32();
					for (int i = 0; i < iCnt; i++)
						colRoles.Add(new Role(oReader.ReadString(), oReader.ReadString()));
				}
			}
			catch (Exception oException)
			{
				oEx = new SchemaDataException("errSerializeLoadObject", oException);
				throw oEx;
			}
		}


		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}
	}
}
