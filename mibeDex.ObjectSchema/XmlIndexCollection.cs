using System;
using System.ComponentModel;
using System.Collections;

using mibeDex;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	public class XmlIndexEnumerator : IEnumerator
	{
		private int _position;

		private XmlIndexCollection _indexes;
		
		public XmlIndexEnumerator(XmlIndexCollection indexes)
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

		public XmlIndex Current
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

	public class XmlIndexCollection : EntityCollection
	{
		public XmlIndexCollection(bool sortCollection) : base(sortCollection)
		{
		}

		public XmlIndexCollection(bool sortCollection, bool allowDoubleEntry, System.Collections.IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer)
		{
		}

		public XmlIndex this[int idx]
		{
			get
			{
				if (idx >= this.elements.Count)
				{
					return null;
				}

				else
				{
					return (XmlIndex) this.elements[idx];
				}
			}
		}

		/// <summary>
		/// Returns the first index whose name matches, or null.
		/// </summary>
		public XmlIndex GetItem(string name)
		{
			foreach (XmlIndex index in this.elements)
			{
				if (mibeDexFormat.StrCmpCultureIns(index.Name, name) == 0)
				{
					return index;
				}
			}

			return null;
		}

		public int Add(XmlIndex index)
		{
			return base.Add(index);
		}

		public XmlIndexEnumerator GetEnumerator()
		{
			return new XmlIndexEnumerator(this);
		}



		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// Write the parent out.
				base.SerializeEntity(oWriter, iOptions, oLog);

				// Then write out the XmlIndex.
				foreach (Entity oEntity in this.elements)
					((XmlIndex) oEntity).SerializeEntity(oWriter, iOptions, oLog);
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
		public XmlIndexCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, string sVersion)
		{
			base.comparer = comparer;
			base.isSorted = oReader.ReadBoolean();
			base.allowDoubleEntries = oReader.ReadBoolean();
			int iCount = oReader.ReadInt32();
			base.elements = new ArrayList();		
			for (int i = 0; i < iCount; i++)
			{	
				this.Add(new XmlIndex(oReader, iOptions, sVersion));
			}
		}
	}
}
