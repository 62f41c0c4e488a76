/*
 * Pairs each object of a left schema with its match in a right schema and then compares the pairs
 * category by category. Each InitPairEntities overload walks the left collection and looks up a
 * match on the right. It then walks the right collection and adds only the items that have no left
 * match, so a matched object lands in a single pair. AssignPermissionsToPairs attaches each
 * permission pair to the pair of the object it grants on, so those object pair collections must
 * already be filled. Each Compare method checks for a null or empty collection, raises an optional
 * progress event and hands every pair to mibeDexCompareObject, wrapping any unexpected exception
 * in a SchemaDataException.
 */
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using mibeDex.Licensing;
using CompareOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
	public partial class SchemaCompare
	{
		#region Method Init Entity
		/// <summary>
		/// Creates a pair for each role of the left and right role collections and inserts it into the role pair collection.
		/// </summary>
		/// <param name="leftRoles">A role collection that belongs to the left schema.</param>
		/// <param name="rightRoles">A role collection that belongs to the right schema.</param>
		private void InitPairEntities (RoleCollection leftRoles, RoleCollection rightRoles)
		{
			// With neither side given, the method returns before BeginUpdate, so rolePairs is left
			// exactly as it was.
			if (leftRoles == null & rightRoles == null)
				return;
			// All adds happen between BeginUpdate and EndUpdate, and the collection is sorted once
			// at the end instead of after each insert.
			this.rolePairs.BeginUpdate();
			RolePair rp;
			Role tempRole;
			if (leftRoles != null)
			{
				foreach (Role r in leftRoles)
				{
					// Without a right collection, every left role becomes a left-only pair whose
					// right side is null.
					if (rightRoles == null)
						rp = new RolePair(r, null);
					else 
					{
						// The match is first by owner and name. If that finds nothing, it falls
						// back to a lookup with mibeDexNameComparer, so a right role whose owner
						// differs can still pair with this left role.
						tempRole = rightRoles.GetItem(r.Owner, r.Name);
						if (tempRole == null)
							tempRole = (Role)mibeDexCollectionHelper.GetItem(rightRoles, r, new mibeDexNameComparer());
						rp = new RolePair(r, tempRole);
					}
					// Every pair gets this comparer as its SchemaParent, both here and in the
					// right-only pass below.
					rp.SchemaParent = this;
					this.rolePairs.Add(rp);
				}
			}				
			// The second pass adds only right roles that the first pass could not have matched.
			if (rightRoles != null)
			{
				foreach (Role r in rightRoles)
				{
					if (leftRoles == null)
					{
						rp = new RolePair(null, r);
						rp.SchemaParent = this;
						this.rolePairs.Add(rp);
					}
					else
					{
						// The same two-step lookup runs in reverse: owner and name first, then
						// mibeDexNameComparer. A right role that finds a left role by either step
						// is skipped, because the first pass already built its pair.
						tempRole = leftRoles.GetItem(r.Owner, r.Name);
						if (tempRole == null)
							tempRole = (Role)mibeDexCollectionHelper.GetItem(leftRoles, r, new mibeDexNameComparer());						
						if (tempRole != null)
							continue;
						// Reaching here means no left role matches, so the pair is right-only with
						// a null left side.
						rp = new RolePair(null, r);
						rp.SchemaParent = this;
						this.rolePairs.Add(rp);
					}
				}
			}
			// Sorting after EndUpdate orders matched, left-only and right-only pairs together in
			// one collection.
			this.rolePairs.EndUpdate();
			this.rolePairs.Sort();
		}
		/// <summary>
		/// Builds permissionPairs from the left and right permission collections, keeping only
		/// permissions for which CanCreatePair returns true. Unlike the role overload, it neither
		/// brackets the adds with BeginUpdate and EndUpdate nor sorts the result.
		/// </summary>
		private void InitPairEntities (PermissionCollection leftPermissions, PermissionCollection rightPermissions)
		{
			if (leftPermissions == null & rightPermissions == null)
				return;
			EntityPair tempEntityPair;
			if (leftPermissions != null)
			{
				foreach (Permission p in leftPermissions)
				{					
					// A left permission that CanCreatePair rejects gets no pair at all, not even a
					// left-only one.
					if (this.CanCreatePair(p))
					{
						if (rightPermissions == null)
						{
							if (this.CanCreatePair(p))
							{
								tempEntityPair = new EntityPair(p, null);
								tempEntityPair.SchemaParent = this;
								this.permissionPairs.Add(tempEntityPair);
							}
							continue;
						}

						Permission tempPer;
						// The right match is looked up by the permission object itself, not by
						// owner and name. A null result gives a left-only pair below.
						tempPer= rightPermissions.GetItem(p);
						// If the matching right permission is rejected by CanCreatePair, the left
						// permission is dropped entirely rather than paired with null.
						if (tempPer !=null && !this.CanCreatePair(tempPer))
							continue;
					
						tempEntityPair = new EntityPair(p, tempPer);
						tempEntityPair.SchemaParent = this;
						this.permissionPairs.Add(tempEntityPair);
					}
				}
			}				
			// The right pass adds right-only permissions. It uses Contains on the left collection,
			// not GetItem as the left pass does.
			if (rightPermissions != null)
			{
				foreach (Permission p in rightPermissions)
				{
					if (this.CanCreatePair(p))
					{
						if (leftPermissions == null)
						{
							tempEntityPair = new EntityPair(null, p);
							tempEntityPair.SchemaParent = this;
							this.permissionPairs.Add(tempEntityPair);
						}
						else 
						{
							// Any right permission that the left collection contains is skipped
							// here, whether or not the left pass created a pair for it.
							if (!leftPermissions.Contains(p))
							{
								tempEntityPair = new EntityPair(null, p);
								tempEntityPair.SchemaParent = this;
								this.permissionPairs.Add(tempEntityPair);
							}
							else 
								continue;
						}
					}
				}
			}
		}
		/// <summary>
		/// Pairs extended properties into the caller-supplied entityPairs collection, for example a
		/// trigger pair's ExtendedPropertyPairs, instead of into a field. It applies no
		/// CanCreatePair filter and does not sort.
		/// </summary>
		private void InitPairEntities (ExtendedPropertyCollection leftExtendedProperties, ExtendedPropertyCollection rightExtendedProperties, EntityPairCollection entityPairs)
		{
			// Both sides null returns at once, so the target collection gets no pairs and stays as
			// it was.
			if (leftExtendedProperties == null && rightExtendedProperties == null)
				return;
			EntityPair tempPair;
			if (leftExtendedProperties != null)
			{
				foreach (ExtendedProperty prop in leftExtendedProperties)
				{					
					if (rightExtendedProperties == null)
						tempPair = new EntityPair(prop, null);
					else 
					{
						// GetItem is called with the left property itself. A null result yields a
						// pair with an empty right side.
						ExtendedProperty tempProp = (ExtendedProperty) rightExtendedProperties.GetItem(prop);
						tempPair = new EntityPair(prop, tempProp);
					}
					tempPair.SchemaParent = this;
					entityPairs.Add(tempPair);
				}
			}				
			if (rightExtendedProperties != null)
			{
				foreach (ExtendedProperty prop in rightExtendedProperties)
				{
					if (leftExtendedProperties == null)
					{
						tempPair = new EntityPair(null, prop);
						tempPair.SchemaParent = this;
						entityPairs.Add(tempPair);
					}
					else 
					{
						// A right property that the left collection contains was already paired in
						// the first loop, so it is skipped to avoid a duplicate pair.
						if (!leftExtendedProperties.Contains(prop))
						{
							tempPair = new EntityPair(null, prop);
							tempPair.SchemaParent = this;
							entityPairs.Add(tempPair);
						}
						else 
							continue;
					}
				}
			}
		}
		/// <summary>
		/// Pairs database triggers by name alone, not by owner, and fills dbTriggerPairs. When the
		/// extended-property category is selected, it also pairs each trigger's extended properties
		/// into that trigger pair.
		/// </summary>
		private void InitPairEntities (DatabaseTriggerCollection leftTriggers, DatabaseTriggerCollection rightTriggers)
		{
			if (leftTriggers == null & rightTriggers == null)
				return;
			this.dbTriggerPairs.BeginUpdate();
			if (leftTriggers != null)
			{				
				DatabaseTrigger tempTrigger;
				DatabaseTriggerPair tempPair;
				foreach (DatabaseTrigger t in leftTriggers)
				{
					// Triggers rejected by CanCreatePair are skipped before any lookup is made.
					if (!this.CanCreatePair(t))
						continue;
					if (rightTriggers == null)
						tempTrigger = null;
					else 
						tempTrigger = rightTriggers.GetItem(t.Name);
					// A matched right trigger that CanCreatePair rejects drops the left trigger
					// too, so no pair is created for either.
					if (tempTrigger != null && !this.CanCreatePair(tempTrigger))
						continue;
					tempPair = new DatabaseTriggerPair(t, tempTrigger);
					tempPair.SchemaParent = this;
					this.dbTriggerPairs.Add(tempPair);
					// Extended property pairs are built only when the SqlExtendedPropCollection
					// bit is set in schemaObjects. Without it, the trigger pair keeps an empty
					// ExtendedPropertyPairs collection.
					if ((this.schemaObjects & (long)ObjectType.SqlExtendedPropCollection) == 0)
						continue;
					// A left-only trigger passes null as the right properties, so every one of its
					// extended properties becomes a left-only pair.
					if (tempTrigger == null)
						this.InitPairEntities(t.ExtendedProperties, null, tempPair.ExtendedPropertyPairs);
					else
						this.InitPairEntities(t.ExtendedProperties, tempTrigger.ExtendedProperties, tempPair.ExtendedPropertyPairs);					
				}
			}				
			if (rightTriggers != null)
			{
				foreach (DatabaseTrigger t in rightTriggers)
				{
					if (!this.CanCreatePair(t))
						continue;
					DatabaseTrigger tempTrigger;
					if (leftTriggers == null)
						tempTrigger = null;
					else 
						tempTrigger = leftTriggers.GetItem(t.Name);
					// Any right trigger whose name exists on the left is skipped here, even if the
					// left pass dropped that left trigger through CanCreatePair.
					if (tempTrigger != null)
						continue;
					
					DatabaseTriggerPair tempPair = new DatabaseTriggerPair(null, t);
					tempPair.SchemaParent = this;
					this.dbTriggerPairs.Add(tempPair);
					
					if ((this.schemaObjects & (long)ObjectType.SqlExtendedPropCollection) == 0)
						continue;
					// The null left side makes every extended property of a right-only trigger a
					// right-only pair.
					this.InitPairEntities(null, t.ExtendedProperties, tempPair.ExtendedPropertyPairs);

				}
			}
			// EndUpdate and Sort run once after both passes, matching the role overload.
			this.dbTriggerPairs.EndUpdate();
			this.dbTriggerPairs.Sort();
		}
		/// <summary>
		/// Pairs server triggers into srvTriggerPairs. The left pass looks up matches by name,
		/// while the right pass tests membership with Contains, so the two passes use different
		/// matching rules. No extended properties are paired for server triggers.
		/// </summary>
		private void InitPairEntities (ServerTriggerCollection leftTriggers, ServerTriggerCollection rightTriggers)
		{
			if (leftTriggers == null & rightTriggers == null)
				return;
			this.srvTriggerPairs.BeginUpdate();
			if (leftTriggers != null)
			{				
				ServerTrigger tempTrigger;
				ServerTriggerPair tempPair;
				foreach (ServerTrigger t in leftTriggers)
				{
					if (!this.CanCreatePair(t))
						continue;
					if (rightTriggers == null)
						tempTrigger = null;
					else 
						tempTrigger = rightTriggers.GetItem(t.Name);
					// A rejected right match suppresses the left trigger's pair as well, the same
					// as for database triggers.
					if (tempTrigger != null && !this.CanCreatePair(tempTrigger))
					continue;		
					tempPair = new ServerTriggerPair(t, tempTrigger);
					tempPair.SchemaParent = this;
					this.srvTriggerPairs.Add(tempPair);
				}
			}				
			if (rightTriggers != null)
			{
				foreach (ServerTrigger t in rightTriggers)
				{					
					if (!this.CanCreatePair(t))
								continue;

					if (leftTriggers == null)
					{
						ServerTriggerPair tempPair = new ServerTriggerPair(null, t);
						tempPair.SchemaParent = this;
						this.srvTriggerPairs.Add(tempPair);
					}
					else 
					{
						// A right trigger is added as right-only only when the left collection
						// does not contain it by Contains equality, not by name.
						if (!leftTriggers.Contains(t))
						{
							ServerTriggerPair tempPair = new ServerTriggerPair(null, t);
							tempPair.SchemaParent = this;
							this.srvTriggerPairs.Add(tempPair);
						}
						else 
							continue;
					}
				}
			}
			// The collection is sorted once after all pairs are added.
			this.srvTriggerPairs.EndUpdate();
			this.srvTriggerPairs.Sort();
		}
		#endregion
		#region Assigning permissions to the all compared database objects
		/// <summary>
		/// Moves each permission pair under the pair of the object the permission is granted on,
		/// found by the granted object's owner and name. For example, a grant on table dbo.Orders
		/// is added to tablePairs.GetItem("dbo", "Orders").PermissionPairs. The pair also stays in
		/// permissionPairs.
		/// </summary>
		private void AssignPermissionsToPairs ()
		{

			if (this.permissionPairs == null)
				return;
			foreach (EntityPair ep in this.permissionPairs)
			{
				Permission p;
				// The left permission is used when present; right-only pairs fall back to
				// RightEntity. Either side carries the same granted object identity for the
				// lookup.
				if (ep.LeftEntity != null) 
					p = (Permission) ep.LeftEntity;
				else 
					p = (Permission) ep.RightEntity;
				// Object types without a case here fall through the switch, and their permission
				// pairs are attached to no object pair.
				switch (p.GrantedObject.SqlObjectType) 
				{
					case ObjectType.SqlTable:
						// Inside the switch, continue skips to the next permission pair. So a
						// missing collection or an unmatched object just leaves this permission
						// unattached, with no error.
						if (this.tablePairs == null)
							continue;
						TablePair matchingTablePairs;
						matchingTablePairs = this.tablePairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(matchingTablePairs == null)
							continue;
						matchingTablePairs.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlView:
						if (this.viewPairs == null)
							continue;
						ViewPair matchingViewPair;
						matchingViewPair = this.viewPairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(matchingViewPair == null)
							continue;
						matchingViewPair.PermissionPairs.Add(ep);
						break;
					
					case ObjectType.SqlProcedure:
						if (this.procedurePairs == null)
							continue;
						ProcedurePair matchingProcedurePair;
						matchingProcedurePair = this.procedurePairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(matchingProcedurePair == null)
							continue;
						matchingProcedurePair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlFunction:
						if (this.udfPairs == null)
							continue;
						FunctionPair matchingFunctionPair;
						matchingFunctionPair = this.udfPairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(matchingFunctionPair == null)
							continue;
						matchingFunctionPair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlAsymmetricKey:
						if (this.asymKeyPairs == null)
							continue;
						AsymmetricKeyPair matchingAsymKeyPair;
						matchingAsymKeyPair = this.asymKeyPairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(matchingAsymKeyPair == null)
							continue;
						matchingAsymKeyPair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlCertificate:
						if (this.certificatePairs == null)
							continue;
						CertificatePair matchingCertPair;
						matchingCertPair = this.certificatePairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(matchingCertPair == null)
							continue;
						matchingCertPair.PermissionPairs.Add(ep);
						break;
					
					case ObjectType.SqlAssembly:
						if (this.assemblyPairs == null)
							continue;
						ManagedAssemblyPair matchingAssemblyPair;
						matchingAssemblyPair = this.assemblyPairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(matchingAssemblyPair == null)
							continue;						
						matchingAssemblyPair.PermissionPairs.Add(ep);
						break;
					
					case ObjectType.SqlSchema:
						if (this.schemaPairs == null)
							continue;
						SchemaPair schemaPair;
						schemaPair = this.schemaPairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(schemaPair == null)
							continue;
						schemaPair.PermissionPairs.Add(ep);
						break;
					
					case ObjectType.SqlServiceContract:
						if (this.sbContractPairs == null)
							continue;
						ServiceContractPair contractPair;
						contractPair = this.sbContractPairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(contractPair == null)
							continue;						
						contractPair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlServiceInstance:
						if (this.sbServicePairs == null)
							continue;
						ServiceInstancePair servicePair;
						servicePair = this.sbServicePairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(servicePair == null)
							continue;						
						servicePair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlServiceMessageType:
						if (this.sbMessageTypePairs == null)
							continue;
						ServiceMessagePair messagePair;
						messagePair = this.sbMessageTypePairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(messagePair == null)
							continue;	
						messagePair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlServiceQueue:
						if (this.sbQueuePairs == null)
							continue;
						ServiceQueuePair queuePair;
						queuePair = this.sbQueuePairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(queuePair == null)
							continue;	
						queuePair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlServiceRoute:
						if (this.sbRoutePairs == null)
							continue;
						ServiceRoutePair routePair;
						routePair = this.sbRoutePairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(routePair == null)
							continue;	
						routePair.PermissionPairs.Add(ep);
						break;
					
					case ObjectType.SqlXmlSchemaCollection:
						if (this.xmlSchemaPairs == null)
							continue;
						SqlXmlSchemaPair xmlSchemaPair;
						xmlSchemaPair = this.xmlSchemaPairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(xmlSchemaPair == null)
							continue;						
						xmlSchemaPair.PermissionPairs.Add(ep);
						break;
						
					
					case ObjectType.SqlSymmetricKey:
						if (this.symKeyPairs == null)
							continue;
						SymmetricKeyPair symKeyPair;
						symKeyPair = this.symKeyPairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(symKeyPair == null)
							continue;						
						symKeyPair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlSynonym:
						if (this.synonymPairs == null)
							continue;
						SynonymPair synonymPair;
						synonymPair = this.synonymPairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(synonymPair == null)
							continue;						
						synonymPair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlAggregate:
						if (this.aggregatePairs == null)
							continue;
						AggregatePair aggregatePair;
						aggregatePair = this.aggregatePairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(aggregatePair == null)
							continue;						
						aggregatePair.PermissionPairs.Add(ep);
						break;

					case ObjectType.SqlType:
						if (this.typePairs == null)
							continue;
						TypePair typePair;
						typePair = this.typePairs.GetItem(p.GrantedObject.Owner, p.GrantedObject.Name);
						if(typePair == null)
							continue;						
						typePair.PermissionPairs.Add(ep);
						break;
				}
			}
		}
		#endregion
		#region Method Schema Compare (private)
		/// <summary>
		/// Each Compare method below follows the same steps. It returns on a null or empty
		/// collection, then acts only when its category bit is set in schemaObjects. It raises a
		/// category event if the Event option bit is set in schemaOptions, and finally compares
		/// each pair in turn.
		/// </summary>
		private void CompareTables()
		{
			try
			{
				if (this.tablePairs == null)
					return;
				if (this.tablePairs.Count == 0)
					return;
				// If the SqlTable bit is cleared in schemaObjects, table pairs still exist but are
				// never compared.
				if ((this.schemaObjects & (long) ObjectType.SqlTable) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareCategory", "tables");
					foreach (TablePair tp in this.tablePairs)
					{
						// Tables are compared with both the compareSql2005OrHigher and
						// compareSql2008 flags, so the comparison can depend on the server
						// version.
						mibeDexCompareObject.Compare(tp, this.schemaObjects, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008);
					}
				}
			}
			catch(SchemaDataException e)
			{
				// A SchemaDataException from a nested compare is rethrown unchanged, so it is not
				// wrapped a second time.
				throw e;
			}
			catch(Exception se)
			{
				// Any other exception is wrapped with the errSCCompareTable resource id and kept
				// as the inner exception.
				SchemaDataException e = new SchemaDataException("errSCCompareTable", se);
				throw e;
			}
		}
		private void CompareViews()
		{
			try
			{
				if (this.viewPairs == null)
					return;
				if (this.viewPairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlView) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareCategory", "views");
					foreach (ViewPair tp in this.viewPairs)
					{
						mibeDexCompareObject.Compare(tp, this.schemaObjects, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCCompareView", se);
				throw e;
			}
		}
		private void CompareDefaults()
		{
			try
			{
				if (this.defaultPairs == null)
					return;
				if (this.defaultPairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlUserDefinedDefault) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareCategory", "defaults");
					foreach (DefaultPair tp in this.defaultPairs)
					{
						// Defaults are compared with the overload that takes no version flags.
						mibeDexCompareObject.Compare(tp, this.schemaObjects, this.schemaOptions);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCCompareDefault", se);
				throw e;
			}
		}
		private void CompareRules()
		{
			try
			{
				if (this.rulePairs == null)
					return;
				if (this.rulePairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlUserDefinedRule) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareCategory", "rules");
					foreach (RulePair tp in this.rulePairs)
					{
						// Rules use the same overload as defaults, without version flags.
						mibeDexCompareObject.Compare(tp, this.schemaObjects, this.schemaOptions);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCCompareRule", se);
				throw e;
			}
		}
		private void CompareUDDT()
		{
			try
			{
				if (this.uddtPairs == null)
					return;
				if (this.uddtPairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlUserDefinedDataType) != 0)
				{
					// The event label for this category is the phrase "user defined data types".
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareCategory", "user defined data types");
					
					foreach (DataTypePair tp in this.uddtPairs)
					{
						mibeDexCompareObject.Compare(tp, this.schemaObjects, this.schemaOptions);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				// This category reports failures under the resource id errSCCompareObject rather
				// than one specific to data types.
				SchemaDataException e = new SchemaDataException("errSCCompareObject", se);
				throw e;
			}
		}

		private void CompareSP()
		{
			try
			{
				if (this.procedurePairs == null)
					return;
				if (this.procedurePairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlProcedure) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareCategory", "stored procedures");
					foreach (ProcedurePair sp in this.procedurePairs)
					{
						// Procedures are the only category here that also passes this
						// SchemaCompare instance to the compare call.
						mibeDexCompareObject.Compare(sp, this.schemaObjects, this.schemaOptions, this, this.compareSql2005OrHigher, this.compareSql2008);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCCompareSP", se);
				throw e;
			}
		}		
		private void CompareUDF()
		{
			try
			{
				if (this.udfPairs == null)
					return;
				if (this.udfPairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlFunction) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareCategory", "user defined functions");
					foreach (FunctionPair up in this.udfPairs)
					{
						mibeDexCompareObject.Compare(up, this.schemaObjects, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCCompareUDF", se);
				throw e;
			}
		}
		
		private void CompareRoles()
		{
			try
			{
				if (this.rolePairs == null)
					return;
				if (this.rolePairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlRole) != 0)
				{
					// Roles raise an event under the single id SchemaCompareRole instead of the
					// category event with a label.
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareRole");
					foreach (RolePair rp in this.rolePairs)
					{
						// Role comparison receives only the compareSql2005OrHigher flag, not
						// compareSql2008.
						mibeDexCompareObject.Compare(rp, this.schemaObjects, this.schemaOptions, this.compareSql2005OrHigher);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCCompareRole", se);
				throw e;
			}
		}
		private void CompareUsers()
		{
			try
			{
				if (this.userPairs == null)
					return;
				if (this.userPairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlUser) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareUser");
					foreach (UserPair up in this.userPairs)
					{
						// Users, like roles, pass only the compareSql2005OrHigher flag.
						mibeDexCompareObject.Compare(up, this.schemaObjects, this.schemaOptions, this.compareSql2005OrHigher);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCCompareUser", se);
				throw e;
			}
		}
		private void ComparePermissions()
		{
			try
			{
				if (this.permissionPairs == null)
					return;
				if (this.permissionPairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlPermission) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaComparePermission");
					// This compares every pair in the top-level permissionPairs. The same pairs
					// may also sit in object pairs' PermissionPairs after AssignPermissionsToPairs
					// has run.
					foreach (EntityPair pp in this.permissionPairs)
					{
						mibeDexCompareObject.Compare(pp, this.schemaObjects, this.schemaOptions);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCComparePermission", se);
				throw e;
			}
		}
		private void CompareExtendedProperties()
		{
			try
			{
				if (this.extPropPairs == null)
					return;
				if (this.extPropPairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlExtendedPropCollection) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareCategory", "extended properties");
					foreach (EntityPair ep in this.extPropPairs)
					{
						// Extended properties go through BaseObjectCompare, which is given the
						// pair along with its left and right entities separately.
						mibeDexCompareObject.BaseObjectCompare(ep, ep.LeftEntity, ep.RightEntity, this.schemaObjects, this.schemaOptions);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCCompareExtProp", se);
				throw e;
			}
		}
		private void CompareCatalogs()
		{
			try
			{
				if (this.ftCatalogPairs == null)
					return;
				if (this.ftCatalogPairs.Count == 0)
					return;
				if ((this.schemaObjects & (long) ObjectType.SqlFullTextCatalog) != 0)
				{
					if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
						this.OnObjectEvent("SchemaCompareFTCatalog");
					foreach (CatalogPair c in this.ftCatalogPairs)
					{
						// Full-text catalogs receive both version flags, like tables and views.
						mibeDexCompareObject.Compare(c, this.schemaObjects, this.schemaOptions, this.compareSql2005OrHigher, this.compareSql2008);
					}
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception se)
			{
				SchemaDataException e = new SchemaDataException("errSCCompareFTCat", se);
				throw e;
			}
		}
		#region Overloaded Sb pairs collection compare methods

		/// <summary>
		/// Compares schema objects in a schema pair collection.
		/// </summary>
		/// <param name="entityPairs">A schema pair collection, which is used to store schemas.</param>
		/// <exception cref="SchemaDataException">Thrown when the method failed to compare the objects.</exception>
		private void CompareEntity(SchemaPairCollection entityPairs)
		{
			// Holding the resource id in a local keeps the catch block identical across the
			// overloads below.
			string categoryResourceId = "errSCCompareSchema";
			try
			{
				if (entityPairs == null)
					return;
				if (entityPairs.Count == 0)
					return;
				// Unlike the earlier Compare methods, this overload checks no schemaObjects
				// category bit, so schema pairs are compared whenever the collection is non-empty.
				if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
					this.OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.SqlSchema));
				
				foreach (SchemaPair p in entityPairs)
				{
					mibeDexCompareObject.Compare(p, this.schemaObjects, this.schemaOptions);
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception e)
			{
				SchemaDataException extE = new SchemaDataException(categoryResourceId, e);
				throw extE;
			}
		}

		/// <summary>
		/// Compares the message type pairs in a message type pair collection.
		/// </summary>
		/// <param name="entityPairs">A message type pair collection, which is used to store all message types.</param>
		/// <exception cref="SchemaDataException">Thrown when the method failed to compare the objects.</exception>
		private void CompareEntity(ServiceMessagePairCollection entityPairs)
		{
			string categoryResourceId = "errSCCompareMessageType";
			try
			{
				if (entityPairs == null)
					return;
				if (entityPairs.Count == 0)
					return;
				// The event label is looked up for SqlServiceMessageType. As with schemas, no
				// schemaObjects bit gates the comparison.
				if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
					this.OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.SqlServiceMessageType));
				foreach (ServiceMessagePair p in entityPairs)
				{
					mibeDexCompareObject.Compare(p, this.schemaObjects, this.schemaOptions);
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception e)
			{
				SchemaDataException extE = new SchemaDataException(categoryResourceId, e);
				throw extE;
			}
		}
		/// <summary>
		/// Compares the service contract pairs in a service contract pair collection.
		/// </summary>
		/// <param name="entityPairs">A service contract pair collection, which is used to store all service contracts.</param>
		/// <exception cref="SchemaDataException">Thrown when the method failed to compare the objects.</exception>
		private void CompareEntity(ServiceContractPairCollection entityPairs)
		{
			string categoryResourceId = "errSCCompareContract";
			try
			{
				if (entityPairs == null)
					return;
				if (entityPairs.Count == 0)
					return;
				// No schemaObjects check applies here either, so every contract pair is compared
				// whenever the collection has items.
				if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
					this.OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.SqlServiceContract));
				foreach (ServiceContractPair p in entityPairs)
				{
					mibeDexCompareObject.Compare(p, this.schemaObjects, this.schemaOptions);
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception e)
			{
				SchemaDataException extE = new SchemaDataException(categoryResourceId, e);
				throw extE;
			}
		}
 
		/// <summary>
		/// Compares the service queue pairs in a service queue pair collection.
		/// </summary>
		/// <param name="entityPairs">A service queue pair collection, which is used to store all service queues.</param>
		/// <exception cref="SchemaDataException">Thrown when the method failed to compare the objects.</exception>
		private void CompareEntity(ServiceQueuePairCollection entityPairs)
		{
			string categoryResourceId = "errSCCompareQueue";
			try
			{
				if (entityPairs == null)
					return;
				if (entityPairs.Count == 0)
					return;
				// The queue category label is computed from ObjectType.SqlServiceQueue before the
				// loop starts.
				if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
					this.OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.SqlServiceQueue));
				foreach (ServiceQueuePair p in entityPairs)
				{
					mibeDexCompareObject.Compare(p, this.schemaObjects, this.schemaOptions);
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception e)
			{
				SchemaDataException extE = new SchemaDataException(categoryResourceId, e);
				throw extE;
			}
		}

		/// <summary>
		/// Compares the service route pairs in a service route pair collection.
		/// </summary>
		/// <param name="entityPairs">A service route pair collection, which is used to store all service routes.</param>
		/// <exception cref="SchemaDataException">Thrown when the method failed to compare the objects.</exception>
		private void CompareEntity(ServiceRoutePairCollection entityPairs)
		{
			string categoryResourceId = "errSCCompareRoute";
			try
			{
				if (entityPairs == null)
					return;
				if (entityPairs.Count == 0)
					return;
				// The route category label is computed from ObjectType.SqlServiceRoute, the same
				// way as for the other overloads.
				if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
					this.OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.SqlServiceRoute));
				foreach (ServiceRoutePair p in entityPairs)
				{
					mibeDexCompareObject.Compare(p, this.schemaObjects, this.schemaOptions);
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception e)
			{
				SchemaDataException extE = new SchemaDataException(categoryResourceId, e);
				throw extE;
			}
		}

		/// <summary>
		/// Compares the service instance pairs in a service instance pair collection.
		/// </summary>
		/// <param name="entityPairs">A service instance pair collection, which is used to store all service instances.</param>
		/// <exception cref="SchemaDataException">Thrown when the method failed to compare the objects.</exception>
		private void CompareEntity(ServiceInstancePairCollection entityPairs)
		{
			string categoryResourceId = "errSCCompareService";
			try
			{
				if (entityPairs == null)
					return;
				if (entityPairs.Count == 0)
					return;
				if ((this.schemaOptions & (long) CompareOptions.Event) != 0)
					this.OnObjectEvent("SchemaCompareCategory", mibeDexObjectConst.GetxSQLCollectionCode(ObjectType.SqlServiceInstance));
				foreach (ServiceInstancePair p in entityPairs)
				{
					// Each service instance pair is compared with only schemaObjects and
					// schemaOptions, with no version flags.
					mibeDexCompareObject.Compare(p, this.schemaObjects, this.schemaOptions);
				}
			}
			catch(SchemaDataException e)
			{
				throw e;
			}
			catch(Exception e)
			{
				// A failure here is reported under the resource id errSCCompareService, and the
				// original exception is kept as the inner exception.
				SchemaDataException extE = new SchemaDataException(categoryResourceId, e);
				throw extE;
			}
		}

		#endregion
		#endregion

	}
}
