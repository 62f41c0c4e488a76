using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	// TriggerEnumerator Class
	public class TriggerEnumerator : IEnumerator
	{
		public TriggerEnumerator ( TriggerCollection triggers )
		{
			_triggers = triggers;
			_position = -1;
		}

		public void Reset ()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			get { return _triggers[_position]; }
		}

		public Trigger Current
		{
			get { return _triggers[_position]; }
		}

		public bool MoveNext ()
		{
			// Advances only while a next element exists. Current is valid only after MoveNext has
			// returned true, because a position of -1 fails in the indexer.
			if ( _position < _triggers.Count - 1 )
			{
				_position++;
				return true;
			}

			return false;
		}

		private int _position;
		private TriggerCollection _triggers;
	}

	/// <summary> Collection of triggers. </summary>
	public class TriggerCollection : EntityCollection
	{
		/// <summary> Collection of triggers. </summary>
		public TriggerCollection () : base () {}

		/// <summary> Collection of triggers. </summary>
		/// <param name="sortCollection"> True is sorted </param>
		public TriggerCollection ( bool sortCollection ) : base ( sortCollection ) {}

		/// <summary> Collection of triggers. </summary>
		/// <param name="sortCollection"> True is sorted </param>
		/// <param name="allowDoubleEntry"> True allows double entries </param>
		public TriggerCollection ( bool sortCollection, bool allowDoubleEntry ) : base ( sortCollection, allowDoubleEntry ) {}

		/// <summary> Collection of triggers. </summary>
		/// <param name="sortCollection"> True is sorted </param>
		/// <param name="allowDoubleEntry"> True allows double entries </param>
		/// <param name="comparer"> This IComparer will manage the sorting </param>
		public TriggerCollection ( bool sortCollection, bool allowDoubleEntry, IComparer comparer ) : 
			base ( sortCollection, allowDoubleEntry, comparer ) {}

		/// <summary> Public Indexer property for TriggerCollection </summary>
		public Trigger this [int idx]
		{
			get
			{
				// An index past the end returns null instead of throwing. A negative index still
				// throws from the ArrayList.
				if ( idx >= elements.Count )
				{
					return null;
				}
				return ( Trigger ) elements[idx];
			}
		}

		#region Methods

		/// <summary> Checks if the collection of triggers contains the trigger in parameter </summary>
		/// <param name="trigger"> The trigger </param>
		public bool Contains ( Trigger trigger )
		{
			return ( GetElement ( trigger ) != null );
		}

		/// <summary> Checks if the collection of triggers contains a trigger with the same owner and name </summary>
		public bool Contains ( string owner, string name )
		{
			// Builds a probe entity so that GetElement can match it by owner, name and type
			// through the collection's lookup.
			Entity newItem = new Entity ( owner, name, ObjectType.Trigger ) ;
			return ( GetElement ( newItem ) != null );
		}

		/// <summary> Retrieves the element in the collection if existing every time it is called. </summary>
		public Trigger GetItem ( string owner, string name )
		{
			Entity newTrigger = new Entity ( owner, name, ObjectType.Trigger ) ;
			return ( Trigger ) GetElement ( newTrigger );
		}

		/// <summary> 
		/// Retrieves the element in the collection if existing every time it is called.
		/// In this method the owner is set to "dbo" by default
		/// </summary>
		public Trigger GetItem ( string name )
		{
			// Only finds triggers owned by "dbo". Use the owner overload for any other owner.
			Entity newTrigger = new Entity ( "dbo", name, ObjectType.Trigger ) ;
			return ( Trigger ) GetElement ( newTrigger );
		}

		/// <summary> 
		/// Adds a trigger to the collection.
		/// This method was added to facilitate Database object methods
		/// </summary>
		/// <param name="trigger"> The element to add to the collection </param>
		/// <returns> Returns the position of the added element </returns>
		public int Add ( Trigger trigger )
		{
			return ( base.Add ( trigger ) );
		}

		public void Remove ( Trigger trigger )
		{
			// Removes directly from the list by the list's own equality, not through GetElement's
			// lookup.
			elements.Remove ( trigger );
		}

		#endregion

		#region Utilities
	
		public TriggerEnumerator GetEnumerator ()
		{
			return new TriggerEnumerator ( this );
		}
		
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public override void SerializeEntity ( mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog )
		{
			SchemaDataException newException;
			
			try
			{
				// Serialize whatever we need to about this base collection
				base.SerializeEntity ( oWriter, iOptions, oLog );
				
				// Serialize the elements of the collection
				foreach ( Trigger element in elements )
				{
					element.SerializeEntity ( oWriter, iOptions, oLog );
				}
			}
			catch ( SchemaDataException ex )
			{
				// SchemaDataException is rethrown unwrapped. Any other exception is wrapped as
				// errSerializeSaveObjects.
				throw ex;
			}
			catch ( Exception e )
			{
				newException	= new SchemaDataException ( "errSerializeSaveObjects", e );
				throw newException;
			}
		}
		
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public TriggerCollection ( mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Entity oParent, string sVersion )
		{
			int iNumberOfElements;
			
			this.comparer				= comparer;
			isSorted					= oReader.ReadBoolean ();
			allowDoubleEntries			= oReader.ReadBoolean ();
			iNumberOfElements			= oReader.ReadInt32 ();
			elements					= new ArrayList ();
			
			// Load in all the elements
			for ( int i = 0; i < iNumberOfElements; i++ )
			{
				// Triggers go through Add, so sorting and the duplicate rules apply as each one is
				// loaded.
				Add ( new Trigger ( oReader, iOptions, oParent, sVersion ) );
			}
		}
		#endregion
	}
}
