using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Collections;
using mibeDex.telneLio;

/// <summary>
/// Contains mibeDex.ObjectSchema base class and objects
/// </summary>
namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// ServiceInstance enumerator
	/// </summary>
	public class ServiceInstanceEnumerator : IEnumerator
	{
		private int _position;
		private ServiceInstanceCollection _serviceInstances;

		/// <summary>
		/// Initializes new instance of the <see cref="ServiceInstanceEnumerator/> class.
		/// </summary>
		/// <param name="serviceInstances">Collection of ServiceInstance objects.</param>
		public ServiceInstanceEnumerator(ServiceInstanceCollection serviceInstances)
		{
			_serviceInstances = serviceInstances;
			// The enumerator starts before the first item, so Current is not valid until MoveNext
			// has been called.
			_position = -1;
		}
        
		/// <summary>
		/// Reset enumerator
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}

		#region IEnumerator Members

		object IEnumerator.Current
		{
			get
			{
				// If the position is past the end, the indexer returns null rather than throwing,
				// but a position of -1 will throw.
				return _serviceInstances[_position];
			}
		}
        
		/// <summary>
		/// Gets the current ServiceInstance.
		/// </summary>
		public ServiceInstance Current
		{
			get
			{
				return _serviceInstances[_position];
			}
		}

		/// <summary>
		/// Moves to next ServiceInstance.
		/// </summary>
		/// <returns>Returns false if no mor entries in collection.</returns>
		public bool MoveNext()
		{
			// The count is checked on every call, so items added during the loop are picked up and
			// removals shorten the walk.
			if(_position < _serviceInstances.Count-1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
		#endregion
	}
    
	#region ServiceInstanceCollection class
	/// <summary>
	/// Represents a collection of the ServiceInstance objects.
	/// </summary>
	public class ServiceInstanceCollection : EntityCollection
	{   
		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceInstanceCollection/> class.
		/// </summary>
		public ServiceInstanceCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceInstanceCollection/> class.
		/// </summary>
		/// <param name="sortCollection">Set true if collection have to be sorted.</param>
		public ServiceInstanceCollection(bool sortCollection) : base(sortCollection)
		{
		}

		/// <summary>
		/// Gets the ServiceInstance at the specified index.
		/// </summary>
		/// <param name="idx">The zero-based index.</param>
		public ServiceInstance this[int idx]
		{
			get
			{   
				// Only the upper bound is checked; an index out of range above returns null, while
				// a negative index throws.
				if(idx >= this.elements.Count)
				{
					return null;
				}

				return (ServiceInstance)this.elements[idx]; 
			}
		}

		/// <summary>
		/// Explicit search for service instance in collection.
		/// </summary>
		/// <param name="serviceInstance">The instance of ServiceInstance.</param>
		/// <returns>True if specified service instance object is in collection, else false.</returns>
		public bool Contains(ServiceInstance serviceInstance)
		{
			if ( this.GetElement(serviceInstance)==null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
        
		/// <summary>
		/// The search service instance by name.
		/// </summary>
		/// <param name="name">Is name of searched service instance.</param>
		/// <returns>True if the specified service instance exists in collection, else false.</returns>
		public bool Contains(string name)
		{
			// A lookup by name alone assumes the owner "dbo"; an item stored under another owner
			// is not found.
			Entity _ent = new Entity("dbo", name, ObjectType.ServiceInstance);
			if ( this.GetElement(_ent) == null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
        
		/// <summary>
		/// Explicit search for service instance by specified owner and name.
		/// </summary>
		/// <param name="owner">Is owner of searched service instance.</param>
		/// <param name="name">Is name of searched service instance.</param>
		/// <returns>True if specified service instance is exists in collection, else false.</returns>
		public bool Contains(string owner, string name)
		{
			Entity _ent = new Entity(owner, name, ObjectType.ServiceInstance);
			if ( this.GetElement(_ent) == null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
        
		/// <summary>
		/// Explicit search for service instance in collection.
		/// </summary>
		/// <param name="owner">Is owner of wanted service instance object.</param>
		/// <param name="name">Is name of wanted service instance object.</param>
		/// <returns>Instance of ServiceInstance if name or name variable are found else null.</returns>
		public ServiceInstance GetItem(string owner, string name)
		{
			Entity _ent = new Entity(owner, name, ObjectType.ServiceInstance);
			return (ServiceInstance)this.GetElement(_ent);
		}

		/// <summary>
		/// Explicit search for service instance in collection.
		/// </summary>
		/// <param name="name">Is name of wanted service instance object.</param>
		/// <returns>Instance of ServiceInstance if name variable is found else null.</returns>
		public ServiceInstance GetItem(string name)
		{
			Entity _ent = new Entity("dbo", name, ObjectType.ServiceInstance);
			return (ServiceInstance)this.GetElement(_ent);
		}
        
		/// <summary>
		/// Adds instance of service instance object to collection.
		/// </summary>
		/// <param name="serviceInstance">Instance of ServiceInstance object that will be added to collection.</param>
		/// <returns>The index at which the value has been added.</returns>
		public int Add(ServiceInstance serviceInstance)
		{  
			return base.Add (serviceInstance);
		}

		/// <summary>
		/// Removes specified service instance from collection.
		/// </summary>
		/// <param name="serviceInstance">Instance of ServiceInstance object that will be removed from collection.</param>
		public void Remove(ServiceInstance serviceInstance)
		{   
			// Remove works on the list directly, so it matches by the list's equality test, not by
			// GetElement.
			this.elements.Remove(serviceInstance);
		}
        
		/// <summary>
		/// Gets an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>An IEnumerator for the entire collection.</returns>
		public ServiceInstanceEnumerator GetEnumerator()
		{
			return new ServiceInstanceEnumerator(this);
		}

		#region ISerializable implementation

		/// <summary>
		/// Serialize database object.
		/// </summary>
		/// <param name="oWriter">Writer instance.</param>
		/// <param name="iOptions">Serialization options.</param>
		/// <param name="oLog">Log instance.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void SerializeEntity( mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog )
		{
			try
			{
				// The base class writes the header that the load constructor reads back: the
				// sorted flag, the double-entry flag and the count.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach(ServiceInstance _service in this.elements)
				{  
					_service.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				SchemaDataException _ex = new SchemaDataException ("errSerializeSaveObjects", ex);
				throw _ex;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceInstanceCollection/> class.
		/// </summary>
		/// <param name="oReader">Reader instance.</param>
		/// <param name="comparer">Object that evaluate instances of Entity. Used in collection sorting.</param>
		/// <param name="iOptions">Serialization options.</param>
		/// <param name="oParent">Parent object.</param>
		/// <param name="sVersion">Serialization file version.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ServiceInstanceCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion) : base()
		{
			int iTCount;
			try
			{
				// Use of the comparer is set before any item is added, so Add can keep the load in
				// sorted order.
				this.comparer=comparer;
				isSorted = oReader.ReadBoolean();
				allowDoubleEntries = oReader.ReadBoolean();
				
				iTCount = oReader.ReadInt32();
				// The list is replaced before the items are read, so this collection holds only
				// what was loaded.
				elements = new ArrayList();
				for(int i=0; i<iTCount; i++)
				{
					Add( new ServiceInstance(oReader, iOptions, oParent, sVersion));
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception ex)
			{
				SchemaDataException _ex = new SchemaDataException("errSerializeLoadObjects", ex);
				throw _ex;
			}
		}

		#endregion ISerializable implementation
	}

	#endregion
}
