using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a service broker route, as defined in the SQL Server engine 2005 onwards.
	/// </summary>
	public class ServiceRoute : Entity, IExtendedProperty, IPermission
	{
		#region Data members
		/// <summary>
		/// -1 means the ID is unknown, either new or loaded from a format without it. 65536 marks a
		/// system route (see IsSystemRoute).
		/// </summary>
		private int iRouteID;
		private string sRemoteService;
		private string sRemoteBrokerInstanceGuid;
		private DateTime dExpirationDate;
		private string sAddress;
		private string sMirrorAddress;
		private ExtendedPropertyCollection extendedProperties;
		#endregion

		#region Constructors
				
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ServiceRoute() 
		{
			iRouteID = -1;
			sRemoteService = String.Empty;
			sRemoteBrokerInstanceGuid = String.Empty;
			// DateTime.MaxValue stands for "no expiration" and is serialized as a null marker
			// instead of a date.
			dExpirationDate = DateTime.MaxValue;
			sAddress = String.Empty;
			sMirrorAddress = String.Empty;
			extendedProperties = new ExtendedPropertyCollection();
		}
		
		/// <summary>
		/// Primary constructor.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="name"></param>
		public ServiceRoute(string owner, string name) : 
			base(owner, name, mibeDex.telneLio.ObjectType.ServiceRoute) 
		{
			iRouteID = -1;
			sRemoteService = String.Empty;
			sRemoteBrokerInstanceGuid = String.Empty;
			dExpirationDate = DateTime.MaxValue;
			sAddress = String.Empty;
			sMirrorAddress = String.Empty;
			extendedProperties = new ExtendedPropertyCollection();
		}
		#endregion

		#region Public properties
		
		/// <summary>
		/// Gets or sets the remote service name of this route object. 
		/// </summary>
		public string RemoteServiceName 
		{
			get { return sRemoteService; }
			set { sRemoteService = value; }
		}

		/// <summary>
		/// Gets or sets the remote broker instance ID.
		/// </summary>
		public string RemoteBrokerInstanceID 
		{
			get { return sRemoteBrokerInstanceGuid; }
			set { sRemoteBrokerInstanceGuid = value; }
		}

		/// <summary>
		/// Gets or sets the date after which the service broker route object will be considered
		/// invalid.
		/// </summary>
		public DateTime ExpirationDate 
		{
			get { return dExpirationDate; }
			set { dExpirationDate = value; }
		}

		/// <summary>
		/// Gets or sets the network address for this service broker route object.
		/// </summary>
		public string Address 
		{
			get { return sAddress; }
			set { sAddress = value; }
		}

		/// <summary>
		/// Gets or sets the mirror network address for this service broker route object.
		/// </summary>
		public string MirrorAddress 
		{
			get { return sMirrorAddress; }
			set { sMirrorAddress = value; }
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		public int ID 
		{
			get { return iRouteID; }
			set { iRouteID = value; }
		}


        /// <summary>
        /// Returns a value indicating if this route object is a system object.
        /// </summary>
        public bool IsSystemRoute
        {
            // System status depends only on this ID. A route loaded from an older format has -1,
            // so it is never a system route.
            get { return (65536 == iRouteID); }
        }

		/// <summary>
		/// Returns all permissions granted on this route object.
		/// </summary>
		/// <returns></returns>
		public PermissionCollection ListPermissions() 
		{
            return PermissionHelper.GetPermissions(this);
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
		/// Script this service broker object.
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
			
			
			oScriptChunk = mibeDexScriptObject2005.Script(this, scriptType, strBatchDelimiter, mibeDexScriptType.Default);
			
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
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "service broker route " + FullName));
				}
			
				// Entity specific serialization stuff
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write(sRemoteService);
				oWriter.Write(sRemoteBrokerInstanceGuid);

				// A null string marks "no expiration". Otherwise an empty marker is followed by
				// seven Int32 parts. For example, 2030-01-02 03:04:05.006 is written as 2030, 1,
				// 2, 3, 4, 5, 6. Sub-millisecond ticks and DateTime.Kind are not written.
				if(DateTime.MaxValue == dExpirationDate) 
				{
					oWriter.Write((string) null);
				}
				else 
				{
					oWriter.Write("");
					oWriter.Write(dExpirationDate.Year);
					oWriter.Write(dExpirationDate.Month);
					oWriter.Write(dExpirationDate.Day);
					oWriter.Write(dExpirationDate.Hour);
					oWriter.Write(dExpirationDate.Minute);
					oWriter.Write(dExpirationDate.Second);
					oWriter.Write(dExpirationDate.Millisecond);
				}

				oWriter.Write(sAddress);
				oWriter.Write(sMirrorAddress);
				// Always written last before extended properties. The reader consumes it only when
				// the format version carries the service broker system flag.
				oWriter.Write(iRouteID);                
			
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			} 
			catch(Exception e)
			{
				SchemaDataException oException = new 
					SchemaDataException("errSerializeSaveRoute", 
					e);
				throw oException;
			}
		}
	
		/// <summary>
		/// Internal use only.
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="iOptions"></param>
		/// <param name="oParent"></param>
		/// <param name="sVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ServiceRoute(mibeDexBinaryReader oReader, byte iOptions, 
			Database oParent, string sVersion) 
		{
			try 
			{
				objectType = mibeDex.telneLio.ObjectType.ServiceRoute;
				
				parent = oParent;
				// The version comes from the parent, so oParent must not be null.
				version = oParent.SqlServerVersion;

			    owner = oReader.ReadString();
				name = oReader.ReadString();
				sRemoteService = oReader.ReadString(); 
				sRemoteBrokerInstanceGuid = oReader.ReadString();

				// Any non-null marker, normally "", means seven Int32 date parts follow in year to
				// millisecond order. The rebuilt DateTime has Kind Unspecified.
				if(null == oReader.ReadString()) 
				{
					dExpirationDate = DateTime.MaxValue;
				}
				else 
				{
					dExpirationDate = new DateTime(
						oReader.ReadInt32(),
						oReader.ReadInt32(),
						oReader.ReadInt32(),
						oReader.ReadInt32(),
						oReader.ReadInt32(),
						oReader.ReadInt32(),
						oReader.ReadInt32());
				}

				sAddress = oReader.ReadString();
				sMirrorAddress = oReader.ReadString();

				// Older snapshot formats have no route ID between the mirror address and the
				// extended properties. Reading one anyway would misalign the rest of the stream.
				if(mibeDexSerializationHelper.ContainsSBSystemFlag(sVersion)) 
				{
				    iRouteID = oReader.ReadInt32();
				} 
				else 
				{
					iRouteID = -1;
				}

				extendedProperties = new ExtendedPropertyCollection(
					oReader, null, iOptions, this, sVersion);
			} 
			catch(Exception e)
			{
				SchemaDataException oException = new 
					SchemaDataException("errSerializeLoadRoute", 
					e);
				throw oException;
			}
		}
		#endregion
	}
}
