#region
using System;
using System.IO;
using System.ComponentModel;
using mibeDex.telneLio;
#endregion

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A Database Trigger is called when a predefined event occurs.
	/// </summary>
	/// <example>
	/// <code>
	///public class DatabaseTriggers_A : Database
	///{
	///	static void Main(string[] args)
	///	{
	///		// Read the AdventureWorks database schema from the Server
	///		// and list all database triggers
	///		FormatSchemaProvider oFormat = new FormatSchemaProvider();
	///		oFormat.SetSchemaOption(telneLio.Option.StandardIncludes, true);
	///		DatabaseTriggers_A oDB = new DatabaseTriggers_A(@".\SQLEXPRESS", null, @"AdventureWorks", oFormat);
	///		foreach(DatabaseTrigger oTrigger in oDB.DatabaseTriggers)
	///         Console.WriteLine(oTrigger.Type.ToString() + " Database DDL Trigger: " + oTrigger.FullName);
	///	}
	///}
	///</code>
	/// </example>
	public class DatabaseTrigger : Entity, IExtendedProperty, IClrImplementation
	{
		// members from other object properties IExtendedProperty, IClrImplementation
		#region overhead: memberss
		private bool bIsQuotedIdentifierOn;
		private bool bIsAnsiNullsOn;
		private bool bIsEnabled;
		private bool bIsEncrypted;
		private bool bIsNotForReplication;
		private string sObjText;
		
		// From IClrImplementation interface
		private DatabaseTriggerExecutionContext iExecContext;
		private string sExecPrincipal;
		private bool bClrObject;
		private string sAssemblySchema;
		private string sAssemblyName;
		private string sClassName;
		private string sMethodName;

		// From IExtendedProperty inerface
		private ExtendedPropertyCollection extendedProperties;
		#endregion
        //Default construction
        private void Init()
        {
            // Strings start empty rather than null so serialization can write every field without
            // a null check.
            sObjText		= "";
            // A new trigger defaults to the Caller execution context until a value is assigned.
            iExecContext	= DatabaseTriggerExecutionContext.Caller;
            sExecPrincipal	= String.Empty;
            bClrObject		= false; 
            sAssemblySchema	= String.Empty;
            sAssemblyName	= String.Empty; 
            sClassName		= String.Empty;
            sMethodName		= String.Empty;
            extendedProperties = new ExtendedPropertyCollection();
        }
        
		/// <summary>The <c>DatabaseTrigger</c> constructor.</summary> 
		public DatabaseTrigger() : base()
        {
            // The default constructor sets the object type itself because the base default
            // constructor is given no type.
            objectType	= ObjectType.mibeDex_DDL_DB_TRIGGER;
            Init();
        }

		/// <summary>
		/// An overloaded constructor.
		/// </summary>
		/// <param name="name"></param>
		public DatabaseTrigger(string name) : base("",name,ObjectType.mibeDex_DDL_DB_TRIGGER)
        {
            Init();
        }

		#region Serialization members
		/// <summary>
		/// Constructs an object type DatabaseTrigger using serialized binary information
		/// </summary>
		/// <param name="oReader">Binary output stream</param>
		/// <param name="iOptions">Optional values which define what parts of the object
		/// are to be serialized</param>
		/// <remarks>
		/// If <paramref name="iOptions"/> is equal or greater <c>mibeDex.telneLio.mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs</c>
		/// the database trigger schema object will contain a <c>ObjId</c> and a <c>ParentId</c> property.
		/// <br />See also: <see cref="mibeDex.ObjectSchema.Entity.SerializeEntity"/>
		/// </remarks>
		/// <example>
		/// <code>using mibeDex.ObjectSchema;
		///using mibeDex.telneLio;
        ///
		///public class RunMe
		///{
		///   static void Main(string[] args)
		///   {
		///      ExcludesSchemaDirectory oFilter = new ExcludesSchemaDirectory();
		///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.ufn.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
		///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.usp.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
		///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.sp.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
		///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.xp.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
		///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.fn.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
		///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.fs.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
		///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.ft.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
		///       DatabaseTriggers oDB = new DatabaseTriggers(@".\SQLEXPRESS", null, @"AdventureWorks", oFilter);
		///
		///       mibeDexBinaryWriter oWriter = new mibeDexBinaryWriter(new FileStream("serializeTrigger.dat",FileMode.Create));
		///       oDB.DatabaseTriggers.Serialize(oWriter, (byte)mibeDexSerializeOptions.None, null);
		///       oWriter.Close();
		///    }
		///}</code>
		/// </example>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DatabaseTrigger(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{
			try
			{
                // The reader must consume fields in exactly the order SerializeEntity writes them;
                // any change to one side must be mirrored on the other or every later field is
                // misread.
                objectType = ObjectType.mibeDex_DDL_DB_TRIGGER;
                parent				= oParent;
				// Requires a non-null parent; a null oParent throws here and is rethrown as a
				// SchemaDataException with the load-error key.
				version				= oParent.SqlServerVersion;

				owner				= oReader.ReadString();
				name				= oReader.ReadString();
				bIsQuotedIdentifierOn= oReader.ReadBoolean();
				bIsAnsiNullsOn		= oReader.ReadBoolean();
				bIsEnabled			= oReader.ReadBoolean();
				bIsEncrypted		= oReader.ReadBoolean();
				bIsNotForReplication= oReader.ReadBoolean();
				// The compression flag must match the one used when writing, since compressed text
				// is stored as a length-prefixed byte block rather than a string.
				if ((iOptions & (byte)mibeDexSerializeOptions.CompressData) != 0)
				{
					// The Int32 prefix gives the byte count of the compressed block, so ReadBytes
					// consumes exactly that payload and leaves the stream positioned at the
					// execution context.
					int iSize = oReader.ReadInt32();
					byte[] data = oReader.ReadBytes(iSize);
					sObjText = mibeDexCompress.ExpandData(data);
				}
				else
					sObjText = oReader.ReadString();

				// The execution context is stored as its integer value, so renumbering the enum
				// members would change the meaning of files written earlier.
				iExecContext		= (DatabaseTriggerExecutionContext) oReader.ReadInt32();
				sExecPrincipal		= oReader.ReadString();
				bClrObject			= oReader.ReadBoolean();
				sAssemblySchema		= oReader.ReadString();
				sAssemblyName		= oReader.ReadString();
				sClassName			= oReader.ReadString();
				sMethodName			= oReader.ReadString();
				// Extended properties are read last because they are written last; they receive
				// this trigger as their owner.
				extendedProperties	= new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch(Exception e)
			{
				// Any read failure, including a truncated stream, is wrapped so callers see one
				// exception type for load errors.
				SchemaDataException serException = new SchemaDataException("errSerializeLoadObject",e);
				throw serException;
			}
		}
		#endregion
		//Schema object properties

		#region Object Properties
		/// <summary>
		/// When true, the current object uses the AnsiNullsOn validation on Null arguments.
		/// </summary>
		public bool AnsiNullsOn{get{return bIsAnsiNullsOn;} set{bIsAnsiNullsOn = value;}}

		/// <summary>
		/// Create and Alter object will check the quoted identifier option.
		/// </summary>
		public bool QuotedIdentifierOn{get{return bIsQuotedIdentifierOn;} set{bIsQuotedIdentifierOn = value;}}

		/// <summary>
		/// Check if the trigger is enabled.
		/// </summary>
		public bool IsEnabled{get{return bIsEnabled;} set{bIsEnabled = value;}}

		/// <summary>
		/// Returns true if the object text is encrypted.
		/// </summary>
		public bool IsEncrypted{get{return bIsEncrypted;} set{bIsEncrypted = value;}}

		/// <summary>
		/// Returns true if the object will not be replicated.
		/// </summary>
		public bool IsNotForReplication{get{return bIsNotForReplication;} set{bIsNotForReplication = value;}}

		/// <summary>
		/// Holds the object text.
		/// </summary>
		public string Text{get{return sObjText;} set{sObjText = value;}}

		/// <summary>
		/// Returns the execution context of a trigger.
		/// </summary>
		public DatabaseTriggerExecutionContext ExecutionContextType{get{return iExecContext;} set{iExecContext = value;}}

		/// <summary>
		/// Returns a user name whenever the DatabaseTrigger has an 
		/// execution context containing the keyword "execute as"
		/// </summary>
		/// <exclude />
		public string ExecutionContextPrincipal{get{return sExecPrincipal;} set{sExecPrincipal = value;}}

		/// <summary>
		/// True if the database trigger is implemented with CLR code.
		/// </summary>
		public bool IsClrImplemented{get{return bClrObject;} set{bClrObject = value;}}
		public string AssemblyOwner{get{return sAssemblySchema;} set{sAssemblySchema = value;}}
		public string AssemblyName{get{return sAssemblyName;} set{sAssemblyName = value;}}
		public string ClassName{get{return sClassName;} set{sClassName = value;}}
		public string MethodName{get{return sMethodName;} set{sMethodName = value;}}
		/// <summary>
		/// Holds a list of user defined extended properties.
		/// </summary>
		public ExtendedPropertyCollection ExtendedProperties{get{return extendedProperties;}}
		#endregion

		#region Script Member Events
		/// <summary>
		/// Generates DDL script for the database trigger object.
		/// </summary>
		/// <param name="scriptType">
		/// Defines what types of script to be generated.
		/// <br /> Value of type <see cref="mibeDex.telneLio.ScriptingOptions"/>
		/// </param>
		/// <example>
		/// The example below opens the TSQL scripting engine, connects to a 
		/// server and to the Northwind database and lists all database triggers
		/// in the Northwind database.  You can replace the connection string
		/// to connect to a different database.
		///	<code>
		///using System;
		///using System.Collections;
		///using mibeDex.telneLio;
		///using mibeDex.ObjectSchema;
		///
		///public class Script_Example_2
		///{
		///	static void Main(string[] args)
		///	{
		///		WorkspaceProvider oWorkspace = new WorkspaceProvider();
		///
		///		// Open the TSQL scripting processor
		///		TSQLScriptMgr oDebugger = new TSQLScriptMgr(oWorkspace);
		///
		///		// Pass a connection string to connect to a Server/Database
		///		oWorkspace.Options.UseConnectionString = true;
		///		oWorkspace.Options.ConnectionString = "server=localhost;Trusted_connection=Yes;database=northwind;UID=<set Server username>;PWD=<set Server password>";
		///            //INTEGRATED SECURITY example
		///            //oWorkspace.Options.ConnectionString = "server=localhost;Trusted_connection=Yes;database=northwind";
		///            
		///            oWorkspace.Options.ConnectionType = telneLio.ConnectionTypes.OleDB;
		///		oWorkspace.Options.ServerType = telneLio.ServerTypes.Microsoft;
		///		oWorkspace.ValidateConnection();
		///
		///		// Get a list of all database triggers in the Northwind datbase
		///		Database db = new Database(oWorkspace.Options.ConnectionString, null, "Northwind");
		///		foreach(DatabaseTrigger objTrigger in db.DatabaseTriggers)
		///			Console.WriteLine(objTrigger.Text);
		///	}
		///}
		///</code>
		/// </example>
		/// <returns> A String containing the DDL script of the object. </returns>
		public override string ScriptObject(long scriptType)
		{
			// GO is used only when the trigger has no parent database to supply its own batch
			// delimiter.
			string sBatchDelimiter = "GO";

			// Get the BatchDelimiter from the parent db
			if (Parent != null)
				sBatchDelimiter = ((Database)Parent).BatchDelimiter;
			// The scripter may return null, in which case an empty string is returned instead of
			// null.
			mibeDexScriptChunk script = mibeDexScriptObject2005.Script(this, scriptType, sBatchDelimiter,
				default(mibeDexScriptType), "");
			if (script !=null)
				return script.Script;
			return "";
		}
		#endregion
		#region Serialization
		/// <summary>
		/// This method is used to serialize a object to a binary stream defined
		/// by a BinaryWriter. 
		/// </summary>
		/// <remarks>
		/// If <paramref name="iOptions"/> is equal or greater <c>mibeDex.telneLio.mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs</c>
		/// the database trigger schema object will contain a <c>ObjId</c> and a <c>ParentId</c> property.
		/// See: <see cref="mibeDex.telneLio.mibeDexSerializeOptions"/>
		/// </remarks>
		/// <param name="oWriter">
		/// A <see cref="mibeDexBinaryWriter"/>
		/// </param>
		/// <param name="iOptions">
		/// On of the <see cref="mibeDex.telneLio.mibeDexSerializeOptions"/> values
		/// </param>
		/// <param name="oLog">
		/// A <see cref="mibeDexLogUtil"/>
		/// </param>
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// Logging is optional; a null log skips the message and serialization continues.
				if (oLog != null)
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject","database ddl trigger "  + FullName));
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write(bIsQuotedIdentifierOn);
				oWriter.Write(bIsAnsiNullsOn);
				oWriter.Write(bIsEnabled);
				oWriter.Write(bIsEncrypted);
				oWriter.Write(bIsNotForReplication);
				// The compressed form writes the byte length first so the reader knows how many
				// bytes to take before the next field.
				if ((iOptions & (byte) mibeDexSerializeOptions.CompressData) != 0)
				{
					byte[] data = mibeDexCompress.CompressData(sObjText);
					oWriter.Write(data.Length);
					oWriter.Write(data);
				}
				else
					oWriter.Write(sObjText);
				// Written as an int to match the ReadInt32 cast in the deserializing constructor.
				oWriter.Write((int)iExecContext);
				oWriter.Write(sExecPrincipal);
				oWriter.Write(bClrObject);
				oWriter.Write(sAssemblySchema);
				oWriter.Write(sAssemblyName);
				oWriter.Write(sClassName);
				oWriter.Write(sMethodName);
				// Extended properties go last and must stay last to match the read order.
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch(Exception e)
			{
				// Write failures are wrapped with the save-error key so callers see one exception
				// type.
				SchemaDataException serException = new SchemaDataException("errSerializeSaveObject",e);
				throw serException;
			}
		}

		#endregion
    }
}
