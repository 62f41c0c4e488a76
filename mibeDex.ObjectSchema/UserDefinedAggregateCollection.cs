/*
 * Provides a typed list of user-defined aggregates on top of EntityCollection, with lookups by
 * owner and name, a typed enumerator, and binary save and load. Each lookup builds a throwaway
 * aggregate or entity with the requested owner and name and passes it to the base GetElement.
 * SerializeEntity writes the base header and then each item. The reader constructor reads the
 * sorted flag, the double-entry flag and an item count, then rebuilds each aggregate from the same
 * stream.
 */
using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>Enumerator for a user defined aggregate collection.</summary>
	public class UserDefinedAggregateEnumerator : IEnumerator
	{
		/// <summary>
		/// Starts at -1, before the first item; MoveNext moves it forward and Current reads the
		/// item at that position.
		/// </summary>
		private	int								_position;
		private	UserDefinedAggregateCollection	_userDefinedAggregates;
				
		/// <summary>Constructor for enumerator.</summary>
		public UserDefinedAggregateEnumerator(UserDefinedAggregateCollection userDefinedAggregates)
		{
			_userDefinedAggregates				= userDefinedAggregates;
			_position							= -1;
		}

		/// <summary>Resets the enumerator.</summary>
		public void Reset()
		{
			_position = -1;
		}

		/// <summary>Current object in collection.</summary>
		object IEnumerator.Current
		{
			get
			{
				return _userDefinedAggregates[_position];
			}
		}
			
		/// <summary>Current object in collection.</summary>
		public UserDefinedAggregate Current
		{
			get
			{
				return _userDefinedAggregates[_position];
			}
		}

		/// <summary>Moves current position to next element.</summary>
		public bool MoveNext()
		{
			// Advances only while a next index exists. With three items, successive calls move the
			// position to 0, 1 and 2, and the fourth call returns false with the position left at
			// 2.
			if (_position < _userDefinedAggregates.Count - 1)
			{
				_position++;
				return true;
			}
			else
				return false; 
		}
	}

	/// <summary>Collection of user defined aggregates.</summary>
	public class UserDefinedAggregateCollection : EntityCollection
	{
		/// <summary>Default constructor.</summary>
		public UserDefinedAggregateCollection() : base()
		{
		}

		/// <summary>Constructor to allow sorting of the collection.</summary>
		public UserDefinedAggregateCollection(bool sortCollection) : base(sortCollection)
		{
		}
	
		/// <summary>Item property.</summary>
		public UserDefinedAggregate this[int idx]
		{
			get
			{
				// An index at or past the end yields null rather than an exception; for example,
				// with Count 2, an idx of 2 returns null.
				if (idx >= elements.Count)
					return null;
				else
				return (UserDefinedAggregate)elements[idx];
			}
		}

		public bool Contains(UserDefinedAggregate userDefinedAggregate)
		{
			return (!(GetElement(userDefinedAggregate) == null));
		}

		public bool Contains(string name)
		{
			UserDefinedAggregate				oItem;
			// A name given alone is looked up under the dbo owner.
			oItem								= new UserDefinedAggregate("dbo", name);
			return (!(GetElement(oItem) == null));
		}

		public bool Contains(string owner, string name)
		{
			UserDefinedAggregate				oItem;
			oItem								= new UserDefinedAggregate(owner, name);
			return (!(GetElement(oItem) == null));
		}

		public UserDefinedAggregate GetItem(string name)
		{
			Entity								oItem;
			// The lookup key is a plain Entity tagged as a user-defined aggregate. The result is
			// cast to UserDefinedAggregate, so a null from GetElement comes back as null.
			oItem								= new Entity("dbo", name, ObjectType.UserDefinedAggregate);
			return (UserDefinedAggregate)GetElement(oItem);
		}

		public UserDefinedAggregate GetItem(string owner, string name)
		{
			Entity								oItem;
			oItem								= new Entity(owner, name, ObjectType.UserDefinedAggregate);
			return (UserDefinedAggregate)GetElement(oItem);
		}
			
		public int Add(UserDefinedAggregate userDefinedAggregate)
		{
			return base.Add(userDefinedAggregate);
		}

		public void Remove(UserDefinedAggregate userDefinedAggregate)
		{
			// Removes the item directly from the underlying ArrayList, which drops the first
			// element equal to the argument and does nothing when there is none.
			this.elements.Remove(userDefinedAggregate);
		}

		public UserDefinedAggregateEnumerator GetEnumerator()
		{
			return new UserDefinedAggregateEnumerator(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			SchemaDataException					oException;

			try
			{
				// The reader constructor takes two booleans and an Int32 count before the items,
				// so that is what this base call has to write for the stream to load back.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach (UserDefinedAggregate oUserDefinedAggregate in this.elements)
					oUserDefinedAggregate.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException e)
			{
				// A SchemaDataException raised by an item already carries its own key, so it is
				// passed on without a second wrap.
				throw e;
			}
			catch (Exception e)
			{
				oException						= new SchemaDataException("errSerializeSaveObjects", e);
				throw oException;
			}
		}

		/// <summary>
		/// The comparer is supplied by the caller; it is not stored in the stream.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UserDefinedAggregateCollection
			(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion)
		{
			int									iLen;
			SchemaDataException					oException;

			try
			{
				this.comparer					= comparer;
				this.isSorted					= oReader.ReadBoolean();
				this.allowDoubleEntries			= oReader.ReadBoolean();

				iLen							= oReader.ReadInt32();
				// The element list is replaced before any item is added, and the sorted and
				// double-entry flags are set before this point, so every Add runs with the stored
				// settings.
				elements						= new ArrayList();
				for (int i = 0; i < iLen; i++)
					this.Add(new UserDefinedAggregate(oReader, iOptions, oParent, sVersion));
			}
			catch (SchemaDataException e)
			{
				throw e;
			}
			catch (Exception e)
			{
				oException						= new SchemaDataException("errSerializeLoadObjects", e);
				throw oException;
			}
		}
	}
}
