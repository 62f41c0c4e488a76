/*
 * Flag set of database object kinds in a 64-bit value, one bit per kind, so masks combine by OR,
 * as in Table | View = 0xC. Most members are aliases of a base bit, so several names equal one
 * value. Its bit layout differs from ScriptOption's.
 */
using System;

namespace mibeDex.telneLio
{
    /// <summary>
    /// With [Flags], ToString of a mask lists the names of its set bits, but which of several equal
    /// alias names appears is not fixed.
    /// </summary>
    [Flags()]
    public enum ObjectType : long
    {
        /// <summary>
        /// HasFlag(Unknown) is true for every value, since zero has no bits; test for it with ==
        /// instead.
        /// </summary>
        Unknown = 0x0,
        /// <summary>
        /// A solid run of low bits reaching past FullTextIndex, so (x &amp; AllObjects) == x holds
        /// for any mix of named kinds.
        /// </summary>
        AllObjects = 0xFFFFFFFFFFFFFFF,
        /// <summary>
        /// A decimal literal of combined kinds; HasFlag(DefaultObjects) needs all of its bits set,
        /// not just one of them.
        /// </summary>
        DefaultObjects = 4502496833044476,
        Server = 0x1,
        Database = 0x2,
        Table = 0x4,
        View = 0x8,
        StoredProcedure = 0x10,
        UserDefinedDataType = 0x20,
        UserDefinedFunction = 0x40,
        User = 0x80,
        Role = 0x100,
        Rule = 0x200,
        DefaultConstraint = 0x400,
        CheckConstraint = 0x800,
        Default = 0x1000,
        Index = 0x2000,
        PrimaryKey = 0x4000,
        UniqueConstraint = 0x8000,
        ForeignKey = 0x10000,
        Column = 0x20000,
        Trigger = 0x40000,
        FileGroup = 0x80000,
        Permission = 0x100000,
        /// <summary>
        /// No member takes 0x200000, the bit just below this one; AllObjects still sets it.
        /// </summary>
        ExtendedProperty = 0x400000,
        FullTextCatalog = 0x800000,
        DBFile = 0x1000000,
        DBLogFile = 0x2000000,
        DefaultBoundColumn = 0x4000000,
        DefaultBoundUDDT = 0x8000000,
        RuleBoundColumn = 0x10000000,
        RuleBoundUDDT = 0x20000000,
        /// <summary>
        /// Bit 31, which stays positive because the enum is long; no member takes 0x40000000 just
        /// below it.
        /// </summary>
        RoleMember = 0x80000000,
        /// <summary>
        /// From here on the bits lie above 31, so casting a mask to int drops these kinds.
        /// </summary>
        Schema = 0x100000000,
        Certificate = 0x200000000,
        AsymmetricKey = 0x400000000,
        SymmetricKey = 0x800000000,
        PartitionFunction = 0x1000000000,
        PartitionScheme = 0x2000000000,
        Synonym = 0x4000000000,
        ManagedAssembly = 0x8000000000,
        ManagedAssemblyFile = 0x10000000000,
        UserDefinedAggregate = 0x20000000000,
        UserDefinedType = 0x40000000000,
        XmlSchemaCollection = 0x80000000000,
        ServiceMessageType = 0x100000000000,
        ServiceContract = 0x200000000000,
        ServiceQueue = 0x400000000000,
        ServiceRoute = 0x800000000000,
        ServiceInstance = 0x1000000000000,
        DatabaseTrigger = 0x2000000000000,
        ServerTrigger = 0x4000000000000,
        RemoteServiceBinding = 0x8000000000000,
        ServicePriority = 0x10000000000000,
        /// <summary>
        /// Bit 53, the highest kind bit; the aliases below add no new bits.
        /// </summary>
        FullTextIndex = 0x20000000000000,
        // The same kinds under the names other parts of the code use for them.
        None = Unknown, NONE = Unknown, All = AllObjects, SQLServer = Server,
        /// <summary>
        /// Because aliases share values, Enum.Parse accepts each name, yet
        /// Enum.GetName(ObjectType.Table) may return TABLE, SqlTable or Tables; compare values, not
        /// names.
        /// </summary>
        TABLE = Table, SqlTable = Table, Tables = Table,
        VIEW = View, SqlView = View, Views = View,
        /// <summary>
        /// These aliases share one constant, so a switch can hold only one case label for
        /// StoredProcedure; a second label under another alias fails to compile.
        /// </summary>
        STORED_PROCEDURE = StoredProcedure, SqlProcedure = StoredProcedure, StoredProcedures = StoredProcedure, xPROCEDURE = StoredProcedure,
        FUNCTION = UserDefinedFunction, Function = UserDefinedFunction, Functions = UserDefinedFunction, ScalarFunction = UserDefinedFunction, SqlFunction = UserDefinedFunction,
        USER_DEFINED_DATA_TYPE = UserDefinedDataType, SqlUserDefinedDataType = UserDefinedDataType, UserDefinedDataTypes = UserDefinedDataType, mibeDex_USER_DATATYPE = UserDefinedDataType,
        USER = User, SqlUser = User, Users = User, mibeDex_USER = User,
        /// <summary>
        /// ApplicationRole can't be told from Role by value; Member maps to RoleMember, not to
        /// Role.
        /// </summary>
        ROLE = Role, SqlRole = Role, Roles = Role, ApplicationRole = Role, Member = RoleMember,
        RULE = Rule, SqlUserDefinedRule = Rule, Rules = Rule,
        /// <summary>
        /// CONSTRAINT equals DefaultConstraint only, so it doesn't match check, unique or foreign
        /// key constraints.
        /// </summary>
        DEFAULT = Default, SqlUserDefinedDefault = Default, DEFAULT_CONST = DefaultConstraint, CONSTRAINT = DefaultConstraint,
        /// <summary>
        /// XmlIndex and SpatialIndex share Index's bit, so masks can't tell these index kinds
        /// apart.
        /// </summary>
        XmlIndex = Index, SpatialIndex = Index,
        TABLE_COLUMN = Column, Columns = Column, ColumnUndefined = Column,
        Triggers = Trigger, Db_FileGroup = FileGroup, FileGroups = FileGroup, SqlPermission = Permission,
        EXTENDED_PROPERTY = ExtendedProperty, ExtendedProperties = ExtendedProperty, SqlExtendedPropCollection = ExtendedProperty,
        FULLTEXT_CATALOG = FullTextCatalog, FTCATALOGS = FullTextCatalog, FullTextCatalogs = FullTextCatalog, SqlFullTextCatalog = FullTextCatalog,
        DatabaseFile = DBFile, Db_LogFile = DBLogFile,
        SCHEMA = Schema, SqlSchema = Schema,
        CERTIFICATE = Certificate, Db_Certificate = Certificate, SqlCertificate = Certificate,
        ASYMMETRIC_KEY = AsymmetricKey, SqlAsymmetricKey = AsymmetricKey, mibeDex_ASYMMETRIC_KEY = AsymmetricKey,
        SYMMETRIC_KEY = SymmetricKey, SqlSymmetricKey = SymmetricKey,
        PARTITION_FUNCTION = PartitionFunction, PARTITION_SCHEME = PartitionScheme,
        SYNONYM = Synonym, SqlSynonym = Synonym,
        ASSEMBLY = ManagedAssembly, Assembly = ManagedAssembly, SqlAssembly = ManagedAssembly, ASSEMBLY_FILE = ManagedAssemblyFile,
        AGGREGATE = UserDefinedAggregate, Aggregate = UserDefinedAggregate, SqlAggregate = UserDefinedAggregate,
        USER_DEFINED_TYPE = UserDefinedType, SqlType = UserDefinedType, Udt = UserDefinedType,
        XML_SCHEMA = XmlSchemaCollection, XmlSchema = XmlSchemaCollection, SqlXmlSchema = XmlSchemaCollection, SqlXmlSchemaCollection = XmlSchemaCollection,
        MESSAGE_TYPE = ServiceMessageType, MessageType = ServiceMessageType, SqlServiceMessageType = ServiceMessageType,
        SERVICE_CONTRACT = ServiceContract, SqlServiceContract = ServiceContract,
        SERVICE_QUEUE = ServiceQueue, SqlServiceQueue = ServiceQueue,
        ROUTE = ServiceRoute, SqlServiceRoute = ServiceRoute,
        SERVICE = ServiceInstance, Service = ServiceInstance, SqlServiceInstance = ServiceInstance,
        /// <summary>
        /// DDL_TRIGGER resolves to DatabaseTrigger, a bit apart from Trigger and ServerTrigger.
        /// </summary>
        DDL_TRIGGER = DatabaseTrigger, mibeDex_DDL_DB_TRIGGER = DatabaseTrigger,
        REMOTE_SERVICE_BINDING = RemoteServiceBinding, BrokerPriority = ServicePriority, Db_FullTextIndex = FullTextIndex,
        // The object bits of the schema compare's object masks.
        Procedure = StoredProcedure, DataType = UserDefinedDataType, Permissions = Permission, Schemas = Schema, Synonyms = Synonym,
        Certificates = Certificate, AsymmetricKeys = AsymmetricKey, SymmetricKeys = SymmetricKey, Assemblies = ManagedAssembly,
        Aggregates = UserDefinedAggregate, CompleteTypes = UserDefinedType, CLRUserDefinedType = UserDefinedType, SqlXmlSchemas = XmlSchemaCollection,
        PartitionFunctions = PartitionFunction, PartitionSchemes = PartitionScheme, DatabaseTriggers = DatabaseTrigger, DatabaseDMLTrigger = DatabaseTrigger,
        ServerTriggers = ServerTrigger, ServerDMLTrigger = ServerTrigger, SbMessageType = ServiceMessageType, ServiceBrokerMessageType = ServiceMessageType,
        SbContract = ServiceContract, ServiceBrokerContract = ServiceContract, SbQueue = ServiceQueue, ServiceBrokerQueue = ServiceQueue,
        SbRoute = ServiceRoute, ServiceBrokerRoute = ServiceRoute, SbService = ServiceInstance, ServiceBrokerService = ServiceInstance,
        SbRemoteServiceBinding = RemoteServiceBinding, SbServicePriority = ServicePriority,
        /// <summary>
        /// PERM_ROLE_MEMBER resolves to User (0x80), not to RoleMember, and Granular resolves to
        /// Column.
        /// </summary>
        IndexType = Index, TriggerType = Trigger, ExtendedPropertyType = ExtendedProperty, Granular = Column, PERM_ROLE_MEMBER = User
    }
}
