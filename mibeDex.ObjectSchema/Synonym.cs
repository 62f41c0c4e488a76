using System;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for Synonym.
	/// </summary>
	public class Synonym : Entity, IExtendedProperty, IPermission
	{
		private	string sRefSchema;
		private string sRefName;
		private string sRefDatabase;
		private string sRefServer;
		private ExtendedPropertyCollection extendedProperties;
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Synonym() 
		{
			// All reference parts start as empty strings, never null.
			sRefSchema	= string.Empty;
			sRefName	= string.Empty;
			sRefDatabase= string.Empty;
			sRefServer	= string.Empty;
			extendedProperties	= new ExtendedPropertyCollection();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner">Owner of synonym.</param>
		/// <param name="name">Name of synonym.</param>
		public Synonym(string owner, string name)
			: base(owner, name, ObjectType.Synonym) 
		{
			sRefSchema	= string.Empty;
			sRefName	= string.Empty;
			sRefDatabase= string.Empty;
			sRefServer	= string.Empty;
			extendedProperties	= new ExtendedPropertyCollection();
		}


		/// <summary>
		/// Gets/sets the name of the reference object.
		/// </summary>
		public string ReferencedName
		{
			get
			{
				return sRefName;
			}
			set
			{
				sRefName	= value;
			}
		}

		/// <summary>
		/// Gets/sets the name of the schema the reference object.
		/// </summary>
		public string ReferencedSchema
		{
			get
			{
				return sRefSchema;
			}
			set
			{
				sRefSchema	= value;
			}
		}

		/// <summary>
		/// Gets/sets the name of the referenced database.
		/// </summary>
		public string ReferencedDatabase
		{
			get
			{
				return sRefDatabase;
			}
			set
			{
				sRefDatabase	= value;
			}
		}

		/// <summary>
		/// Gets/sets the name of the referenced server.
		/// </summary>
		public string ReferencedServer
		{
			get
			{
				return sRefServer;
			}
			set
			{
				sRefServer	= value;
			}
		}

		/// <summary>
		/// Similar to the <see cref="Database.Permissions"/> collection, this method iterates the Permissios collection in the database to find all permissions applying to the synonym. This list is only created when calling this method.<br></br>
		/// </summary>
		/// <returns></returns>
		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}

		/// <summary>
		/// Extended properties for the synonym.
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
				if (oLog != null) oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "synonim " + FullName));
				oWriter.Write(owner);
				oWriter.Write(name);
				// Written as schema, name, database, server; the reader constructor reads them in
				// the same order.
				oWriter.Write(sRefSchema);
				oWriter.Write(sRefName);
				oWriter.Write(sRefDatabase);
				oWriter.Write(sRefServer);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception oException)
			{
				oEx = new SchemaDataException("errSerializeSaveSynonym", oException);
				throw oEx;
			}

		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Creates a synonym object based on serialized data.
		/// </summary>
		/// <param name="oReader">Reader to the serialization engine.</param>
		/// <param name="iOptions">Options for serialization.</param>
		/// <param name="oParent">Parent of the object.</param>
		/// <param name="sVersion">Id of version.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Synonym(mibeDexBinaryReader oReader, byte iOptions, 
			Database oParent, string sVersion) 
		{
			SchemaDataException	oEx;

			try
			{
				objectType		= ObjectType.Synonym;
				parent			= oParent;
				// oParent must not be null, because the version comes from the parent database and
				// is not stored in the stream.
				version			= oParent.SqlServerVersion;
				owner	= oReader.ReadString();
				name	= oReader.ReadString();
				sRefSchema	= oReader.ReadString();
				sRefName	= oReader.ReadString();
				sRefDatabase= oReader.ReadString();
				sRefServer	= oReader.ReadString();
				extendedProperties	= new ExtendedPropertyCollection(oReader, null, 
																	iOptions, this, sVersion);

			}
			catch (Exception oException)
			{
				oEx = new SchemaDataException("errSerializeLoadSynonym", oException);
				throw oEx;
			}
		}

	}
}
