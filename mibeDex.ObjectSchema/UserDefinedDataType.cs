#region
using System;
using System.IO;
using System.ComponentModel;
using mibeDex.telneLio;
#endregion

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Database user defined data types are custom data types.
	/// </summary>
    /// This enumertor allows foreach enumeration of the MSSQL user defined data types.
	///<see cref="System.Collections.IEnumerator"/>
	public class UserDefinedDataTypeEnumerator : System.Collections.IEnumerator
	{
		/// <summary>
		/// Starts at -1 so the first MoveNext lands on index 0.
		/// </summary>
		private int _position;
		private UserDefinedDataTypeCollection _datatypes;
		
		/// <summary>Defines the <c>UserDefinedDataTypeEnumerator</c> constructor.</summary>
		//---------------
		public UserDefinedDataTypeEnumerator(UserDefinedDataTypeCollection datatypes)
		{
			_datatypes = datatypes;
			_position = -1;
		}
		//---------------

		/// <summary>Resets the enumerator to the beginning of the collection.</summary>
		//----
		public void Reset()
		{ 
			_position = -1;
		}
		//----

		object System.Collections.IEnumerator.Current
		{
			get
			{
            /// <summary>Returns the current <c>UserDefinedDataType</c>.</summary>
				return _datatypes[_position];
			}
		}

		public UserDefinedDataType Current
		{
			get
			{
				return _datatypes[_position];
			}
		}

		/// <summary>Moves to and gets the next UserDefinedDataType in the collection.</summary>
		//*****************************
		public bool MoveNext()
		{
			// Stops at Count - 1, so an empty collection returns false on the first call.
			if (_position < _datatypes.Count - 1)
			{
				_position++;
				return true;
			}
			else
			{
				return false;
			}
		}
		//*****************************
	}


	/// <summary>
	/// Database user defined data types are custom data types.
	/// The following class is a collection of <c>UserDefinedDataType</c> objects.
	/// </summary>
	/// <example>
	/// The following code iterates over all database user defined data types.
	/// <code>	public class Script_Example_2
	///{
	///	static void Main(string[] args)
	///	{
	///		Database db = new Database( @".\SQLEXPRESS",null,"AdventureWorks");
	///		
	///		foreach(UserDefinedDataType datatype in db.UserDefinedDataTypes)
	///		{
	///			Console.WriteLine(datatype.FullName);
	///		}      
	///	}
	///}
	/// </code>
	/// </example>
	/// <seealso cref="UserDefinedDataType"/>
	public class UserDefinedDataTypeCollection : mibeDex.ObjectSchema.EntityCollection
	{
		/// <summary>Defines an overload constructor.</summary>
		public UserDefinedDataTypeCollection() : base()
		{

		}
        /// <summary>Defines an overload constructor.</summary>
        public UserDefinedDataTypeCollection(bool sortCollection) : base(sortCollection)
        {

        }
        /// <summary>Defines an overload constructor.</summary>
        public UserDefinedDataTypeCollection(bool sortCollection, bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry)
        {

        }
        /// <summary>Defines an overload constructor.</summary>
        public UserDefinedDataTypeCollection(bool sortCollection, bool allowDoubleEntry, System.Collections.IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer)
        {

        }
        /// <summary>Indexed property for the <c>UserDefinedDataTypeCollection</c> collection</summary>
        public UserDefinedDataType this[int idx]
		{
			get
			{
                // An index at or past the end returns null instead of throwing; negative indexes
                // are not caught.
                if (idx >= elements.Count)
                    return null;
				return (UserDefinedDataType) elements[idx];
			}
		}
        /// <summary>Determines if an <c>UserDefinedDataType</c> exists in the collection.
        /// <returns>Returns a boolean.</returns></summary>
		public bool Contains(UserDefinedDataType dataType)
		{
			if (GetElement(dataType) == null)
				return false;
			else
				return true;
		}
		//---------------
		/// <summary>
		/// The Contains method determines if a data type exists in the collection.
		/// </summary>
		public bool Contains(string owner, string name)
		{
			Entity temp = new Entity(owner, name, ObjectType.mibeDex_USER_DATATYPE);
			if (GetElement(temp) == null)
				return false;
			else
				return true;
		}
		//---------------

		//---------------
		/// <summary>
		/// The GetItem method locates a data type and returns the object.
		/// </summary>
		public UserDefinedDataType GetItem(string owner, string name)
		{
			Entity temp = new Entity(owner, name, ObjectType.mibeDex_USER_DATATYPE);
			return (UserDefinedDataType) GetElement(temp);
		}

		//---------------
		/// <summary>
		/// The GetItem method locates a user defined data type and returns the object.
		/// </summary>
		public UserDefinedDataType GetItem(string name)
		{
			// This overload assumes the dbo owner.
			Entity temp = new Entity("dbo",name,ObjectType.mibeDex_USER_DATATYPE);
			return (UserDefinedDataType) GetElement(temp);
		}

		//---------------
		/// <summary>
		/// An overloaded method to add a user defined data type to a 
		/// Database instance. 
		/// </summary>
		public int Add(UserDefinedDataType dataType)
		{
			return base.Add(dataType);
		}

		//---------------
		/// <summary>
		/// This method removes a data type from a Database instance.
		/// </summary>
		public void Remove(UserDefinedDataType dataType)
		{
			// Removes straight from the element list, bypassing any logic in the base Add.
			elements.Remove(dataType);
		}

		/// <summary>
		/// This method retreives a UserDefinedDataTypeEnumerator object.
		/// </summary>
		public UserDefinedDataTypeEnumerator GetEnumerator()
		{
			return new UserDefinedDataTypeEnumerator(this);
		}
	
		#region Serialization
		/// <summary>
		/// This method is used to serialize a object to a binary stream defined
		/// by a BinaryWriter.
		/// </summary>
		/// <remarks>
		/// If <paramref name="iOptions"/> is equal or greater <c>mibeDex.telneLio.mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs</c>
		/// the collection of <c>UserDefinedDataType</c> object will contain a <c>ObjId</c> and a <c>ParentId</c> property.
		/// <br/>See also:<seealso cref="mibeDexSerializeOptions"/>
		/// </remarks>
		/// <param name="oWriter">A <see cref="mibeDexBinaryWriter"/> instance.</param>
		/// <param name="iOptions">A <see cref="mibeDexSerializeOptions"/> value.</param>
		/// <param name="oLog">A <see cref="mibeDexLogUtil"/> instance.</param>
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// The base writes the header read back by the deserializing constructor: sorted
				// flag, duplicate flag, count.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach(UserDefinedDataType data in elements)
				{
					data.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(mibeDex.telneLio.SchemaDataException e)
			{
				// Schema errors are rethrown as they are so they are not wrapped twice.
				throw e;
			}
			catch(System.Exception ex)
			{
				SchemaDataException serException = 
					new SchemaDataException("errSerializeSaveObjects",ex);
				throw serException;
			}
		}

		/// <summary>
		/// Constructs a UserDefinedDataTypeCollection using serialized binary
		/// information.
		/// </summary>
		/// <remarks>
		/// If <paramref name="iOptions"/> is equal or greater <c>mibeDex.telneLio.mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs</c>
		/// the collection of <c>UserDefinedDataType</c> object will contain a <c>ObjId</c> and a <c>ParentId</c> property.
		/// <br/>See also:<seealso cref="mibeDexSerializeOptions"/>
		/// </remarks>
		/// <param name="oReader">A <see cref="mibeDexBinaryReader"/> instance.</param>
		/// <param name="comparer">A Comparer class that implements the IComparer interface.</param>
		/// <param name="iOptions">A <see cref="mibeDexSerializeOptions"/> value.</param>
		/// <param name="oParent">The parent <see cref="Database"/> instance.</param>
		/// <param name="schemaFilter">A <see cref="SchemaFilter"/> instance.</param>
		/// <param name="sVersion">Server version.</param>
		/// <example>
		/// <code>using mibeDex.ObjectSchema;
        ///using mibeDex.telneLio;
        ///
        ///
        ///
        ///public class RunMe
        ///{
        ///    static void Main(string[] args)
        ///    {
        ///        ExcludesSchemaDirectory oFilter = new ExcludesSchemaDirectory();
        ///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.ufn.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
        ///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.usp.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
        ///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.sp.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
        ///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.xp.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
        ///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.fn.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
        ///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.fs.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
        ///       oFilter.AddSqlRegExpr( new System.Text.RegularExpressions.Regex(@"^dbo\.ft.*",System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase ));
        ///        Database oDB = new Database(@".\SQLEXPRESS", null, @"AdventureWorks", oFilter);
        ///        
        ///        mibeDexBinaryWriter oWriter = new mibeDexBinaryWriter(new FileStream("serializeFunctions.dat",FileMode.Create));
        ///        oDB.UserDefinedDataTypes.SerializeEntity(oWriter, (byte)mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs, null);
        ///        oWriter.Close();
        ///    }
        ///}</code>
		/// </example>
		/// <seealso cref="Database"/>
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UserDefinedDataTypeCollection(mibeDexBinaryReader oReader, System.Collections.IComparer comparer, byte iOptions, Database oParent, SchemaFilter schemaFilter, string sVersion)
		{
			try
			{
				UserDefinedDataType data;

				this.comparer		= comparer;
				isSorted			= oReader.ReadBoolean();
				allowDoubleEntries	= oReader.ReadBoolean();
				// The count covers every element written, including ones the filter will drop, so
				// all of them must still be read to keep the stream aligned.
				int count			= oReader.ReadInt32();
				elements			= new System.Collections.ArrayList();
					
				for(int i = 0; i < count; i++)
				{
					// Each element is read in full before filtering; skipping the read for a
					// filtered type would misalign every following entry.
					data = new UserDefinedDataType(oReader, iOptions, oParent,  sVersion);
					// A null filter keeps everything; otherwise only names the filter accepts are
					// added, so the loaded count can be below the serialized count.
					if (schemaFilter == null || schemaFilter.IsValid(data.Name))
						Add(data);
				}
			}
			catch(mibeDex.telneLio.SchemaDataException e)
			{
				throw e;
			}
			catch(System.Exception ex)
			{
				SchemaDataException serException = new SchemaDataException("errSerializeLoadObjects",ex);
				throw serException;
			}
		}
		#endregion
	}
}
