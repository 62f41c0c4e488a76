/*
 * Gives spatial indexes a typed collection and a matching enumerator. It also holds a table of
 * default rank values and a comparer class with an empty constructor. The enumerator reads
 * elements through the collection's indexer by position, so it reflects the collection as it
 * stands at each step. Name lookups scan the list and treat a result of 0 from
 * mibeDexFormat.StrCmpCultureIns as a match. Saving writes the base data and then each index.
 * Loading reads the flags, a count and then each SpatialIndex, with no filtering.
 */
using System;
using System.ComponentModel;
using System.Collections;

using mibeDex;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	public class SpatialIndexEnumerator : IEnumerator
	{
		private int _position;

		private SpatialIndexCollection _indexes;
		
		public SpatialIndexEnumerator(SpatialIndexCollection indexes)
		{
			_indexes = indexes;
			// -1 places the enumerator before the first element, so the first MoveNext moves it to
			// index 0.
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
				// Each read goes through the collection indexer, so it returns null if the
				// collection has shrunk below the current position.
				return _indexes[_position];
			}
		}

		public SpatialIndex Current
		{
			get
			{
				return _indexes[_position];
			}
		}


		public bool MoveNext()
		{
			// With Count 3, MoveNext returns true three times, for positions 0, 1 and 2. At
			// position 2 the test 2 < 2 fails, so it returns false and the position does not
			// change.
			if (_position < _indexes.Count - 1)
			{
				_position++;
				
				return true;
			}

			return false;
		}
	}

	public class SpatialIndexCollection : EntityCollection
	{
		public SpatialIndexCollection() : base()
		{
		}

		public SpatialIndexCollection(bool sortCollection) : base(sortCollection)
		{
		}

		public SpatialIndexCollection(bool sortCollection, bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry)
		{
		}

		public SpatialIndexCollection(bool sortCollection, bool allowDoubleEntry, System.Collections.IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer)
		{
		}

		public SpatialIndex this[int idx]
		{
			get
			{
				if (idx >= this.elements.Count)
					return null;

				else
					return (SpatialIndex) this.elements[idx];
			}
		}

		public bool Contains(SpatialIndex index)
		{
			return ( this.GetElement(index) != null );
		}

		public bool Contains(string name)
		{
			// A linear scan in list order. If names repeat, the first match decides the result.
			foreach (SpatialIndex index in this.elements)
			{
				if (mibeDexFormat.StrCmpCultureIns(index.Name, name) == 0)
					return true;
			}
			
			return false;
		}

		public SpatialIndex GetItem(string name)
		{
			foreach (SpatialIndex index in this.elements)
			{
				if (mibeDexFormat.StrCmpCultureIns(index.Name, name) == 0)
					return index;
			}

			return null;
		}

		public int Add(SpatialIndex index)
		{
			return base.Add(index);
		}

		public void Remove(SpatialIndex index)
		{
			// Removes straight from the underlying list, using Equals-based matching.
			base.elements.Remove(index);
		}

		public SpatialIndexEnumerator GetEnumerator()
		{
			return new SpatialIndexEnumerator(this);
		}



		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// Write the parent out.
				base.SerializeEntity(oWriter, iOptions, oLog);

				// Then write out the spatial indexes.
				foreach (Entity oEntity in this.elements)
					((SpatialIndex) oEntity).SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException se)
			{
				// A SchemaDataException passes through unchanged. Other exceptions are wrapped as
				// errSerializeSaveObjects.
				throw se;
			}
			catch (Exception ex)
			{
				SchemaDataException se = new SchemaDataException("errSerializeSaveObjects", ex);
				
				throw se;
			}
		}

		/// <summary>
		/// Unlike the rule collection loader, this one has no filter and no try/catch, so reader
		/// errors reach the caller unwrapped.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SpatialIndexCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, string sVersion)
		{
			base.comparer = comparer;
			base.isSorted = oReader.ReadBoolean();
			base.allowDoubleEntries = oReader.ReadBoolean();
			int iCount = oReader.ReadInt32();
			base.elements = new ArrayList();		
			for (int i = 0; i < iCount; i++)
			{	
				// Each index is added through Add, in stream order.
				this.Add(new SpatialIndex(oReader, iOptions, sVersion));
			}
		}
	}

	/// <summary>
	/// Holds the default rank for each kind of object. Several kinds share a value: tables and
	/// users are both -500, and columns and certificates are both -400.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class DependencyRankDefault 
	{
		
		/// <summary>
		/// These fields are static and not readonly, so a change made at run time affects every
		/// caller that reads them afterward.
		/// </summary>
		internal static int tableRank = -500;

		internal static int viewRank = -300;

		internal static int procedureRank = 0;

		internal static int udfRank = -200;

		internal static int columnRank = -400;

		internal static int checkRank = -50;

		internal static int defaultRank = -40;
		
		internal static int userRank = -500;

		internal static int certificateRank = -400;

		internal static int asymmetricKeyRank = -300;

		internal static int symmetricKeyRank = -200;
	}

	/// <summary>
	/// Compares dependency objects.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed partial class DependencyHListComparer : IComparer
	{
		public DependencyHListComparer()
		{
		}
	}
}
