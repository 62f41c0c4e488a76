/*
 * Marks dependent schema objects for resynchronization and turns per-object sync results into
 * wrapped drop and add scripts for each side. The Analyze methods walk the pair collections shared
 * by the class. When a pair's SyncAction1 or SyncAction2 has the tested bits, they OR flags into
 * matching dependent pairs and record those pairs in the owner's LeftDependables or
 * RightDependables. UpdateDependables later flattens those links recursively into xDependables for
 * direction 1 or yDependables otherwise. The SyncTemplateWithSingleResult overloads run a sync
 * routine per pair, and AddToSyncCollection takes one ready result; both wrap scripts with batch
 * delimiters and transaction text from a mibeDexSyncSetting and append them to the shared x_ and
 * y_ script and warning lists.
 */
using System;
using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using mibeDex.Licensing;
using SqlObjectType = mibeDex.telneLio.ObjectType;

namespace mibeDex
{
	namespace SchemaCompare
	{
		/// <summary>
		/// Schems data comparator class.
		/// </summary>
		public partial class SchemaCompare
		{
			#region Methods

			#region AnalyzeObject() method

			/// <summary>
			/// Links each assembly pair to the user types, aggregates and table or view triggers
			/// built from it. It compares their AssemblyName with the assembly's Name per side
			/// using mibeDexFormat.StrCmpCultureIns, where 0 counts as a match. Each match gets
			/// flags ORed into its SyncAction for that side and is appended to the assembly's
			/// LeftDependables or RightDependables, which UpdateDependableClass later follows.
			/// </summary>
			private void AnalyzeAssembly()
			{
				if (assemblyPairs == null) return;
				if (assemblyPairs.Count == 0) return;
				// The same option bit gates the call in AnalyzeObject; this check keeps the method
				// inert without it, whoever calls it.
				if ((schemaOptions & 0x1000000000L) == 0) return;

				foreach (ManagedAssemblyPair assemblyPair in assemblyPairs)
				{
					// An assembly is processed only when one side has both bit 8 and bit 0x100000
					// set. The inner tests check bit 8 alone per side, so once either side passes
					// here, the other side is also handled if it has bit 8.
					if (((assemblyPair.SyncAction1 & 8) != 0 &&
						(assemblyPair.SyncAction1 & 0x100000) != 0) ||
						((assemblyPair.SyncAction2 & 8) != 0 &&
						(assemblyPair.SyncAction2 & 0x100000) != 0))
					{
						// Check all dependencies (UDTs, UDFs, SPs, etc)
						if (typePairs != null)
						{
							foreach (TypePair typePair in typePairs)
							{
								// Left entities are compared only with the left assembly and right
								// ones only with the right, so a dependency present on just one
								// side is flagged only for that side.
								if ((assemblyPair.SyncAction1 & 8) != 0 &&
									typePair.LeftEntity != null &&
									mibeDexFormat.StrCmpCultureIns(typePair.LeftEntity.AssemblyName, assemblyPair.LeftEntity.Name) == 0)
								{
									// If I add the assembly I need to update the UDX
									typePair.SyncAction1 = typePair.SyncAction1 | 96;
									// ORing 96 (32 | 64) keeps the pair's existing bits, so a pair
									// already flagged by another pass changes only in these two
									// bits.
									assemblyPair.LeftDependables.Add(typePair);
								}
								if ((assemblyPair.SyncAction2 & 8) != 0 &&
									typePair.RightEntity != null &&
									mibeDexFormat.StrCmpCultureIns(typePair.RightEntity.AssemblyName, assemblyPair.RightEntity.Name) == 0)
								{
									// If I add the assembly I need to update the UDX
									typePair.SyncAction2 = typePair.SyncAction2 | 96;
									assemblyPair.RightDependables.Add(typePair);
								}
							}
						}
						if (aggregatePairs != null)
						{
							foreach (AggregatePair aggregatePair in aggregatePairs)
							{
								if ((assemblyPair.SyncAction1 & 8) != 0 &&
									aggregatePair.LeftEntity != null &&
									mibeDexFormat.StrCmpCultureIns(aggregatePair.LeftEntity.AssemblyName, assemblyPair.LeftEntity.Name) == 0)
								{
									// If I add the assembly I need to update the UDX
									aggregatePair.SyncAction1 = aggregatePair.SyncAction1 | 96;
									assemblyPair.LeftDependables.Add(aggregatePair);
								}
								if ((assemblyPair.SyncAction2 & 8) != 0 &&
									aggregatePair.RightEntity != null &&
									mibeDexFormat.StrCmpCultureIns(aggregatePair.RightEntity.AssemblyName, assemblyPair.RightEntity.Name) == 0)
								{
									// If I add the assembly I need to update the UDX
									aggregatePair.SyncAction2 = aggregatePair.SyncAction2 | 96;
									assemblyPair.RightDependables.Add(aggregatePair);
								}
							}
						}
						if (TablePairs != null)
						{
							// Only the triggers nested in each table's TriggerPairs are examined;
							// the table pairs themselves are not flagged here.
							foreach (TablePair tablePair in tablePairs)
							{
								if (tablePair.TriggerPairs != null)
								{
									// Trigger pairs are typed as EntityPair, so the entity is cast
									// to Trigger to read its AssemblyName. Triggers receive 0xC00
									// (0x800 | 0x400) rather than the 96 used for types and
									// aggregates.
									foreach (EntityPair triggerPair in tablePair.TriggerPairs)
									{
										if ((assemblyPair.SyncAction1 & 8) != 0 &&
											triggerPair.LeftEntity != null &&
											mibeDexFormat.StrCmpCultureIns(((Trigger) triggerPair.LeftEntity).AssemblyName, assemblyPair.LeftEntity.Name) == 0)
										{
											// If I add the assembly I need to update the trigger
											triggerPair.SyncAction1 = triggerPair.SyncAction1 | 0xC00;
											assemblyPair.LeftDependables.Add(triggerPair);
										}
										if ((assemblyPair.SyncAction2 & 8) != 0 &&
											triggerPair.RightEntity != null &&
											mibeDexFormat.StrCmpCultureIns(((Trigger) triggerPair.RightEntity).AssemblyName, assemblyPair.RightEntity.Name) == 0)
										{
											// If I add the assembly I need to update the trigger
											triggerPair.SyncAction2 = triggerPair.SyncAction2 | 0xC00;
											assemblyPair.RightDependables.Add(triggerPair);
										}
									}
								}
							}
						}
						if (ViewPairs != null)
						{
							// View triggers go through the same per-side test and get the same
							// 0xC00 flags as the table triggers above.
							foreach (ViewPair viewPair in viewPairs)
							{
								if (viewPair.TriggerPairs != null)
								{
									foreach (EntityPair triggerPair in viewPair.TriggerPairs)
									{
										if ((assemblyPair.SyncAction1 & 8) != 0 &&
											triggerPair.LeftEntity != null &&
											mibeDexFormat.StrCmpCultureIns(((Trigger) triggerPair.LeftEntity).AssemblyName, assemblyPair.LeftEntity.Name) == 0)
										{
											// If I add the assembly I need to update the trigger
											triggerPair.SyncAction1 = triggerPair.SyncAction1 | 0xC00;
											assemblyPair.LeftDependables.Add(triggerPair);
										}
										if ((assemblyPair.SyncAction2 & 8) != 0 &&
											triggerPair.RightEntity != null &&
											mibeDexFormat.StrCmpCultureIns(((Trigger) triggerPair.RightEntity).AssemblyName, assemblyPair.RightEntity.Name) == 0)
										{
											// If I add the assembly I need to update the trigger
											triggerPair.SyncAction2 = triggerPair.SyncAction2 | 0xC00;
											assemblyPair.RightDependables.Add(triggerPair);
										}
									}
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Cascades a flagged XML schema collection through three levels: message types that
			/// validate against it, contracts whose ContractMessageMappings contain such a message,
			/// and services whose Contracts contain such a contract. Each hit has bit 8 cleared and
			/// 96 ORed into its SyncAction for that side. Every hit is added to the schema pair's
			/// own dependables, not to the intermediate pair's, so the schema's list alone reaches
			/// all three levels.
			/// </summary>
			private void AnalyzeXmlSchemaCollection()
			{
				if (xmlSchemaPairs == null) return;
				
				foreach (SqlXmlSchemaPair xmlSchemaPair in xmlSchemaPairs)
				{
					// Either side having bit 8 enters the loop; each side is then checked
					// separately below.
					if ((xmlSchemaPair.SyncAction1 & 8) != 0 ||
						(xmlSchemaPair.SyncAction2 & 8) != 0)
					{
						// Message types are the entry point of the chain; without them no contract
						// or service is reached.
						if (sbMessageTypePairs != null)
						{
							foreach (ServiceMessagePair messagePair in sbMessageTypePairs)
							{
								if ((xmlSchemaPair.SyncAction1 & 8) != 0 &&
									messagePair.LeftEntity != null &&
									mibeDexFormat.StrCmpCultureIns(messagePair.LeftEntity.ValidationXmlSchemaName, xmlSchemaPair.LeftEntity.Name) == 0)
								{
									// Example: a message with SyncAction1 = 8 becomes 8 & ~8 = 0,
									// then 0 | 96 = 96; one with 12 becomes 4, then 100.
									messagePair.SyncAction1 = messagePair.SyncAction1 & ~8;
									messagePair.SyncAction1 = messagePair.SyncAction1 | 96;
									xmlSchemaPair.LeftDependables.Add(messagePair);
									// Contracts are searched only inside a message match, keyed by
									// the message's Owner and Name, so only contracts that use a
									// matched message are touched.
									if (sbContractPairs != null)
									{
										foreach (ServiceContractPair contractPair in sbContractPairs)
										{
											if (contractPair.LeftEntity != null &&
												contractPair.LeftEntity.ContractMessageMappings != null &&
												contractPair.LeftEntity.ContractMessageMappings.Contains(messagePair.LeftEntity.Owner, messagePair.LeftEntity.Name))
											{
												contractPair.SyncAction1 = contractPair.SyncAction1 & ~8;
												contractPair.SyncAction1 = contractPair.SyncAction1 | 96;
												xmlSchemaPair.LeftDependables.Add(contractPair);
												if (sbServicePairs != null)
												{
													// Services are matched on the contract's Owner and
													// Name inside the contract match, which completes
													// the left-side chain.
													foreach (ServiceInstancePair servicePair in sbServicePairs)
													{
														if (servicePair.LeftEntity != null &&
															servicePair.LeftEntity.Contracts != null &&
															servicePair.LeftEntity.Contracts.Contains(contractPair.LeftEntity.Owner, contractPair.LeftEntity.Name))
														{
															servicePair.SyncAction1 = servicePair.SyncAction1 & ~8;
															servicePair.SyncAction1 = servicePair.SyncAction1 | 96;
															xmlSchemaPair.LeftDependables.Add(servicePair);
														}
													}
												}
											}
										}
									}
								}
								// Mirror of the left branch using RightEntity, SyncAction2 and
								// RightDependables; the two sides never mix.
								if ((xmlSchemaPair.SyncAction2 & 8) != 0 &&
									messagePair.RightEntity != null && 
									mibeDexFormat.StrCmpCultureIns(messagePair.RightEntity.ValidationXmlSchemaName, xmlSchemaPair.RightEntity.Name) == 0)
								{
									messagePair.SyncAction2 = messagePair.SyncAction2 & ~8;
									messagePair.SyncAction2 = messagePair.SyncAction2 | 96;
									xmlSchemaPair.RightDependables.Add(messagePair);
									if (sbContractPairs != null)
									{
										foreach (ServiceContractPair contractPair in sbContractPairs)
										{
											if (contractPair.RightEntity != null &&
												contractPair.RightEntity.ContractMessageMappings != null &&
												contractPair.RightEntity.ContractMessageMappings.Contains(messagePair.RightEntity.Owner, messagePair.RightEntity.Name))
											{
												contractPair.SyncAction2 = contractPair.SyncAction2 & ~8;
												contractPair.SyncAction2 = contractPair.SyncAction2 | 96;
												xmlSchemaPair.RightDependables.Add(contractPair);
												if (sbServicePairs != null)
												{
													foreach (ServiceInstancePair servicePair in sbServicePairs)
													{
														if (servicePair.RightEntity != null &&
															servicePair.RightEntity.Contracts != null &&
															servicePair.RightEntity.Contracts.Contains(contractPair.RightEntity.Owner, contractPair.RightEntity.Name))
														{
															servicePair.SyncAction2 = servicePair.SyncAction2 & ~8;
															servicePair.SyncAction2 = servicePair.SyncAction2 | 96;
															xmlSchemaPair.RightDependables.Add(servicePair);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Flags partition schemes built on a changed partition function. When a side of the
			/// function pair has bit 8, each scheme on that side whose PartitionFunction matches
			/// the function's Name gets 96 ORed in and joins the function's dependables for that
			/// side. Nothing happens unless both the function and scheme collections are non-empty.
			/// </summary>
			private void AnalyzePartitionFunctions()
			{
				if (partFunctionPairs == null) return;
				if (partFunctionPairs.Count == 0) return;
				if (partSchemePairs == null) return;
				if (partSchemePairs.Count == 0) return;

				foreach (PartitionFunctionPair pfPair in partFunctionPairs)
				{
					// Determine what has to be checked to see if dependencies must be added
					if ((pfPair.SyncAction1 & 8) != 0 || 
						(pfPair.SyncAction2 & 8) != 0)
					{
						// Checked for dependencies in partition schemes
						foreach (PartitionSchemePair psPair in partSchemePairs)
						{
							if ((pfPair.SyncAction1 & 8) != 0 &&
								psPair.LeftEntity != null &&
								mibeDexFormat.StrCmpCultureIns(psPair.LeftEntity.PartitionFunction, pfPair.LeftEntity.Name) == 0)
							{
								psPair.SyncAction1 = psPair.SyncAction1 | 96;
								pfPair.LeftDependables.Add(psPair);
							}
							if ((pfPair.SyncAction2 & 8) != 0 &&
								psPair.RightEntity != null &&
								mibeDexFormat.StrCmpCultureIns(psPair.RightEntity.PartitionFunction, pfPair.RightEntity.Name) == 0)
							{
								psPair.SyncAction2 = psPair.SyncAction2 | 96;
								pfPair.RightDependables.Add(psPair);
							}
						}
					}
				}
			}

			/// <summary>
			/// Flags tables that use a changed partition scheme by matching the table's
			/// PartitionScheme to the scheme's Name per side.
			/// </summary>
			private void AnalyzePartitionSchemes()
			{
				// 72 is 8 | 64, so either bit triggers the check. Example: a scheme marked 96 by
				// AnalyzePartitionFunctions gives 96 & 72 = 64, non-zero, so its tables are
				// flagged too; a scheme with only 32 gives 0 and is skipped.
				const int anyChange = 72;

				if (partSchemePairs == null) return;
				if (partSchemePairs.Count == 0) return;
				if (tablePairs == null) return;
				if (tablePairs.Count == 0) return;

				foreach (PartitionSchemePair psPair in partSchemePairs)
				{
					// Determine what has to be checked to see if dependencies must be added
					if ((psPair.SyncAction1 & anyChange) != 0 || 
						(psPair.SyncAction2 & anyChange) != 0)
					{
						// Checked for dependencies in tables
						foreach (TablePair tablePair in tablePairs)
						{
							if ((psPair.SyncAction1 & anyChange) != 0 &&
								tablePair.LeftEntity != null &&
								mibeDexFormat.StrCmpCultureIns(tablePair.LeftEntity.PartitionScheme, psPair.LeftEntity.Name) == 0)
							{
								// 0x30000 is 0x10000 | 0x20000, ORed into the table's action for
								// that side only.
								tablePair.SyncAction1 = tablePair.SyncAction1 | 0x30000;
								psPair.LeftDependables.Add(tablePair);
							}
							if ((psPair.SyncAction2 & anyChange) != 0 &&
								tablePair.RightEntity != null &&
								mibeDexFormat.StrCmpCultureIns(tablePair.RightEntity.PartitionScheme, psPair.RightEntity.Name) == 0)
							{
								tablePair.SyncAction2 = tablePair.SyncAction2 | 0x30000;
								psPair.RightDependables.Add(tablePair);
							}
						}
					}
				}
			}

			/// <summary>
			/// Marks services that carry a contract whose SyncAction1 has bit 8. Only the left flag
			/// and the left service's Contracts are tested, yet a matching service gets 32 | 64 on
			/// both SyncAction1 and SyncAction2 and is added to both dependables lists of the
			/// contract.
			/// </summary>
			private void AnalyzeContract()
			{
				if (sbContractPairs == null) return;
				if (sbContractPairs.Count == 0) return;
				if (sbServicePairs == null) return;
				if (sbServicePairs.Count == 0) return;
				
				foreach (ServiceContractPair contractPair in sbContractPairs)
				{
					if ((contractPair.SyncAction1 & 8) != 0)
					{
						foreach (ServiceInstancePair servicePair in sbServicePairs)
						{
							// A service needs entities on both sides to qualify, since both of its
							// SyncActions are set below; services present on one side only are
							// skipped.
							if (servicePair.LeftEntity != null && 
								servicePair.RightEntity != null &&
								servicePair.LeftEntity.Contracts != null && 
								servicePair.LeftEntity.Contracts.Contains(contractPair.LeftEntity))
							{
								servicePair.SyncAction1 = servicePair.SyncAction1 | 32 | 64;
								servicePair.SyncAction2 = servicePair.SyncAction2 | 32 | 64;
								contractPair.LeftDependables.Add(servicePair);
								contractPair.RightDependables.Add(servicePair);
							}
						}
					}
				}
			}

			/// <summary>
			/// Runs the analysis passes in a fixed order. The order of the last two matters:
			/// AnalyzeXmlSchemaCollection clears bit 8 on the contracts it reaches. AnalyzeContract
			/// tests that bit, so it no longer treats those contracts as flagged.
			/// </summary>
			private void AnalyzeObject()
			{
				// When option bit 0x10000000 is set, an object event is raised before any analysis
				// starts.
				if ((schemaOptions & 0x10000000L) != 0)
					OnObjectEvent("SchemaCompareFlagObjects1");

				// Assembly analysis runs only under option bit 0x1000000000, the same bit
				// AnalyzeAssembly checks itself.
				if ((schemaOptions & 0x1000000000L) != 0)
					AnalyzeAssembly();

				AnalyzeUDDT();
				AnalyzeUDT();
				AnalyzeUDF();
				AnalyzeTable();
				AnalyzeView();
				AnalyzeProcedure();
				AnalyzeRole();
				AnalyzeDefault();
				AnalyzeRule();
				AnalyzeTableDependantObject();
				AnalyzeForeingKeys();

				// XML Schema Collections must be analyzed 
				// before messages, contracts and services
				AnalyzeXmlSchemaCollection();
				AnalyzeContract();
			}
			#endregion

			#region SyncTemplate() method
			/// <summary>
			/// Copies a pair's dependables for one side into the target collection and recurses
			/// into each dependable that has its own dependables on that side, which flattens
			/// chains. Direction 1 is left; any other value is right. Example: a partition function
			/// whose LeftDependables hold scheme S, whose LeftDependables hold table T, yields S
			/// then T. Termination relies on every chain ending in a pair with no dependables on
			/// that side.
			/// </summary>
			private void UpdateDependableClass(Dependables dependables, EntityPairBase pair, int direction)
			{
				Dependables pairDependables = direction == 1 ? pair.LeftDependables : pair.RightDependables;
				// With a direction other than 1 or 2, neither empty test below matches, so every
				// dependable is recursed into, reading its right-side list.
				foreach (EntityPairBase p in pairDependables.Pairs)
				{
					dependables.Add(p);
					// The opposing pair has dependencies and has to be updated
					if (direction == 1 && p.LeftDependables.Pairs.Count == 0)
					{
						// There are no other dependables to check
					}
					else if (direction == 2 && p.RightDependables.Pairs.Count == 0)
					{
						// There are no other dependables to check
					}
					else
					{
						// If it's a parent object, such as table and it has constraints as children
						// any constraint Drop/Add/Alter also affects the table and also its dependables

						// Reprocess the dependables of the p because actually it has been added to the dependables list
						UpdateDependableClass(dependables, p, direction);
					}
				}
			}

			/// <summary>
			/// Walks the table, view, procedure, function, user data type, default, rule, user,
			/// role and catalog pair lists. It flattens dependables only for pairs with
			/// IncludeInSynchronization set. Each of these collections must be non-null here, since
			/// they are iterated without checks.
			/// </summary>
			private void UpdateDependables_2000(Dependables dependables, int direction)
			{
				// Build the dependable collection for: Tables, Views, Procedures, Functions, ...etc.
				// Because objects may be dependant of any of them and may involve chain relationsips
				foreach (TablePair pair in tablePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (ViewPair pair in viewPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (ProcedurePair pair in procedurePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (FunctionPair pair in udfPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (DataTypePair pair in uddtPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (DefaultPair pair in defaultPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (RulePair pair in rulePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (UserPair pair in userPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (RolePair pair in rolePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (CatalogPair pair in ftCatalogPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
			}

			/// <summary>
			/// Does the same for schemas, message types, contracts, routes, queues, services,
			/// bindings, assemblies, aggregates, types, partition functions and schemes,
			/// certificates, keys, synonyms, XML schema collections, and database and server
			/// triggers. Each collection again must be non-null.
			/// </summary>
			private void UpdateDependables_2005(Dependables dependables, int direction)
			{
				// Build the dependable collection for: Tables, Views, Procedures, Functions, ...etc.
				// Because objects may be dependant of any of them and may involve chain relationsips
				foreach (SchemaPair pair in schemaPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (ServiceMessagePair pair in sbMessageTypePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (ServiceContractPair pair in sbContractPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (ServiceRoutePair pair in sbRoutePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (ServiceQueuePair pair in sbQueuePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (ServiceInstancePair pair in sbServicePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (RemoteServiceBindingPair pair in sbBindingPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (ManagedAssemblyPair pair in assemblyPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (AggregatePair pair in aggregatePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (TypePair pair in typePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (PartitionFunctionPair pair in partFunctionPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (PartitionSchemePair pair in partSchemePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (CertificatePair pair in certificatePairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (AsymmetricKeyPair pair in asymKeyPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (SymmetricKeyPair pair in symKeyPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (SynonymPair pair in synonymPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (SqlXmlSchemaPair pair in xmlSchemaPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (DatabaseTriggerPair pair in dbTriggerPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
				foreach (ServerTriggerPair pair in srvTriggerPairs)
					if (pair.IncludeInSynchronization)
						UpdateDependableClass(dependables, pair, direction);
			}

			/// <summary>
			/// Rebuilds the flattened dependables for one side from scratch: direction 1 replaces
			/// xDependables and any other value replaces yDependables, discarding an earlier result
			/// for that side. The first group of lists is walked before the second, which is the
			/// order in which pairs are added.
			/// </summary>
			private void UpdateDependables(int direction)
			{
				if (direction == 1)
				{
					xDependables = new Dependables();

					UpdateDependables_2000(xDependables, direction);
					UpdateDependables_2005(xDependables, direction);
				}
				else
				{
					yDependables = new Dependables();

					UpdateDependables_2000(yDependables, direction);
					UpdateDependables_2005(yDependables, direction);
				}
			}
		
			// "syncMethod" delegate for sp_executesql like functions
			private void SyncTemplateWithSingleResult(EntityPairBase parentPair, EntityPair entityPair,
				ObjectType objType, SyncEntityDelegate syncMethod,
				string excepId)
			{
				// A single pair is wrapped in a one-element collection so it follows exactly the
				// collection overload's flow.
				if (entityPair == null) return;

				// Build one element collection
				EntityPairCollection colPairObjects = new EntityPairCollection();
				colPairObjects.Add(entityPair);
				
				// Synchronize through Collection method
				SyncTemplateWithSingleResult(parentPair, colPairObjects, objType, syncMethod, excepId);
			}

			// "syncMethod" delegate for sp_executesql like functions
			private void SyncTemplateWithSingleResult(EntityPairBase parentPair, EntityPairCollection colPairObjects,
				ObjectType objType, SyncEntityDelegate syncMethod,
				string excepId)
			{
				// Ranks of 0 give drop and add entries the same value, since -0 is 0.
				SyncTemplateWithSingleResult(parentPair, colPairObjects, objType, 
					syncMethod, excepId, 0, 0);
			}

			// "syncMethod" delegate for sp_executesql like functions
			private void SyncTemplateWithSingleResult(EntityPairBase parentPair, EntityPairCollection colPairObjects,
				ObjectType objType, SyncEntityDelegate syncMethod,
				string excepId, int depRank1, int depRank2)
			{
				// Calls syncMethod for each pair that Sync accepts and lets
				// PrepareForSyncCollection accumulate scripts, logs and warnings of all pairs into
				// four local collections. It then emits at most one wrapped entry per collection,
				// so the whole set goes out as a single drop and a single add entry per side.
				mibeDexSyncResult syncResult;

				// These strings are passed by ref to PrepareForSyncCollection and build up across
				// all pairs; an empty string means nothing was logged or warned.
				string str_Log1Drop = "";
				string str_Log2Drop = "";
				string str_Log1Add = "";
				string str_Log2Add = "";
				string msgWarn1 = "";
				string msgWarn2 = "";

				// If the collection is null then exit
				if (colPairObjects == null) return;

				// One setting object serves every pair of this call, built from the object type,
				// both batches, the options and compareSql2005OrHigher.
				mibeDexSyncSetting syncSetting = new mibeDexSyncSetting(objType,
					leftBatch, rightBatch, schemaOptions, compareSql2005OrHigher);

				// Create the collections to save the results
				mibeDexCollection x_drop = new mibeDexCollection();
				mibeDexCollection y_drop = new mibeDexCollection();
				mibeDexCollection x_add = new mibeDexCollection();
				mibeDexCollection y_add = new mibeDexCollection();

				try
				{
					// Run for all the objects
					foreach (EntityPair pair in colPairObjects)
					{
						// Do not generate it
						if (!Sync(pair))
							continue;

						// The six transaction-end values cover Drop, Add and Alter for side 1,
						// then the same three for side 2. Each is computed per pair from its left
						// and right entities with the ignore flag set to true.
						syncResult = syncMethod(
							pair,
							schemaOptions,
							LeftBatchDelimiter,
							RightBatchDelimiter,
							syncSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 1),
							syncSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 1),
							syncSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 1),
							syncSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Drop, true, 2),
							syncSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Add, true, 2),
							syncSetting.TransactionEnd(pair.LeftEntity, pair.RightEntity, mibeDexSynchronizeScriptType.Alter, true, 2),
							leftCompatibility, rightCompatibility);

						// Empty results add nothing, so if every pair yields an empty result, no
						// script entries are produced.
						if (!syncResult.IsEmpty)
						{
							PrepareForSyncCollection(pair, 
								pair.LeftEntity, pair.RightEntity, syncResult, syncSetting,
								x_drop, y_drop, x_add, y_add, 
								ref str_Log1Drop, ref str_Log2Drop, ref str_Log1Add, ref str_Log2Add, 
								ref msgWarn1, ref msgWarn2, false);
						}
					}

					// Drop entries receive the negated rank. With depRank1 = 3, the left drop
					// entry gets -3 and the left add entry 3, while the rank 0 from the shorter
					// overloads gives 0 to both.
					if (x_drop.Count != 0)
					{
						mibeDexSyncEntityExt syncLog = new mibeDexSyncEntityExt(x_drop, str_Log1Drop, syncSetting.DropSequence, -depRank1, string.Empty);
						// Instead of creating a file we will create several Arrays in memory
						WrapSyncScript(ref syncLog, syncSetting.DropBatch, 
							LeftBatchDelimiter, syncSetting.TransactionStart(1), syncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Drop));

						x_DropScripts.Add(syncLog);
					}

					if (x_add.Count != 0)
					{
						mibeDexSyncEntityExt syncLog = new mibeDexSyncEntityExt(x_add, str_Log1Add, syncSetting.AddSequence, depRank1, string.Empty);
						// Instead of creating a file we will create several Arrays in memory
						WrapSyncScript(ref syncLog, syncSetting.AddBatch, 
							LeftBatchDelimiter, syncSetting.TransactionStart(1), syncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Add));

						x_AddScripts.Add(syncLog);
					}

					// Right-side entries use RightBatchDelimiter, transaction start 2 and
					// depRank2, mirroring the left side.
					if (y_drop.Count != 0)
					{
						mibeDexSyncEntityExt syncLog = new mibeDexSyncEntityExt(y_drop, str_Log2Drop, syncSetting.DropSequence, -depRank2, string.Empty);
						// Instead of creating a file we will create several Arrays in memory
						WrapSyncScript(ref syncLog, syncSetting.DropBatch,
							RightBatchDelimiter, syncSetting.TransactionStart(2), syncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Drop));

						y_DropScripts.Add(syncLog);
					}

					if (y_add.Count != 0)
					{
						mibeDexSyncEntityExt syncLog = new mibeDexSyncEntityExt(y_add, str_Log2Add, syncSetting.AddSequence, depRank2, string.Empty);
						// Instead of creating a file we will create several Arrays in memory
						WrapSyncScript(ref syncLog, syncSetting.AddBatch, 
							RightBatchDelimiter, syncSetting.TransactionStart(2), syncSetting.TransactionEnd(mibeDexSynchronizeScriptType.Add));

						y_AddScripts.Add(syncLog);
					}

					// Warnings for both sides are tagged with DropSequence, not AddSequence.
					if (msgWarn1 != "")
						x_Warnings.Add(new mibeDexSyncEntity(msgWarn1, syncSetting.DropSequence));

					if (msgWarn2 != "")
						y_Warnings.Add(new mibeDexSyncEntity(msgWarn2, syncSetting.DropSequence));
				}
				catch (SchemaDataException schemaEx)
				{
					// A SchemaDataException passes through; any other exception is wrapped in a
					// SchemaDataException carrying excepId, so callers see one exception type.
					throw schemaEx;
				}
				catch (Exception ex)
				{
					SchemaDataException exception = new SchemaDataException(excepId, ex);
					throw exception;
				}
			}

			/// <summary>
			/// Wraps one ready sync result for a single entity pair and appends each non-null
			/// script as its own entry. This differs from the collection template, which merges all
			/// pairs into one entry per script list. An empty result returns at once.
			/// </summary>
			private void AddToSyncCollection(EntityPairBase entityPair,
				mibeDex.ObjectSchema.Entity leftEntity, mibeDex.ObjectSchema.Entity rightEntity,
				int dependency1, int dependency2,
				mibeDexSyncResult result,
				mibeDexSyncSetting syncSetting,
				bool ignoreTranInScript)
			{
				if (result.IsEmpty)
					return;

				mibeDexCollection x_drop = new mibeDexCollection();
				mibeDexCollection y_drop = new mibeDexCollection();
				mibeDexCollection x_add = new mibeDexCollection();
				mibeDexCollection y_add = new mibeDexCollection();
				
				mibeDexSyncEntityExt syncLog;

				mibeDexSynchronizeScriptType action1, action2;

				// Pairs whose relation is Different close their transactions as Alter on both
				// script kinds; any other relation uses Drop for the drop scripts and Add for the
				// add scripts.
				if (entityPair.ObjectRelation == ObjectRelation.Different)
				{
					action1 = mibeDexSynchronizeScriptType.Alter;
					action2 = mibeDexSynchronizeScriptType.Alter;
				}
				else
				{
					action1 = mibeDexSynchronizeScriptType.Drop;
					action2 = mibeDexSynchronizeScriptType.Add;
				}

				// The four scripts are wrapped in place through ref on the result's fields before
				// the result is stored on the pair, so the stored result holds the wrapped text.
				WrapSyncScript(ref result.ScriptDrop1, syncSetting.DropBatch, 
					LeftBatchDelimiter, syncSetting.TransactionStart(1), 
					syncSetting.TransactionEnd(leftEntity, rightEntity, action1, ignoreTranInScript, 1));
				WrapSyncScript(ref result.ScriptAdd1, syncSetting.AddBatch, 
					LeftBatchDelimiter, syncSetting.TransactionStart(1), 
					syncSetting.TransactionEnd(leftEntity, rightEntity, action2, ignoreTranInScript, 1));
				WrapSyncScript(ref result.ScriptDrop2, syncSetting.DropBatch, 
					RightBatchDelimiter, syncSetting.TransactionStart(2), 
					syncSetting.TransactionEnd(leftEntity, rightEntity, action1, ignoreTranInScript, 2));
				WrapSyncScript(ref result.ScriptAdd2, syncSetting.AddBatch, 
					RightBatchDelimiter, syncSetting.TransactionStart(2), 
					syncSetting.TransactionEnd(leftEntity, rightEntity, action2, ignoreTranInScript, 2));

				// This will actually save the result so it can be retrieved either while 
				// the proccess is in progress or after it finishes
				entityPair.SyncResult = result;

				// Null scripts are skipped, so each collection holds zero or one script.
				if (result.ScriptDrop1 != null) x_drop.Add(result.ScriptDrop1);
				if (result.ScriptAdd1 != null) x_add.Add(result.ScriptAdd1);
				if (result.ScriptDrop2 != null) y_drop.Add(result.ScriptDrop2);
				if (result.ScriptAdd2 != null) y_add.Add(result.ScriptAdd2);

				// For columns, SortField1 is set to the column's Ordinal, so column entries carry
				// their position alongside the rank.
				if (x_drop.Count != 0)
				{
					// Ranks and names cross over by side. The left drop uses -dependency1 with the
					// left entity's FullName, and the left add uses dependency2 with the right
					// entity's. The right drop uses -dependency2 with the right entity, and the
					// right add uses dependency1 with the left. Example: dependency1 = 2 and
					// dependency2 = 5 give -2, 5, -5 and 2.
					syncLog = new mibeDexSyncEntityExt(x_drop, result.LogDrop1, syncSetting.DropSequence, -dependency1, leftEntity.FullName, syncSetting.InMainTransaction);
					// This is a quick and dirty workaround for sorting the Add/Drop Columns
					if (leftEntity.SqlObjectType == SqlObjectType.Column)
						syncLog.SortField1 = ((Column)leftEntity).Ordinal;
					// Instead of creating a file we will create several Arrays in memory
					x_DropScripts.Add(syncLog);
				}

				if (x_add.Count != 0)
				{
					syncLog = new mibeDexSyncEntityExt(x_add, result.LogAdd1, syncSetting.AddSequence, dependency2, rightEntity.FullName, syncSetting.InMainTransaction);
					// This is a quick and dirty workaround for sorting the Add/Drop Columns
					if (rightEntity.SqlObjectType == SqlObjectType.Column)
						syncLog.SortField1 = ((Column)rightEntity).Ordinal;
					// Instead of creating a file we will create several Arrays in memory
					x_AddScripts.Add(syncLog);
				}

				if (y_drop.Count != 0)
				{
					syncLog = new mibeDexSyncEntityExt(y_drop, result.LogDrop2, syncSetting.DropSequence, -dependency2, rightEntity.FullName, syncSetting.InMainTransaction);
					// This is a quick and dirty workaround for sorting the Add/Drop Columns
					if (rightEntity.SqlObjectType == SqlObjectType.Column)
						syncLog.SortField1 = ((Column)rightEntity).Ordinal;
					// Instead of creating a file we will create several Arrays in memory
					y_DropScripts.Add(syncLog);
				}

				if (y_add.Count != 0)
				{
					syncLog = new mibeDexSyncEntityExt(y_add, result.LogAdd2, syncSetting.AddSequence, dependency1, leftEntity.FullName, syncSetting.InMainTransaction);
					// This is a quick and dirty workaround for sorting the Add/Drop Columns
					if (leftEntity.SqlObjectType == SqlObjectType.Column)
						syncLog.SortField1 = ((Column)leftEntity).Ordinal;
					// Instead of creating a file we will create several Arrays in memory
					y_AddScripts.Add(syncLog);
				}

				// A warning is added whenever it differs from the empty string, and both sides use
				// DropSequence.
				if (result.Warning1 != "")
					x_Warnings.Add(new mibeDexSyncEntity(result.Warning1, syncSetting.DropSequence));

				if (result.Warning2 != "")
					y_Warnings.Add(new mibeDexSyncEntity(result.Warning2, syncSetting.DropSequence));
			}
			#endregion

			#endregion

		}
	}
}
