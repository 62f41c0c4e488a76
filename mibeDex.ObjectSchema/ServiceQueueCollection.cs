/*
 * Provides a typed collection of Service Broker queues and a matching enumerator. Lookups build a
 * probe entity of type ServiceQueue and hand it to the base GetElement, and the single-name
 * overloads assume owner dbo. Serialization writes the base collection header and then each queue
 * in element order. The reader constructor reads two flags and a count and then rebuilds that many
 * queues, so the two must stay in step.
 */
namespace mibeDex.ObjectSchema
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using mibeDex.telneLio;

	#region ServiceQueueEnumerator
	// <summary>
	//   Enumerator for ServiceQueue 
	// </summary>
	public class ServiceQueueEnumerator : System.Collections.IEnumerator
	{
		//
		private int _position;
		private ServiceQueueCollection _serviceQueues;

		public ServiceQueueEnumerator (ServiceQueueCollection serviceQueues)
		{
			_serviceQueues = serviceQueues;
			// Starts before the first element, so MoveNext must be called before Current.
			_position = -1;
		}

		// IEnumerator implementation
		public void Reset() { _position = -1; }


		object IEnumerator.Current { get { return _serviceQueues[_position]; } }
		//
		// Same as Current because enumerator class implements both IEnum and IEnumer
		public ServiceQueue Current { get { return _serviceQueues[_position]; } }
		//
		// MoveNext just moves the index up one and tests for EOF
		public bool MoveNext()
		{
			// Advances only while a next element exists; for an empty collection Count-1 is -1, so
			// the first call returns false.
			if (_position < _serviceQueues.Count-1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
	}
	#endregion
		
	#region ServiceQueueCollection

	public class ServiceQueueCollection:EntityCollection
	{
		public ServiceQueueCollection():base()
		{
		}

		public ServiceQueueCollection(bool sortCollection):base(sortCollection)
		{
		}

		public ServiceQueue this[int idx]
		{
			get
			{
				// Only the upper bound is checked, so an index at or past Count yields null
				// instead of throwing.
				if (idx >= elements.Count)
					return null;

				return (ServiceQueue)elements[idx];
			}
		} //this

		public bool Contains(ServiceQueue serviceQueue)
		{
			return (GetElement(serviceQueue) != null);
		}

		public bool Contains(string name)
		{
			// The one-argument form assumes owner dbo, so a queue under any other schema is not
			// found this way.
			Entity oFind = new Entity("dbo", name, ObjectType.ServiceQueue);
			return (GetElement(oFind) != null);
		}

		public bool Contains(string owner, string name)
		{
			Entity oFind = new Entity(owner, name, ObjectType.ServiceQueue);
			return (GetElement(oFind) != null);
		}

		public ServiceQueue GetItem(string owner, string name)
		{
			Entity oFind = new Entity(owner, name, ObjectType.ServiceQueue);
			return (ServiceQueue)GetElement(oFind);
		}

		public ServiceQueue GetItem(string name)
		{
			Entity oFind = new Entity("dbo", name, ObjectType.ServiceQueue);
			return (ServiceQueue)GetElement(oFind);
		}

		public int Add(ServiceQueue serviceQueue)
		{
			return base.Add(serviceQueue);
		}

		public void Remove(ServiceQueue serviceQueue)
		{
			// Removes directly from the element list without going through the base class.
			this.elements.Remove(serviceQueue);
		}

		public ServiceQueueEnumerator GetEnumerator()
		{
			return new ServiceQueueEnumerator(this);
		}

		//
		// mibeDexSchemaPersist
		//

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{

				base.SerializeEntity(oWriter, iOptions, oLog);

				foreach(ServiceQueue oC in elements)
				{
					oC.SerializeEntity(oWriter, iOptions, oLog);
				} //foreach
			}
			catch (SchemaDataException oEx)
			{
				throw oEx;
			}
			catch (Exception oEx)
			{
				SchemaDataException oLoadEx = new SchemaDataException("errSerializeSaveObjects", oEx);
				throw oLoadEx;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public ServiceQueueCollection(
			mibeDexBinaryReader oReader, 
			IComparer comparer, 
			byte iOptions, 
			Database oParent, 
			string sVersion)
		{
			int iC; 

            // The comparer is assigned before the loop so it is already set when Add runs for each
            // loaded queue.
            this.comparer = comparer;
			try
			{
				isSorted = oReader.ReadBoolean();
				allowDoubleEntries = oReader.ReadBoolean();
				iC = oReader.ReadInt32();
				elements = new ArrayList();
				for(int iCnt=0; iCnt < iC; iCnt++)
					this.Add(new ServiceQueue(oReader, iOptions, oParent, sVersion));
			}
			catch (SchemaDataException oEx)
			{
				throw oEx;
			}
			catch (Exception oEx)
			{
				SchemaDataException oLoadEx = new SchemaDataException("errSerializeLoadObjects", oEx);
				throw oLoadEx;
			}
		}
	}
	#endregion
}
