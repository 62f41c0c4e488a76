using System;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for ManagedAssembly.
	/// </summary>
	public class ManagedAssembly : Entity, IExtendedProperty, IPermission
	{
		private bool								bVisible;
		private ManagedAssemblyPermissionType	iPermissionType;
		private ManagedAssemblyFileCollection	assemblyFiles;
		private ExtendedPropertyCollection		extendedProperties;
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ManagedAssembly()
		{
			// The file collection is created with false for the same constructor flag used by the
			// other collections here.
			assemblyFiles	= new ManagedAssemblyFileCollection(false);
			bVisible		= true;
			extendedProperties	= new ExtendedPropertyCollection();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">Owner of assembly.</param>
		/// <param name="name">Name of assembly.</param>
		public ManagedAssembly(string owner, string name)
			: base(owner, name, ObjectType.Assembly) 
		{
			assemblyFiles	= new ManagedAssemblyFileCollection(false);
			bVisible		= true;
			extendedProperties	= new ExtendedPropertyCollection();
		}

		/// <summary>
		/// Gets the files making up this assembly.
		/// </summary>
		public ManagedAssemblyFileCollection AssemblyFiles
		{
			get
			{
				return assemblyFiles;
			}
		}

		/// <summary>
		/// Gets/sets if the assembly should be visible to a client tool.
		/// </summary>
		public bool IsVisible 
		{
			get
			{
				return bVisible;
			}
			set
			{
				bVisible = value;
			}
		}

		/// <summary>
		/// Gets/sets the type of the permission granted to the assembly.
		/// </summary>
		public ManagedAssemblyPermissionType AssemblyPermissionType
		{
			get
			{
				return iPermissionType;
			}
			set
			{
				iPermissionType = value;
			}
		}

            
		/// <summary>
		/// Lists all UDTs that are part of this assembly.
		/// </summary>
		/// <returns>List of UDTs.</returns>
		public UserDefinedTypeCollection ListTypes()
		{
			UserDefinedTypeCollection	typesColl;

			// Returns null rather than an empty collection when there is no database, no type
			// list, or no match.
			if (Parent == null) return null;
			if (((Database)Parent).UserDefinedTypes == null) 
				return null;

			typesColl	= new UserDefinedTypeCollection(true);
			foreach (UserDefinedType udt in ((Database)Parent).UserDefinedTypes)
				if (mibeDexFormat.StrCmpCultureIns(udt.AssemblyOwner, Owner) == 0 && 
					mibeDexFormat.StrCmpCultureIns(udt.AssemblyName, Name) == 0)
					typesColl.Add(udt);
			// An empty result comes back as null, so callers must check for null and not only for
			// Count.
			if (typesColl.Count == 0) return null;
			return typesColl;
		}

		/// <summary>
		/// Lists all UDAs that are part of this assembly.
		/// </summary>
		/// <returns>List of UDAs.</returns>
		public UserDefinedAggregateCollection ListAggregates()
		{
			UserDefinedAggregateCollection	colAggregates;

			if (Parent == null) return null;
			if (((Database)Parent).UserDefinedAggregates == null) 
				return null;

			// Aggregates are matched the same way as types, and no match also returns null.
			colAggregates	= new UserDefinedAggregateCollection(true);
			foreach (UserDefinedAggregate fn in ((Database)Parent).UserDefinedAggregates)
				if (mibeDexFormat.StrCmpCultureIns(fn.AssemblyOwner, Owner) == 0 && 
					mibeDexFormat.StrCmpCultureIns(fn.AssemblyName, Name) == 0)
					colAggregates.Add(fn);
			if (colAggregates.Count == 0) return null;
			return colAggregates;
		}

		/// <summary>
		/// Similar to the <see cref="Database.Permissions"/> collection, this method iterates th ePermissios collection in the database to find all permissions applying to the assembly. This list is only created when calling this method.<br></br>
		/// </summary>
		/// <returns></returns>
		public PermissionCollection ListPermissions()
		{
			PermissionCollection	colPermissions, colAssPermissions = null;

			try
			{
				if (Parent == null) return null;
				colPermissions	= ((Database)Parent).Permissions;
				if (colPermissions == null) return null;
				// Statement permissions are skipped, and an object permission matches when its
				// full name equals this assembly's full name.
				foreach (Permission perm in ((Database)Parent).Permissions)
					if (!perm.IsStatementPermission && mibeDexFormat.StrCmpCultureIns(perm.GrantedObject.FullName, FullName) == 0)
					{
						// The collection is created only on the first match, so no match returns
						// null.
						if (colAssPermissions == null) colAssPermissions = new PermissionCollection();
						colAssPermissions.Add(perm);
					}
				return colAssPermissions;
			}
			catch (Exception)
			{
				return null;
			}
		}


		/// <summary>
		/// Extended properties for the assembly.
		/// </summary>
		public ExtendedPropertyCollection ExtendedProperties
		{
			get
			{
				return extendedProperties;
			}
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
			// Uses the 2005 script generator with extra default arguments, unlike the role, which
			// uses the general generator.
			scr	= mibeDexScriptObject2005.Script(this, scriptType, batch, mibeDexScriptType.CreateObject, null, null, true);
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
				if (oLog != null) oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "assembly " + FullName));
				// No version field is written; the reader takes the version from the parent
				// database instead.
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write(bVisible);
				// The permission type is stored as an Int32 and cast back to the enum on load.
				oWriter.Write((int)iPermissionType);
				// The file collection must be written before the extended properties, matching the
				// order the reader constructor uses.
				assemblyFiles.SerializeEntity(oWriter, iOptions, oLog);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception oException)
			{
				oEx = new SchemaDataException("errSerializeSaveAssembly", oException);
				throw oEx;
			}

		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Creates an assembly object based on serialized data.
		/// </summary>
		/// <param name="oReader">Reader to the serialization engine.</param>
		/// <param name="iOptions">Options for serialization.</param>
		/// <param name="oParent">Parent of the object.</param>
		/// <param name="sVersion">Id of version.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ManagedAssembly(mibeDexBinaryReader oReader, byte iOptions, 
			Database oParent, string sVersion) 
		{
			SchemaDataException	oEx;

			try
			{
				objectType			= ObjectType.Assembly;
				parent				= oParent;
				// oParent must not be null, because its SqlServerVersion is read before anything
				// from the stream.
				version				= oParent.SqlServerVersion;
				owner				= oReader.ReadString();
				name				= oReader.ReadString();
				bVisible			= oReader.ReadBoolean();
				iPermissionType		= (ManagedAssemblyPermissionType)oReader.ReadInt32();

				// Deserialize assembly files (the assembly itself).
				assemblyFiles	= new ManagedAssemblyFileCollection(oReader, null, iOptions, this);

				// Deserialize extended properties.
				extendedProperties	= new ExtendedPropertyCollection(oReader, null, 
																	iOptions, this, sVersion);
			}
			catch (Exception oException)
			{
				oEx = new SchemaDataException("errSerializeLoadAssembly", oException);
				throw oEx;
			}
		}

	}
}
