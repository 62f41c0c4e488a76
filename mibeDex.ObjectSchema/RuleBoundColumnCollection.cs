using System;
using mibeDex.telneLio;
using System.Collections;
using System.IO;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{	
	/// <summary>
	/// Enables custom iteration over a collection.
	/// </summary>
	public class RuleBoundColumnEnumerator : IEnumerator
	{
		private int _position;
		private RuleBoundColumnCollection _ruleBoundColumns;
		/// <summary>
		/// Creates new instance of an enumerator of a given collection.
		/// </summary>
		/// <param name="ruleBoundColumns">Collection over which the caller wants to iterate.</param>
		public RuleBoundColumnEnumerator(RuleBoundColumnCollection ruleBoundColumns)
		{
			_ruleBoundColumns = ruleBoundColumns;
			// Starts before the first element; reading Current before MoveNext passes -1 to the
			// indexer, which throws.
			_position = -1;
		}
		/// <summary>
		/// Resets the cursor in a collection.
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}
		/// <summary>
		/// Gets the value of current element in the collection.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				return _ruleBoundColumns[_position];
			}
		}
		/// <summary>
		/// Gets the value of current element in the collection.
		/// </summary>
		public RuleBoundColumn Current
		{
			get
			{
				return _ruleBoundColumns[_position];
			}
		}
		/// <summary>
		/// Moves to the next element in the collection.
		/// </summary>
		/// <returns>False if there are no more elements.</returns>
		public bool MoveNext()
		{
			// Count is read on every call, so items added or removed mid-iteration are not
			// detected. Past the end the position stays on the last element.
			if(_position < _ruleBoundColumns.Count-1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
	}
	/// <summary>
	/// Represents a collection of <see cref="RuleBoundColumn"/>.
	/// </summary>
	public class RuleBoundColumnCollection : EntityCollection
	{
		/// <summary>
		/// Creates a new instance of a collection.
		/// </summary>
		public RuleBoundColumnCollection() {}

		///	<summary>
		///	Creates new instance and specifies by <paramref name="sortCollection"/> parameter that there should be 
		///	implied sorting by Name.
		/// </summary>
		public RuleBoundColumnCollection(bool sortCollection) : base(sortCollection) {}

		/// <summary>
		///	Gets or sets the item at the specified index.
		/// </summary>
		/// <param name="idx">Index of an item in the collection.</param>
		public RuleBoundColumn this[int idx] 
		{
			get
			{
				// Indexes at or past Count give null; negative ones reach ArrayList and throw.
				if (idx >= elements.Count)
					return null;
				else					
					return (RuleBoundColumn)elements[idx];
			}
		}
		/// <summary>
		///	Adds new item to the collection.
		/// </summary>
		/// <param name="ruleBoundColumn">RuleBoundColumn to be added to the collection.</param>
		public int Add(RuleBoundColumn ruleBoundColumn)
		{
			return base.Add(ruleBoundColumn);
		}
		/// <summary>
		/// Returns a new instance of an enumerator for the collection.
		/// </summary>
		/// <returns>New instance of an enumerator for the collection.</returns>
		public RuleBoundColumnEnumerator GetEnumerator()
		{
			return new RuleBoundColumnEnumerator(this);
		}
		/// <summary>
		/// Serializes the object
		/// </summary>
		/// <param name="oWriter"><see cref="mibeDexBinaryWriter"/></param>
		/// <param name="iOptions"><see cref="mibeDexSerializationOptions"/></param>
		/// <param name="oLog"><see cref="mibeDexLogUtil"/></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// Writes the header the reading constructor consumes (sorted flag, double-entry
				// flag, count) before the elements.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach (RuleBoundColumn ruleBound in elements)
					ruleBound.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException e)
			{
				throw e;
			}
			catch (Exception e)
			{
				SchemaDataException oSchemaException = new SchemaDataException("errSerializeSaveObjects", e);
				throw oSchemaException;
			}
		}
		/// <summary>
		/// Initializes instance of base entity from the information stored in a BinaryReader.
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="comparer"></param>
		/// <param name="iOptions"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RuleBoundColumnCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions)
		{
			// Reader errors here propagate unwrapped.
			this.comparer = comparer;
			// Sorted
			isSorted = oReader.ReadBoolean();
			// AllowDoubleEntries
			allowDoubleEntries = oReader.ReadBoolean();
			// Number of elements
			int iElementsNo = oReader.ReadInt32();

			// Flags and comparer are set before the loop so each Add runs with the stored
			// settings; a count of zero leaves the collection empty.
			elements = new ArrayList();
			for(int i=0; i < iElementsNo; i++)
				Add(new RuleBoundColumn(oReader, iOptions));
		}
	}
}
