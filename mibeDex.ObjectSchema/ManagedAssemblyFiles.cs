using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    /// <summary>
    /// Typed collection of ManagedAssemblyFile entities built on EntityCollection, with a
    /// position-based enumerator and binary save and load. SerializeEntity writes the base
    /// collection data, then each file in order. The reading constructor reads a sorted flag, a
    /// double-entry flag and a count, then builds that many files, handing each one the owning
    /// ManagedAssembly. This file has no try/catch, so errors during save or load reach the caller
    /// unwrapped.
    /// </summary>
    public class ManagedAssemblyFileEnumerator : IEnumerator
    {
        /// <summary>
        /// -1 means before the first element, so MoveNext must be called before Current is read.
        /// </summary>
        private int _position = -1;
        private ManagedAssemblyFileCollection _managedAssemblyFiles;

        public ManagedAssemblyFileEnumerator(ManagedAssemblyFileCollection managedAssemblyFiles)
        {
            _managedAssemblyFiles = managedAssemblyFiles;
            _position = -1;
        }

        public void Reset()
        {
            _position = -1;
        }

        object IEnumerator.Current
        {
            get { return _managedAssemblyFiles[_position]; }
        }

        public ManagedAssemblyFile Current
        {
            get { return _managedAssemblyFiles[_position]; }
        }

        public bool MoveNext()
        {
            // Example: with Count 2, MoveNext returns true for positions 0 and 1, then false.
            if (_position < _managedAssemblyFiles.Count - 1)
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

    public class ManagedAssemblyFileCollection : EntityCollection
    {
        public ManagedAssemblyFileCollection() : base() { }
        public ManagedAssemblyFileCollection(bool sortCollection) : base(sortCollection) { }

        public ManagedAssemblyFile this[int idx]
        {
            // An index at or past Count returns null instead of throwing.
            get { return ((idx < elements.Count) ? (ManagedAssemblyFile)elements[idx] : null); }
        }

        public bool Contains(ManagedAssemblyFile managedAssemblyFile)
        {
            // Matches through the base GetElement lookup.
            return (GetElement(managedAssemblyFile) != null);
        }

        public int Add(ManagedAssemblyFile managedAssemblyFile)
        {
            return base.Add(managedAssemblyFile);
        }

        public ManagedAssemblyFileEnumerator GetEnumerator()
        {
            return new ManagedAssemblyFileEnumerator(this);
        }

        #region Serialization Support
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
        {
            base.SerializeEntity(oWriter, iOptions, oLog);

            foreach (ManagedAssemblyFile managedAssemblyFile in this.elements)
                managedAssemblyFile.SerializeEntity(oWriter, iOptions, oLog);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ManagedAssemblyFileCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, ManagedAssembly oParent)
        {
            this.comparer = comparer;

            // Read order is the sorted flag, the double-entry flag, the count and then the
            // records.
            this.isSorted = oReader.ReadBoolean();
            this.allowDoubleEntries = oReader.ReadBoolean();

            int iCount = oReader.ReadInt32();
            elements = new ArrayList();
            for (int i = 0; i < iCount; i++)
                this.Add(new ManagedAssemblyFile(oReader, iOptions, oParent));
        }
        #endregion Serialization Support
    }

}
