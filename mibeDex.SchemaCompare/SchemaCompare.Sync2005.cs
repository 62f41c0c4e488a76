/*
 * Generates synchronization scripts for both compared databases from pairs of matched objects,
 * with one method per object kind, inside a partial class whose options and output lists these
 * methods share. Each method returns at once on a null or empty collection. Otherwise it asks Sync
 * whether each pair is selected, has mibeDexSyncSingleObject build a mibeDexSyncResult for that
 * pair, and passes the result on. Extended properties are gathered by hand into the x_ and y_
 * drop, add and warning lists, with at most one merged entry per list. Every other kind goes
 * through AddToSyncCollection one pair at a time, after raising a SchemaSyncCategory event when
 * the ScriptCategoryOption bit is set in schemaOptions. Errors leave as SchemaDataException; any
 * other exception is wrapped under an error code specific to the object kind.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using mibeDex.Licensing;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// This class can synchronize two databases.
	/// </summary>
	/// <remarks>
	/// This is the main class where you can run SchemaCompare
	/// </remarks>
	public partial class SchemaCompare 
	{
		#region Consts&Vars
		/// <summary>
		/// A single-bit mask tested against schemaOptions. When the bit is set, each SyncEntities
		/// overload raises a SchemaSyncCategory event for its object type before scripting any
		/// pair. SyncExtendedProperties never checks it.
		/// </summary>
		private const long ScriptCategoryOption = 268435456L;
		#endregion

		/// <summary>
		/// Collects extended-property scripts for both sides and, unlike the SyncEntities
		/// overloads, merges them. All X-side drop scripts end up in one mibeDexSyncEntityExt, and
		/// the same holds for X adds, Y drops and Y adds. It works only when the ExtendedProperty
		/// bit is set in schemaObjects and the collection holds at least one pair, and it raises no
		/// category event.
		/// </summary>
		private void SyncExtendedProperties(EntityPairCollection extendedPropertyPair)
		{
            // *******************************************************
            // EXTENDED PROPERTIES SYNC
            // *******************************************************
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			mibeDexSyncEntityExt m_syncExt;
			// These strings grow across all selected pairs, so each bundle built after the loop
			// carries the log or warning text of every non-empty result. That includes results
			// that supplied no script for that particular list.
			string m_DropLog_X = "";
			string m_AddLog_X = "";
			string m_DropLog_Y = "";
			string m_AddLog_Y = "";
			string m_Warning_X = "";
			string m_Warning_Y = "";
			// The object-kind filter is checked before the collection, so with the
			// ExtendedProperty bit clear even a non-empty collection produces nothing.
			if ((schemaObjects & (long)ObjectType.ExtendedProperty) == 0)
				return;
			if (extendedPropertyPair == null)
				return;
			if (extendedPropertyPair.Count == 0)
				return;
			// One list per side and direction. Side X takes each result's members ending in 1, and
			// side Y takes the members ending in 2.
			mibeDexCollection mibeDexDropScripts_X;
			mibeDexCollection mibeDexDropScripts_Y;
			mibeDexCollection mibeDexAddScripts_X;
			mibeDexCollection mibeDexAddScripts_Y;
			try 
			{
                // The settings are built inside the try, so a failure here is wrapped as
                // errSCSyncObject. In this method they supply only DropSequence and AddSequence
                // for the bundles and warnings below.
                m_syncSettings = new mibeDexSyncSetting(ObjectType.ExtendedProperty, this.LeftBatchDelimiter, this.RightBatchDelimiter, this.schemaOptions,
                    this.compareSql2005OrHigher);
				mibeDexDropScripts_X = new mibeDexCollection();
				mibeDexDropScripts_Y = new mibeDexCollection();
				mibeDexAddScripts_X = new mibeDexCollection();
				mibeDexAddScripts_Y = new mibeDexCollection();
				foreach (EntityPair m_item in extendedPropertyPair)
				{
					// Pairs that Sync rejects contribute no text or scripts, and their SyncResult
					// is left as it was.
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
                        // Actually the parameters dbName & tableName is no longer relevant in single sync call because we can retreive them from entity already (See DbContext property).
						m_syncScript = mibeDexSyncSingleObject.SyncExtProperty(m_item, schemaOptions, LeftBatchDelimiter , 
                            RightBatchDelimiter, "", "","", "", "", "", 
                            this.leftCompatibility, this.rightCompatibility);
						// An empty result is skipped completely: its pair keeps its previous
						// SyncResult and no log or warning text is appended.
						if (!m_syncScript.IsEmpty) 
						{
							m_DropLog_X = m_DropLog_X + m_syncScript.LogDrop1;
							m_AddLog_X = m_AddLog_X + m_syncScript.LogAdd1;
							m_DropLog_Y = m_DropLog_Y + m_syncScript.LogDrop2;
							m_AddLog_Y = m_AddLog_Y + m_syncScript.LogAdd2;
							
							m_Warning_X = m_Warning_X + m_syncScript.Warning1;
							m_Warning_Y = m_Warning_Y + m_syncScript.Warning2;
							
							// The pair keeps its own result, separate from the merged bundles
							// built after the loop.
							m_item.SyncResult = m_syncScript;
							
							// Now do a lot of work to split the scripts
							if (m_syncScript.ScriptDrop1 != null)
								mibeDexDropScripts_X.Add(m_syncScript.ScriptDrop1);
							// A result may fill only some of its four scripts, and each non-null
							// one goes to its own list. For example, a result with only
							// ScriptDrop1 and ScriptAdd2 set adds to the X drop list and the Y add
							// list and to nothing else.
							if (m_syncScript.ScriptAdd1 != null)
								mibeDexAddScripts_X.Add(m_syncScript.ScriptAdd1);
							if (m_syncScript.ScriptDrop2 != null)
								mibeDexDropScripts_Y.Add(m_syncScript.ScriptDrop2);
							if (m_syncScript.ScriptAdd2 != null)
								mibeDexAddScripts_Y.Add(m_syncScript.ScriptAdd2);
						}
					}
				}	
				// A list becomes a bundle only if it received at least one script. Example: three
				// non-empty results where only the second had ScriptDrop2 give y_DropScripts one
				// entity holding that single script, with m_DropLog_Y holding the LogDrop2 text of
				// all three.
				if (mibeDexDropScripts_X.Count != 0)
				{
					// Drop bundles carry the settings' DropSequence, while the add bundles below
					// carry AddSequence.
					m_syncExt = new mibeDexSyncEntityExt(mibeDexDropScripts_X, m_DropLog_X, m_syncSettings.DropSequence);
					x_DropScripts.Add(m_syncExt);
				}
				if (mibeDexAddScripts_X.Count != 0)
				{
					m_syncExt = new mibeDexSyncEntityExt(mibeDexAddScripts_X, m_AddLog_X, m_syncSettings.AddSequence);
					x_AddScripts.Add(m_syncExt);
				}
				if (mibeDexDropScripts_Y.Count != 0)
				{
					m_syncExt = new mibeDexSyncEntityExt(mibeDexDropScripts_Y, m_DropLog_Y, m_syncSettings.DropSequence);
					y_DropScripts.Add(m_syncExt);
				}
				if (mibeDexAddScripts_Y.Count != 0)
				{
					m_syncExt = new mibeDexSyncEntityExt(mibeDexAddScripts_Y, m_AddLog_Y, m_syncSettings.AddSequence);
					y_AddScripts.Add(m_syncExt);
				}
				// Warnings are recorded only if some result supplied warning text. Both sides'
				// warnings use DropSequence, not AddSequence.
				if (m_Warning_X != "")
					x_Warnings.Add(new mibeDexSyncEntity(m_Warning_X, m_syncSettings.DropSequence));
				if (m_Warning_Y != "")
					y_Warnings.Add(new mibeDexSyncEntity(m_Warning_Y, m_syncSettings.DropSequence));
			}
			catch (SchemaDataException ex1)
			{
				// This catch stops the general catch below from wrapping a SchemaDataException a
				// second time.
				throw ex1;
			}
			catch (System.Exception ex)
			{
				// Any other failure, such as a null result from SyncExtProperty reaching IsEmpty,
				// becomes a SchemaDataException with code errSCSyncObject and the original as the
				// inner exception.
				SchemaDataException schemaException = new SchemaDataException("errSCSyncObject", ex);
				throw schemaException;
			}
		}		

		/// <summary>
		/// You can synchronize message types
		/// </summary>
		/// <param name="entityPairs">pair of remote and local message types</param>
		private void SyncEntities(ServiceMessagePairCollection entityPairs)
		{
			// Every SyncEntities overload follows these steps for the kind set by m_Type and
			// m_ErrMessage. It returns on null or empty input, builds settings from leftBatch and
			// rightBatch, and may raise the category event. It then passes each selected pair's
			// result to AddToSyncCollection with two zeros and false.
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			ObjectType m_Type = ObjectType.MessageType;
			string m_ErrMessage = "errSCSyncMessageType";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			// The settings and the category event come before the try, so an exception from either
			// reaches the caller unwrapped rather than as a SchemaDataException carrying
			// m_ErrMessage.
			m_syncSettings = new mibeDexSyncSetting(m_Type,
                this.leftBatch, this.rightBatch, this.schemaOptions, 
                this.compareSql2005OrHigher);
			// The event fires once per call whenever the bit is set and the collection is
			// non-empty, even if Sync then selects none of the pairs. A category can therefore be
			// announced for a kind that yields no scripts.
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// Set the category header only for the first command.
				// Sometimes there is no enumeration of commands,
				// e.g. for database or schema level only one command
				// here will output all messages made up to that point,
				// so that message types, contracts, queues, and services
				// will write out first, then this routine, so that any
				// foreign key constraints can find their friends.
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				// Pairs are handled in collection order, which is the order their results reach
				// AddToSyncCollection.
				foreach (ServiceMessagePair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
                            m_item, this.schemaOptions, this.LeftBatchDelimiter, 
                            this.RightBatchDelimiter, string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						// AddToSyncCollection gets the result unchecked: unlike the
						// extended-property path, there is no IsEmpty test here.
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				// Rethrown so the general catch below cannot wrap it again.
				throw ex1;
			}
			catch (System.Exception ex)
			{
				// Other exceptions are wrapped with this kind's code, here errSCSyncMessageType,
				// and the original as the inner exception.
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Same steps as the message-type overload, applied to service contracts; failures are
		/// wrapped as errSCSyncContract.
		/// </summary>
		private void SyncEntities(ServiceContractPairCollection entityPairs)
		{
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			ObjectType m_Type = ObjectType.ServiceContract;
			string m_ErrMessage = "errSCSyncContract";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (ServiceContractPair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Same steps for service queues; failures are wrapped as errSCSyncQueue.
		/// </summary>
		private void SyncEntities(ServiceQueuePairCollection entityPairs)
		{
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			ObjectType m_Type = ObjectType.ServiceQueue;
			string m_ErrMessage = "errSCSyncQueue";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (ServiceQueuePair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Same steps for service routes; failures are wrapped as errSCSyncRoute.
		/// </summary>
		private void SyncEntities(ServiceRoutePairCollection entityPairs)
		{
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			ObjectType m_Type = ObjectType.ServiceRoute;
			string m_ErrMessage = "errSCSyncRoute";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (ServiceRoutePair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Same steps for service instances; failures are wrapped as errSCSyncService.
		/// </summary>
		private void SyncEntities(ServiceInstancePairCollection entityPairs)
		{
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			ObjectType m_Type = ObjectType.ServiceInstance;
			string m_ErrMessage = "errSCSyncService";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (ServiceInstancePair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Same steps for remote service bindings; failures are wrapped as errSCSyncRemoteBindings.
		/// </summary>
		private void SyncEntities(RemoteServiceBindingPairCollection entityPairs)
		{
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			ObjectType m_Type = ObjectType.RemoteServiceBinding;
			string m_ErrMessage = "errSCSyncRemoteBindings";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (RemoteServiceBindingPair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Same steps for priority pairs. The settings and category event use
		/// ObjectType.BrokerPriority, and failures are wrapped as errSCSyncServicePriorities.
		/// </summary>
		private void SyncEntities(ServicePriorityPairCollection entityPairs)
		{
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			// This value drives both the settings and the category event, so the type named here
			// decides the sequences and the category code used for these pairs.
			ObjectType m_Type = ObjectType.BrokerPriority;
			string m_ErrMessage = "errSCSyncServicePriorities";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (ServicePriorityPair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}


		/// <summary>
		/// Synchronize assemblies
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(ManagedAssemblyPairCollection entityPairs)
		{
			// Same steps for assemblies; only the order of the local declarations differs from the
			// earlier overloads.
			ObjectType m_Type = ObjectType.Assembly;
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			string m_ErrMessage = "errSCSyncAssembly";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			// Like every overload, the loop is inside the try, so any non-schema exception from
			// SyncEntity or AddToSyncCollection becomes errSCSyncAssembly.
			try 
			{
				foreach (ManagedAssemblyPair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Synchronize aggregates
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(AggregatePairCollection entityPairs)
		{
			// Same steps for aggregates; failures are wrapped as errSCSyncAggregate.
			ObjectType m_Type = ObjectType.Aggregate;
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			string m_ErrMessage = "errSCSyncAggregate";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (AggregatePair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}
        
		/// <summary>
		/// Synchronize UDT
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(TypePairCollection entityPairs)
		{
			// Same steps for user-defined types; failures are wrapped as errSCSyncUDT.
			ObjectType m_Type = ObjectType.UserDefinedType;
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			string m_ErrMessage = "errSCSyncUDT";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (TypePair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Synchronize DB Triggers
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(DatabaseTriggerPairCollection entityPairs)
		{
			// Database triggers follow the common steps but pass real texts to SyncEntity in place
			// of the six empty strings.
			ObjectType m_Type = ObjectType.DatabaseTrigger;
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			string m_ErrMessage = "errSCSyncDBTrigger";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (DatabaseTriggerPair m_item in entityPairs)
				{
					// For each selected trigger, six TransactionEnd texts are computed from the
					// pair's two entities: drop, alter and create for side 1, then the same three
					// for side 2, all with true. They fill the six trailing string parameters, in
					// that order.
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Drop, 
							true, 1), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Alter, 
							true, 1), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Create, 
							true, 1), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Drop, 
							true, 2), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Alter, 
							true, 2), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Create, 
							true, 2));
						// The zeros and false match every other overload, so triggers differ only
						// in the texts handed to SyncEntity.
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Synchronize Server Triggers
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(ServerTriggerPairCollection entityPairs)
		{
			// Server triggers repeat the database-trigger steps, including the six TransactionEnd
			// texts; failures are wrapped as errSCSyncSrvTrigger.
			ObjectType m_Type = ObjectType.ServerTrigger;
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			string m_ErrMessage = "errSCSyncSrvTrigger";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (ServerTriggerPair m_item in entityPairs)
				{
					// The six TransactionEnd calls run for every selected pair, even when the pair
					// will yield an empty result.
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Drop, 
							true, 1), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Alter, 
							true, 1), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Create, 
							true, 1), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Drop, 
							true, 2), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Alter, 
							true, 2), 
							m_syncSettings.TransactionEnd(m_item.LeftEntity, 
							m_item.RightEntity, mibeDexSynchronizeScriptType.Create, 
							true, 2));
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}


		/// <summary>
		/// Synchronize PartitionFunctions
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(PartitionFunctionPairCollection entityPairs)
		{
			// Partition functions add the per-pair comparison warnings to the warning lists before
			// handing the result on.
			ObjectType m_Type = ObjectType.PartitionFunction;
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			string m_ErrMessage = "errSCSyncPartFunction";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (PartitionFunctionPair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						//// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						// Each selected pair's comparison warnings go straight into x_Warnings or
						// y_Warnings as separate entries with DropSequence, unlike extended
						// properties, whose warnings are merged into one entry per side. A side is
						// skipped only when its text equals string.Empty.
						if (m_item.LeftComparisonWarnings != string.Empty)
							x_Warnings.Add(new mibeDexSyncEntity(m_item.LeftComparisonWarnings, m_syncSettings.DropSequence));
						if (m_item.RightComparisonWarnings != string.Empty)
							y_Warnings.Add(new mibeDexSyncEntity(m_item.RightComparisonWarnings, m_syncSettings.DropSequence));
						// The warnings are queued before AddToSyncCollection runs, so they are
						// already recorded if that call throws.
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Synchronize PartitionSchemes
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(PartitionSchemePairCollection entityPairs)
		{
			// Partition schemes follow the partition-function steps, including the comparison
			// warnings, but call SyncEntity with twelve arguments.
			ObjectType m_Type = ObjectType.PartitionScheme;
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			string m_ErrMessage = "errSCSyncPartScheme";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (PartitionSchemePair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						//// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,
                            leftDatabase, rightDatabase,
                            string.Empty, string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty);
						// Warnings are handled exactly as for partition functions: one
						// DropSequence entry per side, per selected pair, whenever that side's
						// text is not string.Empty.
						if (m_item.LeftComparisonWarnings != string.Empty)
							x_Warnings.Add(new mibeDexSyncEntity(m_item.LeftComparisonWarnings, m_syncSettings.DropSequence));
						if (m_item.RightComparisonWarnings != string.Empty)
							y_Warnings.Add(new mibeDexSyncEntity(m_item.RightComparisonWarnings, m_syncSettings.DropSequence));
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Synchronize Schemes
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(SchemaPairCollection entityPairs)
		{
			// Same steps for schemas; failures are wrapped as errSCSyncSchema.
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			ObjectType m_Type = ObjectType.Schema;
			string m_ErrMessage = "errSCSyncSchema";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (SchemaPair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}

		/// <summary>
		/// Synchronize synonyms
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(SynonymPairCollection entityPairs)
		{
			// Same steps for synonyms; failures are wrapped as errSCSyncSynonym.
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			ObjectType m_Type = ObjectType.Synonym;
			string m_ErrMessage = "errSCSyncSynonym";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (SynonymPair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				throw schemaException;
			}
		}
        
		/// <summary>
		/// Synchronize XML schema collections
		/// </summary>
		/// <param name="entityPairs"></param>
		private void SyncEntities(SqlXmlSchemaPairCollection entityPairs)
		{
			// Same steps for XML schema collections; failures are wrapped as errSCSyncXmlSchema.
			mibeDexSyncResult m_syncScript;
			mibeDexSyncSetting m_syncSettings;
			ObjectType m_Type = ObjectType.SqlXmlSchema;
			string m_ErrMessage = "errSCSyncXmlSchema";
			if (entityPairs == null)
				return;
			if (entityPairs.Count == 0)
				return;
			m_syncSettings = new mibeDexSyncSetting(m_Type, leftBatch, rightBatch, 
				schemaOptions, compareSql2005OrHigher);
			if ((schemaOptions & ScriptCategoryOption) != 0)
			{
				// See above...
				OnObjectEvent("SchemaSyncCategory", 
					mibeDexObjectConst.GetxSQLCollectionCode(m_Type));
			}
			try 
			{
				foreach (SqlXmlSchemaPair m_item in entityPairs)
				{
					if (Sync(m_item))
					{
						// If the pair don't selected for sync, do it now
						m_syncScript = mibeDexSyncSingleObject.SyncEntity(
							m_item, schemaOptions, LeftBatchDelimiter , 
							RightBatchDelimiter ,	string.Empty, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty);
						// As in the other overloads, nothing is collected here directly; anything
						// written to the output lists comes from AddToSyncCollection.
						AddToSyncCollection(m_item, m_item.LeftEntity, m_item.RightEntity, 
							0, 0, m_syncScript, m_syncSettings, false);
					}
				}
			}
			catch (SchemaDataException ex1)
			{
				throw ex1;
			}
			catch (System.Exception ex)
			{
				SchemaDataException schemaException = new SchemaDataException(m_ErrMessage, ex);
				// The wrapped exception keeps the original as the inner exception, so its details
				// stay reachable from the caller.
				throw schemaException;
			}
		}
	}
}
