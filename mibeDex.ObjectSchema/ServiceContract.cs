/*
 * Models a service broker contract with a numeric ID, message mappings and extended properties. It
 * scripts through mibeDexScriptObject2005, using the batch separator of the parent database.
 * SerializeEntity writes owner, name and ID, then the mappings and extended properties. The reader
 * constructor reads the same order back, reading the ID only when the snapshot version supports
 * it. It takes the SQL Server version from the parent database.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for ServiceContract.
	/// </summary>
	public class ServiceContract : Entity, IExtendedProperty, IPermission
	{
		/// <summary>
		/// Holds -1 when no ID is known, in both public constructors and when loading snapshots
		/// that lack the ID.
		/// </summary>
		private int iContractID;
		private ServiceContractMappingCollection messageMappings;
		private ExtendedPropertyCollection extendedProperties;

		public ServiceContract()
		{
			this.iContractID = -1;
			this.messageMappings = new ServiceContractMappingCollection();
			this.extendedProperties = new ExtendedPropertyCollection();
		}

		public ServiceContract(string owner, string name):
			base (owner, name, ObjectType.ServiceContract)
		{
			this.iContractID = -1;
			this.messageMappings = new ServiceContractMappingCollection();
			this.extendedProperties = new ExtendedPropertyCollection();
		}

		public ServiceContractMappingCollection ContractMessageMappings
		{
			get {return this.messageMappings;}
		}
		#region IPermission Members

		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}


		#endregion
		#region IExtendedProperty Members

		public ExtendedPropertyCollection ExtendedProperties
		{
			get {return this.extendedProperties;}
		}

		#endregion
	
		public int ID
		{
			get{return this.iContractID;}
			set{this.iContractID = value;}
		}

		public bool IsSystemContract
		{
			get
			{
				// IDs 1 through 6 count as system: 3 gives true, while 7 and -1 give false.
				return  (this.iContractID >= 1 && this.iContractID <= 6);
			}
		}

		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk chunk;
			string batchSeparator = "GO";

			// The parent is cast to Database to get the batch delimiter; with no parent, "GO" is
			// used.
			if(this.Parent != null)
			{
				batchSeparator = ((Database)this.Parent).BatchDelimiter;
			}

			chunk = mibeDexScriptObject2005.Script(this, scriptType, batchSeparator);

			if(chunk != null)
			{
				return chunk.Script;
			}
			
			return "";
		}

		#region Serialization implementation

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, 
			byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				if(oLog != null)
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject",
						"service broker constract " + this.FullName));

				oWriter.Write(this.owner);
				oWriter.Write(this.name);
				// The ID is always written, but older snapshot versions were read without it.
				oWriter.Write(this.iContractID);				

				this.messageMappings.SerializeEntity(oWriter, iOptions, oLog);
				this.extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch(Exception oEx)
			{
				SchemaDataException oDataEx;
				oDataEx = new SchemaDataException("errSerializeSaveContract", oEx);
				throw oDataEx;
			}
		}
        /// <summary>
        /// The version comes from oParent, so a null parent fails and ends in a SchemaDataException
        /// carrying the load key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public ServiceContract(mibeDexBinaryReader oReader, byte iOptions,
			Database oParent, string sVersion)
		{
			try
			{
				this.objectType = ObjectType.ServiceContract;
				this.parent		= oParent;
				this.version	= oParent.SqlServerVersion;
				this.owner		= oReader.ReadString();
				this.name		= oReader.ReadString();

				// Without the system flag in the snapshot the ID becomes -1, which makes
				// IsSystemContract false.
				if(mibeDexSerializationHelper.ContainsSBSystemFlag(sVersion))
				{
					this.iContractID = oReader.ReadInt32();					
				}
				else
				{
					this.iContractID = -1;
				}
				// Mappings are read before extended properties, matching the order in
				// SerializeEntity.
				this.messageMappings = new ServiceContractMappingCollection(
					oReader, null, iOptions, this);
				this.extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch(Exception oEx)
			{
				SchemaDataException oDataEx;
				oDataEx = new SchemaDataException("errSerializeLoadContract", oEx);
				throw oDataEx;
			}
		}
		#endregion
	}
}
