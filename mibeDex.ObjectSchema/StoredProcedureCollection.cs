/*
 * Typed wrapper over EntityCollection for StoredProcedure entries, with extra constructors that
 * pass sort, duplicate and comparer settings to the base. Lookups build a probe Entity with
 * ObjectType.StoredProcedure and treat a null GetElement result as absent; GetItem by name alone
 * assumes owner "dbo". Sort reorders the list by any external comparer. Loading from a binary
 * stream can drop procedures whose names a SchemaFilter rejects. SerializeEntity writes base data
 * and then every procedure, matching the flags, count and items the loading constructor reads.
 */
using System;
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    public class StoredProcedureCollection : EntityCollection
    {

        public StoredProcedureCollection() : base ()
        {
        }
        
        public StoredProcedureCollection(Boolean sortCollection) : base(sortCollection) 
        {
        }
        
        public StoredProcedureCollection(Boolean sortCollection, Boolean allowDoubleEntry) : base (sortCollection, allowDoubleEntry)
        {
        }
        
        public StoredProcedureCollection(Boolean sortCollection, Boolean allowDoubleEntry, IComparer comparer) : base (sortCollection, allowDoubleEntry, comparer)
        {
        }

        /// <summary>
        /// Null only for an index at or past the end; any other index is handed to the underlying
        /// list.
        /// </summary>
        public StoredProcedure this[int idx]
        {
            get
            {
                if (idx >= elements.Count)
                    return null;
                return (StoredProcedure)elements[idx];
            }
        }
        
        
        public Boolean Contains(StoredProcedure procedure)
        {
            return !(GetElement(procedure) == null);
        }
        
        public Boolean Contains(String owner, String name)
        {
            Entity t;
            // Both owner and name must match through GetElement for the procedure to be found.
            t = new Entity(owner, name, ObjectType.StoredProcedure);

            return !(GetElement(t) == null);
        }
        
        
        
        public StoredProcedure GetItem(String owner, String name)
        {
            Entity t;
            t = new Entity (owner, name, ObjectType.StoredProcedure);
            return (StoredProcedure)GetElement (t);
        }

        public StoredProcedure GetItem(String name)
        {
            Entity t;
            t = new Entity ("dbo", name, ObjectType.StoredProcedure);
            // The owner is fixed to "dbo", so procedures with another owner need the owner/name
            // overload.
            return (StoredProcedure)GetElement (t);
        }

        
        public Int32 Add(StoredProcedure procedure)
        {
            // Delegates to the base Add and returns its result.
            return base.Add(procedure);
        }
        

        public void Remove(StoredProcedure procedure)
        {
            // Removes straight from the list by its equality check, not through GetElement.
            elements.Remove(procedure);
        }
        
        public void Sort (IComparer comparer)
        {
            // A null comparer leaves the order as it is.
            if (comparer == null)
                return;

            elements.Sort(comparer);
            // Marks the list as not sorted, since the order now follows the caller's comparer
            // rather than the collection's.
            isSorted = false;
        }
        
        public StoredProcedureEnumerator GetEnumerator()
        {
            return new StoredProcedureEnumerator(this);
        }
        
        #region Serialization
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, Byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                // Base data first, then each procedure in current list order, which is the layout
                // the loading constructor reads back.
                base.SerializeEntity(oWriter, iOptions, oLog);
                foreach (StoredProcedure item in elements)
                {
                    item.SerializeEntity(oWriter, iOptions, oLog);
                }
            }
            catch (SchemaDataException sde)
            {
                // Schema errors pass through; other failures are wrapped with the save error key.
                throw sde;
            }
            catch (Exception e)
            {
                SchemaDataException newe = new SchemaDataException("errSerializeSaveObjects", e);
                throw newe;
            }
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public StoredProcedureCollection(mibeDexBinaryReader oReader, IComparer comparer, Byte iOptions, Database oParent, SchemaFilter schemaFilter, String sVersion)
        {
            StoredProcedure item;
            int count;

            try
            {
                // The comparer comes from the caller and the flags come from the stream, all set
                // before any Add in the loop.
                this.comparer = comparer;
                this.isSorted = oReader.ReadBoolean();
                this.allowDoubleEntries = oReader.ReadBoolean();
                // Count of procedures stored in the stream, including any the filter will drop.
                count = oReader.ReadInt32();
			
                elements = new ArrayList();
                for (int i = 0; i < count; i++)
                {
                    item = new StoredProcedure(oReader, iOptions, oParent, sVersion);
                    // Each procedure is fully read even when the filter rejects it, so the reader
                    // stays aligned with the next one. A null filter keeps every procedure.
                    if (schemaFilter == null || schemaFilter.IsValid(item.Name))
                        Add(item);
                }
            }
            catch (SchemaDataException sde)
            {
                // Same pass-through rule on load; other exceptions get the load error key.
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
