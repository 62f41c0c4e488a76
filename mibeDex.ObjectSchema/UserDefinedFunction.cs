/*
 * Models a user-defined function: its definition text, session settings, function type, execution
 * context, CLR binding, the objects it is schema-bound to, the check constraints, default
 * constraints and columns bound to it, and its extended properties. The public constructors start
 * from Initialize. The reader constructor instead rebuilds all state from a stream that
 * SerializeEntity writes in exactly the same order. Each optional section of that stream begins
 * with a marker string that is null for an empty collection, so any change to one side needs the
 * same change on the other.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  /// <summary>User-defined function.</summary>
  public class UserDefinedFunction : Entity, IExtendedProperty, IPermission, IClrImplementation
  {
    private	bool									bIsQuotedIdentifierOn;
    private	bool									bIsAnsiNullsOn;
    private	bool									bIsEncrypted;
    private	bool									bIsSchemaBound;

    /// <summary>
    /// Starts at DependencyRankDefault.udfRank in both initialising paths; the reader constructor
    /// then replaces it with the stored rank.
    /// </summary>
    private	int										iDependencyRank;
    private	bool									bDependencyInvalid;
      private FunctionType iUDFType;

    private string sObjText;

    private ExecutionContextType                iExecContext;
    private string                              sExecPrincipal;

    private bool                                bClrObject;
    private string                              sAssemblySchema;
    private string                              sAssemblyName;
    private string                              sClassName;
    private string                              sMethodName;

    /// <summary>
    /// The four bound collections are never null after construction: they start empty, and the
    /// reader constructor replaces one only when its section is present.
    /// </summary>
    private DBObjectCollection schemaBoundObjects;
    private DefaultConstraintCollection boundDefaults;
    private CheckConstraintCollection boundChecks;
    private ColumnCollection boundColumns;

    private ExtendedPropertyCollection		extendedProperties;

    /// <summary>
    /// Used by both public constructors. The reader constructor creates the same collections itself
    /// and reads the remaining fields from the stream.
    /// </summary>
    private void Initialize()
    {
      iDependencyRank							= DependencyRankDefault.udfRank;
      bDependencyInvalid						= false;
      sObjText								= "";
      iExecContext                            = ExecutionContextType.Caller;
      sExecPrincipal                          = string.Empty;
      bClrObject                              = false;
      sAssemblySchema                         = string.Empty;
      sAssemblyName                           = string.Empty;
      sClassName                              = string.Empty;
      sMethodName                             = string.Empty;
      schemaBoundObjects						= new DBObjectCollection();
      boundDefaults							= new DefaultConstraintCollection();
      boundChecks								= new CheckConstraintCollection();
      boundColumns							= new ColumnCollection();
      extendedProperties						= new ExtendedPropertyCollection();
    }

    /// <summary>Default constructor.</summary>
    public UserDefinedFunction()
    {
      objectType								= ObjectType.UserDefinedFunction;
      Initialize();
    }

    /// <summary>Constructor to build object from owner and name.</summary>
    public UserDefinedFunction(string owner, string name) : base(owner, name, ObjectType.UserDefinedFunction)
    {
      Initialize();
    }
    
    /// <summary>
    /// Rebuilds a function from the stream written by SerializeEntity. Each read must line up with
    /// the write at the same position, because the stream holds only values, with no field names.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public UserDefinedFunction(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
    {
      int												iLen;
      byte[]											bytes;

      try
      {
        // The collections are created before any read, so a section whose marker is null leaves an
        // empty collection rather than null.
        schemaBoundObjects						= new DBObjectCollection();
        iDependencyRank							= DependencyRankDefault.udfRank;
        bDependencyInvalid						= false;
        boundChecks								= new CheckConstraintCollection();
        boundDefaults							= new DefaultConstraintCollection();
        boundColumns							= new ColumnCollection();

        owner									= oReader.ReadString();
        name									= oReader.ReadString();

        objectType								= ObjectType.UserDefinedFunction;
        Parent									= oParent;
        // oParent is dereferenced here, so a null parent ends in the SchemaDataException thrown
        // below.
        version									= oParent.SqlServerVersion;

        // Compressed text is an Int32 byte count followed by that many bytes for ExpandData;
        // otherwise the text is a single plain string.
        if ((iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0)
        {
          iLen									= oReader.ReadInt32();
          bytes									= oReader.ReadBytes(iLen);
          sObjText							    = mibeDexCompress.ExpandData(bytes);
        }
        else
          sObjText							    = oReader.ReadString();
					
        // Here the text precedes the four settings, matching the write order in SerializeEntity.
        bIsQuotedIdentifierOn					= oReader.ReadBoolean();
        bIsAnsiNullsOn							= oReader.ReadBoolean();
        bIsEncrypted							= oReader.ReadBoolean();
        bIsSchemaBound							= oReader.ReadBoolean();

        // The stored rank and the invalid flag replace the defaults assigned at the top.
        iDependencyRank							= oReader.ReadInt32();
        bDependencyInvalid						= oReader.ReadBoolean();

        // Enum values are stored as Int32 and cast back without a range check.
        iUDFType							    = (FunctionType)oReader.ReadInt32();

        iExecContext                            = (ExecutionContextType)oReader.ReadInt32();
        sExecPrincipal                          = oReader.ReadString();

        // All five CLR fields are read even when the flag is false, because the writer writes them
        // unconditionally.
        bClrObject                              = oReader.ReadBoolean();
        sAssemblySchema                         = oReader.ReadString();
        sAssemblyName                           = oReader.ReadString();
        sClassName                              = oReader.ReadString();
        sMethodName                             = oReader.ReadString();

        // Each optional section starts with a marker string. A null marker means the writer had an
        // empty collection and nothing follows; any non-null marker means an Int32 count and that
        // many entries follow.
        if (oReader.ReadString() != null)
        {
          schemaBoundObjects					= new DBObjectCollection();
								
          iLen									= oReader.ReadInt32();
          // Each schema-bound object reads its own fields through the DBObject reading
          // constructor, the counterpart of DBObject.SerializeEntity.
          for (int i = 0; i < iLen; i++)
            schemaBoundObjects.Add(new DBObject(oReader, iOptions));
        }

        // bound check constraints
        if (oReader.ReadString() != null)
        {
          boundChecks							= new CheckConstraintCollection();
								
          iLen									= oReader.ReadInt32();
          for (int i = 0; i < iLen; i++)
          {
            // Each entry is three strings: the constraint name, then the table owner and the table
            // name, passed in the order they were written. The parent is a new Table holding only
            // that owner and name, not an object taken from the loaded database.
            CheckConstraint oCheck				= new CheckConstraint(oReader.ReadString());
            oCheck.Parent						= new Table(oReader.ReadString(), oReader.ReadString());
            boundChecks.Add(oCheck);
          }
        }

        // bound default constraints
        if (oReader.ReadString() != null)
        {
          boundDefaults							= new DefaultConstraintCollection();
								
          iLen									= oReader.ReadInt32();
          for (int i = 0; i < iLen; i++)
          {
            // Default constraints use the same three-string layout as check constraints.
            DefaultConstraint oDefault			= new DefaultConstraint(oReader.ReadString());
            oDefault.Parent						= new Table(oReader.ReadString(), oReader.ReadString());
            boundDefaults.Add(oDefault);
          }
        }

        // bound columns
        if (oReader.ReadString() != null)
        {
          boundColumns							= new ColumnCollection();
								
          iLen									= oReader.ReadInt32();
          for (int i = 0; i < iLen; i++)
          {
            // Column entries use the same layout: the column name, then the owner and name of its
            // table.
            Column oColumn						= new Column(oReader.ReadString());
            oColumn.Parent						= new Table(oReader.ReadString(), oReader.ReadString());
            boundColumns.Add(oColumn);
          }
        }

        // Extended properties close the record; they are read by the ExtendedPropertyCollection
        // reading constructor, with this function passed in and no comparer.
        extendedProperties						= new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
      }
      catch (Exception e)
      {
        // Any read failure is rethrown under errSerializeLoadFunction together with the original
        // exception.
        SchemaDataException						oException;
        oException								= new SchemaDataException("errSerializeLoadFunction", e);
        throw oException;
      }
    }
    
    /// <summary>User options: ANSI_NULLS.</summary>
    public bool AnsiNullsOn
    {
      get 
      {
        return bIsAnsiNullsOn;
      }
      set
      {
        bIsAnsiNullsOn							= value;
      }
    }

    /// <summary>User options: QUOTED_IDENTIFIER.</summary>
    public bool QuotedIdentifierOn
    {
      get 
      {
        return bIsQuotedIdentifierOn;
      }
      set
      {
        bIsQuotedIdentifierOn					= value;
      }
    }
		
    /// <summary>Indicates whether definition is encrypted.</summary>
    public bool IsEncrypted
    {
      get 
      {
        return bIsEncrypted;
      }
      set
      {
        bIsEncrypted							= value;
      }
    }

    /// <summary>Indicates whether definition is schemabound.</summary>
    public bool IsSchemaBound
    {
      get 
      {
        return bIsSchemaBound;
      }
      set
      {
        bIsSchemaBound							= value;
      }
    }

    /// <summary>Function type: inline, scalar or table.</summary>
    public FunctionType FunctionType
    {
      get 
      {
        return iUDFType;
      }
      set
      {
        iUDFType								= value;
      }
    }

    /// <summary>Indicates whether function is implemented in an assembly.</summary>
    public bool IsClrImplemented
    {
      get
      {
        return bClrObject;
      }
      set
      {
        bClrObject                          = value;
      }
    }

    /// <summary>Function definition.</summary>
    public string Text
    {
      get 
      {
        return sObjText;
      }
      set
      {
        sObjText = value;
      }
    }

    /// <summary>Function execution context.</summary>
    public ExecutionContextType ExecutionContextType
    {
      get
      {
        return iExecContext;
      }
      set
      {
        iExecContext                        = value;
      }
    }

    /// <summary>Function execution principal.</summary>
    public string ExecutionContextPrincipal
    {
      get
      {
        return sExecPrincipal;
      }
      set
      {
        sExecPrincipal                      = value;
      }
    }

    /// <summary>Schemabinding dependency rank.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int DependencyRank 
    {
      get
      {
        return iDependencyRank;
      }
      set
      {
        iDependencyRank						= value;
      }
    }

    /// <summary>Indicates whether the schemabinding dependency is valid.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool DependencyInvalid
    {
      get
      {
        return bDependencyInvalid;
      }
      set
      {
        bDependencyInvalid					= value;
      }
    }

    /// <summary>Collection of schemabound objects.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DBObjectCollection SchemaBoundObjects
    {
      get
      {
        return schemaBoundObjects;
      }
    }

    /// <summary>Collection of bound default constraints.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DefaultConstraintCollection BoundDefaultConstraints
    {
      get
      {
        return boundDefaults;
      }
    }

    /// <summary>Collection of bound check constraints.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public CheckConstraintCollection BoundCheckConstraints
    {
      get
      {
        return boundChecks;
      }
    }

    /// <summary>Collection of bound columns.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ColumnCollection BoundColumns
    {
      get  
      {
        return boundColumns;
      }
    }

    /// <summary>Gets or sets the assembly owner for a CLR function.</summary>
    public string AssemblyOwner
    {
      get
      {
        return sAssemblySchema;
      }
      set
      {
        sAssemblySchema                     = value;
      }
    }

    /// <summary>Gets or sets the assembly name for a CLR function.</summary>
    public string AssemblyName
    {
      get
      {
        return sAssemblyName;
      }
      set
      {
        sAssemblyName                       = value;
      }
    }
    
    /// <summary>Gets or sets the class name for a CLR function.</summary>
    public string ClassName
    {
      get
      {
        return sClassName;
      }
      set
      {
        sClassName                          = value;
      }
    }
    
    /// <summary>Gets or sets the method name for a CLR function.</summary>
    public string MethodName
    {
      get
      {
        return sMethodName;
      }
      set
      {
        sMethodName                         = value;
      }
    }

    public PermissionCollection ListPermissions()
    {
      return PermissionHelper.GetPermissions(this);
    }

    /// <summary>Collection of extended properties.</summary>
    public ExtendedPropertyCollection ExtendedProperties
    {
      get
      {
        return extendedProperties;
      }
    }		

    /// <summary>
    /// Scripts the function with the caller's batch separator and returns the chunk itself, which
    /// the other overload checks for null.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    override public mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
    {
      return mibeDexScriptObject.Script(this, scriptType, batchSeparator, true, string.Empty);
    }
    
    /// <summary>
    /// Uses "GO" unless a parent is set, which is then cast to Database so that its BatchDelimiter
    /// is used; a null chunk gives an empty string.
    /// </summary>
    override public string ScriptObject(long scriptType)
    {
      string											separator = "GO";
      mibeDexScriptChunk oChunk;

      if (Parent != null)
        separator								= ((Database)Parent).BatchDelimiter;

      oChunk									= mibeDexScriptObject.Script(this, scriptType, separator, true, "");
      if (oChunk != null)
        return oChunk.Script;
      else
        return "";
    }

    /// <summary>
    /// Writes owner, name, text, the four settings, the dependency rank and invalid flag, the
    /// function type and execution context as Int32, the principal and the CLR fields. The four
    /// optional sections and the extended properties follow, and the reader constructor consumes
    /// everything in this order.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
    {
      byte[]										compressBytes;
      SchemaDataException oException;

      try
      {
        // Logging happens only when a log is given and does not change what is written.
        if (oLog != null)
          oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "user-defined function " + FullName));

        oWriter.Write(owner);
        oWriter.Write(name);

        // The byte count precedes the compressed bytes so that the reader knows how many bytes to
        // take.
        if ((iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0)
        {
          compressBytes							= mibeDexCompress.CompressData(sObjText);
          oWriter.Write(compressBytes.Length);
          oWriter.Write(compressBytes);
        }
        else
          oWriter.Write(sObjText);
					
        oWriter.Write(bIsQuotedIdentifierOn);
        oWriter.Write(bIsAnsiNullsOn);
        oWriter.Write(bIsEncrypted);
        oWriter.Write(bIsSchemaBound);

        oWriter.Write(iDependencyRank);
        oWriter.Write(bDependencyInvalid);

        oWriter.Write((int)iUDFType);

        oWriter.Write((int)iExecContext);
        oWriter.Write(sExecPrincipal);

          // All five CLR fields are written whatever the flag says, so the record keeps one fixed
          // shape.
          oWriter.Write(bClrObject);
          oWriter.Write(sAssemblySchema);
          oWriter.Write(sAssemblyName);
          oWriter.Write(sClassName);
          oWriter.Write(sMethodName);

        // An empty collection writes only a null marker; the reader then skips the section and
        // keeps the empty collection it created.
        if (schemaBoundObjects.Count == 0)
          oWriter.Write((string)null);
        else
        {
          if (oLog != null)
            oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "objects bound with schema"));
					
          // The empty string is the presence marker, and the count and entries follow it.
          oWriter.Write("");
          oWriter.Write(schemaBoundObjects.Count);
          foreach (DBObject o in schemaBoundObjects)
            o.SerializeEntity(oWriter, iOptions, oLog);
        }

        // bound check constraints
        if (boundChecks.Count == 0)
          oWriter.Write((string)null);
        else
        {
          oWriter.Write("");
          oWriter.Write(boundChecks.Count);
          foreach (CheckConstraint oCheck in boundChecks)
          {
            // Only names are written: the constraint name and its table's owner and name. Parent
            // is dereferenced, so an item without a table ends the write with a
            // SchemaDataException.
            oWriter.Write(oCheck.Name);
            oWriter.Write(oCheck.Parent.Owner);
            oWriter.Write(oCheck.Parent.Name);
          }
        }			

        // bound default constraints
        if (boundDefaults.Count == 0)
          oWriter.Write((string)null);
        else
        {
          oWriter.Write("");
          oWriter.Write(boundDefaults.Count);
          foreach (DefaultConstraint oDefault in boundDefaults)
          {
            // Default constraints use the same name, table owner and table name layout that the
            // reader expects.
            oWriter.Write(oDefault.Name);
            oWriter.Write(oDefault.Parent.Owner);
            oWriter.Write(oDefault.Parent.Name);
          }
        }			

        // bound columns
        if (boundColumns.Count == 0)
          oWriter.Write((string)null);
        else
        {
          oWriter.Write("");
          oWriter.Write(boundColumns.Count);
          foreach (Column oColumn in boundColumns)
          {
            // Columns use the same layout: the column name, then its table's owner and name.
            oWriter.Write(oColumn.Name);
            oWriter.Write(oColumn.Parent.Owner);
            oWriter.Write(oColumn.Parent.Name);
          }
        }			

        // Extended properties are written last, matching the final read in the reader constructor.
        extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
      }
      catch (Exception e)
      {
        // Any write failure is rethrown under errSerializeSaveFunction together with the original
        // exception.
        oException								= new SchemaDataException("errSerializeSaveFunction", e);
        throw oException;
      }
    }
  }
}
