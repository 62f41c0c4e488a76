using System;
using System.Collections;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema {
	/// <summary>
	/// An enumerator for <see cref="mibeDex.ObjectSchema.SchemaCollection"/>.
	/// </summary>
 
	public class SchemaEnumerator : IEnumerator 
	{
		private int _position;
		private SchemaCollection _schemas;
			
		/// <summary>
		/// Constructor. Should never be used explicitely.
		/// </summary>
		public SchemaEnumerator(SchemaCollection schemas)
		{
			_schemas = schemas;
			_position = -1;
		}

		/// <summary>
		/// Reset the enumerator. The next call to MoveNext()
		/// will return the first object in the collection.
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}

		/// <summary>
		/// Reading Current before MoveNext, or after it has returned false, gives _position -1 or
		/// Count. The indexer returns null for Count, but -1 is not checked.
		/// </summary>
		object IEnumerator.Current { get { return _schemas[_position]; } }
		
		/// <summary>
		/// The current <see cref="mibeDex.ObjectSchema.Schema"/>
		/// </summary>
		public Schema Current { get { return _schemas[_position]; } }


		/// <summary>
		/// Increment the enumurator to the next position, and return if there are more elements.
		/// </summary>
		public bool MoveNext()
		{	
			// Count is read on each call, so items added during enumeration are also visited.
			if( _position < _schemas.Count - 1 ) 
			{
				_position++;
				return true;
			}
			else
				return false;
		}
	}

	/// <summary>
	/// Represents a collection of <see cref="mibeDex.ObjectSchema.Schema"/> objects.
	/// </summary>
 
	public class SchemaCollection : EntityCollection 
	{
    /// <summary>
    /// Default contructor. Creates a collection of type see <see cref="EntityCollection"/>
    /// </summary>
    public SchemaCollection() 
    {
    }

    /// <summary>
    /// Creates a collection of type see <see cref="EntityCollection"/>
    /// </summary>
    /// <param name="sortCollection">defines wether to ensure sorted order by setting this flag
    /// you also set the comparer to <see cref="mibeDexNameComparer"/></param>
    public SchemaCollection(bool sortCollection) : base(sortCollection) 
    {
    }

		/// <summary>
		/// Returns the <see cref="Schema"/> at position _idx_ in the collection.
		/// </summary>
		/// <param name="idx"></param>
		public Schema this[int idx] 
		{
			get 
			{	
				// Indexes past the end return null instead of throwing. Negative indexes still go
				// to the ArrayList.
				if (idx >= elements.Count) return null;
				return (Schema)(elements[idx]);
			}
		}

		public bool Contains(Schema schema) 
		{
			return (this.GetElement(schema) != null);
		}

		public bool Contains(string name) 
		{
			// A name-only lookup builds a key with owner "dbo". Whether the owner matters depends
			// on the collection's comparer.
			Entity tmp = new Entity("dbo", name, ObjectType.Schema);
			return (this.GetElement(tmp) != null);
		}

    public bool Contains(string owner, string name) 
    {
      Entity tmp = new Entity(owner, name, ObjectType.Schema);
      return (this.GetElement(tmp) != null);
    }

		public Schema GetItem(string owner, string name) 
		{
			Entity tmp = new Entity(owner, name, ObjectType.Schema);
			return (Schema)this.GetElement(tmp);
		}

		public Schema GetItem(string name) 
		{
			Entity tmp = new Entity("dbo", name, ObjectType.Schema);
			return (Schema)this.GetElement(tmp);
		}

		/// <summary>
		/// Add a new schema object to the current collection.
		/// </summary>
		/// <param name="schema">
		/// Instance of the schema to be added.
		/// </param>
		public new int Add(Schema schema) 
		{
			return base.Add(schema);
		}


		/// <summary>
		/// Remove a schema from the current collection.
		/// </summary>
		/// <param name="schema">
		/// The schema to be removed.
		/// </param>
		public void Remove(Schema schema) 
		{
			// Removal uses the ArrayList's object equality, not the collection comparer that
			// GetElement uses.
			this.elements.Remove(schema);
		}

		/// <summary>
		/// Return an enumerator object for enumerating over schema objects
		/// in the current collection.
		/// </summary>
		public new SchemaEnumerator GetEnumerator() 
		{
			return new SchemaEnumerator(this);
		}

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{	
			try 
			{
				// The base writes the header that the reading constructor expects: the sorted
				// flag, the double-entries flag and the count, followed by each schema.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach (Schema oSchema in elements) 
				{
					oSchema.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch (SchemaDataException sdex) 
			{
				// Rethrowing with "throw sdex" resets the stack trace. Other exceptions are
				// wrapped with the save error key.
				throw sdex;
			}
			catch (Exception ex) 
			{
				SchemaDataException sdex = new SchemaDataException("errSerializeSaveObjects", ex);
				throw sdex;
			}
		}

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public SchemaCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion) 
		{
			try 
			{
				// The comparer is not serialized. The caller must supply the same comparer that
				// was used when saving, or lookups and sorting will behave differently.
				this.comparer = comparer;
				this.isSorted = oReader.ReadBoolean();
				this.allowDoubleEntries = oReader.ReadBoolean();
				int iElementCount = oReader.ReadInt32();
				this.elements = new ArrayList();
				
				for (int i=0; i<iElementCount; i++)
				{
					// Elements pass through Add, so the sorting and duplicate rules read from the
					// stream apply again on load.
					this.Add(new Schema(oReader, iOptions, oParent, sVersion));
				}
			} 
			catch (SchemaDataException sdex) 
			{
				throw sdex;
			} 
			catch (Exception ex) 
			{
				SchemaDataException sdex = new SchemaDataException("errSerializeLoadObjects", ex);
				throw sdex;
			}
		}
	}
}
