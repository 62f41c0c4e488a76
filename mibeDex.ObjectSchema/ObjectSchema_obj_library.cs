/*
 * Declares the enumerations and interfaces that describe database schema objects: permission
 * states, actions and securable classes, function, index, key, trigger and filter kinds. It also
 * declares the contracts an entity can offer: scripting itself, writing itself in binary, listing
 * its permissions, exposing a name, binding to a CLR method and exposing extended properties.
 * Nothing here runs; the types are a shared vocabulary, and member values matter wherever a member
 * is cast to or from an integer.
 */
using System;
using mibeDex.telneLio;
using C1.C1Zip;
using System.IO;
using System.Xml;
using System.Security;
using System.Security.Principal;
namespace mibeDex.ObjectSchema
{
    public enum PermissionProtectType
    {
        /// <summary>
        /// Unknown takes -1, so the remaining members keep implicit values counting from 0: Grant
        /// is 0, Deny 1, Revoke 2 and Grant_With_Option 3.
        /// </summary>
        Unknown = -1,
        Grant,
        Deny,
        Revoke,
        Grant_With_Option
    }

    public enum PermissionActionType
    {
        /// <summary>
        /// Same numbering as the permission states: Alter is 0 and each later action counts up by
        /// one, so inserting or reordering a member shifts the value of every member after it.
        /// </summary>
        Unknown = -1,
        Alter,
        AlterAnyAsymmetricKey,
        AlterAnyApplicationRole,
        AlterAnyAssembly,
        AlterAnyCertificate,
        AlterAnyDataspace,
        AlterAnyDatabaseEventNotification,
        AlterAnyFulltextCatalog,
        AlterAnyMessageType,
        AlterAnyRole,
        AlterAnyRoute,
        AlterAnyRemoteServiceBinding,
        AlterAnyContract,
        AlterAnySymmetricKey,
        AlterAnySchema,
        AlterAnyService,
        AlterAnyDatabaseDDLTrigger,
        AlterAnyUser,
        Authenticate,
        BackupDatabase,
        BackupLog,
        Control,
        Connect,
        ConnectReplication,
        Checkpoint,
        CreateAggregate,
        CreateAsymmetricKey,
        CreateAssembly,
        CreateCertificate,
        CreateDatabase,
        CreateDefault,
        CreateDatabaseDDLEventNotification,
        CreateFunction,
        CreateFulltextCatalog,
        CreateMessageType,
        CreateProcedure,
        CreateQueue,
        CreateRole,
        CreateRoute,
        CreateRule,
        CreateRemoteServiceBinding,
        CreateContract,
        CreateSymmetricKey,
        CreateSchema,
        CreateSynonym,
        CreateService,
        CreateTable,
        CreateType,
        CreateView,
        CreateXmlSchemaCollection,
        Delete,
        Execute,
        Impersonate,
        Insert,
        Receive,
        References,
        Select,
        Send,
        ShowPlan,
        SubscribeQueryNotifications,
        TakeOwnership,
        Update,
        ViewDefinition,
        ViewDatabaseState,
        ViewChangeTracking
    }

    public enum PermissionSecurableClass
    {
        Unknown = -1,
        Database,
        Object,
        Schema,
        DatabasePrincipal,
        ManagedAssembly,
        UserDefinedType,
        XmlSchemaCollection,
        MessageType,
        ServiceRoute,
        Service,
        ServiceContract,
        FullTextCatalog,
        AsymmetricKey,
        Certificate,
        SymmetricKey,
        RemoteServiceBinding
    }

    public enum FunctionType
    {
        /// <summary>
        /// Values are powers of two, so each function kind sits on its own bit, and UDF_Invalid at
        /// 0 sets none.
        /// </summary>
        UDF_Invalid = 0,
        UDF_Scalar = 1,
        UDF_Inline = 2,
        UDF_Table = 4,
        Assembly = 8
    }

    public enum SecondaryXmlIndexType
    {
        None = 0,
        Path = 1,
        Value = 2,
        Property = 4
    }

    public enum ManagedAssemblyPermissionType
    {
        Safe,
        ExternalAccess,
        Unsafe
    }

    public enum ProcedureExecutionContext
    {
        /// <summary>
        /// Numbering starts at 1, so UserName is 2, and the default value 0 matches no named
        /// member.
        /// </summary>
        Owner = 1,
        UserName,
    }

    public enum ServerTriggerExecutionContext
    {
        Caller,
        Self,
        LoginName
    }

    public enum PrivateKeyEncryptionType
    {
        NoKey = 0,
        MasterKey = 1,
        Password,
        /// <summary>
        /// ByPassword shares the value 2 with Password, so both names compare equal and turning the
        /// value back into a name may give either one.
        /// </summary>
        ByPassword = Password
    }

    public enum ServiceMessageTypeValidation
    {
        /// <summary>
        /// Values are powers of two; None, at 0, sets no bit.
        /// </summary>
        None = 0,
        Empty = 1,
        Xml = 2,
        XmlWithSchema = 4
    }

    public enum LockEscalationEnum : byte
    {
        /// <summary>
        /// Backed by a byte, so Table is stored as 0, Disable as 1 and Auto as 2.
        /// </summary>
        Table,
        Disable,
        Auto
    }

    public enum PartitionFunctionRangeType
    {
        Left = 0,
        Right
    }

    /// <summary>
    /// Flags lets filter kinds combine by bitwise OR; for example, Prefix | Postfix is 3, and None
    /// at 0 means no filter bit is set.
    /// </summary>
    [Flags]
    public enum SchemaFilterType
    {
        None = 0,
        Prefix = 1,
        Postfix = 2,
        Text = 4,
        Exact = 8,
        RegularExpression = 16
    }

    [Flags]
    public enum SchemaFilterValidation
    {
        /// <summary>
        /// AND is 1 and OR is 2; with no zero member, an unset value prints as the bare number 0.
        /// </summary>
        AND = 1,
        OR = 2
    }

    public enum SpatialIndexType : byte
    {
        /// <summary>
        /// Starts at 1, so Geography is 2 and 0 has no name.
        /// </summary>
        Geometry = 1,
        Geography
    }

    public enum SpatialIndexLevelType : byte
    {
        None = 0,
        Low,
        Medium,
        High
    }

    [Flags]
    internal enum SnapshotProperty : int
    {
        /// <summary>
        /// A snapshot both encrypted and compressed carries Encrypted | Compressed, which is 3.
        /// </summary>
        Encrypted = 1,
        Compressed = 2
    }

    public interface IScriptableEntity
    {
        string ScriptObject(Int64 scriptType);
    }

    public interface ISerializableEntity
    {
        void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log);
    }

    public interface IPermission
    {
        PermissionCollection ListPermissions();
    }

    public interface INamedEntity
    {
        string Owner { get; set; }
        string Name { get; set; }
        /// <summary>
        /// FullName is only readable through the interface, while Owner and Name can be set.
        /// </summary>
        string FullName { get; }
    }

    public interface IClrImplementation
    {
        string AssemblyOwner { get; set; }
        string AssemblyName { get; set; }
        string ClassName { get; set; }
        string MethodName { get; set; }
    }

    public interface IExtendedProperty
    {
        ExtendedPropertyCollection ExtendedProperties { get; }
    }
}
