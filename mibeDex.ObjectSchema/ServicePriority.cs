/*
 * Models a Service Broker priority, which has no owner and links a contract and a local and remote
 * service to a priority byte. New instances start with empty names and priority 5, while loaded
 * instances take their parent database and its SQL Server version. SerializeEntity writes name,
 * contract, local service, remote service and priority, and the internal reader constructor reads
 * them back in the same order.
 */
namespace mibeDex.ObjectSchema
{
	using System;
	using System.ComponentModel;
	using mibeDex.telneLio;

	public sealed class ServicePriority:Entity
	{
		private string contractName;
		private string localServiceName;
		private string remoteServiceName;
		private byte priority;

		//Constructors
		private void Init()
		{
			contractName = string.Empty;
			localServiceName = string.Empty;
			remoteServiceName = string.Empty;
			priority = 5;
		}

		public ServicePriority(string name):base(string.Empty, name, ObjectType.ServicePriority)
		{ 
			Init();
		}

		internal ServicePriority(mibeDexBinaryReader reader, byte options, Database parent, string version)
		{
			try
			{
				objectType = ObjectType.ServicePriority;
				this.parent = parent;
				// The parent must be a non-null Database because its version is read here; a null
				// parent ends up as a SchemaDataException.
				this.version = parent.SqlServerVersion;
				// Owner is not part of the stream, so it is always reset to empty on load to match
				// the public constructor.
				owner = string.Empty;

				name = reader.ReadString();
				contractName = reader.ReadString();
				localServiceName = reader.ReadString();
				remoteServiceName = reader.ReadString();
				priority = reader.ReadByte();
			}
			catch (Exception oEx)
			{
				SchemaDataException oLoadEx = new SchemaDataException("errSerializeLoadContract", oEx);
				throw oLoadEx;
			}
		}
		
		//properties
		public string ContractName
		{
			get
			{
				return contractName;
			}
			
			set
			{
				contractName = value;
			}
		}

		public string LocalServiceName
		{
			get
			{
				return localServiceName;
			}
			
			set
			{
				localServiceName = value;
			}
		}

		public string RemoteServiceName
		{
			get
			{
				return remoteServiceName;
			}
			
			set
			{
				remoteServiceName = value;
			}
		}

		public byte Priority
		{
			get
			{
				return priority;
			}
			
			set
			{
				priority = value;
			}
		}

		//
		// Script Generation
		//
		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk oResult;
			string batchSep = "GO";
			
			// Uses the parent database's batch delimiter when the priority is attached, otherwise
			// GO.
			if (Parent != null)
				batchSep = ((Database)Parent).BatchDelimiter;

			oResult = mibeDexScriptObject2005.Script(this, scriptType, batchSep);

			if (oResult != null)
				return oResult.Script;
			else
				return "";
		}
		
		//
		// mibeDexSchemaPersistEntity overrides
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
			try
			{
				if(log != null)
					log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "service broker priority "+FullName));
	
				writer.Write(name);
				writer.Write(contractName);
				writer.Write(localServiceName);
				writer.Write(remoteServiceName);
				// Priority is written as a single byte, so the reader reads it back with ReadByte.
				writer.Write(priority);
			}
			catch (Exception oEx)
			{
				SchemaDataException oSaveEx = new SchemaDataException("errSerializeSaveContract", oEx);
				throw oSaveEx;
			}

		} //SerializeEntity
	}
}
