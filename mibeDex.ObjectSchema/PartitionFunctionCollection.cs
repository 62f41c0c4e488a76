/*
 * Gives partition functions a typed collection over EntityCollection's element list, with an
 * enumerator so foreach yields PartitionFunction. Lookups by name build a probe Entity with an
 * empty owner and leave the matching to the base GetElement. Serialization writes the base header
 * and then each function in turn. The reader constructor reads the sort flag, the duplicate flag
 * and a count, then builds that many functions.
 */
using System;
using System.Collections;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	#region PartitionFunctionEnumerator
	/// <summary>
	/// Summary description for PartitionFunctionEnumerator.
	/// </summary>
	public class PartitionFunctionEnumerator : IEnumerator
	{
		// get access to our entity collection
		private int _position;
		/// <summary>
		/// The position starts at -1, so the first MoveNext lands on index 0.
		/// </summary>
		private PartitionFunctionCollection _partitionFunctions;
		public PartitionFunctionEnumerator(PartitionFunctionCollection partitionFunctions)
		{
			_partitionFunctions = partitionFunctions;
			_position = -1;
		}

		// Declare the Reset method required by IEnumerator:
		public void Reset()
		{
			_position = -1;
		}

		// Declare the Current property required by IEnumerator:
		object IEnumerator.Current 
		{
			get 
			{
				// Reading Current before MoveNext passes -1 to the indexer, whose null return
				// covers only the upper bound.
				return _partitionFunctions[_position];
			}
		}

		public PartitionFunction Current
		{
			get
			{
				return _partitionFunctions[_position];
			}
		}

		// Declare the MoveNext method required by IEnumerator:
		public bool MoveNext()
		{
			// Count is read on every call. With 3 elements, MoveNext moves to 0, 1 and 2 and then
			// returns false.
			if (_position < _partitionFunctions.Count - 1)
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
	#endregion

	/// <summary>
	/// Summary description for PartitionFunctionCollection.
	/// </summary>
	public class PartitionFunctionCollection : EntityCollection
	{
		#region Constructors
		public PartitionFunctionCollection():base()
		{
		}

		public PartitionFunctionCollection(bool sortCollection): base(sortCollection)
		{
		}
		#endregion

		#region Public properties
		public PartitionFunction this[int idx]
		{
			get
			{
				// An index at or past Count returns null instead of throwing; a negative index
				// goes to the list unchecked.
				if (idx >= base.elements.Count)
					return null;
				else
					return (PartitionFunction)base.elements[idx];
			}
		}

		#endregion

		#region Methods
		public bool Contains(PartitionFunction partitionFunction)
		{
			return (base.GetElement(partitionFunction) != null);
		}

		public bool Contains(string name)
		{
			// The probe carries an empty owner, so whether a match is found depends on how the
			// base GetElement compares entities.
			Entity itemIn = new Entity("", name, ObjectType.PartitionFunction);
			return (base.GetElement(itemIn) != null);
		}

		public PartitionFunction GetItem(string name)
		{
			Entity itemIn = new Entity("", name, ObjectType.PartitionFunction);
			return (PartitionFunction)base.GetElement(itemIn);
		}

		public new int Add(PartitionFunction partitionFunction)
		{
			return base.Add (partitionFunction);
		}

		public void Remove(PartitionFunction partitionFunction)
		{
			// Removes straight from the element list, taking the first element the list considers
			// equal.
			base.elements.Remove(partitionFunction);
		}

		public PartitionFunctionEnumerator GetEnumerator()
		{	
			return new PartitionFunctionEnumerator(this);
		}
		#endregion

		#region Serialization
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(
			mibeDexBinaryWriter oWriter, 
			byte iOptions, mibeDexLogUtil oLog)
		{
			try 
			{      
				// The reader constructor expects the base to have written the sort flag, the
				// duplicate flag and the count, in that order.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach(PartitionFunction partitionFunction in this.elements)
				{
					partitionFunction.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException oEx)
			{
				// A SchemaDataException from a single function passes through unchanged, and any
				// other error is wrapped with the save key.
				throw oEx;
			}
			catch(Exception oEx) 
			{
				SchemaDataException oDataEx;
				oDataEx = new SchemaDataException("errSerializeSaveObjects", oEx);
				throw oDataEx;
			}
		}
        [EditorBrowsable(EditorBrowsableState.Never)]
		public PartitionFunctionCollection(mibeDexBinaryReader oReader , 
			IComparer comparer,	byte iOptions, Database oParent, string sVersion)
		{
			try 
			{
				this.comparer		= comparer;
				this.isSorted		= oReader.ReadBoolean();
				this.allowDoubleEntries = oReader.ReadBoolean();
				int iCount			= oReader.ReadInt32();
				this.elements		= new ArrayList();

				for(int i=0; i < iCount; i++)
				{					
					// Each function receives the parent database and the snapshot version, and
					// goes in through Add.
					this.Add(new PartitionFunction(oReader, iOptions, oParent, sVersion));
				}
			}
			catch(SchemaDataException oEx)
			{
				throw oEx;
			}
			catch(Exception oEx) 
			{
				SchemaDataException oDataEx;
				oDataEx = new SchemaDataException("errSerializeLoadObjects", oEx);
				throw oDataEx;
			}
		}
		#endregion

	}
}
