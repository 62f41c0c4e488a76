/*
 * Typed wrapper over EntityCollection for ServiceMessageType entries. Lookups build a probe Entity
 * from owner, name and ObjectType.ServiceMessageType, pass it to GetElement, and treat a null
 * result as absent. Name-only overloads assume owner "dbo". SerializeEntity writes the base data
 * and then each item, and the reader constructor rebuilds the collection from such a stream, so
 * the two must agree on layout. GetEnumerator returns a typed enumerator so foreach yields
 * ServiceMessageType without casts.
 */
using System;
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    public class ServiceMessageTypeCollection : EntityCollection
    {

        public ServiceMessageTypeCollection() : base ()
        {
        }
        
        public ServiceMessageTypeCollection(Boolean sortCollection) : base(sortCollection) 
        {
        }
        
        /// <summary>
        /// Only an index at or past the end returns null; any other index goes straight to the
        /// underlying list.
        /// </summary>
        public ServiceMessageType this[int idx]
        {
            get
            {
                if (idx >= elements.Count)
                    return null;
                return (ServiceMessageType)elements[idx];
            }
        }
        
        
        public Boolean Contains(ServiceMessageType serviceMessageType)
        {
            // Presence is decided by GetElement's lookup, not by reference identity in the list.
            return !(GetElement(serviceMessageType) == null);
        }
        
        public Boolean Contains(String name)
        {
            Entity t;
            // Name-only lookup fixes the owner to "dbo", so an item with another owner is not
            // found through this overload.
            t = new Entity("dbo", name, ObjectType.ServiceMessageType);

            return !(GetElement(t) == null);
        }
        
        public Boolean Contains(String owner, String name)
        {
            Entity t;
            t = new Entity(owner, name, ObjectType.ServiceMessageType);

            return !(GetElement(t) == null);
        }
        
        
        
        public ServiceMessageType GetItem(String owner, String name)
        {
            Entity t;
            t = new Entity (owner, name, ObjectType.ServiceMessageType);
            return (ServiceMessageType)GetElement (t);
        }

        public ServiceMessageType GetItem(String name)
        {
            Entity t;
            t = new Entity ("dbo", name, ObjectType.ServiceMessageType);
            return (ServiceMessageType)GetElement (t);
        }

        
        public Int32 Add(ServiceMessageType serviceMessageType)
        {
            // Goes through the base Add and passes on whatever index it returns.
            return base.Add(serviceMessageType);
        }
        

        public void Remove(ServiceMessageType serviceMessageType)
        {
            // Removes straight from the underlying list using the list's own equality check, not
            // through the probe-Entity lookup used by Contains and GetItem.
            elements.Remove(serviceMessageType);
        }
        
        
        
        public ServiceMessageTypeEnumerator GetEnumerator()
        {
            return new ServiceMessageTypeEnumerator(this);
        }
        
        #region Serialization
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, Byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                // Base data first, then items in list order. The reader constructor reads a count
                // and then constructs that many items, so each item must be written here.
                base.SerializeEntity(oWriter, iOptions, oLog);
                foreach (ServiceMessageType item in elements)
                {
                    item.SerializeEntity(oWriter, iOptions, oLog);
                }
            }
            catch (SchemaDataException sde)
            {
                // Schema errors pass through unchanged; any other exception is wrapped with the
                // save error key.
                throw sde;
            }
            catch (Exception e)
            {
                SchemaDataException newe = new SchemaDataException("errSerializeSaveObjects", e);
                throw newe;
            }
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ServiceMessageTypeCollection(mibeDexBinaryReader oReader, IComparer comparer, Byte iOptions, Database oParent, String sVersion)
        {
            int count;

            try
            {
                // The comparer comes from the caller, not the stream. It and the two flags are set
                // before the loop, so each Add during loading already sees them.
                this.comparer = comparer;
                this.isSorted = oReader.ReadBoolean();
                this.allowDoubleEntries = oReader.ReadBoolean();
                // Header read from the stream: sorted flag, duplicate flag, then item count. A
                // count of zero leaves an empty list.
                count = oReader.ReadInt32();
			
                elements = new ArrayList();
                for (int i = 0; i < count; i++)
                {
                    // Each ServiceMessageType constructor consumes its own bytes, which leaves the
                    // reader at the start of the next item.
                    Add(new ServiceMessageType(oReader, iOptions, oParent, sVersion));
                }
            }
            catch (SchemaDataException sde)
            {
                // Same pass-through and wrap rule as SerializeEntity, but with the load error key.
                throw sde;
            }
            catch (Exception e)
            {
                SchemaDataException newe = new SchemaDataException("errSerializeLoadObjects", e);
                throw newe;
            }
        }
        #endregion
    }
}
