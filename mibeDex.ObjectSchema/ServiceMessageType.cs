/*
 * Models a Service Broker message type on a database: its validation mode, the XML schema
 * collection used for validation, its numeric ID and its extended properties. ListPermissions
 * filters the parent database's permission list down to the object permissions granted on this
 * message type. Scripting goes through mibeDexScriptObject2005 with the parent database's batch
 * separator. SerializeEntity writes fields in the order the reader constructor expects, and the ID
 * is read back only for stream versions that carry it.
 */
namespace mibeDex.ObjectSchema
{
	using System;
	using System.ComponentModel;
	using mibeDex.telneLio;

    public class ServiceMessageType : Entity, IExtendedProperty, IPermission
	{
		//member variables
		private ServiceMessageTypeValidation iMessageValidation;
		private int iMessageTypeID;
		private string sValidationSchemaName;
		private string sValidationSchemaOwner;
        private ExtendedPropertyCollection extendedProperties;
		//class constructor
		public ServiceMessageType() 
		{
			sValidationSchemaName = String.Empty; 
			sValidationSchemaOwner = String.Empty;
			// -1 marks an unknown ID, which IsSystemMessage treats as not a system message.
			iMessageTypeID = -1;
            extendedProperties = new ExtendedPropertyCollection();
		}

		public ServiceMessageType(string owner, string name)
			:base(owner, name, ObjectType.ServiceMessageType)
		{
			sValidationSchemaName = String.Empty; 
			sValidationSchemaOwner = String.Empty;
			iMessageTypeID = -1;
            extendedProperties = new ExtendedPropertyCollection();
		}

		//public properties
		public ServiceMessageTypeValidation MessageTypeValidation
		{
			get
			{
				return iMessageValidation;
			}
			set
			{
				iMessageValidation = value;
			}
		}

		public string ValidationXmlSchemaName
		{
			get
			{
				return sValidationSchemaName;
			}
			set
			{
				sValidationSchemaName = value;
			}
		}

		public string ValidationXmlSchemaOwner
		{
			get
			{
				return sValidationSchemaOwner;
			}
			set
			{
				sValidationSchemaOwner = value;
			}
		}

		public int ID
		{
			get
			{
				return iMessageTypeID;
			}
			set
			{
				iMessageTypeID = value;
			}
		}

		public bool IsSystemMessage
		{
			get
			{
				// IDs 1 through 14 inclusive count as system message types; for example, ID 14
				// gives true, while 15 or the default -1 gives false.
				if(iMessageTypeID >= 1 && iMessageTypeID <= 14)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		//IPermission interface
		public PermissionCollection ListPermissions()
		{
			try
			{
				// Returns null rather than an empty collection when there is no parent, when the
				// database has no permission list, when nothing matches, or when any exception is
				// thrown during the scan.
				if(this.Parent == null)
					return null;
				PermissionCollection oPermissions, resPermissions = null;
				oPermissions = ((Database)parent).Permissions;
				if(oPermissions == null)
					return null;
				foreach(Permission oPermission in ((Database)this.Parent).Permissions)
				{
					// Statement permissions are skipped. Object permissions match when the granted
					// object's full name equals this one's under a culture-aware, case-insensitive
					// comparison.
					if(!oPermission.IsStatementPermission &&
						mibeDexFormat.StrCmpCultureIns(oPermission.GrantedObject.FullName, this.FullName) == 0)
					{
						if (resPermissions == null) resPermissions=new PermissionCollection();
						resPermissions.Add(oPermission);
					}
				}
				return resPermissions;
			}
			catch(Exception)
			{
				return null;
			}
		}
        /// <summary>
        /// Collection of extended properties 
        /// </summary>
        public ExtendedPropertyCollection ExtendedProperties
        {
            get
            {
                return extendedProperties;
            }
        }

		//
		// Script Generation
		//
		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk oResult;
			string batchSep = "GO";
			
			if (Parent != null)
				batchSep = ((Database)Parent).BatchDelimiter;

			oResult = mibeDexScriptObject2005.Script(this, scriptType, batchSep, mibeDexScriptType.None);
			if (oResult != null)
				return oResult.Script;
			else
				return "";
		}
		
		//
		// mibeDexSchemaPersistEntity overrides
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				if(oLog != null)
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "service broker message type "+FullName));
	
				oWriter.Write(owner);
				oWriter.Write(name);
				// The validation enum is stored as an int and cast back on load.
				oWriter.Write((int)iMessageValidation);
				oWriter.Write(sValidationSchemaOwner);
				oWriter.Write(sValidationSchemaName);
				oWriter.Write(iMessageTypeID);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception oEx)
			{
				SchemaDataException oSaveEx = new SchemaDataException("errSerializeSaveMessageType", oEx);
				throw oSaveEx;
			}

		} //SerializeEntity

		[EditorBrowsable(EditorBrowsableState.Never)]
		public ServiceMessageType(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{
			try
			{
				objectType = ObjectType.ServiceMessageType;
				parent = oParent;
				// The parent database must be non-null here; its SQL Server version, not a value
				// from the stream, becomes the entity version.
				version = oParent.SqlServerVersion;
				owner = oReader.ReadString();
				name = oReader.ReadString();
				iMessageValidation = (ServiceMessageTypeValidation)oReader.ReadInt32();
				sValidationSchemaOwner = oReader.ReadString();
				sValidationSchemaName = oReader.ReadString();
				// The ID is always written but is only read when the version string signals
				// Service Broker system flags; older streams leave it at -1.
				if(mibeDexSerializationHelper.ContainsSBSystemFlag(sVersion))
					iMessageTypeID = oReader.ReadInt32();
				else
					iMessageTypeID = -1;
                extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch (Exception oEx)
			{
				SchemaDataException oLoadEx = new SchemaDataException("errSerializeLoadMessageType", oEx);
				throw oLoadEx;
			}
		}
  }
}
