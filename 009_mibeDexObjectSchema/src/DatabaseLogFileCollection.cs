using System;
using System.ComponentModel;
using System.Collections;

using mibeDex;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	public class DatabaseLogFileCollection : EntityCollection
	{
		public DatabaseLogFileCollection() : base()
		{
		}

		public DatabaseLogFileCollection(bool sortCollection) : base(sortCollection)
		{
		}

		public DatabaseLogFileCollection(bool sortCollection, bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry)
		{
		}

		public DatabaseLogFileCollection(bool sortCollection, bool allowDoubleEntry, System.Collections.IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer)
		{
		}

		public DatabaseLogFile this[int idx]
		{
			get
			{
				if (idx >= this.elements.Count)
					return null;

				else
					return (DatabaseLogFile) this.elements[idx];
			}
		}

		public bool Contains(DatabaseLogFile index)
		{
			return ( this.GetElement(index) != null );
		}

		/// <summary>
		/// Name match ignores case under the current culture and ignores owner, unlike
		/// Contains(DatabaseLogFile), which goes through GetElement.
		/// </summary>
		public bool Contains(string name)
		{
			foreach (DatabaseLogFile index in this.elements)
			{
				if (mibeDexFormat.StrCmpCultureIns(index.Name, name) == 0)
					return true;
			}
			
			return false;
		}

		/// <summary>
		/// Returns the first index whose name matches, or null.
		/// </summary>
		public DatabaseLogFile GetItem(string name)
		{
			foreach (DatabaseLogFile index in this.elements)
			{
				if (mibeDexFormat.StrCmpCultureIns(index.Name, name) == 0)
					return index;
			}

			return null;
		}

		public int Add(DatabaseLogFile index)
		{
			return base.Add(index);
		}

		public void Remove(DatabaseLogFile index)
		{
			base.elements.Remove(index);
		}

		public DBLogFileEnumerator GetEnumerator()
		{
			return new DBLogFileEnumerator(this);
		}



		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// Write the parent out.
				base.SerializeEntity(oWriter, iOptions, oLog);

				// Then write out the DatabaseLogFile.
				foreach (Entity oEntity in this.elements)
					((DatabaseLogFile) oEntity).SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException se)
			{
				throw se;
			}
			catch (Exception ex)
			{
				SchemaDataException se = new SchemaDataException("errSerializeSaveObjects", ex);
				
				throw se;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public DatabaseLogFileCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion)
		{
			base.comparer = comparer;
			base.isSorted = oReader.ReadBoolean();
			base.allowDoubleEntries = oReader.ReadBoolean();
			int iCount = oReader.ReadInt32();
			base.elements = new ArrayList();		
			for (int i = 0; i < iCount; i++)
			{	
				this.Add(new DatabaseLogFile(oReader, iOptions, oParent, sVersion));
			}
		}
	}
}
