using System;
using mibeDex.telneLio;
using System.Collections;
using System.IO;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents a collection of <see cref="DatabaseFile"/>.
	/// </summary>
	public class DatabaseFileCollection : EntityCollection
	{
		/// <summary>
		/// Creates a new instance of a collection.
		/// </summary>
		public DatabaseFileCollection() {}

		///	<summary>
		///	Creates new instance and specifies by <paramref name="sortCollection"/> parameter that there should be 
		///	implied sorting by Name.
		/// </summary>
		public DatabaseFileCollection(bool sortCollection) : base(sortCollection) {}

		/// <summary>
		///	Creates new instance and specifies by <paramref name="sortCollection"/> parameter that there should be 
		/// implied sorting by Name. 
		/// </summary>
		/// <param name="allowDoubleEntry">
		/// Allows or prevents double entries in the collection (two equal objects)
		/// </param>
		public DatabaseFileCollection(bool sortCollection, bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry) {}

		/// <summary>
		///	Creates new instance and specifies by <paramref name="sortCollection"/> parameter that there should be 
		/// implied sorting by Name. 
		/// </summary>
		/// <param name="allowDoubleEntry">
		/// Allows or prevents double entries in the collection (two equal objects)
		/// </param>
		/// <param name="comparer">
		/// Uses one of implementation of IComparer interface if user wants another Compare implementation
		/// </param>
		public DatabaseFileCollection(bool sortCollection, bool allowDoubleEntry, IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer) {}

		/// <summary>
		///	Gets or sets the item at the specified index.
		/// </summary>
		/// <param name="idx">Index of an item in the collection.</param>
		public DatabaseFile this[int idx] 
		{
			get
			{
				// Indexes at or past Count give null instead of throwing; a negative index still
				// reaches ArrayList, which throws.
				if (idx >= elements.Count)
					return null;
				else					
					return (DatabaseFile)elements[idx];
			}
		}
		/// <summary>
		/// Checks wheter the collection contains certain database file.
		/// </summary>
		/// <param name="dbFile"></param>
		/// <returns></returns>
		public bool Contains(DatabaseFile dbFile)
		{
			return (GetElement(dbFile) != null);
		}
		/// <summary>
		/// Checks wheter the collection contains database file with a given name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool Contains(string name)
		{
			// Name lookups build a throwaway Entity with an empty owner and the Db_FileGroup type,
			// used only as the search key for GetElement.
			Entity fakeObject = new Entity("", name, telneLio.ObjectType.Db_FileGroup);
			return (GetElement(fakeObject) != null);
		}
		/// <summary>
		/// Gets a database file with a given name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public DatabaseFile GetItem(string name)
		{
			Entity fakeObject = new Entity("", name, telneLio.ObjectType.Db_FileGroup);
			return (DatabaseFile)GetElement(fakeObject);
		} 
		/// <summary>
		///	Adds new item to the collection.
		/// </summary>
		/// <param name="dbFile">Database file to be added to the collection.</param>
		public int Add(DatabaseFile dbFile)
		{
			return base.Add(dbFile);
		}
		/// <summary>
		///	Removes item from the collection.
		/// </summary>
		/// <param name="dbFile">Database file to be removed from the collection.</param>
		public void Remove(DatabaseFile dbFile)
		{
			// Goes straight to the list: removes the first element that Equals reports as equal,
			// and does nothing when none matches.
			elements.Remove(dbFile);
		}

		/// <summary>
		/// Returns a new instance of an enumerator for the collection.
		/// </summary>
		/// <returns>New instance of an enumerator for the collection.</returns>
		public DBFileEnumerator GetEnumerator()
		{
			return new DBFileEnumerator(this);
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
				// The base writes the header the reading constructor expects: sorted flag,
				// double-entry flag and element count, in that order. Each file follows it here.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach (DatabaseFile file in elements)
					file.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException e)
			{
				// Errors already wrapped pass through so they are not wrapped a second time; any
				// other exception becomes errSerializeSaveObjects.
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
		/// <param name="reader"></param>
		/// <param name="comparer"></param>
		/// <param name="options"></param>
		/// <param name="version"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DatabaseFileCollection(mibeDexBinaryReader reader, IComparer comparer, byte options, string version)
		{
			try
			{
				// Comparer and both flags are set before any Add, so elements are added under the
				// stored sorting and duplicate settings.
				this.comparer = comparer;
				this.isSorted = reader.ReadBoolean();
				this.allowDoubleEntries = reader.ReadBoolean();
				// A count of zero leaves an empty collection. Each element is read with the
				// snapshot format version passed in.
				int elementsNo = reader.ReadInt32();
				this.elements = new ArrayList();
                for (int i = 0; i < elementsNo; i++)
                    this.Add(new DatabaseFile(reader, options, version));
			}
			catch (SchemaDataException e)
			{
				throw e;
			}
			catch (Exception e)
			{
				SchemaDataException oSchemaException = new SchemaDataException("errSerializeLoadObjects", e);
				throw oSchemaException;
			}
		}
	}
}
