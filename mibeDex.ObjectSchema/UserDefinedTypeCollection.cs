/*
 * Provides a typed collection of user-defined types and its enumerator. Lookups build a probe
 * UserDefinedType with the given owner and name, defaulting to dbo in the single-name overloads,
 * and pass it to the base GetElement. SerializeEntity writes the base header and then every type
 * in element order. The reader constructor reads two flags and a count before rebuilding that many
 * types with the supplied parent and version.
 */
namespace mibeDex.ObjectSchema
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using mibeDex.telneLio;

	#region UserDefinedTypeEnumerator
	// <summary>
	//   Enumerator for UserDefinedTypeCollection
	// </summary>

	public class UserDefinedTypeEnumerator : System.Collections.IEnumerator
	{
		//
		private int _position;
		private UserDefinedTypeCollection _userDefinedTypes;

		public UserDefinedTypeEnumerator (UserDefinedTypeCollection userDefinedTypes)
		{
			_userDefinedTypes = userDefinedTypes;
			// Position -1 means before the first element, so MoveNext has to run before Current is
			// read.
			_position = -1;
		}

		// IEnumerator implementation
		public void Reset() { _position = -1; }


		object IEnumerator.Current { get { return _userDefinedTypes[_position]; } }
		//
		// Same as Current because enumerator class implements both IEnum and IEnumer
		public UserDefinedType Current { get { return _userDefinedTypes[_position]; } }
		//
		// MoveNext just moves the index up one and tests for EOF
		public bool MoveNext()
		{
			// Moves forward only while another element exists, so an empty collection returns
			// false on the first call.
			if (_position < _userDefinedTypes.Count-1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
	}
	#endregion
		
	#region UserDefinedTypeCollection
	public class UserDefinedTypeCollection:EntityCollection
	{
		public UserDefinedTypeCollection():base()
		{
		}

		public UserDefinedTypeCollection(bool sortCollection):base(sortCollection)
		{
		}

		public UserDefinedType this[int idx]
		{
			get
			{
				// An index at or beyond Count returns null rather than throwing; negative indexes
				// are not checked.
				if (idx >= elements.Count)
					return null;

				return (UserDefinedType)elements[idx];
			}
		} //this

		public bool Contains(UserDefinedType userDefinedType)
		{
			return (GetElement(userDefinedType) != null);
		}

		public bool Contains(string name)
		{
			UserDefinedType oFind = new UserDefinedType("dbo", name);
			return (GetElement(oFind) != null);
		}

		public bool Contains(string owner, string name)
		{
			UserDefinedType oFind = new UserDefinedType(owner, name);
			return (GetElement(oFind) != null);
		}

		public UserDefinedType GetItem(string name)
		{
			UserDefinedType oFind = new UserDefinedType("dbo", name);
			return (UserDefinedType)GetElement(oFind);
		}

		public UserDefinedType GetItem(string owner, string name)
		{
			UserDefinedType oFind = new UserDefinedType(owner, name);
			return (UserDefinedType)GetElement(oFind);
		}

		public int Add(UserDefinedType userDefinedType)
		{
			return base.Add(userDefinedType);
		}

		public void Remove(UserDefinedType userDefinedType)
		{
			this.elements.Remove(userDefinedType);
		}

		public UserDefinedTypeEnumerator GetEnumerator()
		{
			return new UserDefinedTypeEnumerator(this);
		}

		//
		// mibeDexSchemaPersist
		//

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			// Nothing here catches or wraps exceptions, so failures from any element reach the
			// caller unchanged.
			base.SerializeEntity(oWriter, iOptions, oLog);

			foreach(UserDefinedType oUDT in elements)
			{
				oUDT.SerializeEntity(oWriter, iOptions, oLog);
			} //foreach
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public UserDefinedTypeCollection(
            mibeDexBinaryReader oReader, 
            IComparer comparer, 
            byte iOptions, 
            Database oParent, 
            string sVersion)
		{
			int iC; 

            // The comparer is set before the loop so it is in place when Add runs for each rebuilt
            // type.
            this.comparer = comparer;
			isSorted = oReader.ReadBoolean();
			allowDoubleEntries = oReader.ReadBoolean();
			iC = oReader.ReadInt32();
			elements = new ArrayList();
			for(int iCnt=0; iCnt < iC; iCnt++)
				this.Add(new UserDefinedType(oReader, iOptions, oParent, sVersion));
		}
	}
	#endregion

}
