using System;
using System.ComponentModel;
using System.Collections;

using mibeDex;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	public class DatabaseLogFileCollection : EntityCollection
	{
		public DatabaseLogFileCollection(bool sortCollection) : base(sortCollection)
		{
		}

		public DatabaseLogFile this[int idx]
		{
			get
			{
				if (idx >= this.elements.Count)
				{
					return null;
				}

				else
				{
					return (DatabaseLogFile) this.elements[idx];
				}
			}
		}

		public int Add(DatabaseLogFile logFile)
		{
			return base.Add(logFile);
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
