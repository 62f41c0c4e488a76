using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Collections;
using mibeDex.telneLio;

/// <summary>
/// Contains mibeDex.ObjectSchema base class and objects
/// </summary>
namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// PartitionScheme enumerator
	/// </summary>
	public class PartitionSchemeEnumerator : IEnumerator
	{
		private int _position;
		private PartitionSchemeCollection _partitionSchemes;

		/// <summary>
		/// Initializes a new instance of the <see cref="PartitionSchemeEnumerator/> class.
		/// </summary>
		/// <param name="partitionSchemes">Collection of PartitionScheme objects.</param>
		public PartitionSchemeEnumerator(PartitionSchemeCollection partitionSchemes)
		{
			_partitionSchemes = partitionSchemes;
			_position = -1;
		}
        
		/// <summary>
		/// Reset enumerator.
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}

		#region IEnumerator Members

		object IEnumerator.Current
		{
			get
			{
				// If the position is past the end, null comes back; a position of -1 throws.
				return _partitionSchemes[_position];
			}
		}
        
		/// <summary>
		/// Gets the current PartitionScheme.
		/// </summary>
		public PartitionScheme Current
		{
			get
			{
				return _partitionSchemes[_position];
			}
		}

		/// <summary>
		/// Moves to next PartitionScheme.
		/// </summary>
		/// <returns>Returns false if no mor entries in collection.</returns>
		public bool MoveNext()
		{
			// The count is checked again on each step, so the walk follows changes made to the
			// collection while it runs.
			if(_position < _partitionSchemes.Count-1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
		#endregion
	}
    
	#region PartitionSchemeCollection class
	/// <summary>
	/// Represents a collection of the PartitionScheme objects.
	/// </summary>
	public class PartitionSchemeCollection : EntityCollection
	{   
		/// <summary>
		/// Initializes a new instance of the <see cref="PartitionSchemeCollection/> class.
		/// </summary>
		public PartitionSchemeCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PartitionSchemeCollection/> class.
		/// </summary>
		/// <param name="sortCollection">Set to true if collection have to be sorted.</param>
		public PartitionSchemeCollection(bool sortCollection) : base(sortCollection)
		{
		}

		/// <summary>
		/// Gets partition scheme at the specified index.
		/// </summary>
		/// <param name="idx">The zero-based index.</param>
		public PartitionScheme this[int idx]
		{
			get
			{   
				// A high index returns null and a negative index throws.
				if(idx >= this.elements.Count)
				{
					return null;
				}

				return (PartitionScheme)this.elements[idx]; 
			}
		}

		/// <summary>
		/// Explicit search for PartitionScheme in collection.
		/// </summary>
		/// <param name="partitionScheme">The instance of PartitionScheme.</param>
		/// <returns>True if specified PartitionScheme object is in collection, else false.</returns>
		public bool Contains(PartitionScheme partitionScheme)
		{
			if ( this.GetElement(partitionScheme)==null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
        
		/// <summary>
		/// The search PartitionScheme by name.
		/// </summary>
		/// <param name="name">Is name of searched PartitionScheme.</param>
		/// <returns>True if the specified PartitionScheme exists in collection, else false.</returns>
		public bool Contains(string name)
		{
			// Partition schemes are matched with an empty owner, unlike service instances, which
			// use "dbo".
			Entity _ent = new Entity("", name, ObjectType.PartitionScheme);
			if ( this.GetElement(_ent) == null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
        
		/// <summary>
		/// Explicit search for PartitionScheme in collection.
		/// </summary>
		/// <param name="name">Is name of wanted PartitionScheme object.</param>
		/// <returns>Instance of PartitionScheme if name variable is found else null.</returns>
		public PartitionScheme GetItem(string name)
		{
			Entity _ent = new Entity("", name, ObjectType.PartitionScheme);
			return (PartitionScheme)this.GetElement(_ent);
		}
        
		/// <summary>
		/// Adds instance of PartitionScheme object to collection.
		/// </summary>
		/// <param name="partitionScheme">Instance of PartitionScheme object that will be added to collection.</param>
		/// <returns>The index at which the value has been added.</returns>
		public int Add(PartitionScheme partitionScheme)
		{  
			return base.Add (partitionScheme);
		}

		/// <summary>
		/// Removes instance of PartitionScheme from collection.
		/// </summary>
		/// <param name="partitionScheme">Instance of PartitionScheme object that will be removed from collection.</param>
		public void Remove(PartitionScheme partitionScheme)
		{   
			this.elements.Remove(partitionScheme);
		}
        
		/// <summary>
		/// Gets an enumerator that can iterate the entire collection.
		/// </summary>
		/// <returns>An IEnumerator for the entire collection.</returns>
		public PartitionSchemeEnumerator GetEnumerator()
		{
			return new PartitionSchemeEnumerator(this);
		}

		#region ISerializable implementation

		/// <summary>
		/// Serialize database object.
		/// </summary>
		/// <param name="oWriter">Writer instance.</param>
		/// <param name="iOptions">Serialization options.</param>
		/// <param name="oLog">Log instance.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void SerializeEntity( mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog )
		{
			try
			{
				// The base header of flags and count must come first, because the load constructor
				// reads it before the items.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach(PartitionScheme _sch in this.elements)
				{  
					_sch.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				SchemaDataException _ex = new SchemaDataException ("errSerializeSaveObjects", ex);
				throw _ex;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PartitionSchemeCollection/> class.
		/// </summary>
		/// <param name="oReader">Reader instance.</param>
		/// <param name="comparer">Object that evaluate instances of Entity. Used in collection sorting.</param>
		/// <param name="iOptions">Serialization options.</param>
		/// <param name="oParent">Parent object.</param>
		/// <param name="sVersion">Serialization file version.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public PartitionSchemeCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion) : base()
		{
			int iTCount;
			try
			{
				// The comparer is set before the items are added so that sorting applies during
				// the load.
				this.comparer=comparer;
				isSorted = oReader.ReadBoolean();
				allowDoubleEntries = oReader.ReadBoolean();
				
				iTCount = oReader.ReadInt32();
				elements = new ArrayList();
				for(int i=0; i<iTCount; i++)
				{
					Add( new PartitionScheme(oReader, iOptions, oParent, sVersion));
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				SchemaDataException _ex = new SchemaDataException("errSerializeLoadObjects", ex);
				throw _ex;
			}
		}

		#endregion ISerializable implementation
	}

	#endregion
}
