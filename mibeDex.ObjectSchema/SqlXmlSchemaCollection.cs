using System;
using System.ComponentModel;
using System.Collections;

using mibeDex;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	public class SqlXmlSchemaEnumerator : IEnumerator
	{
		private int _position;

		private SqlXmlSchemaCollection _indexes;
		
		public SqlXmlSchemaEnumerator(SqlXmlSchemaCollection indexes)
		{
			_indexes = indexes;
			// Starts before the first item, so the first MoveNext moves to index 0.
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
				// Before MoveNext or after the end, the indexer returns null for positions past
				// the end and throws for -1.
				return _indexes[_position];
			}
		}

		public SqlXmlSchema Current
		{
			get
			{
				return _indexes[_position];
			}
		}


		public bool MoveNext()
		{
			// Count is checked on every call, so items added while iterating are picked up.
			if (_position < _indexes.Count - 1)
			{
				_position++;
				
				return true;
			}

			return false;
		}
	}

	public class SqlXmlSchemaCollection : EntityCollection
	{
		public SqlXmlSchemaCollection(bool sortCollection) : base(sortCollection)
		{
		}

		public SqlXmlSchema this[int idx]
		{
			get
			{
				if (idx >= this.elements.Count)
				{
					return null;
				}

				else
				{
					return (SqlXmlSchema) this.elements[idx];
				}
			}
		}

		public int Add(SqlXmlSchema schema)
		{
			return base.Add(schema);
		}

		public SqlXmlSchemaEnumerator GetEnumerator()
		{
			return new SqlXmlSchemaEnumerator(this);
		}



		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// Write the parent out.
				base.SerializeEntity(oWriter, iOptions, oLog);

				// Then write out the SqlXmlSchema.
				foreach (Entity oEntity in this.elements)
					((SqlXmlSchema) oEntity).SerializeEntity(oWriter, iOptions, oLog);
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
		public SqlXmlSchemaCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion)
		{
			base.comparer = comparer;
			base.isSorted = oReader.ReadBoolean();
			base.allowDoubleEntries = oReader.ReadBoolean();
			int iCount = oReader.ReadInt32();
			base.elements = new ArrayList();		
			for (int i = 0; i < iCount; i++)
			{	
				this.Add(new SqlXmlSchema(oReader, iOptions, oParent, sVersion));
			}
		}
	}
}
