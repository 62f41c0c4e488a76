using System;
using mibeDex.telneLio;
using System.Collections;
using System.IO;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{	
	/// <summary>
	/// Enables custom iteration over a collection.
	/// </summary>
	public class ServiceContractMappingEnumerator : IEnumerator
	{
		private int _position;
		private ServiceContractMappingCollection _serviceContractMappings;
		/// <summary>
		/// Creates new instance of an enumerator of a given collection.
		/// </summary>
		/// <param name="serviceContractMappings">Collection over which the caller wants to iterate.</param>
		public ServiceContractMappingEnumerator(ServiceContractMappingCollection serviceContractMappings)
		{
			_serviceContractMappings = serviceContractMappings;
			// Starts before the first element; reading Current before MoveNext hands -1 to the
			// indexer, which throws.
			_position = -1;
		}
		/// <summary>
		/// Resets the cursor in a collection.
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}
		/// <summary>
		/// Gets the value of current element in the collection.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				return _serviceContractMappings[_position];
			}
		}
		/// <summary>
		/// Gets the value of current element in the collection.
		/// </summary>
		public ServiceContractMapping Current
		{
			get
			{
				return _serviceContractMappings[_position];
			}
		}
		/// <summary>
		/// Moves to the next element in the collection.
		/// </summary>
		/// <returns>False if there are no more elements.</returns>
		public bool MoveNext()
		{
			// Count is checked on each call, so changes to the collection during iteration are not
			// detected. At the end the position stays put and MoveNext keeps returning false.
			if(_position < _serviceContractMappings.Count-1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
	}
	/// <summary>
	/// Represents a collection of <see cref="ServiceContractMapping"/>.
	/// </summary>
	public class ServiceContractMappingCollection : EntityCollection
	{
		/// <summary>
		/// Creates a new instance of a collection.
		/// </summary>
		public ServiceContractMappingCollection() {}

		/// <summary>
		///	Gets or sets the item at the specified index.
		/// </summary>
		/// <param name="idx">Index of an item in the collection.</param>
		public ServiceContractMapping this[int idx] 
		{
			get
			{
				// An index at or past Count returns null; a negative one reaches ArrayList and
				// throws.
				if (idx >= elements.Count)
					return null;
				else					
					return (ServiceContractMapping)elements[idx];
			}
		}
		/// <summary>
		/// Checks wheter the collection contains certain object.
		/// </summary>
		/// <param name="serviceContractMapping"></param>
		/// <returns></returns>
		public bool Contains(ServiceContractMapping serviceContractMapping)
		{
			return (GetElement(serviceContractMapping) != null);
		}
		/// <summary>
		/// Checks wheter the collection contains object with a given name.
		/// Owner name is default 'dbo'
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool Contains(string name)
		{
			// Single-name lookups assume owner dbo, so a mapping under any other owner is found
			// only through the owner overload. The probe's type is 0.
			Entity fakeObject = new Entity("dbo", name, 0);
			return (GetElement(fakeObject) != null);			
		}
		/// <summary>
		/// Checks wheter the collection contains object with a given name.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool Contains(string owner, string name)
		{
			Entity fakeObject = new Entity(owner, name, 0);
			return (GetElement(fakeObject) != null);
		}
		/// <summary>
		/// Gets an object with a given name and owner.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public ServiceContractMapping GetItem(string owner, string name)
		{
			// The probe Entity serves only as the key for GetElement; a null result means no
			// match.
			Entity fakeObject = new Entity(owner, name, 0);
			return (ServiceContractMapping)GetElement(fakeObject);
		} 
		/// <summary>
		/// Gets an object with a given name.
		/// Owner name is default 'dbo'
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public ServiceContractMapping GetItem(string name)
		{
			Entity fakeObject = new Entity("dbo", name, 0);
			return (ServiceContractMapping)GetElement(fakeObject);
		} 
		/// <summary>
		///	Adds new item to the collection.
		/// </summary>
		/// <param name="serviceContractMapping">ServiceContractMapping to be added to the collection.</param>
		public int Add(ServiceContractMapping serviceContractMapping)
		{
			return base.Add(serviceContractMapping);
		}
		/// <summary>
		///	Removes item from the collection.
		/// </summary>
		/// <param name="serviceContractMapping">ServiceContractMapping to be removed from the collection.</param>
		public void Remove(ServiceContractMapping serviceContractMapping)
		{
			// Removes the first element Equals reports as equal; no match is a no-op.
			elements.Remove(serviceContractMapping);
		}

		/// <summary>
		/// Returns a new instance of an enumerator for the collection.
		/// </summary>
		/// <returns>New instance of an enumerator for the collection.</returns>
		public ServiceContractMappingEnumerator GetEnumerator()
		{
			return new ServiceContractMappingEnumerator(this);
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
				// The base writes sorted flag, double-entry flag and count, the header the reading
				// constructor consumes, before the mappings.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach (ServiceContractMapping serviceContractMapping in elements)
					serviceContractMapping.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException e)
			{
				// Already-wrapped errors pass through unchanged; others become
				// errSerializeSaveObjects.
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
		/// <param name="oReader"></param>
		/// <param name="comparer"></param>
		/// <param name="iOptions"></param>
		/// <param name="oParent"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ServiceContractMappingCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, ServiceContract oParent)
		{
			try
			{
				// Settings are restored before any Add so elements go in under them. Every mapping
				// is given oParent as its parent.
				this.comparer = comparer;
				// Sorted
				isSorted = oReader.ReadBoolean();
				// AllowDoubleEntries
				allowDoubleEntries = oReader.ReadBoolean();
				// Number of elements
				int iElementsNo = oReader.ReadInt32();

				elements = new ArrayList();
				for(int i=0; i < iElementsNo; i++)
					this.Add(new ServiceContractMapping(oReader, iOptions, oParent));
			}
			catch (SchemaDataException e)
			{
				// Errors already wrapped pass through; others become errSerializeLoadObjects.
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
