/*
 * Pairs up the SQL Server 2005-level objects of a left and a right database so they can be
 * compared later. PairSchemaObjects-style work is done by one method, PairSql2005Objects. It
 * returns at once unless compareSql2005OrHigher is set. Otherwise it walks a fixed sequence of
 * categories. For each category whose flag is set in schemaObjects, it may raise a
 * "SchemaPairCategory" progress event and then hands the matching left and right collections to an
 * InitPairEntities overload, passing null for a side whose database is absent. Contract, service
 * and assembly pairs are then asked to set up their own child comparisons with the same flags. Any
 * failure that is not already a SchemaDataException is wrapped in one.
 */
using System;
using PairSchemaOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare 
{
    using System.Data.SqlTypes;
    using System.Security.Permissions;
    using mibeDex.ObjectSchema;
    using mibeDex.telneLio;
    using mibeDex.Licensing;

    public partial class SchemaCompare
    {
        /// <summary>
        /// Called with no arguments and reads only instance state: compareSql2005OrHigher,
        /// schemaObjects, schemaOptions, leftDatabase, rightDatabase and the pair collection fields
        /// such as sbContractPairs and assemblyPairs. It returns nothing; its effects are the
        /// progress events, the InitPairEntities calls and the InitComparableObjects calls on
        /// already built pairs.
        /// </summary>
        private void     PairSql2005Objects()
        {
            // Gate for the whole method: when the flag is false, no category here is paired and no
            // event is raised, so none of the 2005-level collections on either database are
            // touched.
            if (!compareSql2005OrHigher)
            {            
                // An early return skips the try block, so nothing is wrapped or thrown in this
                // case.
                return;
            }

            // Every category block runs inside this one try. A failure in an early category
            // therefore stops all later categories, and the exception reaches the catch clauses at
            // the end of the method.
            try
            {
                // Each category is selected with a bit test. For example, with schemaObjects =
                // Schema | Synonyms, this test and the synonyms test are non-zero and all other
                // category tests yield 0, so only those two blocks run. Schemas use the
                // two-argument InitPairEntities overload, not the generic one with a destination
                // collection and delegates.
                if ((schemaObjects & PairSchemaCategories.Schema) != 0)
                {
                    // CategoryEvents only decides whether the progress event is raised. The
                    // pairing below runs either way, so clearing this option silences the events
                    // without changing the result.
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        // The first argument is the fixed event name shared by every category. The
                        // second is a display label for the category being paired.
                        OnObjectEvent("SchemaPairCategory", "schemas");
                    }

                    // There are three branches: both databases present, only the left one, or only
                    // the right one. When both are null, no branch matches and nothing is paired
                    // for this category, although the event above may already have been raised.
                    if (leftDatabase != null && rightDatabase != null)
                    {
                        InitPairEntities(leftDatabase.Schemas, rightDatabase.Schemas);
                    }
                    else if (leftDatabase != null)
                    {
                        // The cast only gives the null a static type of SchemaCollection, so the
                        // call binds to the same overload as in the two-sided branch with the
                        // right side empty.
                        InitPairEntities(leftDatabase.Schemas, null as SchemaCollection);
                    }
                    else if (rightDatabase != null)
                    {
                        // The mirror case: the left side is passed as a typed null, and only
                        // right-side schemas are supplied.
                        InitPairEntities(null as SchemaCollection, rightDatabase.Schemas);
                    }
                    
                }
            
                // Message types use the generic overload. Its type arguments are, in order, the
                // object type, the pair type, the source collection type and the pair collection
                // type. The arguments are the left collection, the right collection, the
                // class-level pair collection, and delegates bound to
                // PairHelper.CreatePairInstance and PairHelper.AddPair.
                if ((schemaObjects & PairSchemaCategories.ServiceMessageTypes) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "Service Broker message types");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present. sbMessageTypePairs is the pair collection field
                        // handed in, and the same field is passed in all three branches.
                        InitPairEntities<ServiceMessageType, ServiceMessagePair, ServiceMessageTypeCollection, ServiceMessagePairCollection>(leftDatabase.ServiceMessageTypes
                            , rightDatabase.ServiceMessageTypes, sbMessageTypePairs, new CreatePairInstance<ServiceMessageType, ServiceMessagePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceMessagePair, ServiceMessagePairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only. The right collection is a typed null; the pair collection and
                        // the two delegates stay the same as in the two-sided call.
                        InitPairEntities<ServiceMessageType, ServiceMessagePair, ServiceMessageTypeCollection, ServiceMessagePairCollection>(leftDatabase.ServiceMessageTypes
                            , null as ServiceMessageTypeCollection, sbMessageTypePairs, new CreatePairInstance<ServiceMessageType, ServiceMessagePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceMessagePair, ServiceMessagePairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only. The left collection is a typed null, mirroring the branch
                        // above.
                        InitPairEntities<ServiceMessageType, ServiceMessagePair, ServiceMessageTypeCollection, ServiceMessagePairCollection>(null as ServiceMessageTypeCollection
                            , rightDatabase.ServiceMessageTypes, sbMessageTypePairs, new CreatePairInstance<ServiceMessageType, ServiceMessagePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceMessagePair, ServiceMessagePairCollection>(PairHelper.AddPair));
                    }
                }

                // Contracts follow the same three-branch pattern, with sbContractPairs as the pair
                // collection field.
                if ((schemaObjects & PairSchemaCategories.ServiceContracts) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "Service Broker contracts");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present. The delegates are built fresh for this call from the
                        // PairHelper static methods, with the type arguments matching
                        // ServiceContract and ServiceContractPair.
                        InitPairEntities<ServiceContract, ServiceContractPair, ServiceContractCollection, ServiceContractPairCollection>(leftDatabase.ServiceContracts
                            , rightDatabase.ServiceContracts, sbContractPairs, new CreatePairInstance<ServiceContract, ServiceContractPair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceContractPair, ServiceContractPairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right contracts.
                        InitPairEntities<ServiceContract, ServiceContractPair, ServiceContractCollection, ServiceContractPairCollection>(leftDatabase.ServiceContracts
                            , null as ServiceContractCollection, sbContractPairs, new CreatePairInstance<ServiceContract, ServiceContractPair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceContractPair, ServiceContractPairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left contracts.
                        InitPairEntities<ServiceContract, ServiceContractPair, ServiceContractCollection, ServiceContractPairCollection>(null as ServiceContractCollection
                            , rightDatabase.ServiceContracts, sbContractPairs, new CreatePairInstance<ServiceContract, ServiceContractPair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceContractPair, ServiceContractPairCollection>(PairHelper.AddPair));
                    }
                }
                
                // After the contracts block, each contract pair is asked to set up its own
                // comparable objects using the same category flags and options. The loop depends
                // only on sbContractPairs being non-null, not on the ServiceContracts flag. If
                // that flag is clear but the field already holds pairs, those pairs are still
                // initialised here.
                if (sbContractPairs != null)
                {
                    foreach (ServiceContractPair pair in sbContractPairs)
                    {
                        // The current schemaObjects and schemaOptions are passed through
                        // unchanged, so the pair sees the same category selection and options as
                        // this method.
                        pair.InitComparableObjects(schemaObjects, schemaOptions);
                    }
                }
                
                // Queues use the same pattern, with sbQueuePairs. No InitComparableObjects loop
                // follows for queues in this method.
                if ((schemaObjects & PairSchemaCategories.ServiceQueues) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "Service Broker queues");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing ServiceQueues from each database into
                        // sbQueuePairs.
                        InitPairEntities<ServiceQueue, ServiceQueuePair, ServiceQueueCollection, ServiceQueuePairCollection>(leftDatabase.ServiceQueues
                            , rightDatabase.ServiceQueues, sbQueuePairs, new CreatePairInstance<ServiceQueue, ServiceQueuePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceQueuePair, ServiceQueuePairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right queues.
                        InitPairEntities<ServiceQueue, ServiceQueuePair, ServiceQueueCollection, ServiceQueuePairCollection>(leftDatabase.ServiceQueues
                            , null as ServiceQueueCollection, sbQueuePairs, new CreatePairInstance<ServiceQueue, ServiceQueuePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceQueuePair, ServiceQueuePairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left queues.
                        InitPairEntities<ServiceQueue, ServiceQueuePair, ServiceQueueCollection, ServiceQueuePairCollection>(null as ServiceQueueCollection
                            , rightDatabase.ServiceQueues, sbQueuePairs, new CreatePairInstance<ServiceQueue, ServiceQueuePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceQueuePair, ServiceQueuePairCollection>(PairHelper.AddPair));
                    }
                }
                
                // Routes are paired into sbRoutePairs in the same way, and no follow-up loop is
                // run for them.
                if ((schemaObjects & PairSchemaCategories.ServiceRoutes) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "Service Broker routes");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, with ServiceRoute and ServiceRoutePair as the object
                        // and pair types.
                        InitPairEntities<ServiceRoute, ServiceRoutePair, ServiceRouteCollection, ServiceRoutePairCollection>(leftDatabase.ServiceRoutes
                            , rightDatabase.ServiceRoutes, sbRoutePairs, new CreatePairInstance<ServiceRoute, ServiceRoutePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceRoutePair, ServiceRoutePairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right routes.
                        InitPairEntities<ServiceRoute, ServiceRoutePair, ServiceRouteCollection, ServiceRoutePairCollection>(leftDatabase.ServiceRoutes
                            , null as ServiceRouteCollection, sbRoutePairs, new CreatePairInstance<ServiceRoute, ServiceRoutePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceRoutePair, ServiceRoutePairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left routes.
                        InitPairEntities<ServiceRoute, ServiceRoutePair, ServiceRouteCollection, ServiceRoutePairCollection>(null as ServiceRouteCollection
                            , rightDatabase.ServiceRoutes, sbRoutePairs, new CreatePairInstance<ServiceRoute, ServiceRoutePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceRoutePair, ServiceRoutePairCollection>(PairHelper.AddPair));
                    }
                }
                
                // Services come from the ServiceInstances collections and are paired into
                // sbServicePairs. They get a follow-up loop right after this block.
                if ((schemaObjects & PairSchemaCategories.ServiceInstances) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "Service Broker services");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing ServiceInstances from each database.
                        InitPairEntities<ServiceInstance, ServiceInstancePair, ServiceInstanceCollection, ServiceInstancePairCollection>(leftDatabase.ServiceInstances
                            , rightDatabase.ServiceInstances, sbServicePairs, new CreatePairInstance<ServiceInstance, ServiceInstancePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceInstancePair, ServiceInstancePairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right services.
                        InitPairEntities<ServiceInstance, ServiceInstancePair, ServiceInstanceCollection, ServiceInstancePairCollection>(leftDatabase.ServiceInstances
                            , null as ServiceInstanceCollection, sbServicePairs, new CreatePairInstance<ServiceInstance, ServiceInstancePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceInstancePair, ServiceInstancePairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left services.
                        InitPairEntities<ServiceInstance, ServiceInstancePair, ServiceInstanceCollection, ServiceInstancePairCollection>(null as ServiceInstanceCollection
                            , rightDatabase.ServiceInstances, sbServicePairs, new CreatePairInstance<ServiceInstance, ServiceInstancePair>(PairHelper.CreatePairInstance)
                            , new AddPair<ServiceInstancePair, ServiceInstancePairCollection>(PairHelper.AddPair));
                    }
                }
                
                // This works like the contract loop. It runs whenever sbServicePairs is non-null,
                // whatever the ServiceInstances flag. Each service pair sets up its own child
                // comparisons after all service pairs have been created.
                if (sbServicePairs != null)
                {
                    foreach (ServiceInstancePair pair in sbServicePairs)
                    {
                        // The same flags and options as the contract loop are passed through.
                        pair.InitComparableObjects(schemaObjects, schemaOptions);
                    }
                }
                
                // Remote service bindings are paired into sbBindingPairs, and no follow-up loop is
                // run for them.
                if ((schemaObjects & PairSchemaCategories.RemoteServiceBindings) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "remote service bindings");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing RemoteServiceBindings from each database.
                        InitPairEntities<RemoteServiceBinding, RemoteServiceBindingPair, RemoteServiceBindingCollection, RemoteServiceBindingPairCollection>(leftDatabase.RemoteServiceBindings
                            , rightDatabase.RemoteServiceBindings, sbBindingPairs, new CreatePairInstance<RemoteServiceBinding, RemoteServiceBindingPair>(PairHelper.CreatePairInstance)
                            , new AddPair<RemoteServiceBindingPair, RemoteServiceBindingPairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right bindings.
                        InitPairEntities<RemoteServiceBinding, RemoteServiceBindingPair, RemoteServiceBindingCollection, RemoteServiceBindingPairCollection>(leftDatabase.RemoteServiceBindings
                            , null as RemoteServiceBindingCollection, sbBindingPairs, new CreatePairInstance<RemoteServiceBinding, RemoteServiceBindingPair>(PairHelper.CreatePairInstance)
                            , new AddPair<RemoteServiceBindingPair, RemoteServiceBindingPairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left bindings.
                        InitPairEntities<RemoteServiceBinding, RemoteServiceBindingPair, RemoteServiceBindingCollection, RemoteServiceBindingPairCollection>(null as RemoteServiceBindingCollection
                            , rightDatabase.RemoteServiceBindings, sbBindingPairs, new CreatePairInstance<RemoteServiceBinding, RemoteServiceBindingPair>(PairHelper.CreatePairInstance)
                            , new AddPair<RemoteServiceBindingPair, RemoteServiceBindingPairCollection>(PairHelper.AddPair));
                    }
                }
            
                // Assemblies come from the ManagedAssemblies collections and are paired into
                // assemblyPairs. A follow-up loop runs after this block.
                if ((schemaObjects & PairSchemaCategories.Assemblies) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "assemblies");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, with ManagedAssembly and ManagedAssemblyPair as the
                        // object and pair types.
                        InitPairEntities<ManagedAssembly, ManagedAssemblyPair, ManagedAssemblyCollection, ManagedAssemblyPairCollection>(leftDatabase.ManagedAssemblies
                            , rightDatabase.ManagedAssemblies, assemblyPairs, new CreatePairInstance<ManagedAssembly, ManagedAssemblyPair>(PairHelper.CreatePairInstance)
                            , new AddPair<ManagedAssemblyPair, ManagedAssemblyPairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right assemblies.
                        InitPairEntities<ManagedAssembly, ManagedAssemblyPair, ManagedAssemblyCollection, ManagedAssemblyPairCollection>(leftDatabase.ManagedAssemblies
                            , null as ManagedAssemblyCollection, assemblyPairs, new CreatePairInstance<ManagedAssembly, ManagedAssemblyPair>(PairHelper.CreatePairInstance)
                            , new AddPair<ManagedAssemblyPair, ManagedAssemblyPairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left assemblies.
                        InitPairEntities<ManagedAssembly, ManagedAssemblyPair, ManagedAssemblyCollection, ManagedAssemblyPairCollection>(null as ManagedAssemblyCollection
                            , rightDatabase.ManagedAssemblies, assemblyPairs, new CreatePairInstance<ManagedAssembly, ManagedAssemblyPair>(PairHelper.CreatePairInstance)
                            , new AddPair<ManagedAssemblyPair, ManagedAssemblyPairCollection>(PairHelper.AddPair));
                    }
                }

                // Each assembly pair gets InitComparableObjects whenever assemblyPairs is
                // non-null, even when the Assemblies flag is clear. This loop runs before
                // aggregates and user-defined types are paired.
                if (assemblyPairs != null)
                {
                    foreach (ManagedAssemblyPair pair in assemblyPairs)
                    {
                        // The same flags and options are passed through as in the other
                        // InitComparableObjects calls.
                        pair.InitComparableObjects(schemaObjects, schemaOptions);
                    }
                }
            
                // Aggregates are paired from UserDefinedAggregates into aggregatePairs, with
                // AggregatePair as the pair type.
                if ((schemaObjects & PairSchemaCategories.UserDefinedAggregates) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "user-defined aggregates");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing UserDefinedAggregates from each database.
                        InitPairEntities<UserDefinedAggregate, AggregatePair, UserDefinedAggregateCollection, AggregatePairCollection>(leftDatabase.UserDefinedAggregates
                            , rightDatabase.UserDefinedAggregates, aggregatePairs, new CreatePairInstance<UserDefinedAggregate, AggregatePair>(PairHelper.CreatePairInstance)
                            , new AddPair<AggregatePair, AggregatePairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right aggregates.
                        InitPairEntities<UserDefinedAggregate, AggregatePair, UserDefinedAggregateCollection, AggregatePairCollection>(leftDatabase.UserDefinedAggregates
                            , null as UserDefinedAggregateCollection, aggregatePairs, new CreatePairInstance<UserDefinedAggregate, AggregatePair>(PairHelper.CreatePairInstance)
                            , new AddPair<AggregatePair, AggregatePairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left aggregates.
                        InitPairEntities<UserDefinedAggregate, AggregatePair, UserDefinedAggregateCollection, AggregatePairCollection>(null as UserDefinedAggregateCollection
                            , rightDatabase.UserDefinedAggregates, aggregatePairs, new CreatePairInstance<UserDefinedAggregate, AggregatePair>(PairHelper.CreatePairInstance)
                            , new AddPair<AggregatePair, AggregatePairCollection>(PairHelper.AddPair));
                    }
                }

                // User-defined types are paired into typePairs, with TypePair as the pair type.
                if ((schemaObjects & PairSchemaCategories.UserDefinedTypes) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "user-defined types");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing UserDefinedTypes from each database.
                        InitPairEntities<UserDefinedType, TypePair, UserDefinedTypeCollection, TypePairCollection>(leftDatabase.UserDefinedTypes
                            , rightDatabase.UserDefinedTypes, typePairs, new CreatePairInstance<UserDefinedType, TypePair>(PairHelper.CreatePairInstance)
                            , new AddPair<TypePair, TypePairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right types.
                        InitPairEntities<UserDefinedType, TypePair, UserDefinedTypeCollection, TypePairCollection>(leftDatabase.UserDefinedTypes
                            , null as UserDefinedTypeCollection, typePairs, new CreatePairInstance<UserDefinedType, TypePair>(PairHelper.CreatePairInstance)
                            , new AddPair<TypePair, TypePairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left types.
                        InitPairEntities<UserDefinedType, TypePair, UserDefinedTypeCollection, TypePairCollection>(null as UserDefinedTypeCollection
                            , rightDatabase.UserDefinedTypes, typePairs, new CreatePairInstance<UserDefinedType, TypePair>(PairHelper.CreatePairInstance)
                            , new AddPair<TypePair, TypePairCollection>(PairHelper.AddPair));
                    }
                }

                // Partition functions are paired into partFunctionPairs.
                if ((schemaObjects & PairSchemaCategories.PartitionFunctions) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "paritition functions");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing PartitionFunctions from each database.
                        InitPairEntities<PartitionFunction, PartitionFunctionPair, PartitionFunctionCollection, PartitionFunctionPairCollection>(leftDatabase.PartitionFunctions
                            , rightDatabase.PartitionFunctions, partFunctionPairs, new CreatePairInstance<PartitionFunction, PartitionFunctionPair>(PairHelper.CreatePairInstance)
                            , new AddPair<PartitionFunctionPair, PartitionFunctionPairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right functions.
                        InitPairEntities<PartitionFunction, PartitionFunctionPair, PartitionFunctionCollection, PartitionFunctionPairCollection>(leftDatabase.PartitionFunctions
                            , null as PartitionFunctionCollection, partFunctionPairs, new CreatePairInstance<PartitionFunction, PartitionFunctionPair>(PairHelper.CreatePairInstance)
                            , new AddPair<PartitionFunctionPair, PartitionFunctionPairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left functions.
                        InitPairEntities<PartitionFunction, PartitionFunctionPair, PartitionFunctionCollection, PartitionFunctionPairCollection>(null as PartitionFunctionCollection
                            , rightDatabase.PartitionFunctions, partFunctionPairs, new CreatePairInstance<PartitionFunction, PartitionFunctionPair>(PairHelper.CreatePairInstance)
                            , new AddPair<PartitionFunctionPair, PartitionFunctionPairCollection>(PairHelper.AddPair));
                    }
                }

                // Partition schemes are paired into partSchemePairs, after partition functions in
                // this sequence.
                if ((schemaObjects & PairSchemaCategories.PartitionSchemes) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "paritition schemes");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing PartitionSchemes from each database.
                        InitPairEntities<PartitionScheme, PartitionSchemePair, PartitionSchemeCollection, PartitionSchemePairCollection>(leftDatabase.PartitionSchemes
                            , rightDatabase.PartitionSchemes, partSchemePairs, new CreatePairInstance<PartitionScheme, PartitionSchemePair>(PairHelper.CreatePairInstance)
                            , new AddPair<PartitionSchemePair, PartitionSchemePairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right schemes.
                        InitPairEntities<PartitionScheme, PartitionSchemePair, PartitionSchemeCollection, PartitionSchemePairCollection>(leftDatabase.PartitionSchemes
                            , null as PartitionSchemeCollection, partSchemePairs, new CreatePairInstance<PartitionScheme, PartitionSchemePair>(PairHelper.CreatePairInstance)
                            , new AddPair<PartitionSchemePair, PartitionSchemePairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left schemes.
                        InitPairEntities<PartitionScheme, PartitionSchemePair, PartitionSchemeCollection, PartitionSchemePairCollection>(null as PartitionSchemeCollection
                            , rightDatabase.PartitionSchemes, partSchemePairs, new CreatePairInstance<PartitionScheme, PartitionSchemePair>(PairHelper.CreatePairInstance)
                            , new AddPair<PartitionSchemePair, PartitionSchemePairCollection>(PairHelper.AddPair));
                    }
                }

                // Database-level DDL triggers come from each database's Triggers collection. Like
                // schemas, they use a two-argument InitPairEntities overload, here typed on
                // DatabaseTriggerCollection.
                if ((schemaObjects & PairSchemaCategories.DatabaseDdlTriggers) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "database ddl triggers");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present; both arguments are DatabaseTriggerCollection values,
                        // which selects the trigger overload.
                        InitPairEntities(leftDatabase.Triggers, rightDatabase.Triggers);
                    }
                    else if (leftDatabase != null)
                    {
                        // The typed null keeps the call bound to the DatabaseTriggerCollection
                        // overload when only the left database exists.
                        InitPairEntities(leftDatabase.Triggers, null as DatabaseTriggerCollection);
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with the left side given as a typed null.
                        InitPairEntities(null as DatabaseTriggerCollection, rightDatabase.Triggers);
                    }
                }

                // Server-level DDL triggers differ from every other category. They are read from
                // each database's Parent, not from the database itself. The two sides are resolved
                // on their own, and InitPairEntities is called with no check on whether either
                // side was found.
                if ((schemaObjects & PairSchemaCategories.ServerDdlTriggers) != 0)
                {
                    // Both sides start as null so that a missing database or parent simply leaves
                    // that side empty.
                    ServerTriggerCollection leftTriggers = null;
                    ServerTriggerCollection rightTriggers = null;

                    // Both a database and a parent are needed; if either is null, leftTriggers
                    // stays null.
                    if (leftDatabase != null && leftDatabase.Parent != null)
                    {
                        // Parent is cast to SQLServer to reach its Triggers. If the parent is of
                        // another type, the cast throws InvalidCastException, which the general
                        // catch below wraps in a SchemaDataException.
                        leftTriggers = ((SQLServer)leftDatabase.Parent).Triggers;
                    }

                    // The right side is resolved the same way and independently. For example, a
                    // left database with a parent and no right database gives a non-null
                    // leftTriggers and a null rightTriggers.
                    if (rightDatabase != null && rightDatabase.Parent != null)
                    {
                        rightTriggers = ((SQLServer)rightDatabase.Parent).Triggers;
                    }

                    // Here the event is raised after both trigger collections are looked up, so a
                    // failed cast stops the method before the event is sent.
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "server ddl triggers");
                    }

                    // This is called even when both sides are null, unlike the database
                    // categories, which skip the call when no database is present.
                    InitPairEntities(leftTriggers, rightTriggers);
                }

                // Synonyms are paired into synonymPairs using the generic pattern.
                if ((schemaObjects & PairSchemaCategories.Synonyms) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "synonyms");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing Synonyms from each database.
                        InitPairEntities<Synonym, SynonymPair, SynonymCollection, SynonymPairCollection>(leftDatabase.Synonyms
                            , rightDatabase.Synonyms, synonymPairs, new CreatePairInstance<Synonym, SynonymPair>(PairHelper.CreatePairInstance)
                            , new AddPair<SynonymPair, SynonymPairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right synonyms.
                        InitPairEntities<Synonym, SynonymPair, SynonymCollection, SynonymPairCollection>(leftDatabase.Synonyms
                            , null as SynonymCollection, synonymPairs, new CreatePairInstance<Synonym, SynonymPair>(PairHelper.CreatePairInstance)
                            , new AddPair<SynonymPair, SynonymPairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left synonyms.
                        InitPairEntities<Synonym, SynonymPair, SynonymCollection, SynonymPairCollection>(null as SynonymCollection
                            , rightDatabase.Synonyms, synonymPairs, new CreatePairInstance<Synonym, SynonymPair>(PairHelper.CreatePairInstance)
                            , new AddPair<SynonymPair, SynonymPairCollection>(PairHelper.AddPair));
                    }
                }

                // XML schema collections are read from SqlXmlSchemas and paired into
                // xmlSchemaPairs.
                if ((schemaObjects & PairSchemaCategories.XmlSchemaCollections) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "xml schema collections");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, with SqlXmlSchema and SqlXmlSchemaPair as the object
                        // and pair types.
                        InitPairEntities<SqlXmlSchema, SqlXmlSchemaPair, SqlXmlSchemaCollection, SqlXmlSchemaPairCollection>(leftDatabase.SqlXmlSchemas
                            , rightDatabase.SqlXmlSchemas, xmlSchemaPairs, new CreatePairInstance<SqlXmlSchema, SqlXmlSchemaPair>(PairHelper.CreatePairInstance)
                            , new AddPair<SqlXmlSchemaPair, SqlXmlSchemaPairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right XML schemas.
                        InitPairEntities<SqlXmlSchema, SqlXmlSchemaPair, SqlXmlSchemaCollection, SqlXmlSchemaPairCollection>(leftDatabase.SqlXmlSchemas
                            , null as SqlXmlSchemaCollection, xmlSchemaPairs, new CreatePairInstance<SqlXmlSchema, SqlXmlSchemaPair>(PairHelper.CreatePairInstance)
                            , new AddPair<SqlXmlSchemaPair, SqlXmlSchemaPairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left XML schemas.
                        InitPairEntities<SqlXmlSchema, SqlXmlSchemaPair, SqlXmlSchemaCollection, SqlXmlSchemaPairCollection>(null as SqlXmlSchemaCollection
                            , rightDatabase.SqlXmlSchemas, xmlSchemaPairs, new CreatePairInstance<SqlXmlSchema, SqlXmlSchemaPair>(PairHelper.CreatePairInstance)
                            , new AddPair<SqlXmlSchemaPair, SqlXmlSchemaPairCollection>(PairHelper.AddPair));
                    }
                }

                // Certificates are paired into certificatePairs. Together with the two key
                // categories below, they are the last three steps of the sequence.
                if ((schemaObjects & PairSchemaCategories.Certificates) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "certificates");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing Certificates from each database.
                        InitPairEntities<Certificate, CertificatePair, CertificateCollection, CertificatePairCollection>(leftDatabase.Certificates
                            , rightDatabase.Certificates, certificatePairs, new CreatePairInstance<Certificate, CertificatePair>(PairHelper.CreatePairInstance)
                            , new AddPair<CertificatePair, CertificatePairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right certificates.
                        InitPairEntities<Certificate, CertificatePair, CertificateCollection, CertificatePairCollection>(leftDatabase.Certificates
                            , null as CertificateCollection, certificatePairs, new CreatePairInstance<Certificate, CertificatePair>(PairHelper.CreatePairInstance)
                            , new AddPair<CertificatePair, CertificatePairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left certificates.
                        InitPairEntities<Certificate, CertificatePair, CertificateCollection, CertificatePairCollection>(null as CertificateCollection
                            , rightDatabase.Certificates, certificatePairs, new CreatePairInstance<Certificate, CertificatePair>(PairHelper.CreatePairInstance)
                            , new AddPair<CertificatePair, CertificatePairCollection>(PairHelper.AddPair));
                    }
                }

                // Symmetric keys are paired into symKeyPairs.
                if ((schemaObjects & PairSchemaCategories.SymmetricKeys) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "symmetric keys");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing SymmetricKeys from each database.
                        InitPairEntities<SymmetricKey, SymmetricKeyPair, SymmetricKeyCollection, SymmetricKeyPairCollection>(leftDatabase.SymmetricKeys
                            , rightDatabase.SymmetricKeys, symKeyPairs, new CreatePairInstance<SymmetricKey, SymmetricKeyPair>(PairHelper.CreatePairInstance)
                            , new AddPair<SymmetricKeyPair, SymmetricKeyPairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right keys.
                        InitPairEntities<SymmetricKey, SymmetricKeyPair, SymmetricKeyCollection, SymmetricKeyPairCollection>(leftDatabase.SymmetricKeys
                            , null as SymmetricKeyCollection, symKeyPairs, new CreatePairInstance<SymmetricKey, SymmetricKeyPair>(PairHelper.CreatePairInstance)
                            , new AddPair<SymmetricKeyPair, SymmetricKeyPairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left keys.
                        InitPairEntities<SymmetricKey, SymmetricKeyPair, SymmetricKeyCollection, SymmetricKeyPairCollection>(null as SymmetricKeyCollection
                            , rightDatabase.SymmetricKeys, symKeyPairs, new CreatePairInstance<SymmetricKey, SymmetricKeyPair>(PairHelper.CreatePairInstance)
                            , new AddPair<SymmetricKeyPair, SymmetricKeyPairCollection>(PairHelper.AddPair));
                    }
                }

                // Asymmetric keys are paired into asymKeyPairs. This is the final category, so its
                // progress event, when enabled, is the last one this method raises.
                if ((schemaObjects & PairSchemaCategories.AsymmetricKeys) != 0)
                {
                    if ((schemaOptions & PairSchemaOptions.CategoryEvents) != 0)
                    {
                        OnObjectEvent("SchemaPairCategory", "asymmetric keys");
                    }

                    if (leftDatabase != null && rightDatabase != null)
                    {
                        // Both sides present, pairing AsymmetricKeys from each database.
                        InitPairEntities<AsymmetricKey, AsymmetricKeyPair, AsymmetricKeyCollection, AsymmetricKeyPairCollection>(leftDatabase.AsymmetricKeys
                            , rightDatabase.AsymmetricKeys, asymKeyPairs, new CreatePairInstance<AsymmetricKey, AsymmetricKeyPair>(PairHelper.CreatePairInstance)
                            , new AddPair<AsymmetricKeyPair, AsymmetricKeyPairCollection>(PairHelper.AddPair));
                    }
                    else if (leftDatabase != null)
                    {
                        // Left only, with a typed null for the right keys.
                        InitPairEntities<AsymmetricKey, AsymmetricKeyPair, AsymmetricKeyCollection, AsymmetricKeyPairCollection>(leftDatabase.AsymmetricKeys
                            , null as AsymmetricKeyCollection, asymKeyPairs, new CreatePairInstance<AsymmetricKey, AsymmetricKeyPair>(PairHelper.CreatePairInstance)
                            , new AddPair<AsymmetricKeyPair, AsymmetricKeyPairCollection>(PairHelper.AddPair));
                    }
                    else if (rightDatabase != null)
                    {
                        // Right only, with a typed null for the left keys.
                        InitPairEntities<AsymmetricKey, AsymmetricKeyPair, AsymmetricKeyCollection, AsymmetricKeyPairCollection>(null as AsymmetricKeyCollection
                            , rightDatabase.AsymmetricKeys, asymKeyPairs, new CreatePairInstance<AsymmetricKey, AsymmetricKeyPair>(PairHelper.CreatePairInstance)
                            , new AddPair<AsymmetricKeyPair, AsymmetricKeyPairCollection>(PairHelper.AddPair));
                    }
                }
            }
            catch (SchemaDataException e)
            {
                // A SchemaDataException is rethrown as it is, so an error that is already of this
                // type is not wrapped a second time by the clause below.
                throw e;
            }
            catch (System.Exception e)
            {
                // Any other exception, such as the InvalidCastException from the server trigger
                // lookup, becomes a SchemaDataException. It carries the string errSCObjectPairInit
                // and keeps the original exception as its inner exception.
                SchemaDataException ex = new SchemaDataException("errSCObjectPairInit", e);
                // Callers of this method therefore see only SchemaDataException from the pairing
                // work inside the try block.
                throw ex;
            }
        }
    }
}
