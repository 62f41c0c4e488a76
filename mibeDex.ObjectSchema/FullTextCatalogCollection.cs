using System;
using System.Collections;
using mibeDex;
using mibeDex.telneLio;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a collection of fulltext catalogs within a Microsoft SQL Server 2005 or up database
	/// </summary>
	public class FullTextCatalogCollection: EntityCollection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FullTextCatalogCollection"></see> class
		/// </summary>
		public FullTextCatalogCollection() : base() {}

		/// <summary>
		///  Intitailzes a new instance of the <see cref="FullTextCatalogCollection"></see> class with a bolean that indicates whether the object is sorted
		/// </summary>
		/// <param name="sortCollection">A value that indicates whether the collection is sorted. True indicates that the elements in the collection are sorted</param>
		public FullTextCatalogCollection(bool sortCollection) : base(sortCollection) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="FullTextCatalogCollection"></see> class with a boolean that indicates whether the object is sorted
		/// and a boolean that indicates whether the object allows double entries
		/// </summary>
		/// <param name="sortCollection">True indicates that the elements in the collection are sorted</param>
		/// <param name="allowDoubleEntry">True if the collection allows double entries of object with the same name, false otherwise</param>
		public FullTextCatalogCollection(bool sortCollection, bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="FullTextCatalogCollection"></see> class with a boolean that indicates whether the object is sorted
		/// a boolean that indicates whether the object allows double entries and a comparer instance for sorting the collection
		/// </summary>
		/// <param name="sortCollection">True indicates that the elements in the collection are sorted</param>
		/// <param name="allowDoubleEntry">True if the collection allows double entries of object with the same name, false otherwise</param>
		/// <param name="comparer">An IComaparer implementation for sorting</param>
		public FullTextCatalogCollection(bool sortCollection, bool allowDoubleEntry, IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer) {}

		/// <summary>
		/// Gets the fulltext catalog object of the collection located at the specified index
		/// </summary>
		/// <param name="idx">The index of the catalog to retreive</param>
		/// <returns>The fulltext catalog at the given position. If the position exceeds the index range of the collection, null is returned</returns>
		public FullTextCatalog this[int idx]
		{
			get 
			{
				// An index at or beyond Count yields null instead of throwing. Negative indexes go
				// straight to the ArrayList.
				if (idx >= elements.Count)
					return null;
				else
					return (FullTextCatalog)elements[idx];
			}
		}

		/// <summary>
		/// Checks whether the given fulltext catalog is present in the collection
		/// </summary>
		/// <param name="ftcatalog">The <see cref="FullTextCatalog"></see> instance to check for</param>
		/// <returns>True if the given ftcatlog is present, false otherwise</returns>
		public bool Contains( FullTextCatalog ftcatalog )
		{
			// Presence is decided by GetElement, so it follows the collection's comparer.
			return(GetElement( ftcatalog ) != null);
		}
		/// <summary>
		/// Checks whether a ftcatlog instance with the given name is present in the collection
		/// </summary>
		/// <param name="name">The ftcatlog instance to check for</param>
		/// <returns>True if the given ftcatlog is present, false otherwise</returns>
		public bool Contains( string name )
		{
			// The owner is fixed to dbo here. If the comparer takes the owner into account, only
			// catalogs owned by dbo match; use the owner overload for other owners.
			Entity ftcatalog = new Entity("dbo", name, ObjectType.FTCATALOGS);
			return(GetElement( ftcatalog ) != null);
		}
		/// <summary>
		/// Checks whether a ftcatlog instance with the given name is present in the collection
		/// </summary>
		/// <param name="owner">The owner of the object</param>
		/// <param name="name">The ftcatlog instance to check for</param>
		/// <returns>True if the given ftcatlog is present, false otherwise</returns>
		public bool Contains( string owner, string name )
		{
			Entity ftcatalog = new Entity(owner, name, ObjectType.FTCATALOGS);
			return(GetElement( ftcatalog ) != null);
		}
		/// <summary>
		/// Gets a fulltext catalog with the given name
		/// </summary>
		/// <param name="name">Name of the fulltext catalog</param>
		/// <returns>The fulltext catalog with the given name, null if no such ftcatlog exists</returns>
		public FullTextCatalog  GetItem( string name )
		{
			// The owner is fixed to dbo, as in Contains(string). A miss in GetElement yields null.
			Entity ftcatalog = new Entity("dbo", name, ObjectType.FTCATALOGS);
			return (FullTextCatalog)GetElement( ftcatalog );
		}
		/// <summary>
		/// Gets a fulltext catalog with the given name
		/// </summary>
		/// <param name="owner">The owner of the object</param>
		/// <param name="name">Name of the fulltext catalog</param>
		/// <returns>The fulltext catalog with the given name, null if no such ftcatlog exists</returns>
		public FullTextCatalog  GetItem( string owner, string name )
		{
			Entity ftcatalog = new Entity(owner, name, ObjectType.FTCATALOGS);
			return (FullTextCatalog)GetElement( ftcatalog );
		}
		/// <summary>
		/// Adds a fulltext catlog instance to the collection
		/// </summary>
		/// <param name="ftcatalog">FullTextCatalog instance to add</param>
		public int Add( FullTextCatalog ftcatalog )
		{
			return(base.Add( ftcatalog ));
		}
		/// <summary>
		/// Removes a fulltext catlog instance from the collection
		/// </summary>
		public void Remove( FullTextCatalog ftcatalog )
		{
			// This goes straight to the element list. ArrayList.Remove matches by Equals and
			// ignores absent items.
			elements.Remove( ftcatalog );
		}
		/// <summary>
		/// Returns an enumerator for the collection
		/// </summary>
		public FullTextCatalogEnumerator GetEnumerator()
		{
			return new FullTextCatalogEnumerator(this );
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
			// the sort flag, the duplicate flag and the count, precede the catalogs.
			SchemaDataException excSchema;
			try
			{
				// serialize at first the base class members

				base.SerializeEntity(oWriter, iOptions, oLog);

				// begin specific serialization 
				foreach ( FullTextCatalog item in elements )
				{
					item.SerializeEntity (oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException excLog)
			{
				// A SchemaDataException passes through unwrapped. Any other exception is wrapped
				// under the errSerializeLoadObjects key.
				throw excLog;
			}
			catch ( Exception exc )
			{
				excSchema = new SchemaDataException("errSerializeSaveObjects", exc);
				throw excSchema;
			}
		}

		/// <summary>
		/// Reads a FullTextCatalogCollection from the underlying binary reader
		/// </summary>
		/// <param name="oReader">The binary reader</param>
		/// <param name="comparer">IComparer implementation for sorting</param>
		/// <param name="iOptions">Specification of the serialization mode</param>
		/// <param name="snapshotVersion">Version of the snapshot file, used to determine the internal structure changes of one specific object</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public FullTextCatalogCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, string snapshotVersion)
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
				// Zero or a negative count yields an empty collection.
				iCount = oReader.ReadInt32();
				elements = new ArrayList();
				for ( int iIterator=0; iIterator < iCount; iIterator++ )
				{
					// snapshotVersion is passed on so each catalog can read the layout of the
					// version that wrote it.
					Add( new FullTextCatalog(oReader, iOptions, snapshotVersion) );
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
