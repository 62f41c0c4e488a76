#region
using System;
using System.IO;
using System.ComponentModel;
using mibeDex.telneLio;
#endregion

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Database asymmetric keys.
	/// </summary>
    /// This enumertor allows foreach enumeration of the MSSQL asymmetric keys.
	///<see cref="System.Collections.IEnumerator"/>
	public class AsymmetricKeyEnumerator : System.Collections.IEnumerator
	{
		/// <summary>
		/// Starts at -1 so the first MoveNext lands on index 0, as IEnumerator requires.
		/// </summary>
		private int _position;
		private AsymmetricKeyCollection _asymmetricKeys;
		
		/// <summary>Defines the <c>AsymmetricKeyEnumerator</c> constructor.</summary>
		//---------------
		public AsymmetricKeyEnumerator(AsymmetricKeyCollection asymmetricKeys)
		{
			_asymmetricKeys = asymmetricKeys;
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
            /// <summary>Returns the current <c>AsymmetricKey</c>.</summary>
				return _asymmetricKeys[_position];
			}
		}

		public AsymmetricKey Current
		{
			get
			{
				// Read before the first MoveNext, the position is -1; the indexer does not guard
				// negatives, so this reaches the list with -1.
				return _asymmetricKeys[_position];
			}
		}

		/// <summary>Moves to and gets the next AsymmetricKey in the collection.</summary>
		//*****************************
		public bool MoveNext()
		{
			// Stops at Count - 1, so an empty collection returns false on the first call.
			if (_position < _asymmetricKeys.Count - 1)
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
	/// Database asymmetric keys.
	/// The following class is a collection of <c>AsymmetricKey</c> objects.
	/// </summary>
	/// <example>
	/// The following code iterates over all database asymmetric keys.
	/// <code>	public class Script_Example_2
	///   {
	///	static void Main(string[] args)
	///	{
	///		Database db = new Database( @".\SQLEXPRESS",null,"AdventureWorks");
	///		
	///		foreach(AsymmetricKey asymmetricKey in db.AsymmetricKeys)
	///		{
	///			Console.WriteLine(asymmetricKey.FullName);
	///		}      
	///	}
	///}
	/// </code>
	/// </example>
	/// <seealso cref="AsymmetricKey"/>
	public class AsymmetricKeyCollection : mibeDex.ObjectSchema.EntityCollection
	{
		/// <summary>Defines an overload constructor.</summary>
		public AsymmetricKeyCollection() : base()
		{

		}
		/// <summary>Defines an overload constructor.</summary>
		public AsymmetricKeyCollection(bool sortCollection) : base(sortCollection)
		{

		}
		/// <summary>Indexed property for the <c>AsymmetricKeyCollection</c> collection</summary>
		public AsymmetricKey this[int idx]
		{
			get
			{
                // An index at or past the end returns null instead of throwing; negative indexes
                // are not caught here.
                if (idx >= elements.Count)
                    return null;
				return (AsymmetricKey) elements[idx];
			}
		}
        /// <summary>Determines if an <c>AsymmetricKey</c> exists in the collection.
        /// <returns>Returns a boolean.</returns></summary>
		public bool Contains(AsymmetricKey asymmetricKey)
		{
			if (GetElement(asymmetricKey) == null)
				return false;
			else
				return true;
		}

		/// <summary>
		/// The Contains method determines if an asymmetric key exists in the collection.
		/// </summary>
		public bool Contains(string name)
		{
			// This overload assumes the dbo owner, so keys under another owner are found only
			// through the two-argument overload.
			Entity temp = new Entity("dbo",name,ObjectType.mibeDex_ASYMMETRIC_KEY);
			if (GetElement(temp) == null)
				return false;
			else
				return true;
		}
		//---------------
		/// <summary>
		/// The Contains method determines if an asymmetric key exists in the collection.
		/// </summary>
		public bool Contains(string owner, string name)
		{
			Entity temp = new Entity(owner, name, ObjectType.mibeDex_ASYMMETRIC_KEY);
			if (GetElement(temp) == null)
				return false;
			else
				return true;
		}
		//---------------

		//---------------
		/// <summary>
		/// The GetItem method locates an asymmetric key and returns the object.
		/// </summary>
		public AsymmetricKey GetItem(string owner, string name)
		{
			Entity temp = new Entity(owner, name, ObjectType.mibeDex_ASYMMETRIC_KEY);
			return (AsymmetricKey) GetElement(temp);
		}

		//---------------
		/// <summary>
		/// The GetItem method locates an asymmetric key and returns the object.
		/// </summary>
		public AsymmetricKey GetItem(string name)
		{
			// Like Contains(string), the lookup is made under the dbo owner.
			Entity temp = new Entity("dbo",name,ObjectType.mibeDex_ASYMMETRIC_KEY);
			return (AsymmetricKey) GetElement(temp);
		}

		//---------------
		/// <summary>
		/// An overloaded method to add an asymmetric key to the collection.
		/// </summary>
		public int Add(AsymmetricKey asymmetricKey)
		{
			return base.Add(asymmetricKey);
		}

		//---------------
		/// <summary>
		/// This method removes an asymmetric key from the collection.
		/// </summary>
		public void Remove(AsymmetricKey asymmetricKey)
		{
			// Removes straight from the element list, bypassing any sorting or duplicate logic in
			// the base class.
			elements.Remove(asymmetricKey);
		}

		/// <summary>
		/// This method retreives a AsymmetricKeyEnumerator object.
		/// </summary>
		public AsymmetricKeyEnumerator GetEnumerator()
		{
			return new AsymmetricKeyEnumerator(this);
		}
	
		#region Serialization
		/// <summary>
		/// This method is used to serialize a object to a binary stream defined
		/// by a BinaryWriter.
		/// </summary>
		/// <remarks>
		/// If <paramref name="iOptions"/> is equal or greater <c>mibeDex.telneLio.mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs</c>
		/// the collection of <c>AsymmetricKey</c> object will contain a <c>MSObjectId</c> and a <c>MSParentObjectId</c> property.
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
				// The base writes the sorted flag, duplicate flag and count that the reading
				// constructor expects before the elements.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach(AsymmetricKey data in elements)
				{
					data.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(mibeDex.telneLio.SchemaDataException e)
			{
				// Already-wrapped schema errors are rethrown unchanged so they are not wrapped
				// twice.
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
		/// Constructs an AsymmetricKeyCollection using serialized binary
		/// information.
		/// </summary>
		/// <remarks>
		/// If <paramref name="iOptions"/> is equal or greater <c>mibeDex.telneLio.mibeDexSerializeOptions.ExcludesSerializeSchemaDBIDs</c>
		/// the collection of <c>AsymmetricKey</c> object will contain a <c>MSObjectId</c> and a <c>MSParentObjectId</c> property.
		/// <br/>See also:<seealso cref="mibeDexSerializeOptions"/>
		/// </remarks>
		/// <param name="oReader">A <see cref="mibeDexBinaryReader"/> instance.</param>
		/// <param name="comparer">A Comparer class that implements the IComparer interface.</param>
		/// <param name="iOptions">A <see cref="mibeDexSerializeOptions"/> value.</param>
		/// <param name="oParent">The parent <see cref="Database"/> instance.</param>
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
        ///        oDB.AsymmetricKeys.SerializeEntity(oWriter, (byte)mibeDexSerializeOptions.None, null);
        ///        oWriter.Close();
        ///    }
        ///}</code>
		/// </example>
		/// <seealso cref="Database"/>
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AsymmetricKeyCollection(mibeDexBinaryReader oReader, System.Collections.IComparer comparer, byte iOptions, Database oParent, string sVersion)
		{

			try
			{
				this.comparer		= comparer;
				// Header fields are read in the order the base SerializeEntity writes them: sorted
				// flag, duplicate flag, then element count.
				isSorted			= oReader.ReadBoolean();
				allowDoubleEntries	= oReader.ReadBoolean();
				int count			= oReader.ReadInt32();
				// The list is created fresh because this constructor does not chain to a base
				// constructor that would create it.
				elements			= new System.Collections.ArrayList();
					
				for(int i = 0; i < count; i++)
				{
					// Every serialized key is added; unlike the user and data type collections, no
					// schema filter is applied on load.
					Add(new AsymmetricKey(oReader, iOptions, oParent,  sVersion));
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
