using System;
using System.Collections;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for DefaultCollection
	/// </summary>
	public class DefaultCollection : EntityCollection
	{
		#region construtors

		/// <summary>
		/// default constructor without any initial Default Objects
		/// </summary>
		public DefaultCollection() : base()
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="sortCollection">specifies whether the <see cref="DefaultCollection"/> allows sorted inserts.</param>
		public DefaultCollection(bool sortCollection) : base(sortCollection)
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="sortCollection">specifies whether the <see cref="DefaultCollection"/> allows sorted inserts.</param>
		/// <param name="allowDoubleEntry">specifies whether double values are allowed. only used if sortCollection is true</param>
		public DefaultCollection(bool sortCollection,bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry)
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="sortCollection">specifies whether the <see cref="DefaultCollection"/> allows sorted inserts.</param>
		/// <param name="allowDoubleEntry">specifies whether double values are allowed. only used if sortCollection is true</param>
		/// <param name="comparer">the <see cref="IComparer"/> to use for sorting</param>
		public DefaultCollection(bool sortCollection,bool allowDoubleEntry,IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer)
		{
		}

		#endregion

		/// <summary>
		/// access an element by its index
		/// </summary>
		public new Default this[int idx]
		{
			get
			{
				// An index past the end returns null; a negative index throws.
				if (idx>=elements.Count) return null;
				return (Default)this.elements[idx];
			}
		}

		// Check if collection has a Default
		/// <summary>
		/// checks if the <see cref="DefaultCollection"/> contains a special <see cref="Default"/>
		/// </summary>
		/// <param name="defaultObject">the <see cref="Default"/> to look for</param>
		/// <returns>true if the <see cref="DefaultCollection"/> contains that element, false otherwise</returns>
		public bool Contains(Default defaultObject)
		{
			return (GetElement(defaultObject) != null);
		}

		// Check if collection has a default with an owner and a name
		/// <summary>
		/// checks if the <see cref="DefaultCollection"/> contains a special <see cref="Default"/>
		/// </summary>
		/// <param name="owner">the owner of the Default</param>
		/// <param name="name">the name of the Default</param>
		/// <returns>true if the <see cref="DefaultCollection"/> contains that element, false otherwise</returns>
		public bool Contains(string owner,string name)
		{
			Entity tsql = new Entity(owner,name,ObjectType.DEFAULT);
			return (GetElement(tsql) != null);
		}


		
		// get the item that matches a given Default
		/// <summary>
		/// gets a given <see cref="Default"/> from the <see cref="DefaultCollection"/>
		/// </summary>
		/// <param name="owner">the owner of the Default</param>
		/// <param name="name">the name of the Default</param>
		/// <returns></returns>
		public Default GetItem(string owner,string name)
		{
			Entity tsql = new Entity(owner,name,ObjectType.DEFAULT);
			return (Default)GetElement(tsql);

		}
		// get the item that matches a given Default with name (schema dbo)
		/// <summary>
		/// gets a given <see cref="Default"/> from the <see cref="DefaultCollection"/>
		/// </summary>
		/// <param name="name">the name of the Default (dbo schema)</param>
		/// <returns></returns>
		public Default GetItem(string name)
		{
			// A bare name is taken as dbo schema; there is no Contains(string) counterpart for it.
			Entity tsql = new Entity("dbo",name,ObjectType.DEFAULT);
			return (Default)GetElement(tsql);

		}


		/// <summary>
		/// Adds a new <see cref="Default"/> to the <see cref="DefaultCollection"/>
		/// </summary>
		/// <param name="defaultObject">the <see cref="Default"/> to add</param>
		/// <returns>the index of the added element</returns>
		public int Add(Default defaultObject)
		{
			return(base.Add(defaultObject));
		}
		
		// remove a Default
		/// <summary>
		/// removes a given <see cref="Default"/> from the <see cref="DefaultCollection"/>
		/// </summary>
		/// <param name="defaultObject">the element to be removed</param>
		public void Remove(Default defaultObject)
		{
			// Removal uses element equality and ignores a default that is not present.
			elements.Remove(defaultObject);
		}

		/// <summary>
		/// gets an enumerator for the <see cref="DefaultCollection"/>. 
		/// The <see cref="DefaultEnumerator"/> will contain all elements of the <see cref="DefaultCollection"/>
		/// </summary>
		/// <returns>the enumerator</returns>
		public new DefaultEnumerator GetEnumerator()
		{
			return new DefaultEnumerator(this);
		}

		#region Internal Serialization methods

		/// <summary>
		/// method for serialization, for internal use only
		/// </summary>
		/// <param name="oWriter"></param>
		/// <param name="iOptions"></param>
		/// <param name="oLog"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// Base header first, then each item, matching the order the loading constructor
				// reads.
				base.SerializeEntity(oWriter,iOptions, oLog);
				foreach (Default item in this.elements)
				{
					item.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception innerException)
			{
				SchemaDataException ex = new SchemaDataException("errSerializeSaveObjects", innerException);
				throw ex;
			}
		}

		/// <summary>
		/// constructor for deserialization, for internal use only
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="comparer"></param>
		/// <param name="iOptions"></param>
		/// <param name="oParent"></param>
		/// <param name="schemaFilter"></param>
		/// <param name="sVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DefaultCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, SchemaFilter schemaFilter, string sVersion)
		{
			try
			{
				// The comparer is not persisted; pass the one used when saving so sorted inserts
				// keep the same order.
				this.comparer = comparer;
				this.isSorted = oReader.ReadBoolean();
				this.allowDoubleEntries = oReader.ReadBoolean();
				int iCount = oReader.ReadInt32();
				// initialize member objects
				elements = new ArrayList();
				for(int i=0;i<iCount;i++)
				{
					Default defaultObject = new Default(oReader, iOptions, oParent, sVersion);
					// Every default is read so the stream stays aligned, then skipped if the
					// filter rejects its name; a null filter keeps all.
					if(schemaFilter == null || schemaFilter.IsValid(defaultObject.Name))
					{
						this.Add(defaultObject);
					}
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception innerException)
			{
				SchemaDataException ex = new SchemaDataException("errSerializeLoadObjects", innerException);
				throw ex;
			}
		}
		#endregion
	}
}
