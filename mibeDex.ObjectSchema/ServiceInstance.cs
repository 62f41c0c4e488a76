using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// ServiceInstance represents a service object located on a service broker.
	/// A service instance contains a queue and a list of service contracts that
	/// it can accept.
	/// 
	/// </summary>
	public class ServiceInstance : Entity, IExtendedProperty, IPermission
	{
		/// <summary>
		///   Service broker ID.
		/// </summary>
		private Guid serviceGuid;

		/// <summary>
		///   Unique ID of service.
		/// </summary>
		private int iServiceID;

		/// <summary>
		///   Queue that service is using.
		/// </summary>
		private ServiceQueue queue;

		/// <summary>
		///   Contracts used by service.
		/// </summary>
		private ServiceContractCollection contracts;

		/// <summary>
		///   All the extended properties for this item.
		/// </summary>
		private ExtendedPropertyCollection extendedProperties;
		
		/// <summary>
		/// Constructs a service instance object.
		/// </summary>
		public ServiceInstance () : base ()
		{
			serviceGuid		= System.Guid.Empty;
			// -1 means no service ID is known. Only IDs 1 to 3 count as system services.
			iServiceID		= -1;
			queue			= null;
			contracts		= new ServiceContractCollection ( true );
			extendedProperties = new ExtendedPropertyCollection ();
		}

		/// <summary>
		/// Constructs a service instance object.
		/// </summary>
		/// <param name="owner">Creator.</param>
		/// <param name="name">Name of service.</param>
		public ServiceInstance ( string owner, string name ) : base ( owner, name, ObjectType.Service )
		{
			serviceGuid		= System.Guid.Empty;
			iServiceID		= -1;
			queue			= null;
			contracts		= new ServiceContractCollection ( true);
			extendedProperties = new ExtendedPropertyCollection ();
		}

		/// <summary>
		///   Service broker ID.
		/// </summary>
		public Guid ServiceGuid 
		{
			get
			{
				return serviceGuid;
			}
			set
			{
				serviceGuid = value;
			}
		}

		/// <summary>
		///   Queue that service is using.
		/// </summary>
		public ServiceQueue Queue 
		{
			get
			{
				return queue;
			}
			set
			{
				queue = value;
			}
		}

		/// <summary>
		///   Unique ID of service.
		/// </summary>
		public int ID
		{
			get
			{
				return iServiceID;
			}
			set
			{
				iServiceID = value;
			}
		}

		public bool IsSystemService
		{
			get
			{
				// IDs 1 to 3 are treated as system services. Both ends of the range are included.
				return ( ( iServiceID >= 1 ) && ( iServiceID <= 3 ) );
			}
		}

		/// <summary>
		///   Contracts used by service.
		/// </summary>
		public ServiceContractCollection Contracts
		{
			get
			{
				return contracts;
			}
		}
		
		/// <summary>
		/// Lists all the Permissions for this element.
		/// This method shouldn't be used directly, use PermissionHelper.GetPermissions instead.
		/// </summary>
		public PermissionCollection ListPermissions ()
		{
			return PermissionHelper.GetPermissions ( this );
		}
		
		public ExtendedPropertyCollection ExtendedProperties
		{
			get
			{
				return extendedProperties;
			}
		}
		
		/// <summary> Script the object using the script class </summary>
		public override string ScriptObject ( long scriptType )
		{
			mibeDexScriptChunk scriptChunk;
			string batchSeparator = "GO";
			if ( Parent != null )
			{
				// Parent must be a Database here, unlike rule objects, which look up their
				// grandparent.
				batchSeparator = ( ( Database ) Parent ).BatchDelimiter;
			}
			scriptChunk = mibeDexScriptObject2005.Script ( this, scriptType, batchSeparator, mibeDexScriptType.NoCreate, null, null );
			if ( scriptChunk != null ) return scriptChunk.Script; else return "";
		}
		
		#region Serialization

		[EditorBrowsable ( EditorBrowsableState.Never )]
		public override void SerializeEntity ( mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog )
		{
			SchemaDataException newException;

			try
			{
				if ( oLog != null )
				{
					oLog.WriteLine ( mibeDexSchemaLogMessages.GetMessage(
						"serialDatabaseObject", "service broker service " + this.FullName ) );
				}

				oWriter.Write ( owner ); // Owner
				oWriter.Write ( name ); // Name
				// The GUID is written as "D"-format text. The reader parses it back with the Guid
				// string constructor.
				oWriter.Write ( serviceGuid.ToString ( "D" ) );
				// Always written. Older snapshots that fail ContainsSBSystemFlag lack this field,
				// and the reader then uses -1.
				oWriter.Write ( iServiceID );  // Service ID

				// Serialize queue
				if ( queue == null )
				{
					oWriter.Write ( ( string ) null ); // Null queue
				}
				else
				{
					if ( oLog != null )
					{
						oLog.WriteLine ( mibeDexSchemaLogMessages.GetMessage(
							"serialDatabaseProperty", "service queue " + queue.Name ) );
					}
					oWriter.Write ( "" );
					oWriter.Write ( queue.Owner );
					oWriter.Write ( queue.Name );
				}

				// Serialize contracts
				if ( contracts == null )
				{
					// A null string marker means the collection is null. After loading, Contracts
					// can then return null, even though the constructors always create one.
					oWriter.Write ( ( string ) null ); // Null collection
				}
				else
				{
					oWriter.Write ( "" );
					oWriter.Write ( contracts.Count );
					foreach ( ServiceContract myContract in contracts )
					{
						if ( oLog != null )
						{
							oLog.WriteLine ( mibeDexSchemaLogMessages.GetMessage(
								"serialDatabaseProperty", "service contract " + myContract.Name ) );
						}
						oWriter.Write ( myContract.Owner );
						oWriter.Write ( myContract.Name );
					}
				}

				// Serialize extended property
				extendedProperties.SerializeEntity ( oWriter, iOptions, oLog );
			}
			catch ( Exception ex )
			{
				newException = new SchemaDataException ( "errSerializeSaveService", ex );
				throw newException;
			}
		}

		[EditorBrowsable ( EditorBrowsableState.Never )]
		public ServiceInstance ( mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion )
		{
			int iNumberOfContracts;
			SchemaDataException newException;
			
			try
			{
				objectType	= ObjectType.Service;
				parent		= oParent;
				// The version is taken from the parent database rather than from the stream, so
				// oParent must be non-null.
				version		= oParent.SqlServerVersion;
				owner		= oReader.ReadString ();
				name		= oReader.ReadString ();
				serviceGuid	= new System.Guid ( oReader.ReadString () );
				if ( mibeDexSerializationHelper.ContainsSBSystemFlag ( sVersion ) )
				{
					iServiceID = oReader.ReadInt32 ();
				}
				else
				{
					iServiceID = -1;
				}
				// Queue
				if ( oReader.ReadString () == null )
				{
					queue		= null;
				}
				else
				{
					queue		= new ServiceQueue ( oReader.ReadString (), oReader.ReadString () );
				}
				// Contracts
				if ( oReader.ReadString () == null )
				{
					contracts	= null;
				}
				else
				{
					contracts	= new ServiceContractCollection ( true );
					iNumberOfContracts = oReader.ReadInt32 ();
					for ( int i = 0; i < iNumberOfContracts; i++ )
					{
						// Owner is read before name, because arguments evaluate left to right,
						// matching the write order.
						contracts.Add ( new ServiceContract ( oReader.ReadString (), oReader.ReadString () ) );
					}
				}

				// Deserialize extended property
				extendedProperties = new ExtendedPropertyCollection ( oReader, null, iOptions, this, sVersion );
			}
			catch ( Exception ex )
			{
				newException = new SchemaDataException ( "errSerializeLoadService", ex );
				throw newException;
			}
		}
		#endregion
	}
}
