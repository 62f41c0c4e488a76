/*
 * Holds the definition and settings of a server-level SQL Server trigger and moves them to and
 * from a binary schema stream. The two public constructors start from the defaults in Init. The
 * reader constructor instead rebuilds every field from the stream, and SerializeEntity writes
 * those same fields in the same order, so the two must change together. The definition text is
 * stored compressed when the options byte carries the CompressText flag. ScriptObject turns the
 * trigger into a script, using the batch delimiter of its parent server when a parent is set.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  /// <summary>SQL Server trigger.</summary>
  public class ServerTrigger : Entity, IClrImplementation
  {

    private	bool									bIsQuotedIdentifierOn;
    private	bool									bIsAnsiNullsOn;
    private	bool									bIsEnabled;
    private	bool									bIsEncrypted;
    private string sObjText;
    private ServerTriggerExecutionContext iExecContext;
    private string                              sExecPrincipal;
    private bool                                bClrObject;
    private string                              sAssemblySchema;
    private string                              sAssemblyName;
    private string                              sClassName;
    private string                              sMethodName;

    /// <summary>
    /// Gives every string a non-null starting value and sets the execution context to Caller; the
    /// four bool settings keep the false default of their fields.
    /// </summary>
    private void Init()
    {
      sObjText						        = "";
      iExecContext                          = ServerTriggerExecutionContext.Caller;
      sExecPrincipal                        = string.Empty;
      bClrObject                            = false;
      sAssemblySchema                       = string.Empty;
      sAssemblyName                         = string.Empty;
      sClassName                            = string.Empty;
      sMethodName                           = string.Empty;
    }

    /// <summary>Default trigger constructor.</summary>
    public ServerTrigger()
    {
      // The type tag is set here because this constructor makes no base call that passes it.
      objectType						    = ObjectType.ServerTrigger;
      Init();
    }

    /// <summary>Constructor to build object from object name.</summary>
    public ServerTrigger(string name) : base("", name, ObjectType.ServerTrigger)
    {
      // The base receives an empty owner and the given name; Init then applies the same defaults
      // as the parameterless constructor.
      Init();
    }

    /// <summary>
    /// Rebuilds a trigger from a stream written by SerializeEntity. Each read must line up with the
    /// write at the same position, or every later field is read from the wrong bytes. Init is not
    /// called, because every field is assigned from the stream.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ServerTrigger(mibeDexBinaryReader oReader, byte iOptions, SQLServer oParent)
    {
      int												iLen;
      byte[]											bytes;

      try
      {
        objectType							    = ObjectType.ServerTrigger;
        parent								    = oParent;
        // oParent is dereferenced here, so a null parent ends in the SchemaDataException thrown
        // below.
        version								    = oParent.SqlServerVersion;

        owner								    = oReader.ReadString();
        name									= oReader.ReadString();

        bIsQuotedIdentifierOn					= oReader.ReadBoolean();
        bIsAnsiNullsOn							= oReader.ReadBoolean();
        bIsEnabled								= oReader.ReadBoolean();
        bIsEncrypted							= oReader.ReadBoolean();

        // Compressed text is stored as an Int32 byte count followed by that many bytes, which
        // ExpandData turns back into the string; otherwise the text is a single plain string.
        if ((iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0)
        {
          iLen									= oReader.ReadInt32();
          bytes									= oReader.ReadBytes(iLen);
          sObjText						        = mibeDexCompress.ExpandData(bytes);
        }
        else
          sObjText						        = oReader.ReadString();

        // The execution context is stored as its Int32 value and cast back without a range check,
        // so an unknown number becomes an unnamed enum value.
        iExecContext                            = (ServerTriggerExecutionContext)oReader.ReadInt32();
        sExecPrincipal                          = oReader.ReadString();
        // The CLR fields are read even when the flag is false, because SerializeEntity writes all
        // five unconditionally.
        bClrObject                              = oReader.ReadBoolean();
        sAssemblySchema                         = oReader.ReadString();
        sAssemblyName                           = oReader.ReadString();
        sClassName                              = oReader.ReadString();
        sMethodName                             = oReader.ReadString();
      }
      catch (Exception e)
      {
        // Any failure while reading, a truncated stream included, is rethrown under the
        // errSerializeLoadObject key together with the original exception.
        SchemaDataException						oException;
        oException								= new SchemaDataException("errSerializeLoadObject", e);
        throw oException;
      }
    }
		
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

    public bool IsEnabled
    {
      get 
      {
        return bIsEnabled;
      }
      set
      {
        bIsEnabled								= value;
      }
    }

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

    /// <summary>Trigger definition.</summary>
    public string Text
    {
      get 
      {
        return sObjText;
      }
      set
      {
        sObjText						        = value;
      }
    }

    /// <summary>Trigger execution context.</summary>
    public ServerTriggerExecutionContext ExecutionContextType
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

    /// <summary>Trigger execution principal.</summary>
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

    /// <summary>Indicates whether the trigger is implmented as a CLR trigger.</summary>
    public bool IsClrImplemented
    {
      get
      {
        return bClrObject;
      }
      set
      {
        bClrObject = value;
      }
    }

    public string AssemblyOwner
    {
      get
      {
        return sAssemblySchema ;
      }
      set
      {
        sAssemblySchema                     = value;
      }
    }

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

    /// <summary>
    /// Uses "GO" as the separator unless the trigger has a parent, which is then cast to SQLServer
    /// so that its BatchDelimiter is used. A null chunk from the scripter gives an empty string.
    /// </summary>
    override public string ScriptObject(long scriptType)
    {
      string											separator	= "GO";
      mibeDexScriptChunk oChunk;

      if (Parent != null)
        separator									= ((SQLServer)Parent).BatchDelimiter;

      oChunk										= mibeDexScriptObject2005.Script(this, scriptType, separator, 0, "");
      if(oChunk != null)
        return oChunk.Script;
      else
        return "";
    }

    /// <summary>
    /// Writes owner, name, the four settings, the text, the execution context as Int32, the
    /// principal, and then the CLR flag, assembly owner, assembly name, class and method; the
    /// reader constructor consumes them in exactly this order.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
    {
      byte[]										compressBytes;
      SchemaDataException						oException;

      try
      {
        oWriter.Write(owner);
        oWriter.Write(name);
        oWriter.Write(bIsQuotedIdentifierOn);
        oWriter.Write(bIsAnsiNullsOn);
        oWriter.Write(bIsEnabled);
        oWriter.Write(bIsEncrypted);
        // The byte count is written before the compressed bytes because the reader needs it to
        // know how many bytes to take.
        if ((iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0)
        {
          compressBytes										    = mibeDexCompress.CompressData(sObjText);
          oWriter.Write(compressBytes.Length);
          oWriter.Write(compressBytes);
        }
        else
          oWriter.Write(sObjText);

        oWriter.Write((int)iExecContext);
        oWriter.Write(sExecPrincipal);

        oWriter.Write(bClrObject);
        oWriter.Write(sAssemblySchema);
        oWriter.Write(sAssemblyName);
        oWriter.Write(sClassName);
        oWriter.Write(sMethodName);
      }
      catch (Exception e)
      {
        // Any write failure is rethrown as a SchemaDataException under errSerializeSaveObject,
        // together with the original exception.
        oException								= new SchemaDataException("errSerializeSaveObject", e);
        throw oException;
      }
    }
  }
}
