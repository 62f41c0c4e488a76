#region
using System;
using System.IO;
using System.ComponentModel;
using mibeDex.telneLio;
#endregion

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// MSSQL users...
	/// This enumerator allows foreach enumeration of the MSSQL database users.
	/// </summary>
	///<see cref="System.Collections.IEnumerator"/>
	public class UserEnumerator : System.Collections.IEnumerator
	{
		/// <summary>
		/// Starts at -1 so the first MoveNext lands on index 0.
		/// </summary>
		private int _position;
		private UserCollection _users;
		
		/// <summary>Defines the <c>UserEnumerator</c> constructor.</summary>
		//---------------
		public UserEnumerator(UserCollection users)
		{
			_users = users;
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
            /// <summary>Returns the current <c>User</c>.</summary>
				return _users[_position];
			}
		}

		public User Current
		{
			get
			{
				return _users[_position];
			}
		}

		/// <summary>Moves to and gets the next User in the collection.</summary>
		//*****************************
		public bool MoveNext()
		{
			// Stops at Count - 1, so an empty collection returns false on the first call.
			if (_position < _users.Count - 1)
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
	/// The following class is a collection of MSSQL user  objects.
	/// </summary>
	/// <example>
	/// The following code iterates over all database users.
	/// <code>	public class Script_Example_2
	///{
	///	static void Main(string[] args)
	///	{
	///		Database db = new Database( @".\SQLEXPRESS",null,"AdventureWorks");
	///		
	///		foreach(User user in db.Users)
	///		{
	///			Console.WriteLine(user.FullName);
	///		}      
	///	}
	///}
	/// </code>
	/// </example>
	/// <seealso cref="User"/>
	public class UserCollection : mibeDex.ObjectSchema.EntityCollection
	{
		/// <summary>Defines an overload constructor.</summary>
		public UserCollection() : base()
		{

		}
		/// <summary>Defines an overload constructor.</summary>
		public UserCollection(bool sortCollection) : base(sortCollection)
		{

		}
        /// <summary>Defines an overload constructor.</summary>
        public UserCollection(bool sortCollection, bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry)
        {

        }
        /// <summary>Defines an overload constructor.</summary>
        public UserCollection(bool sortCollection, bool allowDoubleEntry, System.Collections.IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer)
        {

        }
		/// <summary>Indexed property for the <c>UserCollection</c> collection</summary>
		public User this[int idx]
		{
			get
			{
                // An index at or past the end returns null instead of throwing; negative indexes
                // are not caught.
                if (idx >= elements.Count)
                    return null;
				return (User) elements[idx];
			}
		}
        /// <summary>Determines if an <c>User</c> exists in the collection.
        /// <returns>Returns a boolean.</returns></summary>
		public bool Contains(User user)
		{
			if (GetElement(user) == null)
				return false;
			else
				return true;
		}
		//---------------

		/// <summary>
		/// The Contains method determines if a user object exists in the 
		/// collection
		/// </summary>
		public bool Contains(string name)
		{
			// Users are looked up with an empty owner, unlike the dbo default used for keys and
			// data types.
			Entity temp = new Entity("",name,ObjectType.mibeDex_USER);
			
			if (GetElement(temp) == null)
				return false;
			else
				return true;
		}
		//---------------

		//---------------
		/// <summary>
		/// Retrieves a user object from the collection.
		/// </summary>
		/// <param name="name">The object name.</param>
		public User GetItem(string name)
		{
			// The empty owner must match the owner stored on users for GetElement to find them.
			Entity temp = new Entity("",name,ObjectType.mibeDex_USER);
			return (User) GetElement(temp);
		}
		//---------------

		//---------------
		/// <summary>
		/// This method adds a user object to a Database 
		/// object instance.
		/// </summary>
		/// <param name="user">A <see cref="User"/> instance.</param>
		public int Add(User user)
		{
			return base.Add(user);
		}
		//---------------

		//---------------
		/// <summary>
		/// This method removes a user object from a Database 
		/// object instance.
		/// </summary>
		/// <param name="user">A <see cref="User"/> instance.</param>
		public void Remove(User user)
		{
			// Removes straight from the element list, bypassing any logic in the base Add.
			elements.Remove(user);
		}
		//---------------

		/// <summary>
		/// This method retreives a UserEnumerator object.
		/// </summary>
		public UserEnumerator GetEnumerator()
		{
			return new UserEnumerator(this);
		}
        #region Serialization
		/// <summary>
		/// This method is used to serialize a object to a binary stream defined
		/// by a BinaryWriter.
		/// </summary>
		/// <remarks>
		/// If <paramref name="iOptions"/> is equal or greater <c>mibeDex.telneLio.mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs</c>
		/// the collection of <c>User</c> object will contain a <c>ObjId</c> and a <c>ParentId</c> property.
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
				// The base writes the sorted flag, duplicate flag and count before the users.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach(User data in elements)
				{
					data.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(mibeDex.telneLio.SchemaDataException e)
			{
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
		/// Constructs a UserCollection using serialized binary
		/// information.
		/// </summary>
		/// <remarks>
		/// If <paramref name="iOptions"/> is equal or greater <c>mibeDex.telneLio.mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs</c>
		/// the collection of <c>User</c> object will contain a <c>ObjId</c> and a <c>ParentId</c> property.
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
        ///        oDB.Users.SerializeEntity(oWriter, (byte)mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs, null);
        ///        oWriter.Close();
        ///    }
        ///}</code>
		/// </example>
		/// <seealso cref="Database"/>
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UserCollection(mibeDexBinaryReader oReader, System.Collections.IComparer comparer, byte iOptions, Database oParent, SchemaFilter schemaFilter, string sVersion)
		{
			try
			{
				User data;

				this.comparer		= comparer;
				isSorted			= oReader.ReadBoolean();
				allowDoubleEntries	= oReader.ReadBoolean();
				// The count includes users the filter may drop; each must still be read to keep
				// the stream aligned.
				int count			= oReader.ReadInt32();
				elements			= new System.Collections.ArrayList();
					
				for(int i = 0; i < count; i++)
				{
					data = new User(oReader, iOptions, oParent,  sVersion);
					// A null filter keeps every user; otherwise rejected names are read and
					// discarded.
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
