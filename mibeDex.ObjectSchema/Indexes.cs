/*
 * Typed collection of Index entities built on EntityCollection, with a position-based enumerator,
 * case-insensitive name lookups and binary save and load. The enumerator walks positions through
 * the collection's indexer. SerializeEntity writes the base collection data, then each index in
 * order. The reading constructor reads a sorted flag, a double-entry flag, a count and then that
 * many Index records, so it depends on the stream holding exactly that sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	public class IndexEnumerator : IEnumerator 
	{
		/// <summary>
		/// -1 places the enumerator before the first element, so MoveNext must be called before
		/// Current is read.
		/// </summary>
		private int _position = -1;
		private IndexCollection _indexes;

		public IndexEnumerator(IndexCollection indexes)
		{
			_indexes = indexes;
			_position = -1;
		}

		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current 
		{
			get{ return _indexes[_position]; }
		}

		public Index Current 
		{
			get{ return _indexes[_position]; }
		}

		public bool MoveNext()
		{
			// Example: with Count 3, MoveNext returns true three times, for positions 0, 1 and 2,
			// then false.
			if(_position < _indexes.Count - 1)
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

	public class IndexCollection : EntityCollection
	{
		public IndexCollection () : base() {}
		public IndexCollection (bool sortCollection):base(sortCollection) {}
		public IndexCollection (bool sortCollection,bool allowDoubleEntry) : base (sortCollection, allowDoubleEntry) {}
		public IndexCollection (bool sortCollection,bool allowDoubleEntry, IComparer comparer) : base (sortCollection, allowDoubleEntry, comparer) {}

		public Index this[int idx]
		{
			// An index at or past Count returns null instead of throwing.
			get { return ((idx < elements.Count)? (Index)elements[idx] : null);}
		}

		public bool Contains (Index index)
		{
			// Matches through the base GetElement lookup, not by name.
			return (GetElement(index) != null);
		}

		public bool Contains (string name)
		{
			foreach (Index index in elements)
			{
				// Linear scan that compares names with culture-aware, case-insensitive rules and
				// ignores owner; the first match wins.
				if (mibeDexFormat.StrCmpCultureIns (index.Name, name) == 0)
					return true;
			}
			return false;
		}

		public Index GetItem (string name)
		{
			foreach (Index index in elements)
			{
				if (mibeDexFormat.StrCmpCultureIns (index.Name, name) == 0)
					return index;
			}
			return null;
		}

		public int Add (Index index)
		{
			return base.Add (index);
		}

		public void Remove (Index index)
		{
            // Removes straight from the underlying list, without going through a base-class
            // method.
            this.elements.Remove(index);
		}

		public IndexEnumerator GetEnumerator()
		{
			return new IndexEnumerator (this);
		}

		#region Serialization Support
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override void SerializeEntity (mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try  
			{
				base.SerializeEntity (oWriter, iOptions, oLog);

				foreach (Index index in this.elements)
					index.SerializeEntity (oWriter, iOptions, oLog);
			}
			catch (mibeDex.telneLio.SchemaDataException oEx)
			{
				// Exceptions that are already SchemaDataException pass through; any other error is
				// wrapped under "errSerializeSaveObjects".
				throw (oEx);
			}
			catch (Exception e)
			{
				telneLio.SchemaDataException oEx = new telneLio.SchemaDataException ("errSerializeSaveObjects", e);
                throw (oEx); 
			}
		}
       
		[EditorBrowsable (EditorBrowsableState.Never)]
		public IndexCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, string sVersion)
		{
			this.comparer = comparer;

			// Read order is the sorted flag, the double-entry flag, the count and then the
			// records.
			this.isSorted = oReader.ReadBoolean ();
			this.allowDoubleEntries = oReader.ReadBoolean ();

			int iCount = oReader.ReadInt32 ();
			// The element list is rebuilt from scratch, and each record is added through Add.
			this.elements = new ArrayList ();
			for (int i = 0; i < iCount; i++)
				this.Add (new Index (oReader, iOptions, sVersion));
		}
		#endregion Serialization Support
	}
}
