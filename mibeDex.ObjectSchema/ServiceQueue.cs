using System;
using mibeDex.telneLio;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a Service Broker queue.
	/// </summary>
	public class ServiceQueue: Entity, IExtendedProperty, IPermission
	{
		private bool bReceiveEnabled;
		private bool bEnqueueEnabled;
		private bool bRetentionEnabled;
		private bool bActivationEnabled;
		private bool bSystemObject;
		private string sSPDatabase;
		private string sSPName;
		private string sSPSchema;
		private string sSPExecutionPrincipal;
		private ProcedureExecutionContext iSPExecutionContext;
		private string sFileGroup;
		private int iMaxQueueReaders;
		private ExtendedPropertyCollection extendedProperties;

		/// <summary>
		/// Both public constructors rely on this so the strings start empty rather than null and
		/// the extended property collection exists before any serialization. The activation
		/// execution context is not set here and stays at its enum default.
		/// </summary>
		private void Init()
		{
			bReceiveEnabled = false;
			bEnqueueEnabled = false;
			bRetentionEnabled = false;
			bActivationEnabled = false;
			bSystemObject = false;
			sSPDatabase = string.Empty;
			sSPName = string.Empty;
			sSPSchema = string.Empty;
			sSPExecutionPrincipal = string.Empty;
			sFileGroup = string.Empty;
			iMaxQueueReaders = 0;
			extendedProperties = new ExtendedPropertyCollection();
		}

		public ServiceQueue()
		{
			Init();
		}

		public ServiceQueue(string owner, string name) : base(owner, name, ObjectType.ServiceQueue)
		{
			Init();
		}

		#region Public Properties
		/// <summary>
		/// Gets or sets a value indicating whether a queue is enabled to receive messages or not.
		/// </summary>
		public bool IsReceiveEnabled
		{
			get{return bReceiveEnabled;}
			set{bReceiveEnabled = value;}
		}
		/// <summary>
		/// Gets or sets a value indicating whether a queue is enabled to enqueue messages or not.
		/// </summary>
		public bool IsEnqueueEnabled
		{
			get{return bEnqueueEnabled;}
			set{bEnqueueEnabled = value;}
		}
		/// <summary>
		/// Gets or sets a value indicating whether activation is enabled or not.
		/// </summary>
		public bool IsActivationEnabled
		{
			get{return bActivationEnabled;}
			set{bActivationEnabled = value;}
		}
		/// <summary>
		/// Gets or sets a value indicating whether retention is enabled or not.
		/// </summary>
		public bool IsRetentionEnabled
		{
			get{return bRetentionEnabled;}
			set{bRetentionEnabled = value;}

		}
		/// <summary>
		/// Gets or sets the name of the stored procedure that SQL Server starts if the specified queue is activated.
		/// </summary>
		public string ActivationProcedureName
		{
			get{return sSPName;}
			set{sSPName = value;}
		}
		/// <summary>
		/// Gets or sets the schema name of the stored procedure that SQL Server starts if the specified queue is activated.
		/// </summary>
		public string ActivationProcedureSchema
		{
			get{return sSPSchema;}
			set{sSPSchema = value;}
		}
		/// <summary>
		/// Gets or sets the database name of the stored procedure that SQL Server starts if the specified queue is activated.
		/// </summary>
		public string ActivationProcedureDatabase
		{
			get{return sSPDatabase;}
			set{sSPDatabase = value;}
		}
		/// <summary>
		/// Gets or sets the execution context of the activation procedure.
		/// </summary>
		public ProcedureExecutionContext ActivationProcedureContext
		{
			get{return iSPExecutionContext;}
			set{iSPExecutionContext = value;}
		}
		/// <summary>
		/// Gets or sets a database user, a predefined database role, or a user defined database role, whose execution context is used to run the specified activation procedure.
		/// </summary>
		public string ActivationProcedurePrincipal
		{
			get{return sSPExecutionPrincipal;}
			set{sSPExecutionPrincipal = value;}
		}
		/// <summary>
		/// Gets or sets the maximum number of concurrent stored procedure activation procedures that SQL Server starts if the specified queue is activated.
		/// </summary>
		public int MaxQueueReaders
		{
			get{return iMaxQueueReaders;}
			set{iMaxQueueReaders = value;}
		}
		/// <summary>
		/// Gets or sets the logical name of the filegroup where a file is located.
		/// </summary>
		public string FileGroup
		{
			get{return sFileGroup;}
			set{sFileGroup = value;}
		}

		public bool IsSystemQueue
		{
			get{return bSystemObject;}
			set{bSystemObject = value;}
		}
		#endregion

		#region IPersistable Members
		/// <summary>
		/// List current permissions of this object.
		/// </summary>
		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}

		
		public ExtendedPropertyCollection ExtendedProperties
		{
			get{return extendedProperties;}
		}

		/// <summary>
		/// Generate script for the queue.
		/// </summary>
		/// <param name="scriptType">The type of script to generate.</param>
		/// <returns>A string containing the script.</returns>
		public override string ScriptObject(long scriptType)
		{
			// With no parent database, the script uses GO as the batch separator. With a parent,
			// Parent must be a Database or the cast throws.
			string sBatchDelimiter = "GO";
			if(Parent != null)
				sBatchDelimiter = ((Database)Parent).BatchDelimiter;

			mibeDexScriptChunk chunk = 
				mibeDexScriptObject2005.Script(this, scriptType, sBatchDelimiter, mibeDexScriptType.NONE);

			// A null chunk yields an empty string, never null.
			if(chunk != null)
				return chunk.Script;
			else
				return "";
		}
		#endregion

		#region Serialization
		/// <summary>
		/// Serializes the object to a <see cref="mibeDexBinaryWriter" />.
		/// </summary>
		/// <param name="oWriter">The <see cref="mibeDexBinaryWriter" /> object that will write serialized data.</param>
		/// <param name="iOptions">Serialization options.</param>
		/// <param name="oLog">Optional <see cref="mibeDexLogUtil" /> object to use for log operations.</param>
		/// <exception cref="SchemaDataException"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				if(oLog != null)
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "service broker queue " + this.FullName));
				
				// This write order is the snapshot format. The loading constructor reads the same
				// fields in the same order, so any change here must be mirrored there.
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write(bReceiveEnabled);
				oWriter.Write(bEnqueueEnabled);
				oWriter.Write(bRetentionEnabled);
				oWriter.Write(bActivationEnabled);
				// This flag is always written, but the loader reads it back only when the snapshot
				// version carries the system flag.
				oWriter.Write(bSystemObject);
				oWriter.Write(sSPDatabase);
				oWriter.Write(sSPName);
				oWriter.Write(sSPSchema);
				oWriter.Write(sSPExecutionPrincipal);
				// Stored as a 32-bit integer; the loader reads it with ReadInt32 and casts it
				// back.
				oWriter.Write((int)iSPExecutionContext);
				oWriter.Write(sFileGroup);
				oWriter.Write(iMaxQueueReaders);
				
				// Extended properties follow the fixed fields, so they must stay last in both
				// writer and reader.
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch(Exception exc)
			{
				// Any failure, including one from the writer or the log, surfaces as a
				// SchemaDataException that keeps the original as its inner exception.
				SchemaDataException excThrow = new SchemaDataException("errSerializeSaveQueue", exc);
				throw excThrow;
			}
		}

		/// <summary>
		/// Loading constructor. oParent must not be null, since its SQL Server version is read
		/// first; a null parent ends in a SchemaDataException. Init is not called, and every field
		/// is assigned from the reader.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ServiceQueue(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{
			try
			{
				this.objectType = ObjectType.ServiceQueue;
				this.parent = oParent;
				this.version = oParent.SqlServerVersion;

				owner = oReader.ReadString();
				name = oReader.ReadString();
				bReceiveEnabled = oReader.ReadBoolean();
				bEnqueueEnabled = oReader.ReadBoolean();
				bRetentionEnabled = oReader.ReadBoolean();
				bActivationEnabled = oReader.ReadBoolean();
				// Snapshots whose version lacks this flag load the queue as not being a system
				// queue.
				if(mibeDexSerializationHelper.ContainsSBSystemFlag(sVersion))
					bSystemObject = oReader.ReadBoolean();
				else
					bSystemObject = false;
				sSPDatabase = oReader.ReadString();
				sSPName = oReader.ReadString();
				sSPSchema = oReader.ReadString();
				sSPExecutionPrincipal = oReader.ReadString();
				iSPExecutionContext = (ProcedureExecutionContext)oReader.ReadInt32();
				sFileGroup = oReader.ReadString();
				iMaxQueueReaders = oReader.ReadInt32();

				extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch(Exception exc)
			{
				SchemaDataException excThrow = new SchemaDataException("errSerializeLoadQueue", exc);
				throw excThrow;
			}
		}
		#endregion
	}
}
