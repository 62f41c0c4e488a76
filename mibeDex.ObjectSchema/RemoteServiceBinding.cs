using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents an SQL Server remote service binding object.
	/// </summary>
	public sealed class RemoteServiceBinding : Entity, IExtendedProperty
	{
		#region Data members
		/// <summary>
		/// InitMembers sets these to empty strings and false, so a new binding never holds null
		/// here.
		/// </summary>
		private string remoteService;
		private string user;
		private bool anonymous;
		private ExtendedPropertyCollection extendedProperties;
		#endregion

		#region Constructors
				
		/// <summary>
		/// Initializes the class members
		/// </summary>
		private void InitMembers()
		{
			remoteService = String.Empty;
			user = String.Empty;
			anonymous = false;
			extendedProperties = new ExtendedPropertyCollection();
		}

		/// <summary>
		/// Constructor for internal use only.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="name"></param>
		public RemoteServiceBinding(string owner, string name) : base(owner, name, mibeDex.telneLio.ObjectType.RemoteServiceBinding)
		{
			InitMembers();
		}

		/// <summary>
		/// Constructor which populates an instance from a binary data reader.
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="options"></param>
		/// <param name="parent"></param>
		/// <param name="version"></param>
		internal RemoteServiceBinding(mibeDexBinaryReader reader, byte options, Database parent, string version)
		{
			// The read order must mirror SerializeEntity: owner, name, remote service, user,
			// anonymous flag, then extended properties.
			try 
			{
				objectType = mibeDex.telneLio.ObjectType.RemoteServiceBinding;
				
				this.parent = parent;
				// The version comes from the parent, not from the stream, so parent must not be
				// null. A null parent surfaces as the wrapped load exception.
				this.version = parent.SqlServerVersion;

				this.owner = reader.ReadString();
				this.name = reader.ReadString();
				this.remoteService = reader.ReadString();
				this.user = reader.ReadString();
				this.anonymous = reader.ReadBoolean();

				// version here is the snapshot format string passed in, not the field set above.
				extendedProperties = new ExtendedPropertyCollection(
					reader, null, options, this, version);
			} 
			catch(Exception e)
			{
				SchemaDataException oException = new 
					SchemaDataException("errSerializeLoadContract", 
					e);
				throw oException;
			}
		}
		#endregion

		#region Public properties
				
		/// <summary>
		/// Gets or sets the name of the remote service with which this remote
		/// service binding is associated with. 
		/// </summary>
		public string RemoteService
		{
			get { return this.remoteService; }
			set { this.remoteService = value; }
		}

		/// <summary>
		/// Gets or sets the name of the database user as whom a service broker session will run.
		/// </summary>
		public string User 
		{
			get { return this.user; }
			set { this.user = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating if this binding object is considered
		/// anonymous, i.e. anyone can use it.
		/// </summary>
		public bool IsAnonymous 
		{
			get { return this.anonymous; }
			set { this.anonymous = value; }
		}

		/// <summary>
		/// Additional properties of this object
		/// </summary>
		public ExtendedPropertyCollection ExtendedProperties 
		{
			get { return extendedProperties; }
		}
		#endregion

		#region Overriden methods

		/// <summary>
		/// Script this object.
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

			// A binding attached to a Database uses that database's delimiter. A detached one
			// falls back to "GO".
			if(null != Parent) 
			{
				strBatchDelimiter = ((Database)Parent).BatchDelimiter;
			}
			
			
			oScriptChunk = mibeDexScriptObject2005.Script(this, scriptType, strBatchDelimiter);
			
			if(null != oScriptChunk) 
			{
				return oScriptChunk.Script;
			}
			else 
			{
				// When the scripter returns no chunk, callers get an empty string, never null.
				return "";
			}
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="options"></param>
		/// <param name="log"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, 
			byte options, mibeDexLogUtil log)
		{
			try 
			{
				if(null != log) 
				{
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "service broker endpoint " + FullName));
				}
			
				// Entity specific serialization stuff
				writer.Write(owner);
				writer.Write(name);
				writer.Write(remoteService);
				writer.Write(user);
				writer.Write(anonymous);
				extendedProperties.SerializeEntity(writer, options, log);
			} 
			catch(Exception e)
			{
				SchemaDataException oException = new 
					SchemaDataException("errSerializeSaveContract", 
					e);
				throw oException;
			}
		}
		#endregion
	}
}
