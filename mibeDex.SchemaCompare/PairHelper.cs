/*
 * Maps schema objects from the ObjectSchema namespace onto their comparison pair classes, and
 * files finished pairs into the collection that holds that pair type. Each entity type gets two
 * static overloads: CreatePairInstance wraps a left and a right entity in a new pair, and AddPair
 * appends that pair to its typed collection. The compiler picks the overload from the static types
 * of the arguments, so generic-looking comparison code that calls these helpers lands on the
 * matching pair class with no runtime type test. Callers create a pair first and then add it.
 */
namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Every member is static. The class holds no state, so calls in any order or from any caller
    /// have no effect on one another.
    /// </summary>
    sealed class PairHelper
    {
        /// <summary>
        /// DefaultPair's constructor stores both entities as given, tags the pair with
        /// ObjectType.Default and starts an empty ExtendedPropertyPairs collection. Neither side is
        /// checked for null, so a pair with only one side is built the same way.
        /// </summary>
        public static DefaultPair CreatePairInstance(mibeDex.ObjectSchema.Default leftEntity, mibeDex.ObjectSchema.Default rightEntity)
        {
            return new DefaultPair(leftEntity, rightEntity);
        }

        /// <summary>
        /// A call whose two arguments are both the bare literal null matches every overload equally
        /// and fails to compile. A typed variable or a cast is needed to pick one.
        /// </summary>
        public static RulePair CreatePairInstance(mibeDex.ObjectSchema.Rule leftEntity, mibeDex.ObjectSchema.Rule rightEntity)
        {
            return new RulePair(leftEntity, rightEntity);
        }

        /// <summary>
        /// UserDefinedDataType goes to DataTypePair, while the separate UserDefinedType overload
        /// further down goes to TypePair. The declared type of the argument decides which pair
        /// class is built.
        /// </summary>
        public static DataTypePair CreatePairInstance(mibeDex.ObjectSchema.UserDefinedDataType leftEntity, mibeDex.ObjectSchema.UserDefinedDataType rightEntity)
        {
            return new DataTypePair(leftEntity, rightEntity);
        }

        public static UserPair CreatePairInstance(mibeDex.ObjectSchema.User leftEntity, mibeDex.ObjectSchema.User rightEntity)
        {
            return new UserPair(leftEntity, rightEntity);
        }

        /// <summary>
        /// FullTextCatalog entities become CatalogPair, so the pair class name is shorter than the
        /// entity name.
        /// </summary>
        public static CatalogPair CreatePairInstance(mibeDex.ObjectSchema.FullTextCatalog leftEntity, mibeDex.ObjectSchema.FullTextCatalog rightEntity)
        {
            return new CatalogPair(leftEntity, rightEntity);
        }

        public static RemoteServiceBindingPair CreatePairInstance(mibeDex.ObjectSchema.RemoteServiceBinding leftEntity, mibeDex.ObjectSchema.RemoteServiceBinding rightEntity)
        {
            return new RemoteServiceBindingPair(leftEntity, rightEntity);
        }

        /// <summary>
        /// ServiceMessageType entities become ServiceMessagePair.
        /// </summary>
        public static ServiceMessagePair CreatePairInstance(mibeDex.ObjectSchema.ServiceMessageType leftEntity, mibeDex.ObjectSchema.ServiceMessageType rightEntity)
        {
            return new ServiceMessagePair(leftEntity, rightEntity);
        }

        public static ServiceContractPair CreatePairInstance(mibeDex.ObjectSchema.ServiceContract leftEntity, mibeDex.ObjectSchema.ServiceContract rightEntity)
        {
            return new ServiceContractPair(leftEntity, rightEntity);
        }

        public static ServiceQueuePair CreatePairInstance(mibeDex.ObjectSchema.ServiceQueue leftEntity, mibeDex.ObjectSchema.ServiceQueue rightEntity)
        {
            return new ServiceQueuePair(leftEntity, rightEntity);
        }

        public static ServiceRoutePair CreatePairInstance(mibeDex.ObjectSchema.ServiceRoute leftEntity, mibeDex.ObjectSchema.ServiceRoute rightEntity)
        {
            return new ServiceRoutePair(leftEntity, rightEntity);
        }

        public static ServiceInstancePair CreatePairInstance(mibeDex.ObjectSchema.ServiceInstance leftEntity, mibeDex.ObjectSchema.ServiceInstance rightEntity)
        {
            return new ServiceInstancePair(leftEntity, rightEntity);
        }

        public static ServicePriorityPair CreatePairInstance(mibeDex.ObjectSchema.ServicePriority leftEntity, mibeDex.ObjectSchema.ServicePriority rightEntity)
        {
            return new ServicePriorityPair(leftEntity, rightEntity);
        }

        /// <summary>
        /// Both arguments must share the same entity type. Mixing two different entity types
        /// matches no overload and fails at compile time.
        /// </summary>
        public static ManagedAssemblyPair CreatePairInstance(mibeDex.ObjectSchema.ManagedAssembly leftEntity, mibeDex.ObjectSchema.ManagedAssembly rightEntity)
        {
            return new ManagedAssemblyPair(leftEntity, rightEntity);
        }

        /// <summary>
        /// UserDefinedAggregate entities become AggregatePair.
        /// </summary>
        public static AggregatePair CreatePairInstance(mibeDex.ObjectSchema.UserDefinedAggregate leftEntity, mibeDex.ObjectSchema.UserDefinedAggregate rightEntity)
        {
            return new AggregatePair(leftEntity, rightEntity);
        }

        /// <summary>
        /// UserDefinedType entities become TypePair, which is separate from the DataTypePair built
        /// for UserDefinedDataType.
        /// </summary>
        public static TypePair CreatePairInstance(mibeDex.ObjectSchema.UserDefinedType leftEntity, mibeDex.ObjectSchema.UserDefinedType rightEntity)
        {
            return new TypePair(leftEntity, rightEntity);
        }

        public static PartitionFunctionPair CreatePairInstance(mibeDex.ObjectSchema.PartitionFunction leftEntity, mibeDex.ObjectSchema.PartitionFunction rightEntity)
        {
            return new PartitionFunctionPair(leftEntity, rightEntity);
        }

        public static PartitionSchemePair CreatePairInstance(mibeDex.ObjectSchema.PartitionScheme leftEntity, mibeDex.ObjectSchema.PartitionScheme rightEntity)
        {
            return new PartitionSchemePair(leftEntity, rightEntity);
        }

        public static SynonymPair CreatePairInstance(mibeDex.ObjectSchema.Synonym leftEntity, mibeDex.ObjectSchema.Synonym rightEntity)
        {
            return new SynonymPair(leftEntity, rightEntity);
        }

        public static SqlXmlSchemaPair CreatePairInstance(mibeDex.ObjectSchema.SqlXmlSchema leftEntity, mibeDex.ObjectSchema.SqlXmlSchema rightEntity)
        {
            return new SqlXmlSchemaPair(leftEntity, rightEntity);
        }

        public static CertificatePair CreatePairInstance(mibeDex.ObjectSchema.Certificate leftEntity, mibeDex.ObjectSchema.Certificate rightEntity)
        {
            return new CertificatePair(leftEntity, rightEntity);
        }

        public static SymmetricKeyPair CreatePairInstance(mibeDex.ObjectSchema.SymmetricKey leftEntity, mibeDex.ObjectSchema.SymmetricKey rightEntity)
        {
            return new SymmetricKeyPair(leftEntity, rightEntity);
        }

        /// <summary>
        /// A new entity type needs an overload here and a matching AddPair below. Without them,
        /// calls for that type find no overload and do not compile.
        /// </summary>
        public static AsymmetricKeyPair CreatePairInstance(mibeDex.ObjectSchema.AsymmetricKey leftEntity, mibeDex.ObjectSchema.AsymmetricKey rightEntity)
        {
            return new AsymmetricKeyPair(leftEntity, rightEntity);
        }

        /// <summary>
        /// The collection is called directly, so a null collection throws NullReferenceException.
        /// Whether a repeated or null pair is accepted depends on the collection's Add.
        /// </summary>
        public static void AddPair(DefaultPair pair, DefaultPairCollection pairs)
        {
            pairs.Add(pair);
        }

        /// <summary>
        /// Each AddPair overload takes only the collection type that matches its pair, so a pair
        /// cannot be filed into another type's collection.
        /// </summary>
        public static void AddPair(RulePair pair, RulePairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(DataTypePair pair, DataTypePairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(UserPair pair, UserPairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(CatalogPair pair, CatalogPairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(RemoteServiceBindingPair pair, RemoteServiceBindingPairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(ServiceMessagePair pair, ServiceMessagePairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(ServiceContractPair pair, ServiceContractPairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(ServiceQueuePair pair, ServiceQueuePairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(ServiceRoutePair pair, ServiceRoutePairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(ServiceInstancePair pair, ServiceInstancePairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(ServicePriorityPair pair, ServicePriorityPairCollection pairs)
        {
            pairs.Add(pair);
        }

        /// <summary>
        /// This overload follows the same pattern as the others and simply passes the pair to the
        /// collection's Add.
        /// </summary>
        public static void AddPair(ManagedAssemblyPair pair, ManagedAssemblyPairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(AggregatePair pair, AggregatePairCollection pairs)
        {
            pairs.Add(pair);
        }

        /// <summary>
        /// TypePair goes into TypePairCollection, which is kept apart from DataTypePairCollection.
        /// </summary>
        public static void AddPair(TypePair pair, TypePairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(PartitionFunctionPair pair, PartitionFunctionPairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(PartitionSchemePair pair, PartitionSchemePairCollection pairs)
        {
            pairs.Add(pair);
        }

        /// <summary>
        /// Collections are typed per pair class, so SynonymPair needs its own overload.
        /// </summary>
        public static void AddPair(SynonymPair pair, SynonymPairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(SqlXmlSchemaPair pair, SqlXmlSchemaPairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(CertificatePair pair, CertificatePairCollection pairs)
        {
            pairs.Add(pair);
        }

        public static void AddPair(SymmetricKeyPair pair, SymmetricKeyPairCollection pairs)
        {
            pairs.Add(pair);
        }

        /// <summary>
        /// This is the last of the AddPair overloads, which mirror the CreatePairInstance overloads
        /// one for one.
        /// </summary>
        public static void AddPair(AsymmetricKeyPair pair, AsymmetricKeyPairCollection pairs)
        {
            pairs.Add(pair);
        }
    }
}
