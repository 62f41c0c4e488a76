using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    /// <summary>
    /// Typed collection of ManagedAssembly entities built on EntityCollection, with a
    /// position-based enumerator, key lookups and binary save and load. Lookups by name build a
    /// temporary Entity key of type ManagedAssembly and pass it to the base GetElement. Calls that
    /// give only a name fill in "dbo" as the owner. The reading constructor reads a sorted flag, a
    /// double-entry flag and a count, then builds that many assemblies for the given Database. Save
    /// errors are reported as SchemaDataException "errSerializeSaveObjects" and load errors as
    /// "errSerializeLoadObjects", while exceptions that already have that type pass through.
    /// </summary>
    public class ManagedAssemblyEnumerator : IEnumerator
    {
        /// <summary>
        /// -1 means before the first element, so MoveNext must be called before Current is read.
        /// </summary>
        private int _position = -1;
        private ManagedAssemblyCollection _managedAssemblys;

        public ManagedAssemblyEnumerator(ManagedAssemblyCollection managedAssemblys)
        {
            _managedAssemblys = managedAssemblys;
            _position = -1;
        }

        public void Reset()
        {
            _position = -1;
        }

        object IEnumerator.Current
        {
            get { return _managedAssemblys[_position]; }
        }

        public ManagedAssembly Current
        {
            get { return _managedAssemblys[_position]; }
        }

        public bool MoveNext()
        {
            // Example: with Count 3, positions 0, 1 and 2 are visited, then MoveNext returns
            // false.
            if (_position < _managedAssemblys.Count - 1)
            {
                _position++;
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class ManagedAssemblyCollection : EntityCollection
    {
        public ManagedAssemblyCollection() : base() { }
        public ManagedAssemblyCollection(bool sortCollection) : base(sortCollection) { }

        public ManagedAssembly this[int idx]
        {
            // An index at or past Count returns null instead of throwing.
            get { return ((idx < elements.Count) ? (ManagedAssembly)elements[idx] : null); }
        }

        public bool Contains(ManagedAssembly managedAssembly)
        {
            return (GetElement(managedAssembly) != null);
        }

        /// <summary>
        /// The owner is fixed as "dbo": Contains("X") looks for dbo.X and does not find X under
        /// another owner.
        /// </summary>
        public bool Contains(string name)
        {
            Entity managedAssembly = new Entity("dbo", name, ObjectType.ManagedAssembly);
            return (GetElement(managedAssembly) != null);
        }

        public bool Contains(string owner, string name)
        {
            // The lookup key is owner, name and ObjectType.ManagedAssembly, matched by the base
            // GetElement.
            Entity managedAssembly = new Entity(owner, name, ObjectType.ManagedAssembly);
            return (GetElement(managedAssembly) != null);
        }

        public ManagedAssembly GetItem(string owner, string name)
        {
            Entity managedAssembly = new Entity(owner, name, ObjectType.ManagedAssembly);
            // When nothing matches, GetElement's result is cast and returned as is.
            return (ManagedAssembly)GetElement(managedAssembly);
        }

        public ManagedAssembly GetItem(string name)
        {
            Entity managedAssembly = new Entity("dbo", name, ObjectType.ManagedAssembly);
            return (ManagedAssembly)GetElement(managedAssembly);
        }

        public int Add(ManagedAssembly managedAssembly)
        {
            return base.Add(managedAssembly);
        }

        public void Remove(ManagedAssembly managedAssembly)
        {
            // Removes straight from the underlying list, without going through a base-class
            // method.
            this.elements.Remove(managedAssembly);
        }

        public ManagedAssemblyEnumerator GetEnumerator()
        {
            return new ManagedAssemblyEnumerator(this);
        }

        #region Serialization Support
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
        {
            try
            {
                base.SerializeEntity(oWriter, iOptions, oLog);

                foreach (ManagedAssembly managedAssembly in this.elements)
                    managedAssembly.SerializeEntity(oWriter, iOptions, oLog);
            }
            catch (SchemaDataException oEx)
            {
                // Rethrown as is so that an existing error key is kept rather than wrapped again.
                throw (oEx);
            }
            catch (Exception e)
            {
                telneLio.SchemaDataException oEx = new telneLio.SchemaDataException("errSerializeSaveObjects", e);
                throw (oEx);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ManagedAssemblyCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion)
        {
            try
            {
                this.comparer = comparer;

                // Read order is the sorted flag, the double-entry flag, the count and then the
                // records.
                this.isSorted = oReader.ReadBoolean();
                this.allowDoubleEntries = oReader.ReadBoolean();

                int iCount = oReader.ReadInt32();
                elements = new ArrayList();
                for (int i = 0; i < iCount; i++)
                    this.Add(new ManagedAssembly(oReader, iOptions, oParent, sVersion));
            }
            catch (SchemaDataException oEx)
            {
                throw (oEx);
            }
            catch (Exception e)
            {
                // Any other load error is wrapped under "errSerializeLoadObjects".
                telneLio.SchemaDataException oEx = new telneLio.SchemaDataException("errSerializeLoadObjects", e);
                throw (oEx);
            }
        }
        #endregion Serialization Support
    }

}
