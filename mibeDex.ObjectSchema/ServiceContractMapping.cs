/*
 * Links a service contract to one message type and records how that type is mapped, copying the
 * message's owner and name as the mapping's own. SerializeEntity and the reader constructor share
 * one layout. The mapping type comes first as an Int32, followed by a marker string. The marker is
 * null when no message is set; otherwise it is empty and followed by the message owner and name.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  /// <summary>Service contract mapping.</summary>
  public class ServiceContractMapping : Entity
  {
    private ServiceMessageType oMessageType;
    private ContractMappingType iMappingType;

    /// <summary>Default service contract constructor.</summary>
    public ServiceContractMapping()
    {
      oMessageType                          = null;
    }

    /// <summary>Default service contract constructor.</summary>
    public ServiceContractMapping(ServiceMessageType messageType, ContractMappingType mappingType) : 
      base(messageType.Owner, messageType.Name, ObjectType.None)
    {
      oMessageType                          = messageType;
      iMappingType                          = mappingType;
    }

    /// <summary>Mapped service message.</summary>
    public ServiceMessageType MappedMessage
    {
      get 
      {
        return oMessageType;
      }
      set
      {
        oMessageType                        = value;
        // Owner and name follow the assigned message, so the mapping always carries the identity
        // of the message it points to.
        owner                               = value.Owner;
        name                                = value.Name;
      }
    }

    /// <summary>Contract mapping type.</summary>
    public ContractMappingType MappingType
    {
      get 
      {
        return iMappingType;
      }
      set
      {
        iMappingType                        = value;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
    {
      SchemaDataException						oException;

      try
      {
        oWriter.Write((int)iMappingType);

        // A null string marks an absent message. The reader tests only for null, so any non-null
        // marker, even an empty one, means that owner and name follow.
        if (oMessageType == null)
          oWriter.Write((string)null);
        else
        {
          if (oLog != null)
            oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "contract mapping to " + oMessageType.Name));

          // The empty string serves only as a presence marker; owner and name come after it.
          oWriter.Write("");
          oWriter.Write(oMessageType.Owner);
          oWriter.Write(oMessageType.Name);
        }
      }
      catch (Exception e)
      {
        oException								= new SchemaDataException("errSerializeSaveContract", e);
        throw oException;
      }
    }

    /// <summary>
    /// Reads back what SerializeEntity wrote, in the same order. oParent supplies the version, so a
    /// null parent ends in the wrapped exception below.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ServiceContractMapping(mibeDexBinaryReader oReader, byte iOptions, ServiceContract oParent)
    {
      SchemaDataException						oException;

      try
      {
        objectType	                            = ObjectType.None;
        parent									= oParent;
        version									= oParent.SqlServerVersion;

        iMappingType                            = (ContractMappingType)oReader.ReadInt32();

        // The first ReadString consumes the marker. The two calls in the next line are evaluated
        // left to right, so the owner is read before the name, matching the write order.
        if (oReader.ReadString() != null)
        {
          oMessageType = new ServiceMessageType(oReader.ReadString(), oReader.ReadString());
          owner                                 = oMessageType.Owner;
          name                                  = oMessageType.Name;
        }
        else
        {
          oMessageType                          = null;
        }
      }
      catch (Exception e)
      {
        // Any read failure is rethrown under errSerializeLoadContract together with the original
        // exception.
        oException								= new SchemaDataException("errSerializeLoadContract", e);
        throw oException;
      }
    }
  }
}
