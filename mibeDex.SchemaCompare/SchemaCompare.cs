/*
 * Runs a schema comparison between a left and a right database, where either may be null but not
 * both. The public methods form a pipeline over shared fields: ReadSchema loads each database's
 * schema, PairObjects fills the per-kind pair collections, CompareSchema runs CompareEntity over
 * them, and SynchronizeSchema turns the result into one SchemaScript per side. Each phase
 * delegates to per-version helpers gated by the compareSql2005OrHigher and compareSql2008 flags.
 * The schemaObjects bitmask picks which object kinds each phase touches. The iScriptOutput bit of
 * schemaOptions decides whether progress events are raised.
 */
using System;
using System.ComponentModel;

using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using mibeDex.Licensing;
using mibeDexSchemaComparisonOption = mibeDex.SchemaCompare.mibeDexSchemaOptions;
using mibeDexSchemaObject_Sql2005 = mibeDex.telneLio.ObjectType;
using mibeDexSchemaObject_Sql2008 = mibeDex.telneLio.ObjectType;
using mibeDexSyncObject = mibeDex.telneLio.ObjectType;

namespace mibeDex.SchemaCompare
{
	#region class SchemaCompare

	/// <summary>
	/// Compare two databases. One is retreived as Left or Source, other as Right or Destination/
	/// </summary>
	public partial class SchemaCompare 
	{

		#region Variables & Structures

		/// <summary>
		/// Does nothing unless compareSql2005OrHigher is set; otherwise hands each object kind
		/// whose bit is set in schemaObjects to CompareEntity. The three aliases used in this file
		/// all name the same ObjectType enum, so every test reads the same bitmask. For example, if
		/// schemaObjects holds only the Schemas and Synonyms bits, only schemaPairs and
		/// synonymPairs are compared.
		/// </summary>
		private void CompareSql2005Objects()
		{
			if(!this.compareSql2005OrHigher) return;

			//COMPARE: Comparing available objects in respective Super Collections
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Schemas)>0) CompareEntity( this.schemaPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbMessageType)>0) CompareEntity( this.sbMessageTypePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbContract)>0) CompareEntity( this.sbContractPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbQueue)>0) CompareEntity( this.sbQueuePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbRoute)>0) CompareEntity( this.sbRoutePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbService)>0) CompareEntity( this.sbServicePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbRemoteServiceBinding)>0) CompareEntity( this.sbBindingPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Assemblies)>0) CompareEntity( this.assemblyPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Aggregates)>0) CompareEntity( this.aggregatePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.CompleteTypes)>0) CompareEntity( this.typePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.PartitionFunctions)>0) CompareEntity( this.partFunctionPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.PartitionSchemes)>0) CompareEntity( this.partSchemePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.DatabaseTriggers)>0) CompareEntity( this.dbTriggerPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.ServerTriggers)>0) CompareEntity( this.srvTriggerPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Synonyms)>0) CompareEntity( this.synonymPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SqlXmlSchemas)>0) CompareEntity( this.xmlSchemaPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Certificates)>0) CompareEntity( this.certificatePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.AsymmetricKeys)>0) CompareEntity( this.asymKeyPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SymmetricKeys)>0) CompareEntity( this.symKeyPairs );
		}

		/// <summary>
		/// Runs SyncEntities per selected kind in a fixed order that differs from the compare
		/// order. The order is Service Broker objects, then assemblies, aggregates and types, then
		/// database and server triggers, then partition functions and schemes, then schemas,
		/// synonyms and XML schemas, and last certificates and keys. Service Broker priorities are
		/// handled by SynchronizeSql2008Objects instead.
		/// </summary>
		private void SynchronizeSql2005Objects()
		{
			if(!this.compareSql2005OrHigher) return;

			//SYNC OBJECTS: Prepare the left/right.
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbMessageType)>0) SyncEntities( this.sbMessageTypePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbContract)>0) SyncEntities( this.sbContractPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbQueue)>0) SyncEntities( this.sbQueuePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbRoute)>0) SyncEntities( this.sbRoutePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbService)>0) SyncEntities( this.sbServicePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SbRemoteServiceBinding)>0) SyncEntities( this.sbBindingPairs );
			// When the ExtendedProperties bit is set, each group's extended properties are synced
			// right after that group's SyncEntities calls. The loops walk every pair of the group
			// even when that group's own kind bit is clear, so ExtendedProperties alone still
			// visits these collections.
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.ExtendedProperties)>0)
			{
				foreach(ServiceMessagePair smP in this.sbMessageTypePairs) { this.SyncExtendedProperties(smP.ExtendedPropertyPairs); }
				foreach(ServiceContractPair scP in this.sbContractPairs) { this.SyncExtendedProperties(scP.ExtendedPropertyPairs); }
				foreach(ServiceQueuePair sqP in this.sbQueuePairs) { this.SyncExtendedProperties(sqP.ExtendedPropertyPairs); }
				foreach(ServiceRoutePair srP in this.sbRoutePairs) { this.SyncExtendedProperties(srP.ExtendedPropertyPairs); }
				foreach(ServiceInstancePair sbsP in this.sbServicePairs) { this.SyncExtendedProperties(sbsP.ExtendedPropertyPairs); }
				foreach(RemoteServiceBindingPair sbrP in this.sbBindingPairs) { this.SyncExtendedProperties(sbrP.ExtendedPropertyPairs); }
			}
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Assemblies)>0) SyncEntities( this.assemblyPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Aggregates)>0) SyncEntities( this.aggregatePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.CompleteTypes)>0) SyncEntities( this.typePairs );

			// Extended properties for assemblies, aggregates and types, placed after their
			// SyncEntities calls above.
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.ExtendedProperties)>0)
			{
				foreach(ManagedAssemblyPair aP in this.assemblyPairs) { this.SyncExtendedProperties(aP.ExtendedPropertyPairs); }
				foreach(AggregatePair agrP in this.aggregatePairs) { this.SyncExtendedProperties(agrP.ExtendedPropertyPairs); }
				foreach(TypePair tP in this.typePairs) { this.SyncExtendedProperties(tP.ExtendedPropertyPairs); }
			}
			// Database triggers get their extended properties right after them, before server
			// triggers, which have no extended-property pass here.
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.DatabaseTriggers)>0) SyncEntities( this.dbTriggerPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.ExtendedProperties)>0)
			{
				foreach(DatabaseTriggerPair dbtP in this.dbTriggerPairs) { this.SyncExtendedProperties(dbtP.ExtendedPropertyPairs); }
			}
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.ServerTriggers)>0) SyncEntities( this.srvTriggerPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.PartitionFunctions)>0) SyncEntities( this.partFunctionPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.PartitionSchemes)>0) SyncEntities( this.partSchemePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.ExtendedProperties)>0)
			{
				foreach(PartitionFunctionPair pftP in this.partFunctionPairs) { this.SyncExtendedProperties(pftP.ExtendedPropertyPairs); }
				foreach(PartitionSchemePair psP in this.partSchemePairs) { this.SyncExtendedProperties(psP.ExtendedPropertyPairs); }
			}
			// Schemas are synced here, after the Service Broker, CLR, trigger and partition kinds,
			// not first as in the compare pass.
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Schemas)>0) SyncEntities( this.schemaPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Synonyms)>0) SyncEntities( this.synonymPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SqlXmlSchemas)>0) SyncEntities( this.xmlSchemaPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.ExtendedProperties)>0)
			{
				foreach(SchemaPair sP in this.schemaPairs) { this.SyncExtendedProperties(sP.ExtendedPropertyPairs); }
				foreach(SynonymPair synP in this.synonymPairs) { this.SyncExtendedProperties(synP.ExtendedPropertyPairs); }
				foreach(SqlXmlSchemaPair xmlP in this.xmlSchemaPairs) { this.SyncExtendedProperties(xmlP.ExtendedPropertyPairs); }
			}
			// Certificates and keys close the sequence and have no extended-property pass in this
			// method.
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.Certificates)>0) SyncEntities( this.certificatePairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.AsymmetricKeys)>0) SyncEntities( this.asymKeyPairs );
			if((schemaObjects & (long)mibeDexSchemaObject_Sql2005.SymmetricKeys)>0) SyncEntities( this.symKeyPairs );
		}

		/// <summary>
		/// Pairs Service Broker priorities only when compareSql2008 is set and the
		/// SbServicePriority bit is selected. The early return sits inside the try, so it raises
		/// nothing.
		/// </summary>
		private void PairSql2008Objects()
        {
            try
            {
                if(!this.compareSql2008) return;

                //only paired upon sql2008 connections
                if((schemaObjects & (long)mibeDexSchemaObject_Sql2008.SbServicePriority)>0)
                {
                    // The category event goes out before pairing, so a listener sees the category
                    // name before any pair events for it.
                    if((schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0)
                    {
                        OnObjectEvent(mibeDexObjectEventType.SchemaPairCategory, "Service Broker priorities");
                    }

                    // Picks one of three calls by which side exists and passes null for a missing
                    // side, so a one-sided comparison still pairs every priority from the side
                    // that is present. PairHelper's CreatePairInstance and AddPair are wrapped in
                    // delegates so InitPairEntities can build and store ServicePriorityPair items.
                    if(this.leftDatabase !=null && this.rightDatabase != null)
                        this.InitPairEntities(this.leftDatabase.ServicePriorities,this.rightDatabase.ServicePriorities,this.sbPriorityPairs,new CreatePairInstance<ServicePriority,ServicePriorityPair>(PairHelper.CreatePairInstance),new AddPair<ServicePriorityPair,ServicePriorityPairCollection>(PairHelper.AddPair));
                    else if(this.leftDatabase !=null)
                        this.InitPairEntities(this.leftDatabase.ServicePriorities,null,this.sbPriorityPairs,new CreatePairInstance<ServicePriority,ServicePriorityPair>(PairHelper.CreatePairInstance),new AddPair<ServicePriorityPair,ServicePriorityPairCollection>(PairHelper.AddPair));
                    else if(this.rightDatabase != null)
                        this.InitPairEntities(null,this.rightDatabase.ServicePriorities,this.sbPriorityPairs,new CreatePairInstance<ServicePriority,ServicePriorityPair>(PairHelper.CreatePairInstance),new AddPair<ServicePriorityPair,ServicePriorityPairCollection>(PairHelper.AddPair));

                }

            }
            catch(SchemaDataException le)
            {
                // A SchemaDataException passes through as is, so an inner error keeps its own
                // message key rather than being wrapped a second time.
                throw le;
            }
            catch(System.Exception be)
            {
                // Any other exception is wrapped with the key "errSCObjectPairInit", the same key
                // PairObjects uses, so callers see one error type from pairing.
                SchemaDataException xsde = new SchemaDataException("errSCObjectPairInit",be);
                throw xsde;
            }
        }

		private void CompareSql2008Objects()
		{
			// Service Broker priorities are the only kind compared here.
			if(!this.compareSql2008) return;

			if((schemaObjects & (long)mibeDexSchemaObject_Sql2008.SbServicePriority)>0) CompareEntity( this.sbPriorityPairs );
		}
		
		private void SynchronizeSql2008Objects()
		{
			// Mirrors CompareSql2008Objects: same flag, same bit, same collection.
			if(!this.compareSql2008) return;

			if((schemaObjects & (long)mibeDexSchemaObject_Sql2008.SbServicePriority)>0) SyncEntities( this.sbPriorityPairs );
		}

		#endregion

		
		/// <summary>
		/// Create a schema comparison between the left and right databases
		/// </summary>
		public SchemaCompare(Database leftDatabase,Database rightDatabase)
		{
			// Throws only when both are null. A single null is allowed, and the later phases check
			// each side before using it.
			if(leftDatabase == null && rightDatabase == null) throw new System.ArgumentNullException("leftDatabase, rightDatabase", "Databases selected for comparision cannot be both null");

			this.leftDatabase = leftDatabase;
			this.rightDatabase = rightDatabase;

			// Defaults the interface id from ProductSettings; callers can replace it through
			// InterfaceId.
			this._interfaceGuid = mibeDex.telneLio.ProductSettings.objectGuiClassID;

			InitMembers();
			// The version is set up here from the unread databases and computed again at the end
			// of ReadSchema, after both schemas are loaded.
			InitSqlServerVersion();
		}


		#region Public Properties

		/// <summary>
		/// Return LEFT context batch delimiter. First checks if batchline is set by user - if so,
		/// returns user-set batch, instead of retrieving from SQL Server
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal string LeftBatchDelimiter
		{
			get	
			{
				// A non-empty user value in leftBatch wins. Otherwise the delimiter comes from the
				// database's Parent, which must be a SQLServer for the cast to succeed. With no
				// left database the result is an empty string.
				if(leftBatch != "") return leftBatch;
				else if(leftDatabase != null) return ((SQLServer)leftDatabase.Parent).BatchDelimiter;
				else return "";
			}
		}

		/// <summary>
		/// Return RIGHT context batch delimiter. First checks if batchline is set by user - if so,
		/// returns user-set batch, instead of retrieving from SQL Server
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal string RightBatchDelimiter
		{
            get
            {
                // Same rule as LeftBatchDelimiter, applied to rightBatch and the right database.
                if (rightBatch != "") return rightBatch;
                else if (rightDatabase != null) return ((SQLServer)rightDatabase.Parent).BatchDelimiter;
                else return "";
            }
		}

		/// <summary>
		/// Left context for schema comparision. 
		/// </summary>
		public Database LeftDatabase
		{
			get { return this.leftDatabase; }
		}

		/// <summary>
		/// Right context for schema comparision.
		/// </summary>
		public Database RightDatabase
		{
			get { return this.rightDatabase; } 
		}

		/// <summary>
		/// Selected object types to include in comparision
		/// </summary>
		/// <value>Any or combination value setting of XServerSchemaObject enumerations</value>
		public long	SchemaObjects
		{
			// Returns the raw bitmask that ReadSchema passes to each database and every later
			// phase tests.
			get { return this.schemaObjects; }
			// The value is read again by each phase, so changing it between phases changes which
			// kinds later phases touch.
			set { this.schemaObjects=value; }
		}

		/// <summary>
		/// Set selected options, for e.g., case sensitivity, owner name sensitivity of objects during comparision
		/// </summary>
		/// <value>Combination values of XServerSchemaComparisonOption, or default of 0 if not applicable</value>
		public long SchemaOptions
		{
			// Beyond comparison options, the iScriptOutput bit of this value gates every progress
			// event and the DBObjectEvent hookup in ReadSchema.
			get { return this.schemaOptions; }
			set { this.schemaOptions=value; }
		}

		/// <summary>
		/// Script written from LEFT context to synchronize to its. Right Source
		/// </summary>
		public SchemaScript LeftAsRightSchemaScript
		{
			// Set by SynchronizeSchema, which builds a new instance on each call, so a reference
			// held from an earlier run is not updated.
			get { return this.leftSyncScript; }
		}

		/// <summary>
		/// Script written from RIGHT Context to synchronize to its. Left Source
		/// </summary>
		public SchemaScript RightAsLeftSchemaScript
		{
			// Built alongside the left script in SynchronizeSchema from the y_ working lists.
			get { return this.rightSyncScript; }
		}

		/// <summary>
		/// Set MibeDexDataSchema objects that includes or excludes some particular objects from comparision
		/// </summary>
		public SchemaFilterCollection SchemaFilters
		{
			// The property has no getter: the filters are copied into each existing database's own
			// SchemaFilters, and this class keeps no copy.
			set
			{
				if (this.leftDatabase != null) this.leftDatabase.SchemaFilters.CopyFrom(value);
				if (this.rightDatabase != null) this.rightDatabase.SchemaFilters.CopyFrom(value);
            }
		}

		public FileGroupTranslation FileGroupMappingSchema
		{
			// Sorted at the end of PairObjects, so its order is only settled after pairing.
			get { return this.fileGroupTranslation;}
        }

		
		#region InterfaceID for managing registered schemacompare controls

		/// <summary>
		/// InterfaceID for managing registered schemacompare controls
		/// </summary>
		public string InterfaceId { get { return _interfaceGuid;} set { _interfaceGuid=value;}}
		#endregion

		/// <summary>
		/// These getters return the live fields, so callers see the same instances that the
		/// pairing, comparing and FlagObjects methods fill and mark. FunctionPairs returns udfPairs
		/// and DataTypePairs returns uddtPairs.
		/// </summary>
		public TablePairCollection TablePairs { get { return this.tablePairs; } }
		public ViewPairCollection ViewPairs { get { return this.viewPairs; } }
		public ProcedurePairCollection ProcedurePairs { get { return this.procedurePairs; } }
		public FunctionPairCollection FunctionPairs { get { return this.udfPairs; } }
		public DataTypePairCollection DataTypePairs { get { return this.uddtPairs; } }
		public DefaultPairCollection DefaultPairs { get { return this.defaultPairs; } }
		public RulePairCollection RulePairs { get { return this.rulePairs; } }

		public RolePairCollection RolePairs { get { return this.rolePairs; } }
		public UserPairCollection UserPairs { get { return this.userPairs; } }
		public EntityPairCollection PermissionPairs { get { return this.permissionPairs; } }
		public EntityPairCollection ExtendedPropertyPairs { get { return this.extPropPairs; } }

		public CatalogPairCollection CatalogPairs { get { return this.ftCatalogPairs; } }

		public SchemaPairCollection SchemaPairs { get { return this.schemaPairs; } }
		public ServiceMessagePairCollection ServiceMessagePairs { get { return this.sbMessageTypePairs; } }
		public ServiceContractPairCollection ServiceContractPairs { get { return this.sbContractPairs; } }
		public ServiceQueuePairCollection ServiceQueuePairs { get { return this.sbQueuePairs; } }
		public ServiceRoutePairCollection ServiceRoutePairs { get { return this.sbRoutePairs; } }
		public ServiceInstancePairCollection ServiceInstancePairs { get { return this.sbServicePairs; } }
		public RemoteServiceBindingPairCollection RemoteServiceBindingPairs { get { return this.sbBindingPairs; } }

		public ServicePriorityPairCollection ServicePriorityPairs { get { return this.sbPriorityPairs; } }
		
		public ManagedAssemblyPairCollection ManagedAssemblyPairs { get { return this.assemblyPairs; } }
		public AggregatePairCollection AggregatePairs { get { return this.aggregatePairs; } }
		public TypePairCollection TypePairs { get { return this.typePairs; } }
		public PartitionFunctionPairCollection PartitionFunctionPairs { get { return this.partFunctionPairs; } }
		public PartitionSchemePairCollection PartitionSchemePairs { get { return this.partSchemePairs; } }
		public DatabaseTriggerPairCollection DatabaseTriggerPairs { get { return this.dbTriggerPairs; } }
		public ServerTriggerPairCollection ServerTriggerPairs { get { return this.srvTriggerPairs; } }
		public SynonymPairCollection SynonymPairs { get { return this.synonymPairs; } }
		
		public SqlXmlSchemaPairCollection SqlXmlSchemaPairs { get { return this.xmlSchemaPairs; } }

		public CertificatePairCollection CertificatePairs { get { return this.certificatePairs; } }
		public SymmetricKeyPairCollection SymmetricKeyPairs { get { return this.symKeyPairs; } }
		public AsymmetricKeyPairCollection AsymmetricKeyPairs { get { return this.asymKeyPairs; } }
		
		#endregion
		
		#region Public Methods

		/// <summary>
		/// Read the database schema of the left and right contexts
		/// </summary>
		/// <returns>None</returns>
		public void ReadSchema()
		{
			// SchemaDataException passes through unchanged and any other exception becomes one
			// with the key "errReadObject". The finally block runs in both cases.
			try
			{
				// The licence is validated and handed to both databases before they are read.
				InitLicense();

				if(leftDatabase != null)
				{
					// The context-switch event tells listeners which database the following read
					// events belong to.
					if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) 
						OnObjectEvent(mibeDexObjectEventType.SchemaReadContextSwitch, leftDatabase.Name);
				
					// With iScriptOutput off, the handler is set to null rather than left as
					// before, so a database reused from an earlier run with output on does not
					// keep raising events.
					if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0)
						leftDatabase.DBObjectEvent = SchemaCompareEvent;
					else
						leftDatabase.DBObjectEvent = null;

					// Both bitmasks go to the database, so the same selection decides what is read
					// and what is paired and compared later.
					leftDatabase.ReadSchemaInformation(this.schemaObjects,this.schemaOptions);
				}

				if(rightDatabase != null)
				{
					if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) 
						OnObjectEvent(mibeDexObjectEventType.SchemaReadContextSwitch, rightDatabase.Name);
				
					if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0)
						rightDatabase.DBObjectEvent = SchemaCompareEvent;
					else
						rightDatabase.DBObjectEvent = null;

					rightDatabase.ReadSchemaInformation(this.schemaObjects,this.schemaOptions);
				}

				// Recomputed after both reads, so the version flags that gate the Sql2005 and
				// Sql2008 helpers reflect the loaded databases.
				InitSqlServerVersion();
			}
			catch(SchemaDataException le)
			{
				throw le;
			}
			catch(System.Exception be)
			{
				throw new SchemaDataException("errReadObject",be);
			}
			finally
			{
				// Clears the licence on each database whether reading succeeded or threw, so it
				// does not stay on the Database objects after this call.
				if(leftDatabase != null)
					leftDatabase.DBLicense = null;
				if(rightDatabase != null)
					rightDatabase.DBLicense = null;
			}	
		}

		/// <summary>
		/// Pair Database schema entity(objects, properties etc) with same name in Right context. This does not actually compare the objects
		/// </summary>
		public void PairObjects()
		{
			// Returns silently when neither side exists; the constructor already rejects that
			// case.
			if(this.leftDatabase==null && this.rightDatabase==null) return;

			try
			{
				if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) OnObjectEvent(mibeDexObjectEventType.SchemaPairStarted);

				// The Sql2000, Sql2005 and Sql2008 passes run in that order, and each later pass
				// returns early when its version flag is off.
				this.PairSql2000Objects();
				this.PairSql2005Objects();
				this.PairSql2008Objects();

				//Assign permissions to be synced to their respective objects
				if((this.schemaObjects & (long)mibeDexSyncObject.Permissions)>0) this.AssignPermissionsToPairs();

				//Synchronization of file groups
				this.fileGroupTranslation.Sort();

				// The finished event is only raised when all pairing steps succeed; on failure the
				// exception propagates and no finished event follows.
				if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) OnObjectEvent(mibeDexObjectEventType.SchemaPairFinished);
			}
			catch(SchemaDataException le)
			{
				throw le;
			}
			catch(System.Exception be)
			{
				SchemaDataException xsde = new SchemaDataException("errSCObjectPairInit",be);
				throw xsde;
			}
		}

		/// <summary>
		/// Compare paired database schema entity (objects, properties etc)
		/// </summary>
		public void CompareSchema()
		{
			try
			{
				// Unlike PairObjects, this method does not check for null databases; it relies on
				// the pair collections built by PairObjects.
				if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) OnObjectEvent(mibeDexObjectEventType.SchemaCompareStarted);

				this.CompareSql2000Objects();
				this.CompareSql2005Objects();
				this.CompareSql2008Objects();

				// AnalyzeObject runs once, after all three version passes, so it sees every
				// compared pair.
				this.AnalyzeObject();

				if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) OnObjectEvent(mibeDexObjectEventType.SchemaCompareFinished);
			}
			catch(SchemaDataException le)
			{
				throw le;
			}
			catch(System.Exception be)
			{
				// Non-schema exceptions are wrapped with the key "errSCCompareObject" so callers
				// can tell comparing failures from pairing ones.
				SchemaDataException xsde = new SchemaDataException("errSCCompareObject",be);
				throw xsde;
			}
		}

		/// <summary>
		/// Write scripts to make Left and Right context alike
		/// </summary>
		/// <returns>None</returns>
		public void SynchronizeSchema()
		{
			// This method has no try/catch, so any exception reaches the caller unwrapped, and the
			// working lists set up below stay assigned.
			if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) OnObjectEvent(mibeDexObjectEventType.SchemaSyncStarted);

			InitCompatibilityLevels();

			// Each call builds fresh scripts, and the right one is built even when rightDatabase
			// is null, which the constructor allows.
			leftSyncScript = new SchemaScript(leftDatabase,this.schemaOptions, SchemaCompareEvent);
			rightSyncScript = new SchemaScript(rightDatabase, this.schemaOptions, SchemaCompareEvent);

			leftSyncScript.TimeStarted = System.DateTime.Now;
			rightSyncScript.TimeStarted = System.DateTime.Now;

			// x_ collections feed the left script and y_ collections the right one; each side gets
			// separate drop, add and warning lists.
			this.x_DropScripts = new mibeDexCollection();
			this.y_DropScripts = new mibeDexCollection();
			this.x_AddScripts =  new mibeDexCollection();
			this.y_AddScripts =  new mibeDexCollection();
            this.x_Warnings = new mibeDexCollection();
            this.y_Warnings = new mibeDexCollection();

			//Update Intra-Entity Dependables..
			this.UpdateDependables(1);
			// Called for both 1 and 2, the same side numbers later passed to mibeDexSyncSetting
			// for the left and right scripts.
			this.UpdateDependables(2);

			// The working lists start empty above; besides UpdateDependables, these three passes
			// are the only calls that run before the lists are sorted and split below.
			this.SynchronizeSql2000Objects();
			this.SynchronizeSql2005Objects();
			this.SynchronizeSql2008Objects();

			if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) OnObjectEvent(mibeDexObjectEventType.SchemaSyncPrepareScript);

			// Each list is sorted by mibeDexSyncEntityComparer before it is split. The
			// Before/Within/After split reads the lists in this order, so these calls must stay
			// ahead of the loops below.
			x_DropScripts.Sort(new mibeDexSyncEntityComparer());
			x_AddScripts.Sort(new mibeDexSyncEntityComparer());
			y_DropScripts.Sort(new mibeDexSyncEntityComparer());
			y_AddScripts.Sort(new mibeDexSyncEntityComparer());

			if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) OnObjectEvent(mibeDexObjectEventType.SchemaSyncBuildScript);

			bool isFromStart;
			mibeDexCollection lsBefore, lsInMainTran, lsAfter;

			/////////////////////////
			//Left Sync
			lsBefore = new mibeDexCollection();
			lsInMainTran = new mibeDexCollection();
			lsAfter = new mibeDexCollection();

			isFromStart = false;
			// Splits the sorted drop list around main-transaction entries: entries before the
			// first IncludeInMainTran entry go to Before, every IncludeInMainTran entry goes to
			// Within, and later non-main entries go to After. For example, [A no, B yes, C no, D
			// yes] gives Before [A], Within [B, D], After [C].
			foreach(mibeDexSyncEntityExt ssEntityExt in x_DropScripts)
			{
				if(ssEntityExt.IncludeInMainTran) { lsInMainTran.Add(ssEntityExt); isFromStart = true; }
				else if(!isFromStart) lsBefore.Add( ssEntityExt );
				else lsAfter.Add( ssEntityExt );
			}

			// The flag is reset, so adds are split on their own. If drops were [B yes] and adds [E
			// no, F yes], E still goes to Before, after the drop entries already there.
			isFromStart = false;
			foreach(mibeDexSyncEntityExt ssEntityExt in x_AddScripts)
			{
				if(ssEntityExt.IncludeInMainTran) { lsInMainTran.Add(ssEntityExt); isFromStart = true; }
				else if(!isFromStart) lsBefore.Add( ssEntityExt );
				else lsAfter.Add( ssEntityExt );
			}

			// Drops were split before adds into the same three lists, so within each list all drop
			// entries come before all add entries.
			this.leftSyncScript.SyncObjects_Before = lsBefore;
			this.leftSyncScript.SyncObjects_Within = lsInMainTran;
			this.leftSyncScript.SyncObjects_After= lsAfter;
            // The script gets the warnings collection itself, so setting x_Warnings to null below
            // only clears the field and leaves the script's warnings intact.
            this.leftSyncScript.SyncWarnings = this.x_Warnings;

			/////////////////////////
			// Right Sync

			lsBefore = new mibeDexCollection();
			lsInMainTran = new mibeDexCollection();
			lsAfter = new mibeDexCollection();

			// The right side repeats the same split on the y_ lists, starting with fresh
			// collections so it shares nothing with the left script.
			isFromStart = false;
			foreach(mibeDexSyncEntityExt ssEntityExt in y_DropScripts)
			{
				if(ssEntityExt.IncludeInMainTran) { lsInMainTran.Add(ssEntityExt); isFromStart = true; }
				else if(!isFromStart) lsBefore.Add( ssEntityExt );
				else lsAfter.Add( ssEntityExt );
			}

			isFromStart = false;
			foreach(mibeDexSyncEntityExt ssEntityExt in y_AddScripts)
			{
				if(ssEntityExt.IncludeInMainTran) { lsInMainTran.Add(ssEntityExt); isFromStart = true; }
				else if(!isFromStart) lsBefore.Add( ssEntityExt );
				else lsAfter.Add( ssEntityExt );
			}

			this.rightSyncScript.SyncObjects_Before = lsBefore;
			this.rightSyncScript.SyncObjects_Within = lsInMainTran;
			this.rightSyncScript.SyncObjects_After= lsAfter;
            this.rightSyncScript.SyncWarnings = this.y_Warnings;

			// Side 1 is passed for the left script and 2 for the right. Each footer is the
			// side-specific footer followed by the shared SyncScriptVeryEnd text.
			this.leftSyncScript.SyncDescription = mibeDexSyncSetting.SyncScriptDescription(this, 1);
			this.leftSyncScript.SyncSetOptions = mibeDexSyncSetting.SyncSetOptions(this, 1);
			this.leftSyncScript.SyncHeader = mibeDexSyncSetting.SyncScriptHeader(this,1);
			this.leftSyncScript.SyncFooter = mibeDexSyncSetting.SyncScriptFooter(this,1) + mibeDexSyncSetting.SyncScriptVeryEnd();

			this.rightSyncScript.SyncDescription = mibeDexSyncSetting.SyncScriptDescription(this, 2);
			this.rightSyncScript.SyncSetOptions = mibeDexSyncSetting.SyncSetOptions(this, 2);
			this.rightSyncScript.SyncHeader = mibeDexSyncSetting.SyncScriptHeader(this,2);
			this.rightSyncScript.SyncFooter = mibeDexSyncSetting.SyncScriptFooter(this,2) + mibeDexSyncSetting.SyncScriptVeryEnd();


			// Start and end times come from separate DateTime.Now calls in local time, so the two
			// scripts can differ slightly.
			this.leftSyncScript.TimeEnded = System.DateTime.Now;
			this.rightSyncScript.TimeEnded = System.DateTime.Now;

			// Serialized only after every part and time is set, so the serialized form includes
			// the full script.
			leftSyncScript.SerializeObject();
			rightSyncScript.SerializeObject();

			// The working lists are dropped once the scripts hold the split copies; a later run
			// builds new ones at the start of this method.
			this.x_AddScripts = null;
			this.x_DropScripts = null;

			this.y_AddScripts = null;
			this.y_DropScripts = null;

			this.x_Warnings = null;
			this.y_Warnings = null;

			if((this.schemaOptions & (long)mibeDexSchemaComparisonOption.iScriptOutput)>0) OnObjectEvent(mibeDexObjectEventType.SchemaSyncEnded);
		}
		#endregion

		#region Wait-time methods

		/// <summary>
		/// Flag XServerSchema objects to be included in comparison, cascading to their children.
		/// </summary>
		/// <param name="includedObjects">Objects to flag</param>
		/// <returns>None</returns>
		public void FlagObjects ( DBObjectCollection includedObjects)
		{
			// Cascading to children is the default for this overload.
			FlagObjects(includedObjects, true);
		}

		/// <summary>
		/// Flag XServerSchema objects to be included in comparison.
		/// </summary>
		/// <param name="includedObjects">Objects to flag <seealso>mibeDexDataSchema.XServerSchemaCollection</seealso> object of yielded objects</param>
		/// <returns>None</returns>		
		public void FlagObjects ( DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			// Every collection is null-checked, so flagging works before pairing or when only some
			// kinds were paired.
			if(this.tablePairs != null) this.tablePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.viewPairs != null) this.viewPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.procedurePairs != null) this.procedurePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.udfPairs != null) this.udfPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.uddtPairs != null) this.uddtPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.defaultPairs != null) this.defaultPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.rulePairs != null) this.rulePairs.FlagObjects(includedObjects,cascadeToChildren);
			
			if(this.rolePairs != null) this.rolePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.userPairs != null) this.userPairs.FlagObjects(includedObjects,cascadeToChildren);
			// The permission and extended-property collections are flagged without the cascade
			// flag, since their FlagObjects takes only the object list.
			if(this.permissionPairs != null) this.permissionPairs.FlagObjects(includedObjects);
			if(this.extPropPairs != null) this.extPropPairs.FlagObjects(includedObjects);
			
			if(this.ftCatalogPairs != null) this.ftCatalogPairs.FlagObjects(includedObjects,cascadeToChildren);
			
			if(this.schemaPairs != null) this.schemaPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.certificatePairs != null) this.certificatePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.asymKeyPairs != null) this.asymKeyPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.symKeyPairs != null) this.symKeyPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.partFunctionPairs != null) this.partFunctionPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.partSchemePairs != null) this.partSchemePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.synonymPairs != null) this.synonymPairs.FlagObjects(includedObjects,cascadeToChildren);
			
			if(this.assemblyPairs != null) this.assemblyPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.aggregatePairs != null) this.aggregatePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.typePairs != null) this.typePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.xmlSchemaPairs != null) this.xmlSchemaPairs.FlagObjects(includedObjects,cascadeToChildren);
			
			if(this.sbMessageTypePairs != null) this.sbMessageTypePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.sbContractPairs != null) this.sbContractPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.sbQueuePairs != null) this.sbQueuePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.sbRoutePairs != null) this.sbRoutePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.sbServicePairs != null) this.sbServicePairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.sbBindingPairs != null) this.sbBindingPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.sbPriorityPairs != null) this.sbPriorityPairs.FlagObjects(includedObjects,cascadeToChildren);

			if(this.dbTriggerPairs != null) this.dbTriggerPairs.FlagObjects(includedObjects,cascadeToChildren);
			if(this.srvTriggerPairs != null) this.srvTriggerPairs.FlagObjects(includedObjects,cascadeToChildren);
		}

		/// <summary>
		///  Flag XServerSchema object(e.g., tables/views) to be inclued in comparison, if passed object is from this object set/collection
		/// </summary>
		/// <param name="includedObjectTypes">collection of objects to flag, e.g., tableproperty's, viewproperty's</param>
		/// <returns>None</returns>
		public void FlagObjects ( long includedObjectTypes)
		{
			// Delegates to the long overload with cascading on, matching the DBObjectCollection
			// overload's default.
			FlagObjects(includedObjectTypes, true);
		}
		
		#endregion
    }
	#endregion
}
