using System;
using System.Collections;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for ServiceContractCollection
	/// </summary>
	public class ServiceContractCollection : EntityCollection
	{
		#region construtors

		/// <summary>
		/// default constructor without any initial defaults
		/// </summary>
		public ServiceContractCollection() : base()
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="sortCollection">specifies whether the <see cref="ServiceContractCollection"/> allows sorted inserts.</param>
		public ServiceContractCollection(bool sortCollection) : base(sortCollection)
		{
		}
		#endregion

		/// <summary>
		/// access an element by its index
		/// </summary>
		public new ServiceContract this[int idx]
		{
			get
			{
				// Only an index past the end yields null; a negative index reaches the ArrayList
				// indexer and throws ArgumentOutOfRangeException.
				if (idx>=elements.Count) return null;
				return (ServiceContract)this.elements[idx];
			}
		}

		// Check if collection has a ServiceContract
		/// <summary>
		/// checks if the <see cref="ServiceContractCollection"/> contains a special <see cref="ServiceContract"/>
		/// </summary>
		/// <param name="serviceContract">the <see cref="ServiceContract"/> to look for</param>
		/// <returns>true if the <see cref="ServiceContractCollection"/> contains that element, false otherwise</returns>
		public bool Contains(ServiceContract serviceContract)
		{
			return (GetElement(serviceContract) != null);

		}

		// Check if collection has a ServiceContract with a name (schema dbo)
		/// <summary>
		/// checks if the <see cref="ServiceContractCollection"/> contains a special <see cref="ServiceContract"/>
		/// </summary>
		/// <param name="name"> the name of the ServiceContract (schema dbo)</param>
		/// <returns>true if the <see cref="ServiceContractCollection"/> contains that element, false otherwise</returns>
		public bool Contains(string name)
		{
			// A bare name is looked up in the dbo schema, so a contract owned by another schema is
			// not found by this overload.
			Entity tsql = new Entity("dbo",name,ObjectType.SERVICE_CONTRACT);
			return (GetElement(tsql) != null);

		}

		// Check if collection has a ServiceContract with an owner and a name
		/// <summary>
		/// checks if the <see cref="ServiceContractCollection"/> contains a special <see cref="ServiceContract"/>
		/// </summary>
		/// <param name="owner">the owner of the ServiceContract</param>
		/// <param name="name">the name of the ServiceContract</param>
		/// <returns>true if the <see cref="ServiceContractCollection"/> contains that element, false otherwise</returns>
		public bool Contains(string owner,string name)
		{
			Entity tsql = new Entity(owner,name,ObjectType.SERVICE_CONTRACT);
			return (GetElement(tsql) != null);

		}

		// get the item that matches a given ServiceContract
		/// <summary>
		/// gets a given <see cref="ServiceContract"/> from the <see cref="ServiceContractCollection"/>
		/// </summary>
		/// <param name="owner">the owner of the ServiceContract</param>
		/// <param name="name">the name of the ServiceContract</param>
		/// <returns></returns>
		public ServiceContract GetItem(string owner,string name)
		{
			Entity tsql = new Entity(owner,name,ObjectType.SERVICE_CONTRACT);
			return (ServiceContract)GetElement(tsql);

		}
		// get the item that matches a given ServiceContract with a name (schema dbo)
		/// <summary>
		/// gets a given <see cref="ServiceContract"/> from the <see cref="ServiceContractCollection"/>
		/// </summary>
		/// <param name="name">the name of the ServiceContract(with the schema dbo)</param>
		/// <returns></returns>
		public ServiceContract GetItem(string name)
		{
			// Same dbo default as Contains(string); use GetItem(owner, name) for contracts in
			// other schemas.
			Entity tsql = new Entity("dbo",name,ObjectType.SERVICE_CONTRACT);
			return (ServiceContract)GetElement(tsql);

		}

		/// <summary>
		/// Adds a new <see cref="ServiceContract"/> to the <see cref="ServiceContractCollection"/>
		/// </summary>
		/// <param name="serviceContract">the <see cref="ServiceContract"/> to add</param>
		/// <returns>the index of the added element</returns>
		public int Add(ServiceContract serviceContract)
		{
			return(base.Add(serviceContract));
		}
		
		// remove a ServiceContract
		/// <summary>
		/// removes a given <see cref="ServiceContract"/> from the <see cref="ServiceContractCollection"/>
		/// </summary>
		/// <param name="serviceContract">the element to be removed</param>
		public void Remove(ServiceContract serviceContract)
		{
			// Removes by ArrayList.Remove, which uses Equals on the element rather than the
			// owner/name lookup of GetElement, and does nothing if no element matches.
			elements.Remove(serviceContract);
		}

		/// <summary>
		/// gets an enumerator for the <see cref="ServiceContractCollection"/>. 
		/// The <see cref="ServiceContractEnumerator"/> will contain all elements of the <see cref="ServiceContractCollection"/>
		/// </summary>
		/// <returns>the enumerator</returns>
		public new ServiceContractEnumerator GetEnumerator()
		{
			return new ServiceContractEnumerator(this);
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
				// The base header (sort flag, duplicate flag, count) must precede the items,
				// because the loading constructor reads those three values first and then exactly
				// that many items.
				base.SerializeEntity(oWriter,iOptions, oLog);
				foreach (ServiceContract item in this.elements)
				{
					item.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException ex)
			{
				// SchemaDataException passes through unwrapped so the inner error key is kept; any
				// other exception is wrapped as a save error.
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
		/// <param name="sVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ServiceContractCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions,Database oParent, string sVersion)
		{
			try
			{
				// The comparer is not stored in the stream, so the caller must supply the same one
				// used when saving or sorted inserts will order differently.
				this.comparer = comparer;
				// Read order must mirror the base SerializeEntity: sort flag, duplicate flag, then
				// item count.
				this.isSorted = oReader.ReadBoolean();
				this.allowDoubleEntries = oReader.ReadBoolean();
				int iCount = oReader.ReadInt32();
				// initialize member objects
				elements = new ArrayList();
				for(int i=0;i<iCount;i++)
				{
					ServiceContract serviceContract = new ServiceContract(oReader, iOptions, oParent, sVersion);
					// Items go through Add, so with sorting on they are re-inserted by the
					// comparer rather than kept in stream order.
					this.Add(serviceContract);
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
