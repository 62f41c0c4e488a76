using System;
using System.Collections;
using mibeDex;
using mibeDex.telneLio;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a collection of SQL entity parameters from a Microsoft SQL Server
	/// </summary>
	public class SqlEntityParameterCollection: EntityCollection
	{
		/// <summary>
		/// Initializes a new instance of the SqlEntityParameterCollection class  
		/// </summary>
		public SqlEntityParameterCollection() : base() {}

		/// <summary>
		///  Initializes a new instance of the SqlEntityParameterCollection with a bolean that indicates whether the object is sorted
		/// </summary>
		/// <param name="sortCollection">Indicates whether the collection is sorted. False indicates that the elements in the collection are not sorted</param>
		public SqlEntityParameterCollection(bool sortCollection) : base(sortCollection) {}

		/// <summary>
		/// Gets the sql entity parameter of the collection located at the specified index
		/// </summary>
		public SqlEntityParameter this[int idx]
		{
			get 
			{
				// An index at or beyond Count yields null instead of throwing. Negative indexes go
				// straight to the ArrayList.
				if (idx >= elements.Count)
					return null;
				else
					return (SqlEntityParameter)elements[idx];
			}
		}

		/// <summary>
		/// Checks whether the given sql entity parameter is present in the collection
		/// </summary>
		/// <param name="sqlEntityParameter">The sql entity parameter to check for</param>
		/// <returns>Whether the sql entity parameter is present in the collection</returns>
		public bool Contains( SqlEntityParameter sqlEntityParameter )
		{
			return(this.GetElement( sqlEntityParameter )!=null);
		}
		/// <summary>
		/// Checks whether a sql entity parameter with the given name is present in the collection
		/// </summary>
		/// <param name="name">The name to check for</param>
		/// <returns>Whether a sql entity parameter with the given name is present in the collection</returns>
		public bool Contains( string name )
		{
			// A parameter carrying only the name serves as the search key for GetElement.
			SqlEntityParameter o = new SqlEntityParameter(name);
			return(this.GetElement( o )!=null);
		}
		/// <summary>
		/// Gets a sql entity parameter with the given name
		/// </summary>
		/// <param name="name">Name of the sql entity parameter</param>
		/// <returns>The sql entity parameter with the given name, null if no such sql entity parameter exists</returns>
		public SqlEntityParameter  GetItem( string name )
		{
			SqlEntityParameter o = new SqlEntityParameter(name);
			return((SqlEntityParameter)this.GetElement( o ));
		}
		/// <summary>
		/// Adds a sql entity parameter to the collection
		/// </summary>
		/// <param name="sqlEntityParameter">sql entity parameter to add</param>
		public int Add( SqlEntityParameter sqlEntityParameter )
		{
			return(base.Add( sqlEntityParameter ));
		}
		/// <summary>
		/// Removes a sql entity parameter from the collection
		/// </summary>
		public void Remove( SqlEntityParameter sqlEntityParameter )
		{
			// This goes straight to the element list. ArrayList.Remove matches by Equals and does
			// nothing when the item is absent.
			elements.Remove( sqlEntityParameter );
		}
		/// <summary>
		/// Returns an enumerator for the collection
		/// </summary>
		public SqlEntityParameterEnumerator GetEnumerator()
		{
			return new SqlEntityParameterEnumerator(this );
		}

		/// <summary>
		/// Serializes the element in binary format to the specified stream
		/// </summary>
		/// <param name="oWriter">The writer to serialize to</param>
		/// <param name="iOptions">The serialization options</param>
		/// <param name="oLog">An optional log file to write log informations</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			// The write order must match the reading constructor. The base members, read there as
			// the sort flag, the duplicate flag and the count, precede the elements.
			SchemaDataException excSchema;
			try
			{
				// serialize at first the base class members

				base.SerializeEntity(oWriter, iOptions, oLog);

				// begin specific serialization 
				foreach ( SqlEntityParameter item in elements )
				{
					item.SerializeEntity (oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException excLog)
			{
				// A SchemaDataException passes through unwrapped. Any other exception is wrapped
				// under the errSerializeSaveObjects key.
				throw excLog;
			}
			catch ( Exception exc )
			{
				excSchema = new SchemaDataException("errSerializeSaveObjects", exc);
				throw excSchema;
			}
		}

		/// <summary>
		/// Reads an SqlEntityParameterCollection from the underlying binary reader
		/// </summary>
		/// <param name="oReader">The binary reader</param>
		/// <param name="comparer">IComparer implementation for sorting</param>
		/// <param name="iOptions">Specification of the serialization mode</param>
		/// <param name="oParent">Parent entitiy. E.g. a Table must be specified if the deserialized SqlEntityParameterCollection is a Tables column collection</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SqlEntityParameterCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Entity oParent)
		{
			int iCount;
			SchemaDataException excSchema;
			try
			{
				// The comparer comes from the caller, not the stream. The flags are restored
				// before the loop, so every Add runs with the stored settings.
				this.comparer = comparer;
				isSorted = oReader.ReadBoolean();
				allowDoubleEntries = oReader.ReadBoolean();
				// This is the count written by base serialization. Zero or a negative value yields
				// an empty collection.
				iCount = oReader.ReadInt32();
				elements = new ArrayList();
				for ( int iIterator=0; iIterator < iCount; iIterator++ )
				{
					// Each parameter receives oParent, so all of them share the same parent
					// entity.
					Add( new SqlEntityParameter(oReader, iOptions, oParent) );
				}
			}
			catch(SchemaDataException excLog)
			{
				throw excLog;
			}
			catch ( Exception exc )
			{
				excSchema = new SchemaDataException("errSerializeLoadObjects", exc);
				throw excSchema;
			}
		}
	}
}
