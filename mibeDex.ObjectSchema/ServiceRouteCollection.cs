/*
 * Typed wrapper over EntityCollection for ServiceRoute entries. Contains and GetItem build a probe
 * Entity with ObjectType.ServiceRoute and ask GetElement for it, with null meaning absent. The
 * name-only forms use owner "dbo". SerializeEntity writes base data followed by every route, while
 * the reader constructor reads flags, a count and that many routes. Those two paths must stay in
 * step. GetEnumerator hands out a typed enumerator for foreach.
 */
using System;
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    public class ServiceRouteCollection : EntityCollection
    {

        public ServiceRouteCollection() : base ()
        {
        }
        
        public ServiceRouteCollection(Boolean sortCollection) : base(sortCollection) 
        {
        }
        
        /// <summary>
        /// Returns null only for an index at or beyond the end; smaller indices are passed to the
        /// underlying list.
        /// </summary>
        public ServiceRoute this[int idx]
        {
            get
            {
                if (idx >= elements.Count)
                    return null;
                return (ServiceRoute)elements[idx];
            }
        }
        
        
        public Boolean Contains(ServiceRoute serviceRoute)
        {
            return !(GetElement(serviceRoute) == null);
        }
        
        public Boolean Contains(String name)
        {
            Entity t;
            // Owner is fixed to "dbo" here, so routes with another owner are only reachable
            // through the owner/name overload.
            t = new Entity("dbo", name, ObjectType.ServiceRoute);

            return !(GetElement(t) == null);
        }
        
        public Boolean Contains(String owner, String name)
        {
            Entity t;
            t = new Entity(owner, name, ObjectType.ServiceRoute);

            return !(GetElement(t) == null);
        }
        
        
        
        public ServiceRoute GetItem(String owner, String name)
        {
            Entity t;
            t = new Entity (owner, name, ObjectType.ServiceRoute);
            return (ServiceRoute)GetElement (t);
        }

        public ServiceRoute GetItem(String name)
        {
            Entity t;
            t = new Entity ("dbo", name, ObjectType.ServiceRoute);
            return (ServiceRoute)GetElement (t);
        }

        
        public Int32 Add(ServiceRoute serviceRoute)
        {
            // Delegates to the base Add and returns its result.
            return base.Add(serviceRoute);
        }
        

        public void Remove(ServiceRoute serviceRoute)
        {
            // Removes directly from the list by its equality check, bypassing the GetElement
            // lookup.
            elements.Remove(serviceRoute);
        }
        
        
        
        public ServiceRouteEnumerator GetEnumerator()
        {
            return new ServiceRouteEnumerator(this);
        }
        
        #region Serialization
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, Byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                // Items follow the base data in list order, matching the count-then-items layout
                // the loading constructor expects.
                base.SerializeEntity(oWriter, iOptions, oLog);
                foreach (ServiceRoute item in elements)
                {
                    item.SerializeEntity(oWriter, iOptions, oLog);
                }
            }
            catch (SchemaDataException sde)
            {
                // Schema errors are rethrown as they are; other exceptions become a
                // SchemaDataException with the save key.
                throw sde;
            }
            catch (Exception e)
            {
                SchemaDataException newe = new SchemaDataException("errSerializeSaveObjects", e);
                throw newe;
            }
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ServiceRouteCollection(mibeDexBinaryReader oReader, IComparer comparer, Byte iOptions, Database oParent, String sVersion)
        {
            int count;

            try
            {
                // The caller's comparer is assigned first, and the flags are read from the stream,
                // before any Add runs in the loop below.
                this.comparer = comparer;
                this.isSorted = oReader.ReadBoolean();
                this.allowDoubleEntries = oReader.ReadBoolean();
                // Number of routes that follow; zero gives an empty collection.
                count = oReader.ReadInt32();
			
                elements = new ArrayList();
                for (int i = 0; i < count; i++)
                {
                    // Each ServiceRoute constructor reads its own data and leaves the reader at
                    // the next route.
                    Add(new ServiceRoute(oReader, iOptions, oParent, sVersion));
                }
            }
            catch (SchemaDataException sde)
            {
                // Load failures other than schema errors are wrapped with the load key.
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
