using System;
using System.Collections;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Provides an enumerator to iterate a <see cref="UserDefinedFunctionCollection"/>.
	/// </summary>
	public class UserDefinedFunctionEnumerator : IEnumerator
	{
		private int _position;
		private UserDefinedFunctionCollection _functions;
		
		public UserDefinedFunctionEnumerator (UserDefinedFunctionCollection functions)
		{
			_functions = functions;
			// Starts before the first element, so MoveNext must be called before Current is read.
			_position = -1;
		}

		public void Reset ()
		{
			_position = -1;
		}
	
		object IEnumerator.Current
		{
			get
			{
				return _functions [_position];
			}
		}

		/// <summary>
		/// Gets the current function in the enumerator.
		/// </summary>
		public UserDefinedFunction Current
		{
			get
			{
				return _functions [_position];
			}
		}
		
		/// <summary>
		/// Move the enumerator to the next function a function might exist.
		/// </summary>
		/// <returns>True, if a function was found, false if the end of the enumeration was reached.</returns>
		public bool MoveNext ()
		{
			// Stepping stops at Count - 1, so an empty collection returns false on the first call.
			if (_position < _functions.Count - 1)
			{
				_position++;

				return true;
			}

			return false;
		}

	}


	/// <summary>
	/// Container to store <see cref="ObjectSchema.UserDefinedFunction"/> objects.
	/// </summary>
	public class UserDefinedFunctionCollection : EntityCollection
	{

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public UserDefinedFunctionCollection()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">Boolean indicating whether the collection should be sorted after an add operation.</param>
		public UserDefinedFunctionCollection(bool sortCollection) 
			: base(sortCollection) 
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">Boolean indicating whether the collection should be sorted after an add operation.</param>
		/// <param name="allowDoubleEntry">Boolean indicating whether the collection can accept identical entries.</param>
		public UserDefinedFunctionCollection(bool sortCollection, bool allowDoubleEntry) 
			: base(sortCollection, allowDoubleEntry) 
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sortCollection">Boolean indicating whether the collection should be sorted after an add operation.</param>
		/// <param name="allowDoubleEntry">Boolean indicating whether the collection can accept identical entries.</param>
		/// <param name="comparer">Comparer to use when sorting the collection.</param>
		public UserDefinedFunctionCollection(bool sortCollection, bool allowDoubleEntry, 
			IComparer comparer)
			: base (sortCollection, allowDoubleEntry, comparer) 
		{
		}

		/// <summary>
		/// Gets the <see cref="UserDefinedFunction"/> by index.
		/// </summary>
		public UserDefinedFunction this[int idx]
		{
			get
			{
				// An index at or past the end returns null instead of throwing; a negative index
				// is not checked here.
				if (idx >= elements.Count) return null;
				return (UserDefinedFunction)elements[idx];
			}
		}

		/// <summary>
		/// Checks whether a specific UDF is in the collection or not.
		/// </summary>
		/// <param name="function">UDF search for.</param>
		/// <returns>Boolean indicating the result.</returns>
		public bool Contains(UserDefinedFunction function)
		{
			return GetElement(function) != null;
		}
		
		/// <summary>
		/// Checks whether a specific object is in the collection or not.
		/// </summary>
		/// <param name="owner">Owner of object.</param>
		/// <param name="name">Name of object.</param>
		/// <returns>Boolean indicating the result.</returns>
		public bool Contains(string owner, string name)
		{
			// Lookups build a probe Entity with the scalar-function type and let the collection's
			// comparison find a match.
			Entity comp = new Entity(owner, name, ObjectType.ScalarFunction);
			return GetElement(comp) != null;
		}

		/// <summary>
		/// Gets an object from the collection.
		/// </summary>
		/// <param name="owner">Owner of object.</param>
		/// <param name="name">Name of object.</param>
		/// <returns>Object found or null</returns>
		public UserDefinedFunction GetItem(string owner, string name)
		{
			Entity comp = new Entity(owner, name, ObjectType.ScalarFunction);
			return (UserDefinedFunction)GetElement(comp);
		}

		/// <summary>
		/// Gets an object from the collection.
		/// Uses owner <b>dbo</b> as default.
		/// </summary>
		/// <param name="name">Name of object.</param>
		/// <returns>Object found or null</returns>
		public UserDefinedFunction GetItem(string name)
		{
			// This overload always looks under the owner "dbo".
			Entity comp = new Entity("dbo", name, ObjectType.ScalarFunction);
			return (UserDefinedFunction)GetElement(comp);
		}

		/// <summary>
		/// Adds a <see cref="UserDefinedFunction"/> to the collection.
		/// </summary>
		/// <param name="function">Function to add.</param>
		public int Add(UserDefinedFunction function)
		{
			return base.Add (function);
		}

		/// <summary>
		/// Remove an Entity from the collection.
		/// </summary>
		/// <param name="function">Object to remove.</param>
		public void Remove(UserDefinedFunction function)
		{
			elements.Remove(function);
		}

		/// <summary>
		/// Sorts the collection.
		/// </summary>
		/// <param name="comparer">Compares to use.</param>
		public void Sort(IComparer comparer)
		{
			if (comparer == null) return;
			elements.Sort(comparer);
			// The flag is cleared after sorting with an external comparer, so the collection's own
			// sort order is no longer assumed.
			isSorted	= false;
		}

		/// <summary>
		/// Gets the enumerator to enuemrate the Entities.
		/// </summary>
		/// <returns>Enumerator to iterate the Entities.</returns>
		public UserDefinedFunctionEnumerator GetEnumerator()
		{
			return new UserDefinedFunctionEnumerator(this);
		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Serializes the object.
		/// </summary>
		/// <param name="oWriter">Writer to the serialization engine.</param>
		/// <param name="iOptions">Options when storing.</param>
		/// <param name="oLog">Log for tracing.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			SchemaDataException oEx;

			try
			{
				// The base writes its header first, then each function in turn. The reader
				// constructor expects the sort flag, the duplicate flag and the count in that
				// order.
				base.SerializeEntity (oWriter, iOptions, oLog);

				foreach (UserDefinedFunction Entity in elements)
					Entity.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException oException)
			{
				// Exceptions that are already SchemaDataException are rethrown unchanged, so they
				// are not wrapped twice.
				throw oException;
			}
			catch (Exception oException)
			{
				oEx = new SchemaDataException("errSerializeSaveObjects", oException);
				throw oEx;
			}
		}

		/// <summary>
		/// For internal use, do not modify.<br></br>
		/// Reads the object from the serialization engine.
		/// </summary>
		/// <param name="oReader">Reader to the serialization engine.</param>
		/// <param name="comparer">Comparer when adding objects to the collection.</param>
		/// <param name="iOptions">Options when storing objects.</param>
		/// <param name="oParent">Parent for the objects.</param>
		/// <param name="schemaFilter">SCriptSchema filter to be used when import objects.</param>
		/// <param name="sVersion">Version of the serialization format.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UserDefinedFunctionCollection(mibeDexBinaryReader oReader, 
			IComparer comparer, byte iOptions, Database oParent, SchemaFilter schemaFilter, 
			string sVersion) 
		{
			UserDefinedFunction oFunction;
			int iCnt;
			SchemaDataException oEx;

			try
			{
				this.comparer	= comparer;
				// The sort and duplicate flags come from the stream, not from the constructor
				// arguments.
				isSorted		= oReader.ReadBoolean();
				allowDoubleEntries	= oReader.ReadBoolean();
				iCnt		= oReader.ReadInt32();
				elements	= new ArrayList() ;
				for (int i = 0; i < iCnt; i++)
				{
					oFunction	= new UserDefinedFunction(oReader, iOptions, oParent, sVersion);
					// Filtered-out functions are still read in full, so the stream stays aligned;
					// they are just not added.
					if (schemaFilter == null || schemaFilter.IsValid(oFunction.Name))
						Add(oFunction);
				}
			}
			catch (SchemaDataException oException)
			{
				throw oException;
			}
			catch (Exception oException)
			{
				oEx = new SchemaDataException("errSerializeLoadObjects", oException);
				throw oEx;
			}
		}

	}
}
