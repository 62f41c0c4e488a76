namespace mibeDex.ObjectSchema{
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

using mibeDex.telneLio;

/// <summary>
/// Index-based enumerator for the collection. It reads through the indexer, so Current before
/// MoveNext, or after MoveNext returns false, yields null (past the end) or throws (at -1).
/// </summary>
public class SynonymEnumerator : IEnumerator 
{
    private int _position;
    private SynonymCollection _synonyms;
    public SynonymEnumerator(SynonymCollection synonyms)
    {
        _synonyms = synonyms;
        _position = -1;
    }
		
    public void Reset()
    {
        _position = -1;
    }
		
    object IEnumerator.Current
    {
        get
        {
            return _synonyms[_position];
        }
    }
    public Synonym Current
    {
        get
        {
            return _synonyms[_position];
        }
    }
    /// <summary>
    /// Advances only while a next element exists. Items added during enumeration are picked up,
    /// because Count is read on every call.
    /// </summary>
    public bool MoveNext()
    {
        if (_position < _synonyms.Count - 1){
            _position++;
            return true;
        }
        return false;
    }
}
	
/// <summary>
/// Summary description for SynonymCollection.
/// </summary>
public class SynonymCollection:EntityCollection
{
    public SynonymCollection():
        base()
    {
    } 
    public SynonymCollection(bool sortCollection):
        base(sortCollection)
    {
    } 

    /// <summary>
    /// An index at or past Count returns null instead of throwing. A negative index still throws
    /// from the underlying list.
    /// </summary>
    public Synonym this[int idx]{
        get{
            if (idx >= elements.Count){
                return null;
            }
            return (Synonym)elements[idx];
        }
    }
    public bool Contains(Synonym synonym)
    {
        return (GetElement(synonym) != null);
    }
    public bool Contains(string name)
    {
        // The single-name lookup assumes the owner "dbo". Synonyms owned by another schema need
        // the owner overload.
        Entity oEntity = new Entity("dbo", name, ObjectType.Synonym);
        return (GetElement(oEntity) != null);
    }
    public bool Contains(string owner, string name)
    {
        Entity oEntity = new Entity(owner, name, ObjectType.Synonym);
        return (GetElement(oEntity) != null);
    }

    /// <summary>
    /// Returns null when nothing matches, as GetElement does for Contains.
    /// </summary>
    public Synonym GetItem(string name)
    {
        Entity oEntity = new Entity("dbo", name, ObjectType.Synonym);
        return (Synonym)GetElement(oEntity);
    }
    public Synonym GetItem(string owner, string name)
    {
        Entity oEntity = new Entity(owner, name, ObjectType.Synonym);
        return (Synonym)GetElement(oEntity);
    }

    public int Add(Synonym synonym)
    {
        return base.Add(synonym);
    }
    public void Remove(Synonym synonym)
    {
        // Removes by reference equality through the ArrayList. It does not use the comparer that
        // GetElement uses.
        elements.Remove(synonym);
    }
    public SynonymEnumerator GetEnumerator()
    {
        return new SynonymEnumerator(this);
    }

    #region Private serialize methods
    /// <summary>
    /// Serializes the entity data. (Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
    {
        try
        {
            // The base writes the sorted flag, the double-entry flag and the count first. The
            // loading constructor reads exactly this prefix before the items.
            base.SerializeEntity (oWriter, iOptions, oLog);
            foreach (Synonym oSynonym in elements)
            {
                oSynonym.SerializeEntity(oWriter, iOptions, oLog);
            }
        }
        catch (SchemaDataException oException)
        {
            // Errors already wrapped in SchemaDataException are rethrown without wrapping again.
            // Anything else is wrapped with a save or load message key.
            throw oException;
        }
        catch (Exception oException)
        {
            SchemaDataException oNewException = new SchemaDataException("errSerializeSaveObjects", oException);
            throw oNewException;
        }
    }
    /// <summary>
    /// Create Object from serialized data.(Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SynonymCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion)
    {
        try
        {
            // The comparer, the flags and a fresh list must be in place before Add, because Add
            // relies on them for ordering and duplicate checks.
            this.comparer = comparer ;
            this.isSorted = oReader.ReadBoolean();
            this.allowDoubleEntries = oReader.ReadBoolean();
            int iCount = oReader.ReadInt32();
            
            elements = new ArrayList();
            for (int i = 0; i < iCount; i++)
            {
                Add(new Synonym(oReader, iOptions, oParent, sVersion));
            }
        }
        catch (SchemaDataException oException)
        {
            throw oException;
        }
        catch (Exception oException)
        {
            SchemaDataException oNewException = new SchemaDataException("errSerializeLoadObjects", oException);
            throw oNewException;
        }
    }
    #endregion 
}

public class SymmetricKeyEnumerator : IEnumerator 
{
    private int _position;
    private SymmetricKeyCollection _symmetricKeys;
    public SymmetricKeyEnumerator(SymmetricKeyCollection symmetricKeys)
    {
        _symmetricKeys = symmetricKeys;
        _position = -1;
    }
		
    public void Reset()
    {
        _position = -1;
    }
		
    object IEnumerator.Current
    {
        get
        {
            return _symmetricKeys[_position];
        }
    }
    public SymmetricKey Current
    {
        get
        {
            return _symmetricKeys[_position];
        }
    }
    public bool MoveNext()
    {
        if (_position < _symmetricKeys.Count - 1){
            _position++;
            return true;
        }
        return false;
    }
}
	
/// <summary>
/// Summary description for SymmetricKeyCollection.
/// </summary>
public class SymmetricKeyCollection:EntityCollection
{
    public SymmetricKeyCollection():
        base()
    {
    } 
    public SymmetricKeyCollection(bool sortCollection):
        base(sortCollection)
    {
    } 

    public SymmetricKey this[int idx]{
        get{
            if (idx >= elements.Count){
                return null;
            }
            return (SymmetricKey)elements[idx];
        }
    }
    public bool Contains(SymmetricKey symmetricKey)
    {
        return (GetElement(symmetricKey) != null);
    }
    public bool Contains(string name)
    {
        // As with synonyms, the single-name lookup assumes owner "dbo".
        Entity oEntity = new Entity("dbo", name, ObjectType.SymmetricKey);
        return (GetElement(oEntity) != null);
    }
    public bool Contains(string owner, string name)
    {
        Entity oEntity = new Entity(owner, name, ObjectType.SymmetricKey);
        return (GetElement(oEntity) != null);
    }

    public SymmetricKey GetItem(string owner, string name)
    {
        Entity oEntity = new Entity(owner, name, ObjectType.SymmetricKey);
        return (SymmetricKey)GetElement(oEntity);
    }
    public SymmetricKey GetItem(string name)
    {
        Entity oEntity = new Entity("dbo", name, ObjectType.SymmetricKey);
        return (SymmetricKey)GetElement(oEntity);
    }

    public int Add(SymmetricKey symmetricKey)
    {
        return base.Add(symmetricKey);
    }
    public void Remove(SymmetricKey symmetricKey)
    {
        elements.Remove(symmetricKey);
    }
    public SymmetricKeyEnumerator GetEnumerator()
    {
        return new SymmetricKeyEnumerator(this);
    }

    #region Private serialize methods
    /// <summary>
    /// Serializes the entity data. (Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
    {
        try
        {
            base.SerializeEntity (oWriter, iOptions, oLog);
            foreach (SymmetricKey oSymmetricKey in elements)
            {
                oSymmetricKey.SerializeEntity(oWriter, iOptions, oLog);
            }
        }
        catch (SchemaDataException oException)
        {
            throw oException;
        }
        catch (Exception oException)
        {
            SchemaDataException oNewException = new SchemaDataException("errSerializeSaveObjects", oException);
            throw oNewException;
        }
    }
    /// <summary>
    /// Create Object from serialized data.(Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SymmetricKeyCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion)
    {
        try
        {
            this.comparer = comparer ;
            this.isSorted = oReader.ReadBoolean();
            this.allowDoubleEntries = oReader.ReadBoolean();
            int iCount = oReader.ReadInt32();
            
            elements = new ArrayList();
            for (int i = 0; i < iCount; i++)
            {
                Add(new SymmetricKey(oReader, iOptions, oParent, sVersion));
            }
        }
        catch (SchemaDataException oException)
        {
            throw oException;
        }
        catch (Exception oException)
        {
            SchemaDataException oNewException = new SchemaDataException("errSerializeLoadObjects", oException);
            throw oNewException;
        }
    }
    #endregion 
}

public class ServicePriorityEnumerator : IEnumerator 
{
    private int _position;
    private ServicePriorityCollection _servicePriorities;
    public ServicePriorityEnumerator(ServicePriorityCollection servicePriorities)
    {
        _servicePriorities = servicePriorities;
        _position = -1;
    }
		
    public void Reset()
    {
        _position = -1;
    }
		
    object IEnumerator.Current
    {
        get
        {
            return _servicePriorities[_position];
        }
    }
    public ServicePriority Current
    {
        get
        {
            return _servicePriorities[_position];
        }
    }
    public bool MoveNext()
    {
        if (_position < _servicePriorities.Count - 1){
            _position++;
            return true;
        }
        return false;
    }
}
	
/// <summary>
/// Summary description for ServicePriorityCollection.
/// </summary>
public class ServicePriorityCollection:EntityCollection
{
    public ServicePriorityCollection():
        base()
    {
    } 
    public ServicePriorityCollection(bool sortCollection):
        base(sortCollection)
    {
    } 

    public ServicePriority this[int idx]{
        get{
            if (idx >= elements.Count){
                return null;
            }
            return (ServicePriority)elements[idx];
        }
    }
    public bool Contains(ServicePriority servicePriority)
    {
        return (GetElement(servicePriority) != null);
    }
    public bool Contains(string name)
    {
        // Service priorities have no owner, so lookups use an empty owner.
        Entity oEntity = new Entity(string.Empty, name, ObjectType.ServicePriority);
        return (GetElement(oEntity) != null);
    }

    public ServicePriority GetItem(string name)
    {
        Entity oEntity = new Entity(string.Empty, name, ObjectType.ServicePriority);
        return (ServicePriority)GetElement(oEntity);
    }

    public int Add(ServicePriority servicePriority)
    {
        return base.Add(servicePriority);
    }
    public void Remove(ServicePriority servicePriority)
    {
        elements.Remove(servicePriority);
    }
    public ServicePriorityEnumerator GetEnumerator()
    {
        return new ServicePriorityEnumerator(this);
    }

    #region Private serialize methods
    /// <summary>
    /// Serializes the entity data. (Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
    {
        try
        {
            base.SerializeEntity (writer, options, log);
            foreach (ServicePriority servicePriority in elements)
            {
                servicePriority.SerializeEntity(writer, options, log);
            }
        }
        catch (SchemaDataException oException)
        {
            throw oException;
        }
        catch (Exception oException)
        {
            SchemaDataException oNewException = new SchemaDataException("errSerializeSaveObjects", oException);
            throw oNewException;
        }
    }
    /// <summary>
    /// Create Object from serialized data.(Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ServicePriorityCollection(mibeDexBinaryReader reader, IComparer comparer, byte options, Database parent, string version)
    {
        try
        {
            this.comparer = comparer ;
            this.isSorted = reader.ReadBoolean();
            this.allowDoubleEntries = reader.ReadBoolean();
            int count = reader.ReadInt32();
            
            elements = new ArrayList();
            for (int i = 0; i < count; i++)
            {
                Add(new ServicePriority(reader, options, parent, version));
            }
        }
        catch (SchemaDataException oException)
        {
            throw oException;
        }
        catch (Exception oException)
        {
            SchemaDataException oNewException = new SchemaDataException("errSerializeLoadObjects", oException);
            throw oNewException;
        }
    }
    #endregion 
}

/// <summary>
/// Summary description for Schema.
/// </summary>
public class Schema:Entity, IExtendedProperty, IPermission
{
    int iSchemaID;
    ExtendedPropertyCollection extendedProperties;
    public Schema()
    {
        iSchemaID = -1;
        extendedProperties = new ExtendedPropertyCollection();
    }
    public Schema(string owner, string name):
        base(owner, name, ObjectType.Schema)
    {
        iSchemaID = -1;
        extendedProperties = new ExtendedPropertyCollection();
    }
    public int ID
    {
        get{
            return iSchemaID;
        }
        set{
            iSchemaID = value;
        }
    }
    public bool IsSystemSchema
    {
        get{
            // A schema counts as system when its ID is 0 to 4, 0x4000 to 0x4003 or 0x4005 to
            // 0x4009. 0x4004 and the default -1 are not system, so unsaved or unloaded schemas are
            // always scripted.
            if ((iSchemaID >= 0 && iSchemaID <= 0x4) 
				|| (iSchemaID >= 0x4000 && iSchemaID <= 0x4003) 
				|| (iSchemaID >= 0x4005 && iSchemaID <= 0x4009))
            {
                return true;
            }
            return false;
        }
    }

    public PermissionCollection ListPermissions()
    {
        return PermissionHelper.GetPermissions(this);
    }
    public ExtendedPropertyCollection ExtendedProperties
    {
        get{
            return extendedProperties;
        }
    }
    
    public override string ScriptObject(Int64 scriptType)
    {
        // System schemas produce an empty script, so they are never emitted as CREATE statements.
        if (this.IsSystemSchema)
            return String.Empty;

        string batchDelimiter = "GO";
        // Falls back to "GO" when the schema has no parent database to supply its own batch
        // delimiter.
        if (this.Parent != null)
            batchDelimiter = ((Database) this.Parent).BatchDelimiter;

        mibeDexScriptChunk chunk = mibeDexScriptObject2005.Script(this, scriptType, batchDelimiter, mibeDexScriptType.Default, String.Empty);
        if ( chunk != null )
            return chunk.Script;
        return "";
    }

    #region Private serialize methods
    /// <summary>
    /// Serializes the entity data. (Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
    {
        try
        {
            if (oLog != null)
            {
                oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "database schema " + FullName));
            }
            // Field order must match the loading constructor: owner, name, ID, then extended
            // properties. The ID is always written, while the reader skips it for versions without
            // the flag.
            oWriter.Write(owner);
            oWriter.Write(name);
            oWriter.Write(this.iSchemaID);
            extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
        }
        catch (Exception oException)
        {
            SchemaDataException oNewException = new SchemaDataException("errSerializeSaveSchema", oException);
            throw oNewException;
        }
    }
    /// <summary>
    /// Create Object from serialized data.(Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Schema(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
    {
        try
        {
            this.objectType = ObjectType.Schema;
            this.parent = oParent;
            // Takes the server version from oParent, so a null parent throws here and is wrapped
            // as errSerializeLoadSchema.
            this.version = oParent.SqlServerVersion;
            this.owner = oReader.ReadString();
            this.name = oReader.ReadString();

            // Older save formats have no schema ID after the name. Reading an int here for them
            // would shift every later field, so the ID is read only when the version string
            // carries the flag, and otherwise falls back to -1 (not a system schema).
            if (mibeDexSerializationHelper.ContainsSBSystemFlag(sVersion) )
            {
                this.iSchemaID = oReader.ReadInt32();
            }
            else
            {
                this.iSchemaID = -1;
            }


            extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);

        }
        catch (Exception oException)
        {
            SchemaDataException oNewException = new SchemaDataException("errSerializeLoadSchema", oException);
            throw oNewException;
        }
    }
    #endregion 
}

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class PermissionHelper
{
    /// <summary>
    /// GetProtectName indexes this array by the PermissionProtectType value, so the order must
    /// follow that enum.
    /// </summary>
    internal static string[] ProtectNames =
        new string[] {
                         "GRANT",
                         "DENY",
                         "REVOKE",
                         "GRANT WITH GRANT OPTION"
        };
    /// <summary>
    /// GetActionName indexes this array by the PermissionActionType value, so the order must follow
    /// that enum, with Unknown left out.
    /// </summary>
    internal static string[] ActionNames =
        new string[] {
                         "ALTER",
                         "ALTER ANY ASYMMETRIC KEY",
                         "ALTER ANY APPLICATION ROLE ",
                         "ALTER ANY ASSEMBLY",
                         "ALTER ANY CERTIFICATE",
                         "ALTER ANY DATASPACE",
                         "ALTER ANY DATABASE EVENT NOTIFICATION",
                         "ALTER ANY FULLTEXT CATALOG",
                         "ALTER ANY MESSAGE TYPE",
                         "ALTER ANY ROLE",
                         "ALTER ANY ROUTE",
                         "ALTER ANY REMOTE SERVICE BINDING",
                         "ALTER ANY CONTRACT",
                         "ALTER ANY SYMMETRIC KEY",
                         "ALTER ANY SCHEMA",
                         "ALTER ANY SERVICE",
                         "ALTER ANY DATABASE DDL TRIGGER",
                         "ALTER ANY USER",
                         "AUTHENTICATE",
                         "BACKUP DATABASE",
                         "BACKUP LOG",
                         "CONTROL",
                         "CONNECT",
                         "CONNECT REPLICATION",
                         "CHECKPOINT",
                         "CREATE AGGREGATE",
                         "CREATE ASYMMETRIC KEY",
                         "CREATE ASSEMBLY",
                         "CREATE CERTIFICATE",
                         "CREATE DATABASE",
                         "CREATE DEFAULT",
                         "CREATE DATABASE DDL EVENT NOTIFICATION",
                         "CREATE FUNCTION",
                         "CREATE FULLTEXT CATALOG",
                         "CREATE MESSAGE TYPE",
                         "CREATE PROCEDURE",
                         "CREATE QUEUE",
                         "CREATE ROLE",
                         "CREATE ROUTE",
                         "CREATE RULE",
                         "CREATE REMOTE SERVICE BINDING",
                         "CREATE CONTRACT",
                         "CREATE SYMMETRIC KEY",
                         "CREATE SCHEMA",
                         "CREATE SYNONYM",
                         "CREATE SERVICE",
                         "CREATE TABLE",
                         "CREATE TYPE",
                         "CREATE VIEW",
                         "CREATE XML SCHEMA COLLECTION",
                         "DELETE",
                         "EXECUTE",
                         "IMPERSONATE",
                         "INSERT",
                         "RECEIVE",
                         "REFERENCES",
                         "SELECT",
                         "SEND",
                         "SHOWPLAN",
                         "SUBSCRIBE QUERY NOTIFICATIONS",
                         "TAKE OWNERSHIP",
                         "UPDATE",
                         "VIEW DEFINITION",
                         "VIEW DATABASE STATE",
                         "VIEW CHANGE TRACKING"
        };

    /// <summary>
    /// ActionCodes runs parallel to ActionNames, with 65 entries each. Index i in one matches index
    /// i in the other, for example "ALAK" with "ALTER ANY ASYMMETRIC KEY". Inserting or reordering
    /// in only one array breaks the mapping.
    /// </summary>
    internal static string[] ActionCodes =
        new string[] {
                         "AL",
                         "ALAK",
                         "ALAR",
                         "ALAS",
                         "ALCF",
                         "ALDS",
                         "ALED",
                         "ALFT",
                         "ALMT",
                         "ALRL",
                         "ALRT",
                         "ALSB",
                         "ALSC",
                         "ALSK",
                         "ALSM",
                         "ALSV",
                         "ALTG",
                         "ALUS",
                         "AUTH",
                         "BADB",
                         "BALO",
                         "CL",
                         "CO",
                         "CORP",
                         "CP",
                         "CRAG",
                         "CRAK",
                         "CRAS",
                         "CRCF",
                         "CRDB",
                         "CRDF",
                         "CRED",
                         "CRFN",
                         "CRFT",
                         "CRMT",
                         "CRPR",
                         "CRQU",
                         "CRRL",
                         "CRRT",
                         "CRRU",
                         "CRSB",
                         "CRSC",
                         "CRSK",
                         "CRSM",
                         "CRSN",
                         "CRSV",
                         "CRTB",
                         "CRTY",
                         "CRVW",
                         "CRXS",
                         "DL",
                         "EX",
                         "IM",
                         "IN",
                         "RC",
                         "RF",
                         "SL",
                         "SN",
                         "SPLN",
                         "SUQN",
                         "TO",
                         "UP",
                         "VW",
                         "VWDS",
                         "VWCT"
        };

    /// <summary>
    /// Returns the T-SQL keyword for a protect type, or an empty string for Unknown.
    /// </summary>
    public static string GetProtectName(PermissionProtectType ProtectType)
    {
        if (ProtectType != PermissionProtectType.Unknown)
        {
            // Any enum value outside 0..3 other than Unknown throws IndexOutOfRangeException.
            return ProtectNames[(int) ProtectType];
        }
        return "";
    }
    public static string GetActionName(PermissionActionType ActionType)
    {
        if (ActionType != PermissionActionType.Unknown)
        {
            return ActionNames[(int) ActionType];
        }
        return "";
    }

    /// <summary>
    /// Statement permissions granted to dbo, sa, sys or information_schema are not scripted. All
    /// object permissions, and statement permissions for any other grantee, are scriptable. The
    /// comparison ignores case.
    /// </summary>
    public static bool IsScriptable(Permission permission)
    {
        if (permission.IsStatementPermission)
        {
            string granteeLower = permission.Grantee.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
            if (
                    string.Compare(granteeLower, "dbo", true, System.Globalization.CultureInfo.InvariantCulture) == 0
                || string.Compare(granteeLower, "sa", true, System.Globalization.CultureInfo.InvariantCulture) == 0
                || string.Compare(granteeLower, "sys", true, System.Globalization.CultureInfo.InvariantCulture) == 0
                || string.Compare(granteeLower, "information_schema", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                return false;
            }
            return true;
        }
        return true;
    }

    /// <summary>
    /// Column permissions use their own query whatever the securable class. An unlisted class gives
    /// an empty string.
    /// </summary>
    internal static string GetSysQuery(PermissionSecurableClass permClass, bool isColumnPermission)
    {
        if (isColumnPermission)
        {
            return SystemQuery2005.Instance.Perm_Columns;
        }
        switch (permClass)
        {
            case PermissionSecurableClass.AsymmetricKey:
                return SystemQuery2005.Instance.Perm_AsymmetricKeys;
            case PermissionSecurableClass.Certificate:
                return SystemQuery2005.Instance.Perm_Certificates;
            case PermissionSecurableClass.SymmetricKey:
                return SystemQuery2005.Instance.Perm_SymmetricKeys;
            case PermissionSecurableClass.Database:
                return SystemQuery2005.Instance.Perm_Database;
            case PermissionSecurableClass.DatabasePrincipal:
                return SystemQuery2005.Instance.Perm_DatabasePrincipals;
            case PermissionSecurableClass.FullTextCatalog:
                return SystemQuery2005.Instance.Perm_FTCatalogs;
            case PermissionSecurableClass.ManagedAssembly:
                return SystemQuery2005.Instance.Perm_Assemblies;
            case PermissionSecurableClass.Object:
                return SystemQuery2005.Instance.Perm_Objects;
            case PermissionSecurableClass.Schema:
                return SystemQuery2005.Instance.Perm_Schemas;
            case PermissionSecurableClass.MessageType:
                return SystemQuery2005.Instance.Perm_SBMessages;
            case PermissionSecurableClass.Service:
                return SystemQuery2005.Instance.Perm_SBService;
            case PermissionSecurableClass.ServiceContract:
                return SystemQuery2005.Instance.Perm_SBContracts;
            case PermissionSecurableClass.ServiceRoute:
                return SystemQuery2005.Instance.Perm_SBRoutes;
            case PermissionSecurableClass.RemoteServiceBinding:
                return SystemQuery2005.Instance.Perm_SBRemoteBindinds;
            case PermissionSecurableClass.UserDefinedType:
                return SystemQuery2005.Instance.Perm_Types;
            case PermissionSecurableClass.XmlSchemaCollection:
                return SystemQuery2005.Instance.Perm_XmlSchemas;
        }
        return "";
    }
    /// <summary>
    /// Returns the securable-class prefix for GRANT/DENY/REVOKE ... ON, ending in "::". Database
    /// permissions and unlisted classes get no prefix, so the ON clause names the target directly.
    /// </summary>
    internal static string GetClassName(Permission permission)
    {
        string className = "";
        switch (permission.SecurableClass)
        {
            case PermissionSecurableClass.AsymmetricKey:
                className = "ASYMMETRIC KEY::";
                break;
            case PermissionSecurableClass.Certificate:
                className = "CERTIFICATE::";
                break;
            case PermissionSecurableClass.SymmetricKey:
                className = "SYMMETRIC KEY::";
                break;
            case PermissionSecurableClass.Database:
                className = "";
                break;
            case PermissionSecurableClass.DatabasePrincipal:
                if (permission.GrantedObject.SqlObjectType == ObjectType.User)
                {
                    className = "USER::";
                }
                else if (permission.GrantedObject.SqlObjectType == ObjectType.ApplicationRole
                         && permission.IsApplicationRolePermission)
                {
                    className = "APPLICATION ROLE::";
                }
                else
                {
                    className = "ROLE::";
                }
                break;
            case PermissionSecurableClass.FullTextCatalog:
                className = "FULLTEXT CATALOG::";
                break;
            case PermissionSecurableClass.ManagedAssembly:
                className = "ASSEMBLY::";
                break;
            case PermissionSecurableClass.Object:
                className = "OBJECT::";
                break;
            case PermissionSecurableClass.Schema:
                className = "SCHEMA::";
                break;
            case PermissionSecurableClass.MessageType:
                className = "MESSAGE TYPE::";
                break;
            case PermissionSecurableClass.Service:
                className = "SERVICE::";
                break;
            case PermissionSecurableClass.ServiceContract:
                className = "CONTRACT::";
                break;
            case PermissionSecurableClass.ServiceRoute:
                className = "ROUTE::";
                break;
            case PermissionSecurableClass.RemoteServiceBinding:
                className = "REMOTE SERVICE BINDING::";
                break;
            case PermissionSecurableClass.UserDefinedType:
                className = "TYPE::";
                break;
            case PermissionSecurableClass.XmlSchemaCollection:
                className = "XML SCHEMA COLLECTION::";
                break;
        }
        return className;
    }
    /// <summary>
    /// Gathers the non-statement permissions from the parent database whose granted object matches
    /// this entity by full name (culture-insensitive) and by object type. Returns null, never an
    /// empty collection, when there is no parent, no permission list or no match. Any exception
    /// also yields null.
    /// </summary>
    internal static PermissionCollection GetPermissions(Entity entity)
    {
        try
        {
            if (entity.Parent == null)
            {
                return null;
            }

            PermissionCollection sysPermissions = ((Database) entity.Parent).Permissions;
            if (sysPermissions == null)
            {
                return null;
            }

            PermissionCollection permissions = new PermissionCollection();
            foreach (Permission permission in sysPermissions)
            {
                if (!permission.IsStatementPermission && mibeDexFormat.StrCmpCultureIns(entity.FullName, permission.GrantedObject.FullName) == 0
                    && entity.SqlObjectType == permission.GrantedObject.SqlObjectType)
                {
                    permissions.Add(permission);
                }
            }
            if (permissions.Count == 0)
            {
                return null;
            }
            return permissions;
        }
        catch (Exception)
        {
        }
        return null;
    }
}

/// <summary>
/// Summary description for IndexComparer.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public class IndexComparer: IComparer
{
    /// <summary>
    /// IComparer-Interface
    /// </summary>
    /// <param name="x">An index collection item</param>
    /// <param name="y">An index collection item</param>
    /// <returns>Integer value for sorting</returns>
    public int Compare(object x, object y)
    {
        int iComparerClusteredResult;
        int iComparerTextResult;
        try
        {
            // Null sorts first, and two nulls return -1. A non-Index argument makes the cast
            // throw, and it is then treated as greater (1).
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            Index oIndexSrc = (Index) x;
            Index oIndexDst = (Index) y;
            // Clustered indexes sort before nonclustered ones. Within each group, order is by
            // name, ignoring case. For example, a nonclustered "A" against a clustered "Z" gives 1
            // - 0 = 1, so "Z" comes first.
            int iClusteredValueX = (oIndexSrc.IsClustered)?0:1;
            int iClusteredValueY = (oIndexDst.IsClustered)?0:1;
            iComparerClusteredResult =iClusteredValueX - iClusteredValueY;
            iComparerTextResult = String.Compare(oIndexSrc.Name, oIndexDst.Name, true, System.Globalization.CultureInfo.InvariantCulture);
            if (iComparerClusteredResult == 0 && iComparerTextResult == 0)
            {
                return 0;
            }
            else if (iComparerClusteredResult != 0)
            {
                return iComparerClusteredResult;
            }
            else
            {
                return iComparerTextResult;
            }
        }
        catch (Exception)
        {
            return 1;
        }
    }
}
	
/// <summary>
/// Summary description for ForeignKeyEnumerator.
/// </summary>
public class ForeignKeyEnumerator : IEnumerator 
{
    private int _position;
    private ForeignKeyCollection _foreignKeys;
    public ForeignKeyEnumerator(ForeignKeyCollection foreignKeys)
    {
        _foreignKeys = foreignKeys;
        _position = -1;
    }
		
    public void Reset()
    {
        _position = -1;
    }
		
    object IEnumerator.Current
    {
        get
        {
            return _foreignKeys[_position];
        }
    }
    public ForeignKey Current
    {
        get
        {
            return _foreignKeys[_position];
        }
    }
    public bool MoveNext()
    {
        if (_position < _foreignKeys.Count - 1){
            _position++;
            return true;
        }
        return false;
    }
}
	
/// <summary>
/// Summary description for ForeignKeyCollection.
/// </summary>
public class ForeignKeyCollection:EntityCollection
{
    public ForeignKeyCollection():
        base()
    {
    } 
    public ForeignKeyCollection(bool sortCollection):
        base (sortCollection)
    {
    } 
    public ForeignKeyCollection(bool sortCollection, bool allowDoubleEntry):
        base (sortCollection,allowDoubleEntry)
    {
    } 
    public ForeignKeyCollection(bool sortCollection, bool allowDoubleEntry, IComparer comparer):
        base (sortCollection,allowDoubleEntry,comparer)
    {
    } 
    public ForeignKey this[int idx]{
        get{
            if (idx >= elements.Count){
                return null;
            }
            return (ForeignKey)elements[idx];
        }
    }
    public bool Contains(ForeignKey foreignKey)
    {
        return (GetElement(foreignKey) != null);
    }
    public bool Contains(string name)
    {
        // Foreign keys are looked up with an empty owner, by name only.
        Entity oEntity = new Entity(string.Empty, name, ObjectType.ForeignKey);
        return (GetElement(oEntity) != null);
    }
	public ForeignKey GetItem(string  name)
	{
		Entity	oEntity = new Entity(String.Empty, name, ObjectType.ForeignKey);
		return (ForeignKey)GetElement(oEntity);
	}
    public int Add(ForeignKey foreignKey)
    {
        return base.Add(foreignKey);
    }
    public void Remove(ForeignKey foreignKey)
    {
        elements.Remove(foreignKey);
    }
    public ForeignKeyEnumerator GetEnumerator()
    {
        return new ForeignKeyEnumerator(this);
    }
    #region Private serialize methods
    /// <summary>
    /// Serializes the entity data. (Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
    {
        try
        {
            base.SerializeEntity (oWriter,iOptions, oLog);
            foreach (ForeignKey oForeignKeyObject in this.elements)
            {
                oForeignKeyObject.SerializeEntity(oWriter, iOptions, oLog);
            }
        }
        catch (SchemaDataException oException)
        {
            throw oException;
        }
        catch (Exception oException)
        {
            throw new SchemaDataException("errSerializeSaveObjects", oException);
        }
    }
    /// <summary>
    /// Create Object from serialized data.(Not part of public Interface)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ForeignKeyCollection(mibeDexBinaryReader reader, IComparer comparer, byte options, string version)
    {
        // Reads the same layout the base SerializeEntity writes: sorted flag, double-entry flag,
        // element count, then each foreign key. Unlike the other collections, nothing here is
        // wrapped in SchemaDataException, so a read failure reaches the caller as the reader's own
        // exception.
        this.comparer = comparer ;
        this.isSorted = reader.ReadBoolean();
        this.allowDoubleEntries = reader.ReadBoolean();
        
        int count = reader.ReadInt32();		
        elements = new ArrayList();
        
        for (int i=0; i<count; i++)
        {
            // Add goes through the base collection, so the comparer and the sorted and
            // double-entry flags just read apply while loading. They must be set before this loop.
            Add(new ForeignKey(reader, options, version));
        }
    }
    #endregion 

}

public class FileStreamBase : ISerializableEntity
{
	#region Fields
	protected string				fileGroup;
	protected string				partitionScheme;
	#endregion Fields
	
	#region Constructors
	public FileStreamBase(string fileGroup, string partitionScheme)
	{
		this.fileGroup			= fileGroup;
		this.partitionScheme	= partitionScheme;
	}
	/// <summary>
	/// Both values start as empty strings, so the object starts out blank.
	/// </summary>
	internal FileStreamBase()
	{
		this.fileGroup			= string.Empty;
		this.partitionScheme	= string.Empty;
	}
	
	/// <summary>
	/// Reads file group, then partition scheme, in the order SerializeEntity writes them. The
	/// options and version are not used.
	/// </summary>
	internal FileStreamBase(mibeDexBinaryReader reader, byte options, string version)
	{
		this.fileGroup			= reader.ReadString();
		this.partitionScheme	= reader.ReadString();
	}
	#endregion Constructors
	
	#region Properties
	public string FileGroup
	{
		get
		{
			return this.fileGroup;
		}
		set
		{
			this.fileGroup			= value;
		}
	}
	public string PartitionSchema
	{
		get
		{
			return this.partitionScheme;
		}
		set
		{
			this.partitionScheme	= value;
		}
	}
	/// <summary>
	/// Blank only when both values are empty strings. Null values do not count as blank.
	/// </summary>
	public bool IsBlank
	{
		get
		{
			return (this.fileGroup == string.Empty && this.partitionScheme == string.Empty);
		}
	}
	#endregion Properties
	#region Methods
	/// <summary>
	/// The partition scheme takes precedence. The file group is used only when the partition scheme
	/// is empty.
	/// </summary>
	public string GetDefinition()
	{
		if (this.partitionScheme == string.Empty)
		{
			return string.Format("FILESTREAM_ON [{0}]", this.fileGroup);
		}
		else
		{
			return string.Format("FILESTREAM_ON [{0}]", this.partitionScheme);
		}
	}
	
    public void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
    {
        writer.Write(this.fileGroup);
        writer.Write(this.partitionScheme);
    }
	#endregion Methods
}
}
